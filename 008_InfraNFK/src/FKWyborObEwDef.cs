/*
 * Maps rows of the FKWyborObEwDef table to objects and back. Each row is identified by six
 * columns: OkresO, OperDef, WyborObEwSymbDef, WyborObEwLpGrupy, NrPytania and WyborObEwLpDef.
 * Within one period, operator and symbol, rows are arranged in groups numbered by WyborObEwLpGrupy
 * and numbered within a group by WyborObEwLpDef. DajKolejneLpGrupy and DajKolejneLpDef compute the
 * next such numbers, which a caller sets in the fields before Dopisz. DajWszystkoOkresOSyDef reads
 * one list together with two columns joined from FKWyborObEwPytania. Static wiring through SetBaza
 * and SetUprawnienia and the value, DbType and size parameter triples work as in FKWyborKontDef.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    [Infra.Formy.InitDb("Bd", typeof(FKWyborObEwDef))]
    [Infra.Formy.InitUpr("Uprawnienia", typeof(FKWyborObEwDef))]
    public partial class FKWyborObEwDef : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Key part sent as DbType.Int16 with size 2. The same applies to wyborObEwLpGrupy,
        /// nrPytania and wyborObEwLpDef, so each value must lie within -32768..32767.
        /// </summary>
        public int? okresO;
        /// <summary>
        /// Operator part of the key. The filtered reads, the numbering helpers and KopiujDefinicje
        /// map null to an empty string, while Dopisz and the key lookups send null as DBNull.
        /// </summary>
        public string operDef;
        public string wyborObEwSymbDef;
        public int? wyborObEwLpGrupy;
        /// <summary>
        /// Part of the key and also the column on which DajWszystkoOkresOSyDef joins
        /// FKWyborObEwPytania.
        /// </summary>
        public int? nrPytania;
        public int? wyborObEwLpDef;
        /// <summary>
        /// Single-character codes, like wyborObEwDzialanie below. Both are written as one-character
        /// fixed-length ANSI strings and read back as the first character of the stored text.
        /// </summary>
        public char? wyborObEwRodzDef;
        public char? wyborObEwDzialanie;
        /// <summary>
        /// This field and the three after it are stored as given, as AnsiString with size equal to
        /// the string length; null is stored as NULL.
        /// </summary>
        public string wyborObEwKlucz;
        public string wyborObEwKluczOd;
        public string wyborObEwKluczDo;
        public string wyborObEwKluczMaska;
        /// <summary>
        /// Audit fields. Dopisz ignores all four and stores the login with the server time.
        /// Modyfikuj writes operZaloz and dataCzasZaloz back as held and replaces oper and
        /// dataCzas.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances and used by every query. Any query called before SetBaza throws
        /// NullReferenceException.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Its Login goes into OperZaloz and Oper. Writes read Login.Length, so it must be
        /// non-null.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public FKWyborObEwDef(int? okresO, string operDef, string wyborObEwSymbDef, int? wyborObEwLpGrupy, int? nrPytania, int? wyborObEwLpDef, char? wyborObEwRodzDef, char? wyborObEwDzialanie, string wyborObEwKlucz, string wyborObEwKluczOd, string wyborObEwKluczDo, string wyborObEwKluczMaska, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operDef = operDef;
            this.wyborObEwSymbDef = wyborObEwSymbDef;
            this.wyborObEwLpGrupy = wyborObEwLpGrupy;
            this.nrPytania = nrPytania;
            this.wyborObEwLpDef = wyborObEwLpDef;
            this.wyborObEwRodzDef = wyborObEwRodzDef;
            this.wyborObEwDzialanie = wyborObEwDzialanie;
            this.wyborObEwKlucz = wyborObEwKlucz;
            this.wyborObEwKluczOd = wyborObEwKluczOd;
            this.wyborObEwKluczDo = wyborObEwKluczDo;
            this.wyborObEwKluczMaska = wyborObEwKluczMaska;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FKWyborObEwDef fills only the columns present in a row.
        /// </summary>
        public FKWyborObEwDef()
        {
        }

        /// <summary>
        /// Also serves as the insert column list in KopiujDefinicje. That insert fills columns by
        /// position, so this order must match its select list.
        /// </summary>
        private const string Kolumny = "OkresO, OperDef, WyborObEwSymbDef, WyborObEwLpGrupy, NrPytania, WyborObEwLpDef, WyborObEwRodzDef, WyborObEwDzialanie, WyborObEwKlucz, WyborObEwKluczOd, WyborObEwKluczDo, WyborObEwKluczMaska, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads every row of every period and operator into ds under the table name
            // FKWyborObEwDef and returns the same DataSet.
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborObEwDef", "FKWyborObEwDef", ds);
            return ds;
        }

        public static FKWyborObEwDef DajObiekt(int? okresO, string operDef, string wyborObEwSymbDef, int? wyborObEwLpGrupy, int? nrPytania, int? wyborObEwLpDef)
        {
            // Filters on all six key columns. A null key part is sent as DBNull and, under
            // standard SQL comparison, matches no row, so the method then returns null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKWyborObEwDef where OkresO=@0 AND OperDef=@1 AND WyborObEwSymbDef=@2 AND WyborObEwLpGrupy=@3 AND NrPytania=@4 AND WyborObEwLpDef=@5", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2);
            // Maps only the first returned row; an empty result gives null.
            return dt.Rows.Count > 0 ? DataRow2FKWyborObEwDef(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string operDef, string wyborObEwSymbDef, int? wyborObEwLpGrupy, int? nrPytania, int? wyborObEwLpDef)
        {
            // Uses the same six-column filter as DajObiekt and returns true when at least one row
            // counts.
            return baza.PolDajInt("select count(*) from FKWyborObEwDef where OkresO=@0 AND OperDef=@1 AND WyborObEwSymbDef=@2 AND WyborObEwLpGrupy=@3 AND NrPytania=@4 AND WyborObEwLpDef=@5", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKWyborObEwDef(OkresO, OperDef, WyborObEwSymbDef, WyborObEwLpGrupy, NrPytania, WyborObEwLpDef, WyborObEwRodzDef, WyborObEwDzialanie, WyborObEwKlucz, WyborObEwKluczOd, WyborObEwKluczDo, WyborObEwKluczMaska, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, GetDate(), @13, GetDate())", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2, wyborObEwRodzDef == null ? DBNull.Value : (object)wyborObEwRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborObEwDzialanie == null ? DBNull.Value : (object)wyborObEwDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborObEwKlucz == null ? DBNull.Value : (object)wyborObEwKlucz, DbType.AnsiString, wyborObEwKlucz == null ? 1 : wyborObEwKlucz.Length, wyborObEwKluczOd == null ? DBNull.Value : (object)wyborObEwKluczOd, DbType.AnsiString, wyborObEwKluczOd == null ? 1 : wyborObEwKluczOd.Length, wyborObEwKluczDo == null ? DBNull.Value : (object)wyborObEwKluczDo, DbType.AnsiString, wyborObEwKluczDo == null ? 1 : wyborObEwKluczDo.Length, wyborObEwKluczMaska == null ? DBNull.Value : (object)wyborObEwKluczMaska, DbType.AnsiString, wyborObEwKluczMaska == null ? 1 : wyborObEwKluczMaska.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        /// <summary>
        /// Updates the row matching the instance's current six key fields. SET and WHERE use the
        /// same key values, so the key stays unchanged, and editing a key field first targets a
        /// different row.
        /// </summary>
        public bool Modyfikuj()
        {
            // OperZaloz and DataCzasZaloz are written from the instance, so on an object not
            // loaded from the database they become NULL. Oper is set to the login and DataCzas to
            // the server time.
            baza.PolBezW("update FKWyborObEwDef set OkresO=@0, OperDef=@1, WyborObEwSymbDef=@2, WyborObEwLpGrupy=@3, NrPytania=@4, WyborObEwLpDef=@5, WyborObEwRodzDef=@6, WyborObEwDzialanie=@7, WyborObEwKlucz=@8, WyborObEwKluczOd=@9, WyborObEwKluczDo=@10, WyborObEwKluczMaska=@11, OperZaloz=@12, DataCzasZaloz=@13, Oper=@14, DataCzas=GetDate() where OkresO=@15 AND OperDef=@16 AND WyborObEwSymbDef=@17 AND WyborObEwLpGrupy=@18 AND NrPytania=@19 AND WyborObEwLpDef=@20", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2, wyborObEwRodzDef == null ? DBNull.Value : (object)wyborObEwRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborObEwDzialanie == null ? DBNull.Value : (object)wyborObEwDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborObEwKlucz == null ? DBNull.Value : (object)wyborObEwKlucz, DbType.AnsiString, wyborObEwKlucz == null ? 1 : wyborObEwKlucz.Length, wyborObEwKluczOd == null ? DBNull.Value : (object)wyborObEwKluczOd, DbType.AnsiString, wyborObEwKluczOd == null ? 1 : wyborObEwKluczOd.Length, wyborObEwKluczDo == null ? DBNull.Value : (object)wyborObEwKluczDo, DbType.AnsiString, wyborObEwKluczDo == null ? 1 : wyborObEwKluczDo.Length, wyborObEwKluczMaska == null ? DBNull.Value : (object)wyborObEwKluczMaska, DbType.AnsiString, wyborObEwKluczMaska == null ? 1 : wyborObEwKluczMaska.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 8, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2);
            return true;
        }

        public bool Usun()
        {
            // Deletes only the single definition matching all six key fields, leaving the rest of
            // the group, and returns true whenever PolBezW returns.
            baza.PolBezW("delete from FKWyborObEwDef where OkresO=@0 AND OperDef=@1 AND WyborObEwSymbDef=@2 AND WyborObEwLpGrupy=@3 AND NrPytania=@4 AND WyborObEwLpDef=@5", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef == null ? DBNull.Value : (object)wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwLpGrupy == null ? DBNull.Value : (object)wyborObEwLpGrupy, DbType.Int16, wyborObEwLpGrupy == null ? 1 : 2, nrPytania == null ? DBNull.Value : (object)nrPytania, DbType.Int16, nrPytania == null ? 1 : 2, wyborObEwLpDef == null ? DBNull.Value : (object)wyborObEwLpDef, DbType.Int16, wyborObEwLpDef == null ? 1 : 2);
            return true;
        }

        /// <summary>
        /// Builds an object from any row, copying a column only when the table has it and its value
        /// is not DBNull. Rows from DajWszystkoOkresOSyDef therefore map too, and their
        /// FKWyborObEwPytania columns are ignored.
        /// </summary>
        public static FKWyborObEwDef DataRow2FKWyborObEwDef(DataRow dr)
        {
            FKWyborObEwDef el = new FKWyborObEwDef();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) el.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("OperDef") && !dr.IsNull("OperDef")) el.operDef = Convert.ToString(dr["OperDef"]);
            if (dr.Table.Columns.Contains("WyborObEwSymbDef") && !dr.IsNull("WyborObEwSymbDef")) el.wyborObEwSymbDef = Convert.ToString(dr["WyborObEwSymbDef"]);
            if (dr.Table.Columns.Contains("WyborObEwLpGrupy") && !dr.IsNull("WyborObEwLpGrupy")) el.wyborObEwLpGrupy = Convert.ToInt32(dr["WyborObEwLpGrupy"]);
            if (dr.Table.Columns.Contains("NrPytania") && !dr.IsNull("NrPytania")) el.nrPytania = Convert.ToInt32(dr["NrPytania"]);
            if (dr.Table.Columns.Contains("WyborObEwLpDef") && !dr.IsNull("WyborObEwLpDef")) el.wyborObEwLpDef = Convert.ToInt32(dr["WyborObEwLpDef"]);
            // Takes the first character of the stored text; an empty string gives null. The next
            // line treats wyborObEwDzialanie the same way.
            if (dr.Table.Columns.Contains("WyborObEwRodzDef") && !dr.IsNull("WyborObEwRodzDef")) { string s = dr["WyborObEwRodzDef"].ToString(); el.wyborObEwRodzDef = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborObEwDzialanie") && !dr.IsNull("WyborObEwDzialanie")) { string s = dr["WyborObEwDzialanie"].ToString(); el.wyborObEwDzialanie = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborObEwKlucz") && !dr.IsNull("WyborObEwKlucz")) el.wyborObEwKlucz = Convert.ToString(dr["WyborObEwKlucz"]);
            if (dr.Table.Columns.Contains("WyborObEwKluczOd") && !dr.IsNull("WyborObEwKluczOd")) el.wyborObEwKluczOd = Convert.ToString(dr["WyborObEwKluczOd"]);
            if (dr.Table.Columns.Contains("WyborObEwKluczDo") && !dr.IsNull("WyborObEwKluczDo")) el.wyborObEwKluczDo = Convert.ToString(dr["WyborObEwKluczDo"]);
            if (dr.Table.Columns.Contains("WyborObEwKluczMaska") && !dr.IsNull("WyborObEwKluczMaska")) el.wyborObEwKluczMaska = Convert.ToString(dr["WyborObEwKluczMaska"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) el.operZaloz = Convert.ToString(dr["OperZaloz"]);
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) el.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) el.oper = Convert.ToString(dr["Oper"]);
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) el.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return el;
        }

        /// <summary>
        /// Overload with the DataSet first: returns rows of one period for all operators, in no set
        /// order, and hands back the same ds.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborObEwDef where OkresO=@0", "FKWyborObEwDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static void DajWszystkoOkresO(int okresO, string operDef, DataSet ds)
        {
            // Null becomes an empty string, so the filter selects definitions stored with an empty
            // OperDef. Without this, DBNull would match nothing and operDef.Length would throw.
            operDef = operDef ?? String.Empty;
            // Sorted by symbol, then group, then WyborObEwLpDef. NrPytania is not part of the
            // order.
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborObEwDef where OkresO=@0 AND OperDef=@1 order by WyborObEwSymbDef, WyborObEwLpGrupy, WyborObEwLpDef", "FKWyborObEwDef", ds,
                okresO, DbType.Int16, 2, operDef, DbType.AnsiString, operDef.Length);
        }

        /// <summary>Definicje jednego wykazu, z opisem pytania (kolumny FKWyborObEwPytania…)</summary>
        public static void DajWszystkoOkresOSyDef(int okresO, string operDef, string wyborObEwSymbDef, DataSet ds)
        {
            // Only operDef is defaulted. A null wyborObEwSymbDef throws on .Length before any
            // query runs.
            operDef = operDef ?? String.Empty;
            // Uses a left join, so every definition of the list appears even without a matching
            // question, with the two extra columns then NULL. Each FKWyborObEwPytania row sharing
            // the NrPytania yields one output row. The extra columns are aliased with the
            // FKWyborObEwPytania prefix so their names cannot clash with definition columns.
            baza.PolDajDS_DA(@"select d.OkresO, d.OperDef, d.WyborObEwSymbDef, d.WyborObEwLpGrupy, d.NrPytania, d.WyborObEwLpDef, d.WyborObEwRodzDef, d.WyborObEwDzialanie, d.WyborObEwKlucz, d.WyborObEwKluczOd, d.WyborObEwKluczDo, d.WyborObEwKluczMaska, d.OperZaloz, d.DataCzasZaloz, d.Oper, d.DataCzas,
  p.WyborWg1 as FKWyborObEwPytaniaWyborWg1, p.WyborWg2 as FKWyborObEwPytaniaWyborWg2
from FKWyborObEwDef d left join FKWyborObEwPytania p on p.NrPytania = d.NrPytania
where d.OkresO=@0 AND d.OperDef=@1 AND d.WyborObEwSymbDef=@2 order by d.WyborObEwLpGrupy, d.WyborObEwLpDef", "FKWyborObEwDef", ds,
                okresO, DbType.Int16, 2, operDef, DbType.AnsiString, operDef.Length, wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef.Length);
        }

        /// <summary>Następny numer grupy definicji wykazu</summary>
        public static int DajKolejneLpGrupy(int okresO, string wyborObEwSymbDef, string operDef)
        {
            // Null operDef becomes an empty string, matching how the reads store shared lists.
            operDef = operDef ?? String.Empty;
            // Takes the highest group number in the list plus one. coalesce turns the NULL max of
            // an empty list into 0, so the first group gets 1. For example, groups 1, 2 and 5 give
            // 6, and gaps are not reused.
            return baza.PolDajInt("select coalesce(max(WyborObEwLpGrupy), 0) + 1 from FKWyborObEwDef where OkresO=@0 AND WyborObEwSymbDef=@1 AND OperDef=@2",
                okresO, DbType.Int16, 2, wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef.Length, operDef, DbType.AnsiString, operDef.Length);
        }

        /// <summary>Następny numer definicji w grupie</summary>
        public static int DajKolejneLpDef(int okresO, string wyborObEwSymbDef, int lpGrupy, string operDef)
        {
            // Null operDef becomes an empty string, as in DajKolejneLpGrupy.
            operDef = operDef ?? String.Empty;
            // Takes the highest WyborObEwLpDef within one group plus one, across every NrPytania
            // in that group. For example, numbers 1 and 3 give 4, and an empty or new group gives
            // 1.
            return baza.PolDajInt("select coalesce(max(WyborObEwLpDef), 0) + 1 from FKWyborObEwDef where OkresO=@0 AND WyborObEwSymbDef=@1 AND WyborObEwLpGrupy=@2 AND OperDef=@3",
                okresO, DbType.Int16, 2, wyborObEwSymbDef, DbType.AnsiString, wyborObEwSymbDef.Length, lpGrupy, DbType.Int16, 2, operDef, DbType.AnsiString, operDef.Length);
        }

        /// <summary>
        /// Copies every row of one list to another period, operator and symbol. It keeps the group
        /// numbers, NrPytania, WyborObEwLpDef and the content columns, so the copy keeps the same
        /// structure.
        /// </summary>
        public static void KopiujDefinicje(int okresOZrodlo, string symbolZrodlo, string operatorZrodlo, int okresOCel, string symbolCel, string operatorCel)
        {
            // @3 supplies the login as both creator and last modifier, and both dates take the
            // server time. Existing target rows are not removed first. Null operators become "",
            // but null symbols throw on .Length.
            baza.PolBezW("insert into FKWyborObEwDef(" + Kolumny + ") select @0, @1, @2, WyborObEwLpGrupy, NrPytania, WyborObEwLpDef, WyborObEwRodzDef, WyborObEwDzialanie, WyborObEwKlucz, WyborObEwKluczOd, WyborObEwKluczDo, WyborObEwKluczMaska, @3, GetDate(), @3, GetDate() from FKWyborObEwDef where OkresO=@4 AND OperDef=@5 AND WyborObEwSymbDef=@6",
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
