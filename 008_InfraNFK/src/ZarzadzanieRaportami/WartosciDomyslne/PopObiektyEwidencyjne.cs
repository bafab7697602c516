/*
 * Stores the ledger-object filter as one string: a kind code from ObiektyEwidencyjneEnum followed
 * by the ticked object symbols, all joined with '|'. The object list is loaded for the period in
 * Przygotuj, so the setter also keeps the symbols in order to tick them again after the list is
 * refilled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Obiekty ewidencyjne: konta wszystkich, bez wybranych albo tylko wybranych obiektów
    /// </summary>
    public class PopObiektyEwidencyjne : PopupWartosci
    {
        private readonly RadioButton[] rodzaj;
        private readonly CheckedListBox obiekty;
        /// <summary>
        /// Symbols from the last value set; the list may not hold them yet when it is set.
        /// </summary>
        private string[] wartoscObiektow = new string[0];

        public PopObiektyEwidencyjne(XOkresy okres) : base(okres)
        {
            this.Text = "Obiekty ewidencyjne";
            rodzaj = DodajWybor(Enum.GetValues(typeof(ObiektyEwidencyjneEnum)).Cast<ObiektyEwidencyjneEnum>()
                .Select(r => new KodOpis(ObiektyEwidencyjneEnumRozszerzenia.DajKod(r), ObiektyEwidencyjneEnumRozszerzenia.DajOpis(r))).ToArray());
            obiekty = DodajWiele();
        }

        protected override void Przygotuj()
        {
            obiekty.Items.Clear();
            obiekty.Items.AddRange(FKObEw.DajWszystkoSkrot(okres.okresO).Cast<object>().ToArray());
            Zaznacz(obiekty, wartoscObiektow);
        }

        /// <summary>Kod i symbole obiektów: "Z|KONTR".</summary>
        public string WartoscParametru
        {
            // For example, kind Z with KONTR and DOST ticked gives "Z|KONTR|DOST", and with
            // nothing ticked only "Z".
            get { return string.Join("|", new[] { Wybrany(rodzaj) }.Concat(Zaznaczone(obiekty)).ToArray()); }
            set
            {
                string[] c = Czesci(value);
                Zaznacz(rodzaj, c[0]);
                wartoscObiektow = c.Skip(1).ToArray();
                Zaznacz(obiekty, wartoscObiektow);
            }
        }
    }
}
