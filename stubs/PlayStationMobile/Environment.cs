// Stand-in for the PlayStation Mobile runtime: the shell, the pickers' common dialog and the
// host's event loop, which reads a person's actions as commands from standard input.
using System;
using System.Diagnostics;
using System.Threading;
using Sce.PlayStation.Core.Device;
using Sce.PlayStation.HighLevel.UI;

namespace Sce.PlayStation.Core.Environment
{
	public static class Shell
	{
		public struct Action
		{
			internal string url;

			public static Action BrowserAction(string url)
			{
				return new Action { url = url };
			}
		}

		// The device would open its browser or mail app.
		public static void Execute(ref Action action)
		{
			Console.WriteLine("shell: " + action.url);
		}
	}

	public enum CommonDialogState { None, Running, Finished }

	public enum CommonDialogResult { OK, Canceled }

	/// <summary>
	/// A picker: Open() finishes on the next update with the last picked file (used once), or
	/// Canceled when there is none.
	/// </summary>
	public abstract class CommonDialog : IDisposable
	{
		internal static string pickedFile;
		private int openedAt = -1;

		public CommonDialogResult Result { get; private set; }

		public string Filename { get; private set; }

		public CommonDialogState State
		{
			get
			{
				if (openedAt < 0)
					return CommonDialogState.None;
				return UISystem.frames > openedAt ? CommonDialogState.Finished : CommonDialogState.Running;
			}
		}

		public void Open()
		{
			openedAt = UISystem.frames;
			Filename = pickedFile;
			Result = pickedFile == null ? CommonDialogResult.Canceled : CommonDialogResult.OK;
			pickedFile = null;
		}

		public void Dispose()
		{
		}
	}

	public static class SystemEvents
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private static long waitEnd;
		private static bool waiting;

		/// <summary>True while a `wait` command is under way.</summary>
		public static bool Waiting
		{
			get { return waiting; }
		}

		/// <summary>
		/// One frame: sleeps about 16 ms, then, unless a wait is under way, reads and runs one
		/// command line. The program ends at the end of input.
		/// </summary>
		public static void CheckEvents()
		{
			Thread.Sleep(16);
			if (waiting) {
				waiting = clock.ElapsedMilliseconds < waitEnd;
				return;
			}
			string line = Console.In.ReadLine();
			if (line == null)
				System.Environment.Exit(0);
			Run(line);
		}

		/// <summary>Runs one command line, as a person acting on the device.</summary>
		public static void Run(string line)
		{
			string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
				return;
			string arg = words.Length > 1 ? words[1] : null;
			int number;
			switch (words[0]) {
			case "show":
				UISystem.Show();
				return;
			case "tap":
				if (arg != null) {
					UISystem.Tap(arg);
					return;
				}
				break;
			case "type":
				if (arg != null) {
					UISystem.Type(arg, words.Length > 2 ? words[2].Trim() : "");
					return;
				}
				break;
			case "select":
				if (words.Length > 2 && int.TryParse(words[2], out number)) {
					UISystem.Select(arg, number);
					return;
				}
				break;
			case "pick":
				if (arg != null) {
					CommonDialog.pickedFile = line.Trim().Substring(4).Trim();
					return;
				}
				break;
			case "cameras":
				if (int.TryParse(arg, out number)) {
					Camera.count = number;
					return;
				}
				break;
			case "wait":
				double seconds;
				if (double.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out seconds)) {
					waitEnd = clock.ElapsedMilliseconds + (long)(seconds * 1000);
					waiting = true;
					return;
				}
				break;
			}
			Console.WriteLine("unknown command: " + line);
		}
	}
}

namespace Sce.PlayStation.Core.Device
{
	public static class Camera
	{
		// Set by the `cameras` command: this machine has no camera.
		internal static int count;

		public static int GetNumberOfCameras()
		{
			return count;
		}
	}

	public class CameraImportDialog : Sce.PlayStation.Core.Environment.CommonDialog
	{
	}

	public class PhotoImportDialog : Sce.PlayStation.Core.Environment.CommonDialog
	{
	}
}
