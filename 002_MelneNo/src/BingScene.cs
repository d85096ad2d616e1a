using System;
using System.Collections.Generic;

using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;
using Sce.PlayStation.Core.Environment;

using System.Web;

namespace MelneNo
{
	public class BingScene : Scene , HttpInterface
	{
		const int HTTP_KEY_TRANSLATE = 1010;
		const int HTTP_KEY_GET_BING_TOKEN = 1012;

		private void InitializeWidget()
		{
			InitializeWidget(LayoutOrientation.Horizontal);
		}
		private void InitializeWidget(LayoutOrientation orientation)
		{
			// ImageBox_1
			this.ImageBox_1 = new global::Sce.PlayStation.HighLevel.UI.ImageBox();
			this.ImageBox_1.Name = "ImageBox_1";
			// Panel_1
			this.Panel_1 = new global::Sce.PlayStation.HighLevel.UI.Panel();
			this.Panel_1.Name = "Panel_1";
			// Left_panel
			this.Left_panel = new global::Sce.PlayStation.HighLevel.UI.Panel();
			this.Left_panel.Name = "Left_panel";
			// source_label
			this.source_label = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.source_label.Name = "source_label";
			// source_editbox
			this.source_editbox = new global::Sce.PlayStation.HighLevel.UI.EditableText();
			this.source_editbox.Name = "source_editbox";
			// source_popup
			this.source_popup = new global::Sce.PlayStation.HighLevel.UI.PopupList();
			this.source_popup.Name = "source_popup";
			// auto_recognize_label
			this.auto_recognize_label = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.auto_recognize_label.Name = "auto_recognize_label";
			// Right_panel
			this.Right_panel = new global::Sce.PlayStation.HighLevel.UI.Panel();
			this.Right_panel.Name = "Right_panel";
			// target_popup
			this.target_popup = new global::Sce.PlayStation.HighLevel.UI.PopupList();
			this.target_popup.Name = "target_popup";
			// target_label
			this.target_label = new global::Sce.PlayStation.HighLevel.UI.Label();
			this.target_label.Name = "target_label";
			// target_editbox
			this.target_editbox = new global::Sce.PlayStation.HighLevel.UI.EditableText();
			this.target_editbox.Name = "target_editbox";
			// feedback_btn
			this.feedback_btn = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.feedback_btn.Name = "feedback_btn";
			// bing_btn
			this.bing_btn = new Sce.PlayStation.HighLevel.UI.Button();
			this.bing_btn.Name = "bing_btn";
			// translate_btn
			this.translate_btn = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.translate_btn.Name = "translate_btn";
			// Button_back
			this.Button_back = new global::Sce.PlayStation.HighLevel.UI.Button();
			this.Button_back.Name = "Button_back";

			this.RootWidget.AddChildLast(this.ImageBox_1);
			this.RootWidget.AddChildLast(this.Panel_1);
			this.RootWidget.AddChildLast(this.Button_back);

			// ImageBox_1
			this.ImageBox_1.Image = new ImageAsset("/Application/assets/melneno_main_page_bg.png");
			// Panel_1
			this.Panel_1.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0.0f);
			this.Panel_1.Clip = true;
			this.Panel_1.AddChildLast(this.Left_panel);
			this.Panel_1.AddChildLast(this.Right_panel);
			this.Panel_1.AddChildLast(this.feedback_btn);
			this.Panel_1.AddChildLast(this.bing_btn);
			this.Panel_1.AddChildLast(this.translate_btn);
			// Left_panel
			// BackgroundColor
			this.Left_panel.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0.0f);
			// Clip
			this.Left_panel.Clip = true;
			// AddChildLast
			this.Left_panel.AddChildLast(this.source_label);
			this.Left_panel.AddChildLast(this.source_editbox);
			this.Left_panel.AddChildLast(this.source_popup);
			this.Left_panel.AddChildLast(this.auto_recognize_label);
			// source_label
			// TextColor
			this.source_label.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// Font
			this.source_label.Font = new UIFont(FontAlias.System, 34, FontStyle.Regular);
			// LineBreak
			this.source_label.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// source_editbox
			// TextColor
			this.source_editbox.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			// Font
			this.source_editbox.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			// LineBreak
			this.source_editbox.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// VerticalAlignment
			this.source_editbox.VerticalAlignment = global::Sce.PlayStation.HighLevel.UI.VerticalAlignment.Top;
			// source_popup
			// TextColor
			this.source_popup.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// Font
			this.source_popup.Font = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// ListItemTextColor
			this.source_popup.ListItemTextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// ListItemFont
			this.source_popup.ListItemFont = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// ListTitleTextColor
			this.source_popup.ListTitleTextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// ListTitleFont
			this.source_popup.ListTitleFont = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// auto_recognize_label
			// TextColor
			this.auto_recognize_label.TextColor = new UIColor(0.76862746f, 0.827451f, 0.98039216f, 1.0f);
			// Font
			this.auto_recognize_label.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			// LineBreak
			this.auto_recognize_label.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// Right_panel
			// BackgroundColor
			this.Right_panel.BackgroundColor = new UIColor(0.6f, 0.6f, 0.6f, 0.0f);
			// Clip
			this.Right_panel.Clip = true;
			// AddChildLast
			this.Right_panel.AddChildLast(this.target_popup);
			this.Right_panel.AddChildLast(this.target_label);
			this.Right_panel.AddChildLast(this.target_editbox);
			// target_popup
			// TextColor
			this.target_popup.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// Font
			this.target_popup.Font = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// ListItemTextColor
			this.target_popup.ListItemTextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// ListItemFont
			this.target_popup.ListItemFont = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// ListTitleTextColor
			this.target_popup.ListTitleTextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// ListTitleFont
			this.target_popup.ListTitleFont = new UIFont(FontAlias.System, 30, FontStyle.Regular);
			// target_label
			// TextColor
			this.target_label.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// Font
			this.target_label.Font = new UIFont(FontAlias.System, 34, FontStyle.Regular);
			// LineBreak
			this.target_label.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// target_editbox
			// TextColor
			this.target_editbox.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			// Font
			this.target_editbox.Font = new UIFont(FontAlias.System, 25, FontStyle.Regular);
			// LineBreak
			this.target_editbox.LineBreak = global::Sce.PlayStation.HighLevel.UI.LineBreak.Character;
			// VerticalAlignment
			this.target_editbox.VerticalAlignment = global::Sce.PlayStation.HighLevel.UI.VerticalAlignment.Top;
			// feedback_btn
			// TextColor
			this.feedback_btn.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// TextFont
			this.feedback_btn.TextFont = new UIFont(FontAlias.System, 22, FontStyle.Regular);
			// Style
			this.feedback_btn.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// CustomImage
			CustomButtonImageSettings feedbackBtnSetting = new CustomButtonImageSettings ();
			feedbackBtnSetting.BackgroundNormalImage = new ImageAsset("/Application/assets/melneno_btn_feedback_bg.png");
			feedbackBtnSetting.BackgroundPressedImage = new ImageAsset("/Application/assets/melneno_btn_feedback_bg_hl.png");
			feedbackBtnSetting.BackgroundDisabledImage = null;
			feedbackBtnSetting.BackgroundNinePatchMargin = new NinePatchMargin (10, 10, 10, 10);
			this.feedback_btn.CustomImage = feedbackBtnSetting;
			this.feedback_btn.ButtonAction += (object sender, TouchEventArgs e) => {
				string mailAddr = "mailto:support@translator.example?subject=Feedback for MelneNo";
				Shell.Action action = Shell.Action.BrowserAction(mailAddr);
				Shell.Execute(ref action);
			};

