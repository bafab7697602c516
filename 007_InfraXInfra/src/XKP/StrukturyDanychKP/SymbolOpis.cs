/*
 * Immutable pair of a dictionary symbol and its description, set once in the constructor.
 */
namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>Symbol obiektu słownikowego z jego opisem</summary>
    public class SymbolOpis
    {
        public SymbolOpis(string symbol, string opis)
        {
            Symbol = symbol;
            Opis = opis;
        }

        public string Symbol { get; }
        public string Opis { get; }
    }
}
