/*
 * Reads and writes VAT summary definitions in table FKVatSumy, each identified by period, starting
 * year and month, template and sum symbol. Parametry always puts the four template key parts at @0
 * to @3, so every query adds its own parameters from @4 on. ParametryZapisu fills @4 to @11 for
 * both insert and update. Deleting a sum first removes its rows in FKRejVatSumy and
 * FKRejVatSumyStawki inside one transaction. The static baza and upr must be set through SetBaza
 * and SetUprawnienia before use, because writes take the operator login from upr.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    /// <summary>
    /// Suma zbiorcza VAT wzorca sum (od roku i miesiąca): symbol, VAT należny ('A') albo naliczony ('B'),
    /// miejsce w prezentacji, nazwa, wg czego wybiera się dokumenty (kody WybDokPozDokVatWgEnum) i jak sumuje
    /// się wg stawek VAT (kod JakSumyWgStawekVATEnum). Kluczem jest okres, rok i miesiąc obowiązywania, wzorzec
    /// i symbol sumy.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKVatSumy : IKlasaDziedzinowa
    {
        public int? okresO;
        public int? rokObOd;
        public int? mcObOd;
        public string wzorzecSumyVat;
        public string sySumyVat;
        public char? jakiVat;
        public int? lpSumyKolPrezent;
        public string nzSumy;
        public string wyborDokWgJakie;
        public string jakSumyWgStawekVat;
        public bool? czyWpisInstalacyjny;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        const string Kolumny = "select okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat, jakiVat, lpSumyKolPrezent, nzSumy, wyborDokWgJakie," +
            " jakSumyWgStawekVat, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSumy";
        const string KluczWzorca = " where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3";

        static object[] Parametry(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, params object[] dalsze)
        {
            // Builds triples of value, type and size. wzorzecSumyVat must be non-null because its
            // Length is taken.
            object[] p = { okresO, DbType.Int32, 4, rokObOd, DbType.Int32, 4, mcObOd, DbType.Int32, 4, wzorzecSumyVat, DbType.AnsiString, wzorzecSumyVat.Length };
            // Extras are copied after the twelve key items, so their first value sits at index 12
            // and becomes @4.
            object[] wynik = new object[p.Length + dalsze.Length];
            p.CopyTo(wynik, 0);
            dalsze.CopyTo(wynik, p.Length);
            return wynik;
        }

        /// <summary>Kod rodzaju VAT: 'A' należny, 'B' naliczony (jak w funkcjach kwalifikacji VAT)</summary>
        static string Kod(JakiVATEnum jakiVat) => jakiVat == JakiVATEnum.VatNalezny ? "A" : "B";

        /// <summary>Sumy wszystkich wzorców okresu (tabela FKVatSumy)</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Sorts by validity start, then template, then VAT kind and presentation order.
            baza.PolDajDS_DA(Kolumny + " where OkresO=@0 order by RokObOd, McObOd, WzorzecSumyVat, JakiVat, LpSumyKolPrezent, SySumyVat", "FKVatSumy", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        public static FKVatSumy DajObiekt(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            // sySumyVat becomes @4 and must be non-null for its Length.
            DataTable dt = baza.PolDajDT_DA(Kolumny + KluczWzorca + " and SySumyVat=@4",
                Parametry(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat, DbType.AnsiString, sySumyVat.Length));
            return dt.Rows.Count > 0 ? DataRow2FKVatSumy(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            return DajObiekt(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat) != null;
        }

        /// <summary>Następny numer prezentacji sum należnego albo naliczonego VAT wzorca (największy + 1)</summary>
        public static int DajNastepnyNrKolejnyPrez(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, JakiVATEnum jakiVat)
        {
            // isnull turns an empty set into 0, so the first sum of a kind gets 1. With existing
            // numbers 1, 2 and 5 the result is 6.
            return baza.PolDajInt("select isnull(max(LpSumyKolPrezent), 0) + 1 from FKVatSumy" + KluczWzorca + " and JakiVat=@4",
                Parametry(okresO, rokObOd, mcObOd, wzorzecSumyVat, Kod(jakiVat), DbType.AnsiStringFixedLength, 1));
        }

        /// <summary>Czy numer prezentacji jest już zajęty przez inną sumę tego rodzaju VAT (pomija sumę sySumyDoPominiecia)</summary>
        public static bool CzyIstniejeNrKolejnyPrez(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, JakiVATEnum jakiVat, int nrKolPrez, string sySumyDoPominiecia)
        {
            // Counts same-kind rows that hold nrKolPrez, skipping the sum being edited, so keeping
            // a sum's own number is not reported as a clash. A null symbol to skip is sent as an
            // empty string.
            return baza.PolDajInt("select count(*) from FKVatSumy" + KluczWzorca + " and JakiVat=@4 and LpSumyKolPrezent=@5 and SySumyVat<>@6",
                Parametry(okresO, rokObOd, mcObOd, wzorzecSumyVat, Kod(jakiVat), DbType.AnsiStringFixedLength, 1, nrKolPrez, DbType.Int32, 4,
                    sySumyDoPominiecia ?? "", DbType.AnsiString, (sySumyDoPominiecia ?? "").Length)) > 0;
        }

        /// <summary>
        /// Maps null to DBNull.Value, so optional fields are written as database NULL.
        /// </summary>
        static object W(object wartosc) => wartosc ?? DBNull.Value;

        object[] ParametryZapisu()
        {
            // The key fields must have values, since .Value throws InvalidOperationException on
            // null. Layout: @4 symbol, @5 VAT kind as a one-character string, @6 order, @7 name,
            // @8 document selection, @9 rate summing, @10 installation flag, @11 current login.
            return Parametry(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat,
                sySumyVat, DbType.AnsiString, 0, W(jakiVat?.ToString()), DbType.AnsiStringFixedLength, 1, W(lpSumyKolPrezent), DbType.Int32, 4,
                W(nzSumy), DbType.AnsiString, 0, W(wyborDokWgJakie), DbType.AnsiString, 0, W(jakSumyWgStawekVat), DbType.AnsiString, 0,
                W(czyWpisInstalacyjny), DbType.Boolean, 1, upr.Login, DbType.AnsiString, upr.Login.Length);
        }

        public bool Dopisz()
        {
            // @11 fills both the creator and the last operator, and both timestamps come from
            // GetDate, so the object's creation and change fields are not written.
            baza.PolBezW("insert into FKVatSumy(OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat, JakiVat, LpSumyKolPrezent, NzSumy, WyborDokWgJakie," +
                " JakSumyWgStawekVat, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @11, GetDate())",
                ParametryZapisu());
            return true;
        }

        public bool Modyfikuj()
        {
            // Key columns appear only in the WHERE part. OperZaloz and DataCzasZaloz stay
            // untouched while Oper and DataCzas are refreshed.
            baza.PolBezW("update FKVatSumy set JakiVat=@5, LpSumyKolPrezent=@6, NzSumy=@7, WyborDokWgJakie=@8, JakSumyWgStawekVat=@9, CzyWpisInstalacyjny=@10," +
                " Oper=@11, DataCzas=GetDate()" + KluczWzorca + " and SySumyVat=@4", ParametryZapisu());
            return true;
        }

        /// <summary>Usuwa sumę z jej wyborem dokumentów i podsumowaniami wg stawek</summary>
        public bool Usun()
        {
            // Commit or rollback and closing the connection happen only when OtworzTransakcje
            // returned true; otherwise both are left as they were.
            bool transakcja = baza.OtworzTransakcje();
            try
            {
                // Dependent selections and rate summaries are removed before the sum row itself.
                FKRejVatSumy.UsunWszystkoDlaSumy(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat);
                FKRejVatSumyStawki.UsunWszystkoDlaSumy(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat);
                baza.PolBezW("delete from FKVatSumy" + KluczWzorca + " and SySumyVat=@4",
                    Parametry(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat, DbType.AnsiString, sySumyVat.Length));
                if (transakcja) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (transakcja) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                // The rollback runs before the exception is rethrown, so when the transaction was
                // opened here none of the three deletions stays applied.
                throw;
            }
            return true;
        }

        public static FKVatSumy DataRow2FKVatSumy(DataRow dr)
        {
            // w yields null both for a missing column and for DBNull, so rows from narrower
            // selects still convert. liczba turns such nulls into null ints.
            Func<string, object> w = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k] : null;
            Func<string, int?> liczba = k => w(k) == null ? (int?)null : Convert.ToInt32(w(k));
            // jakiVat keeps only the first character of its column, and an empty string gives
            // null.
            return new FKVatSumy
            {
                okresO = liczba("OkresO"),
                rokObOd = liczba("RokObOd"),
                mcObOd = liczba("McObOd"),
                wzorzecSumyVat = w("WzorzecSumyVat")?.ToString(),
                sySumyVat = w("SySumyVat")?.ToString(),
                jakiVat = string.IsNullOrEmpty(w("JakiVat")?.ToString()) ? (char?)null : w("JakiVat").ToString()[0],
                lpSumyKolPrezent = liczba("LpSumyKolPrezent"),
                nzSumy = w("NzSumy")?.ToString(),
                wyborDokWgJakie = w("WyborDokWgJakie")?.ToString(),
                jakSumyWgStawekVat = w("JakSumyWgStawekVat")?.ToString(),
                czyWpisInstalacyjny = w("CzyWpisInstalacyjny") == null ? (bool?)null : Convert.ToBoolean(w("CzyWpisInstalacyjny")),
                operZaloz = w("OperZaloz")?.ToString(),
                dataCzasZaloz = (DateTime?)w("DataCzasZaloz"),
                oper = w("Oper")?.ToString(),
                dataCzas = (DateTime?)w("DataCzas")
            };
        }

        /// <summary>
        /// These interface members ignore klucz and return fixed values.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
