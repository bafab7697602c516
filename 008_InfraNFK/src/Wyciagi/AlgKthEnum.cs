/*
 * Two enums record how a bank-statement operation got its contractor and its pair number.
 * Extension methods map each value to a two-letter text code and a display text. Both switches end
 * in a default branch, so the last member and any undefined cast value share the last code and
 * text. The codes are only unique within one enum: "NR" stands for NrZWyciagu here and for
 * Nierozrachowane in AlgNrParyEnum.
 */
namespace Infra.NFK.Wyciagi
{
    /// <summary>Jak ustalono kontrahenta operacji wyciągu (kod zapisywany w parametrach konta i w pozycji wyciągu)</summary>
    public enum AlgKthEnum
    {
        /// <summary>
        /// Members take the implicit values 0, 1 and 2. DajKod and DajOpis match on the member, so
        /// their results do not depend on this order.
        /// </summary>
        NrZWyciagu,
        NazwaIAdresZWyciagu,
        KontoBankoweZWyciagu
    }

    public static class AlgKthEnumRozszerzenia
    {
        public static string DajKod(this AlgKthEnum alg)
        {
            switch (alg)
            {
                case AlgKthEnum.NrZWyciagu: return "NR";
                case AlgKthEnum.NazwaIAdresZWyciagu: return "NA";
                // Covers KontoBankoweZWyciagu and any value not defined in the enum.
                default: return "KB";
            }
        }

        public static string DajOpis(this AlgKthEnum alg)
        {
            switch (alg)
            {
                case AlgKthEnum.NrZWyciagu: return "Numer kontrahenta z wyciągu";
                case AlgKthEnum.NazwaIAdresZWyciagu: return "Nazwa i adres z wyciągu";
                default: return "Konto bankowe z wyciągu";
            }
        }
    }

    /// <summary>Jak ustalono numer pary (rozrachunek) operacji wyciągu</summary>
    public enum AlgNrParyEnum
    {
        Nierozrachowane,
        Kompensata,
        WgKwotyPrzelewu,
        NrFakturyZTresciPrzelewu,
        NrPrzelewuZHB
    }

    public static class AlgNrParyEnumRozszerzenia
    {
        public static string DajKod(this AlgNrParyEnum alg)
        {
            switch (alg)
            {
                // The same text as AlgKthEnum.NrZWyciagu.DajKod(), so a stored code alone does not
                // tell which enum it came from.
                case AlgNrParyEnum.Nierozrachowane: return "NR";
                case AlgNrParyEnum.Kompensata: return "KO";
                case AlgNrParyEnum.WgKwotyPrzelewu: return "KW";
                case AlgNrParyEnum.NrFakturyZTresciPrzelewu: return "NF";
                // Covers NrPrzelewuZHB and any undefined value, so a new member added without its
                // own case would also get "HB".
                default: return "HB";
            }
        }

        public static string DajOpis(this AlgNrParyEnum alg)
        {
            switch (alg)
            {
                case AlgNrParyEnum.Nierozrachowane: return "Rozrachunki nierozliczone";
                case AlgNrParyEnum.Kompensata: return "Kompensata";
                case AlgNrParyEnum.WgKwotyPrzelewu: return "Według kwoty przelewu";
                case AlgNrParyEnum.NrFakturyZTresciPrzelewu: return "Numer faktury z treści przelewu";
                // The default covers NrPrzelewuZHB and undefined values, in step with DajKod.
                default: return "Numer przelewu z home bankingu";
            }
        }
    }
}
