/*
 * Maps the two values of OkresWaznosciSchematuPKEnum to one-letter codes and display texts, and
 * parses a code back into the enum value. Parse compares the input against DajKod's own output, so
 * the codes are defined in one place, and any other input, including null, throws
 * ArgumentException.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    public static class OkresWaznosciSchematuPKEnumRozszerzenia
    {
        public static string DajKod(this OkresWaznosciSchematuPKEnum rodzaj)
        {
            switch (rodzaj)
            {
                case OkresWaznosciSchematuPKEnum.Schemat:
                    return "S";
                case OkresWaznosciSchematuPKEnum.PozycjaSchematu:
                    return "P";
                default:
                    // Reached only by values outside the two named members, for example an integer
                    // cast to the enum.
                    throw new ArgumentException();
            }
        }

        public static string DajOpis(this OkresWaznosciSchematuPKEnum rodzaj)
        {
            switch (rodzaj)
            {
                case OkresWaznosciSchematuPKEnum.Schemat:
                    return "Schemat";
                case OkresWaznosciSchematuPKEnum.PozycjaSchematu:
                    return "Pozycja schematu";
                default:
                    throw new ArgumentException();
            }
        }
    }

    public static class OkresWaznosciSchematuPKEnumParser
    {
        public static OkresWaznosciSchematuPKEnum Parse(string kod)
        {
            // Example: "S" gives Schemat and "P" gives PozycjaSchematu; string == is ordinal and
            // case-sensitive, so "s" falls through to the exception.
            if (kod == OkresWaznosciSchematuPKEnumRozszerzenia.DajKod(OkresWaznosciSchematuPKEnum.Schemat))
                return OkresWaznosciSchematuPKEnum.Schemat;
            else if (kod == OkresWaznosciSchematuPKEnumRozszerzenia.DajKod(OkresWaznosciSchematuPKEnum.PozycjaSchematu))
                return OkresWaznosciSchematuPKEnum.PozycjaSchematu;
            else throw new ArgumentException("kod");
        }
    }
}
