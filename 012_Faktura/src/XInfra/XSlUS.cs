using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Urząd skarbowy (tabela XSlUS): symbol, nazwa skrócona, czterocyfrowy kod urzędu
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XSlUS
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string syUS = "";
        public string nazwaSkr = "";
        public string kodEUS = "";

        public static XSlUS DajObiekt(string syUS)
        {
            return RekordFA.Pierwszy<XSlUS>(baza.PolDajDT_DA("select * from XSlUS where SyUS=@0", syUS, DbType.AnsiString, syUS == null ? 1 : syUS.Length));
        }
    }
}
