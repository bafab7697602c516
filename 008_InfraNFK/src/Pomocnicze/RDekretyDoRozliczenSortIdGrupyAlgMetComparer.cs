using System;
using System.Collections.Generic;

namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Porządek rozrachunków do rozliczenia: grupa kont, a w grupie według jej algorytmu (Termin: termin płatności,
    /// Data: data operacji, Para: numer pary, inne – Kolejność: data sporządzenia dowodu i czas założenia) i metody
    /// (LIFO: malejąco, inne – FIFO: rosnąco)
    /// </summary>
    public class RDekretyDoRozliczenSortIdGrupyAlgMetComparer : IComparer<RDekretyDoRozliczen>
    {
        public int Compare(RDekretyDoRozliczen x, RDekretyDoRozliczen y)
        {
            int wynik = Comparer<string>.Default.Compare(x.GrupaKont, y.GrupaKont);
            if (wynik != 0) return wynik;
            switch (x.GrupaAlgRoz)
            {
                case "Termin": wynik = (x.DekretTerminZapl ?? x.DekretDataZapl ?? DateTime.MaxValue).CompareTo(y.DekretTerminZapl ?? y.DekretDataZapl ?? DateTime.MaxValue); break;
                case "Data": wynik = x.DowodDtOperacji.CompareTo(y.DowodDtOperacji); break;
                case "Para": wynik = string.CompareOrdinal(x.NrPary, y.NrPary); break;
            }
            if (wynik == 0) wynik = x.DowodDtSporzadzenia.CompareTo(y.DowodDtSporzadzenia);
            if (wynik == 0) wynik = x.DataCzasZaloz.CompareTo(y.DataCzasZaloz);
            return string.Equals(x.GrupaMetRoz, "LIFO", StringComparison.CurrentCultureIgnoreCase) ? -wynik : wynik;
        }
    }
}
