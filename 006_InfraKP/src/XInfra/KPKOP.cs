using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Dane kadrowe osoby (tabela KPKOP), klucz SySlow, NrEwid: operator kadr i operator płac, którzy ją prowadzą.
    /// Written here for 006; belongs in Infra.XInfra once that part has it.
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPKOP
    {
        public string sySlow;
        public int nrEwid;
        public string operKadr;
        public string operPlac;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Dane osoby; bez zapisu - obiekt bez operatorów</summary>
        public static KPKOP DajObiekt(string sySlow, int nrEwid)
        {
            DataTable dt = baza.PolDajDT_DA("select OperKadr, OperPlac from KPKOP where SySlow=@0 and NrEwid=@1", sySlow, DbType.AnsiString, Math.Max(sySlow.Length, 1), nrEwid, DbType.Int32, 4);
            KPKOP k = new KPKOP { sySlow = sySlow, nrEwid = nrEwid, operKadr = "", operPlac = "" };
            if (dt.Rows.Count > 0)
            {
                k.operKadr = dt.Rows[0].IsNull("OperKadr") ? "" : dt.Rows[0]["OperKadr"].ToString().Trim();
                k.operPlac = dt.Rows[0].IsNull("OperPlac") ? "" : dt.Rows[0]["OperPlac"].ToString().Trim();
            }
            return k;
        }
    }
}
