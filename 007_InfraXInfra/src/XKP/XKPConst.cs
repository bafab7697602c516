namespace Infra.XInfra.XKP
{
    /// <summary>Stałe modułu kadr i płac</summary>
    public static class XKPConst
    {
        /// <summary>Symbol modułu kadr i płac</summary>
        public const string SymbolModulu = "NKP";

        /// <summary>Symbol obiektu ewidencyjnego (XNagObEw) kartoteki osobowej (tabela XKOP)</summary>
        public const string SymbolXNagObEw = "XKP";
    }
}
