namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Wybór dokumetow wg
    /// </summary>
    public enum WybDokPozDokVatWgEnum
    {
        /// <summary>
        /// Wybór dokumetow wg rodzaju rejestrów
        /// </summary>
        RodzajuRejestrow,
        /// <summary>
        /// Wybór dokumetow wg ewidencji VAT
        /// </summary>
        WykazuRejestrow,
        /// <summary>
        /// Wybór dokumetow wg pozycji ewidencji VAT
        /// </summary>
        PozycjeEwidencjiVAT,
        /// <summary>
        /// Wybór dokumetow wg stawek VAT
        /// </summary>
        StawkiVAT
    }


    /// <summary>
    /// Rozszerzenia enuma: WybDokPozDokVatWgEnum
    /// </summary>
    public static class WybDokPozDokVatWgEnumRozszerzenia
    {
        /// <summary>
        /// Daje kod odpowiedniej enumerki
        /// </summary>
        /// <param name="wybDokWg">Enumeracja</param>
        /// <returns>Kod</returns>
        public static string DajKod(this WybDokPozDokVatWgEnum wybDokWg)
        {
            // These codes are stored and parsed back, so changing one makes previously saved
            // selections fail to parse. Each code must stay distinct from the others. A value
            // outside the four members, for example one cast from an int, throws.
            switch (wybDokWg)
            {
                case WybDokPozDokVatWgEnum.RodzajuRejestrow: return "10RRV";
                case WybDokPozDokVatWgEnum.WykazuRejestrow: return "20SRV";
                case WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT: return "30PEV";
                case WybDokPozDokVatWgEnum.StawkiVAT: return "40STV";
                default:
                    throw new System.ArgumentException();  
            }
        }

        /// <summary>
        /// Daje opis odpowiedniej enumerki
        /// </summary>
        /// <param name="wybDokWg">Enumeracja</param>
        /// <returns>Opis</returns>
        public static string DajOpis(this WybDokPozDokVatWgEnum wybDokWg)
        {
            switch (wybDokWg)
            {
                // A new member needs a case here, in DajKod and in Parse. Without it, these calls
                // throw for that member.
                case WybDokPozDokVatWgEnum.RodzajuRejestrow: return "Rodzaje rejestrów";
                case WybDokPozDokVatWgEnum.WykazuRejestrow: return "Symbole rejestrów";
                case WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT: return "Pozycje ewidencji VAT";
                case WybDokPozDokVatWgEnum.StawkiVAT: return "Stawki VAT";
                default:
                    throw new System.ArgumentException();  
            }
        }
    }

    /// <summary>
    /// Wybór dokumetow wg
    /// </summary>
    public static class WybDokPozDokVatWgEnumParser
    {
        /// <summary>
        /// Parsuje kod i zwraca wartość enuma
        /// </summary>
        /// <param name="kod">Kod enuma</param>
        /// <returns>Wartość enumeratora</returns>
        public static WybDokPozDokVatWgEnum Parse(string kod)
        {
            // Each code is built by DajKod, so the two cannot disagree. The codes are distinct, so
            // the order of checks does not change the result. Matching is exact, case-sensitive
            // and untrimmed. Null, empty or unknown codes reach the exception.
            if (kod == WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.RodzajuRejestrow))
            {
                return WybDokPozDokVatWgEnum.RodzajuRejestrow;
            }
            if (kod == WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.WykazuRejestrow))
            {
                return WybDokPozDokVatWgEnum.WykazuRejestrow;
            }
            if (kod == WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT))
            {
                return WybDokPozDokVatWgEnum.PozycjeEwidencjiVAT;
            }
            if (kod == WybDokPozDokVatWgEnumRozszerzenia.DajKod(WybDokPozDokVatWgEnum.StawkiVAT))
            {
                return WybDokPozDokVatWgEnum.StawkiVAT;
            }
            throw new System.ArgumentException("kod");
        }
    }
}
