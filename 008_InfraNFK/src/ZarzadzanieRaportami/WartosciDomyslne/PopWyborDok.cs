/*
 * Popup for choosing one document-selection definition. Przygotuj loads the current operator's
 * definitions and then the shared ones for the period, and WyborDok reads or sets the chosen code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Wybór dokumentów: definicja wyboru dokumentów
    /// </summary>
    public class PopWyborDok : PopupWartosci
    {
        private readonly ComboBox definicje;
        private string wartosc;

        public PopWyborDok(XOkresy okres) : base(okres)
        {
            this.Text = "Wybór dokumentów";
            definicje = DodajListe("Definicja");
        }

        protected override void Przygotuj()
        {
            definicje.Items.Clear();
            // The P| and G| prefixes keep codes distinct when an operator's definition and a
            // shared one have the same symbol; the operator's entries come first.
            definicje.Items.AddRange(FKWyborDokWyk.DajWszystkoSkrot(okres.okresO, upr.Login).Select(k => new KodOpis("P|" + k.Kod, k.Opis))
                .Concat(FKWyborDokWyk.DajWszystkoSkrot(okres.okresO, string.Empty).Select(k => new KodOpis("G|" + k.Kod, k.Opis)))
                .Cast<object>().ToArray());
            Zaznacz(definicje, wartosc);
        }

        /// <summary>Wybrana definicja: "P|symbol" (operatora) albo "G|symbol" (wspólna).</summary>
        public string WyborDok
        {
            // Falls back to the stored value while nothing is selected, so a value set before
            // Przygotuj, or one missing from the list, is returned unchanged.
            get { return Wybrany(definicje) ?? wartosc; }
            set { wartosc = value; Zaznacz(definicje, value); }
        }
    }
}
