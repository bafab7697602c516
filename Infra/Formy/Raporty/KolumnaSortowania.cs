using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Kolumna, po której można sortować (i sumować) raport: nazwa kolumny danych, nazwa pokazywana
    /// i kierunek sortowania (SortOrder.None: kolumna nie sortuje)
    /// </summary>
    public class KolumnaSortowania
    {
        public string Nazwa { get; set; }
        public string WyswietlanaNazwa { get; set; }
        public SortOrder KierunekSortowania { get; set; } = SortOrder.None;

        /// <summary>Kierunki sortowania pod nazwami, którymi posługują się raporty dzienników</summary>
        public static class Kierunek
        {
            public const SortOrder bez = SortOrder.None;
        }

        /// <summary>Kierunki sortowania pod nazwami, którymi posługują się kartoteki rozrachunków</summary>
        public static class KierunekSortowaniaKol
        {
            public const SortOrder NieSortuj = SortOrder.None;
        }

        public override string ToString() => WyswietlanaNazwa ?? Nazwa;
    }
}
