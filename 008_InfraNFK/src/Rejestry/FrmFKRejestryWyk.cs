/*
 * Register list tab of the registers window. Wczytaj loads the period's registers into the shared
 * ds and binds the grid to its DefaultView, so the text filter applies directly to the view. Add,
 * change and delete delegate to the controller, converting the grid row to an entity. In search
 * mode, Wybrano hands the chosen register to the controller and closes the owning window with OK.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    /// <summary>
    /// Zakładka "Rejestry - wykaz" okna rejestrów: rejestry okresu (z filtrem kontrolera), dopisanie,
    /// zmiana i usunięcie rejestru, a w trybie szukania wybór rejestru (OK zamyka okno rejestrów)
    /// </summary>
    public class FrmFKRejestryWyk : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlRejestry cntrl;
        readonly DSRejestry ds;
        readonly FrmRejestry okno;
        readonly XOkresy okres;
        internal readonly CheckBox chkFiltr = new CheckBox { Name = "chkFiltr", Text = "Filtr:", AutoSize = true };
        internal readonly TextBox txtFiltr = new TextBox { Name = "txtFiltr", Width = 200 };

        public FrmFKRejestryWyk(Uprawnienia upr, CntrlRejestry cntrl, DSRejestry ds, FrmRejestry okno, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.ds = ds;
            this.okno = okno;
            this.okres = okres;
            // Embedded as a tab, this form leaves closing to the owning window.
            btnZamknij.Visible = false;
            przyciski.Controls.Add(chkFiltr);
            przyciski.Controls.Add(txtFiltr);
            chkFiltr.CheckedChanged += (s, e) => Filtruj();
            txtFiltr.TextChanged += (s, e) => { if (chkFiltr.Checked) Filtruj(); };
        }

        /// <summary>Tryb szukania: przycisk wyboru rejestru</summary>
        internal void ShowOK()
        {
            btnWybierz.Visible = true;
            // Enter in the owning window then triggers the pick.
            okno.AcceptButton = btnWybierz;
        }

        /// <summary>Wyłącza filtr rejestrów</summary>
        internal void UncheckFilter()
        {
            chkFiltr.Checked = false;
        }

        void Filtruj()
        {
            // Quotes are doubled and the LIKE wildcards are bracketed. '[' is handled first so
            // that brackets added later are not escaped again; for example, 50% becomes 50[%].
            string t = txtFiltr.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            // An unchecked box or empty text clears the filter; otherwise a row matches when its
            // symbol or its name contains the text.
            ds.FKRejestry.DefaultView.RowFilter = chkFiltr.Checked && t.Length > 0 ? "SyRejestru like '%" + t + "%' or NzRejestru like '%" + t + "%'" : "";
        }

        protected override void Wczytaj()
        {
            cntrl.GetDataWyk(ds);
            grid.DataSource = ds.FKRejestry.DefaultView;
        }

        protected override bool Dodaj()
        {
            return cntrl.Dopisz(this) != null;
        }

        protected override bool Zmien(DataRow r)
        {
            // A non-null entity from the controller means the save succeeded, and true tells the
            // base form to reload.
            return cntrl.Modyfikuj(FKRejestry.DataRow2FKRejestry(r), this) != null;
        }

        protected override void Usun(DataRow r)
        {
            cntrl.Usun(FKRejestry.DataRow2FKRejestry(r));
        }

        protected override void Wybrano()
        {
            cntrl.BtnOKClick(FKRejestry.DataRow2FKRejestry(wybrany));
            // Closing the owning window with OK ends the search after the controller has received
            // the choice.
            okno.DialogResult = DialogResult.OK;
        }
    }
}
