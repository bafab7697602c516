/*
 * Maps rows of the FKWyborKontDef table to objects and back. Each row is identified by the four
 * columns OkresO, Operator, WyborKontSymbDef and WyborKontLpDef, and every lookup, update and
 * delete filters on exactly these four. Queries run through the static DostepBd, and writes record
 * the login from the static Uprawnienia; SetBaza and SetUprawnienia must be called before any of
 * them. Reads either fill a DataSet table named FKWyborKontDef or turn one DataRow into an object
 * through DataRow2FKWyborKontDef, while Dopisz, Modyfikuj and Usun act on the instance's current
 * field values. Every SQL value is passed as a triple of value, DbType and size, with null sent as
 * DBNull.Value and size 1.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    [Infra.Formy.InitDb("Bd", typeof(FKWyborKontDef))]
    [Infra.Formy.InitUpr("Uprawnienia", typeof(FKWyborKontDef))]
    public partial class FKWyborKontDef : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Key part sent as DbType.Int16 with size 2, so the value written must lie within
        /// -32768..32767; wyborKontLpDef is sent the same way.
        /// </summary>
        public int? okresO;
        /// <summary>
        /// Key part. DajWszystkoOkresO and KopiujDefinicje turn a null operator into an empty
        /// string, but Dopisz and the key lookups send null as DBNull, so a row stored with NULL
        /// here is not returned by the filtered reads.
        /// </summary>
        public string operator_;
        public string wyborKontSymbDef;
        public int? wyborKontLpDef;
        /// <summary>
        /// Single-character codes, like wyborKontDzialanie below. Both are written as one-character
        /// fixed-length ANSI strings and read back as the first character of the stored text.
        /// </summary>
        public char? wyborKontRodzDef;
        public char? wyborKontDzialanie;
        public string wyborKontKluczMaska;
        public string wyborKontPrzedzOd;
        public string wyborKontPrzedzDo;
        public string wyborKontKontoZTPK;
        /// <summary>
        /// Audit fields. Dopisz ignores all four and stores the login and the server time.
        /// Modyfikuj writes operZaloz and dataCzasZaloz back exactly as held and replaces oper and
        /// dataCzas.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and used by every query. It stays null until SetBaza runs, so
        /// any query called before that throws NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Its Login goes into OperZaloz and Oper. Writes also read Login.Length, so Login must be
        /// non-null whenever a write runs.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public FKWyborKontDef(int? okresO, string operator_, string wyborKontSymbDef, int? wyborKontLpDef, char? wyborKontRodzDef, char? wyborKontDzialanie, string wyborKontKluczMaska, string wyborKontPrzedzOd, string wyborKontPrzedzDo, string wyborKontKontoZTPK, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operator_ = operator_;
            this.wyborKontSymbDef = wyborKontSymbDef;
            this.wyborKontLpDef = wyborKontLpDef;
            this.wyborKontRodzDef = wyborKontRodzDef;
            this.wyborKontDzialanie = wyborKontDzialanie;
            this.wyborKontKluczMaska = wyborKontKluczMaska;
            this.wyborKontPrzedzOd = wyborKontPrzedzOd;
            this.wyborKontPrzedzDo = wyborKontPrzedzDo;
            this.wyborKontKontoZTPK = wyborKontKontoZTPK;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FKWyborKontDef starts from this and fills only the
        /// columns it finds.
        /// </summary>
        public FKWyborKontDef()
        {
        }

        /// <summary>
        /// Shared by the selects and by the insert column list in KopiujDefinicje. That insert
        /// fills columns by position, so this order must match its select list.
        /// </summary>
        private const string Kolumny = "OkresO, Operator, WyborKontSymbDef, WyborKontLpDef, WyborKontRodzDef, WyborKontDzialanie, WyborKontKluczMaska, WyborKontPrzedzOd, WyborKontPrzedzDo, WyborKontKontoZTPK, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row of every period and operator into ds under the table name
            // FKWyborKontDef, then returns the same DataSet that was passed in.
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborKontDef", "FKWyborKontDef", ds);
            return ds;
        }

        public static FKWyborKontDef DajObiekt(int? okresO, string operator_, string wyborKontSymbDef, int? wyborKontLpDef)
        {
            // Filters on the full key. A null key part is sent as DBNull, and under standard SQL
            // comparison "=NULL" matches no row, so the method then returns null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKWyborKontDef where OkresO=@0 AND Operator=@1 AND WyborKontSymbDef=@2 AND WyborKontLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2);
            // Only the first returned row is mapped. An empty result gives null rather than an
            // exception.
            return dt.Rows.Count > 0 ? DataRow2FKWyborKontDef(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string operator_, string wyborKontSymbDef, int? wyborKontLpDef)
        {
            // Uses the same key filter as DajObiekt and returns true when the count is at least
            // one.
            return baza.PolDajInt("select count(*) from FKWyborKontDef where OkresO=@0 AND Operator=@1 AND WyborKontSymbDef=@2 AND WyborKontLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKWyborKontDef(OkresO, Operator, WyborKontSymbDef, WyborKontLpDef, WyborKontRodzDef, WyborKontDzialanie, WyborKontKluczMaska, WyborKontPrzedzOd, WyborKontPrzedzDo, WyborKontKontoZTPK, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate(), @11, GetDate())", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2, wyborKontRodzDef == null ? DBNull.Value : (object)wyborKontRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborKontDzialanie == null ? DBNull.Value : (object)wyborKontDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborKontKluczMaska == null ? DBNull.Value : (object)wyborKontKluczMaska, DbType.AnsiString, wyborKontKluczMaska == null ? 1 : wyborKontKluczMaska.Length, wyborKontPrzedzOd == null ? DBNull.Value : (object)wyborKontPrzedzOd, DbType.AnsiString, wyborKontPrzedzOd == null ? 1 : wyborKontPrzedzOd.Length, wyborKontPrzedzDo == null ? DBNull.Value : (object)wyborKontPrzedzDo, DbType.AnsiString, wyborKontPrzedzDo == null ? 1 : wyborKontPrzedzDo.Length, wyborKontKontoZTPK == null ? DBNull.Value : (object)wyborKontKontoZTPK, DbType.AnsiString, wyborKontKontoZTPK == null ? 1 : wyborKontKontoZTPK.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        /// <summary>
        /// Updates the row whose key equals the instance's current key fields. The same fields feed
        /// both SET and WHERE, so the key columns keep their values. Changing a key field
        /// beforehand therefore targets a different row; it does not rename the existing one.
        /// </summary>
        public bool Modyfikuj()
        {
            // OperZaloz and DataCzasZaloz are written from the instance. On an object built with
            // the parameterless constructor they would become NULL, so load the object through
            // DajObiekt first to keep them. Oper becomes the login and DataCzas the server time.
            baza.PolBezW("update FKWyborKontDef set OkresO=@0, Operator=@1, WyborKontSymbDef=@2, WyborKontLpDef=@3, WyborKontRodzDef=@4, WyborKontDzialanie=@5, WyborKontKluczMaska=@6, WyborKontPrzedzOd=@7, WyborKontPrzedzDo=@8, WyborKontKontoZTPK=@9, OperZaloz=@10, DataCzasZaloz=@11, Oper=@12, DataCzas=GetDate() where OkresO=@13 AND Operator=@14 AND WyborKontSymbDef=@15 AND WyborKontLpDef=@16", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2, wyborKontRodzDef == null ? DBNull.Value : (object)wyborKontRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborKontDzialanie == null ? DBNull.Value : (object)wyborKontDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborKontKluczMaska == null ? DBNull.Value : (object)wyborKontKluczMaska, DbType.AnsiString, wyborKontKluczMaska == null ? 1 : wyborKontKluczMaska.Length, wyborKontPrzedzOd == null ? DBNull.Value : (object)wyborKontPrzedzOd, DbType.AnsiString, wyborKontPrzedzOd == null ? 1 : wyborKontPrzedzOd.Length, wyborKontPrzedzDo == null ? DBNull.Value : (object)wyborKontPrzedzDo, DbType.AnsiString, wyborKontPrzedzDo == null ? 1 : wyborKontPrzedzDo.Length, wyborKontKontoZTPK == null ? DBNull.Value : (object)wyborKontKontoZTPK, DbType.AnsiString, wyborKontKontoZTPK == null ? 1 : wyborKontKontoZTPK.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 8, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2);
            return true;
        }

        public bool Usun()
        {
            // Deletes by the instance's current key and returns true whenever PolBezW returns.
            baza.PolBezW("delete from FKWyborKontDef where OkresO=@0 AND Operator=@1 AND WyborKontSymbDef=@2 AND WyborKontLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontLpDef == null ? DBNull.Value : (object)wyborKontLpDef, DbType.Int16, wyborKontLpDef == null ? 1 : 2);
            return true;
        }

        /// <summary>
        /// Builds an object from any row. Each column is copied only when the table contains it and
        /// its value is not DBNull, so partial selects and joins with extra columns both map, and
        /// missing values stay null.
        /// </summary>
        public static FKWyborKontDef DataRow2FKWyborKontDef(DataRow dr)
        {
            FKWyborKontDef el = new FKWyborKontDef();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) el.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Operator") && !dr.IsNull("Operator")) el.operator_ = Convert.ToString(dr["Operator"]);
            if (dr.Table.Columns.Contains("WyborKontSymbDef") && !dr.IsNull("WyborKontSymbDef")) el.wyborKontSymbDef = Convert.ToString(dr["WyborKontSymbDef"]);
            if (dr.Table.Columns.Contains("WyborKontLpDef") && !dr.IsNull("WyborKontLpDef")) el.wyborKontLpDef = Convert.ToInt32(dr["WyborKontLpDef"]);
            // Takes the first character of the stored text; an empty string gives null. For
            // example, "K" becomes 'K' and "" becomes null. The next line treats
            // wyborKontDzialanie the same way.
            if (dr.Table.Columns.Contains("WyborKontRodzDef") && !dr.IsNull("WyborKontRodzDef")) { string s = dr["WyborKontRodzDef"].ToString(); el.wyborKontRodzDef = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborKontDzialanie") && !dr.IsNull("WyborKontDzialanie")) { string s = dr["WyborKontDzialanie"].ToString(); el.wyborKontDzialanie = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborKontKluczMaska") && !dr.IsNull("WyborKontKluczMaska")) el.wyborKontKluczMaska = Convert.ToString(dr["WyborKontKluczMaska"]);
            if (dr.Table.Columns.Contains("WyborKontPrzedzOd") && !dr.IsNull("WyborKontPrzedzOd")) el.wyborKontPrzedzOd = Convert.ToString(dr["WyborKontPrzedzOd"]);
            if (dr.Table.Columns.Contains("WyborKontPrzedzDo") && !dr.IsNull("WyborKontPrzedzDo")) el.wyborKontPrzedzDo = Convert.ToString(dr["WyborKontPrzedzDo"]);
            if (dr.Table.Columns.Contains("WyborKontKontoZTPK") && !dr.IsNull("WyborKontKontoZTPK")) el.wyborKontKontoZTPK = Convert.ToString(dr["WyborKontKontoZTPK"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) el.operZaloz = Convert.ToString(dr["OperZaloz"]);
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) el.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) el.oper = Convert.ToString(dr["Oper"]);
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) el.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return el;
        }

        /// <summary>
        /// Overload limited to one period. It returns rows of all operators, in no set order.
        /// </summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborKontDef where OkresO=@0", "FKWyborKontDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Definicje wykazów wyboru kont operatora (pusty: wspólne) w okresie</summary>
        public static void DajWszystkoOkresO(int okresO, string operator_, DataSet ds)
        {
            // Null becomes an empty string, so the filter selects the shared definitions. Without
            // this, DBNull would match nothing and operator_.Length would throw.
            operator_ = operator_ ?? String.Empty;
            // Sorted by symbol and then by WyborKontLpDef, so the rows of each list come together
            // in sequence.
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborKontDef where OkresO=@0 AND Operator=@1 order by WyborKontSymbDef, WyborKontLpDef", "FKWyborKontDef", ds,
                okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length);
        }

        /// <summary>Kopiuje definicje wykazu (okres, symbol, operator) pod inny okres, symbol i operatora</summary>
        public static void KopiujDefinicje(int okresOZrodlo, string symbolZrodlo, string operatorZrodlo, int okresOCel, string symbolCel, string operatorCel)
        {
            // Copies every row of the source list in a single insert-select. Period, operator and
            // symbol are replaced by the target values, while WyborKontLpDef and the content
            // columns are kept. For example, source rows (2, "", "A") with Lp 1 and 2 become
            // target rows (3, "X", "B") with Lp 1 and 2. @3 supplies the login as both creator and
            // last modifier, with the server time for both dates. Existing target rows are not
            // removed first. Null operators become "", but null symbols throw on .Length.
            baza.PolBezW("insert into FKWyborKontDef(" + Kolumny + ") select @0, @1, @2, WyborKontLpDef, WyborKontRodzDef, WyborKontDzialanie, WyborKontKluczMaska, WyborKontPrzedzOd, WyborKontPrzedzDo, WyborKontKontoZTPK, @3, GetDate(), @3, GetDate() from FKWyborKontDef where OkresO=@4 AND Operator=@5 AND WyborKontSymbDef=@6",
                okresOCel, DbType.Int16, 2, operatorCel ?? "", DbType.AnsiString, (operatorCel ?? "").Length, symbolCel, DbType.AnsiString, symbolCel.Length, upr.Login, DbType.AnsiString, upr.Login.Length,
                okresOZrodlo, DbType.Int16, 2, operatorZrodlo ?? "", DbType.AnsiString, (operatorZrodlo ?? "").Length, symbolZrodlo, DbType.AnsiString, symbolZrodlo.Length);
        }

        /// <summary>
        /// These members of IKlasaDziedzinowa return fixed values (null, false, empty strings) and
        /// use neither klucz nor the database.
        /// </summary>
        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
