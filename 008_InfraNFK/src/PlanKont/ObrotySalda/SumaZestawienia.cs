using System.Collections.Generic;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Obiekt przechowujący sumy różnych kolumn zestawienia oraz powiązane z nim sumy walutowe
    /// </summary>
    public class SumaZestawienia
    {
        /// <summary>
        /// Numer kolumny zestawienia dla której wyliczana jest suma
        /// </summary>
        public int NrKol { get; set; }

        /// <summary>
        /// Wyliczona, zsumowana wartość dla danej kolumny (w przypadku obecności wartosci walutowych wszystkie wartości walutowe 
        /// przeliczone zostają na walutę krajową)
        /// </summary>
        public decimal SumaKwota1 { get; set; }

        /// <summary>
        /// Wyliczona, zsumowana wartość dla kolumn używanych dla wierszy przeznaczonych dla dwóch wartości
        /// </summary>
        public decimal SumaKwota2 { get; set; }

        /// <summary>
        /// Lista zwierająca sumy walutowe dla danego zestawienia
        /// </summary>
        public List<SumaZestawieniaWaluta> SumaWaluta { get; set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        public SumaZestawienia()
        {
            // The list starts empty rather than null, so callers can search it with FirstOrDefault
            // straight away; a column with no foreign-currency totals just has no entries, and
            // readers then print the zero text.
            SumaWaluta = new List<SumaZestawieniaWaluta>();
        }
    }

    /// <summary>
    /// Waluta do sumy dla danej kolumny
    /// </summary>
    public class SumaZestawieniaWaluta
    {
        /// <summary>
        /// Symbol waluty
        /// </summary>
        public string SyWaluty { get; set; }
        /// <summary>
        /// Suma dla danej kolumny
        /// </summary>
        public decimal SumaKwota1Wal { get; set; }
        /// <summary>
        /// Suma dla kolumn używanych dla wierszy przeznaczonych dla dwóch wartości
        /// </summary>
        public decimal SumaKwota2Wal { get; set; }
        /// <summary>
        /// Konstruktor
        /// </summary>
        public SumaZestawieniaWaluta()
        {
        }
    }
}
