/*
 * Maps rows of the FKVatSumyWzorzec database table to objects and back, keyed by the four columns
 * OkresO, RokObOd, McObOd and WzorzecSumyVat. Static methods read the table into a DataSet or
 * DataTable, fetch or count one row by key, or search rows already loaded. Instance methods
 * insert, update and delete the row that matches the object's current key. Every database call
 * goes through the static baza, and writes stamp the operator with upr.Login, so SetBaza and
 * SetUprawnienia must run before any other member is used.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;
using Infra.Formy;
using Infra.Bezpieczenstwo;

namespace Infra.NFK
{
////////////////////////////////////////////////////////////////
[InitDb]
[InitUpr]
public class FKVatSumyWzorzec:IKlasaDziedzinowa
{
/// <summary>
/// First of the four key fields; the object's current values of these four pick the row that
/// Modyfikuj and Usun act on.
/// </summary>
public int? okresO;
public int? rokObOd;
public int? mcObOd;
public string wzorzecSumyVat;
public string nzWzorca;
public bool? czyWpisInstalacyjny;
/// <summary>
/// Creator's login and time are taken from upr.Login and server GetDate() on insert; the instance's
/// own values are ignored there and are written back only by Modyfikuj.
/// </summary>
public string operZaloz;
public DateTime? dataCzasZaloz;
public string oper;
public DateTime? dataCzas;
/// <summary>
/// Shared by all instances and static methods; a null here surfaces as a NullReferenceException on
/// the first query.
/// </summary>
private static DostepBd baza;
private static Uprawnienia upr;
public static void SetBaza(DostepBd baza1) {baza=baza1;}
public static void SetUprawnienia(Uprawnienia upr1) {upr=upr1;}
////////////////////////////////////////////////////////////////
      // konstruktory  
      public FKVatSumyWzorzec(
                   int? okresO
     ,             int? rokObOd
     ,             int? mcObOd
     ,             string wzorzecSumyVat
     ,             string nzWzorca
     ,             bool? czyWpisInstalacyjny
     ,             string operZaloz
     ,             DateTime? dataCzasZaloz
     ,             string oper
     ,             DateTime? dataCzas
      )
       {
         // Copies each argument unchanged, with no checks, so a key part may be null and is then
         // sent as DBNull.
         this.okresO = okresO;
         this.rokObOd = rokObOd;
         this.mcObOd = mcObOd;
         this.wzorzecSumyVat = wzorzecSumyVat;
         this.nzWzorca = nzWzorca;
         this.czyWpisInstalacyjny = czyWpisInstalacyjny;
         this.operZaloz = operZaloz;
         this.dataCzasZaloz = dataCzasZaloz;
         this.oper = oper;
         this.dataCzas = dataCzas;
       }
       public FKVatSumyWzorzec() {}
////////////////////////////////////////////////////////////////
       public static DataSet DajWszystko(DataSet ds)
       {
         // Fills, or adds to, the "FKVatSumyWzorzec" table in the caller's DataSet with the whole
         // table, no filter.
         baza.PolDajDS_DA(
           "select okresO, rokObOd, mcObOd, wzorzecSumyVat, nzWzorca, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSumyWzorzec"
               , "FKVatSumyWzorzec", ds);
         // Columns are named by their table-column spelling while the select uses lower case;
         // DataTable column lookup ignores case, so both refer to the same columns. The key lets
         // callers use Rows.Find on the four key values.
         ds.Tables["FKVatSumyWzorzec"].PrimaryKey = new DataColumn[]{ds.Tables["FKVatSumyWzorzec"].Columns["OkresO"],ds.Tables["FKVatSumyWzorzec"].Columns["RokObOd"],ds.Tables["FKVatSumyWzorzec"].Columns["McObOd"],ds.Tables["FKVatSumyWzorzec"].Columns["WzorzecSumyVat"]};
         return ds;
       }
////////////////////////////////////////////////////////////////
       public static FKVatSumyWzorzec DajObiekt(
                   int? okresO
     ,             int? rokObOd
     ,             int? mcObOd
     ,             string wzorzecSumyVat
    )
       {
         // Parameters come in triples of value, DbType and size: a null value goes as DBNull with
         // size 1, a short gets size 2 and a string its length, so a WzorzecSumyVat of "AB" is
         // sent with size 2.
         DataTable dt = baza.PolDajDT_DA("select okresO, rokObOd, mcObOd, wzorzecSumyVat, nzWzorca, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSumyWzorzec where OkresO=@0 AND RokObOd=@1 AND McObOd=@2 AND WzorzecSumyVat=@3", okresO == null?(object)DBNull.Value:(object)okresO
           , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
           , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
           , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
           , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length)
         );
         FKVatSumyWzorzec x = null;
         // When no row matches, null is returned; when several match, only the first is used.
         if (dt.Rows.Count>0) x = DataRow2FKVatSumyWzorzec(dt.Rows[0]);
         return x;
       }
////////////////////////////////////////////////////////////////
       public static bool CzyIstnieje(
                   int? okresO
     ,             int? rokObOd
     ,             int? mcObOd
     ,             string wzorzecSumyVat
      )
       {
         // True when count(*) is at least one. With a null key part the comparison "= NULL"
         // matches no row under standard SQL, so the result is false.
         return baza.PolDajInt("select count(*) from FKVatSumyWzorzec where OkresO=@0 AND RokObOd=@1 AND McObOd=@2 AND WzorzecSumyVat=@3", okresO == null?(object)DBNull.Value:(object)okresO
           , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
           , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
           , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
           , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length)
         ) > 0;
       }
////////////////////////////////////////////////////////////////
       public bool Dopisz()
       {
              // OperZaloz and Oper both get upr.Login, and both timestamps come from the server's
              // GetDate(), not from the client clock.
              baza.PolBezW("insert into FKVatSumyWzorzec(OkresO, RokObOd, McObOd, WzorzecSumyVat, NzWzorca, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @7, GetDate())"
                  , okresO == null?(object)DBNull.Value:(object)okresO
                  , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
                  , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
                  , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
                  , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length), nzWzorca==null?(object)DBNull.Value:(object)nzWzorca
                  , DbType.AnsiString, (nzWzorca == null?1:nzWzorca.Length), czyWpisInstalacyjny == null?(object)DBNull.Value:(object)czyWpisInstalacyjny
                  , DbType.Boolean, (czyWpisInstalacyjny == null?1:1), upr.Login, DbType.AnsiString, upr.Login.Length, upr.Login
                  , DbType.AnsiString, upr.Login.Length
              );
              // True is returned once PolBezW returns; the call's outcome is not inspected here.
              return true;
           }
////////////////////////////////////////////////////////////////
       public bool Modyfikuj()
       {
              // The key is set to the same values it is matched by, so this never moves a row to a
              // new key; to change a key, delete and insert instead. OperZaloz and DataCzasZaloz
              // are written from the object, so an object built without them blanks those columns.
              baza.PolBezW("update FKVatSumyWzorzec set OkresO=@0, RokObOd=@1, McObOd=@2, WzorzecSumyVat=@3, NzWzorca=@4, CzyWpisInstalacyjny=@5, OperZaloz=@6, DataCzasZaloz=@7, Oper=@8, DataCzas=GetDate() where OkresO=@9 and RokObOd=@10 and McObOd=@11 and WzorzecSumyVat=@12"
                  , okresO == null?(object)DBNull.Value:(object)okresO
                  , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
                  , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
                  , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
                  , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length), nzWzorca==null?(object)DBNull.Value:(object)nzWzorca
                  , DbType.AnsiString, (nzWzorca == null?1:nzWzorca.Length), czyWpisInstalacyjny == null?(object)DBNull.Value:(object)czyWpisInstalacyjny
                  , DbType.Boolean, (czyWpisInstalacyjny == null?1:1), operZaloz==null?(object)DBNull.Value:(object)operZaloz
                  , DbType.AnsiString, (operZaloz == null?1:operZaloz.Length), dataCzasZaloz == null?(object)DBNull.Value:(object)dataCzasZaloz
                  , DbType.DateTime, (dataCzasZaloz == null?1:4), upr.Login, DbType.AnsiString, upr.Login.Length, okresO == null?(object)DBNull.Value:(object)okresO
                  , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
                  , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
                  , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
                  , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length)
              );
              return true;
           }
////////////////////////////////////////////////////////////////
       public bool Usun()
       {
         // Opens a connection and transaction so the audit update and the delete either both
         // happen or neither does.
         baza.OtworzPolaczenie();
         bool _transakcjaOtwarta = baza.OtworzTransakcje();
         // These values mark the deleting operator; Modyfikuj writes Oper from upr.Login and
         // DataCzas from GetDate() itself, so the row holds the deleter's login just before
         // removal.
         oper = upr.Login;
         dataCzas = DateTime.Now;
         try
         {
           Modyfikuj();
           baza.PolBezW("delete from FKVatSumyWzorzec where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3 "
                  , okresO == null?(object)DBNull.Value:(object)okresO
                  , DbType.Int16, (okresO == null?1:2), rokObOd == null?(object)DBNull.Value:(object)rokObOd
                  , DbType.Int16, (rokObOd == null?1:2), mcObOd == null?(object)DBNull.Value:(object)mcObOd
                  , DbType.Int16, (mcObOd == null?1:2), wzorzecSumyVat==null?(object)DBNull.Value:(object)wzorzecSumyVat
                  , DbType.AnsiString, (wzorzecSumyVat == null?1:wzorzecSumyVat.Length)
              );
           // Commit and close happen only when OtworzTransakcje returned true; otherwise neither
           // is done here.
           if (_transakcjaOtwarta) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
         }
         catch (Exception _wyjatek)
         {
           // On failure the transaction opened here is rolled back and the exception is thrown on
           // to the caller.
           if (_transakcjaOtwarta) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
           throw _wyjatek;
         }
         return true;
       }
////////////////////////////////////////////////////////////////
       public static FKVatSumyWzorzec DataRow2FKVatSumyWzorzec ( DataRow dr )
       {
         // The outer catch returns null only if creating the object itself fails; each field has
         // its own catch.
         try
         {
         FKVatSumyWzorzec x = new FKVatSumyWzorzec();
         // Values are read through ToString and parsed, so a text that will not parse leaves the
         // field null instead of stopping the conversion.
         try { x.okresO = dr.IsNull("OkresO")?(int?)null:int.Parse(dr["OkresO"].ToString()); }
         catch { }
         try { x.rokObOd = dr.IsNull("RokObOd")?(int?)null:int.Parse(dr["RokObOd"].ToString()); }
         catch { }
         try { x.mcObOd = dr.IsNull("McObOd")?(int?)null:int.Parse(dr["McObOd"].ToString()); }
         catch { }
         try { x.wzorzecSumyVat = dr.IsNull("WzorzecSumyVat")?(string)null:dr["WzorzecSumyVat"].ToString(); }
         catch { }
         try { x.nzWzorca = dr.IsNull("NzWzorca")?(string)null:dr["NzWzorca"].ToString(); }
         catch { }
         // bool.Parse accepts the "True"/"False" text of a Boolean column; other forms such as "1"
         // are not accepted and leave the field null.
         try { x.czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny")?(bool?)null:bool.Parse(dr["CzyWpisInstalacyjny"].ToString()); }
         catch { }
         try { x.operZaloz = dr.IsNull("OperZaloz")?(string)null:dr["OperZaloz"].ToString(); }
         catch { }
         // DateTime.Parse uses the current culture, the same one ToString used, so the value
         // round-trips at the precision ToString keeps.
         try { x.dataCzasZaloz = dr.IsNull("DataCzasZaloz")?(DateTime?)null:DateTime.Parse(dr["DataCzasZaloz"].ToString()); }
         catch { }
         try { x.oper = dr.IsNull("Oper")?(string)null:dr["Oper"].ToString(); }
         catch { }
         try { x.dataCzas = dr.IsNull("DataCzas")?(DateTime?)null:DateTime.Parse(dr["DataCzas"].ToString()); }
         catch { }
         return x;
         }
         catch { return null; }
       }
////////////////////////////////////////////////////////////////
       public static int SzukajPozWDT(FKVatSumyWzorzec x, DataTable dt)
       {
         // A null object is never found and gives -1.
         if (x != null)
         {
         int i = 0;
         // Linear scan comparing text forms: a null int? and a DBNull cell both print as "", so
         // null key parts match DBNull cells, and a null WzorzecSumyVat is compared as "". Returns
         // the first matching index.
         while( i<dt.Rows.Count 
         && (dt.Rows[i]["OkresO"].ToString() != x.okresO.ToString()
         || dt.Rows[i]["RokObOd"].ToString() != x.rokObOd.ToString()
         || dt.Rows[i]["McObOd"].ToString() != x.mcObOd.ToString()
         || dt.Rows[i]["WzorzecSumyVat"].ToString() != (x.wzorzecSumyVat ?? ""))) i++;
         if (i == dt.Rows.Count) return -1;
         return i;
         }
         return -1;
       }
////////////////////////////////////////////////////////////////
       public static FKVatSumyWzorzec SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
       {
         // An unknown column name throws inside the loop and is caught, giving null, the same
         // result as no match.
         try
         {
           int i = 0;
           while( i<dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny) i++;
           if (i == dt.Rows.Count) return null;
           // Only the first matching row is converted.
           return DataRow2FKVatSumyWzorzec(dt.Rows[i]);
         }
         catch { return null; }
       }
////////////////////////////////////////////////////////////////
       public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
       {
         // Returns null for any key.
         return null;
       }
////////////////////////////////////////////////////////////////
       public bool I_SprawdzPoprawnosc(string klucz) 
       {
         // Reports every key as not valid.
         return false;
       }
////////////////////////////////////////////////////////////////
       public string I_PobierzOpis(string klucz) {
         // Gives an empty description for any key.
         return "";
       }
////////////////////////////////////////////////////////////////
       public string I_DajKlucz() {
         // Gives an empty key for any object.
         return "";
       }
////////////////////////////////////////////////////////////////
       public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
       {
         // Filters on one period; here okresO cannot be null and is sent as Int32 with size 4,
         // while the other methods send it as Int16.
         baza.PolDajDS_DA(
           "select okresO, rokObOd, mcObOd, wzorzecSumyVat, nzWzorca, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKVatSumyWzorzec where okresO = @0 "
               , "FKVatSumyWzorzec", ds
               , okresO, DbType.Int32, 4);
         // Rows added on repeated calls into the same DataSet must not repeat a key, since setting
         // a primary key over duplicate values throws.
         ds.Tables["FKVatSumyWzorzec"].PrimaryKey = new DataColumn[]{ds.Tables["FKVatSumyWzorzec"].Columns["OkresO"],ds.Tables["FKVatSumyWzorzec"].Columns["RokObOd"],ds.Tables["FKVatSumyWzorzec"].Columns["McObOd"],ds.Tables["FKVatSumyWzorzec"].Columns["WzorzecSumyVat"]};
         // The same DataSet the caller passed in is returned.
         return ds;
       }
////////////////////////////////////////////////////////////////
       } 
       }
