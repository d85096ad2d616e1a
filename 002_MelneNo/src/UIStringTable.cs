/*
 * Turns each UIStringID into the fixed English text shown on screens and dialogs, with one switch
 * case per identifier, so callers ask for a text by id instead of holding string literals.
 */
namespace MelneNo
{
	public enum UIStringID
	{
		ID_SELECT_SOURCE,
		ID_SELECT_TARGET,
		ID_FEEDBACK,
		ID_TRANSLATE,
		ID_TRANSLATEING,
		ID_GETING_TOKEN,
		ID_GET_BING_TOKEN_ERROR,
		ID_WALLPAPER,
		ID_SETTING_FEEDBACK,
		ID_MY_WALLPAPER,
		ID_ALBUM,
		ID_CAMERA,
		ID_CANCEL,
		ID_NO_CAMERA_DEVICE,
	}

	/// <summary>
	/// The texts of the screens and dialogs.
	/// </summary>
	public static class UIStringTable
	{
		/// <summary>
		/// An id with no case, such as an int cast to UIStringID beyond the last member, reaches
		/// the default and returns an empty string instead of throwing.
		/// </summary>
		public static string Get(UIStringID id)
		{
			switch (id) {
			case UIStringID.ID_SELECT_SOURCE:
				return "Translate from";
			case UIStringID.ID_SELECT_TARGET:
				return "Translate to";
			case UIStringID.ID_FEEDBACK:
				return "Feedback";
			case UIStringID.ID_TRANSLATE:
				return "Translate";
			case UIStringID.ID_TRANSLATEING:
				return "Translating...";
			case UIStringID.ID_GETING_TOKEN:
				return "Connecting to the translator...";
			case UIStringID.ID_GET_BING_TOKEN_ERROR:
				return "Could not connect to the translator.";
			case UIStringID.ID_WALLPAPER:
				return "Wallpaper";
			case UIStringID.ID_SETTING_FEEDBACK:
				return "Send feedback";
			case UIStringID.ID_MY_WALLPAPER:
				return "My wallpaper";
			case UIStringID.ID_ALBUM:
				return "Photo album";
			case UIStringID.ID_CAMERA:
				return "Camera";
			case UIStringID.ID_CANCEL:
				return "Cancel";
			case UIStringID.ID_NO_CAMERA_DEVICE:
				return "No camera on this device.";
			default:
				return "";
			}
		}
	}
}
