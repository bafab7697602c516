using System;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa/tabela: FKWyborObEwPytania – pytania wyboru obiektów ewidencyjnych (kontrahentów): wg której kolumny
    /// słownika kontrahentów XSlKth (KolumnaPytania) wybiera się obiekty definicji wyboru.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKWyborObEwPytania
    {
        private static DostepBd baza;
        private static Uprawnienia upr;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>Wszystkie pytania (tabela "FKWyborObEwPytania").</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("SELECT NrPytania, WyborWg1, WyborWg2, Grupa1Pytania, KolumnaPytania FROM FKWyborObEwPytania ORDER BY NrPytania",
                "FKWyborObEwPytania", ds);
            return ds;
        }

        /// <summary>Wartości kolumny pytania występujące u kontrahentów (do wyboru w definicji).</summary>
        public static KodOpis[] DajWyborObEwObiektyWgPytaniaKth(DSWyborObEw.FKWyborObEwPytaniaRow pytanie, XOkresy okres)
        {
            string kolumna = Kolumna(pytanie.IsKolumnaPytaniaNull() ? null : pytanie.KolumnaPytania);
            DataTable dt = baza.PolDajDT_DA("SELECT DISTINCT " + kolumna + " FROM XSlKth WHERE " + kolumna + " IS NOT NULL ORDER BY 1");
            return dt.Rows.Cast<DataRow>().Select(r => new KodOpis(r[0].ToString(), r[0].ToString())).ToArray();
        }

        /// <summary>
        /// Kontrahenci (SySlow, Analityka = SyKth), których kolumna pytania spełnia definicję: K wartość klucza,
        /// P przedział od–do, M maska (* dowolne znaki, ? jeden znak); do tabeli dt (WyborObEw).
        /// </summary>
        public static void DajObiektyEwidWgDefinicjiKth(char rodzDef, string klucz, string kluczOd, string kluczDo, string maska,
            string kolumnaPytania, DataTable dt, XOkresy okres)
        {
            string kolumna = Kolumna(kolumnaPytania);
            string sql = "SELECT SySlow, SyKth AS Analityka FROM XSlKth WHERE ";
            object[] parametry;
            switch (rodzDef)
            {
                case 'P':
                    sql += kolumna + " BETWEEN @0 AND @1";
                    parametry = new object[] { kluczOd ?? "", DbType.AnsiString, (kluczOd ?? "").Length + 1, kluczDo ?? "", DbType.AnsiString, (kluczDo ?? "").Length + 1 };
                    break;
                case 'M':
                    string wzor = (maska ?? "").Replace(WyborKontZnakiMaski.DowolneZnaki, '%').Replace(WyborKontZnakiMaski.DowolnyZnak, '_');
                    sql += kolumna + " LIKE @0";
                    parametry = new object[] { wzor, DbType.AnsiString, wzor.Length + 1 };
                    break;
                default:
                    sql += kolumna + " = @0";
                    parametry = new object[] { klucz ?? "", DbType.AnsiString, (klucz ?? "").Length + 1 };
                    break;
            }
            baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet, parametry);
        }

        private static string Kolumna(string kolumnaPytania)
        {
            // Nazwa kolumny pochodzi z tabeli pytań; wstawiana do zapytania tylko jako identyfikator.
            if (kolumnaPytania == null || !Regex.IsMatch(kolumnaPytania, "^[A-Za-z][A-Za-z0-9_]*$"))
                throw new ArgumentException("Niepoprawna kolumna pytania: " + kolumnaPytania);
            return kolumnaPytania;
        }
    }
}
