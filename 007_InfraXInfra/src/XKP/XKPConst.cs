using System;

namespace Infra.XInfra.XKP
{
    /// <summary>Stałe modułu kadr i płac</summary>
    public static class XKPConst
    {
        /// <summary>Symbol modułu kadr i płac</summary>
        public const string SymbolModulu = "NKP";

        /// <summary>Symbol obiektu ewidencyjnego (XNagObEw) kartoteki osobowej (tabela XKOP)</summary>
        public const string SymbolXNagObEw = "XKP";

        /// <summary>Data pusta (niewypełniona) w danych kadrowych</summary>
        public static readonly DateTime DataZerowa = new DateTime(1900, 1, 1);

        /// <summary>Najmniejsza data danych kadrowych: data do nie większa od niej znaczy "bez końca"</summary>
        public static readonly DateTime DataMinimalna = DataZerowa;

        /// <summary>Symbole słowników różnych kadr (KPSlRozne.SymbSlow): narodowość (obywatelstwo), wykształcenie, zawody</summary>
        public const string KPSlRozneSymbSlowNarodowosc = "101";
        public const string KPSlRozneSymbSlowKodWykszt = "102";
        public const string KPSlRozneSymbSlowKodZawodu = "103";

        /// <summary>Pierwszy dzień roku</summary>
        public static DateTime DataBOY(int rok) => new DateTime(rok, 1, 1);
    }
}
