/*
 * Represents a quarter of a year as an immutable value, compared by year and quarter, with its
 * first and last day and a conversion to a time range. The default value, exposed as Pusty, has
 * year and quarter 0.
 */
using System;

namespace Infra.Typy
{
    /// <summary>
    /// Kwartał danego roku (1–4); Pusty: żaden
    /// </summary>
    public struct RokKwartal : IEquatable<RokKwartal>
    {
        public static readonly RokKwartal Pusty = default(RokKwartal);

        public RokKwartal(int rok, int kwartal)
        {
            // The range is checked only in constructors. Pusty bypasses it with Kwartal 0, and for
            // it PoczatekKwartalu would compute month -2, which DateTime rejects.
            if (kwartal < 1 || kwartal > 4) throw new ArgumentOutOfRangeException(nameof(kwartal));
            Rok = rok;
            Kwartal = kwartal;
        }

        /// <summary>Kwartał, w którym leży dzień</summary>
        public RokKwartal(DateTime dzien) : this(dzien.Year, (dzien.Month - 1) / 3 + 1)
        {
        }

        public int Rok { get; }
        public int Kwartal { get; }

        /// <summary>Pierwszy dzień kwartału</summary>
        private DateTime PoczatekKwartalu => new DateTime(Rok, (Kwartal - 1) * 3 + 1, 1);
        /// <summary>Ostatni dzień kwartału</summary>
        public DateTime KoniecKwartalu => PoczatekKwartalu.AddMonths(3).AddDays(-1);

        /// <summary>
        /// Both ends are midnight dates, and the end is the last day itself: quarter 2 gives 1
        /// April to 30 June of Rok.
        /// </summary>
        public PrzedzialCzasu JakoPrzedzialCzasu() => new PrzedzialCzasu(PoczatekKwartalu, KoniecKwartalu);

        public bool Equals(RokKwartal inny) => Rok == inny.Rok && Kwartal == inny.Kwartal;
        public override bool Equals(object obj) => obj is RokKwartal r && Equals(r);
        /// <summary>
        /// Equal values always hash equally: Rok 10 with Kwartal 3 gives 43.
        /// </summary>
        public override int GetHashCode() => Rok * 4 + Kwartal;
        public static bool operator ==(RokKwartal a, RokKwartal b) => a.Equals(b);
        public static bool operator !=(RokKwartal a, RokKwartal b) => !a.Equals(b);

        public override string ToString() => string.Format("{0} kw. {1}", Kwartal, Rok);
    }
}
