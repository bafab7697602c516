using System;
using System.Data;
using Faktura;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Dane firmy w okresie (tabela XFirmaCechy): nazwy, NIP, adres, urząd skarbowy (OpisFirmy2)
    /// Napisana tu dla 012 (Faktura); jej miejsce jest w Infra.XInfra, gdy ta część będzie ją mieć.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class XFirmaCechy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int okresO;
        public string syCechy = "";
        public bool? aktywna;
        public string naSkrFirmy = "";
        public string naFirmy1 = "";
        public string naFirmy2 = "";
        public string naFirmy3 = "";
        public string naFirmy4 = "";
        public string nIP = "";
        public string opisFirmy2 = "";
        public string kodPoczt = "";
        public string ulica = "";
        public string nrDomu = "";
        public string nrLokalu = "";
        public int? idMiejscowosc;

        /// <summary>Aktywny zestaw cech firmy o podanym symbolu w okresie albo null</summary>
        public static XFirmaCechy DajObiektAktywny(int okresO, string syCechy)
        {
            return RekordFA.Pierwszy<XFirmaCechy>(baza.PolDajDT_DA("select * from XFirmaCechy where OkresO=@0 and SyCechy=@1 and Aktywna=@2",
                okresO, DbType.Int32, 4, syCechy, DbType.AnsiString, syCechy == null ? 1 : syCechy.Length, true, DbType.Boolean, 1));
        }
    }
}
