/*
 * Prints overdue decisions of domestic debtors taken from an already loaded DSDecyzjeWITD,
 * following the reminder-based printout but with no reminder check. Every row except those of the
 * foreign-debtors entry is converted to an MDTDecyzjeWITD object. Its changed payment term and
 * issue date are copied into the print dataset. An empty result shows a toast; otherwise a title
 * row is added and the reports open in the shared print form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD {
    public partial class FrmDecyzjeWITDWymagalneKrajWydruk : Form {
        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;

        public FrmDecyzjeWITDWymagalneKrajWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
        }

        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien, DSDecyzjeWITD dsS) {
            DSDecyzjeWITDWymagalneKrajWydruk ds = new DSDecyzjeWITDWymagalneKrajWydruk();

            foreach (DSDecyzjeWITD.MDTDecyzjeWITDRow dr in dsS.MDTDecyzjeWITD.Rows) {
                if (dr.DluznikNazwa != "DŁUŻNICY ZAGRANICZNI") {
                    // The issue date written below comes from the converted object, not from the
                    // source row.
                    MDTDecyzjeWITD m = MDTDecyzjeWITD.DataRow2MDTDecyzjeWITD(dr);
                    var m2 = m.TerminPlatnosciPoZmianach();

                    // A missing term goes in as DateTime.MinValue because the Add method needs a
                    // non-nullable DateTime, and SetTermZaplNull then clears it to a database
                    // null.
                    DSDecyzjeWITDWymagalneKrajWydruk.MDTDecyzjeWITDRow w = ds.MDTDecyzjeWITD.AddMDTDecyzjeWITDRow(dr.NrPorz, dr.NrDec, dr.DluznikNazwa,
                        dr.DoZaplaty, (DateTime)m.dataWystawienia, m2 ?? DateTime.MinValue);
                    if ((m2 ?? DateTime.MinValue) == DateTime.MinValue)
                        w.SetTermZaplNull();
                }
            }

            if (ds.MDTDecyzjeWITD.Rows.Count == 0) {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            // The date range only labels the printout, because the rows were already chosen in
            // dsS; naDzien is not read.
            string RapWyboruOpisDetali = "Wydruk decyzji przeterminowanych – do upomnień - za okres od " + dataOd.ToShortDateString() + " do " +
                dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(RapWyboruOpisDetali);

            // Dane
            var bsz = new BindingSource(ds, "MDTDecyzjeWITD");
            rptDetale.DataSource.Recordset = bsz;
            rptTabelaNaglowkow.DataSource.Recordset = bsz;
            rptTabelaNumerow.DataSource.Recordset = bsz;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            using (Wydruki.Prezentacja.FrmWydruk f = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-WYMKRAJWITD",
                rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, bsz, new Dictionary<string, string>(), okres))
                if (!f.Anuluj)
                    f.ShowDialog(this);
        }
    }
}
