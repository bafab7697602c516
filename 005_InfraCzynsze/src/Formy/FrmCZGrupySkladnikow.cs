/*
 * Lists component groups in the base dictionary grid, next to a list box showing the components of
 * the current group. The list box is refilled whenever the grid selection changes, and again after
 * the Składniki button hands the current group to the controller and runs its assignment step.
 * Wczytaj fills the data set through the controller. When the controller carries a group type, it
 * narrows the view to that type and, if a group symbol is also set, to that one group.
 */
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Słownik grup składników: lista grup (tylko typ i grupa kontrolera, gdy je podano) z dopisywaniem, zmianą
    /// i usuwaniem; obok składniki bieżącej grupy; przycisk Składniki przydziela składniki grupie.
    /// </summary>
    public class FrmCZGrupySkladnikow : FrmCZSlownik
    {
        private CntrlCZGrupySkladnikow cntrl;
        private DSCZGrupySkladnikow ds = new DSCZGrupySkladnikow();
        private ListBox lstSkladniki = new ListBox { Name = "lstSkladniki", Dock = DockStyle.Right, Width = 240 };
        private Button btnSkladniki = new Button { Name = "btnSkladniki", Text = "&Składniki" };

        public FrmCZGrupySkladnikow(Uprawnienia upr, CntrlCZGrupySkladnikow cntrl, XOkresy okres)
            : base("Czynsze - grupy składników", upr, okres)
        {
            this.cntrl = cntrl;
            Controls.Add(lstSkladniki);
            lstSkladniki.BringToFront();
            // WinForms docks controls starting from the back of the z-order. Bringing the grid to
            // the front last lets the fill-docked grid take only the space the right-docked list
            // box leaves.
            grid.BringToFront();
            przyciski.Controls.Add(btnSkladniki);
            grid.SelectionChanged += (s, e) => PokazSkladniki();
            btnSkladniki.Click += (s, e) =>
            {
                DataRow r = Biezacy;
                if (r == null) return;
                // The controller reads the group from its czGrupySkladnikow field, so this must be
                // set before Skladniki is called.
                cntrl.czGrupySkladnikow = CZGrupySkladnikow.DataRow2CZGrupySkladnikow(r);
                cntrl.Skladniki(this);
                PokazSkladniki();
            };
        }

        void PokazSkladniki()
        {
            lstSkladniki.Items.Clear();
            DataRow r = Biezacy;
            ArrayList lista = r == null ? null : cntrl.DajSkladniki((DSCZGrupySkladnikow.CZGrupySkladnikowRow)r);
            if (lista != null)
                lstSkladniki.Items.AddRange(lista.ToArray());
        }

        protected override DataTable Wczytaj()
        {
            cntrl.DajDane(ds);
            // Apostrophes are doubled so that a value containing one stays a literal in the
            // RowFilter expression. For example, type K and group A give TypGrupy = 'K' and
            // GrupaSkladnikow = 'A'.
            if (!string.IsNullOrWhiteSpace(cntrl.typGrupy))
                ds.CZGrupySkladnikow.DefaultView.RowFilter = "TypGrupy = '" + cntrl.typGrupy.Replace("'", "''") + "'"
                    + (string.IsNullOrWhiteSpace(cntrl.grupaSkladnikow) ? "" : " and GrupaSkladnikow = '" + cntrl.grupaSkladnikow.Replace("'", "''") + "'");
            return ds.CZGrupySkladnikow;
        }

        protected override bool Dopisz()
        {
            CZGrupySkladnikow nowa = cntrl.Dodaj(this);
            if (nowa == null) return false;
            // The char type is turned into a string so that the key can equal a text column value
            // when CzyKlucz compares the parts with Equals.
            kluczPoOdswiezeniu = new object[] { nowa.typGrupy.ToString(), nowa.grupaSkladnikow };
            return true;
        }

        protected override bool Zmien(DataRow r) { return cntrl.Modyfikuj(CZGrupySkladnikow.DataRow2CZGrupySkladnikow(r), this) != null; }

        protected override void Usun(DataRow r) { CZGrupySkladnikow.DataRow2CZGrupySkladnikow(r).Usun(); }
    }
}
