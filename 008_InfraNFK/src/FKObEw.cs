using System.Linq;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Obiekt ewidencyjny FK okresu (słownik analityk, np. kontrahenci, kasy); nazwa w XNagObEw</summary>
    [InitDb]
    public partial class FKObEw
    {
        public int? okresO;
        public string sySlow;
        public string nzSlow;
        public string oper;
        public System.DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Obiekty okresu z nazwami (tabela FKObiekty: SySlow, NzSlow "symbol - nazwa")</summary>
        public static DataSet DajWszystkoFrmFKRejestryObiDM(DataSet ds, XOkresy okres)
        {
            baza.PolDajDS_DA("select o.SySlow, o.SySlow+' - '+isnull(x.NzSlow, '') AS NzSlow from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow" +
                " where o.OkresO=@0 order by o.SySlow", "FKObiekty", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Obiekty ewidencyjne okresu (tabela FKObEw: SySlow, NzSlow, Oper, DataCzas)</summary>
        public static DataSet DajWszystko(DataSet ds, XOkresy okres)
        {
            baza.PolDajDS_DA("select o.SySlow, x.NzSlow, o.Oper, o.DataCzas from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0 order by o.SySlow",
                "FKObEw", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Obiekty ewidencyjne okresu ze słowników podanych kategorii (null - wszystkie)</summary>
        internal static DataSet DajWszystko(DataSet ds, XOkresy okres, string[] kategorie)
        {
            if (kategorie == null) return DajWszystko(ds, okres);
            System.Collections.Generic.List<object> p = new System.Collections.Generic.List<object> { okres.okresO, DbType.Int16, 2 };
            baza.PolDajDS_DA("select o.SySlow, x.NzSlow, o.Oper, o.DataCzas from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0" +
                " and x.Kategoria in (" + PolaFK.ListaRodzajow(string.Join(",", kategorie), p) + ") order by o.SySlow", "FKObEw", ds, p.ToArray());
            return ds;
        }

        /// <summary>Symbole i nazwy obiektów okresu (tabela o podanej nazwie: SySlow, NzSlow)</summary>
        public static DataSet DajSySlowNzSlow(DataSet ds, int okresO, string tabela)
        {
            baza.PolDajDS_DA("select o.SySlow, x.NzSlow from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0 order by o.SySlow",
                tabela, ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Słowniki adresatów pism: obiekty okresu (tabela SySlows: SySlow, NzSlow)</summary>
        public static DataSet DajWszystkoSymbolNazwaFrmDokumenty(int okresO, DataSet ds)
        {
            return DajSySlowNzSlow(ds, okresO, "SySlows");
        }

        /// <summary>Słowniki adresatów pisma rejestru: obiekty okresu ze słowników kategorii rejestru (tabela SySlows)</summary>
        public static DataSet DajWszystkoSymbolNazwaFrmDokumentyDopisz(int okresO, string kategSySlow, DataSet ds)
        {
            baza.PolDajDS_DA("select o.SySlow, x.NzSlow from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0 and x.Kategoria=@1 order by o.SySlow",
                "SySlows", ds, okresO, DbType.Int16, 2, kategSySlow ?? "", DbType.AnsiString, System.Math.Max((kategSySlow ?? "").Length, 1));
            return ds;
        }

        /// <summary>Obiekty ewidencyjne okresu (tabela FKObEw, wszystkie kolumny) - kopiowanie do nowego okresu</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA("select * from FKObEw where OkresO=@0 order by SySlow", "FKObEw", ds, okresO, DbType.Int16, 2);
        }

        public static FKObEw DataRow2FKObEw(DataRow dr)
        {
            return PolaWykazu(new FKObEw
            {
                okresO = PolaFK.I(dr, "OkresO"), sySlow = PolaFK.T(dr, "SySlow"), nzSlow = PolaFK.T(dr, "NzSlow"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            }, dr);
        }

        /// <summary>Obiekty ewidencyjne okresu: symbol słownika i jego nazwa.</summary>
        public static Infra.Typy.KodOpis[] DajWszystkoSkrot(int okresO)
        {
            DataTable dt = baza.PolDajDT_DA("select o.SySlow, x.NzSlow from FKObEw o left outer join XNagObEw x on x.SySlow=o.SySlow where o.OkresO=@0 order by o.SySlow", okresO, DbType.Int16, 2);
            return dt.Rows.Cast<DataRow>().Select(r => new Infra.Typy.KodOpis((string)r[0], r.IsNull(1) ? "" : (string)r[1])).ToArray();
        }
    }
}
