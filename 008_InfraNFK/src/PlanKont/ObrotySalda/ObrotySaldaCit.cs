/*
 * Sorts rows for a turnover and balance listing: rows whose presentation text starts with "Do
 * uzupełnienia" come first, and each group is ordered by ordinal comparison of that text. A
 * separate node type links a row to a parent row at a given level.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;


namespace Infra.NFK.PlanKont.ObrotySalda
{
    public class KontaDoZestObrotySaldaComparerWgKontoPrezentacjaOrdinal : IComparer<KontaDoZestObrotySalda>
    {
        public int Compare(KontaDoZestObrotySalda x, KontaDoZestObrotySalda y)
        {
            var jestDoUzupelnieniaX = CzyWezelDoUzupelnienia(x);
            var jestDoUzupelnieniaY = CzyWezelDoUzupelnienia(y);

            // A marked row outranks an unmarked one whatever the text, so "Do uzupełnienia 1"
            // sorts before "100" even though 'D' orders after '1'.
            if (jestDoUzupelnieniaX != jestDoUzupelnieniaY)
                return jestDoUzupelnieniaX ? -1 : 1;

            return string.CompareOrdinal(x.WyborKontoPrezentacja, y.WyborKontoPrezentacja);
        }

        private static bool CzyWezelDoUzupelnienia(KontaDoZestObrotySalda konto)
        {
            // Null text counts as unmarked, and string.CompareOrdinal then places it before any
            // non-null text.
            return konto.WyborKontoPrezentacja != null &&
                konto.WyborKontoPrezentacja.StartsWith("Do uzupełnienia", StringComparison.Ordinal);
        }
    }

    public class ZnacznikCitWezel
    {
        public KontaDoZestObrotySalda Wiersz { get; set; }
        public ZnacznikCitWezel Rodzic { get; set; }
        public int Poziom { get; set; }
    }
}