			// bing_btn
			// TextColor
			this.bing_btn.TextColor = new UIColor(225f/255, 219f/255, 219f/255, 1.0f);
			// TextFont
			this.bing_btn.TextFont = new UIFont(FontAlias.System, 36, FontStyle.Regular);
			// Style
			this.bing_btn.Style = Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// CustomImage
			CustomButtonImageSettings bing_btn_setting = new CustomButtonImageSettings ();
			bing_btn_setting.BackgroundNormalImage = new ImageAsset("/Application/assets/blue_btn_bg.png");
			bing_btn_setting.BackgroundPressedImage = new ImageAsset("/Application/assets/blue_btn_bg.png");
			bing_btn_setting.BackgroundDisabledImage = null;
			bing_btn_setting.BackgroundNinePatchMargin = new NinePatchMargin (0, 0, 0, 0);
			this.bing_btn.CustomImage = bing_btn_setting;

			//translate_btn
			// TextColor
			this.translate_btn.TextColor = new UIColor(1.0f, 1.0f, 1.0f, 1.0f);
			// TextFont
			this.translate_btn.TextFont = new UIFont(global::Sce.PlayStation.Core.Imaging.FontAlias.System, 25, global::Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			// Style
			this.translate_btn.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// CustomImage
			CustomButtonImageSettings translate_btn_setting = new CustomButtonImageSettings ();
			translate_btn_setting.BackgroundNormalImage = new ImageAsset("/Application/assets/melneno_btn_feedback_bg.png");
			translate_btn_setting.BackgroundPressedImage = new ImageAsset("/Application/assets/melneno_btn_feedback_bg_hl.png");
			translate_btn_setting.BackgroundDisabledImage = null;
			translate_btn_setting.BackgroundNinePatchMargin = new NinePatchMargin (10, 10, 10, 10);
			this.translate_btn.CustomImage = translate_btn_setting;

			this.translate_btn.ButtonAction +=
				(object sender, TouchEventArgs e) => {
				string originText = this.source_editbox.Text;
				if(originText != null && originText.Length>0  ){
					this.auto_recognize_label.Text = "";
					string source = this.languageList [source_popup.SelectedIndex].languageCode;
					string target = this.languageList [target_popup.SelectedIndex].languageCode;

					showWaitingDialog (UIStringTable.Get(UIStringID.ID_TRANSLATEING) );
					apiTranslate (source,target,originText);
				}
			};

			// Button_back
			// TextColor
			this.Button_back.TextColor = new UIColor(0.0f, 0.0f, 0.0f, 1.0f);
			// TextFont
			this.Button_back.TextFont = new UIFont(global::Sce.PlayStation.Core.Imaging.FontAlias.System, 25, global::Sce.PlayStation.Core.Imaging.FontStyle.Regular);
			// Style
			this.Button_back.Style = global::Sce.PlayStation.HighLevel.UI.ButtonStyle.Custom;
			// CustomImage
			CustomButtonImageSettings back_btn_setting = new CustomButtonImageSettings ();
			back_btn_setting.BackgroundNormalImage = new ImageAsset("/Application/assets/weather_btn_back_normal.png");
			back_btn_setting.BackgroundPressedImage = new ImageAsset("/Application/assets/weather_btn_back_pressed.png");
			back_btn_setting.BackgroundDisabledImage = null;
			back_btn_setting.BackgroundNinePatchMargin = new NinePatchMargin (0, 0, 0, 0);

			this.Button_back.CustomImage = back_btn_setting;

			SetWidgetLayout(orientation);
			//UI字符串
			UpdateLanguage();
		}

