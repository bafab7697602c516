using System;
using System.Collections.Generic;

namespace Infra.NFK.Pomocnicze
{
    /// <summary>
    /// Porządek rozrachunków do rozliczenia: grupa kont, termin płatności dekretu, data zapłaty, data sporządzenia
    /// dowodu (brak daty – na końcu), numer pary
    /// </summary>
    public class RDekretyDoRozliczenSortIdGrupyDekretTerDataZapComparer : IComparer<RDekretyDoRozliczen>
    {
        public int Compare(RDekretyDoRozliczen x, RDekretyDoRozliczen y)
        {
            int wynik = Comparer<string>.Default.Compare(x.GrupaKont, y.GrupaKont);
            if (wynik == 0) wynik = (x.DekretTerminZapl ?? DateTime.MaxValue).CompareTo(y.DekretTerminZapl ?? DateTime.MaxValue);
            if (wynik == 0) wynik = (x.DekretDataZapl ?? DateTime.MaxValue).CompareTo(y.DekretDataZapl ?? DateTime.MaxValue);
            if (wynik == 0) wynik = x.DowodDtSporzadzenia.CompareTo(y.DowodDtSporzadzenia);
            if (wynik == 0) wynik = string.CompareOrdinal(x.NrPary, y.NrPary);
            return wynik;
        }
    }
}
