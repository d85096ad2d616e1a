/*
 * Callback type receiving a wallpaper list item and its checked flag.
 */
namespace MelneNo
{
	public delegate void OnItemCheckedChangedListener(WallpaperListPanelItem item, bool isChecked);
}
