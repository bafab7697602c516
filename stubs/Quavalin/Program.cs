// Stand-in for the shop's web API (orders) that CRM's Quavalin integration reads: starts SerwerQuavalin on
// 127.0.0.1 and runs until stopped.
// mono bin/Stubs.Quavalin.exe [port=8767] [folder=quavalin] [token=token]
using System;
using System.IO;
using System.Threading;

namespace Stubs.Quavalin
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8767;
			string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "quavalin");
			string token = args.Length > 2 ? args[2] : "token";
			SerwerQuavalin serwer = new SerwerQuavalin(folder, port, token);
			serwer.Start();
			Console.WriteLine("API zamówień sklepu (stand-in) pod " + serwer.Adres + ", zamówienia w " + folder + " (<rrrr-mm-dd>.json)");
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
