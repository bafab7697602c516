using System;
using System.Linq;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    /// <summary>
    /// Reprezenntuje pojedynczą kolumnę sumy dla wydawnictwa
    /// Kolumna umożliwia pobranie wartości z przesłanego obiektu <see cref="WydrukSumyDane"/>
    /// </summary>
    public class KolumnaSumaWydawnictwa : KolumnaRaportu
    {
        /// <summary>
        /// Indeks kolumny
        /// </summary>
        private int indexKolumny;
        /// <summary>
        /// Parametry raportu Obroty i Salda
        /// </summary>
        private ParametryRaportu parametry;
        /// <summary>
        /// Tekstowa reprezentacja wartości 0
        /// </summary>
        private string wartoscZero;

        /// <summary>
        /// Konstruktor kolumny sumy wydawnictwa
        /// </summary>
        /// <param name="nazwa">Nazwa kontrolki</param>
        /// <param name="indexKolumny">Indeks kolumny</param>
        /// <param name="parametry">Parametry raportu</param>
        public KolumnaSumaWydawnictwa(string nazwa, int indexKolumny, ParametryRaportu parametry)
            : base(nazwa)
        {
            this.indexKolumny = indexKolumny;
            this.parametry = parametry;
            decimal tmp = decimal.Zero;
            wartoscZero = tmp.ToString("n");
        }

        /// <summary>
        /// Metoda umożliwiająca wypełnienie kolumny na podstawie przesłanego w parametrze obiektu
        /// </summary>
        /// <param name="zrodloDanych">Objekt zawierający dane do wyświetlenia w kolumnie</param>
        public override void WypelnijWartosc(object zrodloDanych)
        {
            WydrukSumyDane dane = (WydrukSumyDane)zrodloDanych;
            if (dane != null)
                poleWartosci.Text = DajWartoscKolumny(dane);
            else
                poleWartosci.Text = String.Empty;
        }

        #region Metody pomocnicze
        /// <summary>
        /// Funkcja zwraca wartość dla kolumny na podstawie przesłanego obiektu
        /// </summary>
        /// <param name="dane">Obiekt z danymi sum</param>
        /// <returns>Wartość dla kolumny</returns>
        private string DajWartoscKolumny(WydrukSumyDane dane)
        {
            string wartosc = "";
            // Null entries in Sumy are skipped here, so a gap in the list does not throw during
            // the lookup.
            SumaZestawienia s = dane.Sumy.FirstOrDefault(m => ((m!= null) && (m.NrKol == (indexKolumny + 1))));
            if (s != null)
            {
                // A set currency symbol switches the cell to that currency's totals, and the
                // symbol is appended after the amount.
                if (dane.SyWaluty != null)
                {
                    // The symbol must match exactly, because == on strings is ordinal and
                    // case-sensitive; no match prints the zero text without a currency symbol.
                    SumaZestawieniaWaluta w = s.SumaWaluta.FirstOrDefault(sw => sw.SyWaluty == dane.SyWaluty);
                    if (w != null)
                    {
                        // Line 1 shows the first amount; any other line number shows the second
                        // amount, used by two-line balance accounts.
                        if (dane.NrLinii == 1)
                            wartosc = w.SumaKwota1Wal.ToString("n").Replace("-", "-\u00A0") + " " + dane.SyWaluty;
                        else
                            wartosc = w.SumaKwota2Wal.ToString("n").Replace("-", "-\u00A0") + " " + dane.SyWaluty;
                    }
                    else
                        wartosc = wartoscZero;
                }
                else
                {
                    if (dane.NrLinii == 1)
                        wartosc = s.SumaKwota1.ToString("n").Replace("-", "-\u00A0");           //POPRAWKA BILANSÓW 3.5.2
                    else
                        wartosc = s.SumaKwota2.ToString("n").Replace("-", "-\u00A0");           //POPRAWKA BILANSÓW 3.5.2
                }
            }
            // The result is empty only when the column number has no total; otherwise some number
            // is always printed.
            return wartosc;
        }
            #endregion
    }
}
