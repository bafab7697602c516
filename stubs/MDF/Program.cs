// Stand-in for the MDF web service: starts SerwerMDF on 127.0.0.1 and runs until stopped.
// mono bin/Stubs.MDF.exe [port=8765] [folder=mdf]
using System;
using System.IO;
using System.Threading;

namespace Stubs.MDF
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8765;
			string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "mdf");
			SerwerMDF serwer = new SerwerMDF(folder, port);
			serwer.Start();
			Console.WriteLine("Usługa MDF (stand-in) pod " + serwer.Adres + ", dane w " + folder);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
