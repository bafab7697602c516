/*
 * Builds and reads a monthly employment statistic per module, year and month.
 * PrzeliczNaliczenieMiesieczne splits each contract active in the month into periods between its
 * history changes. It writes those periods to KPStZatrS plus a KPStNaliczenie row stamped with
 * operator and time. The two check methods look at that stamp, and DajWierszeMiesieczne reads the
 * periods back with optional filters. Every query uses the connection taken from upr at each use.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Obliczenia;
using Infra.XInfra;

namespace Infra.KP
{
    /// <summary>
    /// Statystyka zatrudnienia miesiąca modułu (tabele KPStZatrS, KPStNaliczenie): okresy umów w miesiącu według historii
    /// zatrudnienia (KPKHP) - stanowisko i komórka od dnia zmiany, liczba dni okresu (DniEtatoPrac)
    /// </summary>
    public class CntrlKPStatystyki
    {
        readonly Uprawnienia upr;

        public CntrlKPStatystyki(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
        }

        DostepBd Baza => upr.DajDostepBd();

        static object[] Klucz(string modul, int rok, int mc) => Par.L(Par.T(modul), Par.I(rok), Par.I(mc));

        public bool CzyIstniejeNaliczenieMiesieczne(string modul, int rok, int mc)
        {
            return Baza.PolDajInt("select count(*) from KPStNaliczenie where Modul=@0 and Rok=@1 and Mc=@2", Klucz(modul, rok, mc)) > 0;
        }

        /// <summary>Aktualne: po naliczeniu nie zmieniono historii zatrudnienia ani umów</summary>
        public bool CzyNaliczenieMiesieczneJestAktualne(string modul, int rok, int mc)
        {
            // Any row in KPKHP or KPKUPiC changed after the stamp makes the result stale, even
            // when it concerns another month.
            return Baza.PolDajInt("select count(*) from KPStNaliczenie N where Modul=@0 and Rok=@1 and Mc=@2 " +
                "and not exists (select 1 from KPKHP where DataCzas > N.DataCzas) and not exists (select 1 from KPKUPiC where DataCzas > N.DataCzas)",
                Klucz(modul, rok, mc)) > 0;
        }

        /// <summary>
        /// Nalicza miesiąc od nowa: każda umowa trwająca w miesiącu dzieli się na okresy od zmian historii (przycięte do miesiąca
        /// i okresu umowy), każdy ze stanowiskiem i komórką zmiany i liczbą swoich dni
        /// </summary>
        public void PrzeliczNaliczenieMiesieczne(string modul, int rok, int mc)
        {
            // Example: rok 2024 and mc 2 give poczatek on day 1 and koniec on day 29, the last day
            // of that February.
            DateTime poczatek = new DateTime(rok, mc, 1), koniec = poczatek.AddMonths(1).AddDays(-1);
            // A contract counts when it starts by the last day of the month and its end is missing
            // or falls on or after the first day. The end is the termination date if set,
            // otherwise the planned end. A null PodstDodat is read as 'P'.
            DataTable umowy = Baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, isnull(PodstDodat, 'P') PodstDodat, DataUmowyOd, isnull(DataZakoncz, DataUmowyDo) DataKonca " +
                "from KPKUPiC where DataUmowyOd<=@1 and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@0)",
                Par.L(Par.Dt(poczatek), Par.Dt(koniec)));
            using (XInfra.Wspolne.ITransakcjaBD t = Infra.Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                // The month's old rows are deleted inside the same transaction as the inserts
                // below.
                Baza.PolBezW("delete from KPStZatrS where Modul=@0 and Rok=@1 and Mc=@2", Klucz(modul, rok, mc));
                Baza.PolBezW("delete from KPStNaliczenie where Modul=@0 and Rok=@1 and Mc=@2", Klucz(modul, rok, mc));
                foreach (DataRow u in umowy.Rows)
                {
                    int nrEwid = Convert.ToInt32(u["NrEwid"]);
                    string typUmowy = u["TypUmowy"].ToString(), nrUmowy = u["NrUmowy"].ToString();
                    DateTime od = Math2.Max(poczatek, Convert.ToDateTime(u["DataUmowyOd"]).Date);
                    DateTime @do = u.IsNull("DataKonca") ? koniec : Math2.Min(koniec, Convert.ToDateTime(u["DataKonca"]).Date);
                    // Changes up to the period end are read in date order. A change made before od
                    // is clipped to od below, so the change in force at month start covers the
                    // start.
                    var zmiany = Baza.PolDajDT_DA("select DataZmiany, StanowPr, Komorka from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany<=@3 " +
                        "order by DataZmiany", Par.L(Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.Dt(@do))).Rows.Cast<DataRow>().ToArray();
                    // A contract with no history rows up to @do produces no period rows.
                    for (int i = 0; i < zmiany.Length; i++)
                    {
                        DateTime odZmiany = Math2.Max(od, Convert.ToDateTime(zmiany[i]["DataZmiany"]).Date);
                        // Each period ends the day before the next change. Example: od day 10, one
                        // change before the month, one on day 20 and @do day 29 give periods 10-19
                        // and 20-29, each 10 days. When two changes fall before od, the earlier
                        // one clips to an empty range and is skipped.
                        DateTime doZmiany = i + 1 < zmiany.Length ? Math2.Min(@do, Convert.ToDateTime(zmiany[i + 1]["DataZmiany"]).Date.AddDays(-1)) : @do;
                        if (odZmiany > doZmiany) continue;
                        Baza.PolBezW("insert into KPStZatrS (Modul, Rok, Mc, NrEwid, TypUmowy, NrUmowy, PodstDodat, DataZmiany, StanowPr, Komorka, DniEtatoPrac) " +
                            "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)",
                            Par.L(Par.T(modul), Par.I(rok), Par.I(mc), Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.T(u["PodstDodat"].ToString()), Par.Dt(odZmiany),
                                Par.T(zmiany[i]["StanowPr"].ToString().Trim()), Par.T(zmiany[i]["Komorka"].ToString().Trim()), Par.D((doZmiany - odZmiany).Days + 1)));
                    }
                }
                // The stamp is written last, after all periods have been inserted.
                Baza.PolBezW("insert into KPStNaliczenie (Modul, Rok, Mc, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                    Par.L(Par.T(modul), Par.I(rok), Par.I(mc), Par.T(upr.Login), Par.Dt(DateTime.Now)));
                t.ZatwierdzPrzyDispose();
            }
        }

        /// <summary>Wiersze naliczenia miesiąca (komórki: tylko ich wiersze, null - wszystkie; tylkoUmowyOPrace: umowy o pracę, kod '1')</summary>
        public DSDaneSumowanieMiesieczne DajWierszeMiesieczne(string modul, int rok, int mc, string[] komorki, bool tylkoUmowyOPrace)
        {
            var ds = new DSDaneSumowanieMiesieczne();
            Baza.PolDajDS_DA("select Modul, Rok, Mc, NrEwid, TypUmowy, NrUmowy, PodstDodat, DataZmiany, StanowPr, Komorka, DniEtatoPrac from KPStZatrS " +
                "where Modul=@0 and Rok=@1 and Mc=@2 and (@3=0 or TypUmowy='1') order by NrEwid, TypUmowy, NrUmowy, DataZmiany", "KPStZatrS", ds,
                Par.L(Par.T(modul), Par.I(rok), Par.I(mc), Par.I(tylkoUmowyOPrace ? 1 : 0)));
            // The komorki filter runs in memory: rows outside the list are deleted and
            // AcceptChanges removes them, so an empty array leaves no rows.
            if (komorki != null)
                foreach (var r in ds.KPStZatrS.Where(r => !komorki.Contains(r.Komorka)).ToArray())
                    r.Delete();
            ds.AcceptChanges();
            return ds;
        }
    }
}