		// Layout Widget
		public void SetWidgetLayout(LayoutOrientation orientation)
		{
			switch (orientation)
			{
			case LayoutOrientation.Vertical:
				this.DesignWidth = 544;
				this.DesignHeight = 960;
				this.ImageBox_1.SetPosition(249.0f, 182.0f);
				this.ImageBox_1.SetSize(200.0f, 200.0f);
				this.ImageBox_1.Anchors = Anchors.None;
				this.ImageBox_1.Visible = true;
				this.Panel_1.SetPosition(402.0f, 214.0f);
				this.Panel_1.SetSize(100.0f, 100.0f);
				this.Panel_1.Anchors = Anchors.None;
				this.Panel_1.Visible = true;
				this.Left_panel.SetPosition(577.0f, 268.0f);
				this.Left_panel.SetSize(100.0f, 100.0f);
				this.Left_panel.Anchors = Anchors.None;
				this.Left_panel.Visible = true;
				this.source_label.SetPosition(203.0f, 45.0f);
				this.source_label.SetSize(214.0f, 36.0f);
				this.source_label.Anchors = Anchors.None;
				this.source_label.Visible = true;
				this.source_editbox.SetPosition(-53.0f, 242.0f);
				this.source_editbox.SetSize(360.0f, 56.0f);
				this.source_editbox.Anchors = Anchors.None;
				this.source_editbox.Visible = true;
				this.source_popup.SetPosition(8.0f, 106.0f);
				this.source_popup.SetSize(360.0f, 56.0f);
				this.source_popup.Anchors = Anchors.Height;
				this.source_popup.Visible = true;
				this.auto_recognize_label.SetPosition(22.0f, 86.0f);
				this.auto_recognize_label.SetSize(214.0f, 36.0f);
				this.auto_recognize_label.Anchors = Anchors.None;
				this.auto_recognize_label.Visible = true;
				this.Right_panel.SetPosition(671.0f, 297.0f);
				this.Right_panel.SetSize(100.0f, 100.0f);
				this.Right_panel.Anchors = Anchors.None;
				this.Right_panel.Visible = true;
				this.target_popup.SetPosition(8.0f, 106.0f);
				this.target_popup.SetSize(360.0f, 56.0f);
				this.target_popup.Anchors = Anchors.Height;
				this.target_popup.Visible = true;
				this.target_label.SetPosition(203.0f, 45.0f);
				this.target_label.SetSize(214.0f, 36.0f);
				this.target_label.Anchors = Anchors.None;
				this.target_label.Visible = true;
				this.target_editbox.SetPosition(348.0f, 457.0f);
				this.target_editbox.SetSize(360.0f, 56.0f);
				this.target_editbox.Anchors = Anchors.None;
				this.target_editbox.Visible = true;
				this.feedback_btn.SetPosition(373.0f, 270.0f);
				this.feedback_btn.SetSize(214.0f, 56.0f);
				this.feedback_btn.Anchors = Anchors.None;
				this.feedback_btn.Visible = true;
				this.bing_btn.SetPosition(745.0f, 315.0f);
				this.bing_btn.SetSize(214.0f, 56.0f);
				this.bing_btn.Anchors = Anchors.None;
				this.bing_btn.Visible = true;
				this.translate_btn.SetPosition(373.0f, 270.0f);
				this.translate_btn.SetSize(214.0f, 56.0f);
				this.translate_btn.Anchors = Anchors.None;
				this.translate_btn.Visible = true;
				this.Button_back.SetPosition(270.0f, 112.0f);
				this.Button_back.SetSize(214.0f, 56.0f);
				this.Button_back.Anchors = Anchors.None;
				this.Button_back.Visible = true;
				break;
			default:
				this.DesignWidth = 960;
				this.DesignHeight = 544;
				this.ImageBox_1.SetPosition(0.0f, 0.0f);
				this.ImageBox_1.SetSize(960.0f, 544.0f);
				this.ImageBox_1.Anchors = Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom;
				this.ImageBox_1.Visible = true;
				this.Panel_1.SetPosition(0.0f, 0.0f);
				this.Panel_1.SetSize(960.0f, 544.0f);
				this.Panel_1.Anchors = Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom;
				this.Panel_1.Visible = true;
				this.Left_panel.SetPosition(0.0f, 0.0f);
				this.Left_panel.SetSize(404.0f, 544.0f);
				this.Left_panel.Anchors = Anchors.Left | Anchors.Top | Anchors.Bottom;
				this.Left_panel.Visible = true;
				this.source_label.SetPosition(22.0f, 30.0f);
				this.source_label.SetSize(360.0f, 55.0f);
				this.source_label.Anchors = Anchors.Left | Anchors.Top | Anchors.Right;
				this.source_label.Visible = true;
				this.source_editbox.SetPosition(22.0f, 230.0f);
				this.source_editbox.SetSize(351.0f, 285.0f);
				this.source_editbox.Anchors = Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom;
				this.source_editbox.Visible = true;
				this.source_popup.SetPosition(22.0f, 98.0f);
				this.source_popup.SetSize(303.0f, 56.0f);
				this.source_popup.Anchors = Anchors.Left | Anchors.Right | Anchors.Height;
				this.source_popup.Visible = true;
				this.auto_recognize_label.SetPosition(22.0f, 182.0f);
				this.auto_recognize_label.SetSize(556.0f, 37.0f);
				this.auto_recognize_label.Anchors = Anchors.Left | Anchors.Top;
				this.auto_recognize_label.Visible = true;
				this.Right_panel.SetPosition(556.0f, 0.0f);
				this.Right_panel.SetSize(404.0f, 544.0f);
				this.Right_panel.Anchors = Anchors.Right | Anchors.Top | Anchors.Bottom;
				this.Right_panel.Visible = true;
				this.target_popup.SetPosition(22.0f, 98.0f);
				this.target_popup.SetSize(303.0f, 56.0f);
				this.target_popup.Anchors = Anchors.Left | Anchors.Right | Anchors.Height;
				this.target_popup.Visible = true;
				this.target_label.SetPosition(22.0f, 30.0f);
				this.target_label.SetSize(360.0f, 55.0f);
				this.target_label.Anchors = Anchors.Left | Anchors.Top | Anchors.Right;
				this.target_label.Visible = true;
				this.target_editbox.SetPosition(26.0f, 230.0f);
				this.target_editbox.SetSize(351.0f, 285.0f);
				this.target_editbox.Anchors = Anchors.Left | Anchors.Top | Anchors.Right | Anchors.Bottom;
				this.target_editbox.Visible = true;
				this.feedback_btn.SetPosition(826.0f, 0.0f);
				this.feedback_btn.SetSize(134.0f, 37.0f);
				this.feedback_btn.Anchors = Anchors.Right | Anchors.Top;
				this.feedback_btn.Visible = true;
				this.bing_btn.SetPosition(399.0f, 30.0f);
				this.bing_btn.SetSize(157.0f, 59.0f);
				this.bing_btn.Anchors = Anchors.None;
				this.bing_btn.Visible = true;
				this.translate_btn.SetPosition(404.0f, 339.0f);
				this.translate_btn.SetSize(152.0f, 46.0f);
				this.translate_btn.Anchors = Anchors.Bottom;
				this.translate_btn.Visible = true;
				this.Button_back.SetPosition(0.0f, 0.0f);
				this.Button_back.SetSize(80.0f, 43.0f);
				this.Button_back.Anchors = Anchors.Left | Anchors.Top | Anchors.Width | Anchors.Height;
				this.Button_back.Visible = true;
				break;
			}

			//current orientation
			this._currentLayoutOrientation = orientation;
		}

