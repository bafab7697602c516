/*
 * Data access for table XRaportySort, whose rows hold sort sets keyed by period, function symbol,
 * set number and operator. The connection and permissions are static and shared by all instances:
 * SetBaza and SetUprawnienia must run before any query, and the write methods also need upr
 * because they stamp its login. Every query goes through DostepBd with parameters passed as
 * triples of value, DbType and size, and null values become DBNull with size 1.
 * DataRow2XRaportySort maps a returned row to an object, and DajSortySkrot yields KodOpis pairs
 * for lists.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    [Infra.Formy.InitDb("Bd", typeof(XRaportySort))]
    [Infra.Formy.InitUpr("Uprawnienia", typeof(XRaportySort))]
    public partial class XRaportySort : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// okresO, wDomSymbFun, lpZestawu and operator_ together form the key used by DajObiekt,
        /// CzyIstnieje, Modyfikuj and Usun.
        /// </summary>
        public int? okresO;
        public string wDomSymbFun;
        public int? lpZestawu;
        /// <summary>
        /// DajNastepnyLpZestawu, DajSorty and DajSortySkrot turn a null operator into empty text,
        /// while the key-based methods pass null as DBNull.
        /// </summary>
        public string operator_;
        public string wNzSortu;
        public string keyPrezentacja;
        public string keySortZlozony;
        public string operZaloz;
        /// <summary>
        /// Dopisz fills the audit columns from upr.Login and the database clock instead of these
        /// fields; Modyfikuj writes operZaloz and dataCzasZaloz back from the object.
        /// </summary>
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Static, so one connection and one permission set serve every instance and every static
        /// method.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public XRaportySort(int? okresO, string wDomSymbFun, int? lpZestawu, string operator_, string wNzSortu, string keyPrezentacja, string keySortZlozony, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.wDomSymbFun = wDomSymbFun;
            this.lpZestawu = lpZestawu;
            this.operator_ = operator_;
            this.wNzSortu = wNzSortu;
            this.keyPrezentacja = keyPrezentacja;
            this.keySortZlozony = keySortZlozony;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public XRaportySort()
        {
        }

        /// <summary>
        /// A single column list for every full select, so DataRow2XRaportySort sees the same
        /// columns whichever query produced the row.
        /// </summary>
        private const string Kolumny = "OkresO, WDomSymbFun, LpZestawu, Operator, WNzSortu, KeyPrezentacja, KeySortZlozony, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            // Loads all rows into ds under the table name XRaportySort and returns the same
            // DataSet.
            baza.PolDajDS_DA("select " + Kolumny + " from XRaportySort", "XRaportySort", ds);
            return ds;
        }

        public static XRaportySort DajObiekt(int? okresO, string wDomSymbFun, int? lpZestawu, string operator_)
        {
            // okresO goes as Int16 with size 2 and lpZestawu as Int32 with size 4, and text sizes
            // equal the string length; the first matching row is returned, or null when there is
            // none.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND LpZestawu=@2 AND Operator=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length);
            return dt.Rows.Count > 0 ? DataRow2XRaportySort(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string wDomSymbFun, int? lpZestawu, string operator_)
        {
            // True when at least one row matches the full key.
            return baza.PolDajInt("select count(*) from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND LpZestawu=@2 AND Operator=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length) > 0;
        }

        public bool Dopisz()
        {
            // OperZaloz and Oper both get upr.Login and both timestamps come from GetDate, so upr
            // must be set; it returns true once the statement has run, and an exception from
            // PolBezW passes to the caller.
            baza.PolBezW("insert into XRaportySort(OkresO, WDomSymbFun, LpZestawu, Operator, WNzSortu, KeyPrezentacja, KeySortZlozony, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wNzSortu == null ? DBNull.Value : (object)wNzSortu, DbType.AnsiString, wNzSortu == null ? 1 : wNzSortu.Length, keyPrezentacja == null ? DBNull.Value : (object)keyPrezentacja, DbType.AnsiString, keyPrezentacja == null ? 1 : keyPrezentacja.Length, keySortZlozony == null ? DBNull.Value : (object)keySortZlozony, DbType.AnsiString, keySortZlozony == null ? 1 : keySortZlozony.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // The WHERE clause uses the same key fields as the SET clause, so the key is rewritten
            // with its own values and cannot be changed here; Oper becomes upr.Login, DataCzas
            // becomes the database time, and the creation fields come from the object.
            baza.PolBezW("update XRaportySort set OkresO=@0, WDomSymbFun=@1, LpZestawu=@2, Operator=@3, WNzSortu=@4, KeyPrezentacja=@5, KeySortZlozony=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 AND WDomSymbFun=@11 AND LpZestawu=@12 AND Operator=@13", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wNzSortu == null ? DBNull.Value : (object)wNzSortu, DbType.AnsiString, wNzSortu == null ? 1 : wNzSortu.Length, keyPrezentacja == null ? DBNull.Value : (object)keyPrezentacja, DbType.AnsiString, keyPrezentacja == null ? 1 : keyPrezentacja.Length, keySortZlozony == null ? DBNull.Value : (object)keySortZlozony, DbType.AnsiString, keySortZlozony == null ? 1 : keySortZlozony.Length, operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 8, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length);
            return true;
        }

        public bool Usun()
        {
            // Deletes the row that matches the object's key fields.
            baza.PolBezW("delete from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND LpZestawu=@2 AND Operator=@3", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, wDomSymbFun == null ? DBNull.Value : (object)wDomSymbFun, DbType.AnsiString, wDomSymbFun == null ? 1 : wDomSymbFun.Length, lpZestawu == null ? DBNull.Value : (object)lpZestawu, DbType.Int32, lpZestawu == null ? 1 : 4, operator_ == null ? DBNull.Value : (object)operator_, DbType.AnsiString, operator_ == null ? 1 : operator_.Length);
            return true;
        }

        public static XRaportySort DataRow2XRaportySort(DataRow dr)
        {
            XRaportySort el = new XRaportySort();
            // Each column is copied only if the table has it and it is not null, so a row from a
            // narrower select still maps, with the other fields left null.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) el.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("WDomSymbFun") && !dr.IsNull("WDomSymbFun")) el.wDomSymbFun = Convert.ToString(dr["WDomSymbFun"]);
            if (dr.Table.Columns.Contains("LpZestawu") && !dr.IsNull("LpZestawu")) el.lpZestawu = Convert.ToInt32(dr["LpZestawu"]);
            if (dr.Table.Columns.Contains("Operator") && !dr.IsNull("Operator")) el.operator_ = Convert.ToString(dr["Operator"]);
            if (dr.Table.Columns.Contains("WNzSortu") && !dr.IsNull("WNzSortu")) el.wNzSortu = Convert.ToString(dr["WNzSortu"]);
            if (dr.Table.Columns.Contains("KeyPrezentacja") && !dr.IsNull("KeyPrezentacja")) el.keyPrezentacja = Convert.ToString(dr["KeyPrezentacja"]);
            if (dr.Table.Columns.Contains("KeySortZlozony") && !dr.IsNull("KeySortZlozony")) el.keySortZlozony = Convert.ToString(dr["KeySortZlozony"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) el.operZaloz = Convert.ToString(dr["OperZaloz"]);
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) el.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) el.oper = Convert.ToString(dr["Oper"]);
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) el.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return el;
        }

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Same as DajWszystko, but limited to one period.
            baza.PolDajDS_DA("select " + Kolumny + " from XRaportySort where OkresO=@0", "XRaportySort", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Następny numer zestawu sortowania funkcji operatora (pusty: wspólne)</summary>
        public static int DajNastepnyLpZestawu(int okresO, string wDomSymbFun, string operator_)
        {
            // A null operator becomes empty text, because its length is passed as the parameter
            // size.
            operator_ = operator_ ?? String.Empty;
            // coalesce makes the first set number 1, and with sets 1, 2 and 5 the result is 6;
            // numbering is separate for each period, function and operator, and wDomSymbFun must
            // not be null.
            return baza.PolDajInt("select coalesce(max(LpZestawu), 0) + 1 from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND Operator=@2",
                okresO, DbType.Int16, 2, wDomSymbFun, DbType.AnsiString, wDomSymbFun.Length, operator_, DbType.AnsiString, operator_.Length);
        }

        /// <summary>Zestawy sortowania funkcji operatora do tabeli</summary>
        public static void DajSorty(int okresO, string wDomSymbFun, string operator_, DataTable dt)
        {
            operator_ = operator_ ?? String.Empty;
            // dt must belong to a DataSet, since rows are loaded into dt.DataSet under
            // dt.TableName; sets come ordered by number.
            baza.PolDajDS_DA("select " + Kolumny + " from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND Operator=@2 order by LpZestawu", dt.TableName, dt.DataSet,
                okresO, DbType.Int16, 2, wDomSymbFun, DbType.AnsiString, wDomSymbFun.Length, operator_, DbType.AnsiString, operator_.Length);
        }

        /// <summary>Zestawy sortowania funkcji: numer zestawu i jego opis</summary>
        public static Infra.Typy.KodOpis[] DajSortySkrot(int okresO, string wDomSymbFun, string operator_)
        {
            operator_ = operator_ ?? String.Empty;
            // Only the set number and KeyPrezentacja are read, in set-number order.
            DataTable dt = baza.PolDajDT_DA("select LpZestawu, KeyPrezentacja from XRaportySort where OkresO=@0 AND WDomSymbFun=@1 AND Operator=@2 order by LpZestawu",
                okresO, DbType.Int16, 2, wDomSymbFun, DbType.AnsiString, wDomSymbFun.Length, operator_, DbType.AnsiString, operator_.Length);
            var wynik = new System.Collections.Generic.List<Infra.Typy.KodOpis>();
            foreach (DataRow r in dt.Rows)
                wynik.Add(new Infra.Typy.KodOpis(r[0].ToString(), r[1].ToString()));
            return wynik.ToArray();
        }

        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
