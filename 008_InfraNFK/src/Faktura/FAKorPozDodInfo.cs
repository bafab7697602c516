/*
 * Maps rows of the FAKorPozDodInfo table to objects and back. Static methods read rows by the
 * five-part key (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp) or by ExtKlucz, and
 * instance methods insert, update and delete the row named by the object's own key fields. All
 * database work goes through the static DostepBd, and the operator login comes from the static
 * Uprawnienia. Both are set through SetBaza and SetUprawnienia and stay null until then, so those
 * calls must come before any query. DataRow2FAKorPozDodInfo turns a DataRow into an object for
 * both DajObiekt overloads and SzukajPozWDTPoKolumnie.
 */
using Infra.Bazy;
using Infra.Formy;

using Infra.Standardy;
using System;
using System.Data;
using System.Linq;

namespace Faktura
{
 [InitDb]
 [InitUpr]
 public class FAKorPozDodInfo : IKlasaDziedzinowa
 {
  /// <summary>
  /// Shared by every instance and every static method; any query made before SetBaza throws a
  /// NullReferenceException.
  /// </summary>
  static DostepBd baza;
  public static void SetBaza(DostepBd baza1) { baza = baza1; }

  /// <summary>
  /// Only its Login is read: it becomes the Oper value on insert and update and is copied into oper
  /// by Usun.
  /// </summary>
  static Infra.Bezpieczenstwo.Uprawnienia upr;
  public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }

   /// <summary>
   /// The first five fields form the row key used in every WHERE clause. The remaining fields are
   /// data, with non-null defaults that DataRow2FAKorPozDodInfo replaces with null for database
   /// NULLs.
   /// </summary>
   public string rejestrKorekt = "";
   public int? nrKorekty = 0;
   public int? rokKorekty = 0;
   public int? miesiacKorekty = 0;
   public int? lp = 0;
   public string extKlucz = "";
   public string extInfo = "";
   public string podstawaZwVAT = "";
   public string oper = "";
   /// <summary>
   /// Dopisz and Modyfikuj never send this value; the server's GetDate() fills the column, so this
   /// field only reflects what was read back.
   /// </summary>
   public DateTime? dataCzas = DateTime.MinValue;
public FAKorPozDodInfo(string rejestrKorekt,int? nrKorekty,int? rokKorekty,int? miesiacKorekty,int? lp,string extKlucz,string extInfo,string podstawaZwVAT,string oper,DateTime? dataCzas) 
 { this.rejestrKorekt = rejestrKorekt;this.nrKorekty = nrKorekty;this.rokKorekty = rokKorekty;this.miesiacKorekty = miesiacKorekty;this.lp = lp;this.extKlucz = extKlucz;this.extInfo = extInfo;this.podstawaZwVAT = podstawaZwVAT;this.oper = oper;this.dataCzas = dataCzas;}

public FAKorPozDodInfo()
  {}

/// <summary>
/// Loads the whole table into the given DataSet under the name FAKorPozDodInfo. It then sets the
/// five key columns as its primary key so rows can be found by key. The capitalised names still
/// find the lowercase columns from the select, because the column indexer falls back to a
/// case-insensitive match.
/// </summary>
public static DataSet DajWszystko(DataSet ds)
 {
  baza.PolDajDS_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, lp, extKlucz, extInfo, podstawaZwVAT, oper, dataCzas from FAKorPozDodInfo", "FAKorPozDodInfo", ds);
  ds.Tables["FAKorPozDodInfo"].PrimaryKey = new DataColumn[] { ds.Tables["FAKorPozDodInfo"].Columns["RejestrKorekt"], ds.Tables["FAKorPozDodInfo"].Columns["NrKorekty"], ds.Tables["FAKorPozDodInfo"].Columns["RokKorekty"], ds.Tables["FAKorPozDodInfo"].Columns["MiesiacKorekty"], ds.Tables["FAKorPozDodInfo"].Columns["Lp"] };
  return ds;
 }

