/*
 * Shows a printout of decisions in a date range, filled by a loader specific to this list into the
 * dataset type the appeals printout uses. An empty result gives only a toast. Otherwise the range
 * text becomes the single RapWyboru row, the detail, header and number reports share one
 * BindingSource over the decision table, and the preview form gets all four reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.XInfra;
using Infra.Bezpieczenstwo;
using Excel = C1.C1Excel;
using Infra.Formy;

namespace Infra.Mandaty.DecyzjeWITD
{
    public partial class FrmDecyzjeWITDSkargiOkresWydruk : Form
    {
        /// <summary>
        /// Report identifier sent to the preview form together with "MDT".
        /// </summary>
        const string Id = "MDT-DEC-SKARGIOKRESWITD";


        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;
        public FrmDecyzjeWITDSkargiOkresWydruk(Uprawnienia upr,  CntrlDecyzjeWITD cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

        }



        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
        {
            DSFrmDecyzjeWITDOdwOkresWydruk ds = new DSFrmDecyzjeWITDOdwOkresWydruk();
            MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeSkargiOkresWydruk(ds, dataOd, dataDo);

            // Returning here leaves the title table empty and the reports unbound.
            if (ds.MDTDecyzjeWITD.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja(@"Brak danych według zadanych parametrów","");
                return;
            }
           
            
            string s = "Decyzje niewymagalne (skargi) za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(s);


            BindingSource bindingDetale = new BindingSource(ds, ds.MDTDecyzjeWITD.TableName);

            rptDetale.DataSource.Recordset = bindingDetale;
            rptTabelaNaglowkow.DataSource.Recordset = bindingDetale;
            rptTabelaNumerow.DataSource.Recordset = bindingDetale;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            using (Wydruki.Prezentacja.FrmWydruk fwyd = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", Id,
                    rptRapWyboru,
                    null, 
                    rptTabelaNaglowkow,
                    rptTabelaNumerow,
                    rptDetale,
                    null,
                    null, true, null, bindingDetale, new Dictionary<string, string>(), this.okres))
            {
                // The preview opens modally only when Anuluj is false after construction, and it
                // is disposed when the using block ends.
                if (!fwyd.Anuluj)
                {
                    fwyd.ShowDialog(this);
                }
            }
            
        }
    }
}
