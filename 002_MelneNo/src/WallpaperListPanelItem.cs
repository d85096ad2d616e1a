using System;
using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
	/// <summary>
	/// List item that shows one wallpaper thumbnail with a coloured selection frame and a
	/// check-mark image. The constructor builds it with the horizontal layout.
	/// </summary>
	public class WallpaperListPanelItem : ListPanelItem
	{
		private Panel Panel_select;
		private ImageBox ImageBox_wallpaper;
		private ImageBox ImageBox_select;

		/// <summary>
		/// Holds the orientation last applied by SetWidgetLayout. InitializeDefaultEffect and
		/// StartDefaultEffect branch on it.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;

		///======================================
		///     首页壁纸列表item widget初始化
		///======================================
		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			Panel_select = new Panel();
			Panel_select.Name = "Panel_select";
			ImageBox_wallpaper = new ImageBox();
			ImageBox_wallpaper.Name = "ImageBox_wallpaper";
			ImageBox_select = new ImageBox();
			ImageBox_select.Name = "ImageBox_select";
			BackgroundColor = new UIColor(0.0f, 0.0f, 0.0f, 0.0f);
			// Children are added back to front: the frame panel first, then the wallpaper over it,
			// then the check mark on top.
			AddChildLast(Panel_select);
			AddChildLast(ImageBox_wallpaper);
			AddChildLast(ImageBox_select);

			Panel_select.BackgroundColor = new UIColor(1.0f, 0.43921568627450980392156862745098f, 0.40392156862745098039215686274510f, 1.0f);
			Panel_select.Clip = true;

			// Placeholder image, shown until MainBgPath is assigned a different path.
			ImageBox_wallpaper.Image = new ImageAsset(@"/Application/assets/melneno_main_page_bg.png");
			ImageBox_select.Image = new ImageAsset(@"/Application/assets/item_select_on.png");

			SetWidgetLayout(orientation);			
			UpdateLanguage();
		}
	
		/// =============================================
		/// 	设置不同位置所需要加载的widget布局 
		/// =============================================
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Only Vertical gets its own layout; every other orientation falls to the horizontal
			// default.
			switch (orientation)
			{
				case LayoutOrientation.Vertical:
				{
					SetSize(200.0f, 345.0f);
					Anchors = Anchors.None;
					Panel_select.SetPosition(130.00f, 88.00f);
					Panel_select.SetSize(100.00f, 100.00f);
					Panel_select.Anchors = Anchors.None;
					Panel_select.Visible = true;
					ImageBox_wallpaper.SetPosition(29.00f, 40.00f);
					ImageBox_wallpaper.SetSize(200.00f, 200.00f);
					ImageBox_wallpaper.Anchors = Anchors.None;
					ImageBox_wallpaper.Visible = true;
					ImageBox_select.SetPosition(140.00f, 43.00f);
					ImageBox_select.SetSize(200.00f, 200.00f);
					ImageBox_select.Anchors = Anchors.None;
					ImageBox_select.Visible = true;
				}
				break;
				default:
				{
					// The item is 345x200. The frame spans 3..342 by 3..197 and the wallpaper
					// spans 5..340 by 5..195, so a 2-pixel border of the frame colour shows around
					// the image. The check mark spans 313..338 by 168..193, inside the
					// bottom-right corner.
					SetSize(345.0f, 200.0f);
					Anchors = Anchors.None;
					Panel_select.SetPosition(3.00f, 3.00f);
					Panel_select.SetSize(339.00f, 194.00f);
					Panel_select.Anchors = Anchors.None;
					Panel_select.Visible = true;
					ImageBox_wallpaper.SetPosition(5.00f, 5.00f);
					ImageBox_wallpaper.SetSize(335.00f, 190.00f);
					ImageBox_wallpaper.Anchors = Anchors.Top|Anchors.Left|Anchors.Right|Anchors.Bottom;
					ImageBox_wallpaper.Visible = true;
					ImageBox_select.SetPosition(313.00f, 168.00f);
					ImageBox_select.SetSize(25.00f, 25.00f);
					ImageBox_select.Anchors = Anchors.Bottom|Anchors.Height|Anchors.Right|Anchors.Width;
					ImageBox_select.Visible = true;
				}
				break;
			}

			// Recorded only after the widgets are placed, so the effect methods see the layout
			// actually in use.
			_currentLayoutOrientation = orientation;
		}
	
		/// ==========================================================
		///           Updates the language.
		/// ==========================================================
		public void UpdateLanguage()
		{

		}

		public void InitializeDefaultEffect()
		{
			switch (this._currentLayoutOrientation) {
			case LayoutOrientation.Vertical:
				{
				}
				break;
			default:
				{
				}
				break;
			}
		}

		public void StartDefaultEffect()
		{
			switch (this._currentLayoutOrientation) {
			case LayoutOrientation.Vertical:
				{
				}
				break;
			default:
				{
				}
				break;
			}
		}

		/// <summary>
		/// Parameterless factory that returns a new item already laid out horizontally.
		/// </summary>
		public static ListPanelItem Creator()
		{
			return new WallpaperListPanelItem();
		}

		private WallPaperModel wallModel;
	
		private string name;
	
		private string mainBgPath;

		/// <summary>
		/// Starts true to match the layout, which makes both selection widgets visible. The setter
		/// acts only on a change, so the first IsSelected = false hides them.
		/// </summary>
		private bool isSelected = true;
	
		public OnItemCheckedChangedListener OnItemCheckedChangeListener;

		public WallpaperListPanelItem ()
		{
			InitializeWidget ();
		}
		
		public WallPaperModel WallpaperModel {
			set{
				// Reacts only to a different model reference. A null model is stored, but the
				// previous name and image are kept.
				if (this.wallModel != value) {
					this.wallModel = value;
					if( this.wallModel == null ) return;
					this.MainBgPath = wallModel.MainBgPath;
					// Writes this class's Name property, which hides the inherited widget name. It
					// only fills the private field.
					this.Name = wallModel.Name;
				}
			}

			get{ 
				return this.wallModel;
			}
		}
	
		public string Name {
			set {
				if (this.name != value) {
					this.name = value;
				}
			}
			
			get { 
				return this.name;
			}
		}
	
		public string MainBgPath {
			set {
				// Setting the same path again does nothing, so a failed load is not retried with
				// that path.
				if (this.mainBgPath != value) {
					this.mainBgPath = value;
					try
					{
						// If loading throws, the message is written to the console and the old
						// image stays. mainBgPath still holds the new path.
						ImageBox_wallpaper.Image = new ImageAsset(this.mainBgPath);
					}
					catch(Exception ex)
					{
						Console.WriteLine("mainBgPath Exception.ex->" + ex.ToString());
					}
				}
			}
			
			get { 
				return this.mainBgPath;
			}
		}
	
		public bool IsSelected {
			set {
				if (this.isSelected != value) {
					this.isSelected = value;
					// The check mark and the frame panel are always shown or hidden together.
					ImageBox_select.Visible = this.isSelected;
					Panel_select.Visible = this.isSelected;
				}
			}
			
			get { 
				return this.isSelected;
			}
		}
	}	
	
	/// <summary>
	/// Plain data holder for one wallpaper. The item reads only Name and MainBgPath from it.
	/// </summary>
	public class WallPaperModel
	{
		public string Id{ get; set; }
	
		public string Name { get; set; }
	
		public string MainBgPath { get; set; }
	
		public string CityBgPath { get; set; }
	
		public string TextColor { get; set; }
	
		public WallPaperModel ()
		{
		}

		public override string ToString ()
		{
			// TextColor is left out of this text.
			return string.Format ("[WallPaperModel: Id={0}, Name={1}, MainBgPath={2}, CityBgPath={3}]", Id, Name, MainBgPath, CityBgPath);
		}
	}
}
