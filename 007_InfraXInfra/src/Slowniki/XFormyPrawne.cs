using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik form prawnych (tabela XFormyPrawne): symbol, nazwa, czy osoba prawna (osoba fizyczna, gdy nie).
    /// Kontrahent i firma wskazują formę symbolem (SyFormyPraw).
    /// </summary>
    [InitDb, InitUpr]
    public class XFormyPrawne
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syFormyPraw;
        public string nazwa;
        public bool osobaPrawna;

        const string Kolumny = "select SyFormyPraw, Nazwa, OsobaPrawna, Oper, DataCzas from XFormyPrawne";

        /// <summary>Wszystkie formy prawne (tabela XFormyPrawne zbioru), po symbolu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Kolumny + " order by SyFormyPraw", "XFormyPrawne", ds);
        }

        /// <summary>Forma prawna o symbolu albo null</summary>
        public static XFormyPrawne DajXFormyPrawne(string syFormyPraw)
        {
            return Pierwsza(baza.PolDajDT_DA(Kolumny + " where SyFormyPraw = @0", Par.L(Par.T(syFormyPraw))));
        }

        /// <summary>Pierwsza (wg symbolu) forma prawna osoby prawnej albo null</summary>
        public static XFormyPrawne DajOsobePrawna()
        {
            return Pierwsza(baza.PolDajDT_DA(Kolumny + " where OsobaPrawna = true order by SyFormyPraw"));
        }

        /// <summary>Pierwsza (wg symbolu) forma prawna osoby fizycznej albo null</summary>
        public static XFormyPrawne DajOsobeFizyczna()
        {
            return Pierwsza(baza.PolDajDT_DA(Kolumny + " where OsobaPrawna = false order by SyFormyPraw"));
        }

        public static XFormyPrawne DataRow2XFormyPrawne(DataRow dr)
        {
            return new XFormyPrawne { syFormyPraw = Kol.T(dr, "SyFormyPraw"), nazwa = Kol.T(dr, "Nazwa") ?? "", osobaPrawna = Kol.B(dr, "OsobaPrawna") ?? false };
        }

        static XFormyPrawne Pierwsza(DataTable dt)
        {
            return dt.Rows.Count > 0 ? DataRow2XFormyPrawne(dt.Rows[0]) : null;
        }
    }
}
