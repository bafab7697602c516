/*
 * Maps rows of the FKWyborDokDef table to objects and back. Static readers either fill a DataSet
 * table named "FKWyborDokDef" or build one object by its four-part key (OkresO, Operator,
 * WyborDokSymbDef, WyborDokLpDef), while the instance methods Dopisz, Modyfikuj and Usun insert,
 * update and delete the row for the object's current field values. The shared static baza and upr
 * must be set through SetBaza and SetUprawnienia before any query, because every call goes through
 * baza and every write stamps upr.Login into the audit columns. Bulk helpers for a whole list (one
 * symbol in a period for one operator) turn a null operator into an empty string before querying.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
    [Infra.Formy.InitDb("Bd", typeof(FKWyborDokDef))]
    [Infra.Formy.InitUpr("Uprawnienia", typeof(FKWyborDokDef))]
    public partial class FKWyborDokDef : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Each field maps one-to-one to a column in Kolumny; okresO, operator_, wyborDokSymbDef
        /// and wyborDokLpDef together form the key used by every lookup, update and delete.
        /// </summary>
        public int? okresO;
        public string operator_;
        public string wyborDokSymbDef;
        public string wyborDokWg;
        public int? wyborDokLpDef;
        /// <summary>
        /// The two char? fields are sent as one-character fixed-length strings
        /// (DbType.AnsiStringFixedLength, size 1), and DataRow2FKWyborDokDef reads back only the
        /// first character.
        /// </summary>
        public char? wyborDokDzialanie;
        public char? wyborDokRodzDef;
        public string wyborDokKlucz;
        public string wyborDokKluczOd;
        public string wyborDokKluczDo;
        public string wyborDokKluczMaska;
        /// <summary>
        /// Creation audit fields: Dopisz ignores both and writes upr.Login and GetDate() instead,
        /// while Modyfikuj writes back whatever values the object holds, so a loaded object keeps
        /// its original creator and time.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        /// <summary>
        /// Last-change audit fields are never sent from the object; Dopisz and Modyfikuj always
        /// write upr.Login and GetDate() for them.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Static and shared by all instances; a call made before SetBaza ends in a
        /// NullReferenceException on this field.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Only its Login is used, as the operator name written into OperZaloz and Oper.
        /// </summary>
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Copies every argument into the matching field without any checks; nothing is read from
        /// or written to the database here.
        /// </summary>
        public FKWyborDokDef(int? okresO, string operator_, string wyborDokSymbDef, string wyborDokWg, int? wyborDokLpDef, char? wyborDokDzialanie, char? wyborDokRodzDef, string wyborDokKlucz, string wyborDokKluczOd, string wyborDokKluczDo, string wyborDokKluczMaska, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.operator_ = operator_;
            this.wyborDokSymbDef = wyborDokSymbDef;
            this.wyborDokWg = wyborDokWg;
            this.wyborDokLpDef = wyborDokLpDef;
            this.wyborDokDzialanie = wyborDokDzialanie;
            this.wyborDokRodzDef = wyborDokRodzDef;
            this.wyborDokKlucz = wyborDokKlucz;
            this.wyborDokKluczOd = wyborDokKluczOd;
            this.wyborDokKluczDo = wyborDokKluczDo;
            this.wyborDokKluczMaska = wyborDokKluczMaska;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves every field null; DataRow2FKWyborDokDef starts from this and fills only the
        /// columns present and non-null.
        /// </summary>
        public FKWyborDokDef()
        {
        }

        /// <summary>
        /// Column order matters: KopiujDefinicje inserts into exactly these columns, and its select
        /// list must match them one for one.
        /// </summary>
        private const string Kolumny = "OkresO, Operator, WyborDokSymbDef, WyborDokWg, WyborDokLpDef, WyborDokDzialanie, WyborDokRodzDef, WyborDokKlucz, WyborDokKluczOd, WyborDokKluczDo, WyborDokKluczMaska, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        /// <summary>
        /// Reads every row of every period and operator with no ordering, adding them to the
        /// "FKWyborDokDef" table of ds.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborDokDef", "FKWyborDokDef", ds);
            return ds;
        }

        /// <summary>
        /// Each key part is passed as value, type and size: Int16 size 2 for numbers, the string
        /// length for text, and DBNull with size 1 for null. A null key part becomes a "= NULL"
        /// comparison, which under standard SQL matches no row. Only the first returned row is
        /// converted; with no match the result is null.
        /// </summary>
        public static FKWyborDokDef DajObiekt(int? okresO, string operator_, string wyborDokSymbDef, int? wyborDokLpDef)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKWyborDokDef where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2 AND WyborDokLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2);
            return dt.Rows.Count > 0 ? DataRow2FKWyborDokDef(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Sends the same four key parameters as DajObiekt and returns true when count(*) is above
        /// zero.
        /// </summary>
        public static bool CzyIstnieje(int? okresO, string operator_, string wyborDokSymbDef, int? wyborDokLpDef)
        {
            return baza.PolDajInt("select count(*) from FKWyborDokDef where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2 AND WyborDokLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2) > 0;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKWyborDokDef(OkresO, Operator, WyborDokSymbDef, WyborDokWg, WyborDokLpDef, WyborDokDzialanie, WyborDokRodzDef, WyborDokKlucz, WyborDokKluczOd, WyborDokKluczDo, WyborDokKluczMaska, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate(), @12, GetDate())", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokWg == null ? DBNull.Value : (object)wyborDokWg, DbType.AnsiString, wyborDokWg == null ? 1 : wyborDokWg.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2, wyborDokDzialanie == null ? DBNull.Value : (object)wyborDokDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborDokRodzDef == null ? DBNull.Value : (object)wyborDokRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborDokKlucz == null ? DBNull.Value : (object)wyborDokKlucz, DbType.AnsiString, wyborDokKlucz == null ? 1 : wyborDokKlucz.Length, wyborDokKluczOd == null ? DBNull.Value : (object)wyborDokKluczOd, DbType.AnsiString, wyborDokKluczOd == null ? 1 : wyborDokKluczOd.Length, wyborDokKluczDo == null ? DBNull.Value : (object)wyborDokKluczDo, DbType.AnsiString, wyborDokKluczDo == null ? 1 : wyborDokKluczDo.Length, wyborDokKluczMaska == null ? DBNull.Value : (object)wyborDokKluczMaska, DbType.AnsiString, wyborDokKluczMaska == null ? 1 : wyborDokKluczMaska.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            baza.PolBezW("update FKWyborDokDef set OkresO=@0, Operator=@1, WyborDokSymbDef=@2, WyborDokWg=@3, WyborDokLpDef=@4, WyborDokDzialanie=@5, WyborDokRodzDef=@6, WyborDokKlucz=@7, WyborDokKluczOd=@8, WyborDokKluczDo=@9, WyborDokKluczMaska=@10, OperZaloz=@11, DataCzasZaloz=@12, Oper=@13, DataCzas=GetDate() where OkresO=@14 AND Operator=@15 AND WyborDokSymbDef=@16 AND WyborDokLpDef=@17", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokWg == null ? DBNull.Value : (object)wyborDokWg, DbType.AnsiString, wyborDokWg == null ? 1 : wyborDokWg.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2, wyborDokDzialanie == null ? DBNull.Value : (object)wyborDokDzialanie.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborDokRodzDef == null ? DBNull.Value : (object)wyborDokRodzDef.Value.ToString(), DbType.AnsiStringFixedLength, 1, wyborDokKlucz == null ? DBNull.Value : (object)wyborDokKlucz, DbType.AnsiString, wyborDokKlucz == null ? 1 : wyborDokKlucz.Length, wyborDokKluczOd == null ? DBNull.Value : (object)wyborDokKluczOd, DbType.AnsiString, wyborDokKluczOd == null ? 1 : wyborDokKluczOd.Length, wyborDokKluczDo == null ? DBNull.Value : (object)wyborDokKluczDo, DbType.AnsiString, wyborDokKluczDo == null ? 1 : wyborDokKluczDo.Length, wyborDokKluczMaska == null ? DBNull.Value : (object)wyborDokKluczMaska, DbType.AnsiString, wyborDokKluczMaska == null ? 1 : wyborDokKluczMaska.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 8, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2);
            return true;
        }

        /// <summary>
        /// Deletes only the row matching the object's current key fields and returns true even if
        /// no row matched.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKWyborDokDef where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2 AND WyborDokLpDef=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborDokSymbDef == null ? DBNull.Value : (object)wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef == null ? 1 : wyborDokSymbDef.Length, wyborDokLpDef == null ? DBNull.Value : (object)wyborDokLpDef, DbType.Int16, wyborDokLpDef == null ? 1 : 2);
            return true;
        }

        /// <summary>
        /// Accepts rows from any select: a column that is missing or holds DBNull leaves its field
        /// null. For example, WyborDokLpDef stored as smallint 3 becomes int 3 via Convert.ToInt32,
        /// and an empty string in WyborDokDzialanie gives null instead of a character.
        /// </summary>
        public static FKWyborDokDef DataRow2FKWyborDokDef(DataRow dr)
        {
            FKWyborDokDef el = new FKWyborDokDef();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) el.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Operator") && !dr.IsNull("Operator")) el.operator_ = Convert.ToString(dr["Operator"]);
            if (dr.Table.Columns.Contains("WyborDokSymbDef") && !dr.IsNull("WyborDokSymbDef")) el.wyborDokSymbDef = Convert.ToString(dr["WyborDokSymbDef"]);
            if (dr.Table.Columns.Contains("WyborDokWg") && !dr.IsNull("WyborDokWg")) el.wyborDokWg = Convert.ToString(dr["WyborDokWg"]);
            if (dr.Table.Columns.Contains("WyborDokLpDef") && !dr.IsNull("WyborDokLpDef")) el.wyborDokLpDef = Convert.ToInt32(dr["WyborDokLpDef"]);
            if (dr.Table.Columns.Contains("WyborDokDzialanie") && !dr.IsNull("WyborDokDzialanie")) { string s = dr["WyborDokDzialanie"].ToString(); el.wyborDokDzialanie = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborDokRodzDef") && !dr.IsNull("WyborDokRodzDef")) { string s = dr["WyborDokRodzDef"].ToString(); el.wyborDokRodzDef = s.Length > 0 ? s[0] : (char?)null; }
            if (dr.Table.Columns.Contains("WyborDokKlucz") && !dr.IsNull("WyborDokKlucz")) el.wyborDokKlucz = Convert.ToString(dr["WyborDokKlucz"]);
            if (dr.Table.Columns.Contains("WyborDokKluczOd") && !dr.IsNull("WyborDokKluczOd")) el.wyborDokKluczOd = Convert.ToString(dr["WyborDokKluczOd"]);
            if (dr.Table.Columns.Contains("WyborDokKluczDo") && !dr.IsNull("WyborDokKluczDo")) el.wyborDokKluczDo = Convert.ToString(dr["WyborDokKluczDo"]);
            if (dr.Table.Columns.Contains("WyborDokKluczMaska") && !dr.IsNull("WyborDokKluczMaska")) el.wyborDokKluczMaska = Convert.ToString(dr["WyborDokKluczMaska"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) el.operZaloz = Convert.ToString(dr["OperZaloz"]);
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) el.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) el.oper = Convert.ToString(dr["Oper"]);
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) el.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return el;
        }

        /// <summary>
        /// Narrows the read to one period; like the overall reader, it adds rows to ds without
        /// sorting them.
        /// </summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborDokDef where OkresO=@0", "FKWyborDokDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Definicje wykazów wyboru dowodów operatora (pusty: wspólne) w okresie</summary>
        public static void DajWszystkoOkresO(int okresO, string operator_, DataSet ds)
        {
            // Replacing null with an empty string keeps the parameter a real value, so rows stored
            // with an empty Operator match instead of being lost to a NULL comparison.
            operator_ = operator_ ?? String.Empty;
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborDokDef where OkresO=@0 AND Operator=@1 order by WyborDokSymbDef, WyborDokLpDef", "FKWyborDokDef", ds,
                okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length);
        }

        /// <summary>Definicje jednego wykazu</summary>
        public static void DajWszystkoSymbolDefOkresO(int okresO, string wyborDokSymbDef, string operator_, DataSet ds)
        {
            operator_ = operator_ ?? String.Empty;
            // wyborDokSymbDef must not be null, since its Length is read for the parameter size;
            // rows come back sorted by WyborDokLpDef, the position inside the list.
            baza.PolDajDS_DA("select " + Kolumny + " from FKWyborDokDef where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2 order by WyborDokLpDef", "FKWyborDokDef", ds,
                okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef.Length);
        }

        /// <summary>
        /// Copies every line of the source list (period, operator, symbol) into the target list in
        /// one insert-select, keeping each line's WyborDokLpDef and content and stamping upr.Login
        /// with GetDate() as both creator and modifier. Example: source (5, null, "A") to target
        /// (6, null, "B") gives rows with OkresO 6, Operator '' and symbol "B". Both symbols must
        /// be non-null because their lengths are read.
        /// </summary>
        public static void KopiujDefinicje(int okresOZrodlo, string symbolZrodlo, string operatorZrodlo, int okresOCel, string symbolCel, string operatorCel)
        {
            baza.PolBezW("insert into FKWyborDokDef(" + Kolumny + ") select @0, @1, @2, WyborDokWg, WyborDokLpDef, WyborDokDzialanie, WyborDokRodzDef, WyborDokKlucz, WyborDokKluczOd, WyborDokKluczDo, WyborDokKluczMaska, @3, GetDate(), @3, GetDate() from FKWyborDokDef where OkresO=@4 AND Operator=@5 AND WyborDokSymbDef=@6",
                okresOCel, DbType.Int16, 2, operatorCel ?? "", DbType.AnsiString, (operatorCel ?? "").Length, symbolCel, DbType.AnsiString, symbolCel.Length, upr.Login, DbType.AnsiString, upr.Login.Length,
                okresOZrodlo, DbType.Int16, 2, operatorZrodlo ?? "", DbType.AnsiString, (operatorZrodlo ?? "").Length, symbolZrodlo, DbType.AnsiString, symbolZrodlo.Length);
        }

        /// <summary>Usuwa wszystkie definicje wykazu</summary>
        public static void UsunWszystkoDlaWykazu(int okresO, string wyborDokSymbDef, string operator_)
        {
            operator_ = operator_ ?? String.Empty;
            // Removes every line (every WyborDokLpDef) of one list; as with the readers, a null
            // operator targets the rows stored with an empty Operator.
            baza.PolBezW("delete from FKWyborDokDef where OkresO=@0 AND Operator=@1 AND WyborDokSymbDef=@2",
                okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length, wyborDokSymbDef, DbType.AnsiString, wyborDokSymbDef.Length);
        }

        /// <summary>
        /// These interface members return fixed values (null, false, empty string) and do no
        /// lookups, so generic code calling them gets no object, validation or description for this
        /// class.
        /// </summary>
        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
