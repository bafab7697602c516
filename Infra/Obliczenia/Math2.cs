using System;

namespace Infra.Obliczenia
{
    /// <summary>
    /// Większa i mniejsza z dwóch wartości (daty, kwoty, liczby); dla wartości opcjonalnych brak wartości
    /// nie ogranicza (wynikiem jest druga wartość).
    /// </summary>
    public static partial class Math2
    {
        public static T Max<T>(T a, T b) where T : IComparable<T> => a.CompareTo(b) >= 0 ? a : b;

        public static T Min<T>(T a, T b) where T : IComparable<T> => a.CompareTo(b) <= 0 ? a : b;

        public static T? Max<T>(T? a, T? b) where T : struct, IComparable<T> => !a.HasValue ? b : !b.HasValue ? a : Max(a.Value, b.Value);

        public static T? Min<T>(T? a, T? b) where T : struct, IComparable<T> => !a.HasValue ? b : !b.HasValue ? a : Min(a.Value, b.Value);
    }
}
