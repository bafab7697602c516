/*
 * Plain holders pairing an XInfra.XTPKOpisSkrot account with a decimal amount and a nullable
 * second amount, one variant adding a string-keyed map of decimal multipliers, plus a pair of a
 * string account and one multiplier. Constructors only copy their arguments into settable
 * properties.
 */
using System.Collections.Generic;

namespace Infra.NFK.GeneratorPK
{
    public class KontoKwota
    {
        public XInfra.XTPKOpisSkrot Konto { get; set; }
        public decimal Kwota { get; set; }
        public decimal? KwotaWaluta { get; set; }

        public KontoKwota()
        {
        }

        /// <summary>
        /// Chains to the three-argument constructor, so KwotaWaluta stays null.
        /// </summary>
        public KontoKwota(XInfra.XTPKOpisSkrot konto, decimal kwota) : this(konto, kwota, null)
        {
        }

        public KontoKwota(XInfra.XTPKOpisSkrot konto, decimal kwota, decimal? kwotaWaluta)
        {
            Konto = konto;
            Kwota = kwota;
            KwotaWaluta = kwotaWaluta;
        }
    }

    public class KontoKwotaMnozniki
    {
        public XInfra.XTPKOpisSkrot Konto { get; set; }
        public decimal Kwota { get; set; }
        public decimal? KwotaWaluta { get; set; }
        public Dictionary<string, decimal> Mnozniki { get; set; }

        public KontoKwotaMnozniki()
        {
        }

        public KontoKwotaMnozniki(XInfra.XTPKOpisSkrot konto, decimal kwota, decimal? kwotaWaluta, Dictionary<string, decimal> mnozniki)
        {
            Konto = konto;
            Kwota = kwota;
            KwotaWaluta = kwotaWaluta;
            // The multipliers are copied into a new dictionary, so later changes to the caller's
            // dictionary do not show here. A null argument gives an empty dictionary rather than
            // null.
            Mnozniki = new Dictionary<string, decimal>();
            if (mnozniki != null)
            {
                foreach (string klucz in mnozniki.Keys)
                    Mnozniki.Add(klucz, mnozniki[klucz]);
            };
        }
    }

    public class KontoMnoznik
    {
        public string Konto { get; set; }
        public decimal Mnoznik { get; set; }

        public KontoMnoznik()
        {
        }

        public KontoMnoznik(string konto, decimal mnoznik)
        {
            Konto = konto;
            Mnoznik = mnoznik;
        }
    }
}
