using System;
using System.Collections.Generic;

namespace Infra.XInfra
{
    /// <summary>
    /// Plan kont okresu wczytany raz do pamięci (skrócone opisy posortowane po numerze konta) do szybkiego
    /// wyszukiwania kont w pętlach po dekretach; konta dopisane w trakcie pracy dodaje się przez DodajKonto.
    /// </summary>
    public class PlanKontSzukanie
    {
        readonly List<XTPKOpisSkrot> konta;
        ZnakiSpecjalneKonta znaki;

        public PlanKontSzukanie(int okresO)
        {
            OkresO = okresO;
            konta = new List<XTPKOpisSkrot>(XTPKOpis.DajWszystkoSkrot(okresO));
        }

        /// <summary>Okres obrachunkowy planu kont</summary>
        public int OkresO { get; }

        /// <summary>Opis konta; null, gdy konta nie ma w planie kont okresu</summary>
        public XTPKOpisSkrot DajKonto(string konto)
        {
            if (konto == null)
                return null;
            int i = konta.BinarySearch(new XTPKOpisSkrot(konto));
            return i >= 0 ? konta[i] : null;
        }

        /// <summary>Opis konta nadrzędnego konta; null dla syntetyki albo gdy konta nadrzędnego nie ma w planie</summary>
        public XTPKOpisSkrot DajKontoParent(string konto)
        {
            if (konto == null)
                return null;
            if (znaki == null)
                znaki = XTPKOpis.DajZnakiKonta(OkresO);
            return DajKonto(XTPKOpis.DajKontoNadrzedne(konto, znaki));
        }

        /// <summary>Dodaje (albo zastępuje) konto w wyszukiwarce, np. po dopisaniu go do planu kont</summary>
        public void DodajKonto(XTPKOpisSkrot konto)
        {
            if (konto == null)
                throw new ArgumentNullException(nameof(konto));
            int i = konta.BinarySearch(konto);
            if (i >= 0)
                konta[i] = konto;
            else
                konta.Insert(~i, konto);
        }
    }
}
