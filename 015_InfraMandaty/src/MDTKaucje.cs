/*
 * Maps rows of the MDTKaucje table to objects and back. It can read the whole table into a DataSet
 * keyed by protocol number, load one row by protocol number or by decision, and insert, update,
 * rename or delete a row. All SQL goes through the static DostepBd given to SetBaza, and every
 * write stamps the operator from the static Uprawnienia given to SetUprawnienia, so both setters
 * must run before any query or write. Reads pass each row through DataRow2MDTKaucje. Writes pass
 * every field to PolBezW as a value, DbType and size triple, with DBNull.Value for nulls.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.Mandaty
{
  [Infra.Formy.InitDb]
  [Infra.Formy.InitUpr]
  public class MDTKaucje : IKlasaDziedzinowa
  {
    public string decyzja;
    public string decyzjaZ;
    public DateTime? dataWplaty;
    public string dokumentWplaty = "";
    public string wB = "";
    public string numerProtokolu = "";
    /// <summary>
    /// Starts at 0 rather than null, so an object built by the empty constructor keeps a zero
    /// amount unless a row supplies Kwota.
    /// </summary>
    public decimal? kwota = 0m;
    /// <summary>
    /// Three date and amount pairs, plain, Z and N. DajWszystkoDluznikOpis subtracts all three
    /// amounts from kwota to get Saldo.
    /// </summary>
    public DateTime? dataPrzeksiegowania;
    public decimal? kwotaPrzeksiegowania;
    public DateTime? dataPrzeksiegowaniaZ;
    public decimal? kwotaPrzeksiegowaniaZ;
    public DateTime? dataPrzeksiegowaniaN;
    public decimal? kwotaPrzeksiegowaniaN;
    public int? dluznik;
    public string uwagi = "";
    public string oper = "";
    /// <summary>
    /// Only an in-memory value. Dopisz and both Modyfikuj overloads write the server's GetDate()
    /// into DataCzas and ignore this field.
    /// </summary>
    public DateTime? dataCzas = DateTime.MinValue;

    /// <summary>
    /// Static, so every instance shares one connection holder and one permission object. Any query
    /// run before SetBaza or SetUprawnienia dereferences null and throws NullReferenceException.
    /// </summary>
    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    /// <summary>
    /// Copies all seventeen values as given. The oper and dataCzas it sets are not what gets
    /// stored, because writes use upr.Login and GetDate() instead.
    /// </summary>
    public MDTKaucje(string decyzja, string decyzjaZ, DateTime? dataWplaty, string dokumentWplaty, string wB, string numerProtokolu, decimal? kwota, DateTime? dataPrzeksiegowania, decimal? kwotaPrzeksiegowania, DateTime? dataPrzeksiegowaniaZ, decimal? kwotaPrzeksiegowaniaZ, DateTime? dataPrzeksiegowaniaN, decimal? kwotaPrzeksiegowaniaN, int? dluznik, string uwagi, string oper, DateTime? dataCzas) {
      this.decyzja = decyzja;
      this.decyzjaZ = decyzjaZ;
      this.dataWplaty = dataWplaty;
      this.dokumentWplaty = dokumentWplaty;
      this.wB = wB;
      this.numerProtokolu = numerProtokolu;
      this.kwota = kwota;
      this.dataPrzeksiegowania = dataPrzeksiegowania;
      this.kwotaPrzeksiegowania = kwotaPrzeksiegowania;
      this.dataPrzeksiegowaniaZ = dataPrzeksiegowaniaZ;
      this.kwotaPrzeksiegowaniaZ = kwotaPrzeksiegowaniaZ;
      this.dataPrzeksiegowaniaN = dataPrzeksiegowaniaN;
      this.kwotaPrzeksiegowaniaN = kwotaPrzeksiegowaniaN;
      this.dluznik = dluznik;
      this.uwagi = uwagi;
      this.oper = oper;
      this.dataCzas = dataCzas; }

    /// <summary>
    /// Leaves the field initializers in place: decyzja and decyzjaZ null, other text fields empty,
    /// kwota 0. DataRow2MDTKaucje relies on this and overwrites only the columns it reads without
    /// error.
    /// </summary>
    public MDTKaucje() { }

    public static DataSet DajWszystko(DataSet ds) {
      // Fills or creates the table named MDTKaucje inside the caller's DataSet, so repeated calls
      // on one DataSet reuse that table.
      baza.PolDajDS_DA("select decyzja, decyzjaZ, dataWplaty, dokumentWplaty, wB, numerProtokolu, kwota, dataPrzeksiegowania, kwotaPrzeksiegowania, dataPrzeksiegowaniaZ, kwotaPrzeksiegowaniaZ, dataPrzeksiegowaniaN, kwotaPrzeksiegowaniaN, dluznik, uwagi, oper, dataCzas from MDTKaucje", "MDTKaucje", ds);
      // The lookup "NumerProtokolu" finds the selected column numerProtokolu because
      // DataColumnCollection falls back to a case-insensitive match. Setting the key makes
      // DataRowCollection.Find work by protocol number and requires the loaded values to be unique
      // and non-null.
      ds.Tables["MDTKaucje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTKaucje"].Columns["NumerProtokolu"] };
      return ds; }

    public static MDTKaucje DajObiekt(string numerProtokolu) {
      // The size argument is the string length, or 1 when the value is null and DBNull.Value is
      // sent.
      DataTable dt = baza.PolDajDT_DA("select decyzja, decyzjaZ, dataWplaty, dokumentWplaty, wB, numerProtokolu, kwota, dataPrzeksiegowania, kwotaPrzeksiegowania, dataPrzeksiegowaniaZ, kwotaPrzeksiegowaniaZ, dataPrzeksiegowaniaN, kwotaPrzeksiegowaniaN, dluznik, uwagi, oper, dataCzas from MDTKaucje where NumerProtokolu=@0",
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length)
      );
      // Stays null when no row matches. When several rows match, only the first is used.
      MDTKaucje ob = null;
      if (dt.Rows.Count > 0)
        ob = DataRow2MDTKaucje(dt.Rows[0]);
      return ob; }

    public static bool CzyIstnieje(string numerProtokolu) {
      // True when at least one row has this protocol number. A count of 2 or more also gives true.
      return baza.PolDajInt("select count(*) from MDTKaucje where NumerProtokolu=@0",
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length)
        ) > 0; }

    public bool Dopisz() {
      baza.PolBezW("insert into MDTKaucje(Decyzja, DecyzjaZ, DataWplaty, DokumentWplaty, WB, NumerProtokolu, Kwota, DataPrzeksiegowania, KwotaPrzeksiegowania, DataPrzeksiegowaniaZ, KwotaPrzeksiegowaniaZ, DataPrzeksiegowaniaN, KwotaPrzeksiegowaniaN, Dluznik, Uwagi, Oper, DataCzas) "+
        "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, GetDate())",
        (object)decyzja ?? DBNull.Value, DbType.AnsiString, (decyzja == null ? 1 : decyzja.Length),
        (object)decyzjaZ ?? DBNull.Value, DbType.AnsiString, (decyzjaZ == null ? 1 : decyzjaZ.Length),
        (dataWplaty == null ? DBNull.Value : (object)dataWplaty), DbType.DateTime, (dataWplaty == null ? 1 : 4),
        (object)dokumentWplaty ?? DBNull.Value, DbType.AnsiString, (dokumentWplaty == null ? 1 : dokumentWplaty.Length),
        (object)wB ?? DBNull.Value, DbType.AnsiString, (wB == null ? 1 : wB.Length),
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length),
        new Paczka(kwota == null ? DBNull.Value : (object)kwota, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowania == null ? DBNull.Value : (object)dataPrzeksiegowania), DbType.DateTime, (dataPrzeksiegowania == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowania == null ? DBNull.Value : (object)kwotaPrzeksiegowania, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaZ == null ? DBNull.Value : (object)dataPrzeksiegowaniaZ), DbType.DateTime, (dataPrzeksiegowaniaZ == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaZ == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaZ, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaN == null ? DBNull.Value : (object)dataPrzeksiegowaniaN), DbType.DateTime, (dataPrzeksiegowaniaN == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaN == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaN, 10, 2), DbType.Decimal, 5,
        (dluznik == null ? DBNull.Value : (object)dluznik), DbType.Int32, (dluznik == null ? 1 : 4),
        (object)uwagi ?? DBNull.Value, DbType.AnsiString, (uwagi == null ? 1 : uwagi.Length),
        upr.Login, DbType.AnsiString, upr.Login.Length
        );
      return true; }

    public bool Modyfikuj() {
      baza.PolBezW("update MDTKaucje set "+
        "Decyzja=@0, DecyzjaZ=@1, DataWplaty=@2, DokumentWplaty=@3, WB=@4, NumerProtokolu=@5, Kwota=@6, DataPrzeksiegowania=@7, KwotaPrzeksiegowania=@8, DataPrzeksiegowaniaZ=@9, KwotaPrzeksiegowaniaZ=@10, DataPrzeksiegowaniaN=@11, KwotaPrzeksiegowaniaN=@12, Dluznik=@13, Uwagi=@14, Oper=@15, DataCzas=GetDate() where NumerProtokolu=@16",
        (object)decyzja ?? DBNull.Value, DbType.AnsiString, (decyzja == null ? 1 : decyzja.Length),
        (object)decyzjaZ ?? DBNull.Value, DbType.AnsiString, (decyzjaZ == null ? 1 : decyzjaZ.Length),
        (dataWplaty == null ? DBNull.Value : (object)dataWplaty), DbType.DateTime, (dataWplaty == null ? 1 : 4),
        (object)dokumentWplaty ?? DBNull.Value, DbType.AnsiString, (dokumentWplaty == null ? 1 : dokumentWplaty.Length),
        (object)wB ?? DBNull.Value, DbType.AnsiString, (wB == null ? 1 : wB.Length),
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length),
        new Paczka(kwota == null ? DBNull.Value : (object)kwota, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowania == null ? DBNull.Value : (object)dataPrzeksiegowania), DbType.DateTime, (dataPrzeksiegowania == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowania == null ? DBNull.Value : (object)kwotaPrzeksiegowania, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaZ == null ? DBNull.Value : (object)dataPrzeksiegowaniaZ), DbType.DateTime, (dataPrzeksiegowaniaZ == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaZ == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaZ, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaN == null ? DBNull.Value : (object)dataPrzeksiegowaniaN), DbType.DateTime, (dataPrzeksiegowaniaN == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaN == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaN, 10, 2), DbType.Decimal, 5,
        (dluznik == null ? DBNull.Value : (object)dluznik), DbType.Int32, (dluznik == null ? 1 : 4),
        (object)uwagi ?? DBNull.Value, DbType.AnsiString, (uwagi == null ? 1 : uwagi.Length),
        upr.Login, DbType.AnsiString, upr.Login.Length,
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length)
        );
      return true; }

    public bool Usun() {
      // The update and the delete run inside one transaction, so both take effect or neither does.
      baza.OtworzPolaczenie();
      // Only when this returns true does the method later commit or roll back and close the
      // connection. When it is false, both calls skip that and leave the transaction and
      // connection as they were.
      bool trans = baza.OtworzTransakcje();
      // Updates the in-memory object to match what Modyfikuj is about to store: upr.Login, with
      // the server time in the database.
      oper = upr.Login;
      dataCzas = DateTime.Now;
      try {
        // Writes the row with the current operator and timestamp immediately before deleting it,
        // within the same transaction.
        Modyfikuj();
        baza.PolBezW("delete from MDTKaucje where NumerProtokolu=@0 ",
          (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length)
          );
        if (trans) {
          baza.ZamknijTransakcje(true);
          baza.ZamknijPolaczenie(); }
      }
      catch (Exception) {
        if (trans) {
          baza.ZamknijTransakcje(false);
          baza.ZamknijPolaczenie(); }
        // Rethrows after the rollback so the caller still sees the original failure.
        throw;
      }
      return true; }

    /// <summary>
    /// Each column is read in its own try, so a missing column or an unparsable value leaves that
    /// field at its default and the rest still load. The outer catch returns null only when
    /// something outside those inner blocks fails.
    /// </summary>
    public static MDTKaucje DataRow2MDTKaucje(DataRow dr) {
      try {
        MDTKaucje ob = new MDTKaucje();
        try { ob.decyzja = dr.IsNull("Decyzja") ? null : dr["Decyzja"].ToString(); } catch { }
        try { ob.decyzjaZ = dr.IsNull("DecyzjaZ") ? null : dr["DecyzjaZ"].ToString(); } catch { }
        // Converts through ToString and Parse in the current culture. The default DateTime text
        // drops milliseconds, so 10:15:30.750 comes back as 10:15:30.
        try { ob.dataWplaty = dr.IsNull("DataWplaty") ? (DateTime?)null : DateTime.Parse(dr["DataWplaty"].ToString()); } catch { }
        try { ob.dokumentWplaty = dr.IsNull("DokumentWplaty") ? null : dr["DokumentWplaty"].ToString(); } catch { }
        try { ob.wB = dr.IsNull("WB") ? null : dr["WB"].ToString(); } catch { }
        try { ob.numerProtokolu = dr.IsNull("NumerProtokolu") ? null : dr["NumerProtokolu"].ToString(); } catch { }
        // The decimal text and its parse use the same culture, so 12.50 shown as "12,50" under a
        // comma culture still parses back to 12.50.
        try { ob.kwota = dr.IsNull("Kwota") ? (decimal?)null : decimal.Parse(dr["Kwota"].ToString()); } catch { }
        try { ob.dataPrzeksiegowania = dr.IsNull("DataPrzeksiegowania") ? (DateTime?)null : DateTime.Parse(dr["DataPrzeksiegowania"].ToString()); } catch { }
        try { ob.kwotaPrzeksiegowania = dr.IsNull("KwotaPrzeksiegowania") ? (decimal?)null : decimal.Parse(dr["KwotaPrzeksiegowania"].ToString()); } catch { }
        try { ob.dataPrzeksiegowaniaZ = dr.IsNull("DataPrzeksiegowaniaZ") ? (DateTime?)null : DateTime.Parse(dr["DataPrzeksiegowaniaZ"].ToString()); } catch { }
        try { ob.kwotaPrzeksiegowaniaZ = dr.IsNull("KwotaPrzeksiegowaniaZ") ? (decimal?)null : decimal.Parse(dr["KwotaPrzeksiegowaniaZ"].ToString()); } catch { }
        try { ob.dataPrzeksiegowaniaN = dr.IsNull("DataPrzeksiegowaniaN") ? (DateTime?)null : DateTime.Parse(dr["DataPrzeksiegowaniaN"].ToString()); } catch { }
        try { ob.kwotaPrzeksiegowaniaN = dr.IsNull("KwotaPrzeksiegowaniaN") ? (decimal?)null : decimal.Parse(dr["KwotaPrzeksiegowaniaN"].ToString()); } catch { }
        try { ob.dluznik = dr.IsNull("Dluznik") ? (int?)null : int.Parse(dr["Dluznik"].ToString()); } catch { }
        try { ob.uwagi = dr.IsNull("Uwagi") ? null : dr["Uwagi"].ToString(); } catch { }
        try { ob.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString(); } catch { }
        try { ob.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : DateTime.Parse(dr["DataCzas"].ToString()); } catch { }
        return ob;
      }
      catch {
        return null;
      } }

    /// <summary>
    /// Linear scan that compares text forms, so a DBNull cell reads as "" and never equals a real
    /// number. Example: rows "A" and "B", searching for "B", stop at i = 1. x.numerProtokolu must
    /// be non-null, because its ToString is called on each test.
    /// </summary>
    public static int SzukajPozWDT(MDTKaucje x, DataTable dt) {
      if (x == null)
        return -1;
      int i = 0;
      for (; i < dt.Rows.Count && dt.Rows[i]["NumerProtokolu"].ToString() != x.numerProtokolu.ToString(); i++) { }
      // Reaching Rows.Count means the loop ran off the end without a match. An empty table gives
      // -1 at once.
      if (i == dt.Rows.Count)
        return -1;
      return i; }

    public static MDTKaucje SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt) {
      try {
        int i = 0;
        // Returns the first row whose column text equals wartKolumny exactly. An unknown column
        // name throws inside the try and yields null, the same result as no match.
        for (; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) { }
        if (i == dt.Rows.Count)
          return null;
        return DataRow2MDTKaucje(dt.Rows[i]);
      }
      catch {
        return null;
      } }

    /// <summary>
    /// The interface members return fixed values whatever key is passed: null, false, "" and "".
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
    public bool I_SprawdzPoprawnosc(string klucz) { return false; }
    public string I_PobierzOpis(string klucz) { return ""; }
    public string I_DajKlucz() { return ""; }

    public static DataSet DajWszystkoDluznikOpis(DataSet ds, Infra.Mandaty.MDTDluznicy dl) {
      // Saldo is the deposit minus all three transfers. Example: 500.00 - 200.00 - 100.00 - 0.00 =
      // 200.00. A NULL transfer amount counts as zero; only a NULL deposit amount makes Saldo
      // NULL.
      baza.PolDajDS_DA("select k.decyzja, k.decyzjaZ, k.dataWplaty, k.dokumentWplaty, k.wB, k.numerProtokolu, k.kwota, (k.Kwota - isnull(k.kwotaPrzeksiegowania, 0) - isnull(k.kwotaPrzeksiegowaniaZ, 0) - isnull(k.kwotaPrzeksiegowaniaN, 0)) Saldo, k.dataPrzeksiegowania, k.kwotaPrzeksiegowania, k.dataPrzeksiegowaniaZ, k.kwotaPrzeksiegowaniaZ, k.dataPrzeksiegowaniaN, k.kwotaPrzeksiegowaniaN, k.dluznik, d.NzSkr DluznikNazwa, k.oper, k.dataCzas, k.uwagi from MDTKaucje k left outer join MDTDluznicy d on k.Dluznik=d.Symbol " +
        (dl == null ? "" : "where dluznik is null or dluznik=" + dl.symbol.ToString()), "MDTKaucje", ds);
      // Same key setup as DajWszystko, and the same uniqueness rule on NumerProtokolu.
      ds.Tables["MDTKaucje"].PrimaryKey = new DataColumn[] { ds.Tables["MDTKaucje"].Columns["NumerProtokolu"] };
      return ds; }
    
    public bool Modyfikuj(string staryNumerProtokolu) {
      baza.PolBezW("update MDTKaucje set "+
        "Decyzja=@0, DecyzjaZ=@1, DataWplaty=@2, DokumentWplaty=@3, WB=@4, NumerProtokolu=@5, Kwota=@6, DataPrzeksiegowania=@7, KwotaPrzeksiegowania=@8, DataPrzeksiegowaniaZ=@9, KwotaPrzeksiegowaniaZ=@10, DataPrzeksiegowaniaN=@11, KwotaPrzeksiegowaniaN=@12, Dluznik=@13, Oper=@14, DataCzas=GetDate(), Uwagi=@15 where NumerProtokolu=@16",
        (object)decyzja ?? DBNull.Value, DbType.AnsiString, (decyzja == null ? 1 : decyzja.Length),
        (object)decyzjaZ ?? DBNull.Value, DbType.AnsiString, (decyzjaZ == null ? 1 : decyzjaZ.Length),
        (dataWplaty == null ? DBNull.Value : (object)dataWplaty), DbType.DateTime, (dataWplaty == null ? 1 : 4),
        (object)dokumentWplaty ?? DBNull.Value, DbType.AnsiString, (dokumentWplaty == null ? 1 : dokumentWplaty.Length),
        (object)wB ?? DBNull.Value, DbType.AnsiString, (wB == null ? 1 : wB.Length),
        (object)numerProtokolu ?? DBNull.Value, DbType.AnsiString, (numerProtokolu == null ? 1 : numerProtokolu.Length),
        new Paczka(kwota == null ? DBNull.Value : (object)kwota, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowania == null ? DBNull.Value : (object)dataPrzeksiegowania), DbType.DateTime, (dataPrzeksiegowania == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowania == null ? DBNull.Value : (object)kwotaPrzeksiegowania, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaZ == null ? DBNull.Value : (object)dataPrzeksiegowaniaZ), DbType.DateTime, (dataPrzeksiegowaniaZ == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaZ == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaZ, 10, 2), DbType.Decimal, 5,
        (dataPrzeksiegowaniaN == null ? DBNull.Value : (object)dataPrzeksiegowaniaN), DbType.DateTime, (dataPrzeksiegowaniaN == null ? 1 : 4),
        new Paczka(kwotaPrzeksiegowaniaN == null ? DBNull.Value : (object)kwotaPrzeksiegowaniaN, 10, 2), DbType.Decimal, 5,
        (dluznik == null ? DBNull.Value : (object)dluznik), DbType.Int32, (dluznik == null ? 1 : 4),
        upr.Login, DbType.AnsiString, upr.Login.Length,
        (object)uwagi ?? DBNull.Value, DbType.AnsiString, (uwagi == null ? 1 : uwagi.Length),
        (object)staryNumerProtokolu ?? DBNull.Value, DbType.AnsiString, (staryNumerProtokolu == null ? 1 : staryNumerProtokolu.Length)
        );
      return true; }

    //metody dodatkowe obiektu:
    public static MDTKaucje DajObiektDecyzja(string decyzja) {
      // Has no ORDER BY, so when several rows share a decision, which of them comes first is up to
      // the database.
      DataTable dt = baza.PolDajDT_DA("select decyzja, decyzjaZ, dataWplaty, dokumentWplaty, wB, numerProtokolu, kwota, dataPrzeksiegowania, kwotaPrzeksiegowania, dataPrzeksiegowaniaZ, kwotaPrzeksiegowaniaZ, dataPrzeksiegowaniaN, kwotaPrzeksiegowaniaN, dluznik, oper, dataCzas, uwagi from MDTKaucje where decyzja=@0",
        (object)decyzja ?? DBNull.Value, DbType.AnsiString, (decyzja == null ? 1 : decyzja.Length)
      );
      // Null when no row carries this decision.
      MDTKaucje ob = null;
      if (dt.Rows.Count > 0)
        ob = DataRow2MDTKaucje(dt.Rows[0]);
      return ob; }

    }//klasa
}//namespace
