using System;
using System.Collections.Generic;

namespace Infra.Obliczenia
{
    /// <summary>Operacje na tablicach posortowanych według klucza elementu</summary>
    public static class Array2
    {
        /// <summary>
        /// Wyszukiwanie binarne elementu o kluczu wartosc w tablicy posortowanej rosnąco według klucza (porządek
        /// Comparer&lt;K&gt;.Default); jak Array.BinarySearch: indeks znalezionego elementu, a gdy brak – liczba ujemna
        /// (dopełnienie bitowe miejsca, w którym element by stał)
        /// </summary>
        public static int BinarySearchWartosc<T, K>(T[] tablica, K wartosc, Func<T, K> klucz)
        {
            Comparer<K> porownanie = Comparer<K>.Default;
            int od = 0, @do = tablica.Length - 1;
            while (od <= @do)
            {
                int srodek = od + (@do - od) / 2;
                int wynik = porownanie.Compare(klucz(tablica[srodek]), wartosc);
                if (wynik == 0) return srodek;
                if (wynik < 0) od = srodek + 1; else @do = srodek - 1;
            }
            return ~od;
        }
    }
}
