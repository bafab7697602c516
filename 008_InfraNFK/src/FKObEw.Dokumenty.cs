using System.Data;

namespace Infra.NFK
{
    public partial class FKObEw
    {
        const string kolumnySySlowNzSlow = "select o.SySlow, x.NzSlow, o.SySlow+' - '+isnull(x.NzSlow, '') as SyNzSlow from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow";

        /// <summary>Obiekty okresu ze słowników kategorii (np. K - kontrahenci, O - osoby) dopisywane do tabeli o podanej nazwie: SySlow, NzSlow, SyNzSlow</summary>
        public static DataSet DajSySlowNzSlowDlaKategorii(DataSet ds, string kategoria, int okresO, string tabela)
        {
            return baza.PolDajDS_DA(kolumnySySlowNzSlow + " where o.OkresO=@0 and x.Kategoria=@1 order by o.SySlow", tabela, ds,
                okresO, DbType.Int16, 2, kategoria, DbType.AnsiString, System.Math.Max(1, kategoria.Length));
        }

        /// <summary>Obiekt okresu o danym symbolu słownika dopisywany do tabeli o podanej nazwie: SySlow, NzSlow, SyNzSlow</summary>
        public static DataSet DajSySlowNzSlowDlaSySlow(DataSet ds, string sySlow, int okresO, string tabela)
        {
            return baza.PolDajDS_DA(kolumnySySlowNzSlow + " where o.OkresO=@0 and o.SySlow=@1", tabela, ds,
                okresO, DbType.Int16, 2, sySlow, DbType.AnsiString, System.Math.Max(1, sySlow.Length));
        }
    }
}
