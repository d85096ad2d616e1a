/*
 * UI tests for the translator main screen. They drive the app through Device commands against a
 * shared ServiceFixture, whose Url and Restart are used. On start the app shows a waiting dialog
 * while it fetches a token, and a translate tap sends the typed text with the selected source and
 * target languages. One test points MELNENO_SERVER at a port with nothing listening and then
 * restores the fixture's Url. Together the tests show that a missing or rejected token costs one
 * tap, which fetches the token, and that the next tap translates.
 */
using System;
using System.IO;
using Xunit;

namespace MelneNo.Tests
{
	public class TranslatorScreenTests : IClassFixture<ServiceFixture>
	{
		private readonly ServiceFixture service;

		public TranslatorScreenTests(ServiceFixture service)
		{
			this.service = service;
		}

		/// <summary>
		/// The screen dump shows label texts in double quotes, so this wraps the table string the
		/// same way.
		/// </summary>
		private static string Text(UIStringID id)
		{
			return "\"" + UIStringTable.Get(id) + "\"";
		}

		// Types the text and asks for English to German.
		private static void TapTranslate(string text)
		{
			Device.Run("type source_editbox " + text);
			Device.Run("select source_popup 8");
			Device.Run("select target_popup 12");
			Device.Run("tap translate_btn");
		}

		[Fact]
		public void StartShowsTheSavedWallpaperTheTextsAndFetchesAToken()
		{
			Directory.CreateDirectory("/Documents");
			// Without a config file, the start screen shows the default wallpaper 10001.
			File.Delete("/Documents/" + SettingUtil.KEY_CONFIG_INFO + ".xml");
			Device.Start();
			string screen = Device.Run("show");
			Assert.StartsWith("BingScene", screen);
			Assert.Contains("ImageBox_1 /Application/assets/wallpaper/10001/main_page_background.jpg", screen);
			Assert.Contains("source_label " + Text(UIStringID.ID_SELECT_SOURCE), screen);
			Assert.Contains("target_label " + Text(UIStringID.ID_SELECT_TARGET), screen);
			Assert.Contains("feedback_btn " + Text(UIStringID.ID_FEEDBACK), screen);
			Assert.Contains("translate_btn " + Text(UIStringID.ID_TRANSLATE), screen);
			Assert.Contains("source_popup [Arabic]", screen);
			// The waiting dialog covers the token fetch and must be gone after two seconds.
			Assert.Contains("dialog WaitingDialog", screen);
			Assert.Contains("waiting_label " + Text(UIStringID.ID_GETING_TOKEN), screen);
			Device.Run("wait 2");
			Assert.DoesNotContain("dialog", Device.Run("show"));
		}

		[Fact]
		public void TranslateShowsTheTranslationAndListsOnlyLanguagesItHas()
		{
			Device.Start();
			Device.Run("wait 2");
			TapTranslate("hello world");
			Device.Run("wait 2");
			Assert.Contains("target_editbox \"Hallo Welt\"", Device.Run("show"));
			// Each list holds the 45 languages and nothing past them.
			Assert.Contains("has no entry 45", Device.Run("select target_popup 45"));
		}

		[Fact]
		public void EmptyTextSendsNothing()
		{
			Device.Start();
			Device.Run("wait 2");
			// With the source box empty, a tap opens no dialog, so no request is started.
			Device.Run("tap translate_btn");
			Assert.DoesNotContain("dialog", Device.Run("show"));
		}

		[Fact]
		public void WithNoServiceTheTokenErrorShowsAndATapFetchesTheTokenFirst()
		{
			// FreePort gives a port that nothing serves, so the token fetch at start fails and
			// shows the error toast.
			Environment.SetEnvironmentVariable("MELNENO_SERVER", "http://127.0.0.1:" + Device.FreePort());
			try {
				Device.Start();
				Device.Run("wait 2");
				Assert.Contains("toast_label " + Text(UIStringID.ID_GET_BING_TOKEN_ERROR), Device.Run("show"));
				Device.Run("wait 4");
			} finally {
				// This is restored in finally so that a failed assertion cannot leave later tests
				// pointed at the dead port.
				Environment.SetEnvironmentVariable("MELNENO_SERVER", service.Url);
			}
			TapTranslate("good morning");
			Assert.Contains("waiting_label " + Text(UIStringID.ID_GETING_TOKEN), Device.Run("show"));
			Device.Run("wait 2");
			// The tap that fetched the token leaves the target empty, and only the next tap
			// translates.
			Assert.Contains("target_editbox \"\"", Device.Run("show"));
			Device.Run("tap translate_btn");
			Device.Run("wait 2");
			Assert.Contains("target_editbox \"gut Morgen\"", Device.Run("show"));
		}

		[Fact]
		public void ATokenTheServiceNoLongerKnowsIsFetchedAgain()
		{
			Device.Start();
			Device.Run("wait 2");
			// After the restart, the token the app holds is no longer accepted by the service.
			service.Restart();
			TapTranslate("hello world");
			Device.Run("wait 2");
			string screen = Device.Run("show");
			// The rejected token is fetched again without showing a dialog, and this tap still
			// gives no translation.
			Assert.Contains("target_editbox \"\"", screen);
			Assert.DoesNotContain("dialog", screen);
			Device.Run("tap translate_btn");
			Device.Run("wait 2");
			Assert.Contains("target_editbox \"Hallo Welt\"", Device.Run("show"));
		}

		[Fact]
		public void FeedbackHandsAMailToTheShell()
		{
			Device.Start();
			Device.Run("wait 2");
			Assert.Contains("shell: mailto:", Device.Run("tap feedback_btn"));
		}
	}
}
