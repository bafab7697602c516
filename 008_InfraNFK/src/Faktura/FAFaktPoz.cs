/*
 * Maps one invoice position row of FAFaktPoz, keyed by the invoice key plus lp, and reads, numbers
 * and inserts positions. Queries reuse the invoice-key filter and pass value, DbType and size
 * triples; lp is always the fifth triple, @4. DajNastLp supplies the next lp before Dopisz.
 * FAFaktNag.SprawdzSumyWgStawek computes the header's gross amount from these rows' NettoWartosc
 * and VatWartosc, grouped by VatProcent.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Faktura
{
    /// <summary>
    /// Pozycja faktury (tabela FAFaktPoz), klucz: klucz faktury i lp
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FAFaktPoz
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
        public string kodCennika = "";
        public string nazwaCennika = "";
        public string kodPozycjiCennikowej = "";
        public string nazwaPozycji1 = "";
        public string nazwaPozycji2 = "";
        public string nazwaPozycji3 = "";
        public string nazwaPozycji4 = "";
        public string nazwaPozycji5 = "";
        public string jednostkaMiary = "";
        public decimal? ilosc = 0m;
        public decimal? cenaJednostkowa = 0m;
        public decimal? upustProcent = 0m;
        public decimal? upustWartosc = 0m;
        public decimal? cenaPoUpuscie = 0m;
        public decimal? nettoWartosc = 0m;
        /// <summary>
        /// Unlike the other strings, this field has no initializer and starts as null.
        /// </summary>
        public string pozVat;
        public decimal? vatProcent = 0m;
        public decimal? vatWartosc = 0m;
        public string sWW = "";
        public int? syZak = 0;
        public int? syMag = 0;
        public string syMat = "";
        public int? wyrCen = 0;
        public bool? pozycjaZaliczkowa = false;
        public int? cenIleMiejscDzies = 2;
        public int? nrLinii = 0;
        public string tekst = "";
        public string oper = "";
        public DateTime? dataCzas;

        const string KluczFaktury = " where RejestrFaktur=@0 and NrFaktury=@1 and RokSprzedazy=@2 and MiesiacSprzedazy=@3";

        static object[] ParKlucza(string rejestr, int? nr, int? rok, int? mies, int? lp)
        {
            // Always builds five triples. Queries that use only @0..@3 receive null as the fifth
            // value.
            return new object[] { rejestr, DbType.AnsiString, rejestr == null ? 1 : rejestr.Length,
                nr, DbType.Int32, 4, rok, DbType.Int32, 4, mies, DbType.Int32, 4, lp, DbType.Int32, 4 };
        }

        /// <summary>Pozycje faktury (według lp) dopisane do tabeli FAFaktPoz zbioru ds</summary>
        public static DataSet DajPozycjeFaktury(string rejestrFaktur, int nrFaktury, int rokSprzedazy, int miesiacSprzedazy, DataSet ds)
        {
            // Positions are ordered by Lp and loaded into ds under the table name FAFaktPoz.
            return baza.PolDajDS_DA("select * from FAFaktPoz" + KluczFaktury + " order by Lp", "FAFaktPoz", ds,
                ParKlucza(rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, null));
        }

        public static FAFaktPoz DajObiekt(string rejestrFaktur, int? nrFaktury, int? rokSprzedazy, int? miesiacSprzedazy, int? lp)
        {
            return RekordFA.Pierwszy<FAFaktPoz>(baza.PolDajDT_DA("select * from FAFaktPoz" + KluczFaktury + " and Lp=@4",
                ParKlucza(rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, lp)));
        }

        /// <summary>Następny wolny numer pozycji faktury (1 dla faktury bez pozycji)</summary>
        public static int DajNastLp(string rejestrFaktur, int nrFaktury, int rokSprzedazy, int miesiacSprzedazy)
        {
            // MAX over no rows is NULL, so an invoice without positions gets 1. Otherwise the
            // highest lp plus one is returned: lps 1, 2, 5 give 6.
            return baza.PolDajInt("select isnull(max(Lp), 0) + 1 from FAFaktPoz" + KluczFaktury,
                ParKlucza(rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, null));
        }

        public static FAFaktPoz DataRow2FAFaktPoz(DataRow dr)
        {
            return RekordFA.ZWiersza<FAFaktPoz>(dr);
        }

        public bool Dopisz()
        {
            // Records the current login and local time before the insert.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            RekordFA.Dopisz(baza, "FAFaktPoz", this);
            return true;
        }
    }
}
