/*
 * Starts the web server the way its own start-up does, but inside a separate application domain
 * and on a free loopback port. The domain's configuration file is a temporary copy of the server's
 * config, with the database name swapped when INFRA_BAZA is set. Tests call Adres for the API
 * root. Dispose stops the server first and only then unloads the domain that holds its code.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using LoginManagerWebServer;

namespace Infra.Tests.P002
{
    /// <summary>
    /// Serwer WWW (LoginManagerWebServer) uruchomiony jak przez jego start, w osobnej domenie aplikacji z ustawieniami
    /// programu wskazującymi bazę testową, na wolnym porcie 127.0.0.1
    /// </summary>
    public sealed class SerwerWWW : IDisposable
    {
        readonly AppDomain domena;
        readonly Serwer serwer;
        public readonly string Adres;

        public SerwerWWW()
        {
            string bin = Path.GetDirectoryName(typeof(Serwer).Assembly.Location);
            // A new GUID per instance gives every server its own settings file, so two servers
            // never overwrite each other's configuration.
            string ustawienia = Path.Combine(Path.GetTempPath(), "p002-www-" + Guid.NewGuid().ToString("N") + ".config");
            string baza = Environment.GetEnvironmentVariable("INFRA_BAZA");
            string tekst = File.ReadAllText(Path.Combine(bin, "LoginManagerWebServer.exe.config"));
            // The swap only happens where the text contains exactly "Database=infra;". Otherwise
            // the copy is identical to the original.
            File.WriteAllText(ustawienia, string.IsNullOrEmpty(baza) ? tekst : tekst.Replace("Database=infra;", "Database=" + baza + ";"));
            domena = AppDomain.CreateDomain("LoginManagerWebServer", null, new AppDomainSetup { ApplicationBase = bin, ConfigurationFile = ustawienia });
            serwer = (Serwer)domena.CreateInstanceFromAndUnwrap(typeof(Serwer).Assembly.Location, typeof(Serwer).FullName);
            // Port 0 lets the operating system choose a free port. The listener is stopped at once
            // so the server can bind that port itself.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            serwer.Start("127.0.0.1", port);
            Adres = "http://127.0.0.1:" + port + "/api/";
        }

        public void Dispose()
        {
            serwer.Dispose();
            AppDomain.Unload(domena);
        }
    }
}
