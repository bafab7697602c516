namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Sumy zbiorcze VAT: FKVatSumy ma dla każdego okresu zestawienia trzy kolumny kwot (netto, VAT, brutto),
    /// dodawane dynamicznie i opisane kluczami ExtendedProperties; ZrodlaDanych - udział dokumentów
    /// (DaneDokumenty) w kolumnach kwot sum.
    /// </summary>
    public partial class DSSumyZbiorczeVAT
    {
        /// <summary>Kolumna kwoty okresu (wartość: true)</summary>
        public const string KluczKolumnaDynamiczna = "KolumnaDynamiczna";
        /// <summary>Opis okresu kolumny, np. "2024/01" (wartość: string)</summary>
        public const string KluczOpisOkresu = "OpisOkresu";
        /// <summary>Rodzaj kwoty kolumny: WartoscNetto, WartoscVat albo WartoscBrutto</summary>
        public const string KluczNettoVatBrutto = "NettoVatBrutto";
        /// <summary>Okres kolumny (wartość: Infra.Typy.PrzedzialCzasu; bez wyboru okresu: daty puste)</summary>
        public const string KluczPrzedzialCzasu = "PrzedzialCzasu";

        public const string WartoscNetto = "N";
        public const string WartoscVat = "V";
        public const string WartoscBrutto = "B";
    }
}
