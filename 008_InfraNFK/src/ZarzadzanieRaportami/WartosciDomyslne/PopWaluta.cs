/*
 * Edits one currency-presentation parameter in a popup: a presentation kind taken from WalutaEnum
 * without Wszystkie, a currency symbol loaded from XWykazWalut, and a display level.
 * WartoscParametru packs the three codes as kind|symbol|level. The setter can run before Przygotuj
 * fills the currency list, so the symbol is kept in wartoscWaluty and selected once the list
 * exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne
{
    /// <summary>
    /// Waluta: prezentacja kwot w walutach
    /// </summary>
    public class PopWaluta : PopupWartosci
    {
        private readonly RadioButton[] rodzaj;
        private readonly ComboBox waluta;
        private readonly RadioButton[] poziom;

        public PopWaluta(XOkresy okres) : base(okres)
        {
            this.Text = "Waluta";
            rodzaj = DodajWybor(Enum.GetValues(typeof(WalutaEnum)).Cast<WalutaEnum>().Where(w => w != WalutaEnum.Wszystkie)
                .Select(w => new KodOpis(WalutaEnumRozszerzenia.DajKod(w), WalutaEnumRozszerzenia.DajOpis(w))).ToArray());
            waluta = DodajListe("Waluta");
            poziom = DodajWybor(new KodOpis("N", "Prezentacja waluty na najniższej wybranej analityce"), new KodOpis("W", "Prezentacja waluty na wszystkich poziomach konta"));
        }

        protected override void Przygotuj()
        {
            // Read before Items.Clear wipes the selection, so a choice made during an earlier
            // showing survives the reload.
            string wybrana = Wybrany(waluta);
            System.Data.DataSet ds = XWykazWalut.DajWszystkoAktywneBezPLN(new System.Data.DataSet());
            waluta.Items.Clear();
            waluta.Items.AddRange(ds.Tables["XWykazWalut"].Rows.Cast<System.Data.DataRow>()
                .Select(r => (object)new KodOpis((string)r["SyWaluty"], (string)r["SyWaluty"])).ToArray());
            // A freshly filled list has no selection, so the first showing falls back to the value
            // from the setter; a symbol not among the loaded rows leaves nothing selected.
            Zaznacz(waluta, wybrana ?? wartoscWaluty);
        }

        private string wartoscWaluty;

        /// <summary>Kod prezentacji, symbol waluty i poziom prezentacji: "WALW|EUR|N".</summary>
        public string WartoscParametru
        {
            // A kind or level with no checked option gives null, which concatenates as empty text.
            get { return Wybrany(rodzaj) + "|" + (Wybrany(waluta) ?? "") + "|" + Wybrany(poziom); }
            set
            {
                string[] c = Czesci(value);
                Zaznacz(rodzaj, c[0]);
                // With WALW|EUR|N this keeps EUR; a one-part value makes it null.
                wartoscWaluty = c.Length > 1 ? c[1] : null;
                Zaznacz(waluta, wartoscWaluty);
                // A value with fewer than three parts leaves the level as it was, which is the
                // first option by default.
                if (c.Length > 2) Zaznacz(poziom, c[2]);
            }
        }
    }
}
