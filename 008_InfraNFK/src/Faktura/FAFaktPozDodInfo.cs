/*
 * Holds the extra information for one invoice position in FAFaktPozDodInfo, keyed like the
 * position. The *Zal fields hold a second position key. Rows are read by kluczInfo and inserted
 * with the current user and time. FAFaktNag.Usun removes them when it deletes with positions.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Informacje dodatkowe pozycji faktury (tabela FAFaktPozDodInfo): klucz pozycji w systemie zewnętrznym, zaliczka
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktPozDodInfo
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrFaktur = "";
        public int? nrFaktury = 0;
        public int? rokSprzedazy = 0;
        public int? miesiacSprzedazy = 0;
        public int? lp = 0;
        /// <summary>
        /// These five fields follow the same layout as the position key.
        /// </summary>
        public string rejestrFakturZal = "";
        public int? nrFakturyZal = 0;
        public int? rokSprzedazyZal = 0;
        public int? miesiacSprzedazyZal = 0;
        public int? lpZal = 0;
        public bool? rozliczonaZaliczka = false;
        public string kluczInfo = "";
        public string oper = "";
        public DateTime? dataCzas;
        /// <summary>Informacje pozycji o podanym kluczu systemu zewnętrznego</summary>
        public static FAFaktPozDodInfo DajObiekt(string kluczInfo)
        {
            // Returns the first match through RekordFA.Pierwszy. A null key is sent with size 1.
            return RekordFA.Pierwszy<FAFaktPozDodInfo>(baza.PolDajDT_DA("select * from FAFaktPozDodInfo where KluczInfo=@0",
                kluczInfo, DbType.AnsiString, kluczInfo == null ? 1 : kluczInfo.Length));
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAFaktPozDodInfo", this);
            return true;
        }
    }
}
