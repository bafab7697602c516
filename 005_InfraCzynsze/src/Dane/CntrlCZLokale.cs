using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Kontroler lokali: okno wydruku zmian lokali (FrmCZLokaleWydrukZmiany) go przyjmuje; nic w module go jeszcze
    /// nie otwiera
    /// </summary>
    public class CntrlCZLokale
    {
        private Uprawnienia upr;
        private XOkresy okres;

        public CntrlCZLokale(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
    }
}
