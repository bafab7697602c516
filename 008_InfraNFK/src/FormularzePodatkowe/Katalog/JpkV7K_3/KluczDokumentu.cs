/*
 * Five-part composite key: equality and hash code come from Tuple's item-by-item comparison, so
 * equal values match as dictionary keys.
 */
using System;

namespace Infra.NFK.FormularzePodatkowe.Katalog
{
    public class KluczDokumentu : Tuple<short, short, short, string, short>
    {
        public KluczDokumentu(short okresO, short rok, short mies, string dowodNr, short dokLp)
            : base(okresO, rok, mies, dowodNr, dokLp)
        {
        }

        /// <summary>
        /// These accessors map in order onto Item1 through Item5, following the constructor's
        /// argument order.
        /// </summary>
        public short OkresO => Item1;
        public short Rok => Item2;
        public short Mies => Item3;
        public string DowodNr => Item4;
        public short DokLp => Item5;
    }
}
