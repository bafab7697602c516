/*
 * Turns a text code into its AlgNrParyEnum member by testing it against
 * AlgNrParyEnumRozszerzenia.DajKod for five members in a fixed order, returning the first equal
 * one.
 */
namespace Infra.NFK.Wyciagi
{
    public static class AlgNrParyEnumParser
    {
        public static AlgNrParyEnum Parse(string kod)
        {
            if (kod == AlgNrParyEnumRozszerzenia.DajKod(AlgNrParyEnum.Nierozrachowane))
                return AlgNrParyEnum.Nierozrachowane;

            if (kod == AlgNrParyEnumRozszerzenia.DajKod(AlgNrParyEnum.Kompensata))
                return AlgNrParyEnum.Kompensata;

            if (kod == AlgNrParyEnumRozszerzenia.DajKod(AlgNrParyEnum.WgKwotyPrzelewu))
                return AlgNrParyEnum.WgKwotyPrzelewu;

            if (kod == AlgNrParyEnumRozszerzenia.DajKod(AlgNrParyEnum.NrFakturyZTresciPrzelewu))
                return AlgNrParyEnum.NrFakturyZTresciPrzelewu;

            if (kod == AlgNrParyEnumRozszerzenia.DajKod(AlgNrParyEnum.NrPrzelewuZHB))
                return AlgNrParyEnum.NrPrzelewuZHB;

            // Any other code throws; since comparison is ordinal, "abc" does not match "ABC", and
            // the exception message is just the parameter name.
            throw new System.ArgumentException("kod");
        }
    }
}
