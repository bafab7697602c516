/*
 * Maps rows of the FKWyborObEwWyk table to objects and back. Static methods load all rows or one
 * period into a DataSet, fetch one record by its three-part key (OkresO, OperDef,
 * WyborObEwSymbDef), test whether a key exists and list symbol/name pairs, while instance methods
 * insert, update and delete the row matching the object's key fields. Every database call goes
 * through the static baza, and Dopisz, Modyfikuj and Usun also read upr.Login, so SetBaza and
 * SetUprawnienia must run first. Rows become objects through DataRow2FKWyborObEwWyk, which
 * DajObiekt and SzukajPozWDTPoKolumnie both use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
namespace Infra.NFK {
    [InitDb]
    [InitUpr]
	public class FKWyborObEwWyk 
	: IKlasaDziedzinowa {
	public int? okresO;
	public string operDef;
	public string wyborObEwSymbDef;
	public string wyborObEwNzDef;
	public string wyborObEwDefOpis;
	public bool? czyWpisInstalacyjny;
	public string operZaloz;
	public DateTime? dataCzasZaloz;
	public string oper;
	public DateTime? dataCzas;
        /// <summary>
        /// Shared by every instance and every static method; it stays null until SetBaza is called,
        /// and each method dereferences it without a check.
        /// </summary>
        static DostepBd baza;
        /// <summary>
        /// Supplies the Login stamped into OperZaloz and Oper on writes; it stays null until
        /// SetUprawnienia is called.
        /// </summary>
        static Uprawnienia upr;
        
            /// <summary>
            /// Ustawia bazę danych dla obiektu
            /// </summary>
           public static void SetBaza(DostepBd baza1)
            {
                baza = baza1;
            }
        /// <summary>
        /// Ustawia uprawnienia operatora dla obiektu
        /// </summary>
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

	/// <summary>
	/// Copies each argument into the field of the same name without checking it, so the key parts
	/// may be null.
	/// </summary>
	public FKWyborObEwWyk(int? okresO, string operDef, string wyborObEwSymbDef, string wyborObEwNzDef, string wyborObEwDefOpis, bool? czyWpisInstalacyjny, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas) {
		this.okresO = okresO;
		this.operDef = operDef;
		this.wyborObEwSymbDef = wyborObEwSymbDef;
		this.wyborObEwNzDef = wyborObEwNzDef;
		this.wyborObEwDefOpis = wyborObEwDefOpis;
		this.czyWpisInstalacyjny = czyWpisInstalacyjny;
		this.operZaloz = operZaloz;
		this.dataCzasZaloz = dataCzasZaloz;
		this.oper = oper;
		this.dataCzas = dataCzas;
	}
	public FKWyborObEwWyk() {
	}
	
        /// <summary>
        /// Fills (or creates) the table "FKWyborObEwWyk" in ds with every row, then sets the three
        /// key columns as its primary key so callers can use Rows.Find with that key.
        /// </summary>
        public static DataSet DajWszystko(DataSet ds) {
            baza.PolDajDS_DA("select okresO, operDef, wyborObEwSymbDef, wyborObEwNzDef, wyborObEwDefOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborObEwWyk", "FKWyborObEwWyk", ds);
            ds.Tables["FKWyborObEwWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborObEwWyk"].Columns["OkresO"], ds.Tables["FKWyborObEwWyk"].Columns["OperDef"], ds.Tables["FKWyborObEwWyk"].Columns["WyborObEwSymbDef"] };
            return ds;
        }
        
	public static FKWyborObEwWyk DajObiekt(int? okresO, string operDef, string wyborObEwSymbDef) {
            DostepBd db = baza;
            // Parameters go as triples of value, DbType and size: a null value becomes
            // DBNull.Value with size 1, okresO is sent as Int16 with size 2, and strings as
            // AnsiString sized to their length, e.g. "AB" has size 2.
            DataTable dt = db.PolDajDT_DA("select okresO, operDef, wyborObEwSymbDef, wyborObEwNzDef, wyborObEwDefOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborObEwWyk where OkresO=@0 AND OperDef=@1 AND WyborObEwSymbDef=@2", okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length);
            FKWyborObEwWyk x = null;
            // Only the first returned row is mapped; if no row matches, the method returns null.
            if (dt.Rows.Count > 0)
                x = DataRow2FKWyborObEwWyk(dt.Rows[0]);
            return x;
        }

        public static Boolean CzyIstnieje(int? okresO, string operDef, string wyborObEwSymbDef) {
            DostepBd db = baza;
            int count = db.PolDajInt("select count(*) from FKWyborObEwWyk where OkresO=@0 AND OperDef=@1 AND WyborObEwSymbDef=@2", okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length);
            // A count of zero gives false and any positive count gives true.
            return count > 0 ? true : false;
        }
        
        /// <summary>
        /// The creation and modification stamps do not come from the object: OperZaloz and Oper
        /// both receive upr.Login, and both dates take the server's GetDate(). The method returns
        /// true whenever PolBezW returns.
        /// </summary>
        public Boolean Dopisz() {
            DostepBd db = baza;
            db.PolBezW("insert into FKWyborObEwWyk(OkresO, OperDef, WyborObEwSymbDef, WyborObEwNzDef, WyborObEwDefOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())", okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwNzDef != null ? (object)wyborObEwNzDef : DBNull.Value, DbType.AnsiString, wyborObEwNzDef == null ? 1 : wyborObEwNzDef.Length, wyborObEwDefOpis != null ? (object)wyborObEwDefOpis : DBNull.Value, DbType.AnsiString, wyborObEwDefOpis == null ? 1 : wyborObEwDefOpis.Length, czyWpisInstalacyjny != null ? (object)czyWpisInstalacyjny : DBNull.Value, DbType.Boolean, 1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public Boolean Modyfikuj() {
            DostepBd db = baza;
            // The key columns are set to the same values used in the WHERE clause, so this update
            // cannot change a row's key. OperZaloz and DataCzasZaloz are written back from the
            // object, Oper is taken from upr.Login and DataCzas from server time. If no row
            // matches, nothing is updated and the method still returns true.
            db.PolBezW("update FKWyborObEwWyk set OkresO=@0, OperDef=@1, WyborObEwSymbDef=@2, WyborObEwNzDef=@3, WyborObEwDefOpis=@4, CzyWpisInstalacyjny=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and OperDef=@10 and WyborObEwSymbDef=@11", okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length, wyborObEwNzDef != null ? (object)wyborObEwNzDef : DBNull.Value, DbType.AnsiString, wyborObEwNzDef == null ? 1 : wyborObEwNzDef.Length, wyborObEwDefOpis != null ? (object)wyborObEwDefOpis : DBNull.Value, DbType.AnsiString, wyborObEwDefOpis == null ? 1 : wyborObEwDefOpis.Length, czyWpisInstalacyjny != null ? (object)czyWpisInstalacyjny : DBNull.Value, DbType.Boolean, 1, operZaloz != null ? (object)operZaloz : DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz != null ? (object)dataCzasZaloz : DBNull.Value, DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length);
            return true;
        }

        /// <summary>
        /// Stamps the row with the current login through Modyfikuj and then deletes it, both inside
        /// the transaction that OtworzTransakcje reports.
        /// </summary>
        public Boolean Usun() {
            baza.OtworzPolaczenie();
            // Commit or rollback and closing the connection happen only when czyTrans is true.
            // When it is false, the connection opened above is not closed here.
            bool czyTrans = baza.OtworzTransakcje();
            oper = upr.Login;
            // These two fields only affect the object itself, because Modyfikuj sends upr.Login
            // and GetDate() for Oper and DataCzas.
            dataCzas = DateTime.Now;

            try {
                // Runs before the delete so the row's Oper and DataCzas show who removed it,
                // within the same transaction.
                Modyfikuj();
                DostepBd db = baza;
                db.PolBezW("delete from FKWyborObEwWyk where OkresO=@0 and OperDef=@1 and WyborObEwSymbDef=@2 ", okresO != null ? (object)okresO : DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, operDef != null ? (object)operDef : DBNull.Value, DbType.AnsiString, operDef == null ? 1 : operDef.Length, wyborObEwSymbDef != null ? (object)wyborObEwSymbDef : DBNull.Value, DbType.AnsiString, wyborObEwSymbDef == null ? 1 : wyborObEwSymbDef.Length);

                if (czyTrans) {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            } catch (Exception ex) {
                // Rolls back both the update and the delete before the exception is passed on to
                // the caller.
                if (czyTrans) {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw (ex);
            }
            return true;
        }

	/// <summary>
	/// Reads columns by name and converts each through ToString and Parse, e.g. a bit column read
	/// as True becomes "True" and then true. Each field has its own try, so a missing column or an
	/// unparsable value leaves only that field null while the rest are still filled. The outer
	/// catch returns null.
	/// </summary>
	public static FKWyborObEwWyk DataRow2FKWyborObEwWyk(DataRow dr) {
            try {
                FKWyborObEwWyk x = new FKWyborObEwWyk();
                try {
                    x.okresO = !dr.IsNull("OkresO") ? int.Parse(dr["OkresO"].ToString()) : (int?)null;
                } catch { }
                try {
                    x.operDef = dr.IsNull("OperDef") ? null : dr["OperDef"].ToString();
                } catch { }
                try {
                    x.wyborObEwSymbDef = dr.IsNull("WyborObEwSymbDef") ? null : dr["WyborObEwSymbDef"].ToString();
                } catch { }
                try {
                    x.wyborObEwNzDef = dr.IsNull("WyborObEwNzDef") ? null : dr["WyborObEwNzDef"].ToString();
                } catch { }
                try {
                    x.wyborObEwDefOpis = dr.IsNull("WyborObEwDefOpis") ? null : dr["WyborObEwDefOpis"].ToString();
                } catch { }
                try {
                    x.czyWpisInstalacyjny = !dr.IsNull("CzyWpisInstalacyjny") ? bool.Parse(dr["CzyWpisInstalacyjny"].ToString()) : (bool?)null;
                } catch { }
                try {
                    x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString();
                } catch { }
                try {
                    x.dataCzasZaloz = !dr.IsNull("DataCzasZaloz") ? DateTime.Parse(dr["DataCzasZaloz"].ToString()) : (DateTime?)null;
                } catch { }
                try {
                    x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
                } catch { }
                try {
                    x.dataCzas = !dr.IsNull("DataCzas") ? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null;
                } catch { }
                return x;
            } catch {
                return null;
            }
        }
	/// <summary>
	/// Compares the three key parts as strings, row by row, and returns the first matching index or
	/// -1; a null x also gives -1. A null okresO turns into "", which equals the text of a DBNull
	/// cell.
	/// </summary>
	public static int SzukajPozWDT(FKWyborObEwWyk x, DataTable dt) {
            if (x != null) {
                int i = 0;
                for (; i < dt.Rows.Count; i++) {
                    if (dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["OperDef"].ToString() == x.operDef.ToString() && dt.Rows[i]["WyborObEwSymbDef"].ToString() == x.wyborObEwSymbDef.ToString())
                        break;
                }
                // The loop only stops early on a match, so i reaching Rows.Count means no row
                // matched.
                if (i != dt.Rows.Count)
                    return i;
                return -1;
            } else
                return -1;
        }

	/// <summary>
	/// Returns the first row whose named column, as text, equals wartKolumny, mapped to an object.
	/// No match, an unknown column name or any other exception all give null.
	/// </summary>
	public static FKWyborObEwWyk SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
            try {
                int i = 0;
                for (; i < dt.Rows.Count; i++) {
                    if (dt.Rows[i][nazwaKolumny].ToString() == wartKolumny)
                        break;
                }
                if (i == dt.Rows.Count)
                    return null;
                return DataRow2FKWyborObEwWyk(dt.Rows[i]);
            } catch {
                return null;
            }
        }
        #region IKlasaDziedzinowa Members
        /// <summary>
        /// All four interface members ignore klucz and return fixed values: null, false and two
        /// empty strings.
        /// </summary>
        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) {
            return null;
        }

        public bool I_SprawdzPoprawnosc(string klucz) {
            return false;
        }

        public string I_PobierzOpis(string klucz) {
            return "";
        }

        public string I_DajKlucz() {
            return "";
        }
        #endregion

        /// <summary>
        /// Like DajWszystko but limited to one period. Here okresO is sent as Int32 with size 4,
        /// while other methods send Int16 with size 2.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) {
            baza.PolDajDS_DA("select okresO, operDef, wyborObEwSymbDef, wyborObEwNzDef, wyborObEwDefOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborObEwWyk where OkresO=@0", "FKWyborObEwWyk", ds, okresO, System.Data.DbType.Int32, 4);
            ds.Tables["FKWyborObEwWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborObEwWyk"].Columns["OkresO"], ds.Tables["FKWyborObEwWyk"].Columns["OperDef"], ds.Tables["FKWyborObEwWyk"].Columns["WyborObEwSymbDef"] };
            return ds;
        }

        /// <summary>
        /// Loads rows of the period for the given operator together with the rows whose OperDef is
        /// empty. For example, operator_ "ABC" loads rows with OperDef 'ABC' and rows with OperDef
        /// ''. Unlike DajWszystkoOkresO, this method sets no primary key.
        /// </summary>
        public static void DajWszystkoOkresOMod(int okresO, string operator_, DataSet ds)
        {
           // Replacing null with an empty string keeps operator_.Length valid. It also means a
           // null operator matches only the rows with an empty OperDef.
           if (operator_ == null) operator_ = string.Empty;

           const string cmdTxt =
                @"SELECT	OkresO, OperDef, WyborObEwSymbDef, WyborObEwNzDef, WyborObEwDefOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas
FROM	FKWyborObEwWyk
WHERE   OkresO = @0
    AND (OperDef = @1 OR OperDef = '')";

		    baza.PolDajDS_DA(cmdTxt, "FKWyborObEwWyk", ds, okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length);
        }

       /// <summary>
       /// Returns symbol and name pairs for an exact OperDef match. Unlike DajWszystkoOkresOMod,
       /// rows with an empty OperDef are added only when operator_ itself is null or empty.
       /// </summary>
       public static KodOpis[] DajWszystkoSkrot(int okresO, string operator_)
        {
            if (operator_ == null) operator_ = string.Empty;

            const string cmdTxt =
                @"SELECT	WyborObEwSymbDef, WyborObEwNzDef
FROM	FKWyborObEwWyk
WHERE	OkresO = @0
	AND	OperDef = @1";

            var kolekcjaRezultat = new List<KodOpis>();

            using (var reader = baza.PolDajDataReader(cmdTxt, okresO, DbType.Int16, 2,
                operator_, DbType.AnsiString, operator_.Length))
            {
                while (reader.Read())
                {
                    // Column 0 is read without a null check. A null name in column 1 becomes a
                    // null description.
                    kolekcjaRezultat.Add(new KodOpis(reader.GetString(0), reader.IsDBNull(1) ? null : reader.GetString(1)));
                }
            }

            // When no rows match, an empty array is returned rather than null.
            return kolekcjaRezultat.ToArray();
        }
    }
}
