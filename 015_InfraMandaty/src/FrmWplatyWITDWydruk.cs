/*
 * Builds and shows a printout of the payments for one decision. PokazWydruk loads the payment rows
 * into a typed dataset and picks the amount, number and date to print, using the GITD and court
 * overrides when their flags are set. It stamps these values on every row, adds one header row,
 * binds the four reports and opens FrmWydruk as a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Wydruki.Prezentacja;
using System.Diagnostics.CodeAnalysis;

namespace Infra.Mandaty {
    public partial class FrmWplatyWITDWydruk : Form {
        private Uprawnienia upr;
        private CntrlMDTWplatyWITD cntrl;
        private MDTDecyzjeWITD decyzja;
        private XOkresy okres;

        public FrmWplatyWITDWydruk(Uprawnienia upr, CntrlMDTWplatyWITD cntrl, MDTDecyzjeWITD decyzja, XOkresy okres) {
            InitializeComponent();

            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.decyzja = decyzja;
        }

        public void PokazWydruk(IWin32Window oknoRodzica) {
            // Pobranie odpowiednich danych
            var dsPobrane = new DSFrmWplatyWITDWydruk();
            // The dataset is passed to be filled for this decision; the loop below updates only
            // the rows placed in its MDTWplatyWITD table.
            MDTWplatyWITD.DajWszystkoWydruk(decyzja, dsPobrane);
            decimal kwotaDecyzji = decyzja.kwotaDecyzji.Value;
            DateTime dataDec = decyzja.dataWystawienia.Value;
            string nrDec = decyzja.nrDec;
            string wierszRap = "Decyzja numer: " + decyzja.nrDec;

            // The GITD amount and date replace the originals, but the number changes only when
            // nrDecGITD is non-empty.
            if (decyzja.wskGITD.Value && decyzja.kwotaGITD.HasValue) {
                kwotaDecyzji = decyzja.kwotaGITD.Value;
                if (decyzja.nrDecGITD!="") {
                    nrDec = decyzja.nrDecGITD;
                    wierszRap = "Decyzja GITD numer: " + decyzja.nrDecGITD + " uchylająca decyzję numer: " + decyzja.nrDec;
                }
                dataDec = decyzja.dataRozstGITD.Value;
            }

            // The court amount is applied last, so it wins. For example, 500 original, 300 GITD
            // and 200 court prints 200, with the GITD number and date.
            if (decyzja.wskSad.Value && decyzja.kwotaSad.HasValue) {
                kwotaDecyzji = decyzja.kwotaSad.Value;
            }

            var decMDTWplatyWITDRows = dsPobrane.MDTWplatyWITD.Rows;
            foreach (DSFrmWplatyWITDWydruk.MDTWplatyWITDRow row in decMDTWplatyWITDRows) {
                // DataDec always holds the original issue date, while DrukDataDec holds the
                // printed date.
                row.DataDec = decyzja.dataWystawienia.Value;
                row.DrukDataDec = dataDec;
                row.DrukNrDec = nrDec;
                row.KwotaDec = kwotaDecyzji;
            }
            dsPobrane.RapWyboru.AddRapWyboruRow(wierszRap);

            // The three detail reports share one BindingSource, so they walk the same rows.
            // RapWyboru is bound to its own table.
            BindingSource bsPobrane = new BindingSource(dsPobrane, "MDTWplatyWITD");
            rptDetale.DataSource.Recordset = bsPobrane;
            rptTabelaNaglowkow.DataSource.Recordset = bsPobrane;
            rptTabelaNumerow.DataSource.Recordset = bsPobrane;
            rptRapWyboru.DataSource.Recordset = dsPobrane.RapWyboru;

            // Wyświetlenie wydruku.
            using (FrmWydruk frm = new FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-WPLATYWITD",
                  rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null,
                  bsPobrane, new Dictionary<string, string>(), okres, new string[0])) {
                // If FrmWydruk sets Anuluj, the dialog is never shown, and the form is still
                // disposed by the using block.
                if (!frm.Anuluj) {
                    frm.ShowDialog(this);
                }
            }
        }
    }
}
