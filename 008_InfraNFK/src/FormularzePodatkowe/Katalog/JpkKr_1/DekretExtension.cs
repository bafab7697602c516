/*
 * Adds an extension method to FKDekretyRow that returns DekretTresc, or DowodNr when DekretTresc
 * is null or empty.
 */
using Infra.Narzedzia;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkKr_1
{
    public static class DekretExtension
    {
        public static string TrescDekretuLubNrDowodu(this Infra.NFK.Dzienniki.DSDzienniki.FKDekretyRow dekretRow)
        {
            if (string.IsNullOrEmpty(dekretRow.DekretTresc))
                return dekretRow.DowodNr;

            return dekretRow.DekretTresc;
        }
    }
}
