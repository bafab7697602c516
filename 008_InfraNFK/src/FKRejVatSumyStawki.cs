/*
 * Keeps the rate-based subtotals of a VAT summary in the FKRejVatSumyStawki table, one row per
 * LpSumyWgStawek under the five-part summary key. Every statement that filters on a summary starts
 * from KluczSumy and ParametrySumy, which bind the key as @0 to @4 and let callers append further
 * triples that become @5 onward. Readers fill the ds table FKRejVatSumyStawki or build a single
 * object with DataRow2FKRejVatSumyStawki. Dopisz numbers and inserts one subtotal, and
 * UsunWszystkoDlaSumy clears a whole summary. The static baza and upr must be assigned before use.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Podsumowanie sumy zbiorczej VAT wg wybranych stawek VAT: stawki (pozycje tabeli VAT) oddzielone
    /// znakiem '|', np. "23%|8%". Kluczem jest okres, rok i miesiąc obowiązywania, wzorzec, symbol
    /// sumy i liczba porządkowa podsumowania (LpSumyWgStawek).
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKRejVatSumyStawki : IKlasaDziedzinowa
    {
        public int? okresO;
        public int? rokObOd;
        public int? mcObOd;
        public string wzorzecSumyVat;
        public string sySumyVat;
        public int? lpSumyWgStawek;
        public string wybraneStawkiVat;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        const string Kolumny = "select okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat, lpSumyWgStawek, wybraneStawkiVat," +
            " operZaloz, dataCzasZaloz, oper, dataCzas from FKRejVatSumyStawki";
        const string KluczSumy = " where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3 and SySumyVat=@4";

        static object[] ParametrySumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat, params object[] dalsze)
        {
            object[] p = { okresO, DbType.Int32, 4, rokObOd, DbType.Int32, 4, mcObOd, DbType.Int32, 4,
                wzorzecSumyVat, DbType.AnsiString, wzorzecSumyVat.Length, sySumyVat, DbType.AnsiString, sySumyVat.Length };
            object[] wynik = new object[p.Length + dalsze.Length];
            p.CopyTo(wynik, 0);
            // With no extras, dalsze is an empty array and the result is just the five key
            // triples.
            dalsze.CopyTo(wynik, p.Length);
            return wynik;
        }

        /// <summary>Podsumowania wg stawek wszystkich sum okresu (tabela FKRejVatSumyStawki)</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Groups rows by summary and keeps the subtotals of each summary in LpSumyWgStawek
            // order.
            baza.PolDajDS_DA(Kolumny + " where OkresO=@0 order by RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpSumyWgStawek", "FKRejVatSumyStawki", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        /// <summary>Podsumowania wg stawek jednej sumy (tabela FKRejVatSumyStawki)</summary>
        public static DataSet DajWszystkoDlaSumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat, DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + KluczSumy + " order by LpSumyWgStawek", "FKRejVatSumyStawki", ds, ParametrySumy(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat));
            return ds;
        }

        /// <summary>
        /// Null when the summary has no subtotal with that number.
        /// </summary>
        public static FKRejVatSumyStawki DajObiekt(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat, int lpSumyWgStawek)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + KluczSumy + " and LpSumyWgStawek=@5",
                ParametrySumy(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat, lpSumyWgStawek, DbType.Int32, 4));
            return dt.Rows.Count > 0 ? DataRow2FKRejVatSumyStawki(dt.Rows[0]) : null;
        }

        public static void UsunWszystkoDlaSumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            // Deletes all subtotals of one summary, whatever their number.
            baza.PolBezW("delete from FKRejVatSumyStawki" + KluczSumy, ParametrySumy(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat));
        }

        /// <summary>
        /// okresO, rokObOd and mcObOd must be set, because their Value is read. The first subtotal
        /// of a summary gets 1, and after subtotals 1 and 2 the next one gets 3.
        /// </summary>
        public bool Dopisz()
        {
            // Podsumowanie bez numeru dostaje następny numer w sumie.
            if (lpSumyWgStawek == null)
                lpSumyWgStawek = baza.PolDajInt("select isnull(max(LpSumyWgStawek), 0) + 1 from FKRejVatSumyStawki" + KluczSumy,
                    ParametrySumy(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat));
            // The extras bind as @5 number, @6 rate list (DBNull when null) and @7 login. @7 fills
            // both OperZaloz and Oper, and both timestamps come from GetDate() on the server.
            baza.PolBezW("insert into FKRejVatSumyStawki(OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpSumyWgStawek, WybraneStawkiVat," +
                " OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @7, GetDate())",
                ParametrySumy(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat,
                    lpSumyWgStawek, DbType.Int32, 4, (object)wybraneStawkiVat ?? DBNull.Value, DbType.AnsiString, 0, upr.Login, DbType.AnsiString, upr.Login.Length));
            return true;
        }

        public static FKRejVatSumyStawki DataRow2FKRejVatSumyStawki(DataRow dr)
        {
            // Absent or NULL columns give null. WybraneStawkiVat and the dates are cast directly,
            // so they must come back as string and DateTime.
            Func<string, object> w = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k] : null;
            return new FKRejVatSumyStawki
            {
                okresO = w("OkresO") == null ? (int?)null : Convert.ToInt32(w("OkresO")),
                rokObOd = w("RokObOd") == null ? (int?)null : Convert.ToInt32(w("RokObOd")),
                mcObOd = w("McObOd") == null ? (int?)null : Convert.ToInt32(w("McObOd")),
                wzorzecSumyVat = (string)w("WzorzecSumyVat"),
                sySumyVat = (string)w("SySumyVat"),
                lpSumyWgStawek = w("LpSumyWgStawek") == null ? (int?)null : Convert.ToInt32(w("LpSumyWgStawek")),
                wybraneStawkiVat = (string)w("WybraneStawkiVat"),
                operZaloz = (string)w("OperZaloz"),
                dataCzasZaloz = (DateTime?)w("DataCzasZaloz"),
                oper = (string)w("Oper"),
                dataCzas = (DateTime?)w("DataCzas")
            };
        }

        /// <summary>
        /// Lookups by key string always answer null, false or empty; subtotals are reached through
        /// the static methods.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
