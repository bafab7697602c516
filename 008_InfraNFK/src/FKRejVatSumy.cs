/*
 * Keeps the document-selection entries of a VAT summary in the FKRejVatSumy table, addressed by a
 * five-part summary key plus LpWyborDok. The reads fill the ds table FKRejVatSumy and return the
 * same DataSet. The delete and the numbering in Dopisz reuse the where clause KluczSumy with
 * parameters from ParametrySumy, so @0 to @4 always mean period, year, month, template and symbol.
 * A summary is handled as a set: UsunWszystkoDlaSumy removes all of its entries at once, and
 * Dopisz appends entries one by one. Database access and the login come from static fields set
 * through SetBaza and SetUprawnienia.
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
    /// Wybór dokumentów sumy zbiorczej VAT: jedna pozycja (LpWyborDok) definicji sumy - wybór wg
    /// rodzaju rejestru, wykazu rejestrów, pozycji ewidencji VAT albo stawki (WyborDokWg), określony
    /// maską, przedziałem albo listą (WyborDokRodzDef 'M', 'P', 'L').
    /// Kluczem jest okres, rok i miesiąc obowiązywania, wzorzec, symbol sumy i liczba porządkowa.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKRejVatSumy : IKlasaDziedzinowa
    {
        public int? okresO;
        public int? rokObOd;
        public int? mcObOd;
        public string wzorzecSumyVat;
        public string sySumyVat;
        public int? lpWyborDok;
        public string wyborDokWg;
        public string wyborDokRodzDef;
        public string wyborDokKlucz;
        public string wyborDokKluczOd;
        public string wyborDokKluczDo;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Despite its name this is a full select up to the from clause; callers append a where
        /// clause and an order.
        /// </summary>
        const string Kolumny = "select okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat, lpWyborDok, wyborDokWg, wyborDokRodzDef, wyborDokKlucz," +
            " wyborDokKluczOd, wyborDokKluczDo, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejVatSumy";
        const string KluczSumy = " where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3 and SySumyVat=@4";

        /// <summary>
        /// Five triples in key order. Both strings must be non-null, because their Length sets the
        /// parameter size.
        /// </summary>
        static object[] ParametrySumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            return new object[] { okresO, DbType.Int32, 4, rokObOd, DbType.Int32, 4, mcObOd, DbType.Int32, 4,
                wzorzecSumyVat, DbType.AnsiString, wzorzecSumyVat.Length, sySumyVat, DbType.AnsiString, sySumyVat.Length };
        }

        /// <summary>Pozycje wyboru dokumentów wszystkich sum okresu (tabela FKRejVatSumy)</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Ordered so that the entries of one summary come together in LpWyborDok order.
            baza.PolDajDS_DA(Kolumny + " where OkresO=@0 order by RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpWyborDok", "FKRejVatSumy", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        /// <summary>Pozycje wyboru dokumentów jednej sumy (tabela FKRejVatSumy)</summary>
        public static DataSet DajWszystkoDlaSumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat, DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + KluczSumy + " order by LpWyborDok", "FKRejVatSumy", ds, ParametrySumy(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat));
            return ds;
        }

        public static void UsunWszystkoDlaSumy(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat)
        {
            // Removes every entry of the summary, whatever its number.
            baza.PolBezW("delete from FKRejVatSumy" + KluczSumy, ParametrySumy(okresO, rokObOd, mcObOd, wzorzecSumyVat, sySumyVat));
        }

        /// <summary>
        /// Turns a null field into DBNull for the insert.
        /// </summary>
        static object P(object wartosc) => wartosc ?? DBNull.Value;

        /// <summary>
        /// okresO, rokObOd and mcObOd must be set, because their Value is read when numbering. A
        /// summary with no entries gives number 1, because isnull maps the empty max to 0.
        /// </summary>
        public bool Dopisz()
        {
            // Pozycja bez numeru dostaje następny numer w sumie.
            if (lpWyborDok == null)
                lpWyborDok = baza.PolDajInt("select isnull(max(LpWyborDok), 0) + 1 from FKRejVatSumy" + KluczSumy,
                    ParametrySumy(okresO.Value, rokObOd.Value, mcObOd.Value, wzorzecSumyVat, sySumyVat));
            // @11, the operator login, fills both OperZaloz and Oper, and both timestamps come
            // from the server's GetDate(), so a new entry shows the same creator and editor.
            // Strings are passed with size 0, and upr must be set beforehand for its Login.
            baza.PolBezW("insert into FKRejVatSumy(OkresO, RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpWyborDok, WyborDokWg, WyborDokRodzDef, WyborDokKlucz," +
                " WyborDokKluczOd, WyborDokKluczDo, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @11, GetDate())",
                okresO, DbType.Int32, 4, rokObOd, DbType.Int32, 4, mcObOd, DbType.Int32, 4, wzorzecSumyVat, DbType.AnsiString, 0, sySumyVat, DbType.AnsiString, 0,
                lpWyborDok, DbType.Int32, 4, P(wyborDokWg), DbType.AnsiString, 0, P(wyborDokRodzDef), DbType.AnsiString, 0,
                P(wyborDokKlucz), DbType.AnsiString, 0, P(wyborDokKluczOd), DbType.AnsiString, 0,
                P(wyborDokKluczDo), DbType.AnsiString, 0, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public static FKRejVatSumy DataRow2FKRejVatSumy(DataRow dr)
        {
            // w returns the cell, or null when the column is absent or NULL. Numbers go through
            // Convert, while strings and dates are cast directly, so those columns must already
            // have string and DateTime types.
            Func<string, object> w = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k] : null;
            return new FKRejVatSumy
            {
                okresO = w("OkresO") == null ? (int?)null : Convert.ToInt32(w("OkresO")),
                rokObOd = w("RokObOd") == null ? (int?)null : Convert.ToInt32(w("RokObOd")),
                mcObOd = w("McObOd") == null ? (int?)null : Convert.ToInt32(w("McObOd")),
                wzorzecSumyVat = (string)w("WzorzecSumyVat"),
                sySumyVat = (string)w("SySumyVat"),
                lpWyborDok = w("LpWyborDok") == null ? (int?)null : Convert.ToInt32(w("LpWyborDok")),
                wyborDokWg = w("WyborDokWg")?.ToString(),
                wyborDokRodzDef = w("WyborDokRodzDef")?.ToString(),
                wyborDokKlucz = w("WyborDokKlucz")?.ToString(),
                wyborDokKluczOd = w("WyborDokKluczOd")?.ToString(),
                wyborDokKluczDo = w("WyborDokKluczDo")?.ToString(),
                operZaloz = (string)w("OperZaloz"),
                dataCzasZaloz = (DateTime?)w("DataCzasZaloz"),
                oper = (string)w("Oper"),
                dataCzas = (DateTime?)w("DataCzas")
            };
        }

        /// <summary>
        /// Lookups by key string return null, false or empty for every key; entries are reached
        /// only through the static methods.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