		public void UpdateLanguage()
		{
			this.source_label.Text = UIStringTable.Get(UIStringID.ID_SELECT_SOURCE);
			source_popup.ListItems.Clear();
			source_popup.ListItems.AddRange(new string[] {
				"Arabic",
				"Bulgarian",
				"Catalan",
				"Chinese Simplified",
				"Chinese Traditional",
				"Czech",
				"Danish",
				"Dutch",
				"English",
				"Estonian",
				"Finnish",
				"French",
				"German",
				"Greek",
				"Haitian Creole",
				"Hebrew",
				"Hindi",
				"Hmong Daw",
				"Hungarian",
				"Indonesian",
				"Italian",
				"Japanese",
				"Klingon",
				"Klingon (pIqaD)",
				"Korean",
				"Latvian",
				"Lithuanian",
				"Malay",
				"Maltese",
				"Norwegian",
				"Persian",
				"Polish",
				"Portuguese",
				"Romanian",
				"Russian",
				"Slovak",
				"Slovenian",
				"Spanish",
				"Swedish",
				"Thai",
				"Turkish",
				"Ukrainian",
				"Urdu",
				"Vietnamese",
				"Welsh"});
			source_popup.SelectedIndex = 0;

			target_popup.ListItems.Clear();
			target_popup.ListItems.AddRange(new string[] {
				"Arabic",
				"Bulgarian",
				"Catalan",
				"Chinese Simplified",
				"Chinese Traditional",
				"Czech",
				"Danish",
				"Dutch",
				"English",
				"Estonian",
				"Finnish",
				"French",
				"German",
				"Greek",
				"Haitian Creole",
				"Hebrew",
				"Hindi",
				"Hmong Daw",
				"Hungarian",
				"Indonesian",
				"Italian",
				"Japanese",
				"Klingon",
				"Klingon (pIqaD)",
				"Korean",
				"Latvian",
				"Lithuanian",
				"Malay",
				"Maltese",
				"Norwegian",
				"Persian",
				"Polish",
				"Portuguese",
				"Romanian",
				"Russian",
				"Slovak",
				"Slovenian",
				"Spanish",
				"Swedish",
				"Thai",
				"Turkish",
				"Ukrainian",
				"Urdu",
				"Vietnamese",
				"Welsh"});
			target_popup.SelectedIndex = 0;

			target_label.Text = UIStringTable.Get(UIStringID.ID_SELECT_TARGET);
			feedback_btn.Text = UIStringTable.Get(UIStringID.ID_FEEDBACK);
			bing_btn.Text = "BING";
			translate_btn.Text = UIStringTable.Get(UIStringID.ID_TRANSLATE);
		}

