/*
 * Chooses which settlement accounts a report shows as a RozrachunkoweEnum code; for the per-object
 * kind it also holds one ledger object picked from a list loaded for the period. The object symbol
 * is kept in a field so that Przygotuj can select it again after refilling the list.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Rozrachunkowe: konta rozrachunkowe w zestawieniu
    /// </summary>
    public class PopRozrachunkowe : PopupWartosci
    {
        private readonly RadioButton[] rodzaj;
        private readonly ComboBox obiekt;
        /// <summary>
        /// Object symbol from the last value set, or null when that value had no second part.
        /// </summary>
        private string wartoscObiektu;

        public PopRozrachunkowe(XOkresy okres) : base(okres)
        {
            this.Text = "Rozrachunkowe";
            rodzaj = DodajWybor(Enum.GetValues(typeof(RozrachunkoweEnum)).Cast<RozrachunkoweEnum>()
                .Select(r => new KodOpis(RozrachunkoweEnumRozszerzenia.DajKod(r), RozrachunkoweEnumRozszerzenia.DajOpis(r))).ToArray());
            obiekt = DodajListe("Obiekt ewidencyjny");
        }

        protected override void Przygotuj()
        {
            obiekt.Items.Clear();
            obiekt.Items.AddRange(FKObEw.DajWszystkoSkrot(okres.okresO).Cast<object>().ToArray());
            Zaznacz(obiekt, wartoscObiektu);
        }

        /// <summary>Kod i (dla rozrachunkowych obiektu) symbol obiektu: "O|KONTR".</summary>
        public string WartoscParametru
        {
            get
            {
                string r = Wybrany(rodzaj);
                // Only the per-object kind adds "|" and the object symbol, with nothing after the
                // bar when no object is chosen; other kinds return the code alone and ignore the
                // list.
                return r == RozrachunkoweEnumRozszerzenia.DajKod(RozrachunkoweEnum.RozrachunkoweDlaObiektuEwid) ? r + "|" + (Wybrany(obiekt) ?? "") : r;
            }
            set
            {
                string[] c = Czesci(value);
                Zaznacz(rodzaj, c[0]);
                wartoscObiektu = c.Length > 1 ? c[1] : null;
                Zaznacz(obiekt, wartoscObiektu);
            }
        }
    }
}
