using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa/tabela: FKObrotySaldaFunkcje – funkcje kolumn zestawienia obrotów i sald (słownik programu):
    /// rodzaj raportu (K kolumny, W wiersze) i sposób podania okresu (R okres raportu, K okres kolumny).
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKObrotySaldaFunkcje
    {
        private static DostepBd baza;
        private static Uprawnienia upr;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        private const string Kolumny = "FunObrSaldaSymb, FunObrSaldaNz, FunObrSaldaNzRaport1, FunObrSaldaNzRaport2";

        /// <summary>
        /// Funkcje do wyboru w kolumnie wzorca danego rodzaju raportu i okresu (do tabeli dt, wg kolejności).
        /// </summary>
        public static void DajFunkcjeDoWyboru(RodzajRaportuEnum rodzajRaportu, OkresRaportuEnum okresRaportu, DataTable dt)
        {
            string rodzaj = RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu);
            string okres = OkresRaportuEnumRozszerzenia.DajKod(okresRaportu);
            baza.PolDajDS_DA("SELECT FunObrSaldaSymb, FunObrSaldaNz FROM FKObrotySaldaFunkcje WHERE FunObrSaldaRodzRap = @0 AND FunObrSaldaJakOkres = @1 ORDER BY FunObrSaldaLp",
                dt.TableName, dt.DataSet, rodzaj, DbType.AnsiString, rodzaj.Length, okres, DbType.AnsiString, okres.Length);
        }

        /// <summary>
        /// Wszystkie funkcje z nazwami do nagłówków raportu.
        /// </summary>
        public static void DajNazwyFunkcjiDoRaportu(DataTable dt)
        {
            baza.PolDajDS_DA("SELECT " + Kolumny + " FROM FKObrotySaldaFunkcje", dt.TableName, dt.DataSet);
        }

        /// <summary>
        /// Symbole i nazwy funkcji danego rodzaju raportu.
        /// </summary>
        public static KodOpis[] DajFunkcjeSkrot(RodzajRaportuEnum rodzajRaportu)
        {
            string rodzaj = RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu);
            DataTable dt = baza.PolDajDT_DA("SELECT FunObrSaldaSymb, FunObrSaldaNz FROM FKObrotySaldaFunkcje WHERE FunObrSaldaRodzRap = @0 ORDER BY FunObrSaldaLp",
                rodzaj, DbType.AnsiString, rodzaj.Length);
            return dt.Rows.Cast<DataRow>().Select(r => new KodOpis((string)r[0], r.IsNull(1) ? "" : (string)r[1])).ToArray();
        }
    }
}
