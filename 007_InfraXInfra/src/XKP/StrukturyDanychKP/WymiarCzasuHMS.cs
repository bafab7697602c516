/*
 * Holds a duration in a TimeSpan and converts it to and from the GG.MM decimal stored in the
 * database and to fractional hours. Its arithmetic and comparison operators all act on the
 * underlying TimeSpan.
 */
using System;

namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Wymiar czasu w godzinach, minutach i sekundach; w bazie zapisywany jako liczba GG.MM
    /// (np. 7.30 to 7 godzin 30 minut)
    /// </summary>
    public struct WymiarCzasuHMS
    {
        TimeSpan czas;

        public WymiarCzasuHMS(int godziny, int minuty, int sekundy)
        {
            czas = new TimeSpan(godziny, minuty, sekundy);
        }

        /// <summary>Wymiar z liczby GG.MM zapisanej w bazie</summary>
        public static WymiarCzasuHMS FromInfraSqlHM(decimal godzMin)
        {
            // Example: 7.30 gives godz 7 and min round(0.30 × 100) = 30. For -7.30 the result is
            // -7 and -30, which TimeSpan combines into minus 7 h 30 min.
            int godz = (int)decimal.Truncate(godzMin);
            int min = (int)decimal.Round((godzMin - godz) * 100m);
            return new WymiarCzasuHMS(godz, min, 0);
        }

        public WymiarCzasuHMS(TimeSpan czas)
        {
            this.czas = czas;
        }

        /// <summary>Godzina dnia z daty (czas od północy)</summary>
        public WymiarCzasuHMS(DateTime data)
        {
            czas = data.TimeOfDay;
        }

        public static readonly WymiarCzasuHMS Zero = new WymiarCzasuHMS(TimeSpan.Zero);

        /// <summary>Wymiar jako liczba GG.MM zapisywana w bazie (np. 7 godzin 30 minut to 7.30)</summary>
        public decimal InfraSqlHM
        {
            get
            {
                // Duration takes the absolute value, so hours and minutes are built from a
                // positive span and the sign is restored at the end. Seconds are dropped and hours
                // may exceed 24, e.g. 25 h 30 min 40 s gives 25.30.
                TimeSpan t = czas.Duration();
                decimal hm = (int)t.TotalHours + t.Minutes / 100m;
                return czas < TimeSpan.Zero ? -hm : hm;
            }
        }

        /// <summary>Wymiar jako liczba godzin z ułamkiem (np. 7 godzin 30 minut to 7.5)</summary>
        public decimal DecimalHM
        {
            // Rounded to two decimals: 7 h 20 min is 26400 / 3600 = 7.333… and reads as 7.33. The
            // setter rounds to whole seconds.
            get { return Math.Round((decimal)czas.TotalSeconds / 3600m, 2); }
            set { czas = TimeSpan.FromSeconds(Math.Round((double)(value * 3600m))); }
        }

        public static explicit operator TimeSpan(WymiarCzasuHMS w) => w.czas;

        public static WymiarCzasuHMS operator +(WymiarCzasuHMS a, WymiarCzasuHMS b) => new WymiarCzasuHMS(a.czas + b.czas);
        public static WymiarCzasuHMS operator -(WymiarCzasuHMS a, WymiarCzasuHMS b) => new WymiarCzasuHMS(a.czas - b.czas);
        /// <summary>
        /// Multiplication and division work in seconds and round to whole seconds: 7 h 30 min × 1.5
        /// is 40500 s, that is 11 h 15 min. Dividing by 0 throws DivideByZeroException.
        /// </summary>
        public static WymiarCzasuHMS operator *(WymiarCzasuHMS a, decimal b) => new WymiarCzasuHMS(TimeSpan.FromSeconds(Math.Round((double)((decimal)a.czas.TotalSeconds * b))));
        public static WymiarCzasuHMS operator /(WymiarCzasuHMS a, decimal b) => new WymiarCzasuHMS(TimeSpan.FromSeconds(Math.Round((double)((decimal)a.czas.TotalSeconds / b))));
        public static bool operator <(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas < b.czas;
        public static bool operator >(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas > b.czas;
        public static bool operator <=(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas <= b.czas;
        public static bool operator >=(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas >= b.czas;
        public static bool operator ==(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas == b.czas;
        public static bool operator !=(WymiarCzasuHMS a, WymiarCzasuHMS b) => a.czas != b.czas;
        public override bool Equals(object obj) => obj is WymiarCzasuHMS w && w.czas == czas;
        public override int GetHashCode() => czas.GetHashCode();
    }
}
