/*
 * Maintains the colours of a colour group in CRMKolory, keyed by kodGrupy and kod, through the
 * static baza and upr, which SetBaza and SetUprawnienia must fill first. DajObiekt sends null keys
 * as DBNull, but the list and write methods read kodGrupy.Length and kod.Length directly, so both
 * keys must be non-null there.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace CRM
{
/// <summary>
/// Kolory grupy kolorów (tabela CRMKolory), klucz: kod grupy i kod koloru.
/// </summary>
[InitUpr()]
[InitDb()]
public class CRMKolory
{
  public string kodGrupy;
  public string kod;
  public string nazwa;
  public string oper;
  public DateTime? dataCzas;

  static DostepBd baza;
  static Uprawnienia upr;
  public static void SetBaza(DostepBd baza1) { baza = baza1; }
  public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

  /// <summary>
  /// Kolory jednej grupy do tabeli "CRMKolory" zbioru, według kodu.
  /// </summary>
  public static DataSet DajWszystkoGrupa(DataSet ds, string kodGrupy)
  {
    // Fills the table "CRMKolory" inside the caller's DataSet and hands the same DataSet back.
    // kodGrupy must not be null, because its Length is read.
    baza.PolDajDS_DA("select kodGrupy, kod, nazwa, oper, dataCzas from CRMKolory where KodGrupy=@0 order by Kod", "CRMKolory", ds, kodGrupy, DbType.AnsiString, kodGrupy.Length);
    return ds;
  }

  public static CRMKolory DajObiekt(string kodGrupy, string kod)
  {
    // The select names its columns in lower case. DataTable column lookup falls back to a
    // case-insensitive match, so DataRow2CRMKolory still finds "KodGrupy" and the rest.
    DataTable dt = baza.PolDajDT_DA("select kodGrupy, kod, nazwa, oper, dataCzas from CRMKolory where KodGrupy=@0 and Kod=@1", (Object) kodGrupy ?? DBNull.Value, DbType.AnsiString, kodGrupy == null ? 1 : kodGrupy.Length, (Object) kod ?? DBNull.Value, DbType.AnsiString, kod == null ? 1 : kod.Length);
    return dt.Rows.Count > 0 ? DataRow2CRMKolory(dt.Rows[0]) : null;
  }

  public bool Dopisz()
  {
    // Only nazwa may be null here; it goes as DBNull with size 1.
    baza.PolBezW("insert into CRMKolory(KodGrupy, Kod, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", kodGrupy, DbType.AnsiString, kodGrupy.Length, kod, DbType.AnsiString, kod.Length, (Object) nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length);
    return true;
  }

  public bool Modyfikuj()
  {
    // The set values come first (@0 name, @1 login) and the two key values last (@2, @3), matching
    // the order of the argument triples.
    baza.PolBezW("update CRMKolory set Nazwa=@0, Oper=@1, DataCzas=GetDate() where KodGrupy=@2 and Kod=@3", (Object) nazwa ?? DBNull.Value, DbType.AnsiString, nazwa == null ? 1 : nazwa.Length, upr.Login, DbType.AnsiString, upr.Login.Length, kodGrupy, DbType.AnsiString, kodGrupy.Length, kod, DbType.AnsiString, kod.Length);
    return true;
  }

  public bool Usun()
  {
    // Matches at most the row with this exact pair of codes, and returns true whether or not one
    // existed.
    baza.PolBezW("delete from CRMKolory where KodGrupy=@0 and Kod=@1", kodGrupy, DbType.AnsiString, kodGrupy.Length, kod, DbType.AnsiString, kod.Length);
    return true;
  }

  public static CRMKolory DataRow2CRMKolory(DataRow dr)
  {
    CRMKolory obj = new CRMKolory();
    obj.kodGrupy = dr.IsNull("KodGrupy") ? null : dr["KodGrupy"].ToString();
    obj.kod = dr.IsNull("Kod") ? null : dr["Kod"].ToString();
    obj.nazwa = dr.IsNull("Nazwa") ? null : dr["Nazwa"].ToString();
    obj.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
    obj.dataCzas = dr.IsNull("DataCzas") ? null : (DateTime?) Convert.ToDateTime(dr["DataCzas"]);
    return obj;
  }
}
}
