/*
 * Reads PKD divisions and classes in the classification version that is valid for a module's year,
 * and shows them in read-only pick lists. XPKDDzialy.RokModulu turns a module into a year, taking
 * it from the company period's module entry or else the current year. Both DajWszystkoRok queries
 * then keep only the rows of the newest version not later than that year. The forms load through
 * their controllers, hide add, change and delete, and turn a chosen row into an entity.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Działy PKD (tabela XPKDDzialy) w wersji klasyfikacji obowiązującej w roku modułu: najpóźniejszej wersji
    /// (Rok) nie późniejszej niż ten rok
    /// </summary>
    [InitDb, InitUpr]
    public class XPKDDzialy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? rok;
        public string syDzialu;
        public string nzDzialu;

        public static DataSet DajWszystkoRok(DataSet ds, string modul)
        {
            // The subquery picks a single version. With versions for Rok 2 and 5 and a module year
            // of 4, max(Rok) <= 4 is 2, so only version 2 rows are returned. If no version exists
            // at or before the year, the subquery gives NULL and no rows come back.
            baza.PolDajDS_DA("select Rok, SyDzialu, NzDzialu, Oper, DataCzas from XPKDDzialy where Rok = (select max(Rok) from XPKDDzialy where Rok <= @0) order by SyDzialu", "XPKDDzialy", ds, Par.I(RokModulu(modul)));
            return ds;
        }

        /// <summary>Rok modułu w okresie firmy (brak okresu modułu: bieżący rok)</summary>
        internal static int RokModulu(string modul)
        {
            // The company period's okresO and the module name together locate the module entry.
            XOkresyModuly om = XOkresyModuly.DajOkres(CntrlXOkresy.DajOkresFirmy().okresO, modul);
            // A missing entry, or a year of 0 or less, falls back to DateTime.Today.Year, so the
            // list then follows the calendar year.
            return om != null && om.rok > 0 ? om.rok : DateTime.Today.Year;
        }

        public static XPKDDzialy DataRow2XPKDDzialy(DataRow dr) => new XPKDDzialy { rok = Kol.I(dr, "Rok"), syDzialu = Kol.T(dr, "SyDzialu"), nzDzialu = Kol.T(dr, "NzDzialu") };
    }

    /// <summary>Klasy PKD (tabela XPKD) w wersji klasyfikacji obowiązującej w roku modułu</summary>
    [InitDb, InitUpr]
    public class XPKD
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? rok;
        public string syPKD;
        public string nzPKD;
        public string syDzialu;

        public static DataSet DajWszystkoRok(DataSet ds, string modul)
        {
            // Uses the same year rule as the divisions, but the max is taken in each table
            // separately. Classes and divisions therefore come from the same version year only
            // when both tables hold that version.
            baza.PolDajDS_DA("select Rok, SyPKD, NzPKD, SyDzialu, Oper, DataCzas from XPKD where Rok = (select max(Rok) from XPKD where Rok <= @0) order by SyPKD", "XPKD", ds, Par.I(XPKDDzialy.RokModulu(modul)));
            return ds;
        }

        public static XPKD DataRow2XPKD(DataRow dr) => new XPKD { rok = Kol.I(dr, "Rok"), syPKD = Kol.T(dr, "SyPKD"), nzPKD = Kol.T(dr, "NzPKD"), syDzialu = Kol.T(dr, "SyDzialu") };
    }

    /// <summary>Działy PKD: przegląd i wybór</summary>
    public class FrmXPKDDzialy : FrmSlownikBaza
    {
        readonly CntrlXPKDDzialy cntrl;
        readonly DSXPKDDzialy ds = new DSXPKDDzialy();

        public FrmXPKDDzialy(Uprawnienia upr, CntrlXPKDDzialy cntrl, XOkresy okres) : base("Działy PKD")
        {
            this.cntrl = cntrl;
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        /// <summary>Tryb przeglądania (rok wersji w tytule)</summary>
        public void Przegladaj()
        {
            // If the controller returns no entry, ?. yields null and the title ends with an empty
            // year.
            Text += " - rok " + cntrl.DajXOM()?.rok;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XPKDDzialy;
        protected override object Obiekt(DataRow wiersz) => XPKDDzialy.DataRow2XPKDDzialy(wiersz);

        public XPKDDzialy Szukaj(IWin32Window oknoRodzica) => (XPKDDzialy)SzukajObiektu(oknoRodzica);
    }

    /// <summary>Klasy PKD: przegląd i wybór</summary>
    public class DictionaryForm : FrmSlownikBaza
    {
        readonly DictionaryController cntrl;
        readonly DictionaryDataSet ds = new DictionaryDataSet();

        public DictionaryForm(Uprawnienia upr, DictionaryController cntrl, XOkresy okres) : base("Polska Klasyfikacja Działalności")
        {
            this.cntrl = cntrl;
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        /// <summary>Tryb przeglądania (rok wersji w tytule)</summary>
        public void Przegladaj()
        {
            // The same title rule as for divisions: a null entry leaves the year blank.
            Text += " - rok " + cntrl.GetPeriodModules()?.rok;
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XPKD;
        protected override object Obiekt(DataRow wiersz) => XPKD.DataRow2XPKD(wiersz);

        public XPKD Szukaj(IWin32Window oknoRodzica) => (XPKD)SzukajObiektu(oknoRodzica);
    }
}
