/*
 * Prints the list that the DajPrzeterminowaneZagrWydruk query returns for the date range and the
 * naDzien day. The flow is the same as in the monthly printout: fill a new typed dataset, stop
 * with a toast if it is empty, add a one-row title, bind the four designer reports and show them
 * through the shared print form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD {
    public partial class FrmDecyzjeWITDWymagalneZagrWydruk : Form {
        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;

        public FrmDecyzjeWITDWymagalneZagrWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
        }

        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien) {
            DSDecyzjeWITDWymagalneZagrWydruk ds = new DSDecyzjeWITDWymagalneZagrWydruk();
            // All three dates filter the query, but only dataOd and dataDo appear in the title
            // text.
            MDTDecyzjeWITD.DajPrzeterminowaneZagrWydruk(ds, dataOd, dataDo, naDzien);

            // Returning here happens before any report is bound, so no print form is created for
            // an empty result.
            if (ds.MDTDecyzjeWITD.Rows.Count == 0) {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            string RapWyboruOpisDetali = "Wydruk decyzji wymagalnych zagranicznych – przekaz kaucji - za okres od " + dataOd.ToShortDateString() + " do " + 
                dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(RapWyboruOpisDetali);

            // Dane
            var bsz = new BindingSource(ds, "MDTDecyzjeWITD");
            rptDetale.DataSource.Recordset = bsz;
            rptTabelaNaglowkow.DataSource.Recordset = bsz;
            rptTabelaNumerow.DataSource.Recordset = bsz;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            // The print form is disposed when the using block ends, and it is shown modally only
            // when its Anuluj flag is false.
            using (Wydruki.Prezentacja.FrmWydruk f = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-WYMZAGRWITD",
                rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, bsz, new Dictionary<string, string>(), okres))
                if (!f.Anuluj)
                    f.ShowDialog(this);
        }
    }
}
