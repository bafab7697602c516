/*
 * Lets the user tick account kinds from RodzajKontEnum; the value is the ticked kinds' codes
 * joined with '|'.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Rodzaj kont: wybrane rodzaje kont
    /// </summary>
    public class PopRodzajKont : PopupWartosci
    {
        private readonly CheckedListBox rodzaje;

        public PopRodzajKont(XOkresy okres) : base(okres)
        {
            this.Text = "Rodzaj kont";
            rodzaje = DodajWiele(Enum.GetValues(typeof(RodzajKontEnum)).Cast<RodzajKontEnum>()
                .Select(r => new KodOpis(RodzajKontEnumRozszerzenia.DajKod(r), RodzajKontEnumRozszerzenia.DajOpis(r))).ToArray());
        }

        /// <summary>Kody wybranych rodzajów rozdzielone '|'.</summary>
        public string WartoscParametru
        {
            // With no kinds ticked this gives an empty string; the setter ticks each code found in
            // the value's parts.
            get { return string.Join("|", Zaznaczone(rodzaje)); }
            set { Zaznacz(rodzaje, Czesci(value)); }
        }
    }
}
