/*
 * Lets the user tick the sort columns whose change of value triggers a subtotal. The caller sets
 * KolumnySortowania and DaneWprowadzone, Przygotuj fills and ticks the list, and on OK the ticked
 * column names replace DaneWprowadzone.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>Dodatkowe sumy raportu: kolumny uporządkowania, po których zmianie wartości liczona jest suma</summary>
    public class PopDodatkoweSumy : PopupWartosci
    {
        private readonly CheckedListBox lstKolumny;
        /// <summary>
        /// Never null, because the setter below turns null into an empty array.
        /// </summary>
        private KodOpis[] kolumnySortowania = new KodOpis[0];

        public PopDodatkoweSumy(XOkresy okres) : base(okres)
        {
            this.Text = "Dodatkowe sumy";
            lstKolumny = DodajWiele();
            lstKolumny.Height = 160;
        }

        /// <summary>Kolumny uporządkowania (nazwa kolumny danych, nazwa pokazywana)</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KodOpis[] KolumnySortowania
        {
            get { return kolumnySortowania; }
            set { kolumnySortowania = value ?? new KodOpis[0]; }
        }

        /// <summary>Nazwy kolumn z dodatkową sumą</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string[] DaneWprowadzone { get; set; }

        protected override void Przygotuj()
        {
            // The list is cleared and refilled from the current columns each time, and then the
            // saved names are ticked again.
            lstKolumny.Items.Clear();
            lstKolumny.Items.AddRange(kolumnySortowania);
            // A null selection ticks nothing.
            Zaznacz(lstKolumny, DaneWprowadzone ?? new string[0]);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only OK overwrites the selection; any other close keeps the values given before.
            if (DialogResult == DialogResult.OK)
                DaneWprowadzone = Zaznaczone(lstKolumny);
        }
    }
}
