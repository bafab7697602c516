using System;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Algorytm wyliczenia 'nr dok.' na wyświetlonym i wydrukowanym zestawieniu parzystości kont
    /// </summary>
    public static class PKAlgDokNrEnumParser
    {
        /// <summary>
        /// Maps a stored code to the document-number option using exact string equality against
        /// each DajKod result.
        /// </summary>
        public static PKAlgDokNrEnum Parse(string kod)
        {
            if (kod == PKAlgDokNrEnum.PKSymbol.DajKod())
                return PKAlgDokNrEnum.PKSymbol;
            if (kod == PKAlgDokNrEnum.Dekret.DajKod())
                return PKAlgDokNrEnum.Dekret;

            // Unrecognised or null codes throw, so adding an option needs a new branch here.
            throw new ArgumentException("kod");
        }

    }
}
