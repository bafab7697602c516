/*
 * Builds and shows the print preview of unpaid decisions for a date range. PokazWydruk fills a
 * fresh dataset for the range and stops with a notice when it has no decision rows. Otherwise it
 * adds one caption row, binds three reports to the decision rows and the caption report to its own
 * table, and hands all four to FrmWydruk, which is shown modally unless it reports cancellation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Report;

using Infra;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;
using Infra.Automaty;
using Wydruki.Prezentacja;
using Infra.Mandaty.Odsetki;

namespace Infra.Mandaty.DecyzjeW {
    public partial class FrmDecyzjeWNiezapOkresWydruk : Form {
        private Uprawnienia upr;
        private XOkresy okres;
        private CntrlDecyzjeW cntrl;
        
        public FrmDecyzjeWNiezapOkresWydruk(Uprawnienia upr, CntrlDecyzjeW cntrl, XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
        }


        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo) {
            DSFrmDecyzjeWOkresWydruk dsRaport = new DSFrmDecyzjeWOkresWydruk();

            MDTDecyzjeW.DajWszystkoFrmMDTDecyzjeNiezapOkresWydruk(dsRaport, dataOd, dataDo);
            CntrlOdsetki cntrlOdsetki = new CntrlOdsetki(upr, okres);

            // An empty result returns before any report is bound, so no preview window is created.
            if (dsRaport.MDTDecyzjeW.Rows.Count == 0) {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }
            // The dates are formatted with the current culture's short date pattern.
            string txt = "Decyzje niezapłacone za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
            dsRaport.RapWyboru.AddRapWyboruRow(txt);
            
            // The three reports share one BindingSource, so they read the same decision rows.
            BindingSource bsRap = new BindingSource(dsRaport, "MDTDecyzjeW");

            rptDetale.DataSource.Recordset = bsRap;
            rptTabelaNaglowkow.DataSource.Recordset = bsRap;
            rptTabelaNumerow.DataSource.Recordset = bsRap;
            rptRapWyboru.DataSource.Recordset = dsRaport.RapWyboru;
            using (FrmWydruk f = new FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-NIEZOKRESW"
                                                            , rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale
                                                            , null, null, true, null, bsRap, new Dictionary<string, string>()
                                                            , okres, new string[0])) {
                // The preview form is disposed when the using block ends, whether or not it was
                // shown.
                if (!f.Anuluj) {
                    f.ShowDialog(this);
                }
            }

        }
    }
}
