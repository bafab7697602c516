// Stand-in for the EInfra web portal: starts SerwerEInfra on 127.0.0.1 and runs until stopped.
// mono bin/Stubs.EInfra.exe [port=8771] [folder=einfra] [user=WWW] [password=www]
using System;
using System.IO;
using System.Threading;

namespace Stubs.EInfra
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 8771;
			string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "einfra");
			SerwerEInfra serwer = new SerwerEInfra(folder, port, args.Length > 2 ? args[2] : "WWW", args.Length > 3 ? args[3] : "www");
			serwer.Start();
			Console.WriteLine("Portal EInfra (stand-in) pod " + serwer.Adres + ", dane w " + folder);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
