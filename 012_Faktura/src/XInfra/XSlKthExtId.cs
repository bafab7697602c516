using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Powiązanie kontrahenta z jego identyfikatorem w systemie zewnętrznym (tabela XSlKthExtId)
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XSlKthExtId
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string idZewn = "";
        public int system;
        public string sySlow = "";
        public string syKth = "";

        /// <summary>Kontrahent o identyfikatorze idZewn systemu zewnętrznego nr system albo null</summary>
        public static XSlKthExtId DajObiekt(string idZewn, int system)
        {
            return RekordFA.Pierwszy<XSlKthExtId>(baza.PolDajDT_DA("select * from XSlKthExtId where IdZewn=@0 and System=@1",
                idZewn, DbType.AnsiString, idZewn == null ? 1 : idZewn.Length, system, DbType.Int32, 4));
        }
    }
}
