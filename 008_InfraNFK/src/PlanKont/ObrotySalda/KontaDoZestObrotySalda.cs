using System.Collections.Generic;
using Infra.XInfra;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Wiersz zestawienia obrotów i sald: konto z planu kont (DaneKonta), jego klucz prezentacji i kwoty kolumn zestawienia.
    /// </summary>
    public class KontaDoZestObrotySalda
    {
        /// <summary>Dane konta z planu kont (konto, nazwa, poziom, strona salda, …).</summary>
        public XTPKOpisSkrot DaneKonta { get; set; }

        /// <summary>Klucz prezentacji wiersza (konto, albo obiekt i konto); wg niego wiersze są układane.</summary>
        public string WyborKontoPrezentacja { get; set; }

        /// <summary>Klucz prezentacji na wydrukach (przed dopisaniem obiektu lub znacznika); nieustawiony - klucz prezentacji.</summary>
        public string WyborKontoPrezentacjaDoWydrukow
        {
            get { return wyborKontoPrezentacjaDoWydrukow ?? WyborKontoPrezentacja; }
            set { wyborKontoPrezentacjaDoWydrukow = value; }
        }
        private string wyborKontoPrezentacjaDoWydrukow;

        /// <summary>Konto dopisane z wyboru kont spoza definicji (rozwinięte).</summary>
        public bool WskCzyRozwDef { get; set; }

        /// <summary>Poziom dopisany w wyborze kont (wiersz wirtualny).</summary>
        public bool WskDopPoziomu { get; set; }

        /// <summary>Znacznik CIT ostatniego poziomu (zestawienie wg znaczników CIT).</summary>
        public bool CzyZnacznikOstatniegoPoziomu { get; set; }

        /// <summary>Wiersz sumy dopisany tylko do prezentacji w siatce.</summary>
        public bool CzyRoboczyWierszSumy { get; set; }

        /// <summary>Poziom wiersza w drzewie prezentacji.</summary>
        public short PoziomWDrzewie { get; set; }

        /// <summary>Kwoty kolumn zestawienia.</summary>
        public List<KwotyDoZestObrotySalda> Kwoty { get; set; } = new List<KwotyDoZestObrotySalda>();

        /// <summary>Konto z planu kont.</summary>
        public string KontoTPK
        {
            get { return DaneKonta.Konto; }
        }

        /// <summary>Nazwa konta.</summary>
        public string NazwaKonta
        {
            get { return DaneKonta.NzKonta; }
        }
    }
}
