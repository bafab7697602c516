namespace Infra.NFK.Kartoteki
{
    /// <summary>
    /// Kartoteki kont księgi głównej: konta (XTPKOpis), dekrety konta z kolumnami wzorca wydruku (DekretyKonta,
    /// kolumna wzorca nazywa się numerem funkcji kartoteki), sumy konta (SumyKonta) i konta przeciwstawne.
    /// </summary>
    public partial class DSKartotekiKsiegaGlowna
    {
        /// <summary>Właściwość rozszerzona kolumny wzorca: nagłówek kolumny (string).</summary>
        public const string KluczDekretyKontaNazwaKolumny = "NazwaKolumny";
        /// <summary>Właściwość rozszerzona kolumny wzorca: typ pojedynczej wartości funkcji (Type).</summary>
        public const string KluczDekretyKontaTypDanychWartosci = "TypDanychWartosci";
        /// <summary>Właściwość rozszerzona kolumny wzorca: liczba wierszy (funkcji) kolumny (int).</summary>
        public const string KluczDekretyKontaIloscWierszy = "IloscWierszy";
        /// <summary>Właściwość rozszerzona kolumny wzorca: format kwoty (string).</summary>
        public const string KluczDekretyKontaFormatDecimalWartosci = "FormatDecimalWartosci";
        /// <summary>Właściwość rozszerzona kolumny wzorca: wiersze (KartWiersz) funkcji w kolejności wydruku (short[]).</summary>
        public const string KluczDekretyKontaWierszeFunkcji = "WierszeFunkcji";
    }
}
