// Stand-in for the PlayStation Mobile UI toolkit: colours, fonts, images, effects and the enums
// the app sets. They keep what is set on them; nothing is drawn.
using System;
using System.IO;
using Sce.PlayStation.Core.Imaging;

namespace Sce.PlayStation.HighLevel.UI
{
	public enum LayoutOrientation { Horizontal, Vertical }

	[Flags]
	public enum Anchors { None = 0, Top = 1, Bottom = 2, Height = 4, Left = 8, Right = 16, Width = 32 }

	public enum LineBreak { Character }

	public enum VerticalAlignment { Top }

	public enum HorizontalAlignment { Center }

	public enum ButtonStyle { Custom }

	public enum GridListScrollOrientation { Horizontal }

	public enum ScrollBarVisibility { ScrollingVisible }

	public enum TouchEventType { Down, Up }

	public struct UIColor
	{
		public float R, G, B, A;

		public UIColor(float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}
	}

	// Nothing is drawn, so a font has nothing to keep.
	public class UIFont
	{
		public UIFont(FontAlias alias, int size, FontStyle style)
		{
		}
	}

	public struct NinePatchMargin
	{
		public int Left, Top, Right, Bottom;

		public NinePatchMargin(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}

	public class CustomButtonImageSettings
	{
		public ImageAsset BackgroundNormalImage { get; set; }

		public ImageAsset BackgroundPressedImage { get; set; }

		public ImageAsset BackgroundDisabledImage { get; set; }

		public NinePatchMargin BackgroundNinePatchMargin { get; set; }
	}

	/// <summary>
	/// A picture file. "/Application/" is the folder the program runs from; a missing file or one
	/// that is no PNG, JPEG, GIF or BMP throws, as the device's decoder would.
	/// </summary>
	public class ImageAsset : IDisposable
	{
		private static readonly byte[][] signatures = {
			new byte[] { 0x89, 0x50, 0x4E, 0x47 },
			new byte[] { 0xFF, 0xD8, 0xFF },
			new byte[] { 0x47, 0x49, 0x46, 0x38 },
			new byte[] { 0x42, 0x4D },
		};

		internal readonly string path;

		public ImageAsset(string filename)
		{
			string file = filename;
			if (filename.StartsWith("/Application/"))
				file = Path.Combine(AppContext.BaseDirectory, filename.Substring("/Application/".Length));
			byte[] head = new byte[4];
			int length;
			using (FileStream stream = File.OpenRead(file)) {
				length = stream.Read(head, 0, head.Length);
			}
			foreach (byte[] signature in signatures) {
				if (length >= signature.Length && head.AsSpan(0, signature.Length).SequenceEqual(signature)) {
					path = filename;
					return;
				}
			}
			throw new InvalidDataException("not a picture: " + filename);
		}

		public void Dispose()
		{
		}

		public static void UnloadFromCache(string filename)
		{
		}
	}

	public class Effect
	{
	}

	public class BunjeeJumpEffect : Effect
	{
	}

	public class TiltDropEffect : Effect
	{
	}

	public class Transition
	{
	}

	public class TouchEvent
	{
		public TouchEventType Type { get; internal set; }
	}

	public class TouchEventCollection
	{
		public TouchEvent PrimaryTouchEvent { get; internal set; }
	}

	public class TouchEventArgs : EventArgs
	{
		internal TouchEventArgs(TouchEventType type)
		{
			TouchEvents = new TouchEventCollection { PrimaryTouchEvent = new TouchEvent { Type = type } };
		}

		public TouchEventCollection TouchEvents { get; private set; }
	}

	public class ListPanelItemSelectChangedEventArgs : EventArgs
	{
		internal ListPanelItemSelectChangedEventArgs(int index)
		{
			Index = index;
		}

		public int Index { get; private set; }
	}

	public delegate ListPanelItem ListItemCreator();

	public delegate void ListItemUpdater(ListPanelItem item);
}
