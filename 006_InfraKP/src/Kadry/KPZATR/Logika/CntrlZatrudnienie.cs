/*
 * Resolves a contract identifier to the full KPKUPiC record or to its short data by forwarding to
 * static KPKUPiC lookups; the class keeps no state.
 */
using Infra.KP.Dziedzinowa;
using Infra.KP.Wspolne.Model;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPZATR.Logika
{
    /// <summary>
    /// Logika zatrudnienia, z której korzystają harmonogramy: umowa osoby (KPKUPiC) i jej krótkie dane
    /// </summary>
    public interface ICntrlZatrudnienie
    {
        KPKUPiC DajUmowe(UmowaIdentyfikator umowaId);

        KrotkieDaneUmowy DajUmoweKrotkieDane(UmowaIdentyfikator umowaId);
    }

    public class CntrlZatrudnienie : ICntrlZatrudnienie
    {
        public KPKUPiC DajUmowe(UmowaIdentyfikator umowaId)
        {
            // Only the first character of the type code is passed, so an empty code throws
            // IndexOutOfRangeException.
            return KPKUPiC.DajObiekt(umowaId.TypUmowy.DajKod()[0], umowaId.NrEwid, umowaId.NrUmowy);
        }

        public KrotkieDaneUmowy DajUmoweKrotkieDane(UmowaIdentyfikator umowaId)
        {
            return KPKUPiC.DajKrotkieDaneUmowy(umowaId);
        }
    }
}
