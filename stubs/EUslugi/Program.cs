// Stand-in for the e-service portal (leave requests): starts SerwerEUslugi on 127.0.0.1 and runs until stopped.
// mono bin/Stubs.EUslugi.exe [port=8766] [folder=euslugi]
using System;
using System.IO;
using System.Threading;

namespace Stubs.EUslugi
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8766;
			string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "euslugi");
			SerwerEUslugi serwer = new SerwerEUslugi(folder, port);
			serwer.Start();
			Console.WriteLine("E-usługa (stand-in) pod " + serwer.Adres + ", dane w " + folder);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
