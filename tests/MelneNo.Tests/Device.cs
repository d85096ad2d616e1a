using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using MelneNo;
using Sce.PlayStation.Core.Environment;
using TranslatorService;
using Xunit;

// The app and the stand-in host keep their state in statics, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MelneNo.Tests
{
	/// <summary>Drives the app as its Main loop does, one command line at a time.</summary>
	public static class Device
	{
		public static void Start()
		{
			AppMain.Initialize();
		}

		/// <summary>Runs the command and the frames that follow it; returns what was printed.</summary>
		public static string Run(string line)
		{
			StringWriter output = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(output);
			try {
				SystemEvents.Run(line);
				AppMain.Update();
				AppMain.Render();
				while (SystemEvents.Waiting) {
					SystemEvents.CheckEvents();
					AppMain.Update();
					AppMain.Render();
				}
			} finally {
				Console.SetOut(console);
			}
			return output.ToString();
		}

		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}

	/// <summary>The translation service stand-in, with MELNENO_SERVER pointing the app at it.</summary>
	public class ServiceFixture : IDisposable
	{
		public readonly int Port = Device.FreePort();
		private TranslatorServer server;

		public ServiceFixture()
		{
			Restart();
		}

		public string Url
		{
			get { return "http://127.0.0.1:" + Port; }
		}

		/// <summary>A new service on the same port: it knows none of the old tokens.</summary>
		public void Restart()
		{
			if (server != null)
				server.Stop();
			server = new TranslatorServer(Port);
			server.Start();
			Environment.SetEnvironmentVariable("MELNENO_SERVER", Url);
		}

		public void Dispose()
		{
			server.Stop();
			Environment.SetEnvironmentVariable("MELNENO_SERVER", null);
		}
	}
}
