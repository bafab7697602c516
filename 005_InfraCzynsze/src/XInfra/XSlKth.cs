using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Kontrahenci (tabela XSlKth) w oknach czynszów, klucz: słownik i symbol kontrahenta. Napisana tu dla 005 (tylko
    /// to, co 005 woła); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    internal class XSlKth
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Kontrahenci słownika (SySlow, SyKth, NaSkrKth) w tabeli XSlKth zbioru, po symbolu</summary>
        public static DataSet DajWszystkoDlaSlownika(DataSet ds, string sySlow)
        {
            return baza.PolDajDS_DA("select SySlow, SyKth, NaSkrKth from XSlKth where SySlow = @0 order by SyKth", "XSlKth", ds,
                sySlow, DbType.AnsiString, sySlow.Length == 0 ? 1 : sySlow.Length);
        }
    }
}
