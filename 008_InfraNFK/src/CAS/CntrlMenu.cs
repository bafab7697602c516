/*
 * Opens the NFK report-generation windows from the menu: each entry point marked InfraExecutable
 * shows a modal RB-28 or RB-28s form, passing on the permissions and period held by the instance.
 */
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.NFK.CAS.Bestia;
using Infra.NFK.CAS.Trezor.Trezor3.RB28;

namespace Infra.NFK.CAS
{
    [InfraExecutable("NFK", "Sprawozdania")]
    public class CntrlMenu
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlMenu(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Builds a new instance on every call; nothing is cached between calls.
        /// </summary>
        public static CntrlMenu DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlMenu(upr, okres);
        }
        
        [InfraExecutable("NFK", "Twórz sprawozdanie RB-28")]
        public void PokazSprawozdanieRB28()
        {
            // The using block disposes the form once ShowDialog returns.
            using (FrmRB28Generuj okno = new FrmRB28Generuj(upr, okres))
            {
                okno.ShowDialog();
            }
        }
            
        [InfraExecutable("NFK", "Twórz sprawozdanie RB-28s")]
        public void PokazSprawozdanieRB28S()
        {
            using (FrmRB28SGeneruj okno = new FrmRB28SGeneruj(upr, okres))
            {
                okno.ShowDialog();
            }
        }

    }
}
