/*
 * Prints rows that the caller's dataset already holds. PokazRaport puts the title and a summary of
 * the active filters into the selection report. It then binds the detail report to the
 * XBialeKontaRaport table through a BindingSource and shows both in FrmWydruk as a modal dialog.
 * PokazWyborParametrow is called first and always agrees.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Wydruki.Prezentacja;

namespace Infra.NFK.BialeKontaBankowe
{
    /// <summary>
    /// Wydruk raportu sprawdzenia kont na białej liście (BLKB-01): tytuł i filtry w raporcie wyboru, wiersze tabeli
    /// XBialeKontaRaport (data, NIP, konto, wynik, data sprawdzenia, kontrahent). Najpierw PokazWyborParametrow, potem PokazRaport.
    /// </summary>
    public class RptBialeKonta
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;
        private readonly C1Report rptRaportWyboru = new C1Report { ReportName = "raportWyboru" };
        private readonly C1Report rptDetale = new C1Report { ReportName = "Biała lista kont bankowych" };
        private readonly BindingSource bds = new BindingSource();

        public RptBialeKonta(Uprawnienia upr, CntrlBialeKontaBankowe cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Raport nie ma parametrów do wyboru poza filtrami okna: zawsze do wydruku</summary>
        public bool PokazWyborParametrow(IWin32Window oknoRodzica)
        {
            return true;
        }

        public void PokazRaport(string sySlow, string syKth, string nip, string konto, DateTime? dataOd, DateTime? dataDo, string tytul,
            DSXBialeKontaRaport ds, IWin32Window oknoRodzica)
        {
            rptRaportWyboru.Fields.Add("lblTytul", tytul ?? "", 0, 0, 8000, 300);
            // Each empty filter gives null and is dropped before the join; for example, sySlow
            // "A", nip null and dataOd set give "słownik A, od " followed by the short date in the
            // current culture.
            string filtr = string.Join(", ", new[] {
                string.IsNullOrEmpty(sySlow) ? null : "słownik " + sySlow, string.IsNullOrEmpty(syKth) ? null : "kontrahent " + syKth,
                string.IsNullOrEmpty(nip) ? null : "NIP " + nip, string.IsNullOrEmpty(konto) ? null : "konto " + konto,
                dataOd.HasValue ? "od " + dataOd.Value.ToShortDateString() : null, dataDo.HasValue ? "do " + dataDo.Value.ToShortDateString() : null
            }.Where(f => f != null));
            // When no filter is set, the second line is not added and the selection report shows
            // only the title.
            if (filtr.Length > 0)
                rptRaportWyboru.Fields.Add("lblFiltr", "Filtr: " + filtr, 0, 300, 8000, 300);
            // DataMember names the table, so the report reads that table's current rows without
            // querying again.
            bds.DataSource = ds;
            bds.DataMember = ds.XBialeKontaRaport.TableName;
            rptDetale.DataSource.Recordset = bds;
            // The print window is disposed as soon as its dialog closes.
            using (FrmWydruk wydruk = new FrmWydruk(oknoRodzica, upr, "NFK", "BLKB-01", rptRaportWyboru, null, null, null, rptDetale, null, null, false, null,
                bds, null, okres))
            {
                wydruk.ShowDialog(oknoRodzica);
            }
        }
    }
}
