/*
 * Turns one data-table column into a report column and renders each row's value as text. Both
 * constructors record the column name and type, flag whether it is decimal or DateTime, and choose
 * an alignment. WypelnijWartosc receives the current row as a DataRowView and passes non-null
 * values to DajWartoscKolumny, which formats decimals with the "n" format and dates as short
 * dates. A hidden value gives an empty string, and a null value gives a blank or a formatted zero,
 * depending on flags set beforehand.
 */
using System;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Report;
using Infra.Formy;

namespace Infra.NFK.EwidencjaVAT.Wydruk
{
    public class KolumnaEwidencjiVAT : KolumnaRaportu
    {
        #region Zmienne obiektu

        private string nazwaKolumny;
        private Type typDanychKolumny;
        /// <summary>
        /// Set only for exactly decimal; other numeric types such as int or double are formatted
        /// with ToString like text.
        /// </summary>
        private bool typDanychLiczbowy;
        private bool typDanychData;
        private bool pusteJako0;
        /// <summary>
        /// Text for zero, computed once in each constructor and shown for a null numeric value when
        /// pusteJako0 is set.
        /// </summary>
        private string wartoscZero;
        /// <summary>
        /// Standard "n" format: group separators and the culture's default decimals, e.g. 1234.5
        /// gives "1,234.50" under en-US.
        /// </summary>
        private string formatLiczby = "n";

        #endregion

        public Type TypDanych
        {
            get { return typDanychKolumny; }
        }

        #region Konstruktory


        /// <summary>
        /// Konstruktor tworz¹cy kolumnê na podstawie kolumny tabeli danych
        /// </summary>
        /// <param name="kolumna">kolumna tabeli danych</param>
        /// <param name="pusteJako0">czy puste wartoœci liczbowe wypisywaæ jako 0</param>
        public KolumnaEwidencjiVAT(DataColumn kolumna, bool pusteJako0)
            : base(kolumna.ColumnName)
        {
            nazwaKolumny = kolumna.ColumnName;
            // Not calculated, so the Text written per row is printed as is instead of being
            // evaluated as a report expression.
            poleWartosci.Calculated = false;

            typDanychKolumny = kolumna.DataType;
            typDanychLiczbowy = (typDanychKolumny == typeof(decimal));
            typDanychData = (typDanychKolumny == typeof(DateTime));
            this.pusteJako0 = pusteJako0;

            // Any non-string type is right-aligned. A string column is right-aligned only when the
            // table column carries the DSEwidencjaVAT right-alignment key in its
            // ExtendedProperties.
            if (typDanychKolumny != typeof(string))
            {
                this.Wyrownanie = FieldAlignEnum.RightBottom;
            }
            else
            {
                if (kolumna.ExtendedProperties.ContainsKey(DSEwidencjaVAT.KluczKolumnaWyrowanieDoPrawej))
                {
                    this.Wyrownanie = FieldAlignEnum.RightBottom;
                }
                else
                {
                    this.Wyrownanie = FieldAlignEnum.LeftBottom;
                }
            }

            // The field initializer for formatLiczby has already run here, so the zero text uses
            // "n".
            wartoscZero = decimal.Zero.ToString(formatLiczby);
        }

        /// <summary>
        /// Konstruktor ustawiaj¹cy wszystkie parametry kolumny
        /// </summary>
        /// <param name="nazwaKolumny">nazwa kolumny</param>
        /// <param name="typDanych">typ danych kolumny</param>
        /// <param name="pusteJako0">czy puste wartoœci liczbowe wypisywaæ jako 0</param>
        public KolumnaEwidencjiVAT(string nazwaKolumny, Type typDanych, bool pusteJako0)
            : base(nazwaKolumny)
        {
            this.nazwaKolumny = nazwaKolumny;
            poleWartosci.Calculated = false;

            typDanychKolumny = typDanych;
            typDanychLiczbowy = (typDanychKolumny == typeof(decimal));
            typDanychData = (typDanychKolumny == typeof(DateTime));
            this.pusteJako0 = pusteJako0;

            // Unlike the DataColumn constructor, only decimal columns are right-aligned here;
            // dates and other types keep the base class alignment.
            if (typDanychLiczbowy)
            {
                this.Wyrownanie = FieldAlignEnum.RightBottom;
            }
            wartoscZero = decimal.Zero.ToString(formatLiczby);
        }

        public bool WpiszZnakSumyObokWartosci { get; set; }

        public bool UkryjWartosc { get; set; }
        #endregion

        #region Metody przes³aniaj¹ce dziedziczone

        /// <summary>
        /// Wpisuje do pola wartoœci sformatowan¹ wartoœæ kolumny z bie¿¹cego wiersza danych
        /// </summary>
        /// <param name="zrodloDanych">bie¿¹cy wiersz danych (DataRowView)</param>
        public override void WypelnijWartosc(object zrodloDanych)
        {
            // When the value is hidden or there is no row, the field gets an empty string and the
            // sum sign is not added.
            if (!UkryjWartosc && zrodloDanych != null)
            {
                DataRow dataRow = ((DataRowView)zrodloDanych).Row;
                // The cast above requires a DataRowView; the column is then read by name from its
                // underlying row.
                if (dataRow != null && !dataRow.IsNull(nazwaKolumny))
                {
                    poleWartosci.Text = DajWartoscKolumny(dataRow);
                }
                else
                    if (typDanychLiczbowy && pusteJako0)
                    {
                        poleWartosci.Text = wartoscZero;
                    }
                    else
                    {
                        // A null value that is not shown as zero becomes a single space, not an
                        // empty string.
                        poleWartosci.Text = " ";
                    }
                // The prefix is also added to a blank or zero value, e.g. a null decimal with
                // pusteJako0 gives "∑ 0.00".
                if (WpiszZnakSumyObokWartosci)
                {
                    poleWartosci.Text = "∑ " + poleWartosci.Text;
                }

            }
            else
            {
                poleWartosci.Text = string.Empty;
            }
        }

        private string DajWartoscKolumny(DataRow dane)
        {
            string wynik = "";
            // The stored value must match the declared type, because the casts below are
            // unchecked.
            var ob = dane[nazwaKolumny];
            if (typDanychLiczbowy)
            {
                // Puts a no-break space after each minus sign, e.g. -1234.5 gives "- 1,234.50"
                // with the sign kept on the same line as the digits.
                wynik = ((decimal)ob).ToString(formatLiczby).Replace("-", "-\u00A0");
            }
            else
                if (typDanychData)
                {
                    // Date only, in the current culture's short pattern; the time part is dropped.
                    wynik = ((DateTime)ob).ToShortDateString();
                }
                else
                {
                    wynik = ob.ToString();
                }
            return wynik;
        }

        #endregion



    }
}
