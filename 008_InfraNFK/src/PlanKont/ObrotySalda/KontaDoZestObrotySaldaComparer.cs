/*
 * Supplies two orderings for KontaDoZestObrotySalda items, one by WyborKontoPrezentacja and one by
 * DaneKonta.Konto, each returning that value's own CompareTo result.
 */
using System;
using System.Collections.Generic;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    public class KontaDoZestObrotySaldaComparerWgKontoPrezentacja : IComparer<KontaDoZestObrotySalda>
    {
        public int Compare(KontaDoZestObrotySalda x, KontaDoZestObrotySalda y)
        {
            return x.WyborKontoPrezentacja.CompareTo(y.WyborKontoPrezentacja);
        }
    }

    public class KontaDoZestObrotySaldaComparerWgKonta : IComparer<KontaDoZestObrotySalda>
    {
        public int Compare(KontaDoZestObrotySalda x, KontaDoZestObrotySalda y)
        {
            // Neither argument nor its DaneKonta may be null, since both are dereferenced
            // directly.
            return x.DaneKonta.Konto.CompareTo(y.DaneKonta.Konto);
        }
    }
}
