using System;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>Jednostka przedziałów wiekowania: dni albo miesiące</summary>
    public enum PodzialNaOkresyWiekowaniaEnum { Dni, Miesiace }

    /// <summary>Rodzaj przedziałów wiekowania: rozrachunki przed terminem zapłaty albo po terminie</summary>
    public enum TerminoweNieterminoweEnum { Terminowe, Nieterminowe }

    /// <summary>
    /// Podziała danego przedziału czasowego na okresy wiekowania względem jednego dnia lub miesiąca
    /// </summary>
    public static class PodzialNaOkresyWiekowaniaEnumRozszerzenia
    {
        /// <summary>
        /// Gives the text code for a division mode. Parse relies on these exact strings, so
        /// changing one here changes what Parse accepts.
        /// </summary>
        public static string DajKod(this PodzialNaOkresyWiekowaniaEnum poziom)
        {
            switch (poziom)
            {
                case PodzialNaOkresyWiekowaniaEnum.Dni:
                    return "dni";
                case PodzialNaOkresyWiekowaniaEnum.Miesiace:
                    return "miesiące";
                default:
                    // Any value other than Dni or Miesiace throws, so a new enum member needs its
                    // own case here.
                    throw new System.ArgumentException();
            }
        }
    }
 
    public static class PodzialNaOkresyWiekowaniaEnumParser
    {
        /// <summary>
        /// Reverses DajKod with an exact, case-sensitive match. Null or any unknown text throws
        /// ArgumentException.
        /// </summary>
        public static PodzialNaOkresyWiekowaniaEnum Parse(string kod)
        {
            if (kod == PodzialNaOkresyWiekowaniaEnumRozszerzenia.DajKod(PodzialNaOkresyWiekowaniaEnum.Dni)) return PodzialNaOkresyWiekowaniaEnum.Dni;
            if (kod == PodzialNaOkresyWiekowaniaEnumRozszerzenia.DajKod(PodzialNaOkresyWiekowaniaEnum.Miesiace)) return PodzialNaOkresyWiekowaniaEnum.Miesiace;
            
            throw new ArgumentException("kod");
        }
    }



}
