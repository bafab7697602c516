using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;

namespace Infra.Narzedzia
{
    /// <summary>
    /// Zmiana struktur bazy danych do wersji programu: wykonuje schematy wszystkich części (sql/*.sql poza
    /// danymi) i zapisuje nową wersję w tabeli XWersjaBazy
    /// </summary>
    public static class ZmianaStruktur
    {
        /// <summary>Czy pokazywać komunikaty w oknach (false: tylko ostatniKomunikat)</summary>
        public static bool pokazujKomunikaty = true;

        /// <summary>Ostatni komunikat zmiany struktur</summary>
        public static string ostatniKomunikat = "";

        /// <summary>
        /// Doprowadza strukturę bazy do wersji l1.l2.l3; baza w tej lub wyższej wersji zostaje bez zmian.
        /// Zwraca false, gdy zmiana się nie powiodła (wtedy nic nie zostaje zmienione).
        /// </summary>
        public static bool ZmianaStruktury(int l1, int l2, int l3, DostepBd baza)
        {
            Version docelowa = new Version(l1, l2, l3);
            Version wBazie = AnalizaBazySql.DajWersjeBazy(baza);
            if (wBazie >= docelowa)
            {
                ostatniKomunikat = "Struktura bazy w wersji " + wBazie;
                return true;
            }
            bool trans = false;
            try
            {
                trans = baza.OtworzTransakcje();
                baza.PolBezW("create table if not exists XWersjaBazy (L1 int not null, L2 int not null, L3 int not null, DataCzas timestamp null)");
                foreach (string skrypt in Skrypty.Nazwy(@"/sql/(?!dane|instalacyjne)[^/]*\.sql$"))
                    Skrypty.Wykonaj(skrypt, baza);
                baza.PolBezW("delete from XWersjaBazy");
                baza.PolBezW("insert into XWersjaBazy (L1, L2, L3, DataCzas) values (@0, @1, @2, getdate())",
                    l1, DbType.Int32, 4, l2, DbType.Int32, 4, l3, DbType.Int32, 4);
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
                ostatniKomunikat = "Zmieniono strukturę bazy z wersji " + wBazie + " na " + docelowa;
                return true;
            }
            catch (Exception ex)
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                ostatniKomunikat = ex.Message;
                if (pokazujKomunikaty) MessageBox.Show(ex.Message, "Zmiana struktur bazy danych", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }
    }
}
