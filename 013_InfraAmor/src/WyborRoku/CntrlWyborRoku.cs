using System;
using Infra.XInfra;

namespace Infra.Amor.WyborRoku
{
    /// <summary>
    /// Rok, w którym pracują słowniki środków trwałych: rok okresu obrachunkowego firmy wybranego przy
    /// starcie lub zmianą okresu (bez okresu: bieżący rok)
    /// </summary>
    public class CntrlWyborRoku
    {
        public static int Rok
        {
            get { return CntrlXOkresy.DajOkresFirmy()?.rok ?? DateTime.Today.Year; }
        }
    }
}
