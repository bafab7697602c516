using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Sposób zapłaty (tabela XSposobyZaplaty): symbol, nazwa, czy z terminem
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XSposobyZaplaty
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string symbolZaplaty = "";
        public string nazwa = "";
        public bool? czyTermin;

        public static XSposobyZaplaty DajObiekt(string symbolZaplaty)
        {
            return RekordFA.Pierwszy<XSposobyZaplaty>(baza.PolDajDT_DA("select * from XSposobyZaplaty where SymbolZaplaty=@0",
                symbolZaplaty, DbType.AnsiString, symbolZaplaty == null ? 1 : symbolZaplaty.Length));
        }
    }
}
