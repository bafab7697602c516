/*
 * Choice dialog for which zero-valued periods to leave out of a report; each of the three radio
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
    /// Bez zerowych okresów: okresy pomijane w zestawieniu
    /// </summary>
    public class PopBezZerowychOkresow : PopupWartosci
    {
        private readonly RadioButton[] opcje;

        public PopBezZerowychOkresow(XOkresy okres) : base(okres)
        {
            this.Text = "Bez zerowych okresów";
            opcje = DodajWybor(new KodOpis("BezWyb", "Wszystkie okresy"), new KodOpis("BezOst", "Bez ostatnich zerowych okresów"), new KodOpis("BezAll", "Bez wszystkich zerowych okresów"));
        }

        /// <summary>Kod wybranej wartości parametru.</summary>
        public string WartoscParametru
        {
            // Returns BezWyb, BezOst or BezAll, the codes given at construction; the setter checks
            // the radio with the matching code.
            get { return Wybrany(opcje); }
            set { Zaznacz(opcje, value); }
        }
    }
}
