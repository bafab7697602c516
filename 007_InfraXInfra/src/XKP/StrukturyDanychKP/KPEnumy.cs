namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>Tryb udzielenia absencji (kody w KPEnumRozszerzenia)</summary>
    public enum TrybUdzieleniaAbsencjiEnum
    {
        Oddelegowanie,
        Plan,
        Wniosek,
        Zadanie,
        Nieokreslony,
        KalendarzoweMiesiace
    }

    /// <summary>Tryb udzielenia pracy zdalnej</summary>
    public enum TrybUdzieleniaPracyZdalnejEnum
    {
        Umowa,
        Wniosek,
        Okazjonalnie,
        Nieznany
    }

    /// <summary>Czas absencji: dni albo godziny</summary>
    public enum CzasAbsencjiEnum
    {
        Dzienna,
        Godzinowa,
        CałyOkres
    }

    /// <summary>Akcja raportu e-usług: utworzenie albo skasowanie konta</summary>
    public enum EUslugiRaportAkcjaEnum
    {
        UtworzenieKonta,
        SkasowanieKonta
    }

    /// <summary>Umowa o pracę podstawowa albo dodatkowa</summary>
    public enum TypUmowyOPraceEnum
    {
        Podstawowa,
        Dodatkowa
    }

    /// <summary>Rodzaj umowy pracownika</summary>
    public enum TypUmowyEnum
    {
        UmowaOPrace,
        UmowaZlecenie,
        UmowaODzielo,
        Inne,
        UmowaCywilnoprawna
    }

    /// <summary>Rodzaj godzin pracy</summary>
    public enum RodzajGodzinPracyEnum
    {
        Podstawowe,
        NadliczbowePlatne,
        NadliczboweZaWolne,
        CzasGotowosci
    }

    /// <summary>Dzień tygodnia, w którym zaczyna się doba niedzielna</summary>
    public enum DzienTygodniaNiedzieliEnum
    {
        Sobota,
        Niedziela
    }

    /// <summary>Tryb pracy okna słownika: pełne administrowanie albo pomoc (wybór pozycji dla okna wywołującego)</summary>
    public enum TrybPracySlownikaEnum
    {
        AdministrowaniePelne,
        Pomoc
    }

    /// <summary>Pochodzenie zapisu ewidencji czasu pracy (KPCzPEwid.TypZapisu)</summary>
    public enum TypZapisuEnum
    {
        Harmonogram,
        Reczny,
        RCP
    }
}
