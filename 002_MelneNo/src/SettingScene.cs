/*
 * Builds and runs a settings screen with three touchable rows (wallpaper, custom wallpaper,
 * feedback), a back button and a horizontal grid of built-in wallpapers. Picking a grid item and
 * importing a picture both end in the MainBgPath setter, which swaps the full-screen background
 * image, while SettingUtil persists the chosen path and text color. Imports from the camera or
 * photo album run as a chain. A common dialog is polled in OnUpdate, the picked file is
 * test-loaded on the UI thread, copied to Documents on a worker thread, and the worker's result is
 * picked up again in OnUpdate through a ResourceLoadedState flag. CurrSelectIndex ties the grid to
 * the background: it updates the path and redraws every item's selection mark, and custom imports
 * set it to -1 to clear the mark.
 */
using System;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Device;
using Sce.PlayStation.Core.Environment;
using System.Threading;
using System.Collections.Generic;

namespace MelneNo
{
	public class SettingScene : Scene
	{
		private ImageBox ImageBox_background;
		private Button Button_back;
		private Panel Panel_wallpaper;
		private ImageBox ImageBox_1;
		private Label Label_wallpaper;
		private Panel Panel_feedback;
		private ImageBox ImageBox_3;
		private Label Label_feedback;
		private Panel Panel_custom_wallpaper;
		private ImageBox ImageBox_4;
		private Label Label_custom_wallpaper;
		private GridListPanel GridListPanel_wallpaper;
		/// <summary>
		/// Records which layout SetWidgetLayout last applied; onShowing and onShown read it.
		/// </summary>
		private LayoutOrientation _currentLayoutOrientation;
		/// <summary>
		/// Created on the first tap of the custom wallpaper row and reused for later taps.
		/// </summary>
		private SelectPicDialog selectPicDlg;
		private BingScene homeScene;

		public SettingScene()
		{
			// InitializeWidget must run before init, because init configures
			// GridListPanel_wallpaper and, through MainBgPath, replaces the image in
			// ImageBox_background, and both widgets are created here.
			this.InitializeWidget();
			this.init();
			this.Label_wallpaper.TouchEventReceived += (object sender, TouchEventArgs e) =>
			{
			};
			// On touch-down, hands a mail compose URL with a fixed subject to the platform shell
			// as a browser action.
			this.Label_feedback.TouchEventReceived += (object sender, TouchEventArgs e) =>
			{
				if (e.TouchEvents.PrimaryTouchEvent.Type == TouchEventType.Down)
				{
					string url = "mailto:support@translator-app.example?subject=Feedback for MelneNo";
					Sce.PlayStation.Core.Environment.Shell.Action action = Sce.PlayStation.Core.Environment.Shell.Action.BrowserAction (url);
					Sce.PlayStation.Core.Environment.Shell.Execute (ref action);
				}
			};
			// Each touch-down flips the grid's visibility, so successive taps alternate between
			// showing and hiding the built-in wallpapers.
			this.Label_wallpaper.TouchEventReceived += (object sender, TouchEventArgs e) =>
			{
				if (e.TouchEvents.PrimaryTouchEvent.Type == TouchEventType.Down)
				{
					this.GridListPanel_wallpaper.Visible = !this.GridListPanel_wallpaper.Visible;
				}
			};
			// On each touch-down, shows one reused SelectPicDialog, which is given this scene when
			// it is first created.
			this.Label_custom_wallpaper.TouchEventReceived += (object sender, TouchEventArgs e) => 
			{
				if (e.TouchEvents.PrimaryTouchEvent.Type == TouchEventType.Down)
				{
					if (null == selectPicDlg)
					{
						selectPicDlg = new SelectPicDialog();
						selectPicDlg.setSelectPicScene(this);
					}
					selectPicDlg.Show();
				}
			};
			// Removes this scene from the UI scene stack, returning to the scene pushed below it.
			this.Button_back.ButtonAction += (object sender, TouchEventArgs e) => 
			{
				UISystem.PopScene();
			};
		}

		private void InitializeWidget()
		{
			// The no-argument form always starts in horizontal layout.
			this.InitializeWidget(LayoutOrientation.Horizontal);
		}

