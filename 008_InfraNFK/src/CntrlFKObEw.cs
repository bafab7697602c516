/*
 * Creates the accounting-object controller for a period and opens its windows. The tabbed window
 * is used for browsing or for picking one object. The plain list FrmFKObEw is used for picking by
 * category; it reloads through FKObEw.DajWszystko using the categories set just before the search
 * starts.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Obiekty ewidencyjne FK okresu (słowniki analityk kont)</summary>
    public partial class CntrlFKObEw
    {
        readonly Uprawnienia upr;
        readonly XOkresy okres;

        public CntrlFKObEw(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKObEw DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKObEw(upr, okres);
        }

        /// <summary>Wykaz obiektów ewidencyjnych okresu</summary>
        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            // UtworzOkno records the window in the controller, so the tab buttons can answer it
            // through BtnOKClick.
            Form f = UtworzOkno();
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        /// <summary>Wybór obiektu ewidencyjnego okresu (bieżący - zaznaczony na starcie); null, gdy nie wybrano</summary>
        public FKObEw Szukaj(IWin32Window oknoRodzica, FKObEw biezacy)
        {
            using (FrmFKObEwZakladki f = UtworzOkno())
            {
                // The current object is preselected on the list tab before the dialog opens.
                // Wybrany is filled later by BtnOKClick.
                f.wykaz.ShowOk(biezacy);
                return f.ShowDialog(oknoRodzica) == DialogResult.OK ? f.Wybrany : null;
            }
        }

        /// <summary>Wybór obiektu ewidencyjnego okresu ze słowników podanych kategorii (XNagObEw.Kategoria)</summary>
        public FKObEw Szukaj(IWin32Window oknoRodzica, string[] kategorie, bool tylkoKategorie = true)
        {
            // The categories go to the list window, where null means all categories.
            using (FrmFKObEw f = new FrmFKObEw(okres))
                return f.Szukaj(oknoRodzica, kategorie, null);
        }
    }

    /// <summary>Wykaz obiektów ewidencyjnych okresu z nazwami</summary>
    public class FrmFKObEw : FrmSlownikNFK
    {
        readonly XOkresy okres;
        readonly DataSet ds = new DataSet();

        public FrmFKObEw(XOkresy okres)
        {
            this.okres = okres;
            Text = "Obiekty ewidencyjne FK";
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        string[] kategorie;

        protected override void Wczytaj()
        {
            // Clearing the existing table keeps reloads from doubling the rows.
            if (ds.Tables.Contains("FKObEw")) ds.Tables["FKObEw"].Clear();
            FKObEw.DajWszystko(ds, okres, kategorie);
            grid.DataSource = ds.Tables["FKObEw"];
        }

        /// <summary>Pokazuje wykaz w trybie szukania (obiekty słowników podanych kategorii, null - wszystkie)</summary>
        internal FKObEw Szukaj(IWin32Window oknoRodzica, string[] kategorie, string sySlow)
        {
            // Stored before SzukajWiersza, so the next Wczytaj filters by these categories.
            this.kategorie = kategorie;
            // Selection waits for Shown, when the grid holds rows. The last row whose SySlow
            // matches becomes the current one.
            if (sySlow != null)
                Shown += (s, e) =>
                {
                    foreach (DataGridViewRow r in grid.Rows)
                        if (r.Cells["SySlow"].Value.ToString() == sySlow) grid.CurrentCell = r.Cells["SySlow"];
                };
            DataRow w = SzukajWiersza(oknoRodzica);
            // A cancelled search returns null.
            return w == null ? null : FKObEw.DataRow2FKObEw(w);
        }
    }
}
