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
            FrmFKObEw f = new FrmFKObEw(okres);
            if (modal) f.ShowDialog(oknoRodzica);
            else f.Show(oknoRodzica);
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

        protected override void Wczytaj()
        {
            if (ds.Tables.Contains("FKObEw")) ds.Tables["FKObEw"].Clear();
            FKObEw.DajWszystko(ds, okres);
            grid.DataSource = ds.Tables["FKObEw"];
        }
    }
}
