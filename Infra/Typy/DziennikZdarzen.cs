using System;
using System.Collections.Generic;
using System.Linq;

namespace Infra.Typy
{
    /// <summary>Rodzaj wpisu dziennika zdarzeń</summary>
    public enum RodzajWpisuEnum
    {
        Informacja,
        Ostrzezenie,
        Blad
    }

    /// <summary>Wpis dziennika zdarzeń: treść, rodzaj i czas</summary>
    public class WpisDziennika
    {
        public string Tresc { get; set; }
        public RodzajWpisuEnum Rodzaj { get; set; }
        public DateTime Czas { get; set; }

        public override string ToString() => Tresc;
    }

    /// <summary>Dziennik zdarzeń funkcji (np. serwisowej): wpisy w kolejności dodania</summary>
    public class DziennikZdarzen
    {
        readonly List<WpisDziennika> wpisy = new List<WpisDziennika>();

        public IList<WpisDziennika> Wpisy => wpisy.AsReadOnly();

        public void DodajWpis(string tresc, RodzajWpisuEnum rodzaj)
        {
            wpisy.Add(new WpisDziennika { Tresc = tresc, Rodzaj = rodzaj, Czas = DateTime.Now });
        }

        /// <summary>Czy dziennik ma wpis o błędzie</summary>
        public bool CzyBledy => wpisy.Any(w => w.Rodzaj == RodzajWpisuEnum.Blad);

        public override string ToString() => string.Join(Environment.NewLine, wpisy.Select(w => w.Tresc));
    }
}
