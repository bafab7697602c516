using System.Collections.Generic;

namespace System
{
    /// <summary>
    /// Rozszerzenia kolekcji używane w całym programie
    /// </summary>
    public static class RozszerzeniaKolekcji
    {
        /// <summary>Indeks pierwszego elementu spełniającego warunek; -1, gdy takiego nie ma</summary>
        public static int FirstIndexOf<T>(this IEnumerable<T> kolekcja, Func<T, bool> warunek)
        {
            int i = 0;
            foreach (T element in kolekcja)
            {
                if (warunek(element))
                    return i;
                i++;
            }
            return -1;
        }
    }
}
