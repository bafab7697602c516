/*
 * Prints overdue decisions of domestic debtors that have an active reminder, taking rows from an
 * already loaded DSDecyzjeWITD instead of running a query. Each qualifying row is turned into an
 * MDTDecyzjeWITD object to get its payment term after changes. That term and the reminder number
 * are then copied with the row into the print dataset. After that the flow matches the other
 * printouts: an empty result shows a toast, and otherwise a title row is added and the reports go
 * to the shared print form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Automaty;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD {
    public partial class FrmDecyzjeWITDWymTytKrajWydruk : Form {
        Uprawnienia upr;
        CntrlDecyzjeWITD cntrl;
        XOkresy okres;

        public FrmDecyzjeWITDWymTytKrajWydruk(Uprawnienia upr, CntrlDecyzjeWITD cntrl, XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
        }

        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien, DSDecyzjeWITD dsS) {
            DSDecyzjeWITDWymTytKrajWydruk ds = new DSDecyzjeWITDWymTytKrajWydruk();

            // A row is skipped when its debtor name equals the foreign-debtors literal, or when
            // DajAktywneUpomnienie returns null for its decision number.
            foreach (DSDecyzjeWITD.MDTDecyzjeWITDRow dr in dsS.MDTDecyzjeWITD.Rows) {
                if (dr.DluznikNazwa != "DŁUŻNICY ZAGRANICZNI") {
                    MDTUpomnieniaWITD u = MDTUpomnieniaWITD.DajAktywneUpomnienie(dr.NrDec);
                    if (u != null) {
                        MDTDecyzjeWITD m = MDTDecyzjeWITD.DataRow2MDTDecyzjeWITD(dr);
                        var m2 = m.TerminPlatnosciPoZmianach();
                        // The typed Add method needs a non-nullable DateTime, so a missing term is
                        // passed as DateTime.MinValue and SetTermZapNull then turns it into a
                        // database null; a term that really equals MinValue is cleared the same
                        // way.
                        DSDecyzjeWITDWymTytKrajWydruk.MDTDecyzjeWITDRow w = ds.MDTDecyzjeWITD.AddMDTDecyzjeWITDRow(dr.NrPorz, dr.NrDec, dr.DluznikNazwa,
                            dr.DoZaplaty, u.nrUpomnienia, dr.Uwagi, (DateTime)dr.DataWystawienia, m2 ?? DateTime.MinValue);
                        if ((m2 ?? DateTime.MinValue) == DateTime.MinValue)
                            w.SetTermZapNull();
                    }
                }
            }

            if (ds.MDTDecyzjeWITD.Rows.Count == 0) {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            // Here dataOd and dataDo only label the printout; the rows come from dsS, and naDzien
            // is not read.
            string RapWyboruOpisDetali = "Wydruk decyzji przeterminowanych – do tyt. wykonawczych - za okres od " + dataOd.ToShortDateString() + " do " + 
                dataDo.ToShortDateString();
            ds.RapWyboru.AddRapWyboruRow(RapWyboruOpisDetali);

            // Dane
            var bsz = new BindingSource(ds, "MDTDecyzjeWITD");
            rptDetale.DataSource.Recordset = bsz;
            rptTabelaNaglowkow.DataSource.Recordset = bsz;
            rptTabelaNumerow.DataSource.Recordset = bsz;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            // This call uses a longer FrmWydruk overload with extra null and true arguments, and
            // the form is shown only when Anuluj is false.
            using (Wydruki.Prezentacja.FrmWydruk f = new Wydruki.Prezentacja.FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-TYTKRAJWITD",
                rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, null, true, null, bsz, new Dictionary<string, string>(), okres, null))
                if (!f.Anuluj)
                    f.ShowDialog(this);
        }
    }
}
