/*
 * Data access for upomnienia of WITD decisions: MDTUpomnieniaWITD joined to MDTDecyzjeWITD and to
 * GetMDTDluznicyWITD for the debtor, cancelled upomnienia, receivable and interest rows per
 * upomnienie, and reads of MDTRatyWITD. Each class holds its connection in a static baza that
 * SetBaza sets, and MDTUpomnieniaWITD also needs SetUprawnienia, because writes take Oper from the
 * login. Reads fill a named table of the caller's set or map a row with DataRow2MDTUpomnieniaWITD.
 * Dopisz and Usun keep exactly one row per decision flagged Aktywne=1: the newly added row, or
 * after a delete the remaining row with the latest DataWyst.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Upomnienie do decyzji WITD (tabela MDTUpomnieniaWITD): numer, decyzja, daty wystawienia, doręczenia i płatności, koszt.
  /// </summary>
  [Infra.Formy.InitDb]
  [Infra.Formy.InitUpr]
  public partial class MDTUpomnieniaWITD
  {
    public string nrUpomnienia;
    public string nrDec;
    public DateTime? dataWyst;
    public DateTime? dataOtrz;
    public DateTime? dataPlat;
    public decimal? koszt;
    /// <summary>
    /// Set only when reading. Dopisz writes 1 in the SQL and Modyfikuj never writes Aktywne.
    /// </summary>
    public bool? aktywne = true;
    public string uwagi = "";
    /// <summary>
    /// Not sent on write: Oper is taken from upr.Login and DataCzas from the server's GetDate().
    /// </summary>
    public string oper = "";
    public DateTime? dataCzas;

    /// <summary>
    /// One static field for all instances. SetBaza must assign it before any query method runs, or
    /// the call fails with a NullReferenceException.
    /// </summary>
    private static DostepBd baza;
    /// <summary>
    /// Parametry reads Login from here, so Dopisz and Modyfikuj need it set first.
    /// </summary>
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    /// <summary>
    /// Shared column list. DluznikNazwa and WskOdsetki come from the joins.
    /// DataRow2MDTUpomnieniaWITD requires all the other columns it maps, and only Aktywne may be
    /// absent.
    /// </summary>
    private const string Kolumny = "u.NrUpomnienia, u.NrDec, l.NzSkr DluznikNazwa, u.DataWyst, u.DataOtrz, u.DataPlat, u.Koszt, u.Aktywne, d.WskOdsetki, u.Uwagi, u.Oper, u.DataCzas";
    /// <summary>
    /// Spaces at both ends keep the concatenated SQL valid. The left outer joins to MDTDecyzjeWITD
    /// and GetMDTDluznicyWITD keep upomnienia without a matching decision or debtor, with null name
    /// fields.
    /// </summary>
    private const string Zrodlo = " from MDTUpomnieniaWITD u left outer join MDTDecyzjeWITD d on d.NrDec=u.NrDec left outer join GetMDTDluznicyWITD l on l.Symbol=d.Dluznik ";

    /// <summary>Upomnienia decyzji (tabela MDTUpomnieniaWITD zbioru).</summary>
    public static DataSet DajWszystko(MDTDecyzjeWITD decyzja, DataSet ds) {
      // A null decision number throws on Length before the query runs.
      baza.PolDajDS_DA("select " + Kolumny + Zrodlo + "where u.NrDec=@0 order by u.DataWyst", "MDTUpomnieniaWITD", ds,
        decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length);
      return ds; }

    /// <summary>Wszystkie upomnienia z kolumną Druk (zaznaczenie do wydruku).</summary>
    public static DataSet DajWszystkoPlusKolumnaDruk(DataSet ds) {
      // 0 Druk gives every row an unticked mark for choosing prints; it is only in the result and
      // is never saved.
      baza.PolDajDS_DA("select " + Kolumny + ", 0 Druk" + Zrodlo + "order by u.DataWyst, u.NrUpomnienia", "MDTUpomnieniaWITD", ds);
      return ds; }

    /// <summary>Upomnienia niedoręczone (bez daty doręczenia) z kolumną Druk.</summary>
    public static DataSet DajWszystkoNiedostarczonePlusKolumnaDruk(DataSet ds) {
      baza.PolDajDS_DA("select " + Kolumny + ", 0 Druk" + Zrodlo + "where u.DataOtrz is null order by u.DataWyst, u.NrUpomnienia", "MDTUpomnieniaWITD", ds);
      return ds; }

    /// <summary>Jedno upomnienie dopisane do tabeli MDTUpomnieniaWITD zbioru wydruku.</summary>
    public static DataSet DajPojedynczeUpomnienieWydruk(DataSet ds, string nrUpomnienia, XOkresy okres) {
      // Adds the decision's amount and issue date and the debtor's name and address parts used on
      // the printout, for the one given number.
      baza.PolDajDS_DA("select " + Kolumny + ", d.KwotaDecyzji, d.DataWystawienia, l.Nz1, l.Nz2, l.Nz3, l.Ulica, l.NrDomu, l.NrLokalu, l.Kod, l.Poczta" + Zrodlo + "where u.NrUpomnienia=@0", "MDTUpomnieniaWITD", ds,
        nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length);
      return ds; }

    /// <summary>Upomnienie o numerze; null, gdy go nie ma.</summary>
    public static MDTUpomnieniaWITD DajObiekt(string nrUpomnienia) {
      // A null number is sent as DBNull with size 1; since an equality with NULL matches no row in
      // SQL, the method then returns null.
      DataTable dt = baza.PolDajDT_DA("select " + Kolumny + Zrodlo + "where u.NrUpomnienia=@0",
        (object)nrUpomnienia ?? DBNull.Value, DbType.AnsiString, (nrUpomnienia == null ? 1 : nrUpomnienia.Length));
      // Only the first matching row is mapped.
      return dt.Rows.Count > 0 ? DataRow2MDTUpomnieniaWITD(dt.Rows[0]) : null; }

    /// <summary>Aktywne (ostatnie) upomnienie decyzji; null, gdy decyzja go nie ma.</summary>
    public static MDTUpomnieniaWITD DajAktywneUpomnienie(string nrDec) {
      // Newest DataWyst first, so if more than one row of the decision is marked active, the
      // latest is returned. A null nrDec gives null.
      DataTable dt = baza.PolDajDT_DA("select " + Kolumny + Zrodlo + "where u.NrDec=@0 and u.Aktywne=1 order by u.DataWyst desc",
        (object)nrDec ?? DBNull.Value, DbType.AnsiString, (nrDec == null ? 1 : nrDec.Length));
      return dt.Rows.Count > 0 ? DataRow2MDTUpomnieniaWITD(dt.Rows[0]) : null; }

    public static bool CzyIstnieje(string nrUpomnienia) {
      // Unlike DajObiekt, a null number throws here on Length.
      return baza.PolDajInt("select count(*) from MDTUpomnieniaWITD where NrUpomnienia=@0", nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length) > 0; }

    /// <summary>Dopisuje upomnienie; poprzednie upomnienia decyzji przestają być aktywne.</summary>
    public bool Dopisz() {
      // The connection is held open from here until finally, so both statements run on it.
      baza.OtworzPolaczenie();
      // Commit on success and rollback on failure happen in this method only when this call
      // returns true.
      bool trans = baza.OtworzTransakcje();
      try {
        // Clearing first is what makes the new row the only active one; inserting first would have
        // this update clear it too. Example: A=1 and B=0, then adding C gives A=0, B=0 and C=1.
        baza.PolBezW("update MDTUpomnieniaWITD set Aktywne=0 where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
        baza.PolBezW("insert into MDTUpomnieniaWITD (NrUpomnienia, NrDec, DataWyst, DataOtrz, DataPlat, Koszt, Aktywne, Uwagi, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, 1, @6, @7, GetDate())",
          Parametry());
        if (trans)
          baza.ZamknijTransakcje(true);
      }
      catch {
        if (trans)
          baza.ZamknijTransakcje(false);
        // After the rollback the original exception propagates, and finally still closes the
        // connection.
        throw;
      }
      finally {
        baza.ZamknijPolaczenie();
      }
      return true; }

    public bool Modyfikuj() {
      // Matched by @0, so the number itself cannot change. Aktywne is not written, so moving a row
      // to another decision keeps its flag and changes no other row.
      baza.PolBezW("update MDTUpomnieniaWITD set NrDec=@1, DataWyst=@2, DataOtrz=@3, DataPlat=@4, Koszt=@5, Uwagi=@6, Oper=@7, DataCzas=GetDate() where NrUpomnienia=@0",
        Parametry());
      return true; }

    /// <summary>Usuwa upomnienie; ostatnie z pozostałych upomnień decyzji staje się aktywne.</summary>
    public bool Usun() {
      baza.PolBezW("delete from MDTUpomnieniaWITD where NrUpomnienia=@0", nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length);
      // The remaining upomnienie of the decision with the latest DataWyst is set active; @0 serves
      // both the outer and the inner filter. Example: A older, B newer and active; deleting B
      // makes A active, and deleting A leaves B at 1. When no rows remain, nothing is updated.
      baza.PolBezW("update MDTUpomnieniaWITD set Aktywne=1 where NrDec=@0 and NrUpomnienia=(select top(1) x.NrUpomnienia from MDTUpomnieniaWITD x where x.NrDec=@0 order by x.DataWyst desc)",
        nrDec, DbType.AnsiString, nrDec.Length);
      return true; }

    private object[] Parametry() {
      // Triples of value, type and size in the order of @0 to @7 in the insert and the update.
      // Nulls become DBNull, and a null uwagi gets size 1, having no Length.
      return new object[] {
        nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length,
        nrDec, DbType.AnsiString, nrDec.Length,
        (object)dataWyst ?? DBNull.Value, DbType.DateTime, 4,
        (object)dataOtrz ?? DBNull.Value, DbType.DateTime, 4,
        (object)dataPlat ?? DBNull.Value, DbType.DateTime, 4,
        new Paczka((object)koszt ?? DBNull.Value, 10, 2), DbType.Decimal, 5,
        (object)uwagi ?? DBNull.Value, DbType.AnsiString, (uwagi == null ? 1 : uwagi.Length),
        upr.Login, DbType.AnsiString, upr.Login.Length }; }

    /// <summary>
    /// Maps a row from any of the reads above. The date columns must hold DateTime or DBNull for
    /// the direct casts; null strings turn into empty ones.
    /// </summary>
    public static MDTUpomnieniaWITD DataRow2MDTUpomnieniaWITD(DataRow dr) {
      MDTUpomnieniaWITD ob = new MDTUpomnieniaWITD();
      ob.nrUpomnienia = dr["NrUpomnienia"].ToString();
      ob.nrDec = dr["NrDec"].ToString();
      ob.dataWyst = dr.IsNull("DataWyst") ? (DateTime?)null : (DateTime)dr["DataWyst"];
      ob.dataOtrz = dr.IsNull("DataOtrz") ? (DateTime?)null : (DateTime)dr["DataOtrz"];
      ob.dataPlat = dr.IsNull("DataPlat") ? (DateTime?)null : (DateTime)dr["DataPlat"];
      ob.koszt = dr.IsNull("Koszt") ? (decimal?)null : Convert.ToDecimal(dr["Koszt"]);
      // If the Aktywne column is missing or DBNull, the field becomes null instead of throwing.
      ob.aktywne = dr.Table.Columns.Contains("Aktywne") && !dr.IsNull("Aktywne") ? Convert.ToBoolean(dr["Aktywne"]) : (bool?)null;
      ob.uwagi = dr.IsNull("Uwagi") ? "" : dr["Uwagi"].ToString();
      ob.oper = dr.IsNull("Oper") ? "" : dr["Oper"].ToString();
      ob.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime)dr["DataCzas"];
      return ob; }
  }

  /// <summary>
  /// Upomnienie anulowane (tabela MDTUpomnieniaAnulowaneWITD).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTUpomnieniaAnulowaneWITD
  {
    public string nrUpomnienia;
    public string nrDec;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static DataSet DajWszystko(DataSet ds) {
      // The same joins as MDTUpomnieniaWITD, including GetMDTDluznicyWITD, but without Aktywne and
      // WskOdsetki; the rows fill the MDTUpomnieniaAnulowaneWITD table of the set.
      baza.PolDajDS_DA("select u.NrUpomnienia, u.NrDec, l.NzSkr DluznikNazwa, u.DataWyst, u.DataOtrz, u.DataPlat, u.Koszt, u.Uwagi, u.Oper, u.DataCzas from MDTUpomnieniaAnulowaneWITD u left outer join MDTDecyzjeWITD d on d.NrDec=u.NrDec left outer join GetMDTDluznicyWITD l on l.Symbol=d.Dluznik order by u.DataWyst, u.NrUpomnienia",
        "MDTUpomnieniaAnulowaneWITD", ds);
      return ds; }

    public static MDTUpomnieniaAnulowaneWITD DajObiekt(string nrUpomnienia) {
      DataTable dt = baza.PolDajDT_DA("select NrUpomnienia, NrDec from MDTUpomnieniaAnulowaneWITD where NrUpomnienia=@0", nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length);
      // Reads only the number and the decision. No row gives null, and a null number throws on
      // Length.
      return dt.Rows.Count == 0 ? null : new MDTUpomnieniaAnulowaneWITD { nrUpomnienia = dt.Rows[0]["NrUpomnienia"].ToString(), nrDec = dt.Rows[0]["NrDec"].ToString() }; }

    public bool Usun() {
      baza.PolBezW("delete from MDTUpomnieniaAnulowaneWITD where NrUpomnienia=@0", nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length);
      return true; }
  }

  /// <summary>
  /// Należności i odsetki wyliczone do upomnienia (tabela MDTUpomnieniaOdsetkiWITD).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTUpomnieniaOdsetkiWITD
  {
    public string nrDec;
    public string nrUpomnienia;
    public int lp;
    public decimal? naleznosc;
    public decimal? odsetki;
    public DateTime? dataOd;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    private const string Kolumny = "NrDec, NrUpomnienia, Lp, Naleznosc, Termin, Opis, Stawka, IloscDni, DataOd, DataDo, Odsetki, Oper, DataCzas";

    public static DataSet DajWszystko(MDTUpomnieniaWITD upom, DataSet ds) {
      // Selected by upomnienie number only, in Lp order.
      baza.PolDajDS_DA("select " + Kolumny + " from MDTUpomnieniaOdsetkiWITD where NrUpomnienia=@0 order by Lp", "MDTUpomnieniaOdsetkiWITD", ds,
        upom.nrUpomnienia, DbType.AnsiString, upom.nrUpomnienia.Length);
      return ds; }

    public static bool CzySa(MDTUpomnieniaWITD upom) {
      return baza.PolDajInt("select count(*) from MDTUpomnieniaOdsetkiWITD where NrUpomnienia=@0", upom.nrUpomnienia, DbType.AnsiString, upom.nrUpomnienia.Length) > 0; }

    /// <summary>Należność upomnienia: sumy należności i odsetek jego wierszy, data od - najwcześniejsza; null bez wierszy.</summary>
    public static MDTUpomnieniaOdsetkiWITD DajObiektNaleznosc(string nrDec, string nrUpomnienia) {
      return Suma(nrDec, nrUpomnienia, ""); }

    /// <summary>Odsetki upomnienia: sumy należności i odsetek jego wierszy, data od - najwcześniejsza z wierszy odsetek; null bez wierszy.</summary>
    public static MDTUpomnieniaOdsetkiWITD DajObiektOdsetki(string nrDec, string nrUpomnienia) {
      return Suma(nrDec, nrUpomnienia, "Odsetki>0"); }

    private static MDTUpomnieniaOdsetkiWITD Suma(string nrDec, string nrUpomnienia, string warunekDaty) {
      // An aggregate without group by returns one row even when nothing matches, with null sums
      // and Ile 0, which is why Ile is checked. The case expression restricts min to rows with
      // positive interest for DajObiektOdsetki. Example: rows (100, 0, d1) and (50, 3.20, d2) sum
      // to 150 and 3.20; DataOd is the earlier of d1 and d2, or d2 for the interest variant.
      DataTable dt = baza.PolDajDT_DA("select sum(Naleznosc) Naleznosc, sum(Odsetki) Odsetki, min(" + (warunekDaty == "" ? "DataOd" : "case when " + warunekDaty + " then DataOd end") + ") DataOd, count(*) Ile " +
        "from MDTUpomnieniaOdsetkiWITD where NrDec=@0 and NrUpomnienia=@1",
        nrDec, DbType.AnsiString, nrDec.Length, nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length);
      if (dt.Rows.Count == 0 || Convert.ToInt32(dt.Rows[0]["Ile"]) == 0)
        return null;
      DataRow r = dt.Rows[0];
      // Sums and min can be null even with rows present, when every value in that column is null,
      // so each is mapped separately.
      return new MDTUpomnieniaOdsetkiWITD { nrDec = nrDec, nrUpomnienia = nrUpomnienia,
        naleznosc = r.IsNull("Naleznosc") ? (decimal?)null : Convert.ToDecimal(r["Naleznosc"]),
        odsetki = r.IsNull("Odsetki") ? (decimal?)null : Convert.ToDecimal(r["Odsetki"]),
        dataOd = r.IsNull("DataOd") ? (DateTime?)null : Convert.ToDateTime(r["DataOd"]) }; }

    /// <summary>Zapisuje wiersze upomnienia z tabeli MDTUpomnieniaOdsetkiWITD zbioru (poprzednie usuwa).</summary>
    public static void Zapisz(MDTUpomnieniaWITD upom, DataTable wiersze) {
      // Deletes the stored rows first, then inserts only the table rows whose NrUpomnienia equals
      // the upomnienie's number. A DBNull number fails the string cast. Oper and DataCzas are
      // taken from each row as they are.
      Usun(upom);
      foreach (DataRow r in wiersze.Rows)
        if ((string)r["NrUpomnienia"] == upom.nrUpomnienia)
          baza.PolBezW("insert into MDTUpomnieniaOdsetkiWITD (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
            r["NrDec"], DbType.AnsiString, 0, r["NrUpomnienia"], DbType.AnsiString, 0, r["Lp"], DbType.Int32, 4,
            r["Naleznosc"], DbType.Decimal, 5, r["Termin"], DbType.DateTime, 4, r["Opis"], DbType.AnsiString, 0,
            r["Stawka"], DbType.Decimal, 5, r["IloscDni"], DbType.Int32, 4, r["DataOd"], DbType.DateTime, 4,
            r["DataDo"], DbType.DateTime, 4, r["Odsetki"], DbType.Decimal, 5, r["Oper"], DbType.AnsiString, 0, r["DataCzas"], DbType.DateTime, 4); }

    public static void Usun(MDTUpomnieniaWITD upom) {
      // Matches on NrUpomnienia only, not on NrDec.
      baza.PolBezW("delete from MDTUpomnieniaOdsetkiWITD where NrUpomnienia=@0", upom.nrUpomnienia, DbType.AnsiString, upom.nrUpomnienia.Length); }
  }

  /// <summary>
  /// Raty decyzji (tabela MDTRatyWITD).
  /// </summary>
  [Infra.Formy.InitDb]
  public partial class MDTRatyWITD
  {
    /// <summary>
    /// Must be assigned through SetBaza before DajWszystkoDlaDecyzji runs.
    /// </summary>
    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Raty decyzji w kolejności terminów (tabela MDTRatyWITD zbioru).</summary>
    public static DataSet DajWszystkoDlaDecyzji(DataSet ds, string nrDec) {
      // Instalments with the same DataRaty are ordered by NrRaty.
      baza.PolDajDS_DA("select NrDec, NrRaty, DataRaty, KwotaRaty, Oper, DataCzas from MDTRatyWITD where NrDec=@0 order by DataRaty, NrRaty", "MDTRatyWITD", ds,
        nrDec, DbType.AnsiString, nrDec.Length);
      return ds; }
  }
}