		private void onShowing(System.Object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
				{
					break;
				}
			}
		}

		private void onShown(System.Object sender, System.EventArgs e)
		{
			switch (_currentLayoutOrientation)
			{
			case LayoutOrientation.Vertical:
				{
					break;
				}
			}
		}

		private ImageBox ImageBox_1;
		private Panel Panel_1;
		//界面左半部分Panel
		private Panel Left_panel;
		private Sce.PlayStation.HighLevel.UI.Label source_label;//"翻译前"的"字符串"
		private EditableText source_editbox;//原文输入框
		private Sce.PlayStation.HighLevel.UI.PopupList source_popup;//翻译前的语言下拉框选择
		private Sce.PlayStation.HighLevel.UI.Label auto_recognize_label;//自动识别那个字符串

		//界面右半部分Panel
		private Panel Right_panel;
		private Sce.PlayStation.HighLevel.UI.PopupList target_popup;//翻译后的语言下拉框选择
		private Sce.PlayStation.HighLevel.UI.Label target_label;// "翻译后"那个字符串
		private EditableText target_editbox;//翻译后的文本输入框
		private Button feedback_btn;

		private Sce.PlayStation.HighLevel.UI.Button bing_btn;
		private Sce.PlayStation.HighLevel.UI.Button translate_btn;

		private Button Button_back;

		private LayoutOrientation _currentLayoutOrientation;

		private NetworkUtil networkUtil;
		private bool needShowToast = false;
		private bool needHideWaitDlg = false;
		private float hideWaitDlgDelay = 1000;
		public System.Collections.Generic.List<LanguageModel> languageList = null;

		public string accessToken = null;
        public BingScene()
        {

			initLanguageList ();
			InitializeWidget();
			this.target_editbox.Enabled = false;
			networkUtil = NetworkUtil.getInstance ();//网络初始化

			this.Button_back.ButtonAction += (object sender, TouchEventArgs e) => {
				#if DEBUG
				Console.WriteLine("back button");
				#endif
				UISystem.PopScene();
			};

			this.bing_btn.ButtonAction += (object sender, TouchEventArgs e) => {
				SettingScene settingScene = new SettingScene();
				settingScene.HomeScene = this;
				UISystem.PushScene(settingScene);
			};

            string path = SettingUtil.getInstance().GetWallPaperMainBgPath();
			if (path != null && path.Length > 0)
			{
                try
                {
                    this.ImageBox_1.Image = new ImageAsset(path);
                }
                catch (Exception imageE)
                {
                    Console.WriteLine("set bg Exception." + imageE.ToString());


                }

			}

        }

		public void apiTranslate (string source ,string target , string query){
			if (accessToken == null||accessToken.Length==0) {
				//http获取access_token
				getBingToken();
			} else {
				//api
				string url = "https://api.microsofttranslator.com/V2/Http.svc/Translate?text=[query]&from=[s_code]&to=[t_code]";
				url = url.Replace("[query]" , HttpUtility.UrlEncode(query));
				url = url.Replace("[s_code]" , source);
				url = url.Replace("[t_code]" , target);
				System.Console.WriteLine("apiTranslate url="+url);
				networkUtil.httpGet (url,HTTP_KEY_TRANSLATE , accessToken ,this);

			}

		}

		public void initLanguageList(){
			languageList = new List<LanguageModel>();
			languageList.Add( new LanguageModel("Arabic", "ar") );
			languageList.Add( new LanguageModel("Bulgarian", "bg") );
			languageList.Add( new LanguageModel("Catalan", "ca") );
			languageList.Add( new LanguageModel("Chinese Simplified", "zh-CHS") );
			languageList.Add( new LanguageModel("Chinese Traditional", "zh-CHT") );
			languageList.Add( new LanguageModel("Czech", "cs") );
			languageList.Add( new LanguageModel("Danish", "da") );
			languageList.Add( new LanguageModel("Dutch", "nl") );
			languageList.Add( new LanguageModel("English", "en") );
			languageList.Add( new LanguageModel("Estonian", "et") );
			languageList.Add( new LanguageModel("Finnish", "fi") );
			languageList.Add( new LanguageModel("French", "fr") );
			languageList.Add( new LanguageModel("German", "de") );
			languageList.Add( new LanguageModel("Greek", "el") );
			languageList.Add( new LanguageModel("Haitian Creole", "ht") );
			languageList.Add( new LanguageModel("Hebrew", "he") );
			languageList.Add( new LanguageModel("Hindi", "hi") );
			languageList.Add( new LanguageModel("Hmong Daw", "mww") );
			languageList.Add( new LanguageModel("Hungarian", "hu") );
			languageList.Add( new LanguageModel("Indonesian", "id") );
			languageList.Add( new LanguageModel("Italian", "it") );
			languageList.Add( new LanguageModel("Japanese", "ja") );
			languageList.Add( new LanguageModel("Klingon", "tlh") );
			languageList.Add( new LanguageModel("Klingon (pIqaD)", "tlh-Qaak") );
			languageList.Add( new LanguageModel("Korean", "ko") );
			languageList.Add( new LanguageModel("Latvian", "lv") );
			languageList.Add( new LanguageModel("Lithuanian", "lt") );
			languageList.Add( new LanguageModel("Malay", "ms") );
			languageList.Add( new LanguageModel("Maltese", "mt") );
			languageList.Add( new LanguageModel("Norwegian", "no") );
			languageList.Add( new LanguageModel("Persian", "fa") );
			languageList.Add( new LanguageModel("Polish", "pl") );
			languageList.Add( new LanguageModel("Portuguese", "pt") );
			languageList.Add( new LanguageModel("Romanian", "ro") );
			languageList.Add( new LanguageModel("Russian", "ru") );
			languageList.Add( new LanguageModel("Slovak", "sk") );
			languageList.Add( new LanguageModel("Slovenian", "sl") );
			languageList.Add( new LanguageModel("Spanish", "es") );
			languageList.Add( new LanguageModel("Swedish", "sv") );
			languageList.Add( new LanguageModel("Thai", "th") );
			languageList.Add( new LanguageModel("Turkish", "tr") );
			languageList.Add( new LanguageModel("Ukrainian", "uk") );
			languageList.Add( new LanguageModel("Urdu", "ur") );
			languageList.Add( new LanguageModel("Vietnamese", "vi") );
			languageList.Add( new LanguageModel("Welsh", "cy") );
		}
        #region BING

		public void showToast(string text ){
			if (null == toast) {
				toast = new Toast ();
			}
			toast.setText(text);
			this.needShowToast = true;
		}

		private Toast toast= null;

		private WaitingDialog waitingDialog = null;
		private void showWaitingDialog(string msg ="")
		{
			if (null == this.waitingDialog){
				this.waitingDialog = new WaitingDialog();
			}
			this.waitingDialog.setWaitingText(msg);
			this.waitingDialog.Show();
		}

		private void hideWaitingDialog() {
			this.needHideWaitDlg = true;
			this.hideWaitDlgDelay = 1000;
		}

		protected override void OnShown()
		{
			base.OnShown();

			getBingToken();//网络初始化
		}

		protected override void OnUpdate(float elapsedTime)
		{
			base.OnUpdate(elapsedTime);

			// １秒経過したらダイアログを閉じる
			if (this.needHideWaitDlg){
				this.hideWaitDlgDelay -= elapsedTime;
				if (0 > this.hideWaitDlgDelay) {
					this.waitingDialog.Hide();
					this.needHideWaitDlg = false;
				}
			}

			if (this.needShowToast){
				this.needShowToast = false;
				this.toast.Show();
			}
		}

		public void getBingToken(){
			showWaitingDialog(UIStringTable.Get(UIStringID.ID_GETING_TOKEN));

			string url = "https://datamarket.accesscontrol.windows.net/v2/OAuth2-13/";
			System.Collections.Generic.Dictionary<string , object> dict = new Dictionary<string, object> ();
			dict.Add ("client_id", HttpUtility.UrlEncode(Config.BING_CLIENT_ID));
			dict.Add ("client_secret", HttpUtility.UrlEncode(Config.BING_CLIENT_SECRET));
			dict.Add ("scope" , Config.BING_SCOPE);
			dict.Add ("grant_type" , "client_credentials");
			networkUtil.httpPost (url, HTTP_KEY_GET_BING_TOKEN ,dict ,this);

		}

		private void analyBingGetTokenJson (string responseStr){

			try{
				JsonFx.Json.JsonReader reader = new JsonFx.Json.JsonReader();

				Dictionary<string,object> dict = reader.Read<Dictionary<string,object>>(responseStr);


	            //返回的值包括
	            /*
	             *  "token_type": "http://schemas.xmlsoap.org/ws/2009/11/swt-token-profile-1.0#SWT",
	                "access_token": "<access_token>",
	                "expires_in": "600",
	                "scope": "http://api.microsofttranslator.com"
	             * 
	             */
				accessToken =  dict["access_token"].ToString();
				Console.WriteLine("access_token received");
			}
            catch (Exception e)
            {
				Console.WriteLine("analyBingGetTokenJson exception:"+e);
            }
			if (accessToken == null || accessToken.Length ==0 ){
				showToast(UIStringTable.Get(UIStringID.ID_GET_BING_TOKEN_ERROR));
			} 

		}

		private void analyTranslateXml(string responseStr ){

			/*
			 <string xmlns="http://schemas.microsoft.com/2003/10/Serialization/">测试</string>
			 <string xmlns="http://schemas.microsoft.com/2003/10/Serialization/"></string>
			 <string xmlns="http://schemas.microsoft.com/2003/10/Serialization/">testing&#160;1,2,3.</string>
			 */
			try{
				if(responseStr == null || responseStr.Length == 0){
					getBingToken ();
				}else{
                    HtmlAgilityPack.HtmlDocument doc = new HtmlAgilityPack.HtmlDocument();

                    doc.LoadHtml(responseStr);
                    HtmlAgilityPack.HtmlNode htmlNode = doc.DocumentNode;
                    string result = HtmlAgilityPack.HtmlEntity.DeEntitize(htmlNode.InnerText);
					Console.WriteLine("result:"+result);
					this.target_editbox.Text = result;
				}

			}catch( Exception e){
				//解析异常，意味着返回的内容无法解析，可能是access_token到期。
				//重新获取一次access_token再请求
				getBingToken();
				Console.WriteLine("analyTranslateXml exception:"+e);
			}
		}
		#endregion

		#region HttpInterface

		public void httpCallBack(int key, string responseStr ,object obj) {
			hideWaitingDialog ();
			Console.WriteLine("responseStr="+responseStr);
			switch (key) {
			case HTTP_KEY_GET_BING_TOKEN:{
					analyBingGetTokenJson( responseStr );
					break;
			}

			case HTTP_KEY_TRANSLATE:
				analyTranslateXml(responseStr);
				break;
			default:
				Console.WriteLine("httpCallBack has other Key:"+key);
				break;
			}
		}
		#endregion
	}
}
