/*
 * Maps rows of the FKVatWzorceSzablonyUzgadnianie table to objects and back through a static
 * DostepBd that SetBaza must supply before any database method runs; Dopisz, Modyfikuj and Usun
 * also read the login from the Uprawnienia set by SetUprawnienia. A row is identified by five
 * columns (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd), which every single-row lookup,
 * update and delete filters on. Writes stamp the current login and the server clock. Rows read
 * back pass through DataRow2FKVatWzorceSzablonyUzgadnianie. Extra queries join FKVatFunkcje, and
 * for the period query also XTabVat, to load rows for a period and operator or for one template,
 * and UsunDlaWzorca deletes a whole template.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Infra.Formy;
using Infra.Standardy;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
[InitDb]
[InitUpr]
  public class FKVatWzorceSzablonyUzgadnianie : IKlasaDziedzinowa
  {
    /// <summary>
    /// Maps to the PozVat column; unlike the fields below it has no initializer, so a new object
    /// starts with null here.
    /// </summary>
    public string pozVat;

    /// <summary>
    /// Static, so every instance and every static method shares the one connection object set
    /// through SetBaza.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    #region Properties
    /// <summary>
    /// Initializers apply only to objects built with the empty constructor; the row mapper replaces
    /// them with null where the database value is NULL.
    /// </summary>
    public int?	okresO = 0;
    public string	operat = "";
    public string	wzrVatSymb = "";
    public string	wzrVatRodz = "";
    public int? nrKolWyd = 0;
    public int? nrFunkcji = 0;
    public string operZaloz = "";
    /// <summary>
    /// Dopisz ignores this value and uses GetDate(), while Modyfikuj writes it back as stored, so
    /// an updated row keeps whatever creation time the object carries.
    /// </summary>
    public DateTime?	dataCzasZaloz = DateTime.MinValue;
    public string oper = "";
    public DateTime?	dataCzas = DateTime.MinValue;
    #endregion

    #region Constructors
    public FKVatWzorceSzablonyUzgadnianie(int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd, int? nrFunkcji, string pozVat, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas) {
      this.okresO = okresO; this.operat = operat; this.wzrVatSymb = wzrVatSymb; this.wzrVatRodz = wzrVatRodz; this.nrKolWyd = nrKolWyd; this.nrFunkcji = nrFunkcji; this.pozVat = pozVat; this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
    }

    public FKVatWzorceSzablonyUzgadnianie() {
    }

    #endregion

    #region Static functions
    /// <summary>
    /// Fills the table named FKVatWzorceSzablonyUzgadnianie in ds with every row, then sets the
    /// five key columns as the primary key so callers can use Rows.Find with those values.
    /// </summary>
    public static DataSet DajWszystko(DataSet ds) {
      FKVatWzorceSzablonyUzgadnianie.baza.PolDajDS_DA(
        "select " +
        "okresO, " +
        "operat, " +
        "wzrVatSymb, " +
        "wzrVatRodz, " +
        "nrKolWyd, " +
        "nrFunkcji, " +
        "pozVat, " +
        "operZaloz, " +
        "dataCzasZaloz, " +
        "oper, " +
        "dataCzas" +
        " from FKVatWzorceSzablonyUzgadnianie",
        "FKVatWzorceSzablonyUzgadnianie", ds);
      // Column names are looked up in a different case than in the select; DataColumnCollection
      // falls back to a case-insensitive match when there is no exact one.
      ds.Tables["FKVatWzorceSzablonyUzgadnianie"].PrimaryKey = new DataColumn[] {
      ds.Tables["FKVatWzorceSzablonyUzgadnianie"].Columns["OkresO"], ds.Tables["FKVatWzorceSzablonyUzgadnianie"].Columns["Operat"], ds.Tables["FKVatWzorceSzablonyUzgadnianie"].Columns["WzrVatSymb"], ds.Tables["FKVatWzorceSzablonyUzgadnianie"].Columns["WzrVatRodz"], ds.Tables["FKVatWzorceSzablonyUzgadnianie"].Columns["NrKolWyd"] };
      return ds;
    }

    /// <summary>
    /// Arguments after the SQL come in triples of value, DbType and size: a null value becomes
    /// DBNull with size 1, ints go as Int16 with size 2 and strings use their length. Only the
    /// first matching row is turned into an object; with no match the result is null.
    /// </summary>
    public static FKVatWzorceSzablonyUzgadnianie DajObiekt(int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd) {
      DataTable dt;
      dt = FKVatWzorceSzablonyUzgadnianie.baza.PolDajDT_DA(
          "select " +
          "okresO, " +
          "operat, " +
          "wzrVatSymb, " +
          "wzrVatRodz, " +
          "nrKolWyd, " +
          "nrFunkcji, " +
          "pozVat, " +
          "operZaloz, " +
          "dataCzasZaloz, " +
          "oper, " +
          "dataCzas" +
        " from FKVatWzorceSzablonyUzgadnianie where " +
        "OkresO=@0" +
        " AND " +
        "Operat=@1" +
        " AND " +
        "WzrVatSymb=@2" +
        " AND " +
        "WzrVatRodz=@3" +
        " AND " +
        "NrKolWyd=@4",
        (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2);
      FKVatWzorceSzablonyUzgadnianie ret = null;
      if (dt.Rows.Count > 0) {
        ret = DataRow2FKVatWzorceSzablonyUzgadnianie(dt.Rows[0]);
      }
      return ret;
    }

    /// <summary>
    /// Counts matching rows with the same five-key filter as DajObiekt and reports true for a count
    /// of one or more.
    /// </summary>
    public static bool CzyIstnieje(int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd) {
      return FKVatWzorceSzablonyUzgadnianie.baza.PolDajInt(
        "select count(*) from FKVatWzorceSzablonyUzgadnianie where " +
        "OkresO=@0" +
        " AND " +
        "Operat=@1" +
        " AND " +
        "WzrVatSymb=@2" +
        " AND " +
        "WzrVatRodz=@3" +
        " AND " +
        "NrKolWyd=@4",
        (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2) > 0;
    }
    #endregion

    #region IKlasaDziedzinowa Members
    public bool Dopisz() {
      FKVatWzorceSzablonyUzgadnianie.baza.PolBezW(
        "insert into FKVatWzorceSzablonyUzgadnianie(" +
        "OkresO" +
        ", " +
        "Operat" +
        ", " +
        "WzrVatSymb" +
        ", " +
        "WzrVatRodz" +
        ", " +
        "NrKolWyd" +
        ", " +
        "NrFunkcji" +
        ", " +
        "PozVat" +
        ", " +
        "OperZaloz" +
        ", " +
        "DataCzasZaloz" +
        ", " +
        "Oper" +
        ", " +
        "DataCzas" +
        ") values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())",
         (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2, (object)nrFunkcji ?? DBNull.Value, DbType.Int16, nrFunkcji == null ? 1 : 2, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
      return true;
    }

    public bool Modyfikuj() {
      FKVatWzorceSzablonyUzgadnianie.baza.PolBezW(
        "update FKVatWzorceSzablonyUzgadnianie set " +
        "OkresO=@0" +
        ", " +
        "Operat=@1" +
        ", " +
        "WzrVatSymb=@2" +
        ", " +
        "WzrVatRodz=@3" +
        ", " +
        "NrKolWyd=@4" +
        ", " +
        "NrFunkcji=@5" +
        ", " +
        "PozVat=@6" +
        ", " +
        "OperZaloz=@7" +
        ", " +
        "DataCzasZaloz=@8" +
        ", " +
        "Oper=@9" +
        ", " +
        "DataCzas=GetDate()" +
        " where " +
        "OkresO=@10" +
        " and " +
        "Operat=@11" +
        " and " +
        "WzrVatSymb=@12" +
        " and " +
        "WzrVatRodz=@13" +
        " and " +
        "NrKolWyd=@14",
        (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2, (object)nrFunkcji ?? DBNull.Value, DbType.Int16, nrFunkcji == null ? 1 : 2, (object)pozVat ?? DBNull.Value, DbType.AnsiString, pozVat == null ? 1 : pozVat.Length, (object)operZaloz ?? DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, (object)dataCzasZaloz ?? DBNull.Value, DbType.DateTime, dataCzasZaloz == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2);
      return true;
    }

    public bool Usun() {
      // Opens the connection and a transaction only when none is already open; trans is true
      // only if this call opened it, so only then is it committed or rolled back here, and an
      // outer caller's transaction is left to that caller.
      baza.OtworzPolaczenie();
      bool trans = baza.OtworzTransakcje();
      // These two assignments only update the object; the row itself gets the login and server
      // time from the update that Modyfikuj runs next.
      oper = upr.Login;
      dataCzas = DateTime.Now;
      try {
        // Running the update first stamps the row with the deleting user and time just before the
        // delete; when this call opened the transaction, both statements commit or roll back
        // together.
        Modyfikuj();
        FKVatWzorceSzablonyUzgadnianie.baza.PolBezW(
        "delete from FKVatWzorceSzablonyUzgadnianie where " +
        "OkresO=@0" +
        " and " +
        "Operat=@1" +
        " and " +
        "WzrVatSymb=@2" +
        " and " +
        "WzrVatRodz=@3" +
        " and " +
        "NrKolWyd=@4 ",
        (object)okresO ?? DBNull.Value, DbType.Int16, okresO == null ? 1 : 2, (object)operat ?? DBNull.Value, DbType.AnsiString, operat == null ? 1 : operat.Length, (object)wzrVatSymb ?? DBNull.Value, DbType.AnsiString, wzrVatSymb == null ? 1 : wzrVatSymb.Length, (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length, (object)nrKolWyd ?? DBNull.Value, DbType.Int16, nrKolWyd == null ? 1 : 2);
        if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
      }
      catch (Exception v) {
        // Rolls back only a transaction this call opened, then rethrows so the caller still sees
        // the failure.
        if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
        throw v;
      }
      return true;
    }

    /// <summary>
    /// Each column is read inside its own try, so a missing column or an unparsable value leaves
    /// that field at its initializer value instead of null. For example, a row from a query without
    /// NrFunkcji makes dr.IsNull throw, and nrFunkcji stays 0. Numbers and dates go through
    /// ToString and then int.Parse or DateTime.Parse.
    /// </summary>
    public static FKVatWzorceSzablonyUzgadnianie DataRow2FKVatWzorceSzablonyUzgadnianie(DataRow dr) {
      try {
        FKVatWzorceSzablonyUzgadnianie x = new FKVatWzorceSzablonyUzgadnianie();
        try { x.okresO = !dr.IsNull("OkresO") ? int.Parse(dr["OkresO"].ToString()) : (int?)null; } catch { }
        try { x.operat = !dr.IsNull("Operat") ? dr["Operat"].ToString() : null; } catch { }
        try { x.wzrVatSymb = !dr.IsNull("WzrVatSymb") ? dr["WzrVatSymb"].ToString() : null; } catch { }
        try { x.wzrVatRodz = !dr.IsNull("WzrVatRodz") ? dr["WzrVatRodz"].ToString() : null; } catch { }
        try { x.nrKolWyd = !dr.IsNull("NrKolWyd") ? int.Parse(dr["NrKolWyd"].ToString()) : (int?)null; } catch { }
        try { x.nrFunkcji = !dr.IsNull("NrFunkcji") ? int.Parse(dr["NrFunkcji"].ToString()) : (int?)null; } catch { }
        try { x.pozVat = !dr.IsNull("PozVat") ? dr["PozVat"].ToString() : null; } catch { }
        try { x.operZaloz = !dr.IsNull("OperZaloz") ? dr["OperZaloz"].ToString() : null; } catch { }
        try { x.dataCzasZaloz = !dr.IsNull("DataCzasZaloz") ? DateTime.Parse(dr["DataCzasZaloz"].ToString()) : (DateTime?)null; } catch { }
        try { x.oper = !dr.IsNull("Oper") ? dr["Oper"].ToString() : null; } catch { }
        try { x.dataCzas = !dr.IsNull("DataCzas") ? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null; } catch { }
        return x;
      }
      catch {
        return null;
      }
    }
    /// <summary>
    /// Scans the rows in order, comparing the string forms of the five key columns with the
    /// object's keys, and returns the first matching index or -1. A null okresO gives "", which
    /// matches a DBNull cell because that cell also prints as "".
    /// </summary>
    public static int SzukajPozWDT(FKVatWzorceSzablonyUzgadnianie x, DataTable dt) {
      if (x == null) return -1;
      int i = 0; while (i < dt.Rows.Count &&
       ( dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString()
      || dt.Rows[i]["Operat"].ToString() != x.operat.ToString()
      || dt.Rows[i]["WzrVatSymb"].ToString() != x.wzrVatSymb.ToString()
      || dt.Rows[i]["WzrVatRodz"].ToString() != x.wzrVatRodz.ToString()
      || dt.Rows[i]["NrKolWyd"].ToString() != x.nrKolWyd.ToString()
        )) i++;
      return i != dt.Rows.Count ? i : -1;
    }

    /// <summary>
    /// Returns the first row whose named column, as a string, equals wartKolumny, mapped to an
    /// object. Both no match and an unknown column name (the exception is caught) give null.
    /// </summary>
    public static FKVatWzorceSzablonyUzgadnianie SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
      try {
        int i = 0; while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
        return i == dt.Rows.Count ? null : DataRow2FKVatWzorceSzablonyUzgadnianie(dt.Rows[i]);
      } catch { return null; }
    }
    #endregion

    #region IKlasaDziedzinowa Members
    /// <summary>
    /// These interface members return fixed values: null, false or an empty string, whatever the
    /// key.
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


    public static DataSet DajWszystkoOkresORodz(int okresO, string operat, string wzrVatRodz, DataSet ds)
    {
      string sql =
      @"SELECT	uzg.*, Fun.VatFunFunkcjaNz, Vat.NzPozVat XTabVatNzPozVat
FROM	FKVatWzorceSzablonyUzgadnianie uzg
INNER JOIN FKVatFunkcje Fun
    ON  Fun.WzrVatRodz = uzg.WzrVatRodz
    AND Fun.NrFunkcji = uzg.NrFunkcji
LEFT OUTER JOIN XTabVat Vat
    ON  uzg.OkresO = Vat.OkresO
    AND uzg.PozVat = Vat.PozVat
WHERE	uzg.OkresO = @0
	AND	uzg.Operat = @1
    AND (@2 IS NULL
        OR uzg.WzrVatRodz = @2)";
      FKVatWzorceSzablonyUzgadnianie.baza.PolDajDS_DA(
          sql,
          "FKVatWzorceSzablonyUzgadnianie",
          ds,
          okresO, DbType.Int32, 4,
          operat, DbType.AnsiString, operat.Length,
          (object)wzrVatRodz ?? DBNull.Value, DbType.AnsiString, wzrVatRodz != null ? wzrVatRodz.Length : 1);
      return ds;
    }

    /// <summary>
    /// All four filters are required here, and the same inner join to FKVatFunkcje drops rows
    /// without a matching function.
    /// </summary>
    public static DataSet DajWszystkoDlaSzablonu(int okresO, string operat, string wzrVatSymb, string wzrVatRodz, DataSet ds)
    {
      string sql =
          @"SELECT	uzg.*, Fun.VatFunFunkcjaNz
FROM	FKVatWzorceSzablonyUzgadnianie uzg
INNER JOIN FKVatFunkcje Fun
    ON  Fun.WzrVatRodz = uzg.WzrVatRodz
    AND Fun.NrFunkcji = uzg.NrFunkcji
WHERE	uzg.OkresO = @0
	AND	uzg.Operat = @1
	AND	uzg.WzrVatSymb = @2
	AND	uzg.WzrVatRodz = @3";
      FKVatWzorceSzablonyUzgadnianie.baza.PolDajDS_DA(
          sql,
          "FKVatWzorceSzablonyUzgadnianie",
          ds,
          okresO, DbType.Int32, 4,
          operat, DbType.AnsiString, operat.Length,
          wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length,
          wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length);
      return ds;
    }

    /// <summary>
    /// Deletes every row of one template for the period and operator, whatever its NrKolWyd.
    /// </summary>
    public static void UsunDlaWzorca(int okresO, string wzrVatSymb, string wzrVatRodz, string operator_)
    {
        // A null operator becomes an empty string so the length can be taken; the delete then
        // matches rows whose Operat is '' and not rows where it is NULL.
        if (operator_ == null)
            operator_ = string.Empty;

        string sql = @"DELETE	FROM FKVatWzorceSzablonyUzgadnianie
WHERE	OkresO = @0
	AND	WzrVatSymb = @1
	AND	WzrVatRodz = @2
    AND Operat = @3";

        FKVatWzorceSzablonyUzgadnianie.baza.PolBezW(
            sql,
            okresO, DbType.Int16, 2,
            wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length,
            wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length,
            operator_, DbType.AnsiString, operator_.Length);
    }
  }
}
