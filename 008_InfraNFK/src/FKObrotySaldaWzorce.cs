/*
 * Maps rows of the FKObrotySaldaWzorce table to objects and back, using the three-part key OkresO,
 * Operator, WzrObrSaldaSymb. Static members read rows into a DataSet, a DataTable or KodOpis
 * arrays, and instance members insert, update or delete the row that the object's key fields
 * identify. All database access goes through the static baza field and the operator login comes
 * from upr, so SetBaza and SetUprawnienia must be called before any query or write method.
 * DataRow2FKObrotySaldaWzorce turns a fetched row into an object, and both DajObiekt and
 * SzukajPozWDTPoKolumnie rely on it. Usun calls Modyfikuj to stamp the row with the current login,
 * then deletes it, inside a transaction it may open itself.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra;
using Infra.Typy;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK.ZarzadzanieRaportami;
namespace Infra.NFK
{


 /// <summary>
 ///Klasa/tabela: FKObrotySaldaWzorce
 /// </summary>
 /// 
 [InitDb]
 [InitUpr]
 public class FKObrotySaldaWzorce : IKlasaDziedzinowa
 {
  /// <summary>
  /// okresO, operator_ and wzrObrSaldaSymb together form the key used in every where clause of this
  /// class.
  /// </summary>
  public int? okresO;
  /// <summary>
  /// The trailing underscore is needed because operator is a C# keyword; the column itself is named
  /// Operator.
  /// </summary>
  public string operator_;
  public string wzrObrSaldaSymb;
  public char? wzrObrSaldaDla;
  public char? wzrObrSaldaRodzRap;
  public char? wzrObrSaldaJakOkres;
  public string wzrObrSaldaNz;
  public string wzrObrSaldaOpis;
  /// <summary>
  /// Dopisz ignores operZaloz, dataCzasZaloz, oper and dataCzas: it writes the login from upr and
  /// the server's GetDate() instead. Modyfikuj writes only operZaloz and dataCzasZaloz from these
  /// fields.
  /// </summary>
  public bool? czyWpisInstalacyjny;
  public string operZaloz;
  public DateTime? dataCzasZaloz;
  public string oper;
  public DateTime? dataCzas;

  /// <summary>
  /// Shared by every instance and static method; it stays null until SetBaza is called.
  /// </summary>
  private static DostepBd baza;
  /// <summary>
  /// Only its Login is read, by Dopisz, Modyfikuj and Usun; it stays null until SetUprawnienia is
  /// called.
  /// </summary>
  private static Uprawnienia upr;
  public static void SetBaza(DostepBd baza1) { baza = baza1; }
  public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

  /// <summary>
  /// Tworzy obiekt klasy
  /// </summary>
  /// <param name="okresO"></param>
  /// <param name="operator_"></param>
  /// <param name="wzrObrSaldaSymb"></param>
  /// <param name="wzrObrSaldaDla"></param>
  /// <param name="wzrObrSaldaRodzRap"></param>
  /// <param name="wzrObrSaldaJakOkres"></param>
  /// <param name="wzrObrSaldaNz"></param>
  /// <param name="wzrObrSaldaOpis"></param>
  /// <param name="czyWpisInstalacyjny"></param>
  /// <param name="operZaloz"></param>
  /// <param name="dataCzasZaloz"></param>
  /// <param name="oper"></param>
  /// <param name="dataCzas"></param>
  public FKObrotySaldaWzorce(int? okresO, string operator_, string wzrObrSaldaSymb, char? wzrObrSaldaDla, char? wzrObrSaldaRodzRap, char? wzrObrSaldaJakOkres, string wzrObrSaldaNz, string wzrObrSaldaOpis, bool? czyWpisInstalacyjny, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas) 
  {
   this.okresO = okresO;
   this.operator_ = operator_;
   this.wzrObrSaldaSymb = wzrObrSaldaSymb;
   this.wzrObrSaldaDla = wzrObrSaldaDla;
   this.wzrObrSaldaRodzRap = wzrObrSaldaRodzRap;
   this.wzrObrSaldaJakOkres = wzrObrSaldaJakOkres;
   this.wzrObrSaldaNz = wzrObrSaldaNz;
   this.wzrObrSaldaOpis = wzrObrSaldaOpis;
   this.czyWpisInstalacyjny = czyWpisInstalacyjny;
   this.operZaloz = operZaloz;
   this.dataCzasZaloz = dataCzasZaloz;
   this.oper = oper;
   this.dataCzas = dataCzas;
  }

  /// <summary>
  /// Konstruktor bezparametryczny
  /// </summary>
  public FKObrotySaldaWzorce()
  {
  }

	/// <summary>
	/// Dodaje tabelę FKObrotySaldaWzorce do podanego zbioru danych
	/// </summary>
	/// <param name="ds">Zbiór danych do którego ma zostać dodana tabela FKObrotySaldaWzorce</param>
	/// <returns>zbiór danych z dodaną tabelą FKObrotySaldaWzorce</returns>
  public static DataSet DajWszystko(DataSet ds)
  {
   // Setting PrimaryKey lets callers use Rows.Find with the three key values. The key columns are
   // looked up as OkresO, Operator and WzrObrSaldaSymb while the select list spells them okresO,
   // operator and wzrObrSaldaSymb; this works because DataColumnCollection falls back to a
   // case-insensitive name match.
   baza.PolDajDS_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaDla, wzrObrSaldaRodzRap, wzrObrSaldaJakOkres, wzrObrSaldaNz, wzrObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorce", "FKObrotySaldaWzorce", ds);
   ds.Tables["FKObrotySaldaWzorce"].PrimaryKey = new DataColumn[] { ds.Tables["FKObrotySaldaWzorce"].Columns["OkresO"], ds.Tables["FKObrotySaldaWzorce"].Columns["Operator"], ds.Tables["FKObrotySaldaWzorce"].Columns["WzrObrSaldaSymb"] };
   return ds;
  }

  /// <summary>
  /// Tworzy obiekt pobierając dane z bazy danych na podstawie klucza
  /// </summary>
  /// <param name="okresO"></param>
  /// <param name="operator_"></param>
  /// <param name="wzrObrSaldaSymb"></param>
  /// <returns></returns>
  public static FKObrotySaldaWzorce DajObiekt(int? okresO, string operator_, string wzrObrSaldaSymb)
  {
   // Each parameter is passed as a triple of value, DbType and size. A null value becomes
   // DBNull.Value with size 1, an Int16 has size 2, and a string uses its length. For example,
   // operator_ "ABC" is sent as "ABC", AnsiString, 3.
   DataTable dt = baza.PolDajDT_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaDla, wzrObrSaldaRodzRap, wzrObrSaldaJakOkres, wzrObrSaldaNz, wzrObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorce where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2", okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, operator_==null?DBNull.Value:(object)operator_ , DbType.AnsiString, operator_==null?1:operator_.Length, wzrObrSaldaSymb==null?DBNull.Value:(object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb==null?1:wzrObrSaldaSymb.Length);
   FKObrotySaldaWzorce obj = null;
   // Only the first row is used; when no row matches, the method returns null.
   if (dt.Rows.Count > 0)
    obj = DataRow2FKObrotySaldaWzorce(dt.Rows[0]);
   return obj;
  }

  /// <summary>
  /// Sprawdza, czy w tabeli istnieje wiersz na podstawie klucza
  /// </summary>
  /// <param name="okresO"></param>
  /// <param name="operator_"></param>
  /// <param name="wzrObrSaldaSymb"></param>
  /// <returns></returns>
  public static bool CzyIstnieje(int? okresO, string operator_, string wzrObrSaldaSymb)
  {
   // Runs the same keyed filter as DajObiekt but counts rows, so the result is true when at least
   // one row has the key.
   return baza.PolDajInt("select count(*) from FKObrotySaldaWzorce where OkresO=@0 AND Operator=@1 AND WzrObrSaldaSymb=@2", okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, operator_==null?DBNull.Value:(object)operator_ , DbType.AnsiString, operator_==null?1:operator_.Length, wzrObrSaldaSymb==null?DBNull.Value:(object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb==null?1:wzrObrSaldaSymb.Length) > 0;
  }
  
  /// <summary>
  /// Dodaje rekord do tabeli
  /// </summary>
  public bool Dopisz()
  {
   // Both @9 and @10 receive upr.Login, so OperZaloz and Oper start out equal, and both timestamps
   // come from the server's GetDate(). The three char? fields are sent as fixed-length strings of
   // size 1.
   baza.PolBezW("insert into FKObrotySaldaWzorce(OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaDla, WzrObrSaldaRodzRap, WzrObrSaldaJakOkres, WzrObrSaldaNz, WzrObrSaldaOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, GetDate(), @10, GetDate())",
    okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, operator_==null?DBNull.Value:(object)operator_ , DbType.AnsiString, operator_==null?1:operator_.Length, wzrObrSaldaSymb==null?DBNull.Value:(object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb==null?1:wzrObrSaldaSymb.Length, wzrObrSaldaDla==null?DBNull.Value:(object)wzrObrSaldaDla, DbType.StringFixedLength, wzrObrSaldaDla==null?1:1, wzrObrSaldaRodzRap==null?DBNull.Value:(object)wzrObrSaldaRodzRap, DbType.StringFixedLength, wzrObrSaldaRodzRap==null?1:1, wzrObrSaldaJakOkres==null?DBNull.Value:(object)wzrObrSaldaJakOkres, DbType.StringFixedLength, wzrObrSaldaJakOkres==null?1:1, wzrObrSaldaNz==null?DBNull.Value:(object)wzrObrSaldaNz , DbType.AnsiString, wzrObrSaldaNz==null?1:wzrObrSaldaNz.Length, wzrObrSaldaOpis==null?DBNull.Value:(object)wzrObrSaldaOpis , DbType.AnsiString, wzrObrSaldaOpis==null?1:wzrObrSaldaOpis.Length, czyWpisInstalacyjny==null?DBNull.Value:(object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny==null?1:1, upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
   // The result is always true. It does not report whether a row was actually inserted.
   return true;
  }

  /// <summary>
  /// Aktualizuje rekord do tabeli
  /// </summary>
  public bool Modyfikuj()
  {
   // The where clause uses the same key fields as the set clause, so this call cannot change a
   // key. OperZaloz and DataCzasZaloz are written from the object's fields, so the object should
   // carry them, for example after being loaded with DajObiekt, or those columns are set to NULL.
   // Oper always takes the current login and DataCzas always takes GetDate().
   baza.PolBezW("update FKObrotySaldaWzorce set OkresO=@0, Operator=@1, WzrObrSaldaSymb=@2, WzrObrSaldaDla=@3, WzrObrSaldaRodzRap=@4, WzrObrSaldaJakOkres=@5, WzrObrSaldaNz=@6, WzrObrSaldaOpis=@7, CzyWpisInstalacyjny=@8, OperZaloz=@9, DataCzasZaloz=@10, Oper=@11, DataCzas=GetDate() where OkresO=@12 and Operator=@13 and WzrObrSaldaSymb=@14", 
    okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, operator_==null?DBNull.Value:(object)operator_ , DbType.AnsiString, operator_==null?1:operator_.Length, wzrObrSaldaSymb==null?DBNull.Value:(object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb==null?1:wzrObrSaldaSymb.Length, wzrObrSaldaDla==null?DBNull.Value:(object)wzrObrSaldaDla, DbType.StringFixedLength, wzrObrSaldaDla==null?1:1, wzrObrSaldaRodzRap==null?DBNull.Value:(object)wzrObrSaldaRodzRap, DbType.StringFixedLength, wzrObrSaldaRodzRap==null?1:1, wzrObrSaldaJakOkres==null?DBNull.Value:(object)wzrObrSaldaJakOkres, DbType.StringFixedLength, wzrObrSaldaJakOkres==null?1:1, wzrObrSaldaNz==null?DBNull.Value:(object)wzrObrSaldaNz , DbType.AnsiString, wzrObrSaldaNz==null?1:wzrObrSaldaNz.Length, wzrObrSaldaOpis==null?DBNull.Value:(object)wzrObrSaldaOpis , DbType.AnsiString, wzrObrSaldaOpis==null?1:wzrObrSaldaOpis.Length, czyWpisInstalacyjny==null?DBNull.Value:(object)czyWpisInstalacyjny, DbType.Boolean, czyWpisInstalacyjny==null?1:1, operZaloz==null?DBNull.Value:(object)operZaloz , DbType.AnsiString, operZaloz==null?1:operZaloz.Length, dataCzasZaloz==null?DBNull.Value:(object)dataCzasZaloz, DbType.DateTime, dataCzasZaloz==null?1:4, upr.Login, DbType.AnsiString, upr.Login.Length, okresO==null?DBNull.Value:(object)okresO, DbType.Int16, okresO==null?1:2, operator_==null?DBNull.Value:(object)operator_ , DbType.AnsiString, operator_==null?1:operator_.Length, wzrObrSaldaSymb==null?DBNull.Value:(object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb==null?1:wzrObrSaldaSymb.Length);
   return true;
  }
  
  /// <summary>
  /// Usuwa rekord z tabeli
  /// </summary>
  public bool Usun()
  {
   // The connection and transaction are closed here only when OtworzTransakcje returned true, both
   // on success and on failure.
   baza.OtworzPolaczenie();
   bool czy_tran = baza.OtworzTransakcje();
   // These assignments keep the object's fields in line with what Modyfikuj writes for Oper and
   // DataCzas.
   oper = upr.Login;
   dataCzas = DateTime.Now;
   try
   {
    // The update runs before the delete and in the same transaction, so the row carries the
    // deleting login and time at the moment it is removed.
    Modyfikuj();
    baza.PolBezW("delete from FKObrotySaldaWzorce where OkresO=@0 and Operator=@1 and WzrObrSaldaSymb=@2 ", okresO == null ? DBNull.Value : (object)okresO, DbType.Int16, okresO == null ? 1 : 2, operator_ == null ? DBNull.Value : (object)operator_ , DbType.AnsiString, operator_ == null ? 1 : operator_.Length, wzrObrSaldaSymb == null ? DBNull.Value : (object)wzrObrSaldaSymb , DbType.AnsiString, wzrObrSaldaSymb == null ? 1 : wzrObrSaldaSymb.Length);
    if (czy_tran)
    {
     baza.ZamknijTransakcje(true);
     baza.ZamknijPolaczenie();
    }
   }
   catch (Exception ex)
   {
    // Any exception from the update or the delete rolls back the whole transaction and is then
    // rethrown to the caller.
    if (czy_tran)
    {
     baza.ZamknijTransakcje(false);
     baza.ZamknijPolaczenie();
    }
    throw ex;
   }
   return true;
  }
  
	/// <summary>
	/// Konwertuje DataRow na obiekt klasy
	/// </summary>
	/// <param name="dr">DataRow</param>
	/// <returns>obiekt klasy</returns>
  public static FKObrotySaldaWzorce DataRow2FKObrotySaldaWzorce(DataRow dr)
  {
   try
   {
    // Each field is read in its own try/catch, so a missing column or an unparsable value leaves
    // only that field null and does not abandon the whole row.
    FKObrotySaldaWzorce obj = new FKObrotySaldaWzorce();
    try{ obj.okresO = dr.IsNull("OkresO") ? (int?)null : int.Parse(dr["OkresO"].ToString()); }catch{}
    try { obj.operator_ = dr.IsNull("Operator") ? null : dr["Operator"].ToString(); } catch { }
    try { obj.wzrObrSaldaSymb = dr.IsNull("WzrObrSaldaSymb") ? null : dr["WzrObrSaldaSymb"].ToString(); } catch { }
    // Only the first character of the stored text is kept. An empty string throws, is caught, and
    // leaves the field null.
    try{ obj.wzrObrSaldaDla = dr.IsNull("WzrObrSaldaDla") ? (char?)null : dr["WzrObrSaldaDla"].ToString()[0]; }catch{}
    try{ obj.wzrObrSaldaRodzRap = dr.IsNull("WzrObrSaldaRodzRap") ? (char?)null : dr["WzrObrSaldaRodzRap"].ToString()[0]; }catch{}
    try{ obj.wzrObrSaldaJakOkres = dr.IsNull("WzrObrSaldaJakOkres") ? (char?)null : dr["WzrObrSaldaJakOkres"].ToString()[0]; }catch{}
    try { obj.wzrObrSaldaNz = dr.IsNull("WzrObrSaldaNz") ? null : dr["WzrObrSaldaNz"].ToString(); } catch { }
    try { obj.wzrObrSaldaOpis = dr.IsNull("WzrObrSaldaOpis") ? null : dr["WzrObrSaldaOpis"].ToString(); } catch { }
    // bool.Parse accepts "True" and "False", the forms that Boolean.ToString produces for a bit
    // column.
    try{ obj.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? (bool?)null : bool.Parse(dr["CzyWpisInstalacyjny"].ToString()); }catch{}
    try { obj.operZaloz = dr.IsNull("OperZaloz") ? null : dr["OperZaloz"].ToString(); } catch { }
    try{ obj.dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : DateTime.Parse(dr["DataCzasZaloz"].ToString()); }catch{}
    try { obj.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
    try{ obj.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); }catch{}
    return obj;
   }
   catch
   {
    // Reached only if something outside the per-field guards fails; the caller then gets null
    // instead of an exception.
    return null;
   }
  }

  /// <summary>
  /// Scans the rows in order and compares the string forms of the three key columns, returning the
  /// first matching index, or -1 when x is null or no row matches. x.operator_ and
  /// x.wzrObrSaldaSymb must be non-null because ToString is called on them. A null okresO gives "",
  /// which matches a DBNull cell, since DBNull also prints as "".
  /// </summary>
  public static int SzukajPozWDT(FKObrotySaldaWzorce x, DataTable dt)
  {
  if (x != null)
  {
   int i = 0;
   while (i < dt.Rows.Count && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString() || dt.Rows[i]["Operator"].ToString() != x.operator_.ToString() || dt.Rows[i]["WzrObrSaldaSymb"].ToString() != x.wzrObrSaldaSymb.ToString())) i++;
   if (i != dt.Rows.Count) return i;
   else return -1;
  }
  else return -1;
  }
 
  /// <summary>
  /// Returns the first row whose nazwaKolumny cell, in string form, equals wartKolumny, converted
  /// to an object. A DBNull cell compares as "". An unknown column name or any other error gives
  /// null, and so does no match.
  /// </summary>
  public static FKObrotySaldaWzorce SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
 {
   try
   {
    int i = 0;
    while (i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
    if (i != dt.Rows.Count) return FKObrotySaldaWzorce.DataRow2FKObrotySaldaWzorce(dt.Rows[i]);
    else return null;
   }
   catch { return null; }
  }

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

		/// <summary>
		/// Dodaje tabelę FKObrotySaldaWzorce do podanego zbioru danych na podstawie podanego okresu
		/// </summary>
		/// <param name="okres">Warunek - okres na którym może być stworzony obrót (salda) </param>
		/// <param name="ds">Zbiór danych do którego ma zostać dodana tabela FKObrotySaldaWzorce</param>
		/// <returns>zbiór danych z dodaną tabelą FKObrotySaldaWzorce na podstawie podanego oresu</returns>
  		public static DataSet DajWszystko(int okres, DataSet ds)
  {
   // Same as the parameterless DajWszystko but restricted to one OkresO. Here the period is sent
   // as Int32 with size 4, while the other queries send it as Int16.
   baza.PolDajDS_DA("select okresO, operator, wzrObrSaldaSymb, wzrObrSaldaDla, wzrObrSaldaRodzRap, wzrObrSaldaJakOkres, wzrObrSaldaNz, wzrObrSaldaOpis, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKObrotySaldaWzorce where OkresO=@0", "FKObrotySaldaWzorce", ds, okres, DbType.Int32, 4);
   ds.Tables["FKObrotySaldaWzorce"].PrimaryKey = new DataColumn[] { ds.Tables["FKObrotySaldaWzorce"].Columns["OkresO"], ds.Tables["FKObrotySaldaWzorce"].Columns["Operator"], ds.Tables["FKObrotySaldaWzorce"].Columns["WzrObrSaldaSymb"] };
   return ds;
  }

  /// <summary>
  /// Pobiera wzorce obrotów (sald) dla danego okresu, operatora, dostępnych dla danego raportu
  /// </summary>
  /// <param name="okresO"></param>
  /// <param name="operator_"></param>
  /// <param name="raportDla"></param>
  /// <param name="ds"></param>
  public static void DajWszystkoOkresO(int okresO, string operator_, RaportDlaEnum raportDla, DataSet ds)
  {
      // A null operator is turned into an empty string so that Length can be taken, and the filter
      // then matches rows whose Operator is stored as an empty string.
      if (operator_ == null)
          operator_ = string.Empty;

      string query =
@"SELECT	OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaDla, WzrObrSaldaRodzRap, WzrObrSaldaJakOkres, WzrObrSaldaNz, WzrObrSaldaOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas
FROM	FKObrotySaldaWzorce
WHERE	OkresO = @0
    AND Operator = @1
    AND WzrObrSaldaDla = @2";

      // Unlike DajWszystko, this fills the table without setting a primary key. The WzrObrSaldaDla
      // filter is the text code that RaportDlaEnumRozszerzenia.DajKod gives for raportDla.
      baza.PolDajDS_DA(
          query,
          "FKObrotySaldaWzorce",
          ds,
          okresO, DbType.Int16, 2,
          operator_, DbType.AnsiString, operator_.Length,
          RaportDlaEnumRozszerzenia.DajKod(raportDla), DbType.AnsiString, RaportDlaEnumRozszerzenia.DajKod(raportDla).Length);
  }

  /// <summary>
  /// Only operator_ is normalised, so wzrObrSaldaDla must not be null. Note that the argument order
  /// here (okresO, wzrObrSaldaDla, operator_) differs from DajWzorceSkrot (okresO, operator_,
  /// wzrObrSaldaDla). Since both are strings, swapped arguments still compile.
  /// </summary>
  public static void DajWzorce(int okresO, string wzrObrSaldaDla, string operator_, RodzajRaportuEnum rodzajRaportu, OkresRaportuEnum okresRaportu, DataSet ds)
  {
      if (operator_ == null)
          operator_ = string.Empty;

      string query =
@"SELECT	OkresO, Operator, WzrObrSaldaSymb, WzrObrSaldaDla, WzrObrSaldaRodzRap, WzrObrSaldaJakOkres, WzrObrSaldaNz, WzrObrSaldaOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas
FROM	FKObrotySaldaWzorce
WHERE	OkresO = @0
    AND WzrObrSaldaDla = @1
    AND WzrObrSaldaRodzRap = @2
    AND WzrObrSaldaJakOkres = @3
    AND Operator = @4";
      // rodzajRaportu and okresRaportu are turned into their text codes by the enum extension
      // helpers and matched against WzrObrSaldaRodzRap and WzrObrSaldaJakOkres.
      baza.PolDajDS_DA(query, "FKObrotySaldaWzorce", ds,
          okresO, DbType.Int16, 2,
          wzrObrSaldaDla, DbType.AnsiString, wzrObrSaldaDla.Length,
          RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu), DbType.AnsiString, RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu).Length,
          OkresRaportuEnumRozszerzenia.DajKod(okresRaportu), DbType.AnsiString, OkresRaportuEnumRozszerzenia.DajKod(okresRaportu).Length,
          operator_, DbType.AnsiString, operator_.Length);
  }

  /// <summary>
  /// Applies the same filter as DajWzorce but fetches only the symbol and the name. It returns one
  /// KodOpis per row, in the order the query returns them, or an empty array when nothing matches.
  /// </summary>
  public static KodOpis[] DajWzorceSkrot(int okresO, string operator_, string wzrObrSaldaDla, RodzajRaportuEnum rodzajRaportu, OkresRaportuEnum okresRaportu)
  {
      if (operator_ == null)
          operator_ = string.Empty;

      string query =
@"SELECT	WzrObrSaldaSymb, WzrObrSaldaNz
FROM	FKObrotySaldaWzorce
WHERE	OkresO = @0
    AND WzrObrSaldaDla = @1
    AND WzrObrSaldaRodzRap = @2
    AND WzrObrSaldaJakOkres = @3
    AND Operator = @4";
      DataTable dt = baza.PolDajDT_DA(query,
          okresO, DbType.Int16, 2,
          wzrObrSaldaDla, DbType.AnsiString, wzrObrSaldaDla.Length,
          RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu), DbType.AnsiString, RodzajRaportuEnumRozszerzenia.DajKod(rodzajRaportu).Length,
          OkresRaportuEnumRozszerzenia.DajKod(okresRaportu), DbType.AnsiString, OkresRaportuEnumRozszerzenia.DajKod(okresRaportu).Length,
          operator_, DbType.AnsiString, operator_.Length);

      KodOpis[] r = new KodOpis[dt.Rows.Count];
      for (int i = 0; i < r.Length; i++)
      {
          DataRow dr = dt.Rows[i];
          // Column 0 is WzrObrSaldaSymb and column 1 is WzrObrSaldaNz, following the select order.
          // The direct string casts require both to be non-null, because a DBNull value fails the
          // cast.
          r[i] = new KodOpis((string)dr[0], (string)dr[1]);
      }
      return r;
  }

  /// <summary>
  /// A narrower version of the overload above: it filters only by period, WzrObrSaldaDla and
  /// operator, ignoring report kind and period type. wzrObrSaldaDla must not be null.
  /// </summary>
  public static KodOpis[] DajWzorceSkrot(int okresO, string operator_, string wzrObrSaldaDla)
  {
      if (operator_ == null)
          operator_ = string.Empty;

      string query =
@"SELECT	WzrObrSaldaSymb, WzrObrSaldaNz
FROM	FKObrotySaldaWzorce
WHERE	OkresO = @0
    AND WzrObrSaldaDla = @1
    AND Operator = @2";
      DataTable dt = baza.PolDajDT_DA(query,
          okresO, DbType.Int16, 2,
          wzrObrSaldaDla, DbType.AnsiString, wzrObrSaldaDla.Length,
          operator_, DbType.AnsiString, operator_.Length);

      KodOpis[] r = new KodOpis[dt.Rows.Count];
      for (int i = 0; i < r.Length; i++)
      {
          DataRow dr = dt.Rows[i];
          // As in the other overload, a NULL symbol or name in any row makes the cast throw.
          r[i] = new KodOpis((string)dr[0], (string)dr[1]);
      }
      return r;
  }
 }
 

}
