using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Nagłówki słowników obiektów ewidencji (tabela XNagObEw) w oknach czynszów. Napisana tu dla 005 (tylko to, co
    /// 005 woła); jej miejsce jest w Infra.XInfra: gdy tamta klasa będzie mieć ten członek, ten plik odpada.
    /// </summary>
    [InitDb]
    internal class XNagObEw
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>Słowniki kategorii (np. 'K' - kontrahenci) w tabeli XNagObEw zbioru, po symbolu</summary>
        public static DataSet DajWszystkoSingleTableKategoria(DataSet ds, char kategoria)
        {
            return baza.PolDajDS_DA("select SySlow, NzSlow, Kategoria from XNagObEw where Kategoria = @0 order by SySlow", "XNagObEw", ds,
                kategoria.ToString(), DbType.AnsiString, 1);
        }
    }
}
