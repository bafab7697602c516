/*
 * Opens the position-classifier window FrmFKKlasyfikatoryPozDok with the controller's stored upr
 * and okres, either for browsing or for picking one entry. Every call builds a fresh window. The
 * search calls dispose the window once the pick is returned. The register-kind overload passes
 * rdRejestru to the window where the other calls pass null.
 */
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Słownik klasyfikatorów pozycji dokumentów: przegląd, dopisanie, zmiana, usunięcie i wybór klasyfikatora</summary>
    public class CntrlFKKlasyfikatoryPozDok
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlFKKlasyfikatoryPozDok(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public static CntrlFKKlasyfikatoryPozDok DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlFKKlasyfikatoryPozDok(upr, okres);
        }

        public void PokazSlownik(bool modal, IWin32Window oknoRodzica)
        {
            FrmFKKlasyfikatoryPozDok okno = new FrmFKKlasyfikatoryPozDok(upr, okres, null);
            // A modal window is disposed by the using block as soon as ShowDialog returns. A
            // modeless window is not wrapped in using, because disposing it here would close it at
            // once.
            if (modal)
                using (okno) okno.ShowDialog(oknoRodzica);
            else
                okno.Show(oknoRodzica);
        }

        public FKKlasyfikatoryPozDok Szukaj(IWin32Window oknoRodzica)
        {
            using (FrmFKKlasyfikatoryPozDok okno = new FrmFKKlasyfikatoryPozDok(upr, okres, null))
                return okno.Szukaj(oknoRodzica);
        }

        public FKKlasyfikatoryPozDok Szukaj(string rdRejestru, IWin32Window oknoRodzica)
        {
            using (FrmFKKlasyfikatoryPozDok okno = new FrmFKKlasyfikatoryPozDok(upr, okres, rdRejestru))
                return okno.Szukaj(oknoRodzica);
        }
    }
}
