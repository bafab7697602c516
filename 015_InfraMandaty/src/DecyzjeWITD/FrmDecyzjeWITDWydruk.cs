/*
 * Prints a monthly list of decisions. A query fills a new typed dataset for the date range, and an
 * empty result ends with an informational toast. Otherwise a one-row title table is added and both
 * tables are bound to the four reports set up in the designer, which are then passed to the shared
 * print form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD {
    public partial class FrmDecyzjeWITDWydruk : Form {
        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;

        public FrmDecyzjeWITDWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
        }

        /// <summary>
        /// The title uses only the month and year of dataOd, without zero padding, so month 3
        /// prints as "3"; dataDo affects only the query.
        /// </summary>
        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo) {
            DSFrmDecyzjeWITDWydruk ds = new DSFrmDecyzjeWITDWydruk();
            MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeWydruk(ds, dataOd, dataDo);

            if (ds.MDTDecyzjeWITD.Rows.Count == 0) {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            string RapWyboruOpisDetali = "Decyzje za miesiąc " + dataOd.Month.ToString() + "/" + dataOd.Year.ToString();
            ds.RapWyboru.AddRapWyboruRow(RapWyboruOpisDetali);


            // Dane
            var bsz = new BindingSource(ds, "MDTDecyzjeWITD");
            // One BindingSource feeds all three row-based reports so they read the same rows,
            // while the title report reads the RapWyboru table directly.
            rptDetale.DataSource.Recordset = bsz;
            rptTabelaNaglowkow.DataSource.Recordset = bsz;
            rptTabelaNumerow.DataSource.Recordset = bsz;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            // The print form is disposed when the using block ends, and it is shown modally only
            // if its Anuluj flag is false after construction.
            using (Wydruki.Prezentacja.FrmWydruk f = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-MIESIACWITD",
                rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, bsz, new Dictionary<string, string>(), okres))
                if (!f.Anuluj)
                    f.ShowDialog(this);
        }
    }
}
