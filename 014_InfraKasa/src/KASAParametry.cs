/*
 * Reads and updates one row of the KASAParametry table, keyed by period and register code, through
 * the static connection that SetBaza must set before either method runs. A caller loads the row
 * with DajObiekt, changes the last KP and KW numbers, and writes them back with Modyfikuj. The
 * query parameters come from the ParametryKasy helpers.
 */
using System.Data;
using Infra.Bazy;
using Infra.Formy;
using static Infra.Kasa.ParametryKasy;

namespace Infra.Kasa
{
    /// <summary>Parametry kasy (rejestru kasowego) w okresie: ostatnie numery dokumentów KP i KW wspólnej numeracji (tabela KASAParametry)</summary>
    [InitDb]
    public class KASAParametry
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public string syRejestru = "";
        public int? nrOstatniKP;
        public int? nrOstatniKW;

        /// <summary>Parametry kasy albo null</summary>
        public static KASAParametry DajObiekt(int okresO, string syRejestru)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyRejestru, NrOstatniKP, NrOstatniKW from KASAParametry where OkresO=@0 and SyRejestru=@1", L(S(okresO), T(syRejestru)));
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            // The key fields are taken from the arguments, not from the row, and a null last
            // number in the database is read as 0.
            return new KASAParametry { okresO = okresO, syRejestru = syRejestru, nrOstatniKP = I(r, "NrOstatniKP") ?? 0, nrOstatniKW = I(r, "NrOstatniKW") ?? 0 };
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update KASAParametry set NrOstatniKP=@2, NrOstatniKW=@3 where OkresO=@0 and SyRejestru=@1", L(S(okresO), T(syRejestru), I(nrOstatniKP), I(nrOstatniKW)));
            return true;
        }
    }
}
