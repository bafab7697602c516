/*
 * Wraps a day-type symbol in a value object that can only be created through RodzajDniaSymbol,
 * because the constructor is private. Two instances are equal when their symbols are equal by
 * ordinal, case-sensitive comparison, and a null symbol hashes to 0.
 */
namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>
    /// Rodzaj dnia kalendarza albo harmonogramu, zapisany w bazie jednym symbolem (KPKalenDaty.RodzajDnia,
    /// KPHarmCzP.RodzajDnia)
    /// </summary>
    public class RodzajDnia
    {
        RodzajDnia(string symbol)
        {
            Symbol = symbol;
        }

        public string Symbol { get; }

        public static RodzajDnia RodzajDniaSymbol(string symbol)
        {
            return new RodzajDnia(symbol);
        }

        public override bool Equals(object obj)
        {
            return obj is RodzajDnia r && r.Symbol == Symbol;
        }

        public override int GetHashCode()
        {
            return Symbol == null ? 0 : Symbol.GetHashCode();
        }

        public override string ToString()
        {
            return Symbol;
        }
    }
}
