using System;
using System.Diagnostics;

namespace Infra.Testy
{
    /// <summary>Błędy, które nie przerywają pracy: wypisywane tylko na wyjście diagnostyczne.</summary>
    public static class KonsolaBledow
    {
        /// <summary>Wypisuje opis i wyjątek (z jego stosem) na wyjście diagnostyczne (Debug).</summary>
        public static void WypiszBladNaDebug(string opis, Exception ex)
        {
            Debug.WriteLine(opis + ": " + ex);
        }
    }
}
