/*
 * Maps rows of the FKKartotekiWzorce table to objects and back through the static DostepBd and
 * Uprawnienia set by SetBaza and SetUprawnienia, which must both be set before any query or write.
 * Queries fill a DataSet, return a DataTable-backed object, or count rows, all keyed by OkresO,
 * Operator and WzrKartSymb. DataRow2FKKartotekiWzorce turns a row into an object and is shared by
 * DajObiekt and SzukajPozWDTPoKolumnie. Writes pass every value as a triple of value, DbType and
 * size, with DBNull and size 1 for null. Usun runs Modyfikuj and the delete inside one
 * transaction.
 */
using System;
using System.Data; 
using Infra.Bazy; using System.Windows.Forms; using Infra.Bezpieczenstwo; using Infra.Typy; 
using Infra.Formy;

namespace Infra.NFK{
	/// <summary>
	///Klasa opisuje wzorce kartotek. 
	/// </summary>
	[InitDb()]
	[InitUpr()]
	public class FKKartotekiWzorce: Infra.Standardy.IKlasaDziedzinowa
	{
		/// <summary>
		/// Public fields mirror the table columns one to one; null in any of them is written as
		/// DBNull.
		/// </summary>
		public int? okresO;
		public string operator_;
		public string wzrKartSymb;
		public string wzrKartNazwa;
		public string wzrKartOpis;
		public int? wzrKartIlZnakow;
		public bool? wzrCzyWpisInstalacyjny;
		public string operZaloz;
		public DateTime? dataCzasZaloz;
		public string oper;
		public DateTime? dataCzas;
		
