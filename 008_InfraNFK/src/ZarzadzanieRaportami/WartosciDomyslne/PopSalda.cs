/*
 * Picks how balances are presented; the stored value is TPK, TPKi or Persaldo, the code of the
 * checked radio.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Salda: sposób prezentacji sald
    /// </summary>
    public class PopSalda : PopupWartosci
    {
        private readonly RadioButton[] opcje;

        public PopSalda(XOkresy okres) : base(okres)
        {
            this.Text = "Salda";
            opcje = DodajWybor(new KodOpis("TPK", "Zgodnie z definicją planu kont (per saldo lub saldo dwustronne)"), new KodOpis("TPKi", "Zgodnie z definicją planu kont (per saldo i saldo dwustronne)"), new KodOpis("Persaldo", "Per saldo"));
        }

        /// <summary>Kod wybranej wartości parametru.</summary>
        public string WartoscParametru
        {
            // The setter checks the radio whose code matches the given value.
            get { return Wybrany(opcje); }
            set { Zaznacz(opcje, value); }
        }
    }
}
