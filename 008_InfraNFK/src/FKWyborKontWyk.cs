/*
 * Maps rows of the FKWyborKontWyk table to objects and back, and builds lists of accounts through
 * a session temporary table. Static methods read rows into a DataSet, a single object or short
 * code and description pairs, and DataRow2FKWyborKontWyk turns a row into an object. Instance
 * methods insert, update or delete the row named by the key OkresO, Operator and WyborKontSymbDef.
 * All database work goes through the static baza connection, and the write methods take the login
 * from upr, so SetBaza and SetUprawnienia must run before any other call. The #WybraneKonta
 * methods must run in order: create, fill, read, drop.
 */
using Infra.Typy;
using System;
using System.Collections.Generic;
using System.Data;

namespace Infra.NFK
{
  [Infra.Formy.InitDb("Bd", typeof(Infra.NFK.FKWyborKontWyk))]
  [Infra.Formy.InitUpr("Uprawnienia", typeof(Infra.NFK.FKWyborKontWyk))]
  public class FKWyborKontWyk : Infra.Standardy.IKlasaDziedzinowa
  {
    #region Klasa
    /// <summary>
    /// Public fields hold one row. okresO, operator_ and wyborKontSymbDef together form the key
    /// used by every lookup, update and delete.
    /// </summary>
    public System.Int32? okresO;

    public System.String operator_;

    public System.String wyborKontSymbDef;

    public System.String wyborKontNzDef;

    public System.String wyborKontDefOpis;

    public System.Int32? fKWyborKontNrKol;

    public System.Boolean? czyWpisInstalacyjny;

    public System.String operZaloz;

    public System.DateTime? dataCzasZaloz;

    public System.String oper;

    public System.DateTime? dataCzas;




    /// <summary>
    /// Static, so every instance and static method shares one connection. Each data method
    /// dereferences it without checking.
    /// </summary>
    static Infra.Bazy.DostepBd baza;

    /// <summary>
    /// Static permissions object. Its Login is written as the operator in Dopisz, Modyfikuj and
    /// Usun.
    /// </summary>
    static Infra.Bezpieczenstwo.Uprawnienia upr;

    public static void SetBaza(Infra.Bazy.DostepBd baza1)
    {
      baza = baza1;
    }

    public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1)
    {
      upr = upr1;
    }

    /// <summary>  
    /// Konstruktor klasy.
    ///  
    /// </summary> 
    public FKWyborKontWyk(System.Int32? okresO, System.String operator_, System.String wyborKontSymbDef, System.String wyborKontNzDef, System.String wyborKontDefOpis, System.Int32? fKWyborKontNrKol, System.Boolean? czyWpisInstalacyjny, System.String operZaloz, System.DateTime? dataCzasZaloz, System.String oper, System.DateTime? dataCzas)
    {
      this.okresO = okresO;
      this.operator_ = operator_;
      this.wyborKontSymbDef = wyborKontSymbDef;
      this.wyborKontNzDef = wyborKontNzDef;
      this.wyborKontDefOpis = wyborKontDefOpis;
      this.fKWyborKontNrKol = fKWyborKontNrKol;
      this.czyWpisInstalacyjny = czyWpisInstalacyjny;
      this.operZaloz = operZaloz;
      this.dataCzasZaloz = dataCzasZaloz;
      this.oper = oper;
      this.dataCzas = dataCzas;
    }

    /// <summary>  
    /// Konstruktor bezparametryczny klasy.
    ///  
    /// </summary> 
    public FKWyborKontWyk()
    {
    }
    #endregion Klasa

