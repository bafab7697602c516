using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>Kierunki sortowania złożonego pod nazwami, którymi posługują się okna kartotek</summary>
    public static class SimpleSortMethod
    {
        public const SortOrder BrakSortowania = SortOrder.None;
        public const SortOrder Rosnaco = SortOrder.Ascending;
        public const SortOrder Malejaco = SortOrder.Descending;
    }

    /// <summary>
    /// Sortowanie złożone (po kilku kolumnach): tekst sortowania w postaci właściwości Sort BindingSource/DataView
    /// ("Kol1 ASC, Kol2 DESC") i kolumny sortowania (KolumnaSortowania) z kierunkami
    /// </summary>
    public static class SortZlozonyNarzedzia
    {
        /// <summary>Kolumny tekstu sortowania w jego kolejności (nazwa i kierunek; bez kierunku: rosnąco)</summary>
        public static KolumnaSortowania[] DajKolumnySortowaniaZSortStringa(string sortString)
        {
            List<KolumnaSortowania> wynik = new List<KolumnaSortowania>();
            foreach (string czesc in (sortString ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] slowa = czesc.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (slowa.Length == 0) continue;
                string nazwa = slowa[0].Trim('[', ']');
                SortOrder kierunek = slowa.Length > 1 && slowa[slowa.Length - 1].Equals("DESC", StringComparison.OrdinalIgnoreCase)
                    ? SortOrder.Descending : SortOrder.Ascending;
                wynik.Add(new KolumnaSortowania { Nazwa = nazwa, WyswietlanaNazwa = nazwa, KierunekSortowania = kierunek });
            }
            return wynik.ToArray();
        }

        /// <summary>Tekst sortowania z kolumn, które mają kierunek, w ich kolejności</summary>
        public static string DajSortStringBindingSource(IEnumerable<KolumnaSortowania> kolumny)
        {
            return string.Join(", ", kolumny.Where(k => k != null && k.KierunekSortowania != SortOrder.None)
                .Select(k => NazwaDoSortowania(k.Nazwa) + (k.KierunekSortowania == SortOrder.Descending ? " DESC" : " ASC")));
        }

        /// <summary>Nazwa kolumny w tekście sortowania: w nawiasach tylko wtedy, gdy ma znaki spoza liter, cyfr i '_'</summary>
        private static string NazwaDoSortowania(string nazwa)
        {
            return nazwa.All(z => char.IsLetterOrDigit(z) || z == '_') ? nazwa : "[" + nazwa + "]";
        }

        /// <summary>Opis sortowania dla operatora: nazwy wyświetlane kolumn z kierunkiem</summary>
        public static string DajSortStringPrezentacja(IEnumerable<KolumnaSortowania> kolumny)
        {
            return string.Join(", ", kolumny.Where(k => k != null && k.KierunekSortowania != SortOrder.None)
                .Select(k => (k.WyswietlanaNazwa ?? k.Nazwa) + (k.KierunekSortowania == SortOrder.Descending ? " malejąco" : " rosnąco")));
        }

        /// <summary>
        /// Ustawia kolumnom kierunki z tekstu sortowania i porządkuje tablicę: najpierw kolumny tekstu w jego
        /// kolejności, potem pozostałe (bez kierunku). Zwraca, czy każda kolumna tekstu jest wśród kolumn.
        /// </summary>
        public static bool ZastosujSortowanieZSortStringBindingSource(string sortString, KolumnaSortowania[] kolumny)
        {
            if (kolumny == null) return false;
            KolumnaSortowania[] wzor = DajKolumnySortowaniaZSortStringa(sortString);
            List<KolumnaSortowania> kolejnosc = new List<KolumnaSortowania>();
            bool wszystkie = true;
            foreach (KolumnaSortowania w in wzor)
            {
                KolumnaSortowania k = kolumny.FirstOrDefault(x => x != null && !kolejnosc.Contains(x) && string.Equals(x.Nazwa, w.Nazwa, StringComparison.OrdinalIgnoreCase));
                if (k == null) { wszystkie = false; continue; }
                k.KierunekSortowania = w.KierunekSortowania;
                kolejnosc.Add(k);
            }
            foreach (KolumnaSortowania k in kolumny)
            {
                if (k == null || kolejnosc.Contains(k)) continue;
                k.KierunekSortowania = SortOrder.None;
                kolejnosc.Add(k);
            }
            for (int i = 0; i < kolumny.Length && i < kolejnosc.Count; i++) kolumny[i] = kolejnosc[i];
            return wszystkie;
        }
    }
}
