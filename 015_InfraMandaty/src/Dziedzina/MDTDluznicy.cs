/*
 * Maps debtor rows to objects through one static DostepBd, which SetBaza must set before any
 * query. DajWszystko fills a DataSet sorted by NzSkr, DajObiekt reads one row by Symbol, and
 * Wypelnij copies its columns, trimming text and turning NULL into an empty string. The subclasses
 * reuse the same column list and Wypelnij; the WITD one reads the GetMDTDluznicyWITD view. The I_
 * members treat the string key as the numeric Symbol.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Standardy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Dłużnik (ukarany): wiersz tabeli MDTDluznicy, której Symbol wskazują decyzje i kaucje.
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTDluznicy : IKlasaDziedzinowa
  {
    public int symbol;
    public string nzSkr = "";
    public string nz1 = "";
    public string nz2 = "";
    public string nz3 = "";
    public string ulica = "";
    public string nrDomu = "";
    public string nrLokalu = "";
    public string kod = "";
    public string poczta = "";
    public int? nrMiasta;
    public string nIP = "";

    protected static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>
    /// Every query selects these columns and Wypelnij reads each of them by name, so a column added
    /// here needs a line there too.
    /// </summary>
    protected const string Kolumny = "Symbol, NzSkr, Nz1, Nz2, Nz3, Ulica, NrDomu, NrLokalu, Kod, Poczta, NrMiasta, NIP";

    public static DataSet DajWszystko(DataSet ds) {
      baza.PolDajDS_DA("select " + Kolumny + " from MDTDluznicy order by NzSkr", "MDTDluznicy", ds);
      return ds; }

    /// <summary>Dłużnik o symbolu; null, gdy go nie ma.</summary>
    public static MDTDluznicy DajObiekt(int symbol) {
      DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from MDTDluznicy where Symbol=@0", symbol, DbType.Int32, 4);
      return dt.Rows.Count > 0 ? Wypelnij(new MDTDluznicy(), dt.Rows[0]) : null; }

    /// <summary>
    /// Generic so that the subclasses get their own type back from the shared filler.
    /// </summary>
    protected static T Wypelnij<T>(T ob, DataRow dr) where T : MDTDluznicy {
      ob.symbol = Convert.ToInt32(dr["Symbol"]);
      ob.nzSkr = Tekst(dr, "NzSkr");
      ob.nz1 = Tekst(dr, "Nz1");
      ob.nz2 = Tekst(dr, "Nz2");
      ob.nz3 = Tekst(dr, "Nz3");
      ob.ulica = Tekst(dr, "Ulica");
      ob.nrDomu = Tekst(dr, "NrDomu");
      ob.nrLokalu = Tekst(dr, "NrLokalu");
      ob.kod = Tekst(dr, "Kod");
      ob.poczta = Tekst(dr, "Poczta");
      // A NULL city stays null rather than becoming 0.
      ob.nrMiasta = dr.IsNull("NrMiasta") ? (int?)null : Convert.ToInt32(dr["NrMiasta"]);
      ob.nIP = Tekst(dr, "NIP");
      return ob; }

    /// <summary>
    /// For example, a padded ' ABC  ' comes back as 'ABC'.
    /// </summary>
    static string Tekst(DataRow dr, string kolumna) { return dr.IsNull(kolumna) ? "" : dr[kolumna].ToString().Trim(); }

    public override string ToString() { return nzSkr; }

    /// <summary>
    /// A key that is not an integer, such as '12a', gives null without touching the database.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { int s; return int.TryParse(klucz, out s) ? DajObiekt(s) : null; }
    public bool I_SprawdzPoprawnosc(string klucz) { return I_PobierzObiekt(klucz) != null; }
    public string I_PobierzOpis(string klucz) { MDTDluznicy d = (MDTDluznicy)I_PobierzObiekt(klucz); return d == null ? "" : d.nzSkr; }
    public string I_DajKlucz() { return symbol.ToString(); }
  }

  /// <summary>Dłużnik decyzji ważenia (ten sam wykaz dłużników).</summary>
  public class MDTDluznicyW : MDTDluznicy
  {
    /// <summary>
    /// Hides the base DajObiekt and takes int?, so a missing symbol returns null without a query.
    /// </summary>
    public static new MDTDluznicyW DajObiekt(int? symbol) {
      if (symbol == null) return null;
      DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from MDTDluznicy where Symbol=@0", symbol, DbType.Int32, 4);
      return dt.Rows.Count > 0 ? Wypelnij(new MDTDluznicyW(), dt.Rows[0]) : null; }
  }

  /// <summary>Dłużnik decyzji WITD (widok GetMDTDluznicyWITD).</summary>
  public class MDTDluznicyWITD : MDTDluznicy
  {
    public static new MDTDluznicyWITD DajObiekt(int? symbol) {
      if (symbol == null) return null;
      DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from GetMDTDluznicyWITD where Symbol=@0", symbol, DbType.Int32, 4);
      return dt.Rows.Count > 0 ? Wypelnij(new MDTDluznicyWITD(), dt.Rows[0]) : null; }
  }
}
