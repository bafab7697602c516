/*
 * Maps rows of the FKDokPismaFunkcje table to objects and back, through a static database object
 * and a static permissions object that SetBaza and SetUprawnienia must set before any other call.
 * Static readers fill a DataSet or return one object by the composite key wzrRozrRodz plus
 * nrFunkcji. Instance methods insert, update or delete the row for the object's current key and
 * stamp it with the permissions login. Usun runs the update and the delete in one transaction.
 * Further helpers search an in-memory DataTable or load rows with CzyKluczSumy=1 into a caller's
 * table.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.NFK
{
 /// <summary>
 /// One instance holds one table row; wzrRozrRodz and nrFunkcji together identify it in every query
 /// below.
 /// </summary>
 [InitDb]
 [InitUpr]
 public class FKDokPismaFunkcje : IKlasaDziedzinowa
 {

  #region Pola

  public string wzrRozrRodz;
  public int? nrFunkcji;
  public char? typKol;
  public string rozrFunNzRaport1;
  public string rozrFunNzRaport2;
  public string rozrFunkcjaNz;
  public int? iloscZnakow;
  public bool? czySort;
  public bool? czyKluczSumy;
  public bool? czyTylko1Wiersz;

  /// <summary>
  /// Audit columns. Dopisz ignores these values and writes upr.Login and the server's GetDate()
  /// instead; Modyfikuj writes operZaloz and dataCzasZaloz back from these fields.
  /// </summary>
  public string operZaloz;
  public DateTime? dataCzasZaloz;
  public string oper;
  public DateTime? dataCzas;
  #endregion //pola

  #region Atrybuty

  /// <summary>
  /// Shared by all instances and static methods and null until the setters run, so any query made
  /// before then throws NullReferenceException.
  /// </summary>
  private static DostepBd baza;
  private static Uprawnienia upr;
  public static void SetBaza(DostepBd baza1)
  {
   baza = baza1;
  }

  public static void SetUprawnienia(Uprawnienia upr1)
  {
   upr = upr1;
  }
  #endregion //Atrybuty

  #region Konstruktory

  public FKDokPismaFunkcje(string wzrRozrRodz, int? nrFunkcji, char? typKol, string rozrFunNzRaport1, string rozrFunNzRaport2, string rozrFunkcjaNz, int? iloscZnakow, bool? czySort, bool? czyKluczSumy, bool? czyTylko1Wiersz, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
  {
   this.wzrRozrRodz = wzrRozrRodz;
   this.nrFunkcji = nrFunkcji;
   this.typKol = typKol;
   this.rozrFunNzRaport1 = rozrFunNzRaport1;
   this.rozrFunNzRaport2 = rozrFunNzRaport2;
   this.rozrFunkcjaNz = rozrFunkcjaNz;
   this.iloscZnakow = iloscZnakow;
   this.czySort = czySort;
   this.czyKluczSumy = czyKluczSumy;
   this.czyTylko1Wiersz = czyTylko1Wiersz;
   this.operZaloz = operZaloz;
   this.dataCzasZaloz = dataCzasZaloz;
   this.oper = oper;
   this.dataCzas = dataCzas;
  }
  /// <summary>
  /// Used by DataRow2FKDokPismaFunkcje, which then fills the fields one by one.
  /// </summary>
  public FKDokPismaFunkcje()
  {
  }
  #endregion //Konstruktory

  #region Metody

  /// <summary>
  /// The primary key lets callers use Rows.Find on the two key columns. The select returns
  /// lower-case column names, and the mixed-case lookups here still resolve because
  /// DataColumnCollection falls back to case-insensitive matching.
  /// </summary>
  public static DataSet DajWszystko(DataSet ds)
  {
   baza.PolDajDS_DA("select wzrRozrRodz, nrFunkcji, typKol, rozrFunNzRaport1, rozrFunNzRaport2, rozrFunkcjaNz, iloscZnakow, czySort, czyKluczSumy, czyTylko1Wiersz, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokPismaFunkcje", "FKDokPismaFunkcje", ds);
   ds.Tables["FKDokPismaFunkcje"].PrimaryKey = new DataColumn[] { ds.Tables["FKDokPismaFunkcje"].Columns["WzrRozrRodz"], ds.Tables["FKDokPismaFunkcje"].Columns["NrFunkcji"] };
   return ds;
  }

  public static FKDokPismaFunkcje DajObiekt(string wzrRozrRodz, int? nrFunkcji)
  {
   // Each parameter is passed as a triple of value, DbType and size. A null value becomes DBNull
   // with size 1. For example, "AB" gives "AB", AnsiString, 2, and a null nrFunkcji gives DBNull,
   // Int16, 1.
   DataTable dt = baza.PolDajDT_DA("select wzrRozrRodz, nrFunkcji, typKol, rozrFunNzRaport1, rozrFunNzRaport2, rozrFunkcjaNz, iloscZnakow, czySort, czyKluczSumy, czyTylko1Wiersz, operZaloz, dataCzasZaloz, oper, dataCzas from FKDokPismaFunkcje where WzrRozrRodz=@0 AND NrFunkcji=@1", wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2);
   FKDokPismaFunkcje x = null;
   // Only the first row is converted; with no match the result stays null.
   if (dt.Rows.Count > 0)
    x = DataRow2FKDokPismaFunkcje(dt.Rows[0]);
   return x;
  }

  public static bool CzyIstnieje(string wzrRozrRodz, int? nrFunkcji)
  {
   return baza.PolDajInt("select count(*) from FKDokPismaFunkcje where WzrRozrRodz=@0 AND NrFunkcji=@1", wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2) > 0;
  }

  public bool Dopisz()
  {

   // @0 to @9 carry the fields. @10 and @11 both carry upr.Login, for OperZaloz and Oper, and both
   // timestamps come from the database's GetDate(). True is returned whenever PolBezW returns.
   baza.PolBezW("insert into FKDokPismaFunkcje(WzrRozrRodz, NrFunkcji, TypKol, RozrFunNzRaport1, RozrFunNzRaport2, RozrFunkcjaNz, IloscZnakow, CzySort, CzyKluczSumy, CzyTylko1Wiersz, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate(), @11, GetDate())", wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2, !typKol.HasValue ? (object)DBNull.Value : typKol, DbType.StringFixedLength, !typKol.HasValue ? 1 : 1, rozrFunNzRaport1 == null ? (object)DBNull.Value : rozrFunNzRaport1, DbType.AnsiString, rozrFunNzRaport1 == null ? 1 : rozrFunNzRaport1.Length, rozrFunNzRaport2 == null ? (object)DBNull.Value : rozrFunNzRaport2, DbType.AnsiString, rozrFunNzRaport2 == null ? 1 : rozrFunNzRaport2.Length, rozrFunkcjaNz == null ? (object)DBNull.Value : rozrFunkcjaNz, DbType.AnsiString, rozrFunkcjaNz == null ? 1 : rozrFunkcjaNz.Length, !iloscZnakow.HasValue ? (object)DBNull.Value : iloscZnakow, DbType.Int16, !iloscZnakow.HasValue ? 1 : 2, !czySort.HasValue ? (object)DBNull.Value : czySort, DbType.Boolean, !czySort.HasValue ? 1 : 1, !czyKluczSumy.HasValue ? (object)DBNull.Value : czyKluczSumy, DbType.Boolean, !czyKluczSumy.HasValue ? 1 : 1, !czyTylko1Wiersz.HasValue ? (object)DBNull.Value : czyTylko1Wiersz, DbType.Boolean, !czyTylko1Wiersz.HasValue ? 1 : 1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
   return true;
  }

  public bool Modyfikuj()
  {

   // The fifteen triples fill @0 to @14, and the key values appear twice: as new values and in the
   // WHERE clause. This method therefore cannot move a row to a new key. operZaloz and
   // dataCzasZaloz are written back as held, so an object built without them nulls those columns.
   baza.PolBezW("update FKDokPismaFunkcje set WzrRozrRodz=@0, NrFunkcji=@1, TypKol=@2, RozrFunNzRaport1=@3, RozrFunNzRaport2=@4, RozrFunkcjaNz=@5, IloscZnakow=@6, CzySort=@7, CzyKluczSumy=@8, CzyTylko1Wiersz=@9, OperZaloz=@10, DataCzasZaloz=@11, Oper=@12, DataCzas=GetDate() where WzrRozrRodz=@13 and NrFunkcji=@14", wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2, !typKol.HasValue ? (object)DBNull.Value : typKol, DbType.StringFixedLength, !typKol.HasValue ? 1 : 1, rozrFunNzRaport1 == null ? (object)DBNull.Value : rozrFunNzRaport1, DbType.AnsiString, rozrFunNzRaport1 == null ? 1 : rozrFunNzRaport1.Length, rozrFunNzRaport2 == null ? (object)DBNull.Value : rozrFunNzRaport2, DbType.AnsiString, rozrFunNzRaport2 == null ? 1 : rozrFunNzRaport2.Length, rozrFunkcjaNz == null ? (object)DBNull.Value : rozrFunkcjaNz, DbType.AnsiString, rozrFunkcjaNz == null ? 1 : rozrFunkcjaNz.Length, !iloscZnakow.HasValue ? (object)DBNull.Value : iloscZnakow, DbType.Int16, !iloscZnakow.HasValue ? 1 : 2, !czySort.HasValue ? (object)DBNull.Value : czySort, DbType.Boolean, !czySort.HasValue ? 1 : 1, !czyKluczSumy.HasValue ? (object)DBNull.Value : czyKluczSumy, DbType.Boolean, !czyKluczSumy.HasValue ? 1 : 1, !czyTylko1Wiersz.HasValue ? (object)DBNull.Value : czyTylko1Wiersz, DbType.Boolean, !czyTylko1Wiersz.HasValue ? 1 : 1, operZaloz == null ? (object)DBNull.Value : operZaloz, DbType.AnsiString, operZaloz == null ? 1 : operZaloz.Length, !dataCzasZaloz.HasValue ? (object)DBNull.Value : dataCzasZaloz, DbType.DateTime, !dataCzasZaloz.HasValue ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2);
   return true;
  }

  /// <summary>
  /// The update stamps the row with the current login, then the delete removes the row. When this
  /// call opened the transaction, both commit or roll back together. Otherwise the transaction and
  /// connection stay open for the caller to close.
  /// </summary>
  public bool Usun()
  {
   baza.OtworzPolaczenie();
   bool bylaTransakcja = baza.OtworzTransakcje();
   // These set only the in-memory object; Modyfikuj itself sends upr.Login and GetDate() for Oper
   // and DataCzas.
   oper = upr.Login;
   dataCzas = DateTime.Now;
   try
   {
    Modyfikuj();
    baza.PolBezW("delete from FKDokPismaFunkcje where WzrRozrRodz=@0 and NrFunkcji=@1 ", wzrRozrRodz == null ? (object)DBNull.Value : wzrRozrRodz, DbType.AnsiString, wzrRozrRodz == null ? 1 : wzrRozrRodz.Length, !nrFunkcji.HasValue ? (object)DBNull.Value : nrFunkcji, DbType.Int16, !nrFunkcji.HasValue ? 1 : 2);
    if (bylaTransakcja)
    {
     baza.ZamknijTransakcje(true);
     baza.ZamknijPolaczenie();
    }
   }
   catch (Exception e)
   {
    // Rollback and closing happen only for a transaction this call opened; the exception is then
    // rethrown to the caller.
    if (bylaTransakcja)
    {
     baza.ZamknijTransakcje(false);
     baza.ZamknijPolaczenie();
    }
    throw e;
   }
   return true;
  }

  /// <summary>
  /// Each field has its own try, so an unreadable column leaves just that field null. For example,
  /// an empty TypKol string makes [0] throw and typKol stays null, while the other fields are still
  /// read. Values round-trip through ToString and Parse; a smallint 5 becomes "5" and then 5.
  /// </summary>
  public static FKDokPismaFunkcje DataRow2FKDokPismaFunkcje(DataRow dr)
  {
   try
   {
    FKDokPismaFunkcje x = new FKDokPismaFunkcje();
    try { x.wzrRozrRodz = dr.IsNull("WzrRozrRodz") ? null : dr["WzrRozrRodz"].ToString(); }
    catch { }
    try { x.nrFunkcji = dr.IsNull("NrFunkcji") ? (int?)null : int.Parse(dr["NrFunkcji"].ToString()); }
    catch { }
    try { x.typKol = dr.IsNull("TypKol") ? (char?)null : dr["TypKol"].ToString()[0]; }
    catch { }
    try { x.rozrFunNzRaport1 = dr.IsNull("RozrFunNzRaport1") ? null : dr["RozrFunNzRaport1"].ToString(); }
    catch { }
    try { x.rozrFunNzRaport2 = dr.IsNull("RozrFunNzRaport2") ? null : dr["RozrFunNzRaport2"].ToString(); }
    catch { }
    try { x.rozrFunkcjaNz = dr.IsNull("RozrFunkcjaNz") ? null : dr["RozrFunkcjaNz"].ToString(); }
    catch { }
    try { x.iloscZnakow = dr.IsNull("IloscZnakow") ? (int?)null : int.Parse(dr["IloscZnakow"].ToString()); }
    catch { }
    try { x.czySort = dr.IsNull("CzySort") ? (bool?)null : bool.Parse(dr["CzySort"].ToString()); }
    catch { }
    try { x.czyKluczSumy = dr.IsNull("CzyKluczSumy") ? (bool?)null : bool.Parse(dr["CzyKluczSumy"].ToString()); }
    catch { }
    try { x.czyTylko1Wiersz = dr.IsNull("CzyTylko1Wiersz") ? (bool?)null : bool.Parse(dr["CzyTylko1Wiersz"].ToString()); }
    catch { }
    try { x.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); }
    catch { }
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
    return null;
   }
  }

  /// <summary>
  /// Linear scan comparing both key columns as text, e.g. nrFunkcji 3 matches a cell whose text is
  /// "3". Returns the row index, or -1 when x is null or no row matches.
  /// </summary>
  public static int SzukajPozWDT(FKDokPismaFunkcje x, DataTable dt)
  {
   if (x != null)
   {
    int i = 0;
    while ((i < dt.Rows.Count) && !((dt.Rows[i]["WzrRozrRodz"].ToString() == x.wzrRozrRodz.ToString()) && (dt.Rows[i]["NrFunkcji"].ToString() == x.nrFunkcji.ToString())))
     i++;
    return (i != dt.Rows.Count) ? i : -1;

   }
   return -1;
  }

  /// <summary>
  /// Returns the first row whose column text equals wartKolumny, converted to an object. Returns
  /// null when no row matches or on any exception, such as an unknown column name.
  /// </summary>
  public static FKDokPismaFunkcje SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
  {
   try
   {
    int i = 0;
    while ((i < dt.Rows.Count) && ((dt.Rows[i][nazwaKolumny].ToString() != wartKolumny)))
     i++;
    return (i != dt.Rows.Count) ? DataRow2FKDokPismaFunkcje(dt.Rows[i]) : null;
   }
   catch { return null; }
  }
  #endregion

  /// <summary>
  /// These interface members return fixed values whatever klucz is passed.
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
  /// Loads NrFunkcji as Symbol and RozrFunkcjaNz as Nazwa for rows with CzyKluczSumy=1 into dt's
  /// DataSet under dt's name, so dt must already belong to a DataSet.
  /// </summary>
  public static void DajFunkcjeCAS(DataTable dt)
  {
   string text = "SELECT\tNrFunkcji Symbol, RozrFunkcjaNz Nazwa\r\nFROM\tFKDokPismaFunkcje  WHERE CzyKluczSumy=1";
   baza.PolDajDS_DA(text, dt.TableName, dt.DataSet);
  }

  /// <summary>
  /// Same pattern with WzrRozrRodz alone as Nazwa; without DISTINCT, a name repeats once per
  /// matching function row.
  /// </summary>
  public static void DajWzorceCAS(DataTable dt)
  {
   string text = "SELECT\tWzrRozrRodz Nazwa\r\nFROM\tFKDokPismaFunkcje  WHERE CzyKluczSumy=1";
   baza.PolDajDS_DA(text, dt.TableName, dt.DataSet);
  }
 }
}
