using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.XKP.Dziedzinowa
{
    /// <summary>
    /// Parametr globalny kadr i płac (tabela KPParGlob): symbol, okres (0 - wszystkie okresy) i wartość tekstowa.
    /// Written here for 006; belongs in Infra.XInfra once that part has it.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPParGlob
    {
        public int okresO;
        public string syParam;
        public string tekstParam;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>Parametr okresu (a gdy go tam nie ma - wspólny, okres 0); null, gdy go nie ma</summary>
        public static KPParGlob DajObiekt(int okresO, string syParam)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, SyParam, TekstParam from KPParGlob where SyParam=@0 and (OkresO=@1 or OkresO=0) order by OkresO desc",
                syParam, DbType.AnsiString, Math.Max(syParam.Length, 1), okresO, DbType.Int32, 4);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPParGlob { okresO = Convert.ToInt32(r["OkresO"]), syParam = r["SyParam"].ToString(), tekstParam = r.IsNull("TekstParam") ? "" : r["TekstParam"].ToString() };
        }

        /// <summary>Wartość parametru; null, gdy go nie ma</summary>
        public static string DajWartosc(int okresO, string syParam)
        {
            KPParGlob p = DajObiekt(okresO, syParam);
            return p == null ? null : p.tekstParam;
        }

        /// <summary>Wartość parametru wspólnego wszystkim okresom; null, gdy go nie ma</summary>
        public static string DajWartosc(string syParam)
        {
            return DajWartosc(0, syParam);
        }
    }
}
