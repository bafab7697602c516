using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Słownik języków wersji językowych (tłumaczeń nazw i wydruków)</summary>
    [InitDb]
    public class XJezyki
    {
        private static DostepBd baza;

        /// <summary>Symbol języka (np. "PL", "EN")</summary>
        public string syJezyka;
        public string nzJezyka;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Wszystkie języki (tabela XJezyki)</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select syJezyka, nzJezyka, oper, dataCzas from XJezyki order by SyJezyka", "XJezyki", ds);
            return ds;
        }
    }
}
