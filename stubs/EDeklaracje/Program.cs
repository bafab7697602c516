// Stand-in for the ePodatnik application (e-Deklaracje gateway): starts SerwerEPodatnik on 127.0.0.1 and runs until
// stopped. The tax forms reach it through the client part of this assembly at the address of the setting
// EPodatnikAdres (App.config) or of the environment variable EPODATNIK_ADRES.
// mono bin/eDeklaracje.API.exe [port=8769] [folder=epodatnik]
using System;
using System.IO;
using System.Threading;

namespace Stubs.EDeklaracje
{
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8769;
            string folder = Path.GetFullPath(args.Length > 1 ? args[1] : "epodatnik");
            var serwer = new SerwerEPodatnik(folder, port);
            serwer.Start();
            Console.WriteLine("ePodatnik (stand-in) pod " + serwer.Adres + ", dane w " + folder);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
