using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Informacje dodatkowe pozycji korekty (tabela FAKorPozDodInfo): klucz systemu zewnętrznego
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAKorPozDodInfo
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrKorekt = "";
        public int? nrKorekty = 0;
        public int? rokKorekty = 0;
        public int? miesiacKorekty = 0;
        public int? lp = 0;
        public string extKlucz = "";
        public string extInfo = "";
        public string oper = "";
        public DateTime? dataCzas;
        /// <summary>Informacje pozycji korekty o podanym kluczu systemu zewnętrznego</summary>
        public static FAKorPozDodInfo DajObiekt(string extKlucz)
        {
            return RekordFA.Pierwszy<FAKorPozDodInfo>(baza.PolDajDT_DA("select * from FAKorPozDodInfo where ExtKlucz=@0",
                extKlucz, DbType.AnsiString, extKlucz == null ? 1 : extKlucz.Length));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAKorPozDodInfo", this);
            return true;
        }
    }
}
