/*
 * Popup for choosing a saved selection template of one report function. The function symbol is
 * fixed in the constructor; Przygotuj lists that function's templates for the operator and then
 * the shared ones, and WzorzecSelekcji carries the chosen code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Wzorzec selekcji: zapisane parametry funkcji raportu
    /// </summary>
    public class PopWzorzecSelekcji : PopupWartosci
    {
        /// <summary>
        /// Passed to every template query, so the list only holds templates for this function.
        /// </summary>
        private readonly string funkcja;
        private readonly ComboBox wzorce;
        private string wartosc;

        public PopWzorzecSelekcji(string funkcja, XOkresy okres) : base(okres)
        {
            this.Text = "Wzorzec selekcji";
            this.funkcja = funkcja;
            wzorce = DodajListe("Wzorzec selekcji");
        }

        protected override void Przygotuj()
        {
            wzorce.Items.Clear();
            // Operator templates come first with P|, shared ones follow with G|, keeping codes
            // unique even when symbols repeat.
            wzorce.Items.AddRange(FKObrotySaldaSelekcjaWyk.DajWzorceSkrotDlaFunkcji(okres.okresO, upr.Login, funkcja).Select(k => new KodOpis("P|" + k.Kod, k.Opis))
                .Concat(FKObrotySaldaSelekcjaWyk.DajWzorceSkrotDlaFunkcji(okres.okresO, string.Empty, funkcja).Select(k => new KodOpis("G|" + k.Kod, k.Opis)))
                .Cast<object>().ToArray());
            Zaznacz(wzorce, wartosc);
        }

        /// <summary>Wybrany wzorzec: "P|symbol" (operatora) albo "G|symbol" (wspólny).</summary>
        public string WzorzecSelekcji
        {
            // While nothing is selected the stored value is returned, so a code set before
            // Przygotuj or absent from the list still comes back.
            get { return Wybrany(wzorce) ?? wartosc; }
            set { wartosc = value; Zaznacz(wzorce, value); }
        }
    }
}
