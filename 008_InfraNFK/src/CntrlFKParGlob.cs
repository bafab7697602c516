/*
 * Shows and edits the global FK parameters of one group for a period. The controller holds the
 * group symbol and loads that group's rows into the window's DataSet through GetData. The window
 * allows only changes: a change opens a one-field dialog and writes the new text value with the
 * operator and a time stamp.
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
    /// Parametry globalne FK jednej grupy (np. "500VAT" - parametry VAT, "700NDow" - numeracja dowodów):
    /// przegląd i zmiana wartości parametrów okresu
    /// </summary>
    public class CntrlFKParGlob
    {
        readonly Uprawnienia upr;
        readonly string syGrupy;
        readonly XOkresy okres;

        public CntrlFKParGlob(Uprawnienia upr, string syGrupy, XOkresy okres)
        {
            this.upr = upr;
            this.syGrupy = syGrupy;
            this.okres = okres;
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmFKParGlob f = new FrmFKParGlob(upr, this, okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
        }

        internal void GetData(DataSet ds)
        {
            // Clearing first makes every reload replace the rows instead of appending to them.
            if (ds.Tables.Contains("FKParGlob")) ds.Tables["FKParGlob"].Clear();
            FKParGlob.DajWszystkoSyGrupy(ds, syGrupy, okres);
        }
    }

    /// <summary>Parametry grupy: Zmień ustawia wartość parametru</summary>
    public class FrmFKParGlob : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKParGlob cntrl;
        readonly DataSet ds = new DataSet();

        public FrmFKParGlob(Uprawnienia upr, CntrlFKParGlob cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            Text = "Parametry FK";
            // The add and delete buttons are hidden, which leaves changing a value as the only
            // edit.
            btnDodaj.Visible = btnUsun.Visible = false;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            cntrl.GetData(ds);
            grid.DataSource = ds.Tables["FKParGlob"];
        }

        protected override bool Zmien(DataRow r)
        {
            // The row is turned into an object first, so the dialog can show its symbol, name and
            // current value.
            FKParGlob p = FKParGlob.DataRow2FKParGlob(r);
            using (FrmDaneNFK dm = new FrmFKParGlobDM(p))
            {
                if (dm.ShowDialog(this) != DialogResult.OK) return false;
                // The new value is taken exactly as typed, with no trimming or checking.
                p.tekstParam = ((FrmFKParGlobDM)dm).txtWartosc.Text;
                p.oper = upr.Login;
                p.dataCzas = DateTime.Now;
                try
                {
                    p.Modyfikuj();
                    return true;
                }
                catch (Exception ex)
                {
                    // A failed save is shown to the user and reported as false, the same as a
                    // cancel.
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                    return false;
                }
            }
        }
    }

    /// <summary>Wartość parametru</summary>
    public class FrmFKParGlobDM : FrmDaneNFK
    {
        internal readonly TextBox txtWartosc = new TextBox { Name = "txtWartosc" };

        public FrmFKParGlobDM(FKParGlob p)
        {
            Text = p.syParam + " - " + p.naParam;
            Pole("Wartość:", txtWartosc, false);
            txtWartosc.Text = p.tekstParam;
        }
    }
}
