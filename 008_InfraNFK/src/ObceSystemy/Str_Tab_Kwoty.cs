namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Kwota dokumentu obcego do schematu dekretacji: wartość, kod kwoty (np. KW(DOD)), klasyfikacja kwoty FK, pozycja ewidencji
    /// VAT, kwota (symbol) do dekretacji FK i treść
    /// </summary>
    public struct Str_Tab_Kwoty
    {
        public decimal T_Wartosc;
        public string T_KwotaKod;
        public string T_SyKlasyfKwotyFK;
        public string T_PozVat;
        public string T_KwotaDoDekretacjiFK;
        public string T_Tresc;
    }
}
