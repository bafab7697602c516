/*
 * Asks the user for a date range, loads the matching changes into a dataset and opens a print
 * preview made from four report definitions. The constructor stores the permissions and period,
 * which are later passed to the preview form. PokazWydruk relies on InitializeComponent having
 * already loaded the report definitions.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using C1.Win.C1Report;

using Infra.Automaty;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.Czynsze
{
    public partial class FrmCZLokaleWydrukZmiany : Form
    {
        Bezpieczenstwo.Uprawnienia upr;
        CntrlCZLokale cntrl;
        XOkresy okres;
        public FrmCZLokaleWydrukZmiany(Bezpieczenstwo.Uprawnienia upr, CntrlCZLokale cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }
        public void PokazWydruk(IWin32Window oknoRodzica)
        {
            DSCZLokaleWydrukZmiany dsCZLokaleWydrukZmiany = new DSCZLokaleWydrukZmiany();
            DateTime datOd;
            DateTime datDo;
            using (FrmCZLokaleWydrukZmianyWybor frmCZLokaleWydrukZmianyWybor = new FrmCZLokaleWydrukZmianyWybor())
            {
                // If the dialog is closed without OK, the method returns before any data is
                // loaded.
                if (frmCZLokaleWydrukZmianyWybor.ShowDialog(oknoRodzica) != DialogResult.OK)
                {
                    return;
                }
                datOd = frmCZLokaleWydrukZmianyWybor.DaneWprowadzoneDataOd;
                datDo = frmCZLokaleWydrukZmianyWybor.DaneWprowadzoneDataDo;
            }
            CZLokale.DajDaneWydrukZmiany(dsCZLokaleWydrukZmiany, datOd, datDo);
            // When no rows are found, a notice is shown instead of opening an empty preview.
            if (dsCZLokaleWydrukZmiany.CZLokaleZmiany.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }
            // All four reports get this one BindingSource, so they read the same rows.
            BindingSource bs = new BindingSource(dsCZLokaleWydrukZmiany, "CZLokale");
            rptDetale.DataSource.Recordset = bs;
            rptRapWyboru.DataSource.Recordset = bs;
            rptTabelaNaglowkow.DataSource.Recordset = bs;
            rptTabelaNumerow.DataSource.Recordset = bs;
            using (Wydruki.Prezentacja.FrmWydruk frmWydruk
                = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "CZM", "CZ-EL-001",
                    rptRapWyboru, null, rptTabelaNaglowkow,
                    rptTabelaNumerow, rptDetale, null, null, false,
                    null, bs, new Dictionary<string, string>(), this.okres))
            {
                // The preview opens only if the print form has not set Anuluj while it was being
                // built.
                if (!frmWydruk.Anuluj)
                {
                    frmWydruk.ShowDialog(oknoRodzica);
                }
            }

        }
    }
}
