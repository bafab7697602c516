/*
 * Maintains the currency list XWykazWalut. It returns all currencies or only active ones, active
 * ones without PLN, compact symbol-and-name arrays, the currencies used in FKRDekrety settlements,
 * one currency by symbol, and the countries of a currency. SetBaza must run first. Most queries
 * share the Kolumny select text, and DataRow2XWykazWalut maps a row, defaulting JePrzelicz to 1.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Wykaz walut (tabela XWykazWalut)
    /// </summary>
    [InitDb, InitUpr]
    public class XWykazWalut
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syWaluty;
        public string naWaluty;
        public bool? aktywna;
        /// <summary>Liczba jednostek waluty, za które podaje się kurs (np. 100 JPY)</summary>
        public int jePrzelicz = 1;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SyWaluty, NaWaluty, Aktywna, Oper, DataCzas, JePrzelicz from XWykazWalut";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by SyWaluty", "XWykazWalut", ds);
            return ds;
        }

        public static DataSet DajWszystkoAktywne(DataSet ds)
        {
            // Aktywna is compared with true, so rows whose Aktywna is NULL are left out.
            baza.PolDajDS_DA(Kolumny + " where Aktywna = @0 order by SyWaluty", "XWykazWalut", ds, Par.B(true));
            return ds;
        }

        /// <summary>Aktywne waluty obce (bez PLN).</summary>
        public static DataSet DajWszystkoAktywneBezPLN(DataSet ds)
        {
            // PLN is excluded by its symbol, leaving only the active foreign currencies.
            baza.PolDajDS_DA(Kolumny + " where Aktywna = @0 and SyWaluty <> @1 order by SyWaluty", "XWykazWalut", ds, Par.B(true), Par.T("PLN"));
            return ds;
        }

        /// <summary>Aktywne waluty: symbol (Kod) i nazwa (Opis), po symbolu.</summary>
        public static Infra.Typy.KodOpis[] DajWszystkoAktywneSkrot()
        {
            DataTable dt = baza.PolDajDT_DA("select SyWaluty, NaWaluty from XWykazWalut where Aktywna = @0 order by SyWaluty", Par.B(true));
            // The array is sized to the row count and gets one KodOpis per row, in query order.
            Infra.Typy.KodOpis[] wynik = new Infra.Typy.KodOpis[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new Infra.Typy.KodOpis(Kol.T(dt.Rows[i], "SyWaluty"), Kol.T(dt.Rows[i], "NaWaluty"));
            return wynik;
        }

        /// <summary>Waluty rozliczeń użyte w rozrachunkach (FKRDekrety.SyWalRozl) z nazwami ze słownika walut, wg symbolu</summary>
        public static Infra.Typy.KodOpis[] DajWalutyWykorzystaneWRDekretach()
        {
            // distinct collapses repeated symbols. isnull(..., '') <> '' drops both NULL and empty
            // symbols. The left join keeps symbols that are missing from XWykazWalut.
            DataTable dt = baza.PolDajDT_DA("select distinct r.SyWalRozl, w.NaWaluty from FKRDekrety r left join XWykazWalut w on w.SyWaluty = r.SyWalRozl " +
                "where isnull(r.SyWalRozl, '') <> '' order by r.SyWalRozl");
            Infra.Typy.KodOpis[] wynik = new Infra.Typy.KodOpis[dt.Rows.Count];
            for (int i = 0; i < wynik.Length; i++)
                wynik[i] = new Infra.Typy.KodOpis(Kol.T(dt.Rows[i], "SyWalRozl"), Kol.T(dt.Rows[i], "NaWaluty") ?? "");
            return wynik;
        }

        public static XWykazWalut DajObiekt(string syWaluty)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SyWaluty = @0", Par.T(syWaluty));
            return dt.Rows.Count > 0 ? DataRow2XWykazWalut(dt.Rows[0]) : null;
        }

        /// <summary>Państwa waluty (tabela XPanstwa zbioru: symbol, nazwa, waluta, czy w UE), po symbolu</summary>
        public static DataSet DajWszystkoDlaWaluty(string syWaluty, DataSet ds)
        {
            // The inner join on XWykazWalut means an unknown currency yields no rows, even if
            // XPanstwa has countries with that symbol.
            return baza.PolDajDS_DA("select p.SyKraj, p.NaPL, p.SyWaluty, p.CzyUE from XWykazWalut w join XPanstwa p on p.SyWaluty = w.SyWaluty where w.SyWaluty = @0 order by p.SyKraj",
                "XPanstwa", ds, Par.T(syWaluty));
        }

        public static XWykazWalut DataRow2XWykazWalut(DataRow dr)
        {
            // A NULL JePrzelicz reads as 1, the same as the field default.
            return new XWykazWalut
            {
                syWaluty = Kol.T(dr, "SyWaluty"), naWaluty = Kol.T(dr, "NaWaluty"), aktywna = Kol.B(dr, "Aktywna"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas"), jePrzelicz = Kol.I(dr, "JePrzelicz") ?? 1
            };
        }
    }
}
