using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Kartoteka osobowa pracowników (tabela XKOP, kartoteka "XKP").
    /// </summary>
    [Infra.Formy.InitDb()]
    public class XKOPBase
    {
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Pracownicy (kartoteka "XKP") do tabeli "XKOP" zbioru</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select SySlow, NrEwid, Nazwisko, Imie1, PESEL, DataUrodz, Plec, NIP from XKOP where SySlow='XKP' order by NrEwid", "XKOP", ds);
            return ds;
        }
    }
}
