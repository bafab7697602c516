using System;

namespace Infra.Typy
{
    /// <summary>
    /// Miesiąc kalendarzowy danego roku; porównywany najpierw po roku, potem po miesiącu. Miesiące okresów
    /// sprawozdawczych obejmują też 0 (bilans otwarcia) i 13 (zamknięcie roku).
    /// </summary>
    public struct RokMiesiac : IEquatable<RokMiesiac>, IComparable<RokMiesiac>
    {
        public RokMiesiac(int rok, int miesiac)
        {
            if (miesiac < 0 || miesiac > 13) throw new ArgumentOutOfRangeException(nameof(miesiac));
            Rok = (short)rok;
            Miesiac = (short)miesiac;
        }

        /// <summary>Miesiąc, w którym jest dzień</summary>
        public RokMiesiac(DateTime data) : this(data.Year, data.Month)
        {
        }

        /// <summary>Miesiąc dzisiejszego dnia</summary>
        public static RokMiesiac Biezacy => new RokMiesiac(DateTime.Today);

        public short Rok { get; }
        public short Miesiac { get; }

        /// <summary>Pierwszy dzień miesiąca (miesiąc spoza 1–12, np. 0 – bilans otwarcia: najbliższy z nich)</summary>
        public DateTime PoczatekMiesiaca => new DateTime(Rok, Math.Min(Math.Max((int)Miesiac, 1), 12), 1);

        /// <summary>Ostatni dzień miesiąca (miesiąc spoza 1–12: najbliższy z nich)</summary>
        public DateTime KoniecMiesiaca => PoczatekMiesiaca.AddMonths(1).AddDays(-1);

        /// <summary>Miesiąc przesunięty o ile miesięcy (ujemne - wstecz)</summary>
        public RokMiesiac DodajMiesiace(int ile) => new RokMiesiac(PoczatekMiesiaca.AddMonths(ile));

        /// <summary>Miesiąc jako przedział dni (od pierwszego do ostatniego dnia)</summary>
        public PrzedzialCzasu JakoPrzedzialCzasu() => new PrzedzialCzasu(PoczatekMiesiaca, KoniecMiesiaca);

        /// <summary>Miesiąc jako "rrrr-mm", np. "2024-03"</summary>
        public override string ToString() => string.Format("{0:0000}-{1:00}", Rok, Miesiac);

        public int CompareTo(RokMiesiac inny) => Rok != inny.Rok ? Rok.CompareTo(inny.Rok) : Miesiac.CompareTo(inny.Miesiac);
        public bool Equals(RokMiesiac inny) => Rok == inny.Rok && Miesiac == inny.Miesiac;
        public override bool Equals(object obj) => obj is RokMiesiac r && Equals(r);
        public override int GetHashCode() => Rok * 12 + Miesiac;

        public static bool operator <(RokMiesiac a, RokMiesiac b) => a.CompareTo(b) < 0;
        public static bool operator >(RokMiesiac a, RokMiesiac b) => a.CompareTo(b) > 0;
        public static bool operator <=(RokMiesiac a, RokMiesiac b) => a.CompareTo(b) <= 0;
        public static bool operator >=(RokMiesiac a, RokMiesiac b) => a.CompareTo(b) >= 0;
        public static bool operator ==(RokMiesiac a, RokMiesiac b) => a.Equals(b);
        public static bool operator !=(RokMiesiac a, RokMiesiac b) => !a.Equals(b);
    }
}
