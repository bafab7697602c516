/*
 * Builds a print preview of every decision in an already loaded DSDecyzje except those under the
 * foreign-debtors name, with no reminder filter. PokazWydruk copies the rows into a
 * DSDecyzjeWymagalneKrajWydruk dataset and adds a one-row selection description. It then binds the
 * report components created by InitializeComponent and opens FrmWydruk modally.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using C1.Win.C1Report;
using Wydruki.Prezentacja;

namespace Infra.Mandaty.Decyzje
{
    public partial class FrmDecyzjeWymagalneKrajWydruk : Form
    {
        private Uprawnienia upr;
        private CntrlDecyzje cntrl;
        private XOkresy okres;

        public FrmDecyzjeWymagalneKrajWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }
        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien, DSDecyzje dsS)
        {
            
            DSDecyzjeWymagalneKrajWydruk ds = new DSDecyzjeWymagalneKrajWydruk();
            
            foreach (DSDecyzje.MDTDecyzjeRow decRow in dsS.MDTDecyzje.Rows)
            {
                // This must match the debtor name exactly; a different spelling or casing keeps
                // the row.
                if (decRow.DluznikNazwa != "DŁUŻNICY ZAGRANICZNI")
                {
                    MDTDecyzje mdtd = MDTDecyzje.DataRow2MDTDecyzje(decRow);
                    MDTDecyzje decyzja = mdtd;
                    DateTime termin = decyzja.TerminPlatnosciPoZmianach() ?? DateTime.MinValue;
                    // dataWystawienia is read with .Value, so a decision without an issue date
                    // throws InvalidOperationException and stops the whole print.
                    DSDecyzjeWymagalneKrajWydruk.MDTDecyzjeRow wydrukRow = ds.MDTDecyzje.AddMDTDecyzjeRow(decRow.NrPorz, decRow.NrDec, decRow.DluznikNazwa,
                                                                           decRow.DoZaplaty, mdtd.dataWystawienia.Value,
                                                                           termin);
                    // DateTime.MinValue marks a missing deadline after the ?? above, and here it
                    // is turned into a null column so the report prints no date.
                    if (termin == DateTime.MinValue) wydrukRow.SetTermZaplNull();

                }
            }

            // An empty result shows only an information toast; the reports stay unbound.
            if (ds.MDTDecyzje.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            string rap =    "Wydruk decyzji przeterminowanych – do upomnień - za okres od " + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString()
                ;
            ds.RapWyboru.AddRapWyboruRow(rap);
            
            // One BindingSource feeds all three table reports so they read the same rows, while
            // the header reads RapWyboru directly.
            BindingSource bsDecyzje = new BindingSource(ds, "MDTDecyzje");
            rptDetale.DataSource.Recordset = bsDecyzje;
            rptTabelaNaglowkow.DataSource.Recordset = bsDecyzje;
            rptTabelaNumerow.DataSource.Recordset = bsDecyzje;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;
            
            using (FrmWydruk wydr = new FrmWydruk (oknoRodzica, upr, "MDT", "MDT-DEC-WYMKRAJ",
                rptRapWyboru, null,  rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, bsDecyzje, new Dictionary<string,  string>(), okres))
            {
                // The dialog is skipped when FrmWydruk is already cancelled, and using disposes
                // the form in both cases.
                if (!wydr.Anuluj)
                    wydr.ShowDialog(this);
            }
            
        }
    }
}
