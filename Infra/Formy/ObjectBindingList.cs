using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Infra.Formy
{
    /// <summary>Lista obiektów do wiązania z kontrolkami (np. źródło listy wyboru)</summary>
    public class ObjectBindingList<T> : BindingList<T>
    {
        public ObjectBindingList()
        {
        }

        /// <summary>Lista z kopią podanych obiektów</summary>
        public ObjectBindingList(IEnumerable<T> obiekty) : base(new List<T>(obiekty))
        {
        }

        /// <summary>Dopisuje obiekty na końcu listy</summary>
        public void AddRange(IEnumerable<T> obiekty)
        {
            foreach (T o in obiekty) Add(o);
        }

        /// <summary>Indeks pierwszego obiektu spełniającego warunek albo -1</summary>
        public int FirstIndexOf(Func<T, bool> warunek)
        {
            for (int i = 0; i < Count; i++)
                if (warunek(this[i])) return i;
            return -1;
        }

        public T[] ToArray()
        {
            T[] t = new T[Count];
            CopyTo(t, 0);
            return t;
        }
    }
}
