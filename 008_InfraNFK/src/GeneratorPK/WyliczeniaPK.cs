using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>Algorytm kwoty dekretu schematu generatora PK (kody: PKKwotaAlgEnumRozszerzenia)</summary>
    public enum PKKwotaAlgEnum { Funkcja, Stala, Bez }

    /// <summary>Algorytm ustalenia cechy podatkowej strony dekretu (kody: PKPodatekAlgWMEnumRozszerzenia)</summary>
    public enum PKPodatekAlgWMEnum { Dekret, NowaData, NowyRodz }

    /// <summary>Cecha podatkowa strony dekretu (kody: PKPodatekWMEnumRozszerzenia)</summary>
    public enum PKPodatekWMEnum { Podatkowe, Niepodatkowe, Tymczasowe, Zmienne }

    /// <summary>Rodzaj pozycji strony dekretu (kody: PKPozycjaWMEnumRozszerzenia)</summary>
    public enum PKPozycjaWMEnum { DaneKonto, Doksiegowanie, Korekta, Przeksiegowanie, Techniczny, Wyksiegowanie }

    /// <summary>Okres ważności schematu: całego schematu albo każdej pozycji (kody: OkresWaznosciSchematuPKEnumRozszerzenia)</summary>
    public enum OkresWaznosciSchematuPKEnum { Schemat, PozycjaSchematu }

    /// <summary>Które konta ze słownikami brać (kody: RodzajKontSlownikowychEnumRozszerzenia); dostępność kont słownikowych dla wydruku</summary>
    public enum RodzajKontSlownikowychEnum
    {
        KontaZeWszystkimiSlownikamiZListy, KontaZChocJednymSlownikiemZListy, KontaBezSlownikow, DostepneDlaWydruku, NiedostepneDlaWydruku
    }

    /// <summary>Numer dowodu dekretu PK: symbol schematu albo numer z dekretu podstawy</summary>
    public enum PKAlgDokNrEnum { PKSymbol, Dekret }

    /// <summary>Data wystawienia dokumentu dekretu PK: wg daty operacji, sporządzenia, z dekretu podstawy, bieżąca</summary>
    public enum PKAlgDokDtWysEnum { WgDatyOperacji, WgDatySporzadzenia, Dekret, Aktualny }

    /// <summary>Treść i opis dekretu PK: nowe (z definicji schematu), z dekretu podstawy</summary>
    public enum PKAlgTrescOpisTranEnum { Nowy, Dekret }

    public static class PKAlgDokNrEnumRozszerzenia
    {
        public static string DajKod(this PKAlgDokNrEnum alg)
        {
            switch (alg)
            {
                case PKAlgDokNrEnum.PKSymbol: return "PKSYMBOL";
                case PKAlgDokNrEnum.Dekret: return "DEKRET";
                default: throw new ArgumentException();
            }
        }
    }

    public static class PKAlgDokDtWysEnumRozszerzenia
    {
        public static string DajKod(this PKAlgDokDtWysEnum alg)
        {
            switch (alg)
            {
                case PKAlgDokDtWysEnum.WgDatyOperacji: return "DTOPER";
                case PKAlgDokDtWysEnum.WgDatySporzadzenia: return "DTSPORZ";
                case PKAlgDokDtWysEnum.Dekret: return "DEKRET";
                case PKAlgDokDtWysEnum.Aktualny: return "AKTUALNY";
                default: throw new ArgumentException();
            }
        }
    }

    public static class PKAlgTrescOpisTranEnumRozszerzenia
    {
        public static string DajKod(this PKAlgTrescOpisTranEnum alg)
        {
            switch (alg)
            {
                case PKAlgTrescOpisTranEnum.Nowy: return "NOWY";
                case PKAlgTrescOpisTranEnum.Dekret: return "DEKRET";
                default: throw new ArgumentException();
            }
        }
    }
}
