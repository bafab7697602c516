/*
 * Does the database side of WITD payments and of their split lines, through static DostepBd and
 * Uprawnienia objects that must be set before use. The payment side gives the next sequence
 * number, lists a decision's payments with their overpayment, lists them again with per-kind
 * totals for printing, inserts and deletes. The split side inserts single lines, and Zapisz
 * inserts a whole table of them. Callers such as FrmWplatyWITD write the payment first and then
 * its lines, inside one transaction they own. Parameters are triples of value, DbType and size
 * bound to @0, @1 and so on.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.Mandaty
{
  /// <summary>
  /// Wpłata do decyzji WITD (tabela MDTWplatyWITD): zapis, numer kolejny, wpłaty decyzji i ich wydruk.
  /// </summary>
  [Infra.Formy.InitDb]
  [Infra.Formy.InitUpr]
  public partial class MDTWplatyWITD
  {
    public DateTime? dataKsieg;
    public string rodzaj = "";
    public string oper = "";
    public DateTime? dataCzas;

    private static DostepBd baza;
    private static Uprawnienia upr;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    public MDTWplatyWITD() { }

    /// <summary>
    /// Each field is copied as given. This is how FrmWplatyWITD builds a new payment before the
    /// insert.
    /// </summary>
    public MDTWplatyWITD(string nrDec, int? nrKol, decimal? kwota, DateTime? data, DateTime? dataKsieg, decimal? oplataKomornicza, decimal? prowizjaBankowa, string rodzaj, string oper, DateTime? dataCzas) {
      this.nrDec = nrDec;
      this.nrKol = nrKol;
      this.kwota = kwota;
      this.data = data;
      this.dataKsieg = dataKsieg;
      this.oplataKomornicza = oplataKomornicza;
      this.prowizjaBankowa = prowizjaBankowa;
      this.rodzaj = rodzaj;
      this.oper = oper;
      this.dataCzas = dataCzas; }

    /// <summary>Następny numer kolejny wpłaty decyzji.</summary>
    public static int DajNrKol(MDTDecyzjeWITD decyzja) {
      // Gives one more than the highest NrKol of the decision: with 1, 2 and 5 taken, it returns
      // 6.
      return baza.PolDajInt("select max(NrKol) from MDTWplatyWITD where NrDec=@0", decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length) + 1; }

    /// <summary>
    /// Nadplata is the sum of the payment's N lines, or 0 when it has none. A payment of 100 split
    /// into 80 G and 20 N shows Nadplata 20.
    /// </summary>
    private const string Kolumny = "w.NrDec, w.NrKol, w.Data, w.DataKsieg, w.Kwota, w.OplataKomornicza, w.ProwizjaBankowa, w.Rodzaj, w.Uwagi, w.Oper, w.DataCzas, " +
      "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.NrDec=w.NrDec and ws.NrWplaty=w.NrKol and ws.RodzWplaty='N'), 0) Nadplata";

    /// <summary>Wpłaty decyzji z nadpłatą każdej (tabela MDTWplatyWITD zbioru).</summary>
    public static DataSet DajWszystko(MDTDecyzjeWITD decyzja, DataSet ds) {
      baza.PolDajDS_DA("select " + Kolumny + " from MDTWplatyWITD w where w.NrDec=@0 order by w.NrKol", "MDTWplatyWITD", ds, decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length);
      return ds; }

    /// <summary>Wpłaty decyzji do wydruku: z rozbiciem na należność decyzji, odsetki, upomnienia i opłaty komornicze.</summary>
    public static DataSet DajWszystkoWydruk(MDTDecyzjeWITD decyzja, DataSet ds) {
      // The printout adds totals per payment: NaDecyzje sums G and R dues, NaOdsetki sums interest
      // over all lines, NaUpomnienia sums U dues, and NaOplatyKomornicze sums dues plus interest
      // of kinds 1, 2 and 3. Lines G 50, U 10 and 1 with 5 due and 2 interest give 50, 2, 10 and
      // 7.
      baza.PolDajDS_DA("select " + Kolumny + ", " +
        "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.NrDec=w.NrDec and ws.NrWplaty=w.NrKol and ws.RodzWplaty in ('G', 'R')), 0) NaDecyzje, " +
        "COALESCE((select sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.NrDec=w.NrDec and ws.NrWplaty=w.NrKol), 0) NaOdsetki, " +
        "COALESCE((select sum(ws.Naleznosc) from MDTWplatySzczegolyWITD ws where ws.NrDec=w.NrDec and ws.NrWplaty=w.NrKol and ws.RodzWplaty='U'), 0) NaUpomnienia, " +
        "COALESCE((select sum(ws.Naleznosc) + sum(ws.Odsetki) from MDTWplatySzczegolyWITD ws where ws.NrDec=w.NrDec and ws.NrWplaty=w.NrKol and ws.RodzWplaty in ('1', '2', '3')), 0) NaOplatyKomornicze " +
        "from MDTWplatyWITD w where w.NrDec=@0 order by w.NrKol", "MDTWplatyWITD", ds, decyzja.nrDec, DbType.AnsiString, decyzja.nrDec.Length);
      return ds; }

    public bool Dopisz() {
      // The operator and time written are the current login and the server's GetDate(), not the
      // oper and dataCzas fields. A null amount, opłata or prowizja is stored as 0, and rodzaj is
      // sent as one character.
      baza.PolBezW("insert into MDTWplatyWITD (NrDec, NrKol, Data, DataKsieg, Kwota, OplataKomornicza, ProwizjaBankowa, Rodzaj, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, GetDate())",
        nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4,
        (object)data ?? DBNull.Value, DbType.DateTime, 4, (object)dataKsieg ?? DBNull.Value, DbType.DateTime, 4,
        new Paczka(kwota ?? 0m, 10, 2), DbType.Decimal, 5, new Paczka(oplataKomornicza ?? 0m, 10, 2), DbType.Decimal, 5, new Paczka(prowizjaBankowa ?? 0m, 10, 2), DbType.Decimal, 5,
        (object)rodzaj ?? DBNull.Value, DbType.AnsiString, 1, upr.Login, DbType.AnsiString, upr.Login.Length);
      return true; }

    /// <summary>Usuwa wpłatę z jej rozbiciem.</summary>
    public bool Usun() {
      // The lines are deleted before the payment row, so no line is left for a payment that no
      // longer exists.
      baza.PolBezW("delete from MDTWplatySzczegolyWITD where NrDec=@0 and NrWplaty=@1", nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4);
      baza.PolBezW("delete from MDTWplatyWITD where NrDec=@0 and NrKol=@1", nrDec, DbType.AnsiString, nrDec.Length, nrKol, DbType.Int32, 4);
      return true; }
  }

  [Infra.Formy.InitUpr]
  public partial class MDTWplatySzczegolyWITD
  {
    private static Uprawnienia upr;
    public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

    public int? nrRaty;
    public DateTime? terminPlatnosci;
    public string opis = "";
    public decimal? stawka;
    public int? iloscDni;
    public DateTime? dataOd;
    public DateTime? dataDo;
    public string oper = "";
    public DateTime? dataCzas;

    public MDTWplatySzczegolyWITD() { }

    /// <summary>Część wpłaty; opis '\0' - bez opisu.</summary>
    public MDTWplatySzczegolyWITD(string nrDec, int? nrWplaty, int nrSzczegolu, int? nrRaty, string nrUpomnienia, char rodzWplaty, decimal? naleznosc, DateTime? terminPlatnosci, char opis, decimal? stawka, int? iloscDni, DateTime? dataOd, DateTime? dataDo, decimal? odsetki, string oper, DateTime? dataCzas) {
      this.nrDec = nrDec;
      // A null payment number is stored as 0. The kind becomes a one-character string, and an opis
      // of '\0' becomes an empty string; any other opis is that single character.
      this.nrWplaty = nrWplaty ?? 0;
      this.nrSzczegolu = nrSzczegolu;
      this.nrRaty = nrRaty;
      this.nrUpomnienia = nrUpomnienia;
      this.rodzWplaty = rodzWplaty.ToString();
      this.naleznosc = naleznosc;
      this.terminPlatnosci = terminPlatnosci;
      this.opis = opis == '\0' ? "" : opis.ToString();
      this.stawka = stawka;
      this.iloscDni = iloscDni;
      this.dataOd = dataOd;
      this.dataDo = dataDo;
      this.odsetki = odsetki;
      this.oper = oper;
      this.dataCzas = dataCzas; }

    public bool Dopisz() {
      // Each line is inserted with the current login and server time. Null due amounts and
      // interest are stored as 0, null stawka goes to Paczka as DBNull, and the other null values
      // become DBNull.
      baza.PolBezW("insert into MDTWplatySzczegolyWITD (NrDec, NrWplaty, NrSzczegolu, NrRaty, NrUpomnienia, RodzWplaty, Naleznosc, TerminPlatnosci, Opis, Stawka, IloscDni, DataOd, DataDo, Odsetki, Oper, DataCzas) " +
        "values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate())",
        nrDec, DbType.AnsiString, nrDec.Length, nrWplaty, DbType.Int32, 4, nrSzczegolu, DbType.Int32, 4,
        (object)nrRaty ?? DBNull.Value, DbType.Int32, 4, (object)nrUpomnienia ?? DBNull.Value, DbType.AnsiString, 0,
        rodzWplaty, DbType.AnsiString, 1, new Paczka(naleznosc ?? 0m, 10, 2), DbType.Decimal, 5,
        (object)terminPlatnosci ?? DBNull.Value, DbType.DateTime, 4, (object)opis ?? DBNull.Value, DbType.AnsiString, 0,
        new Paczka((object)stawka ?? DBNull.Value, 10, 2), DbType.Decimal, 5, (object)iloscDni ?? DBNull.Value, DbType.Int32, 4,
        (object)dataOd ?? DBNull.Value, DbType.DateTime, 4, (object)dataDo ?? DBNull.Value, DbType.DateTime, 4,
        new Paczka(odsetki ?? 0m, 10, 2), DbType.Decimal, 5, upr.Login, DbType.AnsiString, upr.Login.Length);
      return true; }

    /// <summary>Zapisuje rozbicie wpłaty z tabeli MDTWplatySzczegolyWITD zbioru.</summary>
    public static void Zapisz(DataTable szczegoly) {
      // Each row is inserted on its own, in row order. A failure partway leaves the earlier rows
      // written unless the caller's transaction is rolled back.
      foreach (DataRow r in szczegoly.Rows)
        new MDTWplatySzczegolyWITD {
          nrDec = r["NrDec"].ToString(), nrWplaty = Convert.ToInt32(r["NrWplaty"]), nrSzczegolu = Convert.ToInt32(r["NrSzczegolu"]),
          nrRaty = r.IsNull("NrRaty") ? (int?)null : Convert.ToInt32(r["NrRaty"]), nrUpomnienia = r.IsNull("NrUpomnienia") ? null : r["NrUpomnienia"].ToString(),
          rodzWplaty = r["RodzWplaty"].ToString(), naleznosc = Convert.ToDecimal(r["Naleznosc"]),
          terminPlatnosci = r.IsNull("TerminPlatnosci") ? (DateTime?)null : Convert.ToDateTime(r["TerminPlatnosci"]),
          opis = r.IsNull("Opis") ? "" : r["Opis"].ToString(), stawka = r.IsNull("Stawka") ? (decimal?)null : Convert.ToDecimal(r["Stawka"]),
          iloscDni = r.IsNull("IloscDni") ? (int?)null : Convert.ToInt32(r["IloscDni"]),
          dataOd = r.IsNull("DataOd") ? (DateTime?)null : Convert.ToDateTime(r["DataOd"]), dataDo = r.IsNull("DataDo") ? (DateTime?)null : Convert.ToDateTime(r["DataDo"]),
          odsetki = r.IsNull("Odsetki") ? 0m : Convert.ToDecimal(r["Odsetki"]) }.Dopisz(); }
  }
}
