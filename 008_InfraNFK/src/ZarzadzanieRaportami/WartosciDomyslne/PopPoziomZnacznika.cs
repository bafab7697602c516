/*
 * Same kind-and-level value as for account levels, here for the CIT marker, with the level from 1
 * to 99; as the label shows, 99 means the last level.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Poziom znacznika CIT: znaczniki do poziomu albo tylko z poziomu (99: ostatni)
    /// </summary>
    public class PopPoziomZnacznika : PopupWartosci
    {
        private readonly RadioButton[] rodzaj;
        private readonly NumericUpDown poziom;

        public PopPoziomZnacznika(XOkresy okres) : base(okres)
        {
            this.Text = "Poziom znacznika CIT";
            rodzaj = DodajWybor(new KodOpis("Do", "Znaczniki do poziomu"), new KodOpis("Z", "Znaczniki tylko z poziomu"));
            poziom = DodajLiczbe("Poziom (99: ostatni)", 1, 99);
        }

        /// <summary>Rodzaj i poziom: "Do|99".</summary>
        public string WartoscParametru
        {
            get { return Wybrany(rodzaj) + "|" + poziom.Value; }
            set
            {
                string[] c = Czesci(value);
                Zaznacz(rodzaj, c[0]);
                int p;
                // Clamped to 1..99, so "Z|0" sets 1 and "Z|500" sets 99; a missing or unreadable
                // level leaves the control unchanged.
                if (c.Length > 1 && int.TryParse(c[1], out p)) poziom.Value = Math.Min(Math.Max(p, 1), 99);
            }
        }
    }
}