    #region Metody statyczne
    public static DataSet DajWszystko(DataSet ds)
    {
      baza.PolDajDS_DA("select okresO, operator, wyborKontSymbDef, wyborKontNzDef, wyborKontDefOpis, fKWyborKontNrKol, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborKontWyk", "FKWyborKontWyk", ds);
      // The three key columns become the table's PrimaryKey so rows can be found with Rows.Find.
      // Column lookup in a DataTable ignores case, so "OkresO" resolves to the okresO column named
      // in the select.
      ds.Tables["FKWyborKontWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborKontWyk"].Columns["OkresO"], ds.Tables["FKWyborKontWyk"].Columns["Operator"], ds.Tables["FKWyborKontWyk"].Columns["WyborKontSymbDef"] };
      return ds;
    }

    /// <summary>
    /// Returns the row for the full key as an object, or null when no row matches.
    /// </summary>
    public static FKWyborKontWyk DajObiekt(System.Int32? okresO, System.String operator_, System.String wyborKontSymbDef)
    {
      // Each parameter is passed as a triple of value, DbType and size. A null value becomes
      // DBNull with size 1, and a string's size is its length, so operator_ "ABC" gives size 3.
      DataTable tb = baza.PolDajDT_DA("select okresO, operator, wyborKontSymbDef, wyborKontNzDef, wyborKontDefOpis, fKWyborKontNrKol, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborKontWyk where OkresO=@0 AND Operator=@1 AND WyborKontSymbDef=@2"
      , okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length);
      FKWyborKontWyk obj = null; if (tb.Rows.Count > 0) obj = DataRow2FKWyborKontWyk(tb.Rows[0]);
      return obj;
    }

    /// <summary>
    /// Counts the rows matching the full key and reports whether the count is above zero. No row is
    /// loaded.
    /// </summary>
    public static System.Boolean CzyIstnieje(System.Int32? okresO, System.String operator_, System.String wyborKontSymbDef)
    {
      return baza.PolDajInt("select count(*) from FKWyborKontWyk where OkresO=@0 AND Operator=@1 AND WyborKontSymbDef=@2"
      , okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length) > 0;
    }

    /// <summary>
    /// Inserts the current fields as a new row. OperZaloz and Oper both take upr.Login, and
    /// DataCzasZaloz and DataCzas both take the server's GetDate(), so the object's own operZaloz,
    /// dataCzasZaloz, oper and dataCzas are not written. If it returns, the result is always true.
    /// </summary>
    public Boolean Dopisz()
    {
      baza.PolBezW("insert into FKWyborKontWyk(OkresO, Operator, WyborKontSymbDef, WyborKontNzDef, WyborKontDefOpis, FKWyborKontNrKol, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())"
      , okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontNzDef == null ? DBNull.Value : (object)wyborKontNzDef, System.Data.DbType.AnsiString, wyborKontNzDef == null ? 1 : wyborKontNzDef.Length, wyborKontDefOpis == null ? DBNull.Value : (object)wyborKontDefOpis, System.Data.DbType.AnsiString, wyborKontDefOpis == null ? 1 : wyborKontDefOpis.Length, fKWyborKontNrKol == null ? DBNull.Value : (object)fKWyborKontNrKol, System.Data.DbType.Int16, fKWyborKontNrKol == null ? 1 : 2, czyWpisInstalacyjny == null ? DBNull.Value : (object)czyWpisInstalacyjny, System.Data.DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
      return true;
    }

    /// <summary>
    /// Rewrites every column of the row found by the current key. The key fields appear in both SET
    /// and WHERE with the same values, so this method cannot move a row to a new key. Oper takes
    /// upr.Login and DataCzas takes GetDate(), while OperZaloz and DataCzasZaloz take the object's
    /// fields.
    /// </summary>
    public Boolean Modyfikuj()
    {
      baza.PolBezW("update FKWyborKontWyk set OkresO=@0, Operator=@1, WyborKontSymbDef=@2, WyborKontNzDef=@3, WyborKontDefOpis=@4, FKWyborKontNrKol=@5, CzyWpisInstalacyjny=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operator=@11 and WyborKontSymbDef=@12"
      , okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length, wyborKontNzDef == null ? DBNull.Value : (object)wyborKontNzDef, System.Data.DbType.AnsiString, wyborKontNzDef == null ? 1 : wyborKontNzDef.Length, wyborKontDefOpis == null ? DBNull.Value : (object)wyborKontDefOpis, System.Data.DbType.AnsiString, wyborKontDefOpis == null ? 1 : wyborKontDefOpis.Length, fKWyborKontNrKol == null ? DBNull.Value : (object)fKWyborKontNrKol, System.Data.DbType.Int16, fKWyborKontNrKol == null ? 1 : 2, czyWpisInstalacyjny == null ? DBNull.Value : (object)czyWpisInstalacyjny, System.Data.DbType.Boolean, czyWpisInstalacyjny == null ? 1 : 1, operZaloz == null ? DBNull.Value : (object)operZaloz, System.Data.DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, System.Data.DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length);
      return true;
    }

    /// <summary>
    /// Deletes the row for the current key inside a transaction. First it writes the current login
    /// and time to the row through Modyfikuj.
    /// </summary>
    public Boolean Usun()
    {
      baza.OtworzPolaczenie();
      // The transaction is committed or rolled back, and the connection closed, only when this
      // flag is true. Otherwise both stay open here.
      Boolean zmiana = baza.OtworzTransakcje();
      this.oper = upr.Login;
      this.dataCzas = System.DateTime.Now;
      try
      {
        // The update runs before the delete in the same transaction, so if the delete fails the
        // rollback also undoes the update.
        this.Modyfikuj();

        baza.PolBezW("delete from FKWyborKontWyk where OkresO=@0 and Operator=@1 and WyborKontSymbDef=@2 ", okresO == null ? DBNull.Value : (object)okresO, System.Data.DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_, System.Data.DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wyborKontSymbDef == null ? DBNull.Value : (object)wyborKontSymbDef, System.Data.DbType.AnsiString, wyborKontSymbDef == null ? 1 : wyborKontSymbDef.Length);
        if (zmiana)
        {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
        }
      }
      catch (Exception e)
      {
        if (zmiana)
        {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
        }
        throw e;
      }
      return true;
    }

    /// <summary>
    /// Builds an object from a DataRow by column name. Each field is read in its own try block, so
    /// a missing or unparsable column leaves only that field null and the rest still fill. Numbers,
    /// booleans and dates are parsed from the column's ToString text.
    /// </summary>
    public static FKWyborKontWyk DataRow2FKWyborKontWyk(System.Data.DataRow dr)
    {
      try
      {
        FKWyborKontWyk el = new FKWyborKontWyk();
        try { el.okresO = dr.IsNull("OkresO") ? (Int32?)null : Int32.Parse(dr["OkresO"].ToString()); }
        catch { }
        try { el.operator_ = dr.IsNull("Operator") ? null : dr["Operator"].ToString(); }
        catch { }
        try { el.wyborKontSymbDef = dr.IsNull("WyborKontSymbDef") ? null : dr["WyborKontSymbDef"].ToString(); }
        catch { }
        try { el.wyborKontNzDef = dr.IsNull("WyborKontNzDef") ? null : dr["WyborKontNzDef"].ToString(); }
        catch { }
        try { el.wyborKontDefOpis = dr.IsNull("WyborKontDefOpis") ? null : dr["WyborKontDefOpis"].ToString(); }
        catch { }
        try { el.fKWyborKontNrKol = dr.IsNull("FKWyborKontNrKol") ? (Int32?)null : Int32.Parse(dr["FKWyborKontNrKol"].ToString()); }
        catch { }
        try { el.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? (Boolean?)null : Boolean.Parse(dr["CzyWpisInstalacyjny"].ToString()); }
        catch { }
        try { el.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
        catch { }
        try { el.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
        catch { }
        try { el.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
        catch { }
        try { el.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
        catch { }
        return el;
      }
      catch { return null; }
    }

    // Wyszukiwanie pozycji w DataTable przez klucz biznesowy 
    public static int SzukajPozWDT(FKWyborKontWyk x, DataTable dt)
    {
      // Returns the index of the first row whose three key columns match x as strings, or -1 for a
      // null x or no match. A null okresO gives an empty string, so it matches a row whose OkresO
      // text is empty.
      if ((System.Object)x != null)
      {
        int i;
        for (i = 0; i < dt.Rows.Count; i++)
          if (dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["Operator"].ToString() == x.operator_.ToString() && dt.Rows[i]["WyborKontSymbDef"].ToString() == x.wyborKontSymbDef.ToString())
            break;
        // The loop leaves i equal to Rows.Count when no row broke out early. That case falls
        // through to -1.
        if (i != dt.Rows.Count)
          return i;
      }
      return -1;
    }

    // wyszukuje pozycji po wybranej kolumnie
    public static FKWyborKontWyk SzukajPozWDTPoKolumnie(String nazwaKolumny, String wartKolumny, DataTable dt)
    {
      // Compares the named column's text with wartKolumny and converts the first match. It returns
      // null when nothing matches or when any step throws, for example on an unknown column name.
      try
      {
        int i = 0;
        for (; i < dt.Rows.Count; i++)
          if (dt.Rows[i][nazwaKolumny].ToString() == wartKolumny)
            break;
        if (i == dt.Rows.Count)
          return null;
        return DataRow2FKWyborKontWyk(dt.Rows[i]);
      }
      catch { return null; }
    }

    #endregion Metody statyczne

    #region Metody zaimplementowane z interfejsu IKlasaDziedzinowa
    /// <summary>
    /// The interface members return fixed values whatever the key is: null, false and empty
    /// strings.
    /// </summary>
    public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(String klucz) {return null;}
    public Boolean I_SprawdzPoprawnosc(String klucz) {return false;}
    public String I_PobierzOpis(String klucz) {return "";}
    public String I_DajKlucz() {return "";}
    #endregion Metody zaimplementowane z interfejsu IKlasaDziedzinowa

    #region Mojetypy
    /// <summary>
    /// Same as the parameterless DajWszystko but filtered by OkresO. Here the period is bound as
    /// Int32 with size 4, while other methods use Int16 with size 2.
    /// </summary>
    public static System.Data.DataSet DajWszystko(System.Int32 okres, System.Data.DataSet ds)
    {
      baza.PolDajDS_DA("select okresO, operator, wyborKontSymbDef, wyborKontNzDef, wyborKontDefOpis, fKWyborKontNrKol, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKWyborKontWyk where OkresO=@0", "FKWyborKontWyk", ds, okres, System.Data.DbType.Int32, 4
      );
      ds.Tables["FKWyborKontWyk"].PrimaryKey = new DataColumn[] { ds.Tables["FKWyborKontWyk"].Columns["OkresO"], ds.Tables["FKWyborKontWyk"].Columns["Operator"], ds.Tables["FKWyborKontWyk"].Columns["WyborKontSymbDef"] };
      return ds;
    }
    #endregion Mojetypy

    #region MojeMetody
    /// <summary>
    /// Loads every row for one period and operator into ds. Unlike DajWszystko, it sets no primary
    /// key on the table.
    /// </summary>
    public static void DajWszystkoOkresO(int okresO, string operator_, DataSet ds)
    {
      // A null operator becomes an empty string, so operator_.Length can be read and the query
      // compares Operator with an empty string.
      if (operator_ == null)
        operator_ = String.Empty;
      var sql = @"SELECT    okresO, wyborKontSymbDef, operator, wyborKontNzDef, wyborKontDefOpis, fKWyborKontNrKol, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas 
FROM    FKWyborKontWyk
WHERE   OkresO = @0
    AND Operator = @1";
      baza.PolDajDS_DA(sql, "FKWyborKontWyk", ds, okresO, System.Data.DbType.Int16, 2, operator_, System.Data.DbType.AnsiString, operator_.Length);
    }
    /// <summary>
    /// Zwraca pierwszy wolny numer kolumny pomocniczej modułu NFK dla wskazanego operatora i okresu obrachunkowego
    /// </summary>
    /// <param name="okresO">Numer okresu</param>
    /// <param name="operator_">Operator, ale nie
    /// koniecznie już zalogowany</param>
    public static int DajNrKolWyk(int okresO, string operator_)
    {
      if (operator_ == null)
        operator_ = String.Empty;
      var sql = @"SELECT	COALESCE(MAX(FKWyborKontNrKol), 0) + 1
FROM	FKWyborKontWyk
WHERE	OkresO = @0
    AND Operator = @1";
      return baza.PolDajInt(sql, okresO, System.Data.DbType.Int32, 4, operator_, System.Data.DbType.AnsiString, operator_.Length);
    }

    /// <summary>
    /// Runs the stored procedure FKDajKontaWgDefWyboru and loads its result into dt's DataSet under
    /// dt.TableName, so dt must belong to a DataSet. A null informacjeDoPobrania is sent as DBNull.
    /// </summary>
    public static void DajKontaWgDefinicji(int okresO, string syDef, string operator_, string informacjeDoPobrania,
      DataTable dt)
    {
      if (operator_ == null)
        operator_ = String.Empty;
      baza.ProcDajDS("FKDajKontaWgDefWyboru",  dt.TableName, dt.DataSet,
        okresO, System.Data.DbType.Int16, 2, syDef, System.Data.DbType.AnsiString, syDef.Length, operator_, System.Data.DbType.AnsiString, operator_.Length, 
        informacjeDoPobrania == null ? DBNull.Value : (object)informacjeDoPobrania, System.Data.DbType.AnsiString, informacjeDoPobrania == null ? 1 : informacjeDoPobrania.Length);
    }
    #endregion MojeMetody

    #region MetodyFK_SestawWyborKont
    /// <summary>
    /// Creates #WybraneKonta, a local temporary table visible only to the session that created it.
    /// Filling, reading and dropping it must run on the same connection after this call.
    /// </summary>
    public static void WyborKontTworzTabeleTymczasowa()
    {
      var sql = @"CREATE TABLE #WybraneKonta
(
	KontoTPK VARCHAR(50) NOT NULL PRIMARY KEY,
    KontoPrezentacja VARCHAR(50) NOT NULL,
    ZDefinicji BIT NOT NULL,
    Dopisane BIT NOT NULL,
    Ksiegowalny BIT NOT NULL
)";
      baza.PolBezW(sql);
    }

    /// <summary>
    /// Bulk copies the given account symbols into #WybraneKonta. Each symbol fills both KontoTPK
    /// and KontoPrezentacja, with ZDefinicji true and Dopisane and Ksiegowalny false. An empty
    /// array adds no rows, and a symbol given twice breaks the KontoTPK primary key.
    /// </summary>
    public static void WyborKontWstawKontaDoTabeliTymczasowej(String[] konta)
    {
      DataTable dt = new DataTable();
      dt.Columns.Add("KontoTPK", typeof(String));
      dt.Columns.Add("KontoPrezentacja", typeof(String));
      dt.Columns.Add("ZDefinicji", typeof(bool));
      dt.Columns.Add("Dopisane", typeof(bool));
      dt.Columns.Add("Ksiegowalny", typeof(bool));

      foreach (string konto in konta)
      {
        // Columns are set by position, so the order must match the five columns added above and
        // the temporary table's layout.
        DataRow dr = dt.NewRow();
        dr[0] = konto;
        dr[1] = konto;
        dr[2] = true;
        dr[3] = false;
        dr[4] = false;
        dt.Rows.Add(dr);
      }

      baza.PolBulkInsert(dt, "#WybraneKonta");
    }

    public static void WyborKontUsunTabeleTymczasowa()
    {
      // Removes the temporary table. Calling this before WyborKontTworzTabeleTymczasowa, or
      // calling it twice, makes DROP TABLE fail.
      var sql = @"DROP TABLE #WybraneKonta";
      baza.PolBezW(sql);
    }

    /// <summary>
    /// Appends the procedure's result rows straight into #WybraneKonta with INSERT ... EXEC. The
    /// result set must give the five table columns in order, and its KontoTPK values must not
    /// repeat ones already in the table.
    /// </summary>
    public static void DajKontaWgDefinicjiDoTabeliTymczasowej(int okresO, string syDef, string operator_)
    {
      if (operator_ == null)
        operator_ = String.Empty;
      var sql = @"INSERT INTO #WybraneKonta
EXEC FKDajKontaWgDefWyboru @0, @1, @2, @3";
      // The fourth procedure argument is always an empty string here, whereas DajKontaWgDefinicji
      // sends the caller's value or DBNull.
      String ii = "";
      baza.PolBezW(sql, okresO, System.Data.DbType.Int16, 2, syDef, System.Data.DbType.AnsiString,
                syDef.Length,
                operator_, System.Data.DbType.AnsiString, operator_.Length, ii, System.Data.DbType.AnsiString, ii.Length);
    }

    /// <summary>
    /// Reads the whole temporary table into dt's DataSet under dt.TableName, so the table must
    /// still exist on this connection.
    /// </summary>
    public static void DajKontaWgDefinicjiZTabeliTymczasowej(DataTable dt)
    {
      var sql = @"SELECT    KontoTPK, KontoPrezentacja, ZDefinicji, Dopisane, Ksiegowalny
FROM    #WybraneKonta";
      baza.PolDajDS_DA(sql, dt.TableName, dt.DataSet);
    }

    /// <summary>
    /// Returns symbol and name pairs for one period and operator as KodOpis items, or an empty
    /// array when no rows match.
    /// </summary>
    public static KodOpis[] DajWszystkoSkrot(int okresO, string operator_)
    {
      if (operator_ == null)
        operator_ = String.Empty;
      var sql = @"SELECT	WyborKontSymbDef, WyborKontNzDef
FROM	FKWyborKontWyk
WHERE	OkresO = @0
	AND	Operator = @1";
      List<KodOpis> ls = new List<KodOpis>();
      // The using block closes the reader once all rows are read, or when reading throws.
      using (IDataReader dr = baza.PolDajDataReader(sql, okresO, System.Data.DbType.Int16, 2, operator_,
        System.Data.DbType.AnsiString, operator_.Length))
      {
        while (dr.Read())
          ls.Add(new KodOpis(dr.GetString(0), dr.GetString(1)));
      }
      return ls.ToArray();
    }
    #endregion MetodyFK_SestawWyborKont
  }
}
