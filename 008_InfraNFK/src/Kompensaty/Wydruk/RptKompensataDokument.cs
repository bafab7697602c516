/*
 * Prints the compensation document of one voucher. PokazWydruk loads the print data for the
 * voucher from the controller. It then puts a title into the header report, plus one name line and
 * one sums line per contractor. The detail report is bound to the Dekrety table, sorted through a
 * BindingSource, and both reports are shown in the print window, which is disposed once
 * PokazSlownik returns.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.Kompensaty.Wydruk
{
    /// <summary>
    /// Wydruk dokumentu kompensaty dowodu: nagłówek (dowód, data, kontrahenci z sumami należności Wn i zobowiązań Ma
    /// w PLN i walutach) i wiersze dokumentów rozliczonych kompensatą (DSKompensataWydruk.Dekrety), w oknie wydruku.
    /// </summary>
    public class RptKompensataDokument
    {
        private readonly Uprawnienia upr;
        private readonly CntrlKompensaty cntrl;
        private readonly XOkresy okres;
        /// <summary>
        /// The header report gets only the fields added at run time in PokazWydruk, while rptDetale
        /// gets the sorted detail rows.
        /// </summary>
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "Dokument kompensaty" };
        private readonly C1Report rptDetale = new C1Report { ReportName = "Dokument kompensaty" };

        public RptKompensataDokument(Uprawnienia upr, CntrlKompensaty cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public void PokazWydruk(KompensataDokumentWarunki warunki, IWin32Window oknoRodzica)
        {
            DSKompensataWydruk ds = cntrl.DajDaneDoWydruku(warunki.Dowod);

            rptRaportWyboru.Fields.Add("lblTytul", "Kompensata nr " + warunki.Dowod.DowodNr + " z dnia " + warunki.DataDokumentu.ToShortDateString(), 0, 0, 0, 0);
            // i numbers the fields per contractor. The first contractor gives lblKontrahent0 and
            // lblSumy0, and the second gives lblKontrahent1 and lblSumy1.
            int i = 0;
            foreach (DSKompensataWydruk.KontrahentRow kth in ds.Kontrahent)
            {
                // A null name adds nothing. A null or empty address adds no ", " separator.
                rptRaportWyboru.Fields.Add("lblKontrahent" + i, "Kontrahent " + kth.SyKth + " " + (kth.IsNazwaKthNull() ? "" : kth.NazwaKth)
                    + (kth.IsAdresKthNull() || kth.AdresKth == "" ? "" : ", " + kth.AdresKth), 0, 0, 0, 0);
                rptRaportWyboru.Fields.Add("lblSumy" + i, "Należności (Wn): " + Jednowierszowo(kth.IsOpisSumaKwotaWNZWalutaNull() ? "" : kth.OpisSumaKwotaWNZWaluta)
                    + "; zobowiązania (Ma): " + Jednowierszowo(kth.IsOpisSumaKwotaMAZWalutaNull() ? "" : kth.OpisSumaKwotaMAZWaluta), 0, 0, 0, 0);
                i++;
            }

            BindingSource bds = new BindingSource(ds, ds.Dekrety.TableName);
            // Rows are ordered by dictionary symbol, then contractor symbol, then Lp.
            bds.Sort = ds.Dekrety.SySlowKthColumn.ColumnName + ", " + ds.Dekrety.SyKthColumn.ColumnName + ", " + ds.Dekrety.LpColumn.ColumnName;
            rptDetale.DataSource.Recordset = bds;

            // The same BindingSource that feeds the detail report is also handed to the window.
            using (FrmWydruk wydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "FK-KOMPENSATA-01", rptRaportWyboru, null, null, null, rptDetale, null, bds, null, okres))
            {
                wydruk.PokazSlownik();
            }
        }

        private static string Jednowierszowo(string tekst)
        {
            // Each line is trimmed and empty lines are dropped, so a two-line text "10,00 PLN" and
            // " 5,00 EUR" gives "10,00 PLN, 5,00 EUR". An empty text gives an empty string.
            return string.Join(", ", tekst.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()));
        }
    }
}
