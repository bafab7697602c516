/*
 * Maps JakiVATEnum to the one-letter code stored in the database and to a display label, and
 * parses the code back; Parse compares against DajKod, so each code is defined in one place.
 */
namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Kod rodzaju VAT zapisywany w bazie (jak w funkcjach kwot VAT: 'A' należny, 'B' naliczony) i jego opis
    /// </summary>
    public static class JakiVATEnumRozszerzenia
    {
        public static string DajKod(this JakiVATEnum jakiVat)
        {
            switch (jakiVat)
            {
                case JakiVATEnum.VatNalezny: return "A";
                case JakiVATEnum.VatNaliczony: return "B";
                // Any value outside the two named members, such as an integer cast to the enum,
                // throws.
                default: throw new System.ArgumentException();
            }
        }

        public static string DajOpis(this JakiVATEnum jakiVat)
        {
            switch (jakiVat)
            {
                case JakiVATEnum.VatNalezny: return "Należny";
                case JakiVATEnum.VatNaliczony: return "Naliczony";
                default: throw new System.ArgumentException();
            }
        }
    }

    public static class JakiVATEnumParser
    {
        public static JakiVATEnum Parse(string kod)
        {
            if (kod == JakiVATEnum.VatNalezny.DajKod())
                return JakiVATEnum.VatNalezny;
            if (kod == JakiVATEnum.VatNaliczony.DajKod())
                return JakiVATEnum.VatNaliczony;
            // The comparison is exact and case-sensitive, so "a", " A", empty or null all throw.
            throw new System.ArgumentException("kod");
        }
    }
}
