using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Słownik formatów numerów dokumentów okresu (wszystkich grup albo grupy wskazanej
    /// kontrolerowi): przegląd, dopisanie, zmiana i usunięcie, a w trybie szukania wybór formatu
    /// </summary>
    public class FrmFKFormatyNumDok : FrmSlownikNFK
    {
        readonly Uprawnienia upr;
        readonly CntrlFKFormatyNumDok cntrl;
        readonly XOkresy okres;
        readonly DSFKFormatyNumDok ds = new DSFKFormatyNumDok();

        public FrmFKFormatyNumDok(Uprawnienia upr, CntrlFKFormatyNumDok cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Formaty numerów dokumentów";
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        protected override void Wczytaj()
        {
            cntrl.GetData(ds);
            grid.DataSource = ds.FKFormatyNumDok;
        }

        protected override bool Dodaj()
        {
            return cntrl.Dodaj(this) != null;
        }

        protected override bool Zmien(DataRow r)
        {
            return cntrl.Modyfikuj(FKFormatyNumDok.DataRow2FKFormatyNumDok(r), this) != null;
        }

        protected override void Usun(DataRow r)
        {
            cntrl.Usun(FKFormatyNumDok.DataRow2FKFormatyNumDok(r));
        }

        /// <summary>Pokazuje słownik w trybie szukania; zwraca wybrany format albo null</summary>
        public FKFormatyNumDok Szukaj(IWin32Window oknoRodzica)
        {
            DataRow r = SzukajWiersza(oknoRodzica);
            return r == null ? null : FKFormatyNumDok.DataRow2FKFormatyNumDok(r);
        }
    }
}
