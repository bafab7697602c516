/*
 * Turns a code string back into its PKKwotaAlgEnum member by comparing it with the code DajKod
 * gives each member, so Parse(DajKod(x)) returns x.
 */
namespace Infra.NFK.GeneratorPK
{
    using System;

    public static class PKKwotaAlgEnumParser
    {
        public static PKKwotaAlgEnum Parse(string kod)
        {
            if (kod == PKKwotaAlgEnumRozszerzenia.DajKod(PKKwotaAlgEnum.Funkcja))
                return PKKwotaAlgEnum.Funkcja;
            else if (kod == PKKwotaAlgEnumRozszerzenia.DajKod(PKKwotaAlgEnum.Stala))
                return PKKwotaAlgEnum.Stala;
            else if (kod == PKKwotaAlgEnumRozszerzenia.DajKod(PKKwotaAlgEnum.Bez))
                return PKKwotaAlgEnum.Bez;

            // Any string matching none of the three codes ends here, and the exception message is
            // the literal text kod.
            throw new ArgumentException("kod");
        }
    }
}
