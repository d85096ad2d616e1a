// Stand-in for the online translation service: `dotnet run --project stubs/TranslatorService -- PORT`
// serves http://127.0.0.1:PORT/ until it is stopped.
using System;
using System.Threading;

namespace TranslatorService
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port)) {
				Console.Error.WriteLine("usage: TranslatorService PORT");
				Environment.Exit(2);
				return;
			}
			new TranslatorServer(port).Start();
			Console.WriteLine("translation service stand-in on http://127.0.0.1:" + port + "/");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
