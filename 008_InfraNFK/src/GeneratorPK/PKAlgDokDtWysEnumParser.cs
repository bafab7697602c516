/*
 * Turns a text code back into the PKAlgDokDtWysEnum value whose DajKod() result equals it. It
 * tests three values in order and returns the first exact string match.
 */
using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Algorytm wyliczenia daty dok. na wyświetlonym i wydrukowanym zestawieniu parzystości kont
    /// </summary>
    public static class PKAlgDokDtWysEnumParser
    {
        public static PKAlgDokDtWysEnum Parse(string kod)
        {
            if (kod == PKAlgDokDtWysEnum.WgDatyOperacji.DajKod())
                return PKAlgDokDtWysEnum.WgDatyOperacji;
            if (kod == PKAlgDokDtWysEnum.WgDatySporzadzenia.DajKod())
                return PKAlgDokDtWysEnum.WgDatySporzadzenia;
            if (kod == PKAlgDokDtWysEnum.Dekret.DajKod())
                return PKAlgDokDtWysEnum.Dekret;

            // Reached when no value matches; the message carries only the parameter name.
            throw new ArgumentException("kod");
        }

    }
}
