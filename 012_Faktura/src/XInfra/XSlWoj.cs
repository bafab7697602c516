using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Województwo (tabela XSlWoj)
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlWoj
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syWoj = "";
        public string nWojew = "";

        public static XSlWoj DajObiekt(string syWoj)
        {
            return RekordFA.Pierwszy<XSlWoj>(baza.PolDajDT_DA("select * from XSlWoj where SyWoj=@0", syWoj, DbType.AnsiString, syWoj == null ? 1 : syWoj.Length));
        }
    }
}
