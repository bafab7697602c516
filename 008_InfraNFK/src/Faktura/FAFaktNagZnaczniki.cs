/*
 * Maps rows of the FAFaktNagZnaczniki table to objects and back, keyed by register, invoice
 * number, sale year, sale month, marker group, marker symbol and Lp. Static lookups build a
 * parameterised query, run it through the shared baza and turn the first returned DataRow into an
 * object via DataRow2FAFaktNagZnaczniki. Instance methods Dopisz, Modyfikuj and Usun write the row
 * named by the object's own key fields and stamp it with upr.Login and the server time. Both baza
 * and upr are static and shared by every instance, so they must be set before any query or write
 * runs. SzukajPozWDT and SzukajPozWDTPoKolumnie only scan DataTables already held in memory and
 * never touch the database.
 */
using System;  using System.Collections.Generic;  using System.Text; using System.Data; 
using Infra.Bazy; using Infra.Bezpieczenstwo; using Infra;  using Infra.Standardy;  using Infra.Formy;  using System.Windows.Forms;

namespace Faktura
{
  // Obsługa znaczników faktur 
  // przykładowe użycie:
  // SetBaza(baza) i SetUprawnienia(u), a następnie można używać metod statycznych:
  // DajObiekt, CzyIstnieje, SzukajPozWDT, itd.  
  // oraz metod obiektu: Dopisz, Modyfikuj, Usun

  [InitDb]
  [InitUpr]
  public class FAFaktNagZnaczniki : IKlasaDziedzinowa
  {
    /// <summary>
    /// Position number, the seventh key column; it stays 0 unless given to the nine-argument
    /// constructor or read from a row, and the DajWszystkoDlaFaktury and DajWszystkoDlaFakturyGrupy
    /// queries skip rows whose Lp is not above 0.
    /// </summary>
    public int lp = 0;
    /// <summary>
    /// Shared database access for all queries and writes; it stays null until SetBaza is called,
    /// and any method that uses it would throw NullReferenceException before then.
    /// </summary>
    static DostepBd baza;
    /// <summary>
    /// Shared permissions object; only its Login is read, as the operator written by Dopisz,
    /// Modyfikuj and Usun, so it must be set before any of them runs.
    /// </summary>
    static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; } 
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    /// <summary>
    /// Builds a marker without a position by forwarding 0 as lp to the full constructor.
    /// </summary>
    public FAFaktNagZnaczniki(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , string znacznikiGrupa , string znacznikiSymb , string oper , DateTime? dataCzas ) : this( rejestrFaktur , nrFaktury , rokSprzedazy , miesiacSprzedazy , 0 , znacznikiGrupa , znacznikiSymb , oper , dataCzas ) {}

    /// <summary>
    /// Field defaults apply only to the parameterless constructor: the key numbers start at 0
    /// rather than null, and dataCzas starts at DateTime.MinValue.
    /// </summary>
    public string rejestrFaktur = "";
    public int? nrFaktury = 0;
    public int? rokSprzedazy = 0;
    public int? miesiacSprzedazy = 0;
    public string znacznikiGrupa = "";
    public string znacznikiSymb = "";
    public string oper = "";
    public DateTime? dataCzas = DateTime.MinValue;

    /// <summary>
    /// Copies every argument as given, nulls included; nothing is validated here, and null strings
    /// will later be sent as DBNull.
    /// </summary>
    public FAFaktNagZnaczniki(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , int lp , string znacznikiGrupa , string znacznikiSymb , string oper , DateTime? dataCzas)
    {
      this.rejestrFaktur = rejestrFaktur;
      this.nrFaktury = nrFaktury;
      this.rokSprzedazy = rokSprzedazy;
      this.miesiacSprzedazy = miesiacSprzedazy;
      this.lp = lp;
      this.znacznikiGrupa = znacznikiGrupa;
      this.znacznikiSymb = znacznikiSymb;
      this.oper = oper;
      this.dataCzas = dataCzas;
    }
    /// <summary>
    /// Used by DataRow2FAFaktNagZnaczniki so that any field it cannot read keeps the default set
    /// above.
    /// </summary>
    public FAFaktNagZnaczniki() { }
    /// <summary>
    /// Loads the whole table into ds under the table name FAFaktNagZnaczniki and returns the same
    /// DataSet, so the caller can search it in memory.
    /// </summary>
    public static DataSet DajWszystko(DataSet ds)
    {
      baza.PolDajDS_DA("select rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, lp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FAFaktNagZnaczniki", "FAFaktNagZnaczniki", ds);
      // The column names are capitalised here while the select names them in lower case;
      // DataColumnCollection falls back to a case-insensitive match, so this works. Setting a
      // seven-column key requires the loaded rows to be unique over those columns.
      ds.Tables["FAFaktNagZnaczniki"].PrimaryKey = new DataColumn[] { ds.Tables["FAFaktNagZnaczniki"].Columns["RejestrFaktur"] , ds.Tables["FAFaktNagZnaczniki"].Columns["NrFaktury"] , ds.Tables["FAFaktNagZnaczniki"].Columns["RokSprzedazy"] , ds.Tables["FAFaktNagZnaczniki"].Columns["MiesiacSprzedazy"] , ds.Tables["FAFaktNagZnaczniki"].Columns["ZnacznikiGrupa"] , ds.Tables["FAFaktNagZnaczniki"].Columns["ZnacznikiSymb"] , ds.Tables["FAFaktNagZnaczniki"].Columns["Lp"] };
      return ds;
    }

