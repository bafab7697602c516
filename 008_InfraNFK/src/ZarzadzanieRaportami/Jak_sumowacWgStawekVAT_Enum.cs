namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Jak sumować z podziałem na stawki VAT
    /// </summary>
    public enum JakSumyWgStawekVATEnum
    {
        /// <summary>
        /// Sumowane są wszystkie stawki VAT
        /// </summary>
        SumujWszystkie,
        /// <summary>
        /// Sumowane są wybrane stawki VAT
        /// </summary>
        SumujWybrane,
        /// <summary>
        /// Brak sum
        /// </summary>
        BrakSum
    }


    /// <summary>
    /// Rozszerzenia enuma: JakSumyWgStawekVATEnum
    /// </summary>
    public static class JakSumyWgStawekVATEnumRozszerzenia
    {
        /// <summary>
        /// Daje kod odpowiedniej enumerki
        /// </summary>
        /// <param name="status">Enumeracja</param>
        /// <returns>Kod</returns>
        public static string DajKod(this JakSumyWgStawekVATEnum status)
        {
            // These codes are what gets stored and read back by Parse, so changing one leaves
            // earlier stored codes unreadable. A value outside the three members, for example one
            // cast from an int, throws.
            switch (status)
            {
                case JakSumyWgStawekVATEnum.SumujWszystkie: return "10ALL";
                case JakSumyWgStawekVATEnum.SumujWybrane: return "20WYB";
                case JakSumyWgStawekVATEnum.BrakSum: return "30BEZ";
                default:
                    throw new System.ArgumentException();  
            }
        }

        /// <summary>
        /// Daje opis odpowiedniej enumerki
        /// </summary>
        /// <param name="status">Enumeracja</param>
        /// <returns>Opis</returns>
        public static string DajOpis(this JakSumyWgStawekVATEnum status)
        {
            // A new member needs a case here, in DajKod and in Parse, or these calls throw for it.
            switch (status)
            {
                case JakSumyWgStawekVATEnum.SumujWszystkie: return "Sumowane wszystkie stawki VAT";
                case JakSumyWgStawekVATEnum.SumujWybrane: return "Sumy wybranych stawek VAT";
                case JakSumyWgStawekVATEnum.BrakSum: return "Bez podsumowań stawek VAT";
                default:
                    throw new System.ArgumentException();  
            }
        }
    }

    /// <summary>
    /// Jak sumować z podziałem na stawki VAT
    /// </summary>
    public static class JakSumyWgStawekVATEnumParser
    {
        /// <summary>
        /// Parsuje kod i zwraca wartość enuma
        /// </summary>
        /// <param name="kod">Kod enuma</param>
        /// <returns>Wartość enumeratora</returns>
        public static JakSumyWgStawekVATEnum Parse(string kod)
        {
            // Codes are taken from DajKod so the parser cannot drift from it. Matching is exact
            // and case-sensitive with no trimming, so "10all" or " 10ALL" is rejected. Null, empty
            // or unknown codes fall through to the exception.
            if (kod == JakSumyWgStawekVATEnumRozszerzenia.DajKod(JakSumyWgStawekVATEnum.SumujWszystkie))
            {
                return JakSumyWgStawekVATEnum.SumujWszystkie;
            }
            if (kod == JakSumyWgStawekVATEnumRozszerzenia.DajKod(JakSumyWgStawekVATEnum.SumujWybrane))
            {
                return JakSumyWgStawekVATEnum.SumujWybrane;
            }
            if (kod == JakSumyWgStawekVATEnumRozszerzenia.DajKod(JakSumyWgStawekVATEnum.BrakSum))
            {
                return JakSumyWgStawekVATEnum.BrakSum;
            }
            throw new System.ArgumentException("kod");
        }
    }

}
