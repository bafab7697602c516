using System;
using System.Collections.Generic;

namespace Infra.Typy
{
    /// <summary>
    /// Pamięć podręczna obiektów wg klucza: obiekt pobierany (np. z bazy) raz dla klucza, także gdy jest null
    /// </summary>
    public class CacheObiektow<T, K>
    {
        readonly Dictionary<K, T> obiekty = new Dictionary<K, T>();

        /// <summary>Obiekt klucza; przy pierwszym pytaniu o klucz pobrany funkcją pobierz</summary>
        public T DajObiekt(K klucz, Func<K, T> pobierz)
        {
            T obiekt;
            if (!obiekty.TryGetValue(klucz, out obiekt))
            {
                obiekt = pobierz(klucz);
                obiekty[klucz] = obiekt;
            }
            return obiekt;
        }
    }

    /// <summary>Pamięć podręczna obiektów wg klucza dwuczęściowego</summary>
    public class CacheObiektow<T, K1, K2>
    {
        readonly CacheObiektow<T, Tuple<K1, K2>> obiekty = new CacheObiektow<T, Tuple<K1, K2>>();

        /// <summary>Obiekt klucza (klucz1, klucz2); przy pierwszym pytaniu o klucz pobrany funkcją pobierz</summary>
        public T DajObiekt(K1 klucz1, K2 klucz2, Func<K1, K2, T> pobierz)
        {
            return obiekty.DajObiekt(Tuple.Create(klucz1, klucz2), k => pobierz(k.Item1, k.Item2));
        }
    }
}
