/*
 * Edits a report's sort order, either as ticked columns with one direction or as a reference to a
 * saved XRaportySort definition. The caller sets _Kolumny, UporzadkowanieWprowadzaneDefinicja and
 * WartoscParametru, and calls UstawDaneZapisOdczyt to enable the saved list. Przygotuj rebuilds
 * the column list and the definition list from these values and picks the method. On OK,
 * OnFormClosing writes back WartoscParametru, _WybranaDefinicja and the sort text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Uporządkowanie raportu: wprowadzone (zaznaczone kolumny w kolejności listy, rosnąco albo malejąco) albo
    /// wg zapisanej definicji (XRaportySort funkcji: globalnej albo prywatnej operatora). Wartość parametru:
    /// "W" albo "G|lp" / "P|lp".
    /// </summary>
    public class PopUporzadkowanie : PopupWartosci
    {
        private readonly RadioButton[] metoda;
        private readonly CheckedListBox lstKolumny;
        private readonly CheckBox chkMalejaco;
        private readonly ComboBox cmbDefinicja;
        /// <summary>
        /// Report key used to list and load saved definitions; while it is empty the definition
        /// list stays empty.
        /// </summary>
        private string kluczFunkcji;
        private int okresO;
        private KolumnaSortowania[] kolumny = new KolumnaSortowania[0];

        public PopUporzadkowanie(XOkresy okres) : base(okres)
        {
            this.Text = "Uporządkowanie";
            metoda = DodajWybor(new KodOpis("W", "Uporządkowanie wprowadzone"), new KodOpis("D", "Uporządkowanie wg definicji"));
            lstKolumny = DodajWiele();
            lstKolumny.Height = 160;
            chkMalejaco = new CheckBox { Text = "Malejąco", AutoSize = true };
            pnlWartosci.Controls.Add(chkMalejaco);
            cmbDefinicja = DodajListe("Definicja");
        }

        /// <summary>Klucz definicji uporządkowania (funkcja raportu i rodzaj zestawienia) do ich odczytu</summary>
        public void UstawDaneZapisOdczyt(string kluczFunkcji, int okresO, Uprawnienia upr)
        {
            this.kluczFunkcji = kluczFunkcji;
            this.okresO = okresO;
            // Without rights, only global definitions are listed.
            this.upr = upr;
        }

        /// <summary>Kolumny, po których można porządkować</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public KolumnaSortowania[] _Kolumny
        {
            get { return kolumny; }
            set { kolumny = value ?? new KolumnaSortowania[0]; }
        }

        /// <summary>Wybrana definicja (null: uporządkowanie wprowadzone)</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public XRaportySort _WybranaDefinicja { get; set; }

        /// <summary>Wartość parametru uporządkowania: "W", "G|lp", "P|lp"</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string WartoscParametru { get; set; }

        /// <summary>Wprowadzone uporządkowanie: tekst sortowania ("[kolumna] ASC, ...")</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string UporzadkowanieWprowadzaneDefinicja { get; set; }

        protected override void Przygotuj()
        {
            // Kolumny: najpierw te z wprowadzonego uporządkowania (zaznaczone), potem pozostałe.
            KolumnaSortowania[] lista = kolumny.Select(k => new KolumnaSortowania { Nazwa = k.Nazwa, WyswietlanaNazwa = k.WyswietlanaNazwa }).ToArray();
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(UporzadkowanieWprowadzaneDefinicja, lista);
            lstKolumny.Items.Clear();
            foreach (KolumnaSortowania k in lista)
                lstKolumny.Items.Add(new KodOpis(k.Nazwa, k.WyswietlanaNazwa ?? k.Nazwa), k.KierunekSortowania != SortOrder.None);
            // One checkbox holds the direction for all columns: any descending column turns it on,
            // and on OK every ticked column gets that direction, so "[A] ASC, [B] DESC" comes back
            // as all descending.
            chkMalejaco.Checked = lista.Any(k => k.KierunekSortowania == SortOrder.Descending);

            cmbDefinicja.Items.Clear();
            if (!string.IsNullOrEmpty(kluczFunkcji))
            {
                foreach (KodOpis d in XRaportySort.DajSortySkrot(okresO, kluczFunkcji, ""))
                    cmbDefinicja.Items.Add(new KodOpis("G|" + d.Kod, d.Opis));
                if (upr != null)
                    foreach (KodOpis d in XRaportySort.DajSortySkrot(okresO, kluczFunkcji, upr.Login))
                        cmbDefinicja.Items.Add(new KodOpis("P|" + d.Kod, d.Opis + " (prywatna)"));
            }
            // For example, "P|3" selects method D and the combo item "P|3", while "W" or any other
            // value selects the entered method.
            string[] c = Czesci(WartoscParametru);
            if (c.Length == 2 && (c[0] == "G" || c[0] == "P"))
            {
                Zaznacz(metoda, "D");
                Zaznacz(cmbDefinicja, WartoscParametru);
            }
            else
            {
                Zaznacz(metoda, "W");
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Any result other than OK leaves all properties as they were given.
            if (DialogResult != DialogResult.OK)
                return;
            string wybranaDefinicja = Wybrany(cmbDefinicja);
            // Method D with no definition picked falls through to the entered branch.
            if (Wybrany(metoda) == "D" && wybranaDefinicja != null)
            {
                string[] c = Czesci(wybranaDefinicja);
                // The second part is parsed as the definition number; a private definition is read
                // under the current login and a global one with an empty login.
                XRaportySort def = XRaportySort.DajObiekt(okresO, kluczFunkcji, int.Parse(c[1]), c[0] == "P" ? upr.Login : "");
                _WybranaDefinicja = def;
                WartoscParametru = wybranaDefinicja;
                // If no definition is found, the parameter still names it but the sort text stays
                // as it was.
                if (def != null)
                    UporzadkowanieWprowadzaneDefinicja = def.keySortZlozony;
            }
            else
            {
                _WybranaDefinicja = null;
                // For the entered order, the parameter becomes that method's code, and the sort
                // text is built from the ticked items in list order.
                WartoscParametru = UporzadkowanieMetodaEnum.Wprowadzany.DajKod();
                SortOrder kierunek = chkMalejaco.Checked ? SortOrder.Descending : SortOrder.Ascending;
                UporzadkowanieWprowadzaneDefinicja = SortZlozonyNarzedzia.DajSortStringBindingSource(
                    lstKolumny.CheckedItems.Cast<KodOpis>().Select(k => new KolumnaSortowania { Nazwa = k.Kod, WyswietlanaNazwa = k.Opis, KierunekSortowania = kierunek }));
            }
        }
    }
}
