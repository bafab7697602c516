using System;

namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Wymiar czasu w godzinach, minutach i sekundach; w bazie zapisywany jako liczba GG.MM
    /// (np. 7.30 to 7 godzin 30 minut)
    /// </summary>
    public struct WymiarCzasuHMS
    {
        readonly TimeSpan czas;

        public WymiarCzasuHMS(int godziny, int minuty, int sekundy)
        {
            czas = new TimeSpan(godziny, minuty, sekundy);
        }

        /// <summary>Wymiar z liczby GG.MM zapisanej w bazie</summary>
        public static WymiarCzasuHMS FromInfraSqlHM(decimal godzMin)
        {
            int godz = (int)decimal.Truncate(godzMin);
            int min = (int)decimal.Round((godzMin - godz) * 100m);
            return new WymiarCzasuHMS(godz, min, 0);
        }

        public static explicit operator TimeSpan(WymiarCzasuHMS w) => w.czas;
    }
}
