/*
 * Shows a dialog with album, camera and cancel choices for picking a wallpaper picture. The
 * constructor builds the widgets first and then wires each button. Album and camera forward to the
 * scene given through setSelectPicScene, but only when it is a SettingScene; every button then
 * hides the dialog. InitializeWidget creates and styles the controls, applies the layout for an
 * orientation and fills their texts from UIStringTable. If setSelectPicScene has not been called,
 * album and camera only close the dialog.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
    public class SelectPicDialog : Dialog
    {
        Label select_pic_dlg_title;
        Button album_btn;
        Button camera_btn;
        Button cancel_btn;

        /// <summary>
        /// Records the orientation last applied by SetWidgetLayout.
        /// </summary>
        private LayoutOrientation _currentLayoutOrientation;
        /// <summary>
        /// Receives album and camera requests; while null, those buttons do nothing but hide the
        /// dialog.
        /// </summary>
        private Scene selectPicScene;

        public SelectPicDialog()
            : base(null, null)
        {
            // Must come before the handlers below, because the button fields are only created here
            // and would be null otherwise.
            InitializeWidget();

            album_btn.ButtonAction += (sender, e) =>
            {
                // Any scene that is not a SettingScene is ignored, and the dialog just hides.
                if (selectPicScene != null && selectPicScene is SettingScene)
                {
                    (selectPicScene as SettingScene).addPhotoFromPhotoAlbum();
                }
                // Hides whether or not a scene handled the request.
                Hide();
            };

            camera_btn.ButtonAction += (sender, e) =>
            {
                if (selectPicScene != null && selectPicScene is SettingScene)
                {
                    (selectPicScene as SettingScene).addPhotoFromCamera();
                }
                Hide();
            };

            cancel_btn.ButtonAction += (sender, e) =>
            {
                Hide();
            };
        }

        /// <summary>
        /// Can be called again to retarget the buttons; passing null turns album and camera into
        /// plain close buttons.
        /// </summary>
        public void setSelectPicScene(Scene parent)
        {
            selectPicScene = parent;
        }

        private void InitializeWidget()
        {
            // Horizontal ends up in the default branch of SetWidgetLayout.
            InitializeWidget(LayoutOrientation.Horizontal);
        }

        private void InitializeWidget(LayoutOrientation orientation)
        {
            select_pic_dlg_title = new Label();
            select_pic_dlg_title.Name = "select_pic_dlg_title";
            album_btn = new Button();
            album_btn.Name = "album_btn";
            camera_btn = new Button();
            camera_btn.Name = "camera_btn";
            cancel_btn = new Button();
            cancel_btn.Name = "cancel_btn";

            // SelectPicDialog
            this.AddChildLast(select_pic_dlg_title);
            this.AddChildLast(album_btn);
            this.AddChildLast(camera_btn);
            this.AddChildLast(cancel_btn);
            // Plays when Show and Hide run, so every button press ends with the tilt-drop effect.
            this.ShowEffect = new BunjeeJumpEffect();
            this.HideEffect = new TiltDropEffect();

            // select_pic_dlg_title
            select_pic_dlg_title.TextColor = new UIColor(1f, 1f, 1f, 1f);
            select_pic_dlg_title.Font = new UIFont(FontAlias.System, 36, FontStyle.Bold);
            // Character breaking lets the title wrap at any character, not only at spaces.
            select_pic_dlg_title.LineBreak = LineBreak.Character;
            select_pic_dlg_title.HorizontalAlignment = HorizontalAlignment.Center;

            // album_btn
            album_btn.TextColor = new UIColor(0f, 0f, 0f, 1f);
            album_btn.TextFont = new UIFont(FontAlias.System, 25, FontStyle.Regular);

            // camera_btn
            camera_btn.TextColor = new UIColor(0f, 0f, 0f, 1f);
            camera_btn.TextFont = new UIFont(FontAlias.System, 25, FontStyle.Regular);

            // cancel_btn
            cancel_btn.TextColor = new UIColor(0f, 0f, 0f, 1f);
            cancel_btn.TextFont = new UIFont(FontAlias.System, 25, FontStyle.Regular);

            // Both of these calls touch every widget field, so they must run after all the widgets
            // above are created.
            SetWidgetLayout(orientation);

            UpdateLanguage();
        }

        public void SetWidgetLayout(LayoutOrientation orientation)
        {
            // Only Vertical has its own layout; every other orientation value, including
            // Horizontal, uses the default branch.
            switch (orientation)
            {
                case LayoutOrientation.Vertical:
                    this.SetPosition(0, 0);
                    this.SetSize(544, 500);
                    this.Anchors = Anchors.None;

                    select_pic_dlg_title.SetPosition(142, 63);
                    select_pic_dlg_title.SetSize(214, 36);
                    select_pic_dlg_title.Anchors = Anchors.None;
                    select_pic_dlg_title.Visible = true;

                    album_btn.SetPosition(130, 184);
                    album_btn.SetSize(214, 56);
                    album_btn.Anchors = Anchors.None;
                    album_btn.Visible = true;

                    camera_btn.SetPosition(130, 184);
                    camera_btn.SetSize(214, 56);
                    camera_btn.Anchors = Anchors.None;
                    camera_btn.Visible = true;

                    cancel_btn.SetPosition(130, 184);
                    cancel_btn.SetSize(214, 56);
                    cancel_btn.Anchors = Anchors.None;
                    cancel_btn.Visible = true;

                    break;

                default:
                    // Gives a 500x400 box with a full-width title strip and three 405x77 buttons
                    // at x 47, leaving 47 px on the left and 48 on the right. The buttons sit at y
                    // 82, 182 and 286, so the cancel button ends at 363, 37 px above the bottom.
                    this.SetPosition(0, 0);
                    this.SetSize(500, 400);
                    this.Anchors = Anchors.None;

                    select_pic_dlg_title.SetPosition(0, 0);
                    select_pic_dlg_title.SetSize(500, 65);
                    select_pic_dlg_title.Anchors = Anchors.None;
                    select_pic_dlg_title.Visible = true;

                    album_btn.SetPosition(47, 82);
                    album_btn.SetSize(405, 77);
                    album_btn.Anchors = Anchors.None;
                    album_btn.Visible = true;

                    camera_btn.SetPosition(47, 182);
                    camera_btn.SetSize(405, 77);
                    camera_btn.Anchors = Anchors.None;
                    camera_btn.Visible = true;

                    cancel_btn.SetPosition(47, 286);
                    cancel_btn.SetSize(405, 77);
                    cancel_btn.Anchors = Anchors.None;
                    cancel_btn.Visible = true;

                    break;
            }
            // Stored only after the widgets have been moved, so it always matches the layout on
            // screen.
            _currentLayoutOrientation = orientation;
        }

        /// <summary>
        /// Reads all four texts by ID, so calling this again after a language change refreshes the
        /// whole dialog.
        /// </summary>
        public void UpdateLanguage()
        {
            select_pic_dlg_title.Text = UIStringTable.Get(UIStringID.ID_MY_WALLPAPER);

            album_btn.Text = UIStringTable.Get(UIStringID.ID_ALBUM);

            camera_btn.Text = UIStringTable.Get(UIStringID.ID_CAMERA);

            cancel_btn.Text = UIStringTable.Get(UIStringID.ID_CANCEL);
        }
    }
}