		/// <summary>
		/// Shared by every instance and static method; null until SetBaza is called.
		/// </summary>
		private static DostepBd baza;
		public static void SetBaza(DostepBd baza1) { baza=baza1;}
		/// <summary>
		/// Supplies Login, which Dopisz, Modyfikuj and Usun write as the operator of a change.
		/// </summary>
		private static Uprawnienia upr;
		public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }
        //-----------------------------------------------------------
public FKKartotekiWzorce(int? okresO,string operator_,string wzrKartSymb,string wzrKartNazwa,string wzrKartOpis,int? wzrKartIlZnakow,bool? wzrCzyWpisInstalacyjny,string operZaloz,DateTime? dataCzasZaloz,string oper,DateTime? dataCzas)
{
this.okresO=okresO;this.operator_=operator_;this.wzrKartSymb=wzrKartSymb;this.wzrKartNazwa=wzrKartNazwa;this.wzrKartOpis=wzrKartOpis;this.wzrKartIlZnakow=wzrKartIlZnakow;this.wzrCzyWpisInstalacyjny=wzrCzyWpisInstalacyjny;this.operZaloz=operZaloz;this.dataCzasZaloz=dataCzasZaloz;this.oper=oper;this.dataCzas=dataCzas;
}
//------------------------------------------------------
public FKKartotekiWzorce() { }
//------------------------------------------------------
public static System.Data.DataSet DajWszystko(DataSet ds)
	{
		// Column names in the result come from the database, and the DataColumnCollection lookup
		// below ignores case, so "OkresO" finds the column even though the select names it
		// "okresO".
		baza.PolDajDS_DA("select okresO, operator, wzrKartSymb, wzrKartNazwa, wzrKartOpis, wzrKartIlZnakow, wzrCzyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorce", "FKKartotekiWzorce", ds);
		// Setting the three-column key enables Rows.Find on this table; rows that duplicate the
		// key make the assignment throw.
		ds.Tables["FKKartotekiWzorce"].PrimaryKey = new DataColumn[] { ds.Tables["FKKartotekiWzorce"].Columns["OkresO"],ds.Tables["FKKartotekiWzorce"].Columns["Operator"],ds.Tables["FKKartotekiWzorce"].Columns["WzrKartSymb"]};
		return ds;
	}

//------------------------------------------------------
public static FKKartotekiWzorce DajObiekt(int? okresO,string operator_,string wzrKartSymb)
{
// Null key parts go in as DBNull, so the "=" test finds no row for them. A match yields the first
// row; with none, null is returned.
DataTable dt =  baza.PolDajDT_DA("select okresO, operator, wzrKartSymb, wzrKartNazwa, wzrKartOpis, wzrKartIlZnakow, wzrCzyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorce where OkresO=@0 AND Operator=@1 AND WzrKartSymb=@2",okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length);
        FKKartotekiWzorce FKKartotekiWzorceobj=null;
        if(dt.Rows.Count>0)
        { 
         FKKartotekiWzorceobj = DataRow2FKKartotekiWzorce(dt.Rows[0]);
        }
        return FKKartotekiWzorceobj;
}

//-------------------------------------------------------
public static bool CzyIstnieje(int? okresO,string operator_,string wzrKartSymb)
{
            // The count comes back through ToString and int.Parse, so a result of 1 gives true and
            // 0 gives false.
            return(int.Parse(
baza.PolDajInt("select count(*) from FKKartotekiWzorce where OkresO=@0 AND Operator=@1 AND WzrKartSymb=@2",okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length)
            .ToString())>0);
} 
//-------------------------------------------------------
public bool Dopisz()
{ 
          // The object's operZaloz, dataCzasZaloz, oper and dataCzas are not used here: both
          // operator columns get upr.Login and both time columns take the server's GetDate(). The
          // method returns true whatever the insert did, unless the call throws.
          baza.PolBezW("insert into FKKartotekiWzorce(OkresO, Operator, WzrKartSymb, WzrKartNazwa, WzrKartOpis, WzrKartIlZnakow, WzrCzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @8, GetDate())",okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length,wzrKartNazwa==null? DBNull.Value : (object)wzrKartNazwa,DbType.AnsiString,wzrKartNazwa == null? 1: wzrKartNazwa.Length,wzrKartOpis==null? DBNull.Value : (object)wzrKartOpis,DbType.AnsiString,wzrKartOpis == null? 1: wzrKartOpis.Length,wzrKartIlZnakow==null? DBNull.Value : (object)wzrKartIlZnakow,DbType.Int16, wzrKartIlZnakow == null? 1: 2,wzrCzyWpisInstalacyjny==null? DBNull.Value : (object)wzrCzyWpisInstalacyjny,DbType.Boolean, wzrCzyWpisInstalacyjny == null? 1: 1, upr.Login,DbType.AnsiString,upr.Login.Length,upr.Login,DbType.AnsiString,upr.Login.Length);
return true;
} 
//-------------------------------------------------------
public bool Modyfikuj()
{
  // The key fields feed both SET (@0 to @2) and WHERE (@10 to @12) with the same values, so this
  // method cannot move a row to a new key. OperZaloz and DataCzasZaloz are rewritten from the
  // fields, so an object loaded with DajObiekt keeps them unchanged.
  baza.PolBezW("update FKKartotekiWzorce set OkresO=@0, Operator=@1, WzrKartSymb=@2, WzrKartNazwa=@3, WzrKartOpis=@4, WzrKartIlZnakow=@5, WzrCzyWpisInstalacyjny=@6, OperZaloz=@7, DataCzasZaloz=@8, Oper=@9, DataCzas=GetDate() where OkresO=@10 and Operator=@11 and WzrKartSymb=@12",okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length,wzrKartNazwa==null? DBNull.Value : (object)wzrKartNazwa,DbType.AnsiString,wzrKartNazwa == null? 1: wzrKartNazwa.Length,wzrKartOpis==null? DBNull.Value : (object)wzrKartOpis,DbType.AnsiString,wzrKartOpis == null? 1: wzrKartOpis.Length,wzrKartIlZnakow==null? DBNull.Value : (object)wzrKartIlZnakow,DbType.Int16, wzrKartIlZnakow == null? 1: 2,wzrCzyWpisInstalacyjny==null? DBNull.Value : (object)wzrCzyWpisInstalacyjny,DbType.Boolean, wzrCzyWpisInstalacyjny == null? 1: 1,operZaloz==null? DBNull.Value : (object)operZaloz,DbType.AnsiString,operZaloz == null? 1: operZaloz.Length,dataCzasZaloz==null? DBNull.Value : (object)dataCzasZaloz,DbType.DateTime, dataCzasZaloz == null? 1: 4, upr.Login,DbType.AnsiString,upr.Login.Length,okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length);
return true;
}
//-------------------------------------------------------
public bool Usun()
  {
    // The connection is opened before the transaction so that the update and the delete share it.
    baza.OtworzPolaczenie();
    // When trans is false, this method neither commits nor closes the transaction and connection.
    bool trans = baza.OtworzTransakcje();

    // Modyfikuj writes upr.Login and GetDate() itself, so these assignments change only the object
    // in memory.
    oper = upr.Login; dataCzas = DateTime.Now;
    try
    {
      // The row gets its last operator and time written just before it is deleted, within the same
      // transaction.
      Modyfikuj();
      baza.PolBezW("delete from FKKartotekiWzorce where OkresO=@0 and Operator=@1 and WzrKartSymb=@2 ",okresO == null? DBNull.Value : (object)okresO,DbType.Int16, okresO == null? 1: 2,operator_==null? DBNull.Value : (object)operator_,DbType.AnsiString,operator_ == null? 1: operator_.Length,wzrKartSymb==null? DBNull.Value : (object)wzrKartSymb,DbType.AnsiString,wzrKartSymb == null? 1: wzrKartSymb.Length);
      if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
    }
    catch (Exception ex)
    { 
       // On failure the transaction is rolled back, so the update from Modyfikuj is undone too,
       // and the exception is thrown again.
       if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
       throw ex;
    }
    return true;
  }
//-------------------------------------------------------
public static FKKartotekiWzorce DataRow2FKKartotekiWzorce(DataRow dr)
{
  // Each column is read in its own try, so a missing column or a bad value leaves only that field
  // at null. The outer catch returns null if building the object fails.
  try
  {
     FKKartotekiWzorce FKKartotekiWzorceobj = new FKKartotekiWzorce();
            try
            {
              // Numbers go through text: a stored 5 becomes "5" and int.Parse gives 5.
              FKKartotekiWzorceobj.okresO=!dr.IsNull("OkresO")? int.Parse(dr["OkresO"].ToString()) : (int?)null;
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.operator_=dr.IsNull("Operator")? null : dr["Operator"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.wzrKartSymb=dr.IsNull("WzrKartSymb")? null : dr["WzrKartSymb"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.wzrKartNazwa=dr.IsNull("WzrKartNazwa")? null : dr["WzrKartNazwa"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.wzrKartOpis=dr.IsNull("WzrKartOpis")? null : dr["WzrKartOpis"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.wzrKartIlZnakow=!dr.IsNull("WzrKartIlZnakow")? int.Parse(dr["WzrKartIlZnakow"].ToString()) : (int?)null;
            } catch { } 

            try
            {
              // bool.Parse accepts the "True" or "False" text that a Boolean column value gives.
              FKKartotekiWzorceobj.wzrCzyWpisInstalacyjny=!dr.IsNull("WzrCzyWpisInstalacyjny")? bool.Parse(dr["WzrCzyWpisInstalacyjny"].ToString()) : (bool?)null;
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.operZaloz=dr.IsNull("OperZaloz")? null : dr["OperZaloz"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.dataCzasZaloz=!dr.IsNull("DataCzasZaloz")? DateTime.Parse(dr["DataCzasZaloz"].ToString()) : (DateTime?)null;
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.oper=dr.IsNull("Oper")? null : dr["Oper"].ToString();
            } catch { } 

            try
            {
              FKKartotekiWzorceobj.dataCzas=!dr.IsNull("DataCzas")? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null;
            } catch { } 

return FKKartotekiWzorceobj;
  }
catch
  {
return null;
  };
}
//-------------------------------------------------------
public static int SzukajPozWDT(FKKartotekiWzorce x,DataTable dt)
{
// A null x gives -1 without reading the table.
if(x!=null)
{
    // A linear scan that compares the text of each key column. A null okresO gives "", which
    // matches a DBNull cell. x.operator_ and x.wzrKartSymb must not be null, since ToString is
    // called on them. With three rows and a match in the second, the loop stops at i = 1.
    int i = 0;
    while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["Operator"].ToString() != x.operator_.ToString() || dt.Rows[i]["WzrKartSymb"].ToString() != x.wzrKartSymb.ToString())) i++;
            // The loop runs to Rows.Count only when no row matched, so that count means "not
            // found".
            if(i!=dt.Rows.Count) return i; else return -1;
 }
 else return -1;
}


//--------------------------------------------------------------------
public static FKKartotekiWzorce SzukajPozWDTPoKolumnie(string nazwaKolumny,string wartKolumny,DataTable dt)
{
// The first row whose column text equals wartKolumny wins. An unknown column name throws, and the
// catch turns that into null.
try
{
int i = 0; 
      while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString()!=wartKolumny) i++;
      if(i==dt.Rows.Count) return null; else
       return(FKKartotekiWzorce.DataRow2FKKartotekiWzorce(dt.Rows[i]));
}
 catch{return null;}
}
//-----------------------------------------------------
#region I_Member
public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
{
  // These interface members return fixed defaults and read no state.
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
//---------------------------------------------------------
public static DataSet DajWszystko(int okres,DataSet ds)
{
  // Unlike the other queries, the period goes in as Int32 with size 4.
  baza.PolDajDS_DA("select okresO, operator, wzrKartSymb, wzrKartNazwa, wzrKartOpis, wzrKartIlZnakow, wzrCzyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKKartotekiWzorce where OkresO=@0", "FKKartotekiWzorce", ds, okres, DbType.Int32,4);
  ds.Tables["FKKartotekiWzorce"].PrimaryKey = new DataColumn[] {
    ds.Tables["FKKartotekiWzorce"].Columns["OkresO"],
    ds.Tables["FKKartotekiWzorce"].Columns["Operator"],
    ds.Tables["FKKartotekiWzorce"].Columns["WzrKartSymb"] };
  return ds;
}

//-------------------------------------------------------
public static void DajWszystkoOkresO(int okresO, string operator_, DataSet ds)
{
  // A null operator becomes "" so that Length can be read; the query then finds only rows whose
  // Operator equals "". Unlike DajWszystko, this method sets no primary key on the filled table.
  if (operator_ == null) operator_ = string.Empty;
  string zapytanie = "SELECT	OkresO, Operator, WzrKartSymb, WzrKartNazwa, WzrKartOpis, WzrKartIlZnakow, WzrCzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas\r\nFROM	FKKartotekiWzorce\r\nWHERE	OkresO = @0\r\n	AND	Operator = @1";

  baza.PolDajDS_DA(zapytanie, "FKKartotekiWzorce", ds, okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length);
}

//---------------------------------------------------------
public static KodOpis[] DajWzorceSkrot(int okresO, string operator_)
{
  if (operator_ == null) operator_ = string.Empty;

  string zapytanie = "SELECT	WzrKartSymb, WzrKartNazwa\r\nFROM	FKKartotekiWzorce\r\nWHERE	OkresO = @0\r\n    AND Operator = @1";

  // The DataTable is returned directly, not put into a DataSet. Column 0 is the symbol and column
  // 1 the name.
  DataTable tab = baza.PolDajDT_DA(zapytanie, okresO, DbType.Int16, 2, operator_, DbType.AnsiString, operator_.Length);

  KodOpis[] wyniki = new KodOpis[tab.Rows.Count];
  for (int i = 0; i < wyniki.Length; i++)
  {
    DataRow r = tab.Rows[i];
    // The symbol cast needs a non-NULL value. A NULL name is passed on as null. With no
    // rows, the result is an empty array.
    wyniki[i] = new KodOpis((string)r[0], r[1] as string);
  }
  return wyniki;
}
}
}
