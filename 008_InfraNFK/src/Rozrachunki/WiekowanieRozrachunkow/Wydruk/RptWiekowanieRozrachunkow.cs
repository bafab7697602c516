/*
 * Builds and shows the ageing printout from two report objects: one holds header text fields
 * describing the chosen conditions, the other lists the rows of the WIEKOWANIE table. Callers
 * first call a PokazWyborParametrow method, where the inflow/outflow variant also retitles both
 * reports. They then call a PokazWydruk method. The inflow/outflow variant adds a period field and
 * summary fields, then delegates to the general variant, which adds the common fields and passes
 * both reports to the print window. Dispose releases both report objects.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydruk
{
    /// <summary>
    /// Wydruk wiekowania rozrachunków (też wpływów i wydatków, nierozrachowanych należności): nagłówek z warunkami
    /// raportu (wpływów i wydatków także z ich podsumowaniem) i wiersze tabeli WIEKOWANIE (z wierszami sum) z kolumnami wzorca, w oknie wydruku.
    /// </summary>
    public sealed class RptWiekowanieRozrachunkow : IDisposable
    {
        /// <summary>
        /// Permissions and period are only passed on to the print window, which receives them
        /// unchanged.
        /// </summary>
        private readonly Uprawnienia upr;
        private readonly CntrlWiekowanieRozrachunkow cntrl;
        private readonly XOkresy okres;
        /// <summary>
        /// Header report: it only collects named text fields (title, currency, kinds, ranges, sums)
        /// that the print window places above the table.
        /// </summary>
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "Wiekowanie rozrachunków" };
        /// <summary>
        /// Detail report: it gets the WIEKOWANIE rows as its recordset in Pokaz. Its ReportName is
        /// also reused as the start of the header title.
        /// </summary>
        private readonly C1Report rptDetale = new C1Report { ReportName = "Wiekowanie rozrachunków" };

        public RptWiekowanieRozrachunkow(Uprawnienia upr, CntrlWiekowanieRozrachunkow cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        /// <summary>Ustawienia wydruku: wydruk nie ma innych ustawień niż okno wydruku (zawsze true)</summary>
        public bool PokazWyborParametrow(IWin32Window oknoRodzica)
        {
            return true;
        }

        /// <summary>Ustawienia wydruku wpływów (W) albo wydatków (Y): jak PokazWyborParametrow</summary>
        public bool PokazWyborParametrowWplywyWydatki(char wplywyWydatki, IWin32Window oknoRodzica)
        {
            // Only 'W' gives the inflow title; any other character, including 'Y', gives the
            // outflow title. Both reports are retitled together because the title field is built
            // from rptDetale.ReportName.
            rptRaportWyboru.ReportName = rptDetale.ReportName = wplywyWydatki == 'W' ? "Przewidywane wpływy" : "Przewidywane wydatki";
            return PokazWyborParametrow(oknoRodzica);
        }

        public void PokazWydruk(ParametryRozr parametry, string walutaRozr, bool wszystkieWaluty, DateTime wiekowanieNaDzien, string[] rodzajeRozrach,
            WiekowanieOdDo[] przeterminowane, WiekowanieOdDo[] wTerminie, DSWiekowanieRozrachunkow ds, FKRozrachunkiWzorce wzorzec, IWin32Window oknoRodzica)
        {
            // The title joins the report name, the ageing date in short date format and, when a
            // pattern is given, its symbol. A null pattern leaves out the pattern part entirely.
            rptRaportWyboru.Fields.Add("lblTytul", rptDetale.ReportName + " na dzień " + wiekowanieNaDzien.ToShortDateString()
                + (wzorzec == null ? "" : ", wzorzec " + wzorzec.wzrRozrSymb), 0, 0, 0, 0);
            rptRaportWyboru.Fields.Add("lblWaluta", "Waluta: " + (wszystkieWaluty ? "wszystkie (przeliczone na PLN)" : walutaRozr), 0, 0, 0, 0);
            // The kinds line is added only when at least one kind was chosen; a null or empty
            // array leaves the field out.
            if (rodzajeRozrach != null && rodzajeRozrach.Length > 0)
                rptRaportWyboru.Fields.Add("lblRodzaje", "Rodzaje rozrachunków: " + string.Join(", ", rodzajeRozrach), 0, 0, 0, 0);
            rptRaportWyboru.Fields.Add("lblPrzeterminowane", "Przedziały po terminie: " + Opis(przeterminowane), 0, 0, 0, 0);
            rptRaportWyboru.Fields.Add("lblWTerminie", "Przedziały w terminie: " + Opis(wTerminie), 0, 0, 0, 0);
            Pokaz(ds, oknoRodzica);
        }

        /// <summary>
        /// Unpacks the parameter object into the detailed overload, so both paths build the same
        /// header fields.
        /// </summary>
        public void PokazWydruk(ParametryWiekowanieRozr parametry, DSWiekowanieRozrachunkow ds, FKRozrachunkiWzorce wzorzec, IWin32Window oknoRodzica)
        {
            PokazWydruk(parametry.ParametryRozr, parametry.SyWalRozl, parametry.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa, parametry.WiekowanieNaDzien,
                parametry.RodzajeRozrach, parametry.OkresyNieterminowe, parametry.OkresyTerminowe, ds, wzorzec, oknoRodzica);
        }

        /// <summary>Wpływy (W) albo wydatki (Y) w okresie od - do, zgrupowane wg kontrahentów (K) albo terminów (T)</summary>
        public void PokazWydrukWplywyWydatki(char wplywyWydatki, char terminyKontrah, DateTime okresOd, DateTime okresDo, ParametryRozr parametry,
            string walutaRozr, bool wszystkieWaluty, DateTime wiekowanieNaDzien, string[] rodzajeRozrach, WiekowanieOdDo[] przeterminowane,
            WiekowanieOdDo[] wTerminie, DSWiekowanieRozrachunkow ds, IWin32Window oknoRodzica)
        {
            // 'K' labels grouping by contractor; any other character labels grouping by payment
            // date.
            rptRaportWyboru.Fields.Add("lblOkres", "Od " + okresOd.ToShortDateString() + " do " + okresDo.ToShortDateString()
                + (terminyKontrah == 'K' ? ", wg kontrahentów" : ", wg terminów zapłaty"), 0, 0, 0, 0);
            // podsumowanie: w terminie od - do, przed okresem (po terminie), zapłaty nierozliczone, razem
            NazwaWartosc[] sumy = cntrl.WplywyWydatkiWyliczSumyOkresPrzed(wplywyWydatki, ds, okresOd, okresDo);
            // Each sum becomes its own field named lblSuma0, lblSuma1 and so on, in the order
            // returned. The amount uses the "n2" format: two decimals with group separators, so
            // 1234.5 shows as 1,234.50 in an English culture.
            for (int i = 0; i < sumy.Length; i++)
                rptRaportWyboru.Fields.Add("lblSuma" + i, sumy[i].Nazwa + ": " + sumy[i].Wartosc.ToString("n2"), 0, 0, 0, 0);
            // The pattern is passed as null, so the title never names a pattern for inflows and
            // outflows.
            PokazWydruk(parametry, walutaRozr, wszystkieWaluty, wiekowanieNaDzien, rodzajeRozrach, przeterminowane, wTerminie, ds, null, oknoRodzica);
        }

        /// <summary>
        /// Formats ranges as "from - to" joined by "; ", with an empty side for a missing bound.
        /// For example, ranges 1–30 and 31–open give "1 - 30; 31 - ", and a null or empty array
        /// gives "brak".
        /// </summary>
        private static string Opis(WiekowanieOdDo[] przedzialy)
        {
            if (przedzialy == null || przedzialy.Length == 0)
                return "brak";
            return string.Join("; ", przedzialy.Select(p => (p.WartoscOd.HasValue ? p.WartoscOd.ToString() : "") + " - " + (p.WartoscDo.HasValue ? p.WartoscDo.ToString() : "")));
        }

        private void Pokaz(DSWiekowanieRozrachunkow ds, IWin32Window oknoRodzica)
        {
            // The binding source points at the WIEKOWANIE table by name, so the report reads the
            // rows the controller filled in the shared data set.
            BindingSource bds = new BindingSource(ds, ds.WIEKOWANIE.TableName);
            // The table's current view sort is copied so that the printed rows follow the same
            // order as on screen.
            bds.Sort = ds.WIEKOWANIE.DefaultView.Sort;
            rptDetale.DataSource.Recordset = bds;
            // The window is disposed once PokazSlownik returns, while both report objects stay
            // owned by this class until Dispose.
            using (FrmWydruk wydruk = new FrmWydruk(oknoRodzica, upr, "NFK", CntrlWiekowanieRozrachunkow.SymbolFunkcjiWiekowania, rptRaportWyboru, null, null, null, rptDetale, null, bds, null, okres))
            {
                wydruk.PokazSlownik();
            }
        }

        public void Dispose()
        {
            rptRaportWyboru.Dispose();
            rptDetale.Dispose();
        }
    }
}
