/*
 * Key of one imported invoice made of year, two info texts, document number and main key; the
 * Tuple base gives value-based equality, so it can key a dictionary.
 */
using System;

namespace Infra.NFK.ObceSystemy.PriteRex
{
    public class FakturaKlucz : Tuple<int, string, string, string, string>
    {
        public FakturaKlucz(int rok, string info1, string info2, string nrDokumentu, string kluczGlowny)
            : base(rok, info1, info2, nrDokumentu, kluczGlowny)
        {
        }
    }
}
