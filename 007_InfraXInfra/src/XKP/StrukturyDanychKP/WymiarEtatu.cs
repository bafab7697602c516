using System;

namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Wymiar etatu jako ułamek licznik/mianownik; zapis w danych kadrowych "LLLMMM" w postaci "00L00M" (np. "01L02M" - pół etatu)
    /// </summary>
    public class WymiarEtatu
    {
        public int Licznik { get; set; } = 1;
        public int Mianownik { get; set; } = 1;

        /// <summary>Wymiar z zapisu "00L00M"; zapis pusty albo błędny - pełny etat</summary>
        public WymiarEtatu FromString00L00M(string zapis)
        {
            string z = (zapis ?? "").Trim().ToUpper();
            int l, m;
            int iL = z.IndexOf('L'), iM = z.IndexOf('M');
            if (iL > 0 && iM > iL && int.TryParse(z.Substring(0, iL), out l) && int.TryParse(z.Substring(iL + 1, iM - iL - 1), out m) && m > 0)
            {
                Licznik = l;
                Mianownik = m;
            }
            else
            {
                Licznik = 1;
                Mianownik = 1;
            }
            return this;
        }

        /// <summary>Wymiar jako liczba (np. 0,5); przypisanie zapisuje ją ułamkiem o najmniejszym mianowniku (do 99)</summary>
        public decimal DecimalEtat
        {
            get { return (decimal)Licznik / Mianownik; }
            set
            {
                for (int m = 1; m < 100; m++)
                {
                    decimal l = value * m;
                    if (l == Math.Round(l))
                    {
                        Licznik = (int)l;
                        Mianownik = m;
                        return;
                    }
                }
                Mianownik = 99;
                Licznik = (int)Math.Round(value * 99);
            }
        }

        public override string ToString() => string.Format("{0:00}L{1:00}M", Licznik, Mianownik);
    }
}
