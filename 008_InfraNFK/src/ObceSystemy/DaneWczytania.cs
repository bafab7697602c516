/*
 * Plain mutable holder of one flag and four string lists, with no behaviour of its own.
 */
using System.Collections.Generic;

namespace Infra.NFK.ObceSystemy
{
    public class DaneWczytania
    {
        public bool CzyWczytano { get; set; }
        public List<string> WszystkiePliki { get; set; }
        public List<string> WczytanePliki { get; set; }
        public List<string> BledneLinie { get; set; }
        public List<string> PlikiWielokrotnegoWczytania { get; set; }

        /// <summary>
        /// The lists start null, not empty, so callers must assign them or null-check before adding
        /// or reading.
        /// </summary>
        public DaneWczytania() { }
    }
}
