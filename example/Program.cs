/*
 * Starts a Host on the scene named by the first argument, or MainScene, then runs each input line
 * until the app quits or input ends.
 */
using System;

namespace AppHost
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Console.OutputEncoding = System.Text.Encoding.UTF8;
			var host = new Host(args.Length > 0 ? args[0] : "MainScene");
			string line;
			while (!host.HasQuit && (line = Console.ReadLine()) != null)
			{
				string output = host.Run(line);
				if (output.Length > 0) Console.Write(output);
			}
		}
	}
}
