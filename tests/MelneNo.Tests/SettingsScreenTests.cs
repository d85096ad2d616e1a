/*
 * UI tests for the settings screen. They drive the app through Device commands (start, tap,
 * select, pick, wait, cameras) and assert on the text dump that "show" returns. Most tests first
 * call OpenSettings, which restarts the app and taps through to the settings screen. The config
 * XML under /Documents keeps the chosen wallpaper across restarts, and some tests delete it or
 * write it first. Picture choices come from the file that "pick" queued before the album or camera
 * button is tapped.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace MelneNo.Tests
{
	public class SettingsScreenTests : IClassFixture<ServiceFixture>
	{
		/// <summary>
		/// The file where the settings are saved. The tests read it to check what was written.
		/// </summary>
		private static readonly string ConfigFile = "/Documents/" + SettingUtil.KEY_CONFIG_INFO + ".xml";

		public SettingsScreenTests(ServiceFixture service)
		{
		}

		/// <summary>
		/// Starts a fresh app, waits two seconds, taps bing_btn and returns the dump of the screen
		/// that follows.
		/// </summary>
		private static string OpenSettings()
		{
			Device.Start();
			Device.Run("wait 2");
			Device.Run("tap bing_btn");
			return Device.Run("show");
		}

		/// <summary>
		/// Each call writes a new small .png file under a GUID name, so tests never share a
		/// picture.
		/// </summary>
		private static string Picture()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
			File.WriteAllBytes(file, new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 1, 2, 3 });
			return file;
		}

		/// <summary>
		/// For example, Theme(10003) gives
		/// "/Application/assets/wallpaper/10003/main_page_background.jpg".
		/// </summary>
		private static string Theme(int id)
		{
			return "/Application/assets/wallpaper/" + id + "/main_page_background.jpg";
		}

		// The picture became the background and was saved, and no theme is marked.
		private static void AssertCopiedAsBackground(string picture, string screen)
		{
			// The regex requires the copy to sit in /Documents/Photos under a new 36-character
			// name made of hex digits and dashes, and to keep the .png extension.
			Match copied = Regex.Match(screen, @"ImageBox_background (/Documents/Photos/[0-9a-f-]{36}\.png)");
			Assert.True(copied.Success, screen);
			Assert.Equal(File.ReadAllBytes(picture), File.ReadAllBytes(copied.Groups[1].Value));
			// The copied path must also appear in the config file.
			Assert.Contains(copied.Groups[1].Value, File.ReadAllText(ConfigFile));
			Assert.DoesNotContain("ImageBox_select", screen);
		}

		[Fact]
		public void BingButtonOpensSettingsAndBackReturns()
		{
			string screen = OpenSettings();
			Assert.StartsWith("SettingScene", screen);
			// The label texts come from UIStringTable, so the assertions follow its current
			// strings.
			Assert.Contains("Label_wallpaper \"" + UIStringTable.Get(UIStringID.ID_WALLPAPER) + "\"", screen);
			Assert.Contains("Label_custom_wallpaper \"" + UIStringTable.Get(UIStringID.ID_MY_WALLPAPER) + "\"", screen);
			Device.Run("tap Button_back");
			Assert.StartsWith("BingScene", Device.Run("show"));
		}

		[Fact]
		public void ChosenThemeIsSavedAndShownOnTheNextStart()
		{
			Directory.CreateDirectory("/Documents");
			File.Delete(ConfigFile);
			OpenSettings();
			// The first tap hides the wallpaper grid and the second tap shows it again before an
			// entry is selected.
			Device.Run("tap Label_wallpaper");
			Assert.DoesNotContain("GridListPanel_wallpaper", Device.Run("show"));
			Device.Run("tap Label_wallpaper");
			// Entry 2 maps to theme 10003 and to element 2 of GetConfigWallPaperList, whose
			// TextColor is saved with it. Entry 1 maps to 10002 in a later test.
			Device.Run("select GridListPanel_wallpaper 2");
			Assert.Contains("ImageBox_background " + Theme(10003), Device.Run("show"));
			string config = File.ReadAllText(ConfigFile);
			Assert.Contains("<key_wall_paper>" + Theme(10003) + "</key_wall_paper>", config);
			Assert.Contains("<key_theme_text_color>" + Util.GetConfigWallPaperList()[2].TextColor + "</key_theme_text_color>", config);

			// A restart loads the saved config, so the main screen's ImageBox_1 already shows the
			// chosen theme.
			Device.Start();
			Assert.Contains("ImageBox_1 " + Theme(10003), Device.Run("show"));
			string screen = OpenSettings();
			// The selection mark must come right after the chosen theme in the dump, and only
			// once.
			Assert.Matches(Theme(10003) + @"\s+ImageBox_select", screen);
			Assert.Single(Regex.Matches(screen, "ImageBox_select"));
		}

		[Fact]
		public void AThemeIsShownAfterASavedPictureFailedToLoad()
		{
			Directory.CreateDirectory("/Documents");
			// The saved background points at a file that does not exist, and choosing a theme must
			// still work afterwards.
			SettingUtil.getInstance().SaveWallPaperMainBgPath("/Documents/Photos/missing.png");
			OpenSettings();
			Device.Run("select GridListPanel_wallpaper 1");
			Assert.Contains("ImageBox_background " + Theme(10002), Device.Run("show"));
		}

		[Fact]
		public void FeedbackHandsAMailToTheShell()
		{
			OpenSettings();
			Assert.Contains("shell: mailto:", Device.Run("tap Label_feedback"));
		}

		[Fact]
		public void AlbumPictureIsCopiedAndBecomesTheBackground()
		{
			string picture = Picture();
			OpenSettings();
			Device.Run("tap Label_custom_wallpaper");
			Assert.Contains("dialog SelectPicDialog", Device.Run("show"));
			// "pick" sets the file the album button returns.
			Device.Run("pick " + picture);
			Device.Run("tap album_btn");
			// The copy happens after the tap, so the half-second wait leaves time for it before
			// the screen is read.
			Device.Run("wait 0.5");
			AssertCopiedAsBackground(picture, Device.Run("show"));
		}

		[Fact]
		public void MyWallpaperCancelNoPictureAndCamera()
		{
			string notPicture = Path.GetTempFileName();
			File.WriteAllText(notPicture, "no picture");
			OpenSettings();

			Device.Run("tap Label_custom_wallpaper");
			Device.Run("tap cancel_btn");
			Assert.DoesNotContain("dialog", Device.Run("show"));

			// A file that is not a picture is reported with the toast text checked below, and no
			// background is set.
			Device.Run("pick " + notPicture);
			Device.Run("tap Label_custom_wallpaper");
			Device.Run("tap album_btn");
			Device.Run("wait 0.5");
			Assert.Contains("toast_label \"Image is too big.\"", Device.Run("show"));
			// The four-second wait lets the toast go away so the next toast check cannot see an
			// old one.
			Device.Run("wait 4");

			// With zero cameras, the camera button shows the no-camera toast instead of opening
			// anything.
			Device.Run("cameras 0");
			Device.Run("tap Label_custom_wallpaper");
			Device.Run("tap camera_btn");
			Assert.Contains("toast_label \"" + UIStringTable.Get(UIStringID.ID_NO_CAMERA_DEVICE) + "\"", Device.Run("show"));
			Device.Run("wait 4");

			string picture = Picture();
			// With one camera, the picked file is returned by the camera button and goes through
			// the same copy as an album picture.
			Device.Run("cameras 1");
			Device.Run("pick " + picture);
			Device.Run("tap Label_custom_wallpaper");
			Device.Run("tap camera_btn");
			Device.Run("wait 0.5");
			AssertCopiedAsBackground(picture, Device.Run("show"));
		}
	}
}