		private void InitializeWidget(LayoutOrientation orientation)
		{
			this.ImageBox_background = new ImageBox();
			this.ImageBox_background.Name = "ImageBox_background";
			this.Button_back = new Button();
			this.Button_back.Name = "Button_back";
			this.Panel_wallpaper = new Panel();
			this.Panel_wallpaper.Name = "Panel_wallpaper";
			this.ImageBox_1 = new ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			this.Label_wallpaper = new Label();
			this.Label_wallpaper.Name = "Label_wallpaper";
			this.Panel_feedback = new Panel();
			this.Panel_feedback.Name = "Panel_feedback";
			this.ImageBox_3 = new ImageBox();
			this.ImageBox_3.Name = "ImageBox_3";
			this.Label_feedback = new Label();
			this.Label_feedback.Name = "Label_feedback";
			this.Panel_custom_wallpaper = new Panel();
			this.Panel_custom_wallpaper.Name = "Panel_custom_wallpaper";
			this.ImageBox_4 = new ImageBox();
			this.ImageBox_4.Name = "ImageBox_4";
			this.Label_custom_wallpaper = new Label();
			this.Label_custom_wallpaper.Name = "Label_custom_wallpaper";
			// The grid scrolls sideways; its items are built by WallpaperListPanelItem.Creator and
			// filled by the updater registered in init.
			this.GridListPanel_wallpaper = new GridListPanel(GridListScrollOrientation.Horizontal);
			this.GridListPanel_wallpaper.Name = "GridListPanel_wallpaper";
			// Children are added in drawing order, so the background goes first and the grid last,
			// on top of the rows.
			this.RootWidget.AddChildLast(this.ImageBox_background);
			this.RootWidget.AddChildLast(this.Button_back);
			this.RootWidget.AddChildLast(this.Panel_wallpaper);
			this.RootWidget.AddChildLast(this.Panel_feedback);
			this.RootWidget.AddChildLast(this.Panel_custom_wallpaper);
			this.RootWidget.AddChildLast(this.GridListPanel_wallpaper);
			this.ImageBox_background.Image = new ImageAsset("/Application/assets/melneno_main_page_bg.png");
			this.Button_back.TextColor = new UIColor(0f, 0f, 0f, 1f);
			this.Button_back.TextFont = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Button_back.Style = ButtonStyle.Custom;
			this.Button_back.CustomImage = new CustomButtonImageSettings
			{
				BackgroundNormalImage = new ImageAsset("/Application/assets/weather_btn_back_normal.png"),
				BackgroundPressedImage = new ImageAsset("/Application/assets/weather_btn_back_pressed.png"),
				BackgroundDisabledImage = null,
				BackgroundNinePatchMargin = new NinePatchMargin(0, 0, 0, 0)
			};
			// Alpha is 0, so the row panels draw no fill and only their ImageBox backgrounds show.
			this.Panel_wallpaper.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0f);
			this.Panel_wallpaper.Clip = true;
			this.Panel_wallpaper.AddChildLast(this.ImageBox_1);
			this.Panel_wallpaper.AddChildLast(this.Label_wallpaper);
			// The three rows use top, middle and bottom list backgrounds so they read as one
			// stacked list: wallpaper on top, custom wallpaper in the middle, feedback at the
			// bottom.
			this.ImageBox_1.Image = new ImageAsset("/Application/assets/setting_list_up_bg.png");
			this.Label_wallpaper.TextColor = new UIColor(1f, 1f, 1f, 1f);
			this.Label_wallpaper.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_wallpaper.LineBreak = LineBreak.Character;
			this.Panel_feedback.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0f);
			this.Panel_feedback.Clip = true;
			this.Panel_feedback.AddChildLast(this.ImageBox_3);
			this.Panel_feedback.AddChildLast(this.Label_feedback);
			this.ImageBox_3.Image = new ImageAsset("/Application/assets/setting_list_down_bg.png");
			this.Label_feedback.TextColor = new UIColor(1f, 1f, 1f, 1f);
			this.Label_feedback.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_feedback.LineBreak = LineBreak.Character;
			this.Panel_custom_wallpaper.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0f);
			this.Panel_custom_wallpaper.Clip = true;
			this.Panel_custom_wallpaper.AddChildLast(this.ImageBox_4);
			this.Panel_custom_wallpaper.AddChildLast(this.Label_custom_wallpaper);
			this.ImageBox_4.Image = new ImageAsset("/Application/assets/setting_list_mid_bg.png");
			this.Label_custom_wallpaper.TextColor = new UIColor(1f, 1f, 1f, 1f);
			this.Label_custom_wallpaper.Font = new UIFont(Sce.PlayStation.Core.Imaging.FontAlias.System, 25, Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			this.Label_custom_wallpaper.LineBreak = LineBreak.Character;
			this.GridListPanel_wallpaper.ScrollBarVisibility = ScrollBarVisibility.ScrollingVisible;
			this.GridListPanel_wallpaper.SetListItemCreator(WallpaperListPanelItem.Creator);
			// Layout is applied only after every widget exists, and the label texts are filled in
			// afterwards by UpdateLanguage.
			this.SetWidgetLayout(orientation);
			this.UpdateLanguage();
		}

		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			// Any orientation other than Vertical gets the 960x544 landscape layout.
			if (orientation != LayoutOrientation.Vertical)
			{
				this.DesignWidth = 960f;
				this.DesignHeight = 544f;
				this.ImageBox_background.SetPosition(0f, 0f);
				this.ImageBox_background.SetSize(960f, 544f);
				this.ImageBox_background.Anchors = (Anchors.Top | Anchors.Left);
				this.ImageBox_background.Visible = true;
				this.Button_back.SetPosition(0f, 0f);
				this.Button_back.SetSize(80f, 43f);
				this.Button_back.Anchors = (Anchors.Top | Anchors.Height | Anchors.Left | Anchors.Width);
				this.Button_back.Visible = true;
				// Rows are 51 high and stacked without gaps: wallpaper at y 75, custom wallpaper
				// at 75 + 51 = 126, feedback at 126 + 51 = 177.
				this.Panel_wallpaper.SetPosition(90f, 75f);
				this.Panel_wallpaper.SetSize(486f, 51f);
				this.Panel_wallpaper.Anchors = (Anchors.Top | Anchors.Height | Anchors.Left | Anchors.Width);
				this.Panel_wallpaper.Visible = true;
				this.ImageBox_1.SetPosition(0f, 0f);
				this.ImageBox_1.SetSize(486f, 51f);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				// The label is inset 20 from the row's left edge, so 20 + 466 = 486 fills the row
				// width.
				this.Label_wallpaper.SetPosition(20f, 0f);
				this.Label_wallpaper.SetSize(466f, 51f);
				this.Label_wallpaper.Anchors = (Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right);
				this.Label_wallpaper.Visible = true;
				this.Panel_feedback.SetPosition(90f, 177f);
				this.Panel_feedback.SetSize(486f, 51f);
				this.Panel_feedback.Anchors = (Anchors.Top | Anchors.Height | Anchors.Left | Anchors.Width);
				this.Panel_feedback.Visible = true;
				this.ImageBox_3.SetPosition(0f, 0f);
				this.ImageBox_3.SetSize(486f, 51f);
				this.ImageBox_3.Anchors = Anchors.None;
				this.ImageBox_3.Visible = true;
				this.Label_feedback.SetPosition(20f, 0f);
				this.Label_feedback.SetSize(466f, 51f);
				this.Label_feedback.Anchors = (Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right);
				this.Label_feedback.Visible = true;
				this.Panel_custom_wallpaper.SetPosition(90f, 126f);
				this.Panel_custom_wallpaper.SetSize(486f, 51f);
				this.Panel_custom_wallpaper.Anchors = (Anchors.Top | Anchors.Height | Anchors.Left | Anchors.Width);
				this.Panel_custom_wallpaper.Visible = true;
				this.ImageBox_4.SetPosition(0f, 0f);
				this.ImageBox_4.SetSize(486f, 51f);
				this.ImageBox_4.Anchors = Anchors.None;
				this.ImageBox_4.Visible = true;
				this.Label_custom_wallpaper.SetPosition(20f, 0f);
				this.Label_custom_wallpaper.SetSize(466f, 51f);
				this.Label_custom_wallpaper.Anchors = (Anchors.Top | Anchors.Bottom | Anchors.Left | Anchors.Right);
				this.Label_custom_wallpaper.Visible = true;
				// The grid spans the screen width from y 338 to 338 + 203 = 541; with items 345
				// wide, about 960 / 345 ≈ 2.8 items are visible at once.
				this.GridListPanel_wallpaper.SetPosition(0f, 338f);
				this.GridListPanel_wallpaper.SetSize(960f, 203f);
				this.GridListPanel_wallpaper.Anchors = (Anchors.Bottom | Anchors.Height | Anchors.Left | Anchors.Right);
				this.GridListPanel_wallpaper.Visible = true;
				this.GridListPanel_wallpaper.ItemWidth = 345f;
				this.GridListPanel_wallpaper.ItemHeight = 200f;
			}
			else
			{
				// The portrait branch uses fixed positions with no anchors and swaps the grid item
				// width and height.
				this.DesignWidth = 544f;
				this.DesignHeight = 960f;
				this.ImageBox_background.SetPosition(293f, 184f);
				this.ImageBox_background.SetSize(200f, 200f);
				this.ImageBox_background.Anchors = Anchors.None;
				this.ImageBox_background.Visible = true;
				this.Button_back.SetPosition(270f, 112f);
				this.Button_back.SetSize(214f, 56f);
				this.Button_back.Anchors = Anchors.None;
				this.Button_back.Visible = true;
				this.Panel_wallpaper.SetPosition(175f, 84f);
				this.Panel_wallpaper.SetSize(100f, 100f);
				this.Panel_wallpaper.Anchors = Anchors.None;
				this.Panel_wallpaper.Visible = true;
				this.ImageBox_1.SetPosition(237f, 49f);
				this.ImageBox_1.SetSize(200f, 200f);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Label_wallpaper.SetPosition(244f, 126f);
				this.Label_wallpaper.SetSize(214f, 36f);
				this.Label_wallpaper.Anchors = Anchors.None;
				this.Label_wallpaper.Visible = true;
				this.Panel_feedback.SetPosition(175f, 84f);
				this.Panel_feedback.SetSize(100f, 100f);
				this.Panel_feedback.Anchors = Anchors.None;
				this.Panel_feedback.Visible = true;
				this.ImageBox_3.SetPosition(147f, -25f);
				this.ImageBox_3.SetSize(200f, 200f);
				this.ImageBox_3.Anchors = Anchors.None;
				this.ImageBox_3.Visible = true;
				this.Label_feedback.SetPosition(154f, 51f);
				this.Label_feedback.SetSize(214f, 36f);
				this.Label_feedback.Anchors = Anchors.None;
				this.Label_feedback.Visible = true;
				this.Panel_custom_wallpaper.SetPosition(175f, 84f);
				this.Panel_custom_wallpaper.SetSize(100f, 100f);
				this.Panel_custom_wallpaper.Anchors = Anchors.None;
				this.Panel_custom_wallpaper.Visible = true;
				this.ImageBox_4.SetPosition(147f, -25f);
				this.ImageBox_4.SetSize(200f, 200f);
				this.ImageBox_4.Anchors = Anchors.None;
				this.ImageBox_4.Visible = true;
				this.Label_custom_wallpaper.SetPosition(154f, 51f);
				this.Label_custom_wallpaper.SetSize(214f, 36f);
				this.Label_custom_wallpaper.Anchors = Anchors.None;
				this.Label_custom_wallpaper.Visible = true;
				this.GridListPanel_wallpaper.SetPosition(221f, 407f);
				this.GridListPanel_wallpaper.SetSize(100f, 50f);
				this.GridListPanel_wallpaper.Anchors = Anchors.None;
				this.GridListPanel_wallpaper.Visible = true;
				this.GridListPanel_wallpaper.ItemWidth = 200f;
				this.GridListPanel_wallpaper.ItemHeight = 345f;
			}
			// Stored last, so it always names the layout that was just applied.
			this._currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			// Texts come from UIStringTable, so calling this again re-reads all three labels for
			// the current language.
			this.Label_wallpaper.Text = UIStringTable.Get(UIStringID.ID_WALLPAPER);
			this.Label_feedback.Text = UIStringTable.Get(UIStringID.ID_SETTING_FEEDBACK);
			this.Label_custom_wallpaper.Text = UIStringTable.Get(UIStringID.ID_MY_WALLPAPER);
		}

		/// <summary>
		/// Both handlers return early in vertical layout and otherwise do nothing further.
		/// </summary>
		private void onShowing(object sender, EventArgs e)
		{
			if (this._currentLayoutOrientation == LayoutOrientation.Vertical)
			{
				return;
			}
		}

		private void onShown(object sender, EventArgs e)
		{
			if (this._currentLayoutOrientation == LayoutOrientation.Vertical)
			{
				return;
			}
		}

		public BingScene HomeScene
		{
			get
			{
				return this.homeScene;
			}
			set
			{
				this.homeScene = value;
			}
		}

		/// <summary>
		/// Filled from the configuration list by initWallPaperList; grid item indexes map directly
		/// onto this list.
		/// </summary>
		private List<WallPaperModel> wallpaperList = new List<WallPaperModel>();
		/// <summary>
		/// -1 means no built-in wallpaper is marked, which is the state after a custom image is
		/// applied.
		/// </summary>
		private int currSelectIndex = -1;
		/// <summary>
		/// Starting path; MainBgPath reloads the image only when given a different path.
		/// </summary>
		private string mainBgPath = "/Application/assets/wallpaper/10001/main_page_background.jpg";
		/// <summary>
		/// The static dialog, camera count and filename fields are shared by every SettingScene
		/// instance.
		/// </summary>
		private static CameraImportDialog sm_CameraImportDialog = null;
		private static int sm_CountOfCameraDevice = 0;
		private static PhotoImportDialog sm_PhotoImportDialog = null;
		/// <summary>
		/// Holds the file picked in the latest camera or photo import; the copy worker thread
		/// copies whatever is stored here.
		/// </summary>
		private static string sm_Filename = string.Empty;
		private string desCameraPicFile = null;
		/// <summary>
		/// Written by the copy worker threads, then read and reset by OnUpdate on the UI thread.
		/// </summary>
		private ResourceLoadedState loadPicFromPhotoAlbumState = ResourceLoadedState.Init;
		private ResourceLoadedState loadPicFromCameraState = ResourceLoadedState.Init;
		private string desPicFilePath = null;

		private void init()
		{
			this.initWallPaperList();
			// White at half opacity behind the thumbnails.
			this.GridListPanel_wallpaper.BackgroundColor = new UIColor(1f, 1f, 1f, 0.5f);
			this.GridListPanel_wallpaper.SetListItemUpdater(this.WallpaperGridItemUpdater);
			// The item count is set after initWallPaperList so the grid size matches the loaded
			// list.
			this.GridListPanel_wallpaper.ItemCount = wallpaperList.Count;
			this.GridListPanel_wallpaper.SnapScroll = true;
			// A selection moves the background through CurrSelectIndex and then persists that
			// wallpaper's path and text color, so the choice survives the scene being rebuilt.
			this.GridListPanel_wallpaper.SelectItemChanged += delegate(object sender, ListPanelItemSelectChangedEventArgs e)
			{
				this.CurrSelectIndex = e.Index;
				WallPaperModel wallPaperModel = this.wallpaperList[this.CurrSelectIndex];
				SettingUtil.getInstance().SaveWallPaperMainBgPath(wallPaperModel.MainBgPath);
				SettingUtil.getInstance().SaveThemeTextColor(wallPaperModel.TextColor);
			};
		}

		private void initWallPaperList()
		{
			// The config entries are copied into the existing list rather than replacing it, so
			// anything holding the list sees the current data.
			List<WallPaperModel> configWallPaperList = Util.GetConfigWallPaperList();
			if (null == this.wallpaperList)
			{
				this.wallpaperList = configWallPaperList;
			}
			else
			{
				this.wallpaperList.Clear();
				this.wallpaperList.AddRange(configWallPaperList);
			}

			// Assigning the saved path here already swaps the background, even when the path
			// matches no built-in entry.
			this.MainBgPath = SettingUtil.getInstance().GetWallPaperMainBgPath();
			// With no saved path, the first wallpaper is marked by writing the field directly,
			// which skips the setter's image reload.
			if (string.IsNullOrEmpty(this.MainBgPath)) {
				currSelectIndex = 0;
			}

			// The comparison ignores case, and the first match sets the index through the property
			// so the grid marks it. For example, a saved path that equals entry 2 apart from
			// letter case gives CurrSelectIndex 2. If nothing matches, the index keeps its earlier
			// value.
			for (int i = 0; i < wallpaperList.Count; i++) 
			{
				if (wallpaperList [i].MainBgPath.ToLower() == this.MainBgPath.ToLower()) {
					this.CurrSelectIndex = i;
					return;
				}
			}
		}

		/// <summary>
		/// Called by the grid for each item it builds and by CurrSelectIndex for every item; null
		/// items and items of other types are skipped.
		/// </summary>
		private void WallpaperGridItemUpdater(ListPanelItem panelItem)
		{
			if (panelItem == null || !(panelItem is WallpaperListPanelItem))
				return;
			WallpaperListPanelItem wallpaperListPanelItem= panelItem as WallpaperListPanelItem;
			int index = panelItem.Index;
			WallPaperModel wallPaper = wallpaperList[index];
			wallpaperListPanelItem.WallpaperModel = wallPaper;
			// Only the item at currSelectIndex is marked, so -1 marks none.
			wallpaperListPanelItem.IsSelected = index == currSelectIndex;
		}

		/// <summary>
		/// Setting an equal value does nothing. A new index of 0 or more loads that wallpaper's
		/// path into MainBgPath. Any new value, including -1, then reruns the updater on every grid
		/// item so the selection marks match.
		/// </summary>
		public int CurrSelectIndex 
		{
			get 
			{
				return this.currSelectIndex;
			}
			set 
			{
				if (currSelectIndex != value) {
					this.currSelectIndex = value;
					// 更新background 图片为当前选中的 主题。
					if (currSelectIndex >= 0) {
						WallPaperModel wallPaper = wallpaperList[currSelectIndex];
						this.MainBgPath = wallPaper.MainBgPath;
					}
					int itemCount = this.GridListPanel_wallpaper.ItemCount;
					for (int i = 0; i < itemCount; i++) 
					{
						//获取指定index 的item.
						WallpaperGridItemUpdater(this.GridListPanel_wallpaper.GetListItem(i));
					}
				}
			}
		}

		public string MainBgPath { 
			get 
			{
				return this.mainBgPath;
			}
			set 
			{
				// An unchanged path leaves the image alone. A failed load is only logged, and
				// mainBgPath still holds the new value.
				if (this.mainBgPath != value) {
					this.mainBgPath = value;
					try 
					{

						// The old asset is disposed before the new one is loaded so that two
						// full-screen backgrounds are never held at once.
						// An earlier failed load leaves no asset to dispose.
						if (null != ImageBox_background.Image)
							ImageBox_background.Image.Dispose();
						// The box is cleared before loading so that, if the new ImageAsset throws,
						// it isn't left pointing at the disposed asset.
						ImageBox_background.Image = null;
						ImageBox_background.Image = new ImageAsset (mainBgPath);
					} catch (Exception e) {
						Console.WriteLine ("mainBgPath Exception." + e.ToString ());
					}

				}
			}
		}
			
			
		//自定义 图片
		public void addPhotoFromCamera()
		{
			// The camera count is cached in a static field and queried again only while it is zero
			// or less, so a device that reports none is asked again on the next call.
			if( 0 >= sm_CountOfCameraDevice )
			{
				sm_CountOfCameraDevice = Camera.GetNumberOfCameras();
			}
			if( 0 >= sm_CountOfCameraDevice )
			{
				// One toast is created lazily and reused for the no-camera message.
				if (null == cameraToast) 
					cameraToast = new Toast ();
				cameraToast.setText (UIStringTable.Get(UIStringID.ID_NO_CAMERA_DEVICE));
				cameraToast.Show ();
				return;
			}

			// A second call while the dialog is still open does nothing;
			// OnCameraImportDialogClosed disposes the dialog and clears the field.
			if( null == sm_CameraImportDialog )
			{
				sm_CameraImportDialog = new CameraImportDialog();
				sm_CameraImportDialog.Open();
			}
			return;
		}

		//自定义 图片
		public void addPhotoFromPhotoAlbum()
		{
			// The same single-open rule as the camera path applies here, and
			// OnPhotoImportDialogClosed clears the field.
			if( null == sm_PhotoImportDialog )
			{
				sm_PhotoImportDialog = new PhotoImportDialog();
				sm_PhotoImportDialog.Open();
			}
			return;
		}

		/// <summary>
		/// Polls every frame: finished import dialogs are handed to their close handlers, and
		/// finished copy threads have their results applied here on the UI thread.
		/// </summary>
		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);

			if( null != sm_PhotoImportDialog )
			{
				if( CommonDialogState.Finished == sm_PhotoImportDialog.State )
				{
					// The close handler disposes and nulls the dialog, so each finished dialog is
					// handled once.
					OnPhotoImportDialogClosed(sm_PhotoImportDialog.Result);
				}
			}

			if( null != sm_CameraImportDialog )
			{
				if( CommonDialogState.Finished == sm_CameraImportDialog.State )
				{
					OnCameraImportDialogClosed(sm_CameraImportDialog.Result);
				}
			}

			if( loadPicFromCameraState == ResourceLoadedState.Finished )
			{
				// The flag is reset before the result is applied so the same copy isn't applied
				// again on the next frame.
				loadPicFromCameraState = ResourceLoadedState.Init;
				UpdateMainUIAfterCopyCameraImage (desCameraPicFile);
			}

			if (loadPicFromPhotoAlbumState == ResourceLoadedState.Finished) 
			{
				loadPicFromPhotoAlbumState = ResourceLoadedState.Init;
				UpdateMainUIAfterCopyPicImage (desPicFilePath);
			}

		}

		/// <summary>
		/// Copy progress for each import source: Init when idle, Loading while the worker runs,
		/// Finished when its result is ready for OnUpdate.
		/// </summary>
		public enum ResourceLoadedState
		{
			Init,
			Loading,
			Finished
		}

		/// <summary>
		/// On OK the picked file goes through UpdateCameraImage; the dialog is disposed whatever
		/// the result.
		/// </summary>
		private void OnCameraImportDialogClosed(CommonDialogResult result)
		{
			if( result == CommonDialogResult.OK )
			{
				//对photo进行处理
				UpdateCameraImage();

			}

			if( null != sm_CameraImportDialog )
			{
				sm_CameraImportDialog.Dispose();
				sm_CameraImportDialog = null;
			}
		}

		/// <summary>
		/// With no message, the dialog keeps whatever text it already has.
		/// </summary>
		private void showLoadingRem(string msg = "")
		{
			if (null == waitLoadingDialog) {
				waitLoadingDialog = new WaitingDialog ();
			}
			if (!string.IsNullOrEmpty(msg)) {
				waitLoadingDialog.setWaitingText (msg);
			}

			waitLoadingDialog.Show ();
		}

		private void hideLoadingDialog()
		{
			if (null != waitLoadingDialog) {
				waitLoadingDialog.Hide ();
			}
		}

		/// <summary>
		/// Created lazily and reused.
		/// </summary>
		private Toast cameraToast;
		private WaitingDialog waitLoadingDialog;
		/// <summary>
		/// Each copy thread field is set back to null after its result is applied, so the next
		/// import creates a fresh Thread; a .NET Thread object can only be started once.
		/// </summary>
		private Thread copyCameraPicThread;
		private Toast remToast;
		private Thread copyPhotoThread;

		private void UpdateCameraImage()
		{
			// The filename goes into the static field so the worker thread can read it.
			sm_Filename = sm_CameraImportDialog.Filename;
			bool isOk = false;
			ImageAsset imageAsset = null;
			ImageBox imageBox = null;
			try
			{
				// The image is loaded into an asset and an ImageBox only to check that it can be
				// loaded; any exception is reported as too big and stops the import.
				imageAsset = new ImageAsset(sm_Filename);
				imageBox = new ImageBox();
				imageBox.Image = imageAsset;
				isOk = true;
			}
			catch( Exception )
			{
				showToast ("Image is too big.");
			}
			finally
			{
				// Whether or not the check passed, the test asset and box are disposed and the
				// file is removed from the image cache, so the check keeps no memory.
				if(null != imageAsset )
				{
					imageAsset.Dispose();
					imageAsset= null;
				}
				ImageAsset.UnloadFromCache(sm_Filename);
				if( null != imageBox )
				{
					imageBox.Image = null;
					imageBox.Dispose();
				}
			}
			// The loading dialog stays up until OnUpdate sees the copy finish and
			// UpdateMainUIAfterCopyCameraImage hides it.
			if (isOk) {
				showLoadingRem ();

				if (null == copyCameraPicThread) {
					copyCameraPicThread = new Thread (copyCameraPicToDocuments);
				}
				copyCameraPicThread.Start ();
			}
		}

		/// <summary>
		/// Runs on the worker thread. Any copy failure leaves a null path, and the finally block
		/// always stores the path first and then marks Finished.
		/// </summary>
		private void copyCameraPicToDocuments()
		{
			loadPicFromCameraState = ResourceLoadedState.Loading;
			string newFilePath = null;
			try
			{
				newFilePath = IOUtil.getInstance().copyFileToDocuments(sm_Filename);
			}
			catch (Exception)
			{
				newFilePath = null;
			}
			finally
			{
				//设置图片文件
				desCameraPicFile = newFilePath;
				loadPicFromCameraState = ResourceLoadedState.Finished;
			}
		}

		/// <summary>
		/// Runs on the UI thread from OnUpdate. A null or empty path means the copy failed, and
		/// only a toast is shown.
		/// </summary>
		private void UpdateMainUIAfterCopyCameraImage(string desFilePath)
		{
			hideLoadingDialog();

			try
			{
			if (string.IsNullOrEmpty (desFilePath)) {
					showToast ("Failed to add attach.");
					return;
				}

				// The copied file becomes the background and is saved with a fixed text color
				// string. CurrSelectIndex -1 then clears the grid's selection mark, since the
				// image is not a built-in entry.
				MainBgPath = desFilePath;
				SettingUtil.getInstance().SaveThemeTextColor("255,255,255,255");
				SettingUtil.getInstance().SaveWallPaperMainBgPath(desFilePath);

				//取消选中
				CurrSelectIndex = -1;

			}
			catch( Exception e )
			{
				Console.WriteLine ("UpdateCameraImage Exception:e->"+e.ToString());
			}
			finally
			{
				// Cleared even on failure so the next camera import can start a new thread.
				if (null != copyCameraPicThread) {
					copyCameraPicThread = null;
				}
			}

		}

		/// <summary>
		/// One toast instance is shared for all these messages, with its text replaced each time.
		/// </summary>
		private void showToast(string text)
		{
			if (null == remToast)
				remToast = new Toast ();
			remToast.setText (text);
			remToast.Show ();
		}

		/// <summary>
		/// Mirrors the camera close handler for the photo album dialog.
		/// </summary>
		private void OnPhotoImportDialogClosed(CommonDialogResult result)
		{
			if( result == CommonDialogResult.OK )
			{
				UpdatePhotoImage();
			}

			if( null != sm_PhotoImportDialog )
			{
				sm_PhotoImportDialog.Dispose();
				sm_PhotoImportDialog = null;
			}
		}

		/// <summary>
		/// Follows the same test-load, cleanup and copy sequence as UpdateCameraImage, using the
		/// photo dialog's file.
		/// </summary>
		private void UpdatePhotoImage()
		{
			sm_Filename = sm_PhotoImportDialog.Filename;
			bool isOk = false;
			ImageAsset imageAsset = null;
			ImageBox imageBox = null;
			try
			{
				imageAsset = new ImageAsset(sm_Filename);
				imageBox = new ImageBox();
				imageBox.Image = imageAsset;
				isOk = true;
			}
			catch( Exception )
			{
				showToast ("Image is too big.");
			}
			finally
			{
				if(null != imageAsset )
				{
					imageAsset.Dispose();
					imageAsset= null;
				}
				ImageAsset.UnloadFromCache(sm_Filename);
				if( null != imageBox )
				{
					imageBox.Image = null;
					imageBox.Dispose();
				}
			}

			if (isOk) {
				showLoadingRem ();

				if (null == copyPhotoThread) {
					copyPhotoThread = new Thread (copyPicToDocuments);
				}
				copyPhotoThread.Start ();
			}

		}

		/// <summary>
		/// Photo album counterpart of copyCameraPicToDocuments, reporting through desPicFilePath
		/// and loadPicFromPhotoAlbumState.
		/// </summary>
		private void copyPicToDocuments()
		{
			loadPicFromPhotoAlbumState = ResourceLoadedState.Loading;
			string newFilePath = null;
			try
			{
				newFilePath = IOUtil.getInstance().copyFileToDocuments(sm_Filename);
			}
			catch (Exception)
			{
				newFilePath = null;
			}
			finally
			{
				//设置图片文件
				desPicFilePath = newFilePath;
				loadPicFromPhotoAlbumState = ResourceLoadedState.Finished;
			}
		}

		/// <summary>
		/// Same steps as UpdateMainUIAfterCopyCameraImage, applied to the photo album result.
		/// </summary>
		private void UpdateMainUIAfterCopyPicImage(string desFilePath)
		{
			hideLoadingDialog();

			try
			{
				if (string.IsNullOrEmpty (desFilePath)) {
					showToast ("Failed to add attach.");
					return;
				}

				MainBgPath = desFilePath;
				SettingUtil.getInstance().SaveThemeTextColor("255,255,255,255");
				SettingUtil.getInstance().SaveWallPaperMainBgPath(desFilePath);

				//取消选中
				CurrSelectIndex = -1;

			}
			catch( Exception e )
			{
				Console.WriteLine ("UpdatePhotoImage Exception:e->"+e.ToString());
			}
			finally
			{
				if (null != copyPhotoThread) {
					copyPhotoThread = null;
				}
			}

		}

	}
}
