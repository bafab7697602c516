// Stand-in for the mail (SMTP) server: starts SerwerSmtp on 127.0.0.1 and runs until stopped.
// mono bin/Stubs.Smtp.exe [port=2525] [folder=poczta]
using System;
using System.IO;
using System.Threading;

namespace Stubs.Smtp
{
	static class Program
	{
		static void Main(string[] args)
		{
			int port = args.Length > 0 ? int.Parse(args[0]) : 2525;
			string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "poczta");

			SerwerSmtp serwer = new SerwerSmtp(folder, port);
			serwer.Odebrano += w => Console.WriteLine("Odebrano wiadomość od <" + w.Nadawca + "> do <" + string.Join(">, <", w.Odbiorcy) + ">: " + w.Plik);
			serwer.Start();
			Console.WriteLine("Serwer SMTP (stand-in) na 127.0.0.1:" + serwer.Port + ", wiadomości zapisywane w " + folder);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
