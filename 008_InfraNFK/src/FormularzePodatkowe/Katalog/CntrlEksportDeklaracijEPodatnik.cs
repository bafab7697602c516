using System;
using System.Globalization;

namespace Infra.NFK.FormularzePodatkowe.Katalog
{
    /// <summary>
    /// Wartości pól deklaracji w postaci, w jakiej przyjmuje je e-Podatnik: liczby bez separatora tysięcy
    /// z kropką dziesiętną, daty "rrrr-mm-dd".
    /// </summary>
    public class CntrlEksportDeklaracijEPodatnik
    {
        public string Wartosc(int wartosc)
        {
            return wartosc.ToString(CultureInfo.InvariantCulture);
        }

        public string Wartosc(decimal wartosc)
        {
            return wartosc.ToString("0.##", CultureInfo.InvariantCulture);
        }

        public string Wartosc(DateTime wartosc)
        {
            return wartosc.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        }
    }
}
