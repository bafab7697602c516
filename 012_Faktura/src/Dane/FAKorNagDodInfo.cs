using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Informacje dodatkowe nagłówka korekty (tabela FAKorNagDodInfo): klucz systemu zewnętrznego, numer KSeF
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAKorNagDodInfo
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrKorekt = "";
        public int? nrKorekty = 0;
        public int? rokKorekty = 0;
        public int? miesiacKorekty = 0;
        public string extKlucz = "";
        public string extInfo = "";
        public string nrKSeF = "";
        public string oper = "";
        public DateTime? dataCzas;
        /// <summary>Informacje korekty o podanym kluczu systemu zewnętrznego</summary>
        public static FAKorNagDodInfo DajObiekt(string extKlucz)
        {
            return RekordFA.Pierwszy<FAKorNagDodInfo>(baza.PolDajDT_DA("select * from FAKorNagDodInfo where ExtKlucz=@0",
                extKlucz, DbType.AnsiString, extKlucz == null ? 1 : extKlucz.Length));
        }

        public static FAKorNagDodInfo DajObiekt(string rejestrKorekt, int? nrKorekty, int? rokKorekty, int? miesiacKorekty)
        {
            return RekordFA.Pierwszy<FAKorNagDodInfo>(baza.PolDajDT_DA("select * from FAKorNagDodInfo" + FAKorNag.Klucz,
                FAKorNag.ParKlucza(rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty)));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAKorNagDodInfo", this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Modyfikuj(baza, "FAKorNagDodInfo", this, "rejestrKorekt", "nrKorekty", "rokKorekty", "miesiacKorekty");
            return true;
        }
    }
}
