/*
 * Builds the list of bundled wallpaper themes, each a WallPaperModel whose background image path
 * is derived from its id under the application's wallpaper assets.
 */
using System.Collections.Generic;

namespace MelneNo
{
	public class Util
	{
		/// <summary>
		/// The bundled themes.
		/// </summary>
		public static List<WallPaperModel> GetConfigWallPaperList()
		{
			// A new list is built on each call.
			List<WallPaperModel> wallPaperList = new List<WallPaperModel>();
			wallPaperList.Add(newWallPaper("10001", "Blue", "255,255,255,255"));
			wallPaperList.Add(newWallPaper("10002", "Green", "255,255,255,255"));
			wallPaperList.Add(newWallPaper("10003", "Sand", "0,0,0,255"));
			return wallPaperList;
		}

		private static WallPaperModel newWallPaper(string id, string name, string textColor)
		{
			WallPaperModel wallPaper = new WallPaperModel();
			wallPaper.Id = id;
			wallPaper.Name = name;
			// For id 10001 this gives
			// /Application/assets/wallpaper/10001/main_page_background.jpg.
			wallPaper.MainBgPath = "/Application/assets/wallpaper/" + id + "/main_page_background.jpg";
			wallPaper.TextColor = textColor;
			return wallPaper;
		}
	}
}
