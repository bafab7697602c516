using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Parametr globalny okresu (tabela XParGlob); okres -1: parametr wszystkich okresów
    /// Napisana tu dla 012 (Faktura), wewnętrzna, by nie zasłaniać innym częściom klasy Infra.XInfra o tej nazwie; jej miejsce
    /// jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    internal class XParGlob
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public string syParam = "";
        public string tekstParam = "";
        public bool aktywna;

        public static XParGlob DajObiekt(int okresO, string syParam)
        {
            return RekordFA.Pierwszy<XParGlob>(baza.PolDajDT_DA("select * from XParGlob where OkresO=@0 and SyParam=@1",
                okresO, DbType.Int32, 4, syParam, DbType.AnsiString, syParam == null ? 1 : syParam.Length));
        }
    }
}
