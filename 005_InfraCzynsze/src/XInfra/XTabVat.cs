using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Stawki VAT okresu (tabela XTabVat), klucz: okres i pozycja stawki. Napisana tu dla 005 (tylko to, co 005 woła);
    /// jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    internal class XTabVat
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public int pozVat;
        public string syStawki = "";
        public double procVat;

        /// <summary>Stawka okresu o procencie; null, gdy jej nie ma</summary>
        public static XTabVat DajObiekt(int okresO, float procVat)
        {
            DataTable dt = baza.PolDajDT_DA("select OkresO, PozVat, SyStawki, ProcVat from XTabVat where OkresO = @0 and ProcVat = @1 order by PozVat",
                okresO, DbType.Int32, 4, (double)procVat, DbType.Double, 8);
            if (dt.Rows.Count == 0)
                return null;
            DataRow dr = dt.Rows[0];
            return new XTabVat
            {
                okresO = okresO,
                pozVat = Convert.ToInt32(dr["PozVat"]),
                syStawki = dr.IsNull("SyStawki") ? "" : dr["SyStawki"].ToString(),
                procVat = Convert.ToDouble(dr["ProcVat"])
            };
        }
    }
}
