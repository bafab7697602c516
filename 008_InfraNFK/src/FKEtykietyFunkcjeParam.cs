/*
 * Maps rows of the FKEtykietyFunkcjeParam table to objects and back: each row holds one named
 * parameter value, keyed by period, label group, function code, function type and parameter
 * symbol. The static database handle and permissions object are shared by every instance, so
 * SetBaza and SetUprawnienia must be called before any data method. Reads either fill a DataSet
 * table with a five-column primary key or convert single rows through
 * DataRow2FKEtykietyFunkcjeParam. Writes pass each value as a triple of value, DbType and size,
 * with null sent as DBNull.Value and size 1. Usun runs Modyfikuj before the delete, inside a
 * transaction it may open itself.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
/// <summary>
/// Parametry funkcji wykazów etykiet
/// </summary>
[InitDb]
[InitUpr]

public class FKEtykietyFunkcjeParam : Infra.Standardy.IKlasaDziedzinowa
{
    #region Atrybuty
    /// <summary>
    /// Okres sprawozdawczy (termin)
    /// /// </summary>
    public Int32? okresO;

    /// <summary>
    /// Grupa wykazów etykiet
    /// /// </summary>
    public string grupaEtykiet;

    /// <summary>
    /// Kod funkcji etykiet
    /// /// </summary>
    public string kodFunkcjiEtykiet;

    /// <summary>
    /// Typ funkcji
    /// /// </summary>
    public char? typFunkcji;

    /// <summary>
    /// Symbol parametru funkcji
    /// /// </summary>
    public string symbParam;

    /// <summary>
    /// Wartość parametru funkcji
    /// /// </summary>
    public string wartParam;

    /// <summary>
    /// Operator tworzący wpis
    /// /// </summary>
    public string operZaloz;

    /// <summary>
    /// Data utworzenia wpisu
    /// /// </summary>
    public DateTime? dataCzasZaloz;

    /// <summary>
    /// Operator ostatniej modyfikacji
    /// /// </summary>
    public string oper;

    /// <summary>
    /// Data i godzina ostatniej modyfikacji
    /// /// </summary>
    public DateTime? dataCzas;
    #endregion
    #region Pola i metody statyczne

    /// <summary>
    /// Shared by all instances and only assigned through SetBaza; every query method dereferences
    /// it, so calling one before SetBaza fails with a NullReferenceException.
    /// </summary>
    private static DostepBd baza;
    /// <summary>
    /// Ustawia bazę danych przetwarzaną w klasie
    /// </summary>
    /// <param name="baza1">Baza danych</param>
    public static void SetBaza(DostepBd baza1)
    {
        baza = baza1;
    }

    /// <summary>
    /// Used only for its Login, which Dopisz, Modyfikuj and Usun write into the operator columns;
    /// it must be set through SetUprawnienia before any of those run.
    /// </summary>
    private static Uprawnienia upr;

    /// <summary>
    /// Ustawia przetwarzane w klasie uprawnienia
    /// </summary>
    /// <param name="upr1">Uprawnienia</param>
    public static void SetUprawnienia(Uprawnienia upr1)
    {
        upr = upr1;
    }

    /// <summary>
    /// Konstruktor obiektu
    /// /// </summary>
    public FKEtykietyFunkcjeParam(Int32? okresO, string grupaEtykiet, string kodFunkcjiEtykiet, char? typFunkcji,
		string symbParam, string wartParam, string operZaloz, DateTime? dataCzasZaloz,
		string oper, DateTime? dataCzas)
    {
        this.okresO = okresO;
        this.grupaEtykiet = grupaEtykiet;
        this.kodFunkcjiEtykiet = kodFunkcjiEtykiet;
        this.typFunkcji = typFunkcji;
        this.symbParam = symbParam;
        this.wartParam = wartParam;
        this.operZaloz = operZaloz;
        this.dataCzasZaloz = dataCzasZaloz;
        this.oper = oper;
        this.dataCzas = dataCzas;
    }

    /// <summary>
    /// Konstruktor pusty
    /// /// </summary>
    public FKEtykietyFunkcjeParam()
    {
    }


    /// <summary>
    /// Zwraca zbiór obiektów FKEtykietyFunkcjeParam do zmiennej ds
    /// /// </summary>
    public static DataSet DajWszystko(DataSet ds)
    {
        // Fills a table named FKEtykietyFunkcjeParam in the caller's DataSet, and the lines below
        // rely on that name; the same ds object is returned, not a copy.
        baza.PolDajDS_DA("select okresO, grupaEtykiet, kodFunkcjiEtykiet, typFunkcji, " +
"symbParam, wartParam, operZaloz, dataCzasZaloz, " +
"oper, dataCzas " +
"from FKEtykietyFunkcjeParam", "FKEtykietyFunkcjeParam", ds);
        // The column lookups here use capitalised names while the query selects lower-case
        // aliases; DataTable column lookup falls back to case-insensitive matching, so both
        // resolve. The five-column key enables Rows.Find, and ADO.NET throws if the loaded rows
        // already hold a duplicate key.
        ds.Tables["FKEtykietyFunkcjeParam"].PrimaryKey = new DataColumn[] {
				ds.Tables["FKEtykietyFunkcjeParam"].Columns["OkresO"],
				ds.Tables["FKEtykietyFunkcjeParam"].Columns["GrupaEtykiet"],
				ds.Tables["FKEtykietyFunkcjeParam"].Columns["KodFunkcjiEtykiet"],
				ds.Tables["FKEtykietyFunkcjeParam"].Columns["TypFunkcji"],
				ds.Tables["FKEtykietyFunkcjeParam"].Columns["SymbParam"]
		};
        return ds;
    }

    /// <summary>
    /// Zwraca wybrany obiekt
    /// /// </summary>
    public static FKEtykietyFunkcjeParam DajObiekt(Int32? okresO, string grupaEtykiet, string kodFunkcjiEtykiet, char? typFunkcji, string symbParam)
    {
        DataTable dt;
        FKEtykietyFunkcjeParam x = null;

        // Each key value is passed as value, DbType and size; strings use their length as size, so
        // "ABC" gives size 3, while typFunkcji always gets size 1 and okresO gets 2.
        dt = baza.PolDajDT_DA("select okresO, grupaEtykiet, kodFunkcjiEtykiet, typFunkcji, " +
"symbParam, wartParam, operZaloz, dataCzasZaloz, " +
"oper, dataCzas from FKEtykietyFunkcjeParam where " +
"OkresO=@0 AND GrupaEtykiet=@1 AND KodFunkcjiEtykiet=@2 AND TypFunkcji=@3 AND SymbParam=@4", okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length);
        // Only the first returned row is converted; when nothing matches, x stays null and null is
        // returned.
        if (dt.Rows.Count > 0)
            x = DataRow2FKEtykietyFunkcjeParam(dt.Rows[0]);
        return x;
    }

    /// <summary>
    /// Sprawdza, czy wskazany obiekt istnieje
    /// /// </summary>
    public static Boolean CzyIstnieje(Int32? okresO, string grupaEtykiet, string kodFunkcjiEtykiet, char? typFunkcji, string symbParam)
    {
        // Counts matching rows with the same five key parameters as DajObiekt, so any count above
        // zero yields true.
        return (int)baza.PolDajInt("select count(*) from FKEtykietyFunkcjeParam where " +
"OkresO=@0 AND GrupaEtykiet=@1 AND KodFunkcjiEtykiet=@2 AND TypFunkcji=@3 AND SymbParam=@4", okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length) > 0;
    }

    /// <summary>
    /// Dopisuje obiekt do bazy danych
    /// /// </summary>
    public Boolean Dopisz()
    {
        // Both creation and modification columns get the current login (@6 and @7) and the
        // server's GetDate(), so the object's own operZaloz, dataCzasZaloz, oper and dataCzas
        // values are not written and are not refreshed afterwards.
        baza.PolBezW("insert into FKEtykietyFunkcjeParam(OkresO, GrupaEtykiet, KodFunkcjiEtykiet, " +
"TypFunkcji, SymbParam, WartParam, OperZaloz, " +
"DataCzasZaloz, Oper, DataCzas) values (@0, @1, " +
"@2, @3, @4, @5, @6, GetDate(), @7, GetDate())", okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length, wartParam == null ? DBNull.Value:(object)wartParam, DbType.AnsiString, wartParam == null ? 1 : wartParam.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
        // Reached only when PolBezW returns, so true carries no information beyond that the call
        // completed.
        return true;
    }

    /// <summary>
    /// Modyfikuje obiekt
    /// /// </summary>
    public Boolean Modyfikuj()
    {
        // The SET and WHERE clauses are filled from the same key fields, so this method can never
        // change a row's key; to move a row to another key it must be deleted and inserted. Oper
        // is set from upr.Login and DataCzas from the server clock, while the creation columns are
        // copied back from the object.
        baza.PolBezW("update FKEtykietyFunkcjeParam set OkresO=@0, GrupaEtykiet=@1, KodFunkcjiEtykiet=@2, " +
"TypFunkcji=@3, SymbParam=@4, WartParam=@5, OperZaloz=@6, " +
"DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where " +
"OkresO=@9 and GrupaEtykiet=@10 and KodFunkcjiEtykiet=@11 and TypFunkcji=@12 and SymbParam=@13", okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length, wartParam == null ? DBNull.Value:(object)wartParam, DbType.AnsiString, wartParam == null ? 1 : wartParam.Length, operZaloz == null ? DBNull.Value:(object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value:(object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length);
        return true;
    }

    /// <summary>
    /// Usuwa wskazany obiekt z bazy danych
    /// /// </summary>
    public Boolean Usun()
    {
        // OtworzTransakcje's result decides ownership: only when poc is true does this method
        // commit or roll back and close the connection, otherwise it leaves the transaction and
        // connection open.
        baza.OtworzPolaczenie();
        Boolean poc = baza.OtworzTransakcje();
        // These local stamps are set on the object, but Modyfikuj writes upr.Login and the
        // server's GetDate() itself, not these fields.
        oper = upr.Login;
        dataCzas = DateTime.Now;
        try
        {
            // Runs the update first so the row carries the deleting operator's login just before
            // it is removed, within the same transaction as the delete.
            this.Modyfikuj();
            // Deletes by the full five-part key, so at most the rows sharing that exact key are
            // removed.
            baza.PolBezW("delete from FKEtykietyFunkcjeParam where OkresO=@0 and GrupaEtykiet=@1 and " +
"KodFunkcjiEtykiet=@2 and TypFunkcji=@3 and SymbParam=@4 ", okresO == null ? DBNull.Value:(object)okresO, DbType.Int16, okresO == null ? 1 : 2, grupaEtykiet == null ? DBNull.Value:(object)grupaEtykiet, DbType.AnsiString, grupaEtykiet == null ? 1 : grupaEtykiet.Length, kodFunkcjiEtykiet == null ? DBNull.Value:(object)kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet == null ? 1 : kodFunkcjiEtykiet.Length, typFunkcji == null ? DBNull.Value:(object)typFunkcji, DbType.StringFixedLength, typFunkcji == null ? 1 : 1, symbParam == null ? DBNull.Value:(object)symbParam, DbType.AnsiString, symbParam == null ? 1 : symbParam.Length);
            // Commit path: true to ZamknijTransakcje is the commit, paired with the false used on
            // the error path below.
            if (poc) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); };
        }
        catch (Exception e)
        {
            // Rolls back only a transaction this call opened; with poc false the failure is passed
            // on without touching the connection.
            if (poc)
            {
                baza.ZamknijTransakcje(false);
                baza.ZamknijPolaczenie(); ;
            }
            // The caught exception is rethrown, so callers see the original failure after any
            // rollback.
            throw e;
        }
        return true;
    }
    #endregion
    #region DataRow2FKEtykietyFunkcjeParam, SzukajPozWDT(), SzukajPozWDTPoKolumnie()
    /// Konwertuje wiersz datatable na obiekt
    /// /// </summary>
    static public FKEtykietyFunkcjeParam DataRow2FKEtykietyFunkcjeParam(DataRow dr)
    {
        try
        {
            // Every field is read in its own try block, so one unconvertible column leaves just
            // that field at its default null while the rest are still filled.
            FKEtykietyFunkcjeParam x = new FKEtykietyFunkcjeParam();
            // Goes through text: the column value is rendered with ToString and parsed back, so a
            // stored 5 becomes "5" and then the int 5.
            try { x.okresO = dr.IsNull("OkresO") ? (Int32?)null : int.Parse(dr["OkresO"].ToString()); }
            catch { }
            try { x.grupaEtykiet = dr.IsNull("GrupaEtykiet") ? null : dr["GrupaEtykiet"].ToString(); }
            catch { }
            try { x.kodFunkcjiEtykiet = dr.IsNull("KodFunkcjiEtykiet") ? null : dr["KodFunkcjiEtykiet"].ToString(); }
            catch { }
            // Keeps only the first character of the text; an empty string throws inside the try
            // and leaves typFunkcji null.
            try { x.typFunkcji = dr.IsNull("TypFunkcji") ? (char?)null : dr["TypFunkcji"].ToString()[0]; }
            catch { }
            try { x.symbParam = dr.IsNull("SymbParam") ? null : dr["SymbParam"].ToString(); }
            catch { }
            try { x.wartParam = dr.IsNull("WartParam") ? null : dr["WartParam"].ToString(); }
            catch { }
            try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
            catch { }
            // Round-trips the date through ToString and DateTime.Parse, both using the current
            // culture.
            try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
            catch { }
            try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
            catch { }
            try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
            catch { }
            return x;
        }
        catch
        {
            // The outer catch only covers failures outside the per-field blocks, returning null
            // instead of a partial object.
            return null;
        }
    }
    /// Szuka pozycji w datatable zgodnej z kluczem
    /// /// </summary>
    public static Int32 SzukajPozWDT(FKEtykietyFunkcjeParam x, DataTable dt)
    {
        int i;
        // A null object yields -1, the same value as no match.
        if (x == null) return -1;
        // Linear scan comparing the five key columns as strings; a null nullable field renders as
        // "" and so does DBNull, so a null okresO matches a row whose OkresO is DBNull.
        for (i = 0; i < dt.Rows.Count; i++)
            if (dt.Rows[i]["OkresO"].ToString() == x.okresO.ToString() && dt.Rows[i]["GrupaEtykiet"].ToString() == x.grupaEtykiet.ToString() && dt.Rows[i]["KodFunkcjiEtykiet"].ToString() == x.kodFunkcjiEtykiet.ToString() && dt.Rows[i]["TypFunkcji"].ToString() == x.typFunkcji.ToString() && dt.Rows[i]["SymbParam"].ToString() == x.symbParam.ToString())
                break;
        // The loop leaves i at the first matching index, or at Rows.Count when none matched; with
        // 3 rows and a match at index 1 the result is 1, and with no match i is 3 and the result
        // is -1.
        if (i != dt.Rows.Count)
            return i;
        return -1;
    }

    /// Szuka w datatable wiersza pasującego do danej kolumny
    /// /// </summary>
    public static FKEtykietyFunkcjeParam SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
    {
        try
        {
            int i;
            // Compares the named column's text exactly, so the first row whose value renders as
            // wartKolumny is converted and returned.
            for (i = 0; i < dt.Rows.Count; i++)
                if (dt.Rows[i][nazwaKolumny].ToString() == wartKolumny)
                    break;
            // A missing column name throws in the loop and is caught below, returning null just
            // like no match.
            if (i != dt.Rows.Count)
                return DataRow2FKEtykietyFunkcjeParam(dt.Rows[i]);
            return null;
        }
        catch { return null; };
    }

  #endregion
  #region Implementacja IKlasaDziedzinowa
    /// <summary>
    /// For any key this returns null; the other IKlasaDziedzinowa members below likewise return
    /// false or an empty string regardless of input.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
    {
        return null;
    }

    public Boolean I_SprawdzPoprawnosc(string klucz)
    {
        return false;
    }

    public string I_PobierzOpis(string klucz)
    {
        return "";
    }

    public string I_DajKlucz()
    {
        return "";
    }
  #endregion
  
  #region DajWszystkoXXX - metody rozszerzone
  /// <summary>
  /// Pobiera wszystkie parametry funkcji wykazów etykiet
    /// Zwraca zbiór obiektów FKEtykietyFunkcjeParam do zmiennej ds
  /// </summary>
  /// <param name="ds">Dataset na wejsciu</param>
  /// <param name="okresO">Wpisz okresO</param>
    /// /// </summary>
  public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
  {
    // Unlike the other queries, okresO is sent here as Int32 with size 4, and only the period
    // filters the rows, so every group and function for that period is loaded.
    baza.PolDajDS_DA(
        "select "+
          "okresO,"+
          "grupaEtykiet,"+
          "kodFunkcjiEtykiet,"+
          "typFunkcji,"+
          "symbParam,"+
          "wartParam,"+
          "operZaloz,"+
          "dataCzasZaloz,"+
          "oper,"+
          "dataCzas"+
        " from FKEtykietyFunkcjeParam where OkresO=@0",
        "FKEtykietyFunkcjeParam",ds, okresO, DbType.Int32, 4);
        // Same five-column primary key as DajWszystko, so callers can use Rows.Find on either
        // result.
        ds.Tables["FKEtykietyFunkcjeParam"].PrimaryKey = new DataColumn[] {
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["OkresO"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["GrupaEtykiet"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["KodFunkcjiEtykiet"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["TypFunkcji"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["SymbParam"]
        };
    return ds;
  }


  /// <summary>
  /// Usuniecie istniejących parametrów dla wskazanego wykazu
  /// </summary>
  /// <param name="okresO">Podaj wartość okresO</param>
  /// <param name="grupaEtykiet">Podaj wartość grupaEtykiet</param>
  /// <param name="kodFunkcjiEtykiet">Podaj wartość kodFunkcjiEtykiet</param>
    /// /// </summary>
  public static void UsunDlaWykazu(Int32 okresO, String grupaEtykiet, String kodFunkcjiEtykiet)
  {
        // Deletes every parameter of one list, across all function types and symbols, without
        // opening a transaction or updating Oper first as Usun does.
        string sql = @"DELETE FROM FKEtykietyFunkcjeParam 
WHERE   okresO = @0
	AND grupaEtykiet = @1
	AND kodFunkcjiEtykiet = @2";

        // grupaEtykiet and kodFunkcjiEtykiet must not be null, because their Length is read before
        // the query runs and would throw.
        baza.PolBezW(sql, okresO, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length, kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length);
  }

  /// <summary>
  /// Pobiera wszystkie 
    /// Zwraca zbiór obiektów FKEtykietyFunkcjeParam do zmiennej ds
  /// </summary>
    /// /// </summary>
  public static DataSet DajWszystkoWykaz(Int32 okresO, String grupaEtykiet, String kodFunkcjiEtykiet, DataSet ds)
  {
    // Loads the parameters of one list, identified by period, group and function code, into the
    // named table of ds; the same non-null requirement on the two strings applies as in
    // UsunDlaWykazu.
    baza.PolDajDS_DA(
        @"select "+
          "okresO,"+
          "grupaEtykiet,"+
          "kodFunkcjiEtykiet,"+
          "typFunkcji,"+
          "symbParam,"+
          "wartParam,"+
          "operZaloz,"+
          "dataCzasZaloz,"+
          "oper,"+
          "dataCzas"+
        @" from FKEtykietyFunkcjeParam
where okresO = @0
	AND grupaEtykiet = @1
	AND kodFunkcjiEtykiet = @2",
        "FKEtykietyFunkcjeParam",ds, okresO, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, grupaEtykiet.Length, kodFunkcjiEtykiet, DbType.AnsiString, kodFunkcjiEtykiet.Length);
        // Sets the same composite key, which throws if ds already held rows in this table that now
        // duplicate a loaded key.
        ds.Tables["FKEtykietyFunkcjeParam"].PrimaryKey = new DataColumn[] {
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["OkresO"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["GrupaEtykiet"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["KodFunkcjiEtykiet"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["TypFunkcji"],
                ds.Tables["FKEtykietyFunkcjeParam"].Columns["SymbParam"]
        };
    return ds;
  }
        
  #endregion
}}
