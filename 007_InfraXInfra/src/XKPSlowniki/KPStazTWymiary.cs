using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Tablice stażowe (tabela KPStazTWymiary): rodzaj stażu, numer tablicy, data zmiany tablicy, przedział stażu StazMin-StazMax
    /// (lata.miesiące) i wymiar za staż w przedziale.
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPStazTWymiary
    {
        public int rodzStazu;
        public int nrTablicySt;
        public System.DateTime dataZmiany;
        public decimal stazMin;
        public decimal stazMax;
        public decimal wymiar;

        private static DostepBd baza;

        /// <summary>
        /// Przedział tablicy (ostatniej zmiany tablicy do dnia), w którym mieści się staż (StazMin &lt;= staż &lt; StazMax);
        /// null, gdy żaden
        /// </summary>
        public static KPStazTWymiary DajObiektDlaStazu(int rodzStazu, int nrTablicySt, decimal staz, System.DateTime dzien)
        {
            DataTable dt = baza.PolDajDT_DA("select RodzStazu, NrTablicySt, DataZmiany, StazMin, StazMax, Wymiar from KPStazTWymiary where RodzStazu=@0 and NrTablicySt=@1 " +
                "and DataZmiany=(select max(DataZmiany) from KPStazTWymiary where RodzStazu=@0 and NrTablicySt=@1 and DataZmiany<=@3) and StazMin<=@2 and StazMax>@2",
                rodzStazu, DbType.Int32, 4, nrTablicySt, DbType.Int32, 4, staz, DbType.Decimal, 9, dzien, DbType.DateTime, 8);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            return new KPStazTWymiary
            {
                rodzStazu = System.Convert.ToInt32(r["RodzStazu"]), nrTablicySt = System.Convert.ToInt32(r["NrTablicySt"]), dataZmiany = System.Convert.ToDateTime(r["DataZmiany"]),
                stazMin = System.Convert.ToDecimal(r["StazMin"]), stazMax = System.Convert.ToDecimal(r["StazMax"]), wymiar = System.Convert.ToDecimal(r["Wymiar"])
            };
        }

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select RodzStazu, NrTablicySt, DataZmiany, StazMin from KPStazTWymiary order by RodzStazu, NrTablicySt, DataZmiany, StazMin", "KPStazTWymiary", ds);
            return ds;
        }
    }
}
