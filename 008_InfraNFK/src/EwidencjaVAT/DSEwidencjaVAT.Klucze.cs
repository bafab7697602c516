using System;
using System.Data;

namespace Infra.NFK.EwidencjaVAT
{
    /// <summary>
    /// Ewidencja VAT: DanePozycji - pozycje VAT dokumentów pobrane z bazy; VatFaktury - dokumenty, VatRej - sumy
    /// rejestrów VAT, VatRdRej - sumy rodzajów rejestrów VAT (w okresie obrachunkowym i podatkowym). Kolumny
    /// funkcji ewidencji mają nazwy numerów funkcji; kolumny wzorca wydruku są dynamiczne i opisane kluczami
    /// ExtendedProperties.
    /// </summary>
    public partial class DSEwidencjaVAT
    {
        /// <summary>Kolumna dodana wg wzorca wydruku (wartość: true)</summary>
        public const string KluczKolumnaDynamiczna = "KolumnaDynamiczna";
        /// <summary>Numery funkcji kolumny wzorca, po jednej na wiersz wydruku (wartość: short[])</summary>
        public const string KluczFunkcje = "Funkcje";
        /// <summary>Tytuł kolumny wzorca (wartość: string)</summary>
        public const string KluczKolumnaNazwa = "KolumnaNazwa";
        /// <summary>Kolumna tekstowa wyrównywana do prawej (wartość: true)</summary>
        public const string KluczKolumnaWyrowanieDoPrawej = "WyrownanieDoPrawej";

        /// <summary>Tabela ewidencji dla rodzaju wydruku: VatFaktury, VatRej albo VatRdRej</summary>
        public DataTable DajTabeleDlaRodzajuEwVat(string rodzajEwVAT)
        {
            switch (rodzajEwVAT)
            {
                case "VatFaktury": return VatFaktury;
                case "VatRej": return VatRej;
                case "VatRdRej": return VatRdRej;
            }
            throw new ArgumentException("Nieznany rodzaj ewidencji VAT: " + rodzajEwVAT, "rodzajEwVAT");
        }
    }
}
