using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Algorytm wyliczenia dok. na wyświetlonym i wydrukowanym zestawieniu parzystości kont
    /// </summary>
    public static class PKAlgTrescOpisTranEnumParser
    {
        /// <summary>
        /// Maps a stored code to the transaction-description option by exact match against each
        /// option's DajKod text.
        /// </summary>
        public static PKAlgTrescOpisTranEnum Parse(string kod)
        {
            if (kod == PKAlgTrescOpisTranEnum.Nowy.DajKod())
                return PKAlgTrescOpisTranEnum.Nowy;
            if (kod == PKAlgTrescOpisTranEnum.Dekret.DajKod())
                return PKAlgTrescOpisTranEnum.Dekret;

            // No default option exists; a null, empty or unknown code throws instead.
            throw new ArgumentException("kod");
        }
    }
}
