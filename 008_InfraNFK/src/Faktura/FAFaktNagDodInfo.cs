/*
 * Holds the extra-information row of an invoice header in FAFaktNagDodInfo. The row is keyed like
 * the header and found either by that key or by czynszKlucz. The static baza and upr are shared by
 * all instances and must be set through the setters before use. Inserts record the current user
 * and time, and FAFaktNag.Usun deletes these rows together with their header.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Informacje dodatkowe nagłówka faktury (tabela FAFaktNagDodInfo), m.in. klucz faktury w systemie zewnętrznym (czynszKlucz)
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktNagDodInfo
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string rejestrFaktur = "";
        public int? nrFaktury = 0;
        public int? rokSprzedazy = 0;
        public int? miesiacSprzedazy = 0;
        public bool? rozliczonaZaliczka = false;
        /// <summary>
        /// Lookup value for the single-argument DajObiekt.
        /// </summary>
        public string czynszKlucz = "";
        public string czynszAdres = "";
        public string bankNasz = "";
        public string kontoNasze = "";
        public DateTime? przedpZaliczkaData;
        public decimal? przedpZaliczkaKwota;
        public string sporzadzil = "";
        public string sprzedawca = "";
        public string typDokumentuVat = "";
        public string uzytyWzorzec = "";
        public string oper = "";
        public DateTime? dataCzas;
        /// <summary>Informacje faktury o podanym kluczu systemu zewnętrznego</summary>
        public static FAFaktNagDodInfo DajObiekt(string czynszKlucz)
        {
            // Returns the first matching row through RekordFA.Pierwszy. A null key is sent with
            // size 1.
            return RekordFA.Pierwszy<FAFaktNagDodInfo>(baza.PolDajDT_DA("select * from FAFaktNagDodInfo where CzynszKlucz=@0",
                czynszKlucz, DbType.AnsiString, czynszKlucz == null ? 1 : czynszKlucz.Length));
        }

        /// <summary>Informacje faktury o kluczu: rejestr, numer, rok i miesiąc sprzedaży (null, gdy ich nie ma)</summary>
        public static FAFaktNagDodInfo DajObiekt(string rejestrFaktur, int? nrFaktury, int? rokSprzedazy, int? miesiacSprzedazy)
        {
            // Uses the same four-part key and triple order as FAFaktNag, bound to @0..@3.
            return RekordFA.Pierwszy<FAFaktNagDodInfo>(baza.PolDajDT_DA("select * from FAFaktNagDodInfo where RejestrFaktur=@0 and NrFaktury=@1 and RokSprzedazy=@2 and MiesiacSprzedazy=@3",
                rejestrFaktur, DbType.AnsiString, rejestrFaktur == null ? 1 : rejestrFaktur.Length,
                nrFaktury, DbType.Int32, 4, rokSprzedazy, DbType.Int32, 4, miesiacSprzedazy, DbType.Int32, 4));
        }

        public bool Dopisz()
        {
            // Records the current login and local time before the insert.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAFaktNagDodInfo", this);
            return true;
        }
    }
}
