/*
 * Prints the decisions that a loader picks for a date range. The decisions are loaded into a typed
 * dataset. If no rows come back, a toast is shown and nothing is printed. Otherwise one text row
 * describing the range is added, three designer-built reports are bound to the decision rows and a
 * fourth to that text row, and all four go to the shared preview form. The constructor must run
 * before PokazWydruk, because it loads the report definitions and stores the permissions and
 * period that the preview needs.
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
    public partial class FrmDecyzjeWITDNiedostarczoneWydruk : Form
    {
        /// <summary>
        /// Identifier handed to the preview form together with the "MDT" module code.
        /// </summary>
        const string Id = "MDT-DEC-NIEDOKRESWITD";


        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;
        public FrmDecyzjeWITDNiedostarczoneWydruk(Uprawnienia upr,  CntrlDecyzjeWITD cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

        }



        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo)
        {
            DSFrmDecyzjeWITDOkresWydruk ds = new DSFrmDecyzjeWITDOkresWydruk();
            MDTDecyzjeWITD.DajWszystkoFrmMDTDecyzjeNiedostarczoneWydruk(ds, dataOd, dataDo);

            // This check comes before any text row is added or any report is bound, so an empty
            // range exits with nothing changed.
            if (ds.MDTDecyzjeWITD.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja(@"Brak danych według zadanych parametrów","");
                return;
            }
           
            
            string s = "Decyzje za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(s);


            BindingSource bindingDetale = new BindingSource(ds, ds.MDTDecyzjeWITD.TableName);

            rptDetale.DataSource.Recordset = bindingDetale;
            rptTabelaNaglowkow.DataSource.Recordset = bindingDetale;
            rptTabelaNumerow.DataSource.Recordset = bindingDetale;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            // The preview is shown only if its Anuluj flag is still false once it has been
            // constructed. The using block disposes it after the modal dialog closes.
            using (Wydruki.Prezentacja.FrmWydruk fwyd = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", Id,
                    rptRapWyboru,
                    null, 
                    rptTabelaNaglowkow,
                    rptTabelaNumerow,
                    rptDetale,
                    null,
                    null, true, null, bindingDetale, new Dictionary<string, string>(), this.okres))
            {
                if (!fwyd.Anuluj)
                {
                    fwyd.ShowDialog(this);
                }
            }
            
        }
    }
}