 public static FAKorPozDodInfo DajObiekt(string rejestrKorekt, int? nrKorekty, int? rokKorekty, int? miesiacKorekty, int? lp)
 {
  // Each parameter is passed as a triple of value, DbType and size. Null becomes DBNull with size
  // 1, strings are sized by their length, and ints use 4.
  DataTable dt = baza.PolDajDT_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, lp, extKlucz, extInfo, podstawaZwVAT, oper, dataCzas from FAKorPozDodInfo where RejestrKorekt=@0 AND NrKorekty=@1 AND RokKorekty=@2 AND MiesiacKorekty=@3 AND Lp=@4",rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4);
  FAKorPozDodInfo r = null;
  // Only the first matching row is used; with no match the method returns null.
  if (dt.Rows.Count > 0)
  {
    r = DataRow2FAKorPozDodInfo(dt.Rows[0]);
  }
  return r;
 }
 public static bool CzyIstnieje(string rejestrKorekt, int? nrKorekty, int? rokKorekty, int? miesiacKorekty, int? lp)
 {
   // True when at least one row has the given key.
   return baza.PolDajInt("select count(*) from FAKorPozDodInfo where RejestrKorekt=@0 AND NrKorekty=@1 AND RokKorekty=@2 AND MiesiacKorekty=@3 AND Lp=@4",rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4) > 0;
 }

 /// <summary>
 /// Writes the key and data fields. Oper is taken from upr.Login, not from the oper field, and
 /// DataCzas from the server clock. The method returns true unconditionally.
 /// </summary>
 public bool Dopisz()
{ 
 baza.PolBezW("insert into FAKorPozDodInfo(RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp, ExtKlucz, ExtInfo, PodstawaZwVAT, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate())",rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4, extKlucz == null ? System.DBNull.Value : (object)extKlucz, System.Data.DbType.AnsiString, extKlucz==null ? 1 : extKlucz.Length, extInfo == null ? System.DBNull.Value : (object)extInfo, System.Data.DbType.AnsiString, extInfo==null ? 1 : extInfo.Length, podstawaZwVAT == null ? System.DBNull.Value : (object)podstawaZwVAT, System.Data.DbType.AnsiString, podstawaZwVAT==null ? 1 : podstawaZwVAT.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length);
 return true;
}

 public bool Modyfikuj()
{
 // Key columns are set to the same values used in the WHERE clause (@9 to @13), so this cannot
 // change a row's key. Editing a key field makes the update target a different row.
 baza.PolBezW("update FAKorPozDodInfo set RejestrKorekt=@0, NrKorekty=@1, RokKorekty=@2, MiesiacKorekty=@3, Lp=@4, ExtKlucz=@5, ExtInfo=@6, PodstawaZwVAT=@7, Oper=@8, DataCzas=GetDate() where RejestrKorekt=@9 and NrKorekty=@10 and RokKorekty=@11 and MiesiacKorekty=@12 and Lp=@13",rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4, extKlucz == null ? System.DBNull.Value : (object)extKlucz, System.Data.DbType.AnsiString, extKlucz==null ? 1 : extKlucz.Length, extInfo == null ? System.DBNull.Value : (object)extInfo, System.Data.DbType.AnsiString, extInfo==null ? 1 : extInfo.Length, podstawaZwVAT == null ? System.DBNull.Value : (object)podstawaZwVAT, System.Data.DbType.AnsiString, podstawaZwVAT==null ? 1 : podstawaZwVAT.Length, upr.Login, System.Data.DbType.AnsiString, upr.Login.Length, rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4);
 return true;
}


 public bool Usun()
 {
  // Only when OtworzTransakcje returns true does this method commit or roll back and close the
  // connection. Otherwise both are left for the caller to finish.
  baza.OtworzPolaczenie();
  bool czyByla = baza.OtworzTransakcje();
  // Keeps the in-memory fields in step with what Modyfikuj writes: the login, and a time close to
  // the server's.
  oper = upr.Login;
  dataCzas = DateTime.Now;
   try
   {
    // The row is first stamped with the current login and time inside the same transaction, then
    // deleted.
    Modyfikuj();

	  baza.PolBezW("delete from FAKorPozDodInfo where RejestrKorekt=@0 and NrKorekty=@1 and RokKorekty=@2 and MiesiacKorekty=@3 and Lp=@4 ",rejestrKorekt == null ? System.DBNull.Value : (object)rejestrKorekt, System.Data.DbType.AnsiString, rejestrKorekt==null ? 1 : rejestrKorekt.Length, nrKorekty == null ? System.DBNull.Value : (object)nrKorekty, System.Data.DbType.Int32, nrKorekty == null ? 1 : 4, rokKorekty == null ? System.DBNull.Value : (object)rokKorekty, System.Data.DbType.Int32, rokKorekty == null ? 1 : 4, miesiacKorekty == null ? System.DBNull.Value : (object)miesiacKorekty, System.Data.DbType.Int32, miesiacKorekty == null ? 1 : 4, lp == null ? System.DBNull.Value : (object)lp, System.Data.DbType.Int32, lp == null ? 1 : 4);
    if(czyByla)
    {
      baza.ZamknijTransakcje(true);
      baza.ZamknijPolaczenie();
    }
   }
   catch( Exception e)
   {
    // On failure the transaction is rolled back only if this call opened it, and the exception is
    // rethrown in either case.
    if(czyByla)
    {
     baza.ZamknijTransakcje(false);
     baza.ZamknijPolaczenie();
    }
    throw e;
   }
   return true;
 }

