/*
 * Turns one column of a report row into display text, and is built either from a DataColumn or
 * from a bare name and type. The DataColumn form also reads the decimal format from the column's
 * extended properties. The column type is fixed at construction as decimal, date or other, and it
 * decides the alignment and the formatting. WypelnijWartosc receives the current row view and
 * writes the text into the inherited value field. A hidden column or missing source gives an empty
 * string, a null cell gives a formatted zero or one space, and other values are formatted by type,
 * optionally prefixed with a sum sign.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Formy;

namespace Infra.NFK.Rozrachunki.Kartoteki.Wydruk
{
    /// <summary>
    /// Obsługa kolumny raportu RptKartotekaRozr
    /// </summary>
    public class KolumnaKartoteki : KolumnaRaportu
    {
        string nazwaKolumny;
        Type typDanychKolumny;
        bool typDanychLiczbowy;
        bool typDanychData;
        string formatLiczby = "n";
        bool pusteJako0;
        string wartoscZero;

        public KolumnaKartoteki(DataColumn kolumna, bool pusteJako0)
            : base(kolumna.ColumnName)
        {
            nazwaKolumny = kolumna.ColumnName;

            // The text set later is a finished value, so the report engine must show it as is and
            // not evaluate it as an expression.
            poleWartosci.Calculated = false;

            typDanychKolumny = kolumna.DataType;
            typDanychLiczbowy = typDanychKolumny == typeof(Decimal);
            typDanychData = typDanychKolumny == typeof(DateTime);
            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightBottom;
                // Decimal columns built from a DataColumn replace the default "n" with their own
                // format, so both real amounts and the zero below use it.
                formatLiczby = (string)kolumna.ExtendedProperties[DSKartotekiRozr.KluczDekretyKontaFormatDecimalWartosci];
            }
            // The zero is computed once, so null numeric cells can show it in the same format as
            // real amounts.
            wartoscZero = Decimal.Zero.ToString(formatLiczby);
        }

        public KolumnaKartoteki(string nazwaKolumny, Type typDanych, bool pusteJako0)
            : base(nazwaKolumny)
        {
            this.nazwaKolumny = nazwaKolumny;

            poleWartosci.Calculated = false;

            typDanychKolumny = typDanych;
            typDanychLiczbowy = typDanychKolumny == typeof(Decimal);
            typDanychData = typDanychKolumny == typeof(DateTime);
            this.pusteJako0 = pusteJako0;

            if (typDanychLiczbowy)
            {
                Wyrownanie = C1.Win.C1Report.FieldAlignEnum.RightBottom;
            }
            wartoscZero = Decimal.Zero.ToString(formatLiczby);
        }

        public bool WpiszZnakSumyObokWartosci
        {
            get;
            set;
        }

        public bool UkryjWartosc
        {
            get;
            set;
        }

        public override void WypelnijWartosc(object zrodloDanych)
        {
            if (!UkryjWartosc && zrodloDanych != null)
            {
                DataRow dane = ((DataRowView)zrodloDanych).Row;
                // A DBNull cell is not formatted: numeric columns with pusteJako0 show the
                // precomputed zero, and everything else shows a single space.
                if (dane != null && !dane.IsNull(nazwaKolumny))
                {
                    poleWartosci.Text = DajWartoscKolumny(dane);
                }
                else if (typDanychLiczbowy && pusteJako0)
                {
                    poleWartosci.Text = wartoscZero;
                }
                else
                {
                        poleWartosci.Text = " ";
                }
                
                // This applies after every branch above, so an empty cell becomes "∑" followed by
                // two spaces.
                if (WpiszZnakSumyObokWartosci)
                    poleWartosci.Text = "∑ " + poleWartosci.Text;
            }
            else
            {
                poleWartosci.Text = string.Empty;
            }
        }

        private string DajWartoscKolumny(DataRow dane)
        {
            string doWstawienia="";
            object wartosc = dane[nazwaKolumny];

            if (typDanychLiczbowy)
            {
                // Each hyphen, which here is the minus of a negative amount, gets a non-breaking
                // space after it. For example, -12.50 becomes "-", then NBSP, then "12.50".
                doWstawienia = ((decimal)wartosc).ToString(formatLiczby).Replace("-", "-\u00A0");
            }
            else if (typDanychData)
            {
               doWstawienia = ((DateTime)wartosc).ToShortDateString();
            }
            else
            {
                doWstawienia = wartosc.ToString();
            }

            return doWstawienia;
        }
    }
}
