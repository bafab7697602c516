using System;
using System.Configuration;
using System.Threading;

namespace LoginManagerWebServer
{
    static class Program
    {
        /// <summary>
        /// Start serwera: adres i port z ustawień (App.config: Adres, Port; baza: connectionStrings "Infra"),
        /// port można podać jako argument
        /// </summary>
        static void Main(string[] args)
        {
            string adres = ConfigurationManager.AppSettings["Adres"] ?? "127.0.0.1";
            int port = args.Length > 0 ? int.Parse(args[0]) : int.Parse(ConfigurationManager.AppSettings["Port"] ?? "8769");
            var serwer = new Serwer();
            serwer.Start(adres, port);
            Console.WriteLine("LoginManagerWebServer: http://" + adres + ":" + port + "/api/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