  /// <summary>
  /// Each column is read in its own try, so a missing or unparsable column leaves that field at its
  /// default and the rest still load. For example, a row from the ExtKlucz overload has no
  /// PodstawaZwVAT column, so IsNull throws and podstawaZwVAT stays "". Integers and dates are
  /// parsed from their string form.
  /// </summary>
  public  static  FAKorPozDodInfo DataRow2FAKorPozDodInfo(DataRow dr)
 {
  try {
  var x = new FAKorPozDodInfo();
   try { x.rejestrKorekt = dr.IsNull("RejestrKorekt") ? null : dr["RejestrKorekt"].ToString(); } catch { }
   try { x.nrKorekty = dr.IsNull("NrKorekty")   ? (int?)null : int.Parse(dr["NrKorekty"].ToString()); } catch { }
   try { x.rokKorekty = dr.IsNull("RokKorekty")   ? (int?)null : int.Parse(dr["RokKorekty"].ToString()); } catch { }
   try { x.miesiacKorekty = dr.IsNull("MiesiacKorekty")   ? (int?)null : int.Parse(dr["MiesiacKorekty"].ToString()); } catch { }
   try { x.lp = dr.IsNull("Lp")   ? (int?)null : int.Parse(dr["Lp"].ToString()); } catch { }
   try { x.extKlucz = dr.IsNull("ExtKlucz") ? null : dr["ExtKlucz"].ToString(); } catch { }
   try { x.extInfo = dr.IsNull("ExtInfo") ? null : dr["ExtInfo"].ToString(); } catch { }
   try { x.podstawaZwVAT = dr.IsNull("PodstawaZwVAT") ? null : dr["PodstawaZwVAT"].ToString(); } catch { }
   try { x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
   try { x.dataCzas = dr.IsNull("DataCzas")   ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
  return x;
  } catch { return null; }
 }
  /// <summary>
  /// Linear search that compares each key part as a string and returns the first matching row
  /// index, or -1 when nothing matches or x is null. A DBNull cell and a null int? both give "", so
  /// a row with NULL Lp matches an object whose lp is null.
  /// </summary>
  static public int SzukajPozWDT(FAKorPozDodInfo x, DataTable dt)
 {
  if (x != null)
  {
   int i = 0;
   for (; i < dt.Rows.Count && (dt.Rows[i]["RejestrKorekt"].ToString() != x.rejestrKorekt.ToString() || dt.Rows[i]["NrKorekty"].ToString() != x.nrKorekty.ToString() || dt.Rows[i]["RokKorekty"].ToString() != x.rokKorekty.ToString() || dt.Rows[i]["MiesiacKorekty"].ToString() != x.miesiacKorekty.ToString() || dt.Rows[i]["Lp"].ToString() != x.lp.ToString()); i++) ;
   if (i != dt.Rows.Count) return i;
   else return -1;
  }
  else return -1;
 }
 static public FAKorPozDodInfo SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
 {
  try {
  int i = 0;
  // Stops at the first row whose named column, as a string, equals wartKolumny.
  for (; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
  // With no match this returns null. An unknown column name also ends in null, through the catch.
  if (i == dt.Rows.Count) return null;
  return DataRow2FAKorPozDodInfo(dt.Rows[i]);
  }catch{return null;}
 }
#region IKlasaDziedzinowa Members

/// <summary>
/// These interface members return fixed values (null, false, "", "") and never touch the database.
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

#endregion

 /// <summary>
 /// Finds the first row whose ExtKlucz equals kluczInfo. Its select leaves out PodstawaZwVAT, so
 /// that field keeps its "" default on the result.
 /// </summary>
 public static FAKorPozDodInfo DajObiekt(string kluczInfo)
 {
  DataTable dt = baza.PolDajDT_DA("select rejestrKorekt, nrKorekty, rokKorekty, miesiacKorekty, lp, extKlucz, extInfo, oper, dataCzas from FAKorPozDodInfo where ExtKlucz=@0", kluczInfo == null ? System.DBNull.Value : (object)kluczInfo, System.Data.DbType.AnsiString, kluczInfo == null ? 1 : kluczInfo.Length);
  FAKorPozDodInfo r = null;
  if (dt.Rows.Count > 0)
  {
    r = DataRow2FAKorPozDodInfo(dt.Rows[0]);
  }
  return r;
 }

}
}
