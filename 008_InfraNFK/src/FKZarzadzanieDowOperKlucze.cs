/*
 * Maps rows of the FKZarzadzanieDowOperKlucze table, keyed by period, defining operator, action
 * symbol and register symbol, to objects and DataSets. It also provides queries that join these
 * rows with FKRejestry to list the registers assigned to an operator. All database work goes
 * through the static baza connection, and audit columns are filled from the static upr login, so
 * SetBaza and SetUprawnienia must be called before any other member. Each SQL call passes its
 * parameters as value, DbType and size triples in @0, @1… order, with null sent as DBNull.Value
 * and size 1. Usun and UsunStarePozycje open their own transaction and end it only when they were
 * the ones that opened it.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
  /// <summary>
  /// One row of FKZarzadzanieDowOperKlucze; okresO, operDef, symbolAkcji and syRejestru together
  /// form the key used by every lookup, update and delete.
  /// </summary>
  [InitDb,InitUpr,DbVersion(1,41)]
  public class FKZarzadzanieDowOperKlucze : IKlasaDziedzinowa
  {
    /// <summary>
    /// The four fields from here to syRejestru are the composite key; okresO is sent as Int16 with
    /// size 2.
    /// </summary>
    public Nullable<int> okresO;
    public string operDef;
    public string symbolAkcji;
    public string syRejestru;
    /// <summary>
    /// Audit fields; Dopisz ignores all four and writes the current login and the server time
    /// instead.
    /// </summary>
    public string operZaloz;
    public Nullable<DateTime> dataCzasZaloz;
    public string oper;
    public Nullable<DateTime> dataCzas;

    /// <summary>
    /// Static and shared by all instances; left unset, every database method fails with a null
    /// reference.
    /// </summary>
    static DostepBd baza;
    static Uprawnienia upr;

    public static void SetBaza(DostepBd baza1) {baza = baza1;}
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1;}

    /// <summary>
    /// Only copies the values; nothing is read or written in the database until Dopisz, Modyfikuj
    /// or Usun is called.
    /// </summary>
    public FKZarzadzanieDowOperKlucze(Nullable<int> okresO, string operDef, string symbolAkcji, string syRejestru, string operZaloz, Nullable<DateTime> dataCzasZaloz, string oper, Nullable<DateTime> dataCzas)
    {
      this.okresO = okresO;
      this.operDef = operDef;
      this.symbolAkcji = symbolAkcji;
      this.syRejestru = syRejestru;
      this.operZaloz = operZaloz;
      this.dataCzasZaloz = dataCzasZaloz;
      this.oper = oper;
      this.dataCzas = dataCzas;
    }

    /// <summary>
    /// Used by DataRow2FKZarzadzanieDowOperKlucze, which then fills the fields one by one.
    /// </summary>
    public FKZarzadzanieDowOperKlucze()
    {
    }

    /// <summary>
    /// Loads every row into the table named FKZarzadzanieDowOperKlucze in ds and sets the four key
    /// columns as its primary key, so callers can use Rows.Find on the composite key.
    /// </summary>
    public static DataSet DajWszystko(DataSet ds)
    {
      baza.PolDajDS_DA("select okresO, operDef, symbolAkcji, syRejestru, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOperKlucze",
        "FKZarzadzanieDowOperKlucze", ds);
      ds.Tables["FKZarzadzanieDowOperKlucze"].PrimaryKey = new DataColumn[] { ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OkresO"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OperDef"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SymbolAkcji"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SyRejestru"] };
      return ds;
    }

    /// <summary>
    /// Returns the first matching row as an object, or null when no row matches.
    /// </summary>
    public static FKZarzadzanieDowOperKlucze DajObiekt(Nullable<int> okresO, string operDef, string symbolAkcji, string syRejestru)
    {
      DataTable dt = baza.PolDajDT_DA("select okresO, operDef, symbolAkcji, syRejestru, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOperKlucze where OkresO=@0 AND OperDef=@1 AND SymbolAkcji=@2 AND SyRejestru=@3",
        okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length);
      FKZarzadzanieDowOperKlucze rt = null;
      if (dt.Rows.Count > 0) rt = DataRow2FKZarzadzanieDowOperKlucze(dt.Rows[0]);
      return rt;
    }

    /// <summary>
    /// True when at least one row has this exact key; a null key part is sent as DBNull, and "="
    /// never matches NULL in SQL, so it counts zero rows.
    /// </summary>
    public static bool CzyIstnieje(Nullable<int> okresO, string operDef, string symbolAkcji, string syRejestru)
    {
      return baza.PolDajInt("select count(*) from FKZarzadzanieDowOperKlucze where OkresO=@0 AND OperDef=@1 AND SymbolAkcji=@2 AND SyRejestru=@3",
        okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length) > 0;
    }

    /// <summary>
    /// Inserts with OperZaloz and Oper both set to upr.Login and both timestamps taken from the
    /// server's GetDate(), so the creation and last-change audit data start equal; always returns
    /// true, and errors surface only as exceptions from PolBezW.
    /// </summary>
    public Boolean Dopisz()
    {
      baza.PolBezW("insert into FKZarzadzanieDowOperKlucze"+
                     "(OkresO, OperDef, SymbolAkcji, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas) values " +
                     "(@0, @1, @2, @3, @4, GetDate(), @5, GetDate())",
         okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length,
         upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length
                   );
      return true;
    }

    public Boolean Modyfikuj()
    {
      baza.PolBezW("update FKZarzadzanieDowOperKlucze set OkresO=@0, OperDef=@1, SymbolAkcji=@2, SyRejestru=@3, OperZaloz=@4, DataCzasZaloz=@5, Oper=@6, DataCzas=GetDate() where OkresO=@7 and OperDef=@8 and SymbolAkcji=@9 and SyRejestru=@10",
      okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length,
      operZaloz == null ? DBNull.Value : (object)operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, dataCzasZaloz == null ? DBNull.Value : (object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz == null ? 1 : 4,
      upr.Login, DbType.AnsiString, upr.Login.Length,
      okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length
                   );
      return true;
    }

    /// <summary>
    /// Stamps the row with the deleting login through Modyfikuj and then deletes it, both inside
    /// one transaction, so either both statements take effect or neither does.
    /// </summary>
    public Boolean Usun()
    {
      baza.OtworzPolaczenie();
      bool czyBylaTran = baza.OtworzTransakcje();
      oper = upr.Login;
      dataCzas = DateTime.Now;
      try
      {
        Modyfikuj();
        baza.PolBezW("delete from FKZarzadzanieDowOperKlucze where OkresO=@0 and OperDef=@1 and SymbolAkcji=@2 and SyRejestru=@3 ",
        okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, symbolAkcji == null ? DBNull.Value : (object)symbolAkcji, DbType.AnsiString, symbolAkcji == null ? 1 : symbolAkcji.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length
                     );
        // Commits and closes only when OtworzTransakcje reported opening the transaction here;
        // otherwise the caller's transaction and connection stay open for the caller to finish.
        if (czyBylaTran)
        {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
        }
      }
      catch (Exception e)
      {
        // Rolls back only a transaction opened here, then rethrows so the caller still sees the
        // failure.
        if (czyBylaTran)
        {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
        }
        throw e;
      }
      return true;
    }

    /// <summary>
    /// Each field is read in its own try block, so a missing column or an unparsable value leaves
    /// only that field at its default. For example, a DBNull OkresO gives "" from ToString,
    /// int.Parse("") throws, and okresO stays null. String fields get "" rather than null for
    /// DBNull values.
    /// </summary>
    public static FKZarzadzanieDowOperKlucze DataRow2FKZarzadzanieDowOperKlucze(DataRow dr)
    {
      try
      {
        FKZarzadzanieDowOperKlucze rt = new FKZarzadzanieDowOperKlucze();
        try { rt.okresO = int.Parse(dr["OkresO"].ToString()); }
        catch { }
        try { rt.operDef = dr["OperDef"].ToString(); }
        catch { }
        try { rt.symbolAkcji = dr["SymbolAkcji"].ToString(); }
        catch { }
        try { rt.syRejestru = dr["SyRejestru"].ToString(); }
        catch { }
        try { rt.operZaloz = dr["OperZaloz"].ToString(); }
        catch { }
        try { rt.dataCzasZaloz = DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
        catch { }
        try { rt.oper = dr["Oper"].ToString(); }
        catch { }
        try { rt.dataCzas = DateTime.Parse(dr["DataCzas"].ToString()); }
        catch { }
        return rt;
      }
      catch
      {
        // Reached only if something outside the per-field blocks throws.
        return null;
      }
    }

    // Wyszukiwanie pozycji w DataTable
    public static int SzukajPozWDT(FKZarzadzanieDowOperKlucze x, DataTable dt)
    {
      // Linear scan that compares the text form of the four key columns; returns the first
      // matching row index, or -1 for a null x or no match. A null okresO gives "", which equals
      // the text of a DBNull cell, so such rows can match.
      if (x != null)
      {
        int p;
        for (p = 0; p < dt.Rows.Count && ( dt.Rows[p]["OkresO"].ToString() != x.okresO.ToString()
                                           || dt.Rows[p]["OperDef"].ToString() != x.operDef.ToString()
                                           || dt.Rows[p]["SymbolAkcji"].ToString() != x.symbolAkcji.ToString()
                                           || dt.Rows[p]["SyRejestru"].ToString() != x.syRejestru.ToString()
                                         ); p++) ;
        if (p != dt.Rows.Count)
          return p;
        else
          return -1;
      }
      else
        return -1;
    }

    /// <summary>
    /// Finds the first row whose column text equals wartKolumny and converts it; an unknown column
    /// name or any other exception gives null, the same as no match.
    /// </summary>
    public static FKZarzadzanieDowOperKlucze SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
    {
      try
      {
        int p;
        for (p = 0; p < dt.Rows.Count && dt.Rows[p][nazwaKolumny].ToString() != wartKolumny; p++) ;
        if (p == dt.Rows.Count)
          return null;
        else
          return FKZarzadzanieDowOperKlucze.DataRow2FKZarzadzanieDowOperKlucze(dt.Rows[p]);
      }
      catch { return null; }
    }

    /// <summary>
    /// The IKlasaDziedzinowa members return fixed values and read no data.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }

    public Boolean I_SprawdzPoprawnosc(string klucz) { return false; }

    public string I_PobierzOpis(string klucz) { return ""; }

    public string I_DajKlucz() { return ""; }

    /// <summary>
    /// Same check as CzyIstnieje but ignores symbolAkcji, so it is true if the operator has this
    /// register under any action symbol.
    /// </summary>
    public static bool CzyIstniejeRejestr(Nullable<int> okresO, string operDef, string syRejestru)
    {
      return baza.PolDajInt("select count(*) from FKZarzadzanieDowOperKlucze where OkresO=@0 AND OperDef=@1 AND SyRejestru=@2",
        okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operDef == null ? DBNull.Value : (object)operDef, DbType.AnsiString, operDef == null ? 1 : operDef.Length, syRejestru == null ? DBNull.Value : (object)syRejestru, DbType.AnsiString, syRejestru == null ? 1 : syRejestru.Length) > 0;
    }
    /// <summary>
    /// Same as the parameterless overload but restricted to one period; here the period is sent as
    /// Int32 with size 4.
    /// </summary>
    public static DataSet DajWszystko(int okres, DataSet ds)
    {
      baza.PolDajDS_DA("select okresO, operDef, symbolAkcji, syRejestru, operZaloz, dataCzasZaloz, oper, dataCzas from FKZarzadzanieDowOperKlucze where OkresO=@0",
        "FKZarzadzanieDowOperKlucze", ds, okres, DbType.Int32, 4);
      ds.Tables["FKZarzadzanieDowOperKlucze"].PrimaryKey = new DataColumn[] { ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OkresO"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OperDef"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SymbolAkcji"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SyRejestru"] };
      return ds;
    }

    /// <summary>
    /// Removes every row whose OperDef is not a login in upr.uzytkownicy, first stamping those rows
    /// with the current login and time. Failures are rolled back (when the transaction was opened
    /// here) and shown in an error dialog instead of being rethrown, so callers cannot detect them
    /// from the return.
    /// </summary>
    public static void UsunStarePozycje()
    {
      baza.OtworzPolaczenie();
      bool czyBylaTran = baza.OtworzTransakcje();
      string opers = "";
      // Builds the quoted, comma-separated IN list with apostrophes doubled; logins ab and o'k
      // give 'ab', 'o''k'.
      foreach (DataRow dr in upr.uzytkownicy.Rows)
      {
        if (opers != "")
          opers += ", ";
        opers += "'" + dr["Login"].ToString().Replace("'", "''") + "'";
      }
      try
      {
        // The update runs before the delete so the removed rows carry the login and time of the
        // removal.
        baza.PolBezW("update FKZarzadzanieDowOperKlucze set Oper=@0, DataCzas=GetDate() where OperDef not in (" + opers + ")",
                       upr.Login, DbType.String, upr.Login.Length);
        baza.PolBezW("delete from FKZarzadzanieDowOperKlucze where OperDef not in (" + opers + ")");        
        if (czyBylaTran)
        {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie();
        }
      }
      catch
      {
        if (czyBylaTran)
        {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie();
        }
        OknaDialogowe.ErrorSzablon("Aktualizacja rejestrów indywidualnych operatora nie powiodła się");
      }
    }
    /// <summary>
    /// operatorzy is inserted verbatim into the IN clause, so it must already be a quoted,
    /// comma-separated list like the one UsunStarePozycje builds. The join to FKRejestry adds the
    /// register kind and name, and rows without a matching register for the same period are
    /// dropped.
    /// </summary>
    public static DataSet DajWszystkoFrmFKZarzadzanieDowOperKlucze(DataSet ds, string operatorzy, XOkresy okres)
    {
      baza.PolDajDS_DA("select o.okresO, o.operDef, o.symbolAkcji, r.rdRejestru, o.syRejestru, r.NzRejestru, o.operZaloz, o.dataCzasZaloz, o.oper, o.dataCzas from FKZarzadzanieDowOperKlucze o, FKRejestry r " +
                       "where o.SyRejestru=r.SyRejestru and o.OkresO=r.OkresO and o.OkresO=@0 and o.OperDef in (" + operatorzy + ")",
        "FKZarzadzanieDowOperKlucze", ds, okres.okresO, DbType.Int16, 2);
      ds.Tables["FKZarzadzanieDowOperKlucze"].PrimaryKey = new DataColumn[] { ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OkresO"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["OperDef"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SymbolAkcji"], ds.Tables["FKZarzadzanieDowOperKlucze"].Columns["SyRejestru"] };
      return ds;
    }
    /// <summary>
    /// Lists, into table FKRejestrySelected, the registers assigned to one operator in one period
    /// under the fixed action symbol; NzRejestru is returned as symbol plus " - " plus name, for
    /// example "A1 - Name".
    /// </summary>
    public static DataSet DajWszystkoFrmFKZarzadzanieDowOperKluczeModify(DataSet ds, string oper, XOkresy okres)
    {
      baza.PolDajDS_DA("select r.RdRejestru, k.SyRejestru, K.SyRejestru + ' - ' + r.NzRejestru as NzRejestru from FKZarzadzanieDowOperKlucze k, FKRejestry r " +
                       "where k.OkresO=@0 and k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru and k.OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)'",
        "FKRejestrySelected", ds, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length);
      return ds;
    }
    /// <summary>
    /// Runs the same update-then-delete pair as UsunStarePozycje for one operator, period and the
    /// fixed action symbol, but opens no transaction, so grouping the two statements is left to the
    /// caller.
    /// </summary>
    public static void UsunStareWpisyFrmFKZarzadzanieDowOperKluczeModify(string oper, XOkresy okres)
    {
      baza.PolBezW("update FKZarzadzanieDowOperKlucze set Oper=@0, DataCzas=GetDate() where OkresO=@1 and OperDef=@2 and SymbolAkcji='20ZDOW(WPRD)'",
                       upr.Login, DbType.String, upr.Login.Length, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length);
      baza.PolBezW("delete from FKZarzadzanieDowOperKlucze where OkresO=@0 and OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)'",
                       okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length);
    }
    /// <summary>
    /// Fills table FKRejestryCntrl with the operator's registers for the period, including the VAT
    /// and journal-kind columns from FKRejestry.
    /// </summary>
    public static DataSet DajWszystkoFUNRejestryOperatora(DataSet ds, string oper, XOkresy okres)
    {
      baza.PolDajDS_DA("select k.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, k.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru, r.RdRejestru, r.CzyDokVat, r.JakieDokVat, r.RdDziennika from FKZarzadzanieDowOperKlucze k, FKRejestry r " +
                       "where k.OkresO=@0 and k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru and k.OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)'",
        "FKRejestryCntrl", ds, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length);
      return ds;
    }
    /// <summary>
    /// The first SELECT gives the operator's registers other than syRejestru; the UNION adds
    /// syRejestru straight from FKRejestry, so the register being edited is always in the list even
    /// when it is not assigned to the operator.
    /// </summary>
    public static DataSet DajWszystkoFUNRejestryOperatoraPlusModyfikowany(DataSet ds, string oper, string syRejestru, XOkresy okres)
    {
      baza.PolDajDS_DA("select r.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, r.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru, r.RdRejestru " +
                       "from FKZarzadzanieDowOperKlucze k, FKRejestry r " +
                       "where r.OkresO=@0 and k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru and k.OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)' AND r.SyRejestru<>@2 " +
                       "UNION " +
                       "select r.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, r.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru, r.RdRejestru " +
                       "from FKRejestry r " +
                       "where r.OkresO=@3 and r.SyRejestru=@4",
        "FKRejestryCntrl", ds, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length, syRejestru, DbType.String, syRejestru.Length, okres.okresO, DbType.Int16, 2, syRejestru, DbType.String, syRejestru.Length);
      return ds;
    }
    /// <summary>
    /// rdDziennika is appended right after IN without added brackets, so the caller must pass a
    /// complete parenthesised list such as "(1, 2)".
    /// </summary>
    public static DataSet DajWszystkoFUNRejestryOperatora(DataSet ds, string oper, string rdDziennika, XOkresy okres)
    {
      baza.PolDajDS_DA("select k.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, k.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru from FKZarzadzanieDowOperKlucze k, FKRejestry r " +
                       "where r.RdDziennika IN " + rdDziennika + " AND k.OkresO=@0 and k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru and k.OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)'",
        "FKRejestryCntrl", ds, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length);      
      return ds;
    }
    /// <summary>
    /// Combines the journal-kind filter of the previous overload with the union that always adds
    /// syRejestru. The filter applies only to the first SELECT, so syRejestru is listed even if its
    /// journal kind is not in rdDziennika.
    /// </summary>
    public static DataSet DajWszystkoFUNRejestryOperatoraPlusModyfikowany(DataSet ds, string oper, string rdDziennika, string syRejestru, XOkresy okres)
    {
      baza.PolDajDS_DA("select r.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, r.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru from FKZarzadzanieDowOperKlucze k, FKRejestry r " +
                       "where r.RdDziennika IN " + rdDziennika + " AND r.OkresO=@0 and k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru and k.OperDef=@1 and SymbolAkcji='20ZDOW(WPRD)' AND r.SyRejestru<>@2 " +
                       "UNION " +
                       "select r.SyRejestru as SyRejestru, r.NzRejestru as NzRejestru, r.SyRejestru + ' - ' + r.NzRejestru as SyNzRejestru from FKRejestry r " +
                       "where r.OkresO=@3 and r.SyRejestru=@4",
        "FKRejestryCntrl", ds, okres.okresO, DbType.Int16, 2, oper, DbType.String, oper.Length, syRejestru, DbType.String, syRejestru.Length, okres.okresO, DbType.Int16, 2, syRejestru, DbType.String, syRejestru.Length);
      return ds;
    }
  }
}
