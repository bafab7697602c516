using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// Stand-in for the controller of the settlement cards while CntrlKartotekiRozr.cs cannot be built (it waits for
    /// DSKartotekiRozr tables): only what ExcelObrotySalda needs. Delete this file when CntrlKartotekiRozr.cs goes into the build.
    /// </summary>
    public class CntrlKartotekiRozr
    {
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public CntrlKartotekiRozr(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }
    }
}
