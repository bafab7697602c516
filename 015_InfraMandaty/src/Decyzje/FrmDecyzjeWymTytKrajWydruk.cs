/*
 * Builds a print preview of decisions that have an active reminder, taken from an already loaded
 * DSDecyzje. PokazWydruk copies the qualifying rows into a DSDecyzjeWymTytKrajWydruk dataset and
 * adds a one-row selection description. It then binds the four report components created by
 * InitializeComponent and passes them to FrmWydruk, shown as a modal dialog.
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
    public partial class FrmDecyzjeWymTytKrajWydruk : Form
    {
        private Uprawnienia upr;
        private CntrlDecyzje cntrl;
        private XOkresy okres;

        public FrmDecyzjeWymTytKrajWydruk(Uprawnienia upr, CntrlDecyzje cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

        }
        public void PokazWydruk(IWin32Window oknoRodzica, DateTime dataOd, DateTime dataDo, DateTime naDzien, DSDecyzje dsS)
        {
            DSDecyzjeWymTytKrajWydruk ds = new DSDecyzjeWymTytKrajWydruk();

            foreach (DSDecyzje.MDTDecyzjeRow rowDecyzje in dsS.MDTDecyzje.Rows)
            {
                // Only rows whose debtor name matches this text exactly are skipped; other
                // spellings or casing still pass.
                if (rowDecyzje.DluznikNazwa != "DŁUŻNICY ZAGRANICZNI")
                {
                    MDTUpomnienia up = MDTUpomnienia.DajAktywneUpomnienie(rowDecyzje.NrDec);
                    // A decision is printed only when DajAktywneUpomnienie returns a reminder,
                    // whose number fills the reminder column.
                    if (up != null)
                    {
                        MDTDecyzje decyzja = MDTDecyzje.DataRow2MDTDecyzje(rowDecyzje);
                        // A missing deadline becomes DateTime.MinValue so the typed Add method can
                        // take it; the check below then sets the column to null.
                        DateTime termin = decyzja.TerminPlatnosciPoZmianach() ?? DateTime.MinValue;
                        DSDecyzjeWymTytKrajWydruk.MDTDecyzjeRow wydrukRow = ds.MDTDecyzje.AddMDTDecyzjeRow(rowDecyzje.NrPorz, rowDecyzje.NrDec, rowDecyzje.DluznikNazwa,
                                           rowDecyzje.DoZaplaty, up.nrUpomnienia, rowDecyzje.Uwagi, rowDecyzje.DataWystawienia,
                                           termin);
                        if (termin == DateTime.MinValue) wydrukRow.SetTermZapNull();
                    }
                }
            }

            // When no row qualifies, nothing is bound or shown and the user only gets an
            // information toast.
            if (ds.MDTDecyzje.Rows.Count == 0)
            {
                InfraToastNotifier.Informacja("Brak danych według zadanych parametrów", "");
                return;
            }

            string rap = "Wydruk decyzji przeterminowanych – do tyt. wykonawczych - za okres od "
                            + dataOd.ToShortDateString() + " do " + dataDo.ToShortDateString()
                ;
            ds.RapWyboru.AddRapWyboruRow(rap);

            // The three table reports share one BindingSource so they read the same rows.
            BindingSource bsDecyzje = new BindingSource(ds, "MDTDecyzje");
            rptDetale.DataSource.Recordset = bsDecyzje;
            rptTabelaNaglowkow.DataSource.Recordset = bsDecyzje;
            rptTabelaNumerow.DataSource.Recordset = bsDecyzje;
            rptRapWyboru.DataSource.Recordset = ds.RapWyboru;

            using (FrmWydruk wydr = new FrmWydruk(oknoRodzica, upr, "MDT", "MDT-DEC-TYTKRAJ",
                                                rptRapWyboru, null, rptTabelaNaglowkow, rptTabelaNumerow, rptDetale, null, null, true, null, bsDecyzje, new Dictionary<string,  string>(), okres, null))
            {
                // If FrmWydruk reports Anuluj after construction, no dialog appears; the using
                // block disposes it either way.
                if (!wydr.Anuluj)
                    wydr.ShowDialog(this);
            }

        }
    }
}
