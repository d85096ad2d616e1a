/*
 * Stores the wallpaper path and the theme text colour through SharedPreference, using one lazily
 * created instance. Both values live in the preference group named by KEY_CONFIG_INFO. The getters
 * supply a fixed default when nothing has been stored. The savers replace null with a default and
 * return what Commit reports.
 */
using System.Text;
using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.Core.Memory;
using Sce.PlayStation.Core.Threading;
using Sce.PlayStation.Core.Audio;
using Sce.PlayStation.Core;
using Sce.PlayStation.HighLevel.UI;
using library_SharePreferences;

namespace MelneNo
{
	public class SettingUtil
	{
		
		/// <summary>
		/// Used as the SharedPreference group for every get and edit below, and as the base of
		/// GetConfigFileKey's file name.
		/// </summary>
		public const string KEY_CONFIG_INFO = "jalberia_weather_config_info";
		public  const string DEFAULT_CONFIG_FILE_DIR = "/Documents";
		public const string KEY_WALL_PAPER = "key_wall_paper";
		public const string KEY_THEME_TEXT_COLOR = "key_theme_text_color";
		private static SettingUtil _instance;
		private SettingUtil ()
		{
		}

		public static SettingUtil getInstance ()
		{
			if (null == _instance) {
				_instance = new SettingUtil ();
			}
			return _instance;
		}

		public string GetConfigFileKey ()
		{
			// Gives "/Documents/jalberia_weather_config_info.xml".
			return DEFAULT_CONFIG_FILE_DIR + "/" + KEY_CONFIG_INFO + ".xml";
		}

		/// <summary>
		/// Falls back to the bundled background image path when no wallpaper has been saved.
		/// </summary>
		public string GetWallPaperMainBgPath()
		{
			//获取壁纸数据
			return SharedPreference.getInstance()
							.GetString(KEY_WALL_PAPER, "/Application/assets/wallpaper/10001/main_page_background.jpg", KEY_CONFIG_INFO);
		}

		public bool SaveWallPaperMainBgPath(string path = "")
		{
			// Null becomes an empty string before storing; the call returns Commit's result.
			if (null == path)
				path = "";
			return SharedPreference.getInstance().editor(KEY_CONFIG_INFO).PutString(KEY_WALL_PAPER, path).Commit();
		}

		public string GetThemeTextColor()
		{
			// The value is four comma-separated numbers, defaulting to "255,255,255,255".
			return SharedPreference.getInstance()
							.GetString(KEY_THEME_TEXT_COLOR, "255,255,255,255", KEY_CONFIG_INFO);
		}

		public bool SaveThemeTextColor(string textColor ="255,255,255,255")
		{
			// Null is replaced with the same default string the getter returns.
			if (null == textColor)
				textColor = "255,255,255,255";
				return SharedPreference.getInstance()
						.editor(KEY_CONFIG_INFO)
						.PutString(KEY_THEME_TEXT_COLOR, textColor)
						.Commit(); 
		}
	}
}
