/*
 * Reads and writes rows of the FKVatWzorceSzablonyUzgadnianieKonta table, each identified by seven
 * key columns: OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, Konto and ZStrony. SetBaza and
 * SetUprawnienia fill shared static state that every query and stamp depends on, so both must run
 * before any other member. Queries pass their parameters to the database helper as flat triples of
 * value, DbType and size. Rows come back either as DataSet tables or as instances built by
 * DataRow2FKVatWzorceSzablonyUzgadnianieKonta. Usun chains Modyfikuj and a delete inside one
 * transaction.
 */
using System;
using System.Linq;
using System.Data;

using Infra.Formy;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
 [InitDb]
 [InitUpr]
 public class FKVatWzorceSzablonyUzgadnianieKonta : IKlasaDziedzinowa
 #region egzemplarz
 {
    #region pola

       /// <summary>
       /// These seven fields, okresO through zStrony, form the composite key that every WHERE
       /// clause and the DataTable primary key are built from.
       /// </summary>
       public int? okresO = 0;
       public string operat = "";
       public string wzrVatSymb = "";
       public string wzrVatRodz = "";
       public int? nrKolWyd = 0;
       public string konto = "";
       public string zStrony = "";
       /// <summary>
       /// These four fields are audit stamps; Dopisz ignores them and writes the login and server
       /// time instead, and Modyfikuj only takes operZaloz and dataCzasZaloz from them.
       /// </summary>
       public string operZaloz = "";
       public DateTime? dataCzasZaloz = DateTime.MinValue;
       public string oper = "";
       public DateTime? dataCzas = DateTime.MinValue;
    #endregion

    #region konstruktor

    /// <summary>
    /// Copies all eleven values as given, nulls included; no field is validated or defaulted here.
    /// </summary>
    public FKVatWzorceSzablonyUzgadnianieKonta(
       int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd, string konto, string zStrony, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas
	)
	{
		this.okresO = okresO;
		this.operat = operat;
		this.wzrVatSymb = wzrVatSymb;
		this.wzrVatRodz = wzrVatRodz;
		this.nrKolWyd = nrKolWyd;
		this.konto = konto;
		this.zStrony = zStrony;
		this.operZaloz = operZaloz;
		this.dataCzasZaloz = dataCzasZaloz;
		this.oper = oper;
		this.dataCzas = dataCzas;
	}
    /// <summary>
    /// Leaves every field at its initializer default, either 0, an empty string or
    /// DateTime.MinValue, which the row mapper relies on when a column fails to convert.
    /// </summary>
    public FKVatWzorceSzablonyUzgadnianieKonta() { }

    #endregion
 #endregion

    #region statyczne

    // metody statyczne

    static DostepBd baza;
    static Uprawnienia upr;
    /// <summary>
    /// Both statics are shared by all instances, and every method dereferences them without a null
    /// check, so these setters must run first.
    /// </summary>
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    //DajWszystko
    public static DataSet DajWszystko(DataSet ds)
    {
       // Loads every row of the table into a DataTable with the same name inside the caller's
       // DataSet.
       baza.PolDajDS_DA("select okresO, operat, wzrVatSymb, wzrVatRodz, nrKolWyd, konto, zStrony, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatWzorceSzablonyUzgadnianieKonta", "FKVatWzorceSzablonyUzgadnianieKonta", ds);
       // Sets the seven-column key so callers can use Rows.Find; the Columns indexer ignores case,
       // so "OkresO" finds the column selected as okresO.
       ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].PrimaryKey = new DataColumn[] { ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["OkresO"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["Operat"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["WzrVatSymb"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["WzrVatRodz"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["NrKolWyd"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["Konto"], ds.Tables["FKVatWzorceSzablonyUzgadnianieKonta"].Columns["ZStrony"] };
       return ds;
    }
    //DajObiekt
    public static FKVatWzorceSzablonyUzgadnianieKonta DajObiekt(int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd, string konto, string zStrony)
    {
       DostepBd baza1 = baza;
       string zapytanie="select okresO, operat, wzrVatSymb, wzrVatRodz, nrKolWyd, konto, zStrony, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatWzorceSzablonyUzgadnianieKonta where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3 AND NrKolWyd=@4 AND Konto=@5 AND ZStrony=@6";
       // Each key value becomes a triple: the value or DBNull, a DbType, and a size of 2 for
       // Int16, the string length, or 1 for a null; for example konto "ABC" becomes "ABC",
       // AnsiString, 3.
       object[] pars = new object[] { okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length };
       DataTable dt=baza1.PolDajDT_DA(zapytanie, pars);
       FKVatWzorceSzablonyUzgadnianieKonta ob = null;
       // Only the first matching row is mapped; with no match the method returns null.
       if(dt.Rows.Count>0)ob = DataRow2FKVatWzorceSzablonyUzgadnianieKonta(dt.Rows[0]);
       return ob;
    }
    //CzyIstnieje
    public static bool CzyIstnieje(int? okresO, string operat, string wzrVatSymb, string wzrVatRodz, int? nrKolWyd, string konto, string zStrony)
    {
       DostepBd baza1 = baza;
       string zapytanie = "select count(*) from FKVatWzorceSzablonyUzgadnianieKonta where OkresO=@0 AND Operat=@1 AND WzrVatSymb=@2 AND WzrVatRodz=@3 AND NrKolWyd=@4 AND Konto=@5 AND ZStrony=@6";
       object[] pars = new object[] { okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length };
       // Under standard SQL comparison, a null key argument sent as DBNull matches no row, so the
       // count is 0 and the result is false.
       int ile = baza1.PolDajInt(zapytanie, pars);
       return ile>0;
    }
    //Dopisz
    public Boolean Dopisz()
    {
      DostepBd baza1 = baza;
      string zapytanie = 
	  "insert into FKVatWzorceSzablonyUzgadnianieKonta(OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, Konto, ZStrony, OperZaloz, DataCzasZaloz, Oper, DataCzas) "+
	  "values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())";
      // Nine triples cover @0 to @8; the login is passed twice, filling OperZaloz and Oper, while
      // both timestamps come from GetDate() on the server.
      object[] pars = new object[] { okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length, upr.Login,DbType.AnsiString,upr.Login.Length ,upr.Login,DbType.AnsiString,upr.Login.Length  };
      baza1.PolBezW(zapytanie, pars);
      // Returns true whenever PolBezW returns; a failed insert can only surface as an exception.
      return true;
    }
    //Modyfikuj
    public Boolean Modyfikuj()
    {
      DostepBd baza1 = baza;
      string zapytanie = 
	  "update FKVatWzorceSzablonyUzgadnianieKonta set OkresO=@0, Operat=@1, WzrVatSymb=@2, WzrVatRodz=@3, NrKolWyd=@4, Konto=@5, ZStrony=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() "+
	  "where OkresO=@10 and Operat=@11 and WzrVatSymb=@12 and WzrVatRodz=@13 and NrKolWyd=@14 and Konto=@15 and ZStrony=@16";
      // Seventeen triples: @0 to @6 are the new key values, @7 and @8 the creation stamps, @9 the
      // login, and @10 to @16 repeat the key. Both key sets come from the same fields, so the row
      // is located by the key the instance holds now.
      object[] pars = new object[] { okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length,operZaloz==null?(object)DBNull.Value:(object)operZaloz, DbType.AnsiString, operZaloz==null?1:operZaloz.Length,dataCzasZaloz==null?(object)DBNull.Value:(object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null?1:4, upr.Login,DbType.AnsiString,upr.Login.Length ,okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length  };
      baza1.PolBezW(zapytanie, pars);
      return true;
    }
    //Usun
    public Boolean Usun()
    {
     // The connection is opened before the transaction so the update and the delete run on the
     // same connection.
     baza.OtworzPolaczenie();
     // tranBylo controls whether this method closes the transaction and connection; when it is
     // false, they are left for the caller to close.
     bool tranBylo = baza.OtworzTransakcje();
     this.oper = upr.Login;
     this.dataCzas = DateTime.Now;

     try
     {
       // Stamps the row with the current login and server time before it is removed, within the
       // same transaction as the delete.
       this.Modyfikuj();
       DostepBd baza1 = baza;
       string zapytanie = "delete from FKVatWzorceSzablonyUzgadnianieKonta where OkresO=@0 and Operat=@1 and WzrVatSymb=@2 and WzrVatRodz=@3 and NrKolWyd=@4 and Konto=@5 and ZStrony=@6 ";
       object[] pars = new object[] { okresO==null?(object)DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2,operat==null?(object)DBNull.Value:(object)operat, DbType.AnsiString, operat==null?1:operat.Length,wzrVatSymb==null?(object)DBNull.Value:(object)wzrVatSymb, DbType.AnsiString, wzrVatSymb==null?1:wzrVatSymb.Length,wzrVatRodz==null?(object)DBNull.Value:(object)wzrVatRodz, DbType.AnsiString, wzrVatRodz==null?1:wzrVatRodz.Length,nrKolWyd==null?(object)DBNull.Value:(object)nrKolWyd, DbType.Int16, nrKolWyd==null?1:2,konto==null?(object)DBNull.Value:(object)konto, DbType.AnsiString, konto==null?1:konto.Length,zStrony==null?(object)DBNull.Value:(object)zStrony, DbType.AnsiString, zStrony==null?1:zStrony.Length};
       baza1.PolBezW(zapytanie, pars);
       if (tranBylo)
       {
         // Passes true to close the transaction after both statements succeed; the catch passes
         // false instead and then rethrows.
         baza.ZamknijTransakcje(true);
         baza.ZamknijPolaczenie();
       }
     }
     catch(Exception ex)
     {
         if (tranBylo)
         {
             baza.ZamknijTransakcje(false);
             baza.ZamknijPolaczenie();
         }

         throw ex;
     }

      return true;
    }

    //DataRow2FKVatWzorceSzablonyUzgadnianieKonta
    public static FKVatWzorceSzablonyUzgadnianieKonta DataRow2FKVatWzorceSzablonyUzgadnianieKonta(DataRow dr)
    {
       try
       {
         FKVatWzorceSzablonyUzgadnianieKonta x = new FKVatWzorceSzablonyUzgadnianieKonta();
         // Each column is read in its own try so that one failure leaves only that field at its
         // default; for example, an OkresO value of "abc" makes int.Parse throw and okresO stays
         // 0. A DBNull column gives null, and a missing column makes IsNull throw, which is also
         // caught.
         try { x.okresO = dr.IsNull("OkresO") ? (int? )null : int.Parse(dr["OkresO"].ToString()); }
         catch { }
         try { x.operat = dr.IsNull("Operat") ? (string)null : dr["Operat"].ToString(); }
         catch { }
         try { x.wzrVatSymb = dr.IsNull("WzrVatSymb") ? (string)null : dr["WzrVatSymb"].ToString(); }
         catch { }
         try { x.wzrVatRodz = dr.IsNull("WzrVatRodz") ? (string)null : dr["WzrVatRodz"].ToString(); }
         catch { }
         try { x.nrKolWyd = dr.IsNull("NrKolWyd") ? (int? )null : int.Parse(dr["NrKolWyd"].ToString()); }
         catch { }
         try { x.konto = dr.IsNull("Konto") ? (string)null : dr["Konto"].ToString(); }
         catch { }
         try { x.zStrony = dr.IsNull("ZStrony") ? (string)null : dr["ZStrony"].ToString(); }
         catch { }
         try { x.operZaloz = dr.IsNull("OperZaloz") ? (string)null : dr["OperZaloz"].ToString(); }
         catch { }
         try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
         catch { }
         try { x.oper = dr.IsNull("Oper") ? (string)null : dr["Oper"].ToString(); }
         catch { }
         try { x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }
         catch { }
         return x;
       }
       catch
       {
         // The inner catches absorb every column error, so this outer branch is reached only if
         // construction itself throws.
         return null;
       }
    }
    //SzukajPozWDT
    public static int SzukajPozWDT(FKVatWzorceSzablonyUzgadnianieKonta x, DataTable dt)
    {
     if (x != null)
     {
       int i = 0;
       // Scans linearly, comparing the text forms of all seven key columns. A null int? and a
       // DBNull cell both print as an empty string, so they compare equal, while 5 held as Int16
       // matches okresO 5 because both print as "5".
       while(i < dt.Rows.Count
         && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString()
         || dt.Rows[i]["Operat"].ToString() != x.operat.ToString()
         || dt.Rows[i]["WzrVatSymb"].ToString() != x.wzrVatSymb.ToString()
         || dt.Rows[i]["WzrVatRodz"].ToString() != x.wzrVatRodz.ToString()
         || dt.Rows[i]["NrKolWyd"].ToString() != x.nrKolWyd.ToString()
         || dt.Rows[i]["Konto"].ToString() != x.konto.ToString()
         || dt.Rows[i]["ZStrony"].ToString() != x.zStrony.ToString()
         )) i++;
       // When the loop ran to the end, no row matched, so the index is replaced by -1.
       if (i != dt.Rows.Count)
          return i;
       else
          return -1;
     }
     else
          return -1;
    }

    //SzukajPozWDTPoKolumnie
    public static FKVatWzorceSzablonyUzgadnianieKonta SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
    {
     try
     {
         int i = 0;
         // Compares the text form of one column against wartKolumny and stops at the first equal
         // row; an unknown column name throws, which the catch turns into null.
         while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)
             ++i;

         if (i == dt.Rows.Count)
             return null;

         return DataRow2FKVatWzorceSzablonyUzgadnianieKonta(dt.Rows[i]);
     }
     catch
     {
         return null;
     }
    }
//----------------------------------------------

#region IKlasaDziedzinowa Members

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

#endregion

// ------------------
// metody własne

    public static DataSet DajWszystkoOkresORodz(int okresO, string operat, string wzrVatRodz, DataSet ds)
    {
        // "@2 IS NULL OR" makes WzrVatRodz optional: passing null returns the rows of every kind
        // for the given OkresO and Operat. Unlike DajWszystko, no primary key is set on the
        // resulting table.
        string zapytanie = @"SELECT	*
FROM	FKVatWzorceSzablonyUzgadnianieKonta
WHERE	OkresO = @0
	AND	Operat = @1
	AND	(@2 IS NULL
        OR  WzrVatRodz = @2)";
        // operat must be non-null, because its Length is read to size the parameter; wzrVatRodz
        // may be null and is then sent as DBNull with size 1.
        baza.PolDajDS_DA(zapytanie, "FKVatWzorceSzablonyUzgadnianieKonta", ds,
            okresO, DbType.Int32, 4,
            operat, DbType.AnsiString, operat.Length,
            wzrVatRodz ?? (object) DBNull.Value, DbType.AnsiString, wzrVatRodz == null ? 1 : wzrVatRodz.Length);
        return ds;
    }

    /// <summary>
    /// All four filters are required; none of the strings may be null, because each one's Length is
    /// read.
    /// </summary>
    public static DataSet DajWszystkoDlaSzablonu(int okresO, string operat, string wzrVatSymb, string wzrVatRodz, DataSet ds)
    {
        string zapytanie = @"SELECT	*
FROM	FKVatWzorceSzablonyUzgadnianieKonta
WHERE	OkresO = @0
	AND	Operat = @1
	AND	WzrVatSymb = @2
	AND	WzrVatRodz = @3";
        baza.PolDajDS_DA(zapytanie, "FKVatWzorceSzablonyUzgadnianieKonta", ds,
            okresO, DbType.Int32, 4,
            operat, DbType.AnsiString, operat.Length,
            wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length,
            wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length);
        return ds;
    }

    /// <summary>
    /// Deletes every row of one template for the given OkresO, WzrVatSymb, WzrVatRodz and Operat,
    /// whatever its NrKolWyd, Konto and ZStrony. It runs as a single statement and opens no
    /// transaction itself.
    /// </summary>
    public static void UsunDlaWzorca(int okresO, string wzrVatSymb, string wzrVatRodz, string operator_)
    {
        // A null operator_ is replaced by String.Empty so its Length can be read and the parameter
        // is never DBNull.
        if (operator_==null) 
            operator_ = String.Empty;

        string zapytanie = @"DELETE	FROM FKVatWzorceSzablonyUzgadnianieKonta	
WHERE	OkresO = @0
	AND	WzrVatSymb = @1
	AND	WzrVatRodz = @2
    AND Operat = @3";

        baza.PolBezW(zapytanie,
            okresO, DbType.Int16, 2,
            wzrVatSymb, DbType.AnsiString, wzrVatSymb.Length,
            wzrVatRodz, DbType.AnsiString, wzrVatRodz.Length,
            operator_, DbType.AnsiString, operator_.Length);
    }
 }
 #endregion
}
