using System;

namespace Infra.NFK.Wyciagi
{
    /// <summary>Rodzaj błędu, który wyjątek niesie (obiekt wzorcowy, np. CntrlWyciagi.BladBrakPrametrowRozrachTran): porównuje się go z Szczegoly wyjątku</summary>
    public class SzczegolyWyjatku
    {
    }

    /// <summary>Brak parametru, bez którego operacji nie można wykonać (np. symbolu dokumentu pary przy dekretacji wyciągu)</summary>
    public class BrakParametruException : Exception
    {
        public BrakParametruException(string komunikat, SzczegolyWyjatku szczegoly) : base(komunikat)
        {
            Szczegoly = szczegoly;
        }

        /// <summary>Rodzaj błędu</summary>
        public SzczegolyWyjatku Szczegoly { get; }
    }
}
