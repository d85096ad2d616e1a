// Stand-in for the PlayStation Mobile runtime: graphics, imaging, input and the namespaces the
// app imports without taking anything from them. It draws nothing.
using System.Collections.Generic;

namespace Sce.PlayStation.Core.Graphics
{
	public class GraphicsContext
	{
		public void Clear()
		{
		}

		public void SwapBuffers()
		{
		}
	}
}

namespace Sce.PlayStation.Core.Imaging
{
	public enum FontAlias { System }

	public enum FontStyle { Regular, Bold }
}

namespace Sce.PlayStation.Core.Input
{
	public class TouchData
	{
	}

	public static class Touch
	{
		// Taps come from the host's commands, so the touch screen reports nothing.
		public static List<TouchData> GetData(int deviceIndex)
		{
			return new List<TouchData>();
		}
	}
}

namespace Sce.PlayStation.Core.Memory
{
	internal static class Marker
	{
	}
}

namespace Sce.PlayStation.Core.Threading
{
	internal static class Marker
	{
	}
}

namespace Sce.PlayStation.Core.Audio
{
	internal static class Marker
	{
	}
}
