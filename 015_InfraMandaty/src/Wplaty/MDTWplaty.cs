/*
 * Field holders for a plain payment and for one line of its split into dues. MDTWplatySzczegoly
 * also reads the split through its own static DostepBd, set by SetBaza. It sums chosen kinds of
 * lines for a decision, lists lines by reminder or by payment, maps a DataRow to an object and
 * deletes one line.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wpłata do decyzji (tabela MDTWplaty): numer kolejny w decyzji, data, kwota, opłata komornicza, prowizja banku.
  /// </summary>
  public partial class MDTWplaty
  {
    public string nrDec;
    /// <summary>
    /// These are nullable because rows are built partly: deletion sets only nrDec and nrKol, and
    /// Dopisz fills nrKol itself.
    /// </summary>
    public int? nrKol;
    public DateTime? data;
    public decimal? kwota;
    public decimal? oplataKomornicza;
    public decimal? prowizjaBankowa;
  }

  /// <summary>
  /// Rozbicie wpłat decyzji na należności (tabela MDTWplatySzczegoly; RodzWplaty: G decyzja, R rata, U upomnienie,
  /// O odsetki, N nadpłata, 1/2/3 opłata komornicza od decyzji/odsetek/upomnienia).
  /// </summary>
  [Infra.Formy.InitDb]
  public partial class MDTWplatySzczegoly
  {
    public string nrDec;
    public int nrWplaty;
    public int nrSzczegolu;
    public string nrUpomnienia;
    public string rodzWplaty;
    public decimal? naleznosc;
    public decimal? odsetki;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>
    /// One shared column list keeps both detail queries returning the same shape of table.
    /// </summary>
    private const string Kolumny = "NrDec, NrWplaty, NrSzczegolu, NrRaty, NrUpomnienia, RodzWplaty, Naleznosc, TerminPlatnosci, Opis, Stawka, IloscDni, DataOd, DataDo, Odsetki, Oper, DataCzas";

    /// <summary>
    /// Suma należności wpłat decyzji podanych rodzajów; z naDzien tylko wpłat z datą nie późniejszą
    /// (z pobDatePrzedDataWplaty: wcześniejszą).
    /// </summary>
    public static decimal DajSumeWplat(MDTDecyzje decyzja, string[] rodzaje, DateTime? naDzien = null, bool pobDatePrzedDataWplaty = false) {
      // Slots 0–2 hold the decision as @0 and slots 3–5 the date as @1. Each kind follows from @2
      // on. For kinds {"G","R"}, p has 12 slots and the list is "@2, @3".
      object[] p = new object[(rodzaje.Length + 2) * 3];
      string lista = "";
      for (int i = 0; i < rodzaje.Length; i++) {
        lista += (i > 0 ? ", " : "") + "@" + (i + 2);
        // Each kind is sent as a one-character AnsiString, so kinds longer than one character are
        // cut to the size given.
        p[(i + 2) * 3] = rodzaje[i]; p[(i + 2) * 3 + 1] = DbType.AnsiString; p[(i + 2) * 3 + 2] = 1;
      }
      p[0] = decyzja.nrDec; p[1] = DbType.AnsiString; p[2] = decyzja.nrDec.Length;
      // A null naDzien is sent as DBNull, so "@1 is null" is true and the date limit is turned
      // off.
      p[3] = (object)naDzien ?? DBNull.Value; p[4] = DbType.DateTime; p[5] = 4;
      DataTable dt = baza.PolDajDT_DA("select sum(ws.Naleznosc) from MDTWplatySzczegoly ws join MDTWplaty w on w.NrDec=ws.NrDec and w.NrKol=ws.NrWplaty " +
        "where ws.NrDec=@0 and ws.RodzWplaty in (" + (lista == "" ? "''" : lista) + ") and (@1 is null or w.Data" + (pobDatePrzedDataWplaty ? "<" : "<=") + "@1)", p);
      // A sum over no matching rows comes back as NULL, which is returned as 0.
      return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? 0m : Convert.ToDecimal(dt.Rows[0][0]); }

    /// <summary>Szczegóły wpłat przypisane do upomnienia.</summary>
    public static DataTable DajWplatySzczegolyDlaUpomnienia(string nrUpomnienia) {
      // The lines are matched by reminder number alone, across all decisions and payments.
      return baza.PolDajDT_DA("select " + Kolumny + " from MDTWplatySzczegoly where NrUpomnienia=@0", nrUpomnienia, DbType.AnsiString, nrUpomnienia.Length); }

    /// <summary>Szczegóły wpłaty (tabela MDTWplatySzczegoly zbioru).</summary>
    public static DataSet DajWszystkoRodzWplatyO(MDTWplaty wplata, DataSet ds) {
      // All lines of the one payment are returned, sorted by NrSzczegolu, whatever their
      // RodzWplaty; the same set is returned.
      baza.PolDajDS_DA("select " + Kolumny + " from MDTWplatySzczegoly where NrDec=@0 and NrWplaty=@1 order by NrSzczegolu", "MDTWplatySzczegoly", ds,
        wplata.nrDec, DbType.AnsiString, wplata.nrDec.Length, wplata.nrKol, DbType.Int32, 4);
      return ds; }

    /// <summary>
    /// Only the key, the reminder, the kind, the due amount and the interest are copied. Null cells
    /// become null fields, and the key columns must not be null.
    /// </summary>
    public static MDTWplatySzczegoly DataRow2MDTWplatySzczegoly(DataRow dr) {
      return new MDTWplatySzczegoly {
        nrDec = dr["NrDec"].ToString(),
        nrWplaty = Convert.ToInt32(dr["NrWplaty"]),
        nrSzczegolu = Convert.ToInt32(dr["NrSzczegolu"]),
        nrUpomnienia = dr.IsNull("NrUpomnienia") ? null : dr["NrUpomnienia"].ToString(),
        rodzWplaty = dr["RodzWplaty"].ToString(),
        naleznosc = dr.IsNull("Naleznosc") ? (decimal?)null : Convert.ToDecimal(dr["Naleznosc"]),
        odsetki = dr.IsNull("Odsetki") ? (decimal?)null : Convert.ToDecimal(dr["Odsetki"]) }; }

    public bool Usun() {
      // Deletes one line by its full key: decision, payment number and line number.
      baza.PolBezW("delete from MDTWplatySzczegoly where NrDec=@0 and NrWplaty=@1 and NrSzczegolu=@2",
        nrDec, DbType.AnsiString, nrDec.Length, nrWplaty, DbType.Int32, 4, nrSzczegolu, DbType.Int32, 4);
      return true; }
  }
}
