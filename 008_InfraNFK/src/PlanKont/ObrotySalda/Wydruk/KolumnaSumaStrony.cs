using System;
using System.Linq;
using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Narzedzia;

namespace Infra.NFK.PlanKont.ObrotySalda.Wydruk
{
    /// <summary>
    /// Reprezenntuje pojedynczą kolumnę sumy dla strony
    /// Kolumna umożliwia pobranie wartości z przesłanego obiektu <see cref="WydrukSumyDane"/>
    /// </summary>
    public class KolumnaSumaStrony : KolumnaRaportu
    {
        /// <summary>
        /// Indeks kolumny
        /// </summary>
        private int indexKolumny; 
        /// <summary>
        /// Tekstowa reprezentacja wartości 0
        /// </summary>
        private string wartoscZero; 

        /// <summary>
        /// Konstruktor kolumny sumy strony
        /// </summary>
        /// <param name="nazwa">Nazwa kontrolki</param>
        /// <param name="indexKolumny">Indeks kolumny</param>
        public KolumnaSumaStrony(string nazwa, int indexKolumny) 
            : base(nazwa)
        {
            // The index is zero-based while NrKol is one-based, so the lookup compares against
            // indexKolumny + 1; column index 0 matches NrKol 1.
            this.indexKolumny = indexKolumny;
            decimal tmp = decimal.Zero;
            // Zero is formatted with the same "n" format as real amounts, so an empty total looks
            // like any other number in the current culture, for example "0.00".
            wartoscZero = tmp.ToString("n");
        }

        /// <summary>
        /// Metoda umożliwiająca wypełnienie kolumny na podstawie przesłanego w parametrze obiektu
        /// </summary>
        /// <param name="zrodloDanych">Objekt zawierający dane do wyświetlenia w kolumnie</param>
        public override void WypelnijWartosc(object zrodloDanych)
        {
            // A direct cast throws if another data object type is passed; only null falls through
            // to an empty cell.
            WydrukSumyDane dane = (WydrukSumyDane)zrodloDanych;
            string wartosc = String.Empty;
            if(dane != null)
            {
                //Szukamy kolumny dla której ustawiamy wartość
                SumaZestawienia s = dane.Sumy.FirstOrDefault(m => m.NrKol == (indexKolumny + 1));
                // No matching column leaves the cell empty, not zero, unlike the currency branches
                // of the other sum columns.
                if(s != null)
                    wartosc = s.SumaKwota1.ToString("n").Replace("-", "-\u00A0");       //POPRAWKA BILANSÓW 3.5.2
            }
            poleWartosci.Text = wartosc;
        }
    }
}
