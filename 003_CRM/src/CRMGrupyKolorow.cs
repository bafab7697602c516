/*
 * Maps rows of the CRMGrupyKolorow table to objects and back. Static readers query through the
 * shared DostepBd and build objects with DataRow2CRMGrupyKolorow. Instance methods insert, update
 * or delete the row whose Kod matches the object's kod. The static baza and upr are shared by all
 * instances and must be set through SetBaza and SetUprawnienia before any database call. Writes
 * take the operator from upr.Login and the time from the server's GetDate().
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infra;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;


namespace CRM
{
[InitUpr()]
[InitDb()]
public class CRMGrupyKolorow: IKlasaDziedzinowa
{
  public string kod;
  public string nazwa;
  public string oper;
  public DateTime? dataCzas;

  static DostepBd baza;
  static Uprawnienia upr;
  public static void SetBaza(DostepBd baza1) { baza = baza1; }
  public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

  public CRMGrupyKolorow(string kod, string nazwa, string oper, DateTime? dataCzas)
  {
    this.kod = kod;
    this.nazwa = nazwa;
    this.oper = oper;
    this.dataCzas = dataCzas;
  }

  public CRMGrupyKolorow()
  {
  }

  public static DataSet DajWszystko(DataSet ds)
  {
    baza.PolDajDS_DA("select kod, nazwa, oper, dataCzas from CRMGrupyKolorow", "CRMGrupyKolorow", ds);
    // Making Kod the primary key lets callers use Rows.Find on the returned table.
    ds.Tables["CRMGrupyKolorow"].PrimaryKey = new DataColumn[] {ds.Tables["CRMGrupyKolorow"].Columns["Kod"]};
    return ds;
  }

  public static CRMGrupyKolorow DajObiekt(string kod)
  {
    // A null kod is sent as DBNull with size 1, otherwise with its length as size; only the first
    // matching row is mapped, and null is returned if none match.
    DataTable dt = baza.PolDajDT_DA("select kod, nazwa, oper, dataCzas from CRMGrupyKolorow where Kod=@0", (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length);
    CRMGrupyKolorow ret = null;
    if (dt.Rows.Count > 0)
      ret = DataRow2CRMGrupyKolorow(dt.Rows[0]);
    return ret;
  }

  public static bool CzyIstnieje(string kod)
  {
      return baza.PolDajInt("select count(*) from CRMGrupyKolorow where Kod=@0", (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length) > 0;
  }

  public bool Dopisz()
  {
      // Oper and DataCzas come from upr.Login and the server's GetDate(), not from the object's
      // fields; the result is always true.
      baza.PolBezW("insert into CRMGrupyKolorow(Kod, Nazwa, Oper, DataCzas) values (@0, @1, @2, GetDate())", (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (Object) nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
    return true;
  }

  public bool Modyfikuj()
  {
      // @3 repeats @0, so the row is matched by the object's current kod and that key is written
      // back unchanged.
      baza.PolBezW("update CRMGrupyKolorow set Kod=@0, Nazwa=@1, Oper=@2, DataCzas=GetDate() where Kod=@3", (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length, (Object) nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length, (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length);
    return true;
  }

  public bool Usun()
  {
    baza.OtworzPolaczenie();
    // This method commits or rolls back and closes the connection only when OtworzTransakcje
    // returns true.
    bool trans = baza.OtworzTransakcje();
    oper = upr.Login;
    dataCzas = DateTime.Now;
    try
    {
    // Updating first stamps the row with the deleting login and server time, inside the same
    // transaction as the delete.
    this.Modyfikuj();
      baza.PolBezW("delete from CRMGrupyKolorow where Kod=@0 ", (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length);

    if (trans)
      {
        baza.ZamknijTransakcje(true);
        baza.ZamknijPolaczenie();
      }
    }
    catch (Exception exc)
    {
    if (trans)
      {
        baza.ZamknijTransakcje(false);
        baza.ZamknijPolaczenie();
      }
      throw exc;
    }
    return true;
  }

  public static CRMGrupyKolorow DataRow2CRMGrupyKolorow(DataRow dr)
  {
    try {
      CRMGrupyKolorow obj = new CRMGrupyKolorow();
      // Each field has its own try, so a missing or unreadable column leaves just that field null
      // while the rest are still filled.
      try {obj.kod = dr.IsNull("Kod")?null:dr["Kod"].ToString();} catch {}
      try {obj.nazwa = dr.IsNull("Nazwa")?null:dr["Nazwa"].ToString();} catch {}
      try {obj.oper = dr.IsNull("Oper")?null:dr["Oper"].ToString();} catch {}
      try {obj.dataCzas = dr.IsNull("DataCzas")?null:(DateTime?) DateTime.Parse(dr["DataCzas"].ToString());} catch {}
      return obj;
    }
    catch
    {
      return null;
    }
  }

  public static int SzukajPozWDT(CRMGrupyKolorow x, DataTable dt)
  {
    if (x != null)
    {
      int i;
      // Compares Kod as text: with rows A, B, C and x.kod B, the loop stops at i=1 and returns 1;
      // -1 means no match or a null x.
      for (i=0; i<dt.Rows.Count && dt.Rows[i]["Kod"].ToString() != x.kod.ToString(); i++);
      return ((i != dt.Rows.Count) ? i : -1);
    }
    return -1;
  }

  public static CRMGrupyKolorow SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
  {
    try
    {
      int i;
      for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
      return (i == dt.Rows.Count) ? null : DataRow2CRMGrupyKolorow(dt.Rows[i]);
    }
    catch { return null; }
  }
  /// <summary>
  /// These interface members return fixed null, false or empty-string values.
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
}
}
