using System;
using Infra.Formy;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    /// <summary>
    /// Reprezenntuje pojedynczą kolumnę sumy dla zespołu
    /// Kolumna umożliwia pobranie wartości z przesłanego obiektu <see cref="WydrukSumyDane"/>
    /// </summary>
    public class KolumnaSumaZespol : KolumnaRaportu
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
        /// Konstruktor Kolumny sumy zespołu
        /// </summary>
        /// <param name="nazwa">Nazwa kontrolki</param>
        /// <param name="indexKolumny">Indeks kolumny</param>
        /// <param name="parametry">Parametry raportu Obroty i Salda</param>
        public KolumnaSumaZespol(string nazwa, int indexKolumny, ParametryRaportu parametry)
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
            // The group sum fills only the first line; for line 2 the cell stays empty even when a
            // second amount exists.
            string wartosc = "";
            // Unlike the publication sum, null entries in Sumy are not filtered here, and NrKol is
            // compared as index + 1.
            SumaZestawienia s = dane.Sumy.FirstOrDefault(m => m.NrKol == (indexKolumny + 1));
            // The check on s comes after the lookup, so a missing column and a second line both
            // give an empty cell.
            if (dane.NrLinii == 1 && s != null)
            {
                if (dane.SyWaluty != null)
                {
                    // A symbol with no matching currency total prints the plain zero text, with no
                    // currency suffix.
                    SumaZestawieniaWaluta w = s.SumaWaluta.FirstOrDefault(sw => sw.SyWaluty == dane.SyWaluty);
                    if (w != null)
                        wartosc = w.SumaKwota1Wal.ToString("n").Replace("-", "-\u00A0") + " " + dane.SyWaluty;
                    else
                        wartosc = wartoscZero;
                }
                else
                    wartosc = s.SumaKwota1.ToString("n").Replace("-", "-\u00A0");
            }
            return wartosc;
        }
        #endregion
    }
}
