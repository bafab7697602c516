/*
 * Database access is static and shared by every DSUzgadnianie instance, so SetBaza must run before
 * any Fill call. The fill loads one period's reconciliation scenarios, ordered by scenario number,
 * into the ScenariuszRozliczenia table.
 */
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK.Rozrachunki
{
    [InitDb]
    public partial class DSUzgadnianie
    {
        private static DostepBd baza;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Scenariusze automatycznego uzgadniania okresu (FKRozrachunkiScenariusze) do tabeli ScenariuszRozliczenia</summary>
        public void FillScenariuszRozliczenia(int okresO)
        {
            // okresO is bound to @0 as a 2-byte Int16 parameter.
            baza.PolDajDS_DA("select OkresO, NrScenariusza, Scenariusz, RozrachTranFK1, RozrachTranFK2, ZnakRozl, Opis from FKRozrachunkiScenariusze where OkresO = @0 order by NrScenariusza",
                ScenariuszRozliczenia.TableName, this, okresO, DbType.Int16, 2);
        }
    }
}
