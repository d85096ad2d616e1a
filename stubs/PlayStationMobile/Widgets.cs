// Stand-in for the PlayStation Mobile UI toolkit: widgets, scenes and dialogs. Widgets keep what
// is set on them and draw nothing; `show` prints what each one shows.
using System;
using System.Collections.Generic;

namespace Sce.PlayStation.HighLevel.UI
{
	public class Widget : IDisposable
	{
		internal readonly List<Widget> children = new List<Widget>();

		public string Name { get; set; }

		public bool Visible { get; set; } = true;

		public bool Enabled { get; set; } = true;

		public Anchors Anchors { get; set; }

		public event EventHandler<TouchEventArgs> TouchEventReceived;

		/// <summary>
		/// Empty in this stub: the position is not stored, while the toolkit moves the widget.
		/// </summary>
		public void SetPosition(float x, float y)
		{
		}

		/// <summary>
		/// Empty here too: no size is kept, while the toolkit resizes the widget.
		/// </summary>
		public void SetSize(float width, float height)
		{
		}

		public void AddChildLast(Widget child)
		{
			children.Add(child);
		}

		public void Dispose()
		{
		}

		/// <summary>What the widget shows, for the `show` command.</summary>
		internal virtual string Shows
		{
			get { return null; }
		}

		internal virtual void Touch(TouchEventType type)
		{
			if (TouchEventReceived != null)
				TouchEventReceived(this, new TouchEventArgs(type));
		}
	}

	public class Panel : Widget
	{
		public UIColor BackgroundColor { get; set; }

		public bool Clip { get; set; }
	}

	public class Label : Widget
	{
		public string Text { get; set; }

		public UIColor TextColor { get; set; }

		public UIFont Font { get; set; }

		public LineBreak LineBreak { get; set; }

		public HorizontalAlignment HorizontalAlignment { get; set; }

		internal override string Shows
		{
			get { return "\"" + Text + "\""; }
		}
	}

	public class EditableText : Widget
	{
		public string Text { get; set; }

		public UIColor TextColor { get; set; }

		public UIFont Font { get; set; }

		public LineBreak LineBreak { get; set; }

		public VerticalAlignment VerticalAlignment { get; set; }

		internal override string Shows
		{
			get { return "\"" + Text + "\""; }
		}
	}

	public class Button : Widget
	{
		public string Text { get; set; }

		public UIColor TextColor { get; set; }

		public UIFont TextFont { get; set; }

		public ButtonStyle Style { get; set; }

		public CustomButtonImageSettings CustomImage { get; set; }

		public event EventHandler<TouchEventArgs> ButtonAction;

		internal override string Shows
		{
			get { return "\"" + Text + "\""; }
		}

		internal override void Touch(TouchEventType type)
		{
			base.Touch(type);
			if (type == TouchEventType.Up && ButtonAction != null)
				ButtonAction(this, new TouchEventArgs(type));
		}
	}

	public class ImageBox : Widget
	{
		public ImageAsset Image { get; set; }

		internal override string Shows
		{
			get { return Image == null ? null : Image.path; }
		}
	}

	public class PopupList : Widget
	{
		public List<string> ListItems { get; } = new List<string>();

		public int SelectedIndex { get; set; }

		public UIColor TextColor { get; set; }

		public UIFont Font { get; set; }

		public UIColor ListItemTextColor { get; set; }

		public UIFont ListItemFont { get; set; }

		public UIColor ListTitleTextColor { get; set; }

		public UIFont ListTitleFont { get; set; }

		internal override string Shows
		{
			get { return SelectedIndex >= 0 && SelectedIndex < ListItems.Count ? "[" + ListItems[SelectedIndex] + "]" : "[]"; }
		}
	}

	public class ListPanelItem : Panel
	{
		public int Index { get; set; }
	}

	/// <summary>Its items are its children; choosing one raises SelectItemChanged.</summary>
	public class GridListPanel : Panel
	{
		private ListItemCreator creator;
		private ListItemUpdater updater;

		/// <summary>
		/// The scroll orientation is ignored in this stub.
		/// </summary>
		public GridListPanel(GridListScrollOrientation orientation)
		{
		}

		public ScrollBarVisibility ScrollBarVisibility { get; set; }

		public bool SnapScroll { get; set; }

		public float ItemWidth { get; set; }

		public float ItemHeight { get; set; }

		public event EventHandler<ListPanelItemSelectChangedEventArgs> SelectItemChanged;

		public void SetListItemCreator(ListItemCreator creator)
		{
			this.creator = creator;
		}

		public void SetListItemUpdater(ListItemUpdater updater)
		{
			this.updater = updater;
		}

		public int ItemCount
		{
			get { return children.Count; }
			set {
				children.Clear();
				for (int i = 0; i < value; i++) {
					ListPanelItem item = creator();
					item.Index = i;
					children.Add(item);
					if (updater != null)
						updater(item);
				}
			}
		}

		public ListPanelItem GetListItem(int index)
		{
			return index >= 0 && index < children.Count ? (ListPanelItem)children[index] : null;
		}

		internal void Select(int index)
		{
			if (SelectItemChanged != null)
				SelectItemChanged(this, new ListPanelItemSelectChangedEventArgs(index));
		}
	}

	public class Scene
	{
		public Widget RootWidget { get; } = new Widget();

		public float DesignWidth { get; set; }

		public float DesignHeight { get; set; }

		protected virtual void OnShown()
		{
		}

		protected virtual void OnUpdate(float elapsedTime)
		{
		}

		internal void Shown()
		{
			OnShown();
		}

		internal void Updated(float elapsedTime)
		{
			OnUpdate(elapsedTime);
		}
	}

	public class Dialog : Widget
	{
		/// <summary>
		/// Both widgets are ignored in this stub, whereas the toolkit uses them as the dialog's
		/// content and background.
		/// </summary>
		public Dialog(Widget contentWidget, Widget backgroundWidget)
		{
		}

		public Effect ShowEffect { get; set; }

		public Effect HideEffect { get; set; }

		/// <summary>
		/// Adds the dialog to the shown list at once, without playing ShowEffect as the toolkit
		/// does.
		/// </summary>
		public void Show()
		{
			UISystem.ShowDialog(this);
		}

		public void Hide()
		{
			UISystem.HideDialog(this);
		}

		protected virtual void OnUpdate(float elapsedTime)
		{
		}

		internal void Updated(float elapsedTime)
		{
			OnUpdate(elapsedTime);
		}
	}
}
