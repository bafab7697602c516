using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Tablice stażowe (tabela KPStazTWymiary): rodzaj stażu, numer tablicy, data zmiany tablicy i progi stażu StazMin
    /// (lata.miesiące).
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPStazTWymiary
    {
        private static DostepBd baza;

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
