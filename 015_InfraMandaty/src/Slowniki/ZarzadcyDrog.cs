/*
 * Holds road authorities and the records of weighing decisions. MDTZarzDrog reads authorities from
 * MDTZarzDrog and serves them through IKlasaDziedzinowa by a numeric text key. CntrlMDTZarzDrog
 * shows all authorities in a modal read-only list and returns the one confirmed.
 * MDTKorespondencjaW sums up a weighing decision's letters, and its two controllers open
 * FrmEdycjaTabeli on MDTKorespondencjaW and MDTKolejneTytulyW rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Zarządca drogi, na której nałożono karę (tabela MDTZarzDrog: identyfikator podmiotu, nazwa).
  /// </summary>
  [Infra.Formy.InitDb]
  public class MDTZarzDrog : IKlasaDziedzinowa
  {
    public int iDPodm;
    public string nazwa = "";

    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    /// <summary>Zarządcy dróg (kolumny IDPodm, Nazwa) po nazwie.</summary>
    public static DataTable DajWszystko() {
      return baza.PolDajDT_DA("select IDPodm, Nazwa from MDTZarzDrog order by Nazwa"); }

    public static MDTZarzDrog DajObiekt(int iDPodm) {
      DataTable dt = baza.PolDajDT_DA("select IDPodm, Nazwa from MDTZarzDrog where IDPodm=@0", iDPodm, DbType.Int32, 4);
      // Returns null when no authority has this IDPodm; a null name becomes "".
      return dt.Rows.Count == 0 ? null : new MDTZarzDrog { iDPodm = iDPodm, nazwa = dt.Rows[0].IsNull("Nazwa") ? "" : dt.Rows[0]["Nazwa"].ToString() }; }

    /// <summary>
    /// The key is IDPodm as text. "12" loads authority 12, while a key that is not an integer, such
    /// as "abc" or "", gives null without a database read.
    /// </summary>
    public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { int i; return int.TryParse(klucz, out i) ? DajObiekt(i) : null; }
    /// <summary>
    /// Valid only when the key parses and a matching row exists.
    /// </summary>
    public bool I_SprawdzPoprawnosc(string klucz) { return I_PobierzObiekt(klucz) != null; }
    /// <summary>
    /// The description is the name, or "" for an unknown or non-numeric key.
    /// </summary>
    public string I_PobierzOpis(string klucz) { MDTZarzDrog z = (MDTZarzDrog)I_PobierzObiekt(klucz); return z == null ? "" : z.nazwa; }
    /// <summary>
    /// Inverse of I_PobierzObiekt: the key is IDPodm written as text.
    /// </summary>
    public string I_DajKlucz() { return iDPodm.ToString(); }
  }

  /// <summary>Wybór zarządcy drogi (wykaz z dopisywaniem i zmianą nazw).</summary>
  public class CntrlMDTZarzDrog
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTZarzDrog(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    /// <summary>Zarządca wybrany w wykazie (ustawionym na podanym); null, gdy nie wybrano.</summary>
    public IKlasaDziedzinowa Szukaj(IWin32Window owner, MDTZarzDrog podmiot)
    {
      using (Form f = new Form { Text = "Zarządcy dróg", Size = new System.Drawing.Size(500, 400), StartPosition = FormStartPosition.CenterParent })
      {
        // The list is read when the window opens. It is read-only and has no double-click
        // shortcut, so a choice is confirmed with OK or Enter.
        DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, DataSource = MDTZarzDrog.DajWszystko() };
        Button btnOK = new Button { Name = "btnOK", Text = "&OK", DialogResult = DialogResult.OK };
        Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };
        FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
        przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
        f.Controls.Add(grid);
        f.Controls.Add(przyciski);
        f.AcceptButton = btnOK;
        f.CancelButton = btnAnuluj;
        // Once the window is shown, the row with the given authority's IDPodm becomes current.
        // With podmiot null the first row stays current.
        f.Shown += (s, e) =>
        {
          foreach (DataGridViewRow r in grid.Rows)
            if (podmiot != null && Convert.ToInt32(r.Cells["IDPodm"].Value) == podmiot.iDPodm)
              grid.CurrentCell = r.Cells["IDPodm"];
        };
        // Cancel or an empty list gives null; otherwise the authority is reread by the selected
        // IDPodm.
        if (f.ShowDialog(owner) != DialogResult.OK || grid.CurrentRow == null)
          return null;
        return MDTZarzDrog.DajObiekt(Convert.ToInt32(grid.CurrentRow.Cells["IDPodm"].Value));
      }
    }
  }

  /// <summary>Korespondencja w sprawie decyzji ważenia (tabela MDTKorespondencjaW).</summary>
  [Infra.Formy.InitDb]
  public class MDTKorespondencjaW
  {
    private static DostepBd baza;
    public static void SetBaza(DostepBd baza1) { baza = baza1; }

    public static string DajPodsumowanie(string nrDec)
    {
      // count(*) always yields one row, and max(Data) is null when nothing matches. Example: two
      // letters give "Korespondencja: 2, ostatnia " followed by the later date.
      DataTable dt = baza.PolDajDT_DA("select count(*) Ile, max(Data) Ostatnie from MDTKorespondencjaW where NrDec=@0", nrDec, DbType.AnsiString, nrDec.Length);
      int ile = Convert.ToInt32(dt.Rows[0]["Ile"]);
      return ile == 0 ? "Brak korespondencji" : "Korespondencja: " + ile + (dt.Rows[0].IsNull("Ostatnie") ? "" : ", ostatnia " + Convert.ToDateTime(dt.Rows[0]["Ostatnie"]).ToShortDateString());
    }
  }

  public class CntrlMDTKorespondencjaW
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKorespondencjaW(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzjeW decyzja, IWin32Window owner)
    {
      // Nothing opens for a missing decision.
      if (decyzja == null)
        return;
      // Editable only with the ZMIANA right on DECYZJEW; otherwise read-only.
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Korespondencja decyzji " + decyzja.nrDec, "MDTKorespondencjaW", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }

  /// <summary>Kolejne tytuły wykonawcze decyzji ważenia (tabela MDTKolejneTytulyW).</summary>
  public class CntrlMDTKolejneTytulyW
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTKolejneTytulyW(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }

    public void Pokaz(MDTDecyzjeW decyzja, IWin32Window owner)
    {
      // Shows the MDTKolejneTytulyW rows owned by this decision's NrDec, under the same right as
      // the letters.
      using (FrmEdycjaTabeli f = new FrmEdycjaTabeli(upr.DajDostepBd(), "Kolejne tytuły wykonawcze decyzji " + decyzja.nrDec, "MDTKolejneTytulyW", "NrDec", decyzja.nrDec, DbType.AnsiString,
        upr.CzyUprawniony("MDT", "SLOW", "DECYZJEW", "ZMIANA")))
        f.ShowDialog(owner);
    }
  }
}
