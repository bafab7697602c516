using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Powiat (tabela XSlPow) z województwem
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlPow
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int lpPow;
        public string nPowiat = "";
        public string syWoj = "";

        public static XSlPow DajObiekt(int? lpPow)
        {
            return RekordFA.Pierwszy<XSlPow>(baza.PolDajDT_DA("select * from XSlPow where LpPow=@0", lpPow, DbType.Int32, 4));
        }
    }
}
