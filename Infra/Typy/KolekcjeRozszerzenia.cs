using System;
using System.Collections.Generic;

namespace Infra.Typy
{
    /// <summary>Rozszerzenia kolekcji</summary>
    public static class KolekcjeRozszerzenia
    {
        /// <summary>Wykonuje akcję dla każdego elementu (kolekcja wyliczona najpierw do tablicy, więc akcja może ją zmieniać)</summary>
        public static void ForEach<T>(this IEnumerable<T> elementy, Action<T> akcja)
        {
            foreach (T e in new List<T>(elementy))
                akcja(e);
        }
    }
}
