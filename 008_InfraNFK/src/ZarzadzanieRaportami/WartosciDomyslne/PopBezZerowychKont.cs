/*
 * Choice dialog for which zero-valued accounts to leave out of a report; each of the three radio
 * options carries a code, and WartoscParametru reads and sets the selection by that code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Bez zerowych kont: konta pomijane w zestawieniu
    /// </summary>
    public class PopBezZerowychKont : PopupWartosci
    {
        private readonly RadioButton[] opcje;

        public PopBezZerowychKont(XOkresy okres) : base(okres)
        {
            this.Text = "Bez zerowych kont";
            opcje = DodajWybor(new KodOpis("BezWyb", "Wszystkie konta"), new KodOpis("BezSald", "Bez kont z saldami zerowymi"), new KodOpis("BezAll", "Bez kont ze wszystkimi wartościami zerowymi"));
        }

        /// <summary>Kod wybranej wartości parametru.</summary>
        public string WartoscParametru
        {
            // Returns BezWyb, BezSald or BezAll, the codes given at construction; the setter
            // checks the radio with the matching code.
            get { return Wybrany(opcje); }
            set { Zaznacz(opcje, value); }
        }
    }
}
