// Stand-in for the PlayStation Mobile UI toolkit: the scene stack, the shown dialogs and what the
// host's commands do to the visible widgets. It draws nothing.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;

namespace Sce.PlayStation.HighLevel.UI
{
	public static class UISystem
	{
		private static readonly List<Scene> scenes = new List<Scene>();
		// Shown and hidden from network callbacks too, so it is used under its lock.
		private static readonly List<Dialog> dialogs = new List<Dialog>();
		private static readonly Stopwatch clock = new Stopwatch();
		internal static int frames;

		private static Scene Top
		{
			get { return scenes.Count == 0 ? null : scenes[scenes.Count - 1]; }
		}

		public static void Initialize(GraphicsContext graphics)
		{
			Directory.CreateDirectory("/Documents");
			scenes.Clear();
			lock (dialogs) {
				dialogs.Clear();
			}
			clock.Restart();
		}

		/// <summary>
		/// The transition argument is ignored in this stub, so the new scene appears at once,
		/// whereas the toolkit animates the change.
		/// </summary>
		public static void SetScene(Scene scene, Transition transition)
		{
			scenes.Clear();
			PushScene(scene);
		}

		public static void PushScene(Scene scene)
		{
			scenes.Add(scene);
			scene.Shown();
		}

		public static void PopScene()
		{
			if (scenes.Count > 1) {
				scenes.RemoveAt(scenes.Count - 1);
				Top.Shown();
			}
		}

		/// <summary>
		/// The touch list is ignored here, unlike the toolkit, which dispatches those touches to
		/// widgets; this stub only times and counts the frame.
		/// </summary>
		public static void Update(List<TouchData> touchDataList)
		{
			float elapsed = (float)clock.Elapsed.TotalMilliseconds;
			clock.Restart();
			frames++;
			if (Top != null)
				Top.Updated(elapsed);
			foreach (Dialog dialog in ShownDialogs())
				dialog.Updated(elapsed);
		}

		/// <summary>
		/// Empty in this stub, whereas the toolkit draws the scene and its dialogs.
		/// </summary>
		public static void Render()
		{
		}

		internal static void ShowDialog(Dialog dialog)
		{
			lock (dialogs) {
				if (!dialogs.Contains(dialog))
					dialogs.Add(dialog);
			}
		}

		internal static void HideDialog(Dialog dialog)
		{
			lock (dialogs) {
				dialogs.Remove(dialog);
			}
		}

		private static Dialog[] ShownDialogs()
		{
			lock (dialogs) {
				return dialogs.ToArray();
			}
		}

		internal static void Show()
		{
			Console.WriteLine(Top == null ? "no scene" : Top.GetType().Name);
			if (Top != null)
				Print(Top.RootWidget, 1);
			foreach (Dialog dialog in ShownDialogs()) {
				Console.WriteLine("dialog " + dialog.GetType().Name);
				Print(dialog, 1);
			}
		}

		private static void Print(Widget parent, int depth)
		{
			foreach (Widget widget in parent.children) {
				if (!widget.Visible)
					continue;
				string shows = widget.Shows;
				Console.WriteLine(new string(' ', depth * 2) + (widget.Name ?? widget.GetType().Name) + (shows == null ? "" : " " + shows));
				Print(widget, depth + 1);
			}
		}

		// While a dialog is shown, only its widgets take taps.
		private static Widget Find(string name)
		{
			Dialog[] shown = ShownDialogs();
			Widget found = null;
			if (shown.Length > 0) {
				for (int i = shown.Length - 1; i >= 0 && found == null; i--)
					found = Find(shown[i], name);
			} else if (Top != null) {
				found = Find(Top.RootWidget, name);
			}
			if (found == null)
				Console.WriteLine("no visible widget named " + name);
			return found;
		}

		private static Widget Find(Widget parent, string name)
		{
			foreach (Widget widget in parent.children) {
				if (!widget.Visible)
					continue;
				if (widget.Name == name)
					return widget;
				Widget found = Find(widget, name);
				if (found != null)
					return found;
			}
			return null;
		}

		internal static void Tap(string name)
		{
			Widget widget = Find(name);
			if (widget != null) {
				widget.Touch(TouchEventType.Down);
				widget.Touch(TouchEventType.Up);
			}
		}

		internal static void Type(string name, string text)
		{
			Widget widget = Find(name);
			if (widget is EditableText)
				((EditableText)widget).Text = text;
			else if (widget != null)
				Console.WriteLine(name + " takes no text");
		}

		internal static void Select(string name, int index)
		{
			Widget widget = Find(name);
			PopupList popup = widget as PopupList;
			GridListPanel grid = widget as GridListPanel;
			if (popup != null && index >= 0 && index < popup.ListItems.Count)
				popup.SelectedIndex = index;
			else if (grid != null && grid.GetListItem(index) != null)
				grid.Select(index);
			else if (widget != null)
				Console.WriteLine(name + " has no entry " + index);
		}
	}
}
