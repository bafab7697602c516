/*
 * Defines a debtor's extra name-value entries and two editors built on FrmEdycjaTabeli. The first
 * edits a debtor's MDTDaneDodatkowe rows, keyed by Dluznik, and can also pick one entry. The
 * second edits the MDTKolejneTytulyWITD rows of a WITD decision, keyed by NrDec.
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
  /// Dane dodatkowe dłużnika (tabela MDTDaneDodatkowe: nazwa - wartość).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTDaneDodatkowe
  {
    public int dluznik;
    public int lp;
    public string nazwa = "";
    public string wartosc = "";

    /// <summary>
    /// Set through SetBaza. FrmMDTDaneDodatkowe uses this connection, so SetBaza must have run
    /// before that form is built.
    /// </summary>
    internal static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static MDTDaneDodatkowe DataRow2MDTDaneDodatkowe(DataRow dr) {
      // A null Nazwa or Wartosc becomes an empty string. Dluznik and Lp must be present, because
      // Convert.ToInt32 throws on DBNull.
      return new MDTDaneDodatkowe { dluznik = Convert.ToInt32(dr["Dluznik"]), lp = Convert.ToInt32(dr["Lp"]),
        nazwa = dr.IsNull("Nazwa") ? "" : dr["Nazwa"].ToString(), wartosc = dr.IsNull("Wartosc") ? "" : dr["Wartosc"].ToString() }; }
  }

  /// <summary>
  /// Okno danych dodatkowych dłużnika: edycja (z uprawnieniem do słownika dłużników) albo wybór pozycji.
  /// </summary>
  public class FrmMDTDaneDodatkowe : FrmEdycjaTabeli
  {
    /// <summary>Pozycja wybrana w trybie wyboru.</summary>
    public MDTDaneDodatkowe wartosc;

    public FrmMDTDaneDodatkowe(MDTDluznicy dluznik, CntrlMDTDaneDodatkowe cntrl, Uprawnienia upr, XOkresy okres)
      : base(MDTDaneDodatkowe.baza, "Dane dodatkowe dłużnika " + dluznik.nzSkr, "MDTDaneDodatkowe", "Dluznik", dluznik.symbol, DbType.Int32,
        upr.CzyUprawniony("MDT", "SLOW", "DLUZNICY", "ZMIANA"))
    {
    }

    /// <summary>Wybór pozycji danych dodatkowych (ustawia się na podanej).</summary>
    public DialogResult Szukaj(MDTDaneDodatkowe ent, IWin32Window parent)
    {
      // Selection mode: OK becomes visible and Enter triggers it. The base form's handler closes
      // with OK only on a real row.
      btnOK.Visible = true;
      AcceptButton = btnOK;
      Shown += (s, e) =>
      {
        // The new-row placeholder is skipped because its Lp cell holds no number.
        foreach (DataGridViewRow r in grid.Rows)
          if (ent != null && !r.IsNewRow && Convert.ToInt32(r.Cells["Lp"].Value) == ent.lp)
            grid.CurrentCell = r.Cells["Nazwa"];
      };
      DialogResult wynik = ShowDialog(parent);
      // wartosc stays unchanged unless OK was chosen with a saved row current.
      if (wynik == DialogResult.OK && Biezacy != null)
        wartosc = MDTDaneDodatkowe.DataRow2MDTDaneDodatkowe(Biezacy);
      return wynik;
    }
  }

  /// <summary>
  /// Kolejne tytuły wykonawcze decyzji WITD (tabela MDTKolejneTytulyWITD).
  /// </summary>
  public class FrmMDTKolejneTytulyWITD : FrmEdycjaTabeli
  {
    public FrmMDTKolejneTytulyWITD(MDTDecyzjeWITD decyzja, CntrlMDTKolejneTytulyWITD cntrl, Uprawnienia upr, XOkresy okres)
      : base(upr.DajDostepBd(), "Kolejne tytuły wykonawcze decyzji " + decyzja.nrDec, "MDTKolejneTytulyWITD", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJE", "ZMIANA"))
    {
    }
  }
}