    /// <summary>
    /// Looks up one marker without its Lp; if several positions share the other six values, the
    /// first returned row is used, and with no ORDER BY that row is not fixed. Returns null when
    /// nothing matches.
    /// </summary>
    public static FAFaktNagZnaczniki DajObiekt(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , string znacznikiGrupa , string znacznikiSymb )
    {
      DostepBd bazaL = baza;
      string sqlS = "select rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, lp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FAFaktNagZnaczniki where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND ZnacznikiGrupa=@4 AND ZnacznikiSymb=@5";
      // Each parameter is a triple of value, DbType and size, in @0, @1 order. A null value
      // becomes DBNull with size 1; strings take their length as size and ints take 4, so a
      // register "FV" gives size 2.
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length
                      };
      // Only the first row is converted; a null key argument is sent as DBNull, and under standard
      // SQL null comparison "=@n" then matches no row, so such a call yields null.
      System.Data.DataTable dt = bazaL.PolDajDT_DA(sqlS, wart);
      FAFaktNagZnaczniki x = null;
      if (dt.Rows.Count > 0)
      {
        x = DataRow2FAFaktNagZnaczniki(dt.Rows[0]);
      }
      return x;
    }
    /// <summary>
    /// Same as the six-key lookup but also fixes Lp, so at most the one row matching the full
    /// seven-column key is expected.
    /// </summary>
    public static FAFaktNagZnaczniki DajObiekt(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , string znacznikiGrupa , string znacznikiSymb  , int lp)
    {
      DostepBd bazaL = baza;
      string sqlS = "select rejestrFaktur, nrFaktury, rokSprzedazy, miesiacSprzedazy, lp, znacznikiGrupa, znacznikiSymb, oper, dataCzas from FAFaktNagZnaczniki where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND ZnacznikiGrupa=@4 AND ZnacznikiSymb=@5 AND Lp=@6";
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        lp, System.Data.DbType.Int32, 4
                      };
      System.Data.DataTable dt = bazaL.PolDajDT_DA(sqlS, wart);
      FAFaktNagZnaczniki x = null;
      if (dt.Rows.Count > 0)
      {
        x = DataRow2FAFaktNagZnaczniki(dt.Rows[0]);
      }
      return x;
    }

    /// <summary>
    /// Counts matching rows and reports true for any count above 0, so duplicates over the six
    /// columns still give true.
    /// </summary>
    public static bool CzyIstnieje(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , string znacznikiGrupa , string znacznikiSymb )
    {
      DostepBd bazaL = baza;
      string sqlS = "select count(*) from FAFaktNagZnaczniki where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND ZnacznikiGrupa=@4 AND ZnacznikiSymb=@5";
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length
                      };
      // PolDajInt returns the count(*) result; a count of 0 gives false.
      return bazaL.PolDajInt(sqlS, wart) > 0;
    }
    /// <summary>
    /// Exists check against the full seven-column key, including Lp.
    /// </summary>
    public static bool CzyIstnieje(string rejestrFaktur , int? nrFaktury , int? rokSprzedazy , int? miesiacSprzedazy , string znacznikiGrupa , string znacznikiSymb  , int lp)
    {
      DostepBd bazaL = baza;
      string sqlS = "select count(*) from FAFaktNagZnaczniki where RejestrFaktur=@0 AND NrFaktury=@1 AND RokSprzedazy=@2 AND MiesiacSprzedazy=@3 AND ZnacznikiGrupa=@4 AND ZnacznikiSymb=@5 AND Lp=@6";
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        lp, System.Data.DbType.Int32, 4
                      };
      return bazaL.PolDajInt(sqlS, wart) > 0;
    }

    /// <summary>
    /// Inserts the object's key as a new row; the oper and dataCzas fields are not sent, since Oper
    /// is taken from upr.Login and DataCzas from the server's GetDate().
    /// </summary>
    public bool Dopisz()
    {
      DostepBd bazaL = baza;
      string sqlS = "insert into FAFaktNagZnaczniki(RejestrFaktur, NrFaktury, RokSprzedazy, MiesiacSprzedazy, Lp, ZnacznikiGrupa, ZnacznikiSymb, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate())";
      // The parameter order follows the insert column list, with Lp at @4 before the two marker
      // columns, unlike the lookups where Lp comes last. A null upr.Login would throw
      // NullReferenceException on its Length.
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        lp, System.Data.DbType.Int32, 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        upr.Login, System.Data.DbType.AnsiString, upr.Login.Length
                      };
      bazaL.PolBezW(sqlS, wart);
      // Returns true without inspecting the outcome, so the result carries no information about
      // whether the insert took effect.
      return true;
    }
    /// <summary>
    /// Both the set list and the where clause are filled from the same current fields, so the key
    /// columns are rewritten with their own values and the effective change is Oper set to
    /// upr.Login and DataCzas set to the server time.
    /// </summary>
    public bool Modyfikuj()
    {
      DostepBd bazaL = baza;
      string sqlS = "update FAFaktNagZnaczniki set RejestrFaktur=@0, NrFaktury=@1, RokSprzedazy=@2, MiesiacSprzedazy=@3, Lp=@4, ZnacznikiGrupa=@5, ZnacznikiSymb=@6, Oper=@7, DataCzas=GetDate() where RejestrFaktur=@8 and NrFaktury=@9 and RokSprzedazy=@10 and MiesiacSprzedazy=@11 and ZnacznikiGrupa=@12 and ZnacznikiSymb=@13 and Lp=@14";
      // Fifteen triples: @0 to @7 mirror the insert order, @8 to @14 repeat the key in
      // where-clause order with Lp last.
      object[] wart = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        lp, System.Data.DbType.Int32, 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        upr.Login, System.Data.DbType.AnsiString, upr.Login.Length,
                        rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        lp, System.Data.DbType.Int32, 4
                      };
      bazaL.PolBezW(sqlS, wart);
      return true;
    }
    /// <summary>
    /// Stamps the row with the current login and time and then deletes it, both inside one
    /// transaction, so the row carries the deleting operator when removed.
    /// </summary>
    public bool Usun()
    {
      baza.OtworzPolaczenie();
      // lok is true only when this call opened the transaction; only then does this method commit
      // or roll back and close the connection, otherwise both are left open after the call.
      bool lok = baza.OtworzTransakcje();
      oper = upr.Login;
      // These in-memory values are not what reaches the database: Modyfikuj writes upr.Login and
      // GetDate() itself.
      dataCzas = DateTime.Now;
      try
      {
        // The update must come before the delete, since afterwards no row would match its where
        // clause.
        Modyfikuj();
        DostepBd bazaL = baza;
        string sql = "delete from FAFaktNagZnaczniki where RejestrFaktur=@0 and NrFaktury=@1 and RokSprzedazy=@2 and MiesiacSprzedazy=@3 and ZnacznikiGrupa=@4 and ZnacznikiSymb=@5 and Lp=@6 ";
        object[] pars = { rejestrFaktur == null ? DBNull.Value : (object)rejestrFaktur, System.Data.DbType.AnsiString, (rejestrFaktur == null) ? 1 : rejestrFaktur.Length,
                        nrFaktury == null ? DBNull.Value : (object)nrFaktury, System.Data.DbType.Int32, (nrFaktury == null) ? 1 : 4,
                        rokSprzedazy == null ? DBNull.Value : (object)rokSprzedazy, System.Data.DbType.Int32, (rokSprzedazy == null) ? 1 : 4,
                        miesiacSprzedazy == null ? DBNull.Value : (object)miesiacSprzedazy, System.Data.DbType.Int32, (miesiacSprzedazy == null) ? 1 : 4,
                        znacznikiGrupa == null ? DBNull.Value : (object)znacznikiGrupa, System.Data.DbType.AnsiString, (znacznikiGrupa == null) ? 1 : znacznikiGrupa.Length,
                        znacznikiSymb == null ? DBNull.Value : (object)znacznikiSymb, System.Data.DbType.AnsiString, (znacznikiSymb == null) ? 1 : znacznikiSymb.Length,
                        lp, System.Data.DbType.Int32, 4
                     };
        bazaL.PolBezW(sql, pars);
        // Commits and closes only for a transaction this call opened; with lok false the work
        // stays pending in the outer transaction.
        if (lok)
        {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
        }
      }
      catch (Exception ex)
      {
        // Any failure in the update or the delete rolls both back when this call owns the
        // transaction, then the exception is thrown again to the caller.
        if (lok)
        {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
        }
        throw ex;
      }
      return true;
    }

    /// <summary>
    /// Converts one DataRow into an object; each field is read in its own try, so a missing column
    /// or an unparsable value leaves that field at its default instead of failing the whole row.
    /// </summary>
    public static FAFaktNagZnaczniki DataRow2FAFaktNagZnaczniki(DataRow dr)
    {

      try
      {
        FAFaktNagZnaczniki x = new FAFaktNagZnaczniki();
        // A DBNull string column becomes null rather than "", which later makes SzukajPozWDT throw
        // on that field's ToString.
        try { x.rejestrFaktur = dr.IsNull("RejestrFaktur") ? null : dr["RejestrFaktur"].ToString(); }
        catch { }
        try { x.nrFaktury = (dr.IsNull("NrFaktury") ? (int?)null : int.Parse(dr["NrFaktury"].ToString())); }
        catch { }
        try { x.rokSprzedazy = (dr.IsNull("RokSprzedazy") ? (int?)null : int.Parse(dr["RokSprzedazy"].ToString())); }
        catch { }
        try { x.miesiacSprzedazy = (dr.IsNull("MiesiacSprzedazy") ? (int?)null : int.Parse(dr["MiesiacSprzedazy"].ToString())); }
        catch { }
        // Unlike the nullable numbers, a DBNull Lp becomes 0 because lp is a plain int.
        try { x.lp = (dr.IsNull("Lp") ? 0 : int.Parse(dr["Lp"].ToString())); }
        catch { }
        try { x.znacznikiGrupa = dr.IsNull("ZnacznikiGrupa") ? null : dr["ZnacznikiGrupa"].ToString(); }
        catch { }
        try { x.znacznikiSymb = dr.IsNull("ZnacznikiSymb") ? null : dr["ZnacznikiSymb"].ToString(); }
        catch { }
        try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); }
        catch { }
        // The date goes through ToString and DateTime.Parse, so it depends on the current culture
        // round-tripping its own format; a failed parse leaves DateTime.MinValue.
        try { x.dataCzas = (dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString())); }
        catch { }

        return x;
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Linear scan of dt for the row whose seven key columns equal x's, comparing string forms;
    /// returns the row index, or -1 when x is null or nothing matches. dataCzas and oper are not
    /// compared.
    /// </summary>
    public static int SzukajPozWDT(FAFaktNagZnaczniki x , DataTable dt)
    {
      if (x != null)
      {
        int i = 0;
        // A null nullable int gives "" from ToString, as does DBNull, so null numbers match empty
        // cells; a null string field in x throws NullReferenceException here. Example: nrFaktury
        // 15 matches a cell holding 15, since both give "15".
        while ((i < dt.Rows.Count) && ((dt.Rows[i]["RejestrFaktur"].ToString() != x.rejestrFaktur.ToString())
                                      || (dt.Rows[i]["NrFaktury"].ToString() != x.nrFaktury.ToString())
                                      || (dt.Rows[i]["RokSprzedazy"].ToString() != x.rokSprzedazy.ToString())
                                      || (dt.Rows[i]["MiesiacSprzedazy"].ToString() != x.miesiacSprzedazy.ToString())
                                      || (dt.Rows[i]["ZnacznikiGrupa"].ToString() != x.znacznikiGrupa.ToString())
                                      || (dt.Rows[i]["ZnacznikiSymb"].ToString() != x.znacznikiSymb.ToString())
                                      || (dt.Rows[i]["Lp"].ToString() != x.lp.ToString())
                                      ))
        {
          i++;
        }
        // The loop only stops early on a match, so i equal to the row count means none was found.
        if (i != dt.Rows.Count)
        {
          return i;
        }
        else
        {
          return -1;
        }
      }
      else
      {
        return -1;
      }
    }

    /// <summary>
    /// Returns the first row whose named column, as a string, equals wartKolumny, converted to an
    /// object; DBNull cells compare as "". An unknown column name or a null dt is caught and gives
    /// null, same as no match.
    /// </summary>
    public static FAFaktNagZnaczniki SzukajPozWDTPoKolumnie(string nazwaKolumny , string wartKolumny , DataTable dt)
    {
      try
      {
        int i = 0;
        // The comparison is ordinal and case-sensitive, so "ab" does not match "AB".
        while ((i < dt.Rows.Count) && (dt.Rows[i][nazwaKolumny].ToString() != wartKolumny))
        {
          i++;
        }
        if (i == dt.Rows.Count)
        {
          return null;
        }
        else
        {
          return DataRow2FAFaktNagZnaczniki(dt.Rows[i]);
        }
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// The four IKlasaDziedzinowa members return fixed defaults: no object, false, and empty
    /// strings, whatever key is passed.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
    {
      return null;
    }
    public bool I_SprawdzPoprawnosc(string klucz)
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

    /// <summary>
    /// Returns all markers of one invoice with Lp above 0, ordered by Lp then group; rows made with
    /// the eight-argument constructor have Lp 0 and are left out.
    /// </summary>
    public static DataTable DajWszystkoDlaFaktury(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, int pNrFaktury)
    {
      // Strings here are typed DbType.String with their length, ints DbType.Int32 with size 32; a
      // null pRejestrFaktur throws on Length before the query runs.
      return baza.PolDajDT_DA(@"select * from FAFaktNagZnaczniki where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and 
                                                                      NrFaktury=@3 and Lp>0 order by Lp, ZnacznikiGrupa", 
                                                                      new object[] { pRejestrFaktur, System.Data.DbType.String, pRejestrFaktur.Length,
                                                                                     pRokSprzedazy, System.Data.DbType.Int32, 32,
                                                                                     pMiesiacSprzedazy, System.Data.DbType.Int32, 32, 
                                                                                     pNrFaktury, System.Data.DbType.Int32, 32});
    }
    /// <summary>
    /// Returns the markers of one invoice position, matching Lp exactly, so Lp 0 rows are found
    /// here; the row order is not fixed.
    /// </summary>
    public static DataTable DajWszystkoDlaFakturyPozycji(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, int pNrFaktury, int pLp)
    {
      return baza.PolDajDT_DA(@"select * from FAFaktNagZnaczniki where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and 
                                                                      NrFaktury=@3 and Lp=@4", 
                                                          new object[] { pRejestrFaktur, System.Data.DbType.String, pRejestrFaktur.Length,
                                                                         pRokSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pMiesiacSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pNrFaktury, System.Data.DbType.Int32, 32,
                                                                         pLp, System.Data.DbType.Int32, 32 });
    }
    /// <summary>
    /// Like DajWszystkoDlaFaktury but limited to one marker group, ordered by Lp; a null
    /// pZnacznikiGrupa throws on its Length.
    /// </summary>
    public static DataTable DajWszystkoDlaFakturyGrupy(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, int pNrFaktury, string pZnacznikiGrupa)
    {
      return baza.PolDajDT_DA(@"select * from FAFaktNagZnaczniki where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and 
                                                                      NrFaktury=@3 and Lp>0 and ZnacznikiGrupa=@4 order by Lp", 
                                                          new object[] { pRejestrFaktur, System.Data.DbType.String, pRejestrFaktur.Length,
                                                                         pRokSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pMiesiacSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pNrFaktury, System.Data.DbType.Int32, 32,
                                                                         pZnacznikiGrupa, System.Data.DbType.String, pZnacznikiGrupa.Length });
    }
    /// <summary>
    /// Returns the markers of one position within one group, matching Lp exactly, so Lp 0 is
    /// allowed; no order is imposed on the rows.
    /// </summary>
    public static DataTable DajWszystkoDlaFakturyPozycjiGrupy(string pRejestrFaktur, int pRokSprzedazy, int pMiesiacSprzedazy, int pNrFaktury, int pLp, string pZnacznikiGrupa)
    {
      return baza.PolDajDT_DA(@"select * from FAFaktNagZnaczniki where RejestrFaktur=@0 and RokSprzedazy=@1 and MiesiacSprzedazy=@2 and 
                                                                      NrFaktury=@3 and Lp=@4 and ZnacznikiGrupa=@5", 
                                                          new object[] { pRejestrFaktur, System.Data.DbType.String, pRejestrFaktur.Length,
                                                                         pRokSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pMiesiacSprzedazy, System.Data.DbType.Int32, 32,
                                                                         pNrFaktury, System.Data.DbType.Int32, 32,
                                                                         pLp, System.Data.DbType.Int32, 32,
                                                                         pZnacznikiGrupa, System.Data.DbType.String, pZnacznikiGrupa.Length });
    }
  }
}
