/*
 * Lets the user pick one land classification from a list that is loaded again on every call.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Klasyfikacje gruntów (FKGruntyKlasyfikacja): wybór z listy</summary>
    public class CntrlFKGruntyKlasyfikacja
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlFKGruntyKlasyfikacja(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>Klasyfikacja wybrana w oknie albo null (rezygnacja)</summary>
        public FKGruntyKlasyfikacja Szukaj(IWin32Window oknoRodzica)
        {
            // A new DataSet is used each time, so no rows from an earlier call are kept.
            DataTable dt = FKGruntyKlasyfikacja.DajWszystko(new DataSet()).Tables["FKGruntyKlasyfikacja"];
            using (FrmWyborSySlow frm = new FrmWyborSySlow(dt) { Text = "Klasyfikacje gruntów" })
            {
                // Returns null when nothing is chosen; otherwise the chosen row becomes an
                // FKGruntyKlasyfikacja.
                DataRow r = frm.Wybierz(oknoRodzica);
                return r == null ? null : FKGruntyKlasyfikacja.DataRow2FKGruntyKlasyfikacja(r);
            }
        }
    }
}
