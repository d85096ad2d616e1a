/*
 * Sets up the UI system on one graphics context with a BingScene, then loops without end: each
 * pass handles system events, passes touch data into the UI update and renders. Initialize must
 * run first, because Update and Render rely on it.
 */
using System;
using System.Collections.Generic;

using Sce.PlayStation.Core.Environment;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.UI;

namespace MelneNo
{
	/// <summary>
	/// The class the device calls: it sets the translator screen and runs the frame loop.
	/// </summary>
	public class AppMain
	{
		private static GraphicsContext graphics;

		public static void Main(string[] args)
		{
			Initialize();

			while (true) {
				SystemEvents.CheckEvents();
				Update();
				Render();
			}
		}

		public static void Initialize()
		{
			graphics = new GraphicsContext();
			UISystem.Initialize(graphics);
			UISystem.SetScene(new BingScene(), null);
		}

		public static void Update()
		{
			List<TouchData> touchDataList = Touch.GetData(0);
			UISystem.Update(touchDataList);
		}

		public static void Render()
		{
			// The frame is cleared, the UI drawn onto it, then shown by the swap.
			graphics.Clear();
			UISystem.Render();
			graphics.SwapBuffers();
		}
	}
}
