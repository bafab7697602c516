using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.XKP
{
    /// <summary>
    /// Kartoteka osobowa (tabela XKOP), klucz SySlow (kartoteka, "XKP" - pracownicy), NrEwid.
    /// Written here for 006; belongs in Infra.XInfra once that part has it.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class XKOP
    {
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

        /// <summary>Osoby kartoteki do tabeli "XKOP" zbioru</summary>
        public static DataSet DajWszystko(DataSet ds, string sySlow)
        {
            baza.PolDajDS_DA("select SySlow, NrEwid, Nazwisko, Imie1, PESEL, DataUrodz, Plec, NIP from XKOP where SySlow=@0 order by Nazwisko, Imie1, NrEwid", "XKOP", ds,
                sySlow, DbType.AnsiString, Math.Max(sySlow.Length, 1));
            return ds;
        }
    }
}
