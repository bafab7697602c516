/*
 * Builds the printed field for one column of the ledger entries table in the summing report. Each
 * constructor fixes the column name, a value type (decimal, DateTime or text) and the text shown
 * for an empty decimal. WypelnijWartosc then sets the field text for the row it is given. It
 * formats the value through DajWartoscKolumny and can prefix a sum sign or blank the value
 * entirely.
 */
using System;
using C1.Win.C1Report;
using Infra.Formy;
using System.Windows.Forms;
using System.Data;

namespace Infra.NFK.Kartoteki.Wydruk
{
    /// <summary>
    /// Kolumna raportu sumujacego kartoteki.
    /// </summary>
    public class KolumnaKartoteki : KolumnaRaportu
    {
        private string nazwaKolumny;
        private Type typDanychKolumny;
        /// <summary>
        /// Set once in the constructors from the resolved type; they decide right alignment, the
        /// zero fallback and which formatting branch is used.
        /// </summary>
        private bool typDanychLiczbowy;
        private bool typDanychData;
        private bool pusteJako0;
        /// <summary>
        /// Stays "n" unless the first constructor finds a decimal column; the second constructor
        /// never changes it.
        /// </summary>
        private string formatLiczby = "n";
        private string wartoscZero;

        public KolumnaKartoteki(System.Data.DataColumn kolumna, bool pusteJako0)
            : base(kolumna.ColumnName)
        {
            nazwaKolumny = kolumna.ColumnName;
            // Turns off expression evaluation so the text assigned in WypelnijWartosc is printed
            // literally.
            poleWartosci.Calculated = false;

            // Wyznacza typ danych na podstawie wlasciwosci rozszezonych z dataset'a
            Type typWlasciwosc = (Type)kolumna.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaTypDanychWartosci];
            if (typWlasciwosc != null)
            {
                // The row count is read only when a type property exists, and it must then be
                // present as an int. The stored type is used only when the count equals 1; any
                // other count prints the column as text.
                int iloscWierszy = (int)kolumna.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaIloscWierszy];
                if (iloscWierszy == 1)
                    typDanychKolumny = typWlasciwosc;
                else
                    typDanychKolumny = typeof(string);
            }
            else
            {
                typDanychKolumny = typeof(string);
            }

            typDanychLiczbowy = (typDanychKolumny == typeof(decimal));
            typDanychData = (typDanychKolumny == typeof(DateTime));

            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                Wyrownanie = FieldAlignEnum.RightBottom;
                formatLiczby = (string)kolumna.ExtendedProperties[DSKartotekiKsiegaGlowna.KluczDekretyKontaFormatDecimalWartosci];
            }
            // Cached once per column; with the default "n" this is zero with the current culture's
            // group and decimal separators and two decimal places.
            wartoscZero = ((decimal)0).ToString(formatLiczby);
        }

        /// <summary>
        /// Takes the type directly instead of from extended properties, so decimals use the default
        /// "n" format.
        /// </summary>
        public KolumnaKartoteki(string nazwaKolumny, Type typDanych, bool pusteJako0)
            : base(nazwaKolumny)
        {
            this.nazwaKolumny = nazwaKolumny;
            poleWartosci.Calculated = false;

            this.typDanychKolumny = typDanych;

            typDanychLiczbowy = (typDanychKolumny == typeof(decimal));
            typDanychData = (typDanychKolumny == typeof(DateTime));

            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                Wyrownanie = FieldAlignEnum.RightBottom;
            }

            wartoscZero = ((decimal)0).ToString(formatLiczby);
        }

        /// <summary>
        /// Jesli true to wpisuje symbol sumy obok wartosci.
        /// </summary>
        public bool WpiszZnakSumyObokWartosci { get; set; }

        /// <summary>
        /// Jesli true to nie wpisuje zadnej wartosci.
        /// </summary>
        public bool UkryjWartosc { get; set; }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            if (!UkryjWartosc)
            {
                DataRowView danePozycji = (DataRowView)zrodloDanych;
                DSKartotekiKsiegaGlowna.DekretyKontaRow dataRow = (DSKartotekiKsiegaGlowna.DekretyKontaRow)danePozycji.Row;

                // A null column value falls back to wartoscZero only for decimal columns created
                // with pusteJako0; otherwise the field is left empty.
                if (dataRow != null && !dataRow.IsNull(nazwaKolumny))
                {
                    poleWartosci.Text = DajWartoscKolumny(dataRow);
                }
                else if (typDanychLiczbowy && pusteJako0)
                {
                    poleWartosci.Text = wartoscZero;
                }
                else
                {
                    poleWartosci.Text = string.Empty;
                }

                if (WpiszZnakSumyObokWartosci)
                {
                    // Applied after the value is chosen, so an empty value still prints as "∑ ".
                    poleWartosci.Text = "∑ " + poleWartosci.Text;
                }
            }
            else
            {
                poleWartosci.Text = string.Empty;
            }
        }

        /// <summary>
        /// Wartosc przypisywana do raportu.
        /// </summary>
        private string DajWartoscKolumny(DSKartotekiKsiegaGlowna.DekretyKontaRow dane)
        {
            String wart = "";

            object wartRaw = dane[nazwaKolumny];
            if (typDanychLiczbowy)
            {
                decimal val = (decimal)wartRaw;
                // A zero is hidden only in columns "190", "200", "210" and "220", and only when
                // the row has no currency other than PLN. For example, 0 in "200" with SyWaluty
                // "PLN" gives "", while the same row with "EUR" prints the formatted zero.
                if (val != 0 || (nazwaKolumny != "190" && nazwaKolumny != "200" && nazwaKolumny != "210" && nazwaKolumny != "220"
                    || !dane.IsSyWalutyNull() && dane.SyWaluty != "" && !String.Equals(dane.SyWaluty, "PLN", StringComparison.CurrentCultureIgnoreCase)))
                {
                    // A non-breaking space after the minus keeps the sign on the same line as the
                    // digits, so -12.5 becomes "-\xa012.50".
                    wart = val.ToString(formatLiczby).Replace("-", "-\xa0");
                }
            }
            else if (typDanychData)
            {
                // Formatted with the current culture's short date pattern.
                wart = ((DateTime)wartRaw).ToShortDateString();
            }
            else
            {
                wart = wartRaw.ToString();
            }
            return wart;
        }
    }
}
