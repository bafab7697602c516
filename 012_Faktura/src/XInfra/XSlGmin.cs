using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Gmina (tabela XSlGmin) z powiatem
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlGmin
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int lpGmina;
        public string nGmina = "";
        public int? lpPow;

        public static XSlGmin DajObiekt(int? lpGmina)
        {
            return RekordFA.Pierwszy<XSlGmin>(baza.PolDajDT_DA("select * from XSlGmin where LpGmina=@0", lpGmina, DbType.Int32, 4));
        }
    }
}
