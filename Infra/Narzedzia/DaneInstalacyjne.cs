using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;

namespace Infra.Narzedzia
{
    /// <summary>
    /// Dane instalacyjne: dane startowe części (skrypty sql/dane*.sql: użytkownik, firma, moduły, pierwszy
    /// okres) i wpisy, które program dopisuje do każdego okresu obrachunkowego (sql/instalacyjne*.sql części,
    /// z numerem okresu jako parametrem @0); wpisy już obecne zostają bez zmian
    /// </summary>
    public static class DaneInstalacyjne
    {
        /// <summary>Czy pokazywać komunikaty w oknach (false: tylko ostatniKomunikat)</summary>
        public static bool pokazujKomunikaty = true;

        /// <summary>Ostatni komunikat</summary>
        public static string ostatniKomunikat = "";

        /// <summary>Dopisuje brakujące dane instalacyjne modułu NFK do okresu</summary>
        public static void DopiszDaneNFKOkresO(int okresO, DostepBd baza)
        {
            bool trans = baza.OtworzTransakcje();
            try
            {
                foreach (string skrypt in Skrypty.Nazwy(@"^008_InfraNFK/sql/instalacyjne[^/]*\.sql$"))
                    Skrypty.Wykonaj(skrypt, baza, okresO, DbType.Int32, 4);
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
                ostatniKomunikat = "Zapisano dane instalacyjne NFK okresu " + okresO;
            }
            catch (Exception ex)
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                ostatniKomunikat = ex.Message;
                throw;
            }
        }

        /// <summary>Dopisuje brakujące dane startowe części i dane instalacyjne wszystkich okresów obrachunkowych</summary>
        public static void WpiszDaneInstalacyjneWszystkieOkresy(DostepBd baza)
        {
            try
            {
                foreach (string skrypt in Skrypty.Nazwy(@"/sql/dane[^/]*\.sql$"))
                    Skrypty.Wykonaj(skrypt, baza);
                foreach (DataRow r in baza.PolDajDT_DA("select OkresO from XOkresy order by OkresO").Rows)
                    DopiszDaneNFKOkresO(Convert.ToInt32(r["OkresO"]), baza);
                ostatniKomunikat = "Zapisano dane instalacyjne: " + baza.PolDajInt("select count(*) from XOkresy") + " okres(y), "
                    + baza.PolDajInt("select count(*) from XUzytkownicy") + " użytkownik(ów)";
            }
            catch (Exception ex)
            {
                if (pokazujKomunikaty) MessageBox.Show(ex.Message, "Dane instalacyjne", MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw;
            }
        }
    }
}
