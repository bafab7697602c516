/*
 * Lists ownership forms in the base dictionary grid and sends adding and changing through the
 * controller, which returns the saved form or null. The base window calls Wczytaj on every
 * refresh. After a successful add, Dopisz stores the new code so that the refresh lands on that
 * row. Szukaj switches the window into selection mode before showing it modally, then converts the
 * current row into an entity.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Słownik form własności: lista z dopisywaniem, zmianą i usuwaniem; Szukaj zwraca formę wybraną przyciskiem OK
    /// </summary>
    public class FrmCZFormyWlasnosci : FrmCZSlownik
    {
        private CntrlCZFormyWlasnosci cntrl;
        private DSCZFormyWlasnosci ds = new DSCZFormyWlasnosci();

        public FrmCZFormyWlasnosci(Uprawnienia upr, CntrlCZFormyWlasnosci cntrl, XOkresy okres)
            : base("Czynsze - formy własności", upr, okres)
        {
            this.cntrl = cntrl;
        }

        /// <summary>Okno w trybie wyboru; zwraca wybraną formę albo null</summary>
        public CZFormyWlasnosci Szukaj(IWin32Window oknoRodzica)
        {
            PokazOK();
            if (ShowDialog(oknoRodzica) != DialogResult.OK)
                return null;
            return CZFormyWlasnosci.DataRow2CZFormyWlasnosci(Biezacy);
        }

        protected override DataTable Wczytaj() { return cntrl.GetData(ds).CZFormyWlasnosci; }

        protected override bool Dopisz()
        {
            CZFormyWlasnosci nowa = cntrl.Dodaj(this);
            if (nowa == null) return false;
            // The key has one part, the code, because CzyKlucz in the base window requires as many
            // parts as the table has primary key columns.
            kluczPoOdswiezeniu = new object[] { nowa.kodFormy };
            return true;
        }

        protected override bool Zmien(DataRow r) { return cntrl.Modify(CZFormyWlasnosci.DataRow2CZFormyWlasnosci(r), this) != null; }

        protected override void Usun(DataRow r) { CZFormyWlasnosci.DataRow2CZFormyWlasnosci(r).Usun(); }
    }
}
