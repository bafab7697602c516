/*
 * Plain property bags with no behaviour, each pairing an NrLinii line number with either an
 * account record or an array of summary totals.
 */
namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    public class WydrukKwotyDane
    {
        public int NrLinii { get; set; }
        public KontaDoZestObrotySalda Konto { get; set; }
    }

    /// <summary>
    /// Holds the same two values as WydrukKwotyDane, plus a SyWaluty string.
    /// </summary>
    public class WydrukKwotyWalutaDane
    {
        public string   SyWaluty { get; set; }
        public int      NrLinii { get; set; }
        public KontaDoZestObrotySalda Konto { get; set; }
    }

    public class WydrukSumyDane
    {
        public string       NazwaSumy   { get; set; }
        public int          NrLinii     { get; set; }
        public string       SyWaluty    { get; set; }
        /// <summary>
        /// Nothing initialises this array, so it is null until a caller sets it.
        /// </summary>
        public SumaZestawienia[] Sumy   { get; set; }
    }
}
