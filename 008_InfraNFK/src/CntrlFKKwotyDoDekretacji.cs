/*
 * Opens the amounts-for-posting window FrmFKKwotyDoDekretacji for the stored period, either to
 * browse it or to pick one entry. The browse call and the plain search pass null for both the
 * register kind and the date. The second search builds the window with the given register kind and
 * date instead. Search windows are disposed as soon as the choice is returned.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Słownik kwot do dekretacji: przegląd i wybór kwoty (rodzaju rejestru, obowiązującej w dniu)</summary>
    public class CntrlFKKwotyDoDekretacji
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlFKKwotyDoDekretacji(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKKwotyDoDekretacji DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKKwotyDoDekretacji(upr, okres);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            // Modal windows are disposed on return from ShowDialog. A modeless window stays open
            // after this method returns, so it is not put in a using block.
            FrmFKKwotyDoDekretacji okno = new FrmFKKwotyDoDekretacji(okres, null, null);
            if (modal)
                using (okno) okno.ShowDialog(oknoRodzica);
            else
                okno.Show(oknoRodzica);
        }

        public FKKwotyDoDekretacji Szukaj(IWin32Window oknoRodzica)
        {
            using (FrmFKKwotyDoDekretacji okno = new FrmFKKwotyDoDekretacji(okres, null, null))
                return okno.Szukaj(oknoRodzica);
        }

        public FKKwotyDoDekretacji Szukaj(string rdRejestru, DateTime naDzien, IWin32Window oknoRodzica)
        {
            using (FrmFKKwotyDoDekretacji okno = new FrmFKKwotyDoDekretacji(okres, rdRejestru, naDzien))
                return okno.Szukaj(oknoRodzica);
        }
    }
}
