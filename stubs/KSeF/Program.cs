// Stand-in for the national e-invoice system KSeF: starts SerwerKSeF on 127.0.0.1 and runs until stopped.
// mono bin/Stubs.KSeF.exe [port=8768] [folder=ksef]
using System;
using System.IO;
using System.Threading;

namespace Stubs.KSeF
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8768;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "ksef");
            SerwerKSeF serwer = new SerwerKSeF(folder, port);
            serwer.Start();
            Console.WriteLine("KSeF (stand-in) pod " + serwer.Adres + ", faktury w " + folder + " (<numer KSeF>.xml)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
