using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik składników płacowych i absencji (tabela XSlSkPl): SySlowSkPl ('A' absencje), KodSkl, TypSkPl, NazwaSkr.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XSlSkPl
    {
        public string sySlowSkPl;
        public string kodSkl;
        public string typSkPl;
        public string nazwaSkr;

        private static DostepBd baza;

        private static Infra.Bezpieczenstwo.Uprawnienia upr;

        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
        {
            upr = upr1;
        }

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select SySlowSkPl, KodSkl, TypSkPl, NazwaSkr from XSlSkPl order by SySlowSkPl, KodSkl", "XSlSkPl", ds);
            return ds;
        }

        /// <summary>Składnik o kodzie; null, gdy go nie ma</summary>
        public static XSlSkPl DajObiekt(string kodSkl)
        {
            DataTable dt = baza.PolDajDT_DA("select SySlowSkPl, KodSkl, TypSkPl, NazwaSkr from XSlSkPl where KodSkl=@0", kodSkl ?? "", DbType.AnsiString, Math.Max((kodSkl ?? "").Length, 1));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new XSlSkPl { sySlowSkPl = r["SySlowSkPl"].ToString(), kodSkl = r["KodSkl"].ToString(), typSkPl = r.IsNull("TypSkPl") ? "" : r["TypSkPl"].ToString(), nazwaSkr = r.IsNull("NazwaSkr") ? "" : r["NazwaSkr"].ToString() };
        }
    }
}
