/*
 * Loads SylaVan.dll from the application folder and creates the first concrete type in it that
 * implements IAktualizacjaSystemu. It runs the structure update and then the installation data
 * load against one connection string. After that it prints the messages both steps left in static
 * fields, and the structure version and table list read back from the database. Exit code 1 means
 * one of the two steps threw; 0 means both finished.
 */
using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using Infra.Bazy;
using Infra.Narzedzia;
using InfraAktualizacjaContracts;

namespace SylaVan.Przyklad
{
    /// <summary>
    /// Przykład programu aktualizującego: ładuje wtyczkę SylaVan.dll przez kontrakt IAktualizacjaSystemu,
    /// aktualizuje strukturę bazy, wpisuje dane instalacyjne i pokazuje, co wniosła
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // A first command-line argument, when given, replaces the "Infra" connection string
            // from the configuration file.
            string polaczenie = args.Length > 0 ? args[0] : ConfigurationManager.ConnectionStrings["Infra"].ConnectionString;
            Assembly wtyczkaDll = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SylaVan.dll"));
            // First throws when no concrete implementing type exists, and GetTypes throws when a
            // type cannot be loaded; both sit outside the try, so they end the process unhandled
            // instead of returning 1.
            Type typ = wtyczkaDll.GetTypes().First(t => typeof(IAktualizacjaSystemu).IsAssignableFrom(t) && !t.IsAbstract);
            IAktualizacjaSystemu wtyczka = (IAktualizacjaSystemu)Activator.CreateInstance(typ);

            Console.WriteLine("Wtyczka " + typ.FullName + " aktualizuje do wersji " + wtyczka.DajWersjeBazy());
            try
            {
                wtyczka.AktualizujBaze(polaczenie);
                // Installation data is loaded only after AktualizujBaze returned without throwing.
                wtyczka.WczytajDaneInstalacyjne(polaczenie);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Błąd: " + ex.Message);
                return 1;
            }
            // The messages are static fields read after both steps, so they show what the last run
            // of each step reported.
            Console.WriteLine(ZmianaStruktur.ostatniKomunikat);
            Console.WriteLine(DaneInstalacyjne.ostatniKomunikat);

            DostepBd baza = FabrykaDostepu.DajDostepBd(polaczenie);
            Console.WriteLine("Wersja struktury w bazie: " + AnalizaBazySql.DajWersjeBazy(baza));
            // The schema filter takes both 'dbo' and 'public', so the listing works on SQL Server
            // and on PostgreSQL default schemas.
            DataTable tabele = baza.PolDajDT_DA("select TABLE_NAME from INFORMATION_SCHEMA.TABLES where TABLE_TYPE = 'BASE TABLE' and TABLE_SCHEMA in ('dbo', 'public') order by TABLE_NAME");
            Console.WriteLine("Tabele (" + tabele.Rows.Count + "): " + string.Join(", ", tabele.Rows.Cast<DataRow>().Select(r => r[0])));
            return 0;
        }
    }
}
