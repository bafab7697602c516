/*
 * Picks the account level as either "up to a level" or "only that level", plus a number from 0 to
 * 99, stored as "Do|2" or "Z|2".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Poziom kont: konta do poziomu albo tylko z poziomu
    /// </summary>
    public class PopPoziomKont : PopupWartosci
    {
        private readonly RadioButton[] rodzaj;
        private readonly NumericUpDown poziom;

        public PopPoziomKont(XOkresy okres) : base(okres)
        {
            this.Text = "Poziom kont";
            rodzaj = DodajWybor(new KodOpis("Do", "Konta do poziomu"), new KodOpis("Z", "Konta tylko z poziomu"));
            poziom = DodajLiczbe("Poziom", 0, 99);
        }

        /// <summary>Rodzaj i poziom: "Do|2".</summary>
        public string WartoscParametru
        {
            get { return Wybrany(rodzaj) + "|" + poziom.Value; }
            set
            {
                string[] c = Czesci(value);
                Zaznacz(rodzaj, c[0]);
                int p;
                // Clamped to 0..99 because NumericUpDown rejects values outside its range:
                // "Do|150" sets 99 and "Do|-1" sets 0, while a missing or non-numeric level leaves
                // the control unchanged.
                if (c.Length > 1 && int.TryParse(c[1], out p)) poziom.Value = Math.Min(Math.Max(p, 0), 99);
            }
        }
    }
}
