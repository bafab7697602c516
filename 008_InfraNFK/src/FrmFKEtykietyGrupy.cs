/*
 * Lists label groups, either all of them or only one type, and lets the user add, change or delete
 * a group, or pick one when the choose button is shown. Wczytaj fills ds through the controller
 * and moves the grid cursor to the group held in DaneWprowadzone. Dodaj and Zmien both go through
 * Edytuj, which runs the FrmFKEtykietyGrupyDM dialog and writes through the controller.
 * DaneWprowadzone is shared state: it picks the starting row, receives each saved group and, after
 * an OK close, holds the chosen row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik grup etykiet (wszystkich albo jednego typu: Generator PK, jego wskaźniki, CAS):
    /// przegląd, dopisanie, zmiana i usunięcie grupy; z dostępnym przyciskiem OK także wybór grupy
    /// </summary>
    public class FrmFKEtykietyGrupy : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKEtykietyGrupy cntrl;
        readonly XOkresy okres;
        readonly DSFKEtykietyGrupy ds = new DSFKEtykietyGrupy();

        public FrmFKEtykietyGrupy(Uprawnienia upr, CntrlFKEtykietyGrupy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Grupy etykiet";
            // Only an OK close with a row in wybrany replaces DaneWprowadzone; cancelling leaves
            // the value that was set before opening.
            FormClosed += (s, e) => { if (DialogResult == DialogResult.OK && wybrany != null) DaneWprowadzone = FKEtykietyGrupy.DataRow2FKEtykietyGrupy(wybrany); };
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>Typ grup na liście (null: wszystkie typy)</summary>
        public char? FiltrTypGrupy { get; set; }

        /// <summary>Czy okno służy do wyboru grupy (przycisk OK)</summary>
        public bool PrzyciskOKDostepny
        {
            get { return btnWybierz.Visible; }
            // Showing the choose button also makes it the AcceptButton for the Enter key, and
            // hiding it clears AcceptButton.
            set { btnWybierz.Visible = value; AcceptButton = value ? btnWybierz : null; }
        }

        /// <summary>Grupa zaznaczona przy otwarciu, a po OK grupa wybrana</summary>
        public FKEtykietyGrupy DaneWprowadzone { get; set; }

        protected override void Wczytaj()
        {
            cntrl.DajDane(ds, FiltrTypGrupy);
            grid.DataSource = ds.FKEtykietyGrupy;
            // Rows are matched by GrupaEtykiet; if several rows matched, the last one would end up
            // current.
            if (DaneWprowadzone != null)
                foreach (DataGridViewRow w in grid.Rows)
                    if ((string)w.Cells["GrupaEtykiet"].Value == DaneWprowadzone.grupaEtykiet)
                        grid.CurrentCell = w.Cells["GrupaEtykiet"];
        }

        protected override bool Dodaj()
        {
            return Edytuj(null);
        }

        protected override bool Zmien(DataRow r)
        {
            return Edytuj(FKEtykietyGrupy.DataRow2FKEtykietyGrupy(r));
        }

        protected override void Usun(DataRow r)
        {
            cntrl.UsunGrupe(FKEtykietyGrupy.DataRow2FKEtykietyGrupy(r));
        }

        bool Edytuj(FKEtykietyGrupy grupa)
        {
            using (FrmFKEtykietyGrupyDM dm = new FrmFKEtykietyGrupyDM(cntrl, grupa, FiltrTypGrupy))
            {
                // After a duplicate code or a failed write the dialog is shown again so the entry
                // can be corrected; Cancel ends the loop and Edytuj returns false.
                while (dm.ShowDialog(this) == DialogResult.OK)
                {
                    // For a change, Dane writes into the grupa object itself; for a new group it
                    // creates a new object.
                    FKEtykietyGrupy dane = dm.Dane(grupa);
                    try
                    {
                        if (grupa == null)
                        {
                            // The duplicate check runs only for new groups, because a changed
                            // group keeps its code.
                            if (cntrl.CzyIstnieje(dane.grupaEtykiet))
                            {
                                OknaDialogowe.WarningSzablon("Grupa " + dane.grupaEtykiet + " już istnieje", Text, this);
                                continue;
                            }
                            cntrl.DopiszGrupe(dane);
                        }
                        else
                            cntrl.ZmienGrupe(dane);
                        DaneWprowadzone = dane;
                        return true;
                    }
                    catch (Exception ex)
                    {
                        if (grupa == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                        else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    }
                }
            }
            return false;
        }
    }
}
