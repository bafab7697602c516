/*
 * Stores named pieces of extra information about a contractor in the XSlKthInfo table, keyed by
 * dictionary, contractor symbol and SyInfo. Reads use the shared Kolumny select and Pierwszy, and
 * writes share Parametry. SetBaza and SetUprawnienia must be called first, because every query
 * uses the static baza and every write reads upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Informacje dodatkowe kontrahenta (tabela XSlKthInfo): symbol informacji (np. "100TerminZaplat", "210ProcentUpust",
    /// "901KluczObcy") z dwiema wartościami, grupą i opisem
    /// </summary>
    [InitDb, InitUpr]
    public class XSlKthInfo
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string sySlow;
        public string syKth;
        public string syInfo;
        public string info1War;
        public string info2War;
        public string grupaInfo;
        public string opis;
        public string tabela;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select SySlow, SyKth, SyInfo, Info1War, Info2War, GrupaInfo, Opis, Tabela, Oper, DataCzas from XSlKthInfo";

        static XSlKthInfo Pierwszy(DataTable dt)
        {
            // An empty result gives null, and any rows after the first are ignored.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlKthInfo
            {
                sySlow = Kol.T(dr, "SySlow"), syKth = Kol.T(dr, "SyKth"), syInfo = Kol.T(dr, "SyInfo"), info1War = Kol.T(dr, "Info1War"),
                info2War = Kol.T(dr, "Info2War"), grupaInfo = Kol.T(dr, "GrupaInfo"), opis = Kol.T(dr, "Opis"), tabela = Kol.T(dr, "Tabela"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        /// <summary>Informacja kontrahenta albo null</summary>
        public static XSlKthInfo DajObiekt(string sySlow, string syKth, string syInfo)
        {
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyKth = @1 and SyInfo = @2", Par.L(Par.T(sySlow), Par.T(syKth), Par.T(syInfo))));
        }

        /// <summary>Informacja (pierwszego wg symbolu) kontrahenta słownika o tej wartości informacji albo null</summary>
        public static XSlKthInfo DajObiektDlaSyInfo(string sySlow, string syInfo, string info1War)
        {
            // This is a reverse lookup by value: it finds which contractor in the dictionary has
            // this Info1War for the given SyInfo. Info2War is not compared, and when several
            // contractors match, the lowest SyKth wins.
            return Pierwszy(baza.PolDajDT_DA(Kolumny + " where SySlow = @0 and SyInfo = @1 and Info1War = @2 order by SyKth", Par.L(Par.T(sySlow), Par.T(syInfo), Par.T(info1War))));
        }

        public static bool CzyIstnieje(string sySlow, string syKth, string syInfo)
        {
            return baza.PolDajInt("select count(*) from XSlKthInfo where SySlow = @0 and SyKth = @1 and SyInfo = @2", Par.L(Par.T(sySlow), Par.T(syKth), Par.T(syInfo))) > 0;
        }

        object[] Parametry()
        {
            // Oper and DataCzas always come from the current login and the local clock, so the
            // oper and dataCzas fields are never written. The ten values bind to @0 … @9.
            return Par.L(Par.T(sySlow), Par.T(syKth), Par.T(syInfo), Par.T(info1War), Par.T(info2War), Par.T(grupaInfo), Par.T(opis), Par.T(tabela), Par.T(upr.Login), Par.Dt(DateTime.Now));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlKthInfo (SySlow, SyKth, SyInfo, Info1War, Info2War, GrupaInfo, Opis, Tabela, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // @0 … @2 form the key, so the information symbol of a row cannot be changed here.
            baza.PolBezW("update XSlKthInfo set Info1War = @3, Info2War = @4, GrupaInfo = @5, Opis = @6, Tabela = @7, Oper = @8, DataCzas = @9 where SySlow = @0 and SyKth = @1 and SyInfo = @2", Parametry());
            return true;
        }
    }
}
