/*
 * Reads and edits the records attached to a decision by its NrDec. MDTKorespondencja sums up the
 * decision's letters in one line of text. CntrlMDTKorespondencja and CntrlMDTKolejneTytuly open
 * the generic FrmEdycjaTabeli on MDTKorespondencja and MDTKolejneTytuly rows. MDTTytuly loads,
 * inserts, updates and deletes a decision's MDTTytuly row. The entity classes get their static
 * connection through SetBaza, while the controllers take theirs from Uprawnienia.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Korespondencja w sprawie decyzji (tabela MDTKorespondencja: data, opis pisma).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTKorespondencja
  {
    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Podsumowanie korespondencji decyzji: liczba pism i data ostatniego.</summary>
    public static string DajPodsumowanie(string nrDec)
    {
      // An aggregate without group by always returns exactly one row, so Rows[0] exists even when
      // the decision has no letters; max(Data) is then null.
      DataTable dt = baza.PolDajDT_DA("select count(*) Ile, max(Data) Ostatnie from MDTKorespondencja where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      int ile = Convert.ToInt32(dt.Rows[0]["Ile"]);
      // Example: three letters give "Korespondencja: 3, ostatnia " followed by the latest date in
      // short format; none give "Brak korespondencji".
      return ile == 0 ? "Brak korespondencji" : "Korespondencja: " + ile + (dt.Rows[0].IsNull("Ostatnie") ? "" : ", ostatnia " + Convert.ToDateTime(dt.Rows[0]["Ostatnie"]).ToShortDateString());
    }
  }

  /// <summary>Okno korespondencji decyzji.</summary>
  public class CntrlMDTKorespondencja
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKorespondencja(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzje decyzja, IWin32Window owner)
    {
      // A missing decision opens nothing.
      if (decyzja == null)
        return;
      // Editing needs the ZMIANA right on DECYZJE; without it the letters are shown read-only. The
      // using block disposes the form once the modal dialog closes.
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Korespondencja decyzji " + decyzja.nrDec, "MDTKorespondencja", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }

  /// <summary>Kolejne tytuły wykonawcze decyzji (tabela MDTKolejneTytuly).</summary>
  public class CntrlMDTKolejneTytuly
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKolejneTytuly(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzje decyzja, IWin32Window owner)
    {
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Kolejne tytuły wykonawcze decyzji " + decyzja.nrDec, "MDTKolejneTytuly", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }

  /// <summary>
  /// Tytuł wykonawczy decyzji (tabela MDTTytuly): usuwany, gdy decyzja przestaje być skierowana do egzekucji.
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTTytuly
  {
    public string nrDec;
    public string nrTyt = "";
    public DateTime? dataTytul;
    public decimal? kwotaTytul;
    /// <summary>Zapisany dokument tytułu: PDF albo krótki nagłówek "eTW…" e-formularza TW-1.</summary>
    public byte[] dokument;
    public string oper = "";
    public DateTime? dataCzas;

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static bool CzyIstnieje(string nrDec)
    {
      return baza.PolDajInt("select count(*) from MDTTytuly where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length) > 0;
    }

    public static MDTTytuly DajObiekt(string nrDec)
    {
      DataTable dt = baza.PolDajDT_DA("select NrDec, NrTyt, DataTytul, KwotaTytul, Dokument, Oper, DataCzas from MDTTytuly where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      if (dt.Rows.Count == 0)
        return null;
      // Only the first matching row is read.
      DataRow r = dt.Rows[0];
      // The as-casts turn DBNull into null, so empty text columns become "" while empty date,
      // amount and document columns stay null.
      return new MDTTytuly { nrDec = nrDec, nrTyt = r["NrTyt"] as string ?? "", dataTytul = r["DataTytul"] as DateTime?, kwotaTytul = r["KwotaTytul"] as decimal?,
        dokument = r["Dokument"] as byte[], oper = r["Oper"] as string ?? "", dataCzas = r["DataCzas"] as DateTime? };
    }

    public bool Dopisz()
    {
      // Dopisz and Modyfikuj always return true.
      baza.PolBezW("insert into MDTTytuly (NrDec, NrTyt, DataTytul, KwotaTytul, Dokument, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)", Wartosci());
      return true;
    }

    public bool Modyfikuj()
    {
      // Uses the same parameter array as Dopisz: @0 is NrDec and serves as the key in the where
      // clause.
      baza.PolBezW("update MDTTytuly set NrTyt=@1, DataTytul=@2, KwotaTytul=@3, Dokument=@4, Oper=@5, DataCzas=@6 where NrDec=@0", Wartosci());
      return true;
    }

    private object[] Wartosci()
    {
      // Parameters @0 to @6 in column order, each as a value, DbType, size triple. Null fields are
      // sent as DBNull.Value and a null text as "".
      return new object[] { nrDec, DbType.AnsiString, nrDec.Length, nrTyt ?? "", DbType.AnsiString, 0, (object)dataTytul ?? DBNull.Value, DbType.DateTime, 8,
        (object)kwotaTytul ?? DBNull.Value, DbType.Decimal, 9, (object)dokument ?? DBNull.Value, DbType.Binary, dokument == null ? 1 : dokument.Length,
        oper ?? "", DbType.AnsiString, 0, (object)dataCzas ?? DBNull.Value, DbType.DateTime, 8 };
    }

    public bool Usun()
    {
      baza.PolBezW("delete from MDTTytuly where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      return true;
    }
  }
}
