/*
 * Shows a read-only table of TW-1 execution-title fields and lets the user enter the title's
 * number and date. Wypelnij fills the table and remembers the amount. FillTW1 supplies the data
 * from a decision, adds a save action and opens the form modally. Zapisz checks the number, then
 * calls the save action, which inserts or updates the decision's MDTTytuly record. The record gets
 * the fixed NaglowekETW bytes as its document. Drukuj previews the same field table. UstawZapis
 * lets a subclass install its own save action instead of the one FillTW1 sets.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Tytuł wykonawczy TW-1 (e-formularz) decyzji: zobowiązany, decyzja, należność, termin i odsetki wypełnione z
  /// decyzji; numer i data tytułu do wpisania. "Zapisz" zapisuje tytuł decyzji z nagłówkiem "eTW1" zamiast dokumentu
  /// PDF (po nim wydruk tytułu otwiera znów ten formularz), "Drukuj" drukuje pola formularza.
  /// </summary>
  public class TW1Form : Form
  {
    /// <summary>
    /// Two-column Pole/Wartosc table that feeds both the grid and the print preview.
    /// </summary>
    private DataTable pola = new DataTable("TW1");
    private TextBox txtNrTyt = new TextBox { Name = "txtNrTyt", Width = 200 };
    private DateTimePicker dtpDataTytul = new DateTimePicker { Name = "dtpDataTytul", Format = DateTimePickerFormat.Short, Width = 110 };
    private Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
    private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "D&rukuj" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
    private decimal kwota;
    /// <summary>
    /// Set by FillTW1 or UstawZapis. One of them must run before Zapisz is clicked, since the
    /// handler calls it directly.
    /// </summary>
    private Action<string, DateTime, decimal, byte[]> zapisz;

    /// <summary>Nagłówek zapisywany jako dokument tytułu wypełnionego e-formularzem.</summary>
    public static byte[] NaglowekETW => Encoding.ASCII.GetBytes("eTW1");

    public TW1Form()
    {
      Text = "Tytuł wykonawczy TW-1";
      Size = new Size(620, 480);
      StartPosition = FormStartPosition.CenterParent;
      pola.Columns.Add("Pole");
      pola.Columns.Add("Wartosc");
      DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = pola, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
      FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
      dol.Controls.AddRange(new Control[] { new Label { Text = "Nr tytułu", AutoSize = true }, txtNrTyt, new Label { Text = "z dnia", AutoSize = true }, dtpDataTytul,
        btnZapisz, btnDrukuj, btnZamknij });
      Controls.Add(grid);
      Controls.Add(dol);
      CancelButton = btnZamknij;
      btnZapisz.Click += (s, e) =>
      {
        if (txtNrTyt.Text.Trim().Length == 0)
        {
          OknaDialogowe.ErrorSzablon("Podaj numer tytułu wykonawczego", "TW-1", this);
          return;
        }
        // The number is stored trimmed and the date without its time. The amount is the one kept
        // by Wypelnij.
        zapisz(txtNrTyt.Text.Trim(), dtpDataTytul.Value.Date, kwota, NaglowekETW);
        DialogResult = DialogResult.OK;
      };
      btnDrukuj.Click += (s, e) =>
      {
        // The preview title uses the number as typed, untrimmed.
        using (FrmPodgladWydruku frm = new FrmPodgladWydruku("Tytuł wykonawczy TW-1 nr " + txtNrTyt.Text + " z dnia " + dtpDataTytul.Value.ToShortDateString(), pola))
          frm.ShowDialog(this);
      };
    }

    /// <summary>Wypełnia formularz z decyzji (i jej zapisanego tytułu, gdy jest) i pokazuje go.</summary>
    public void FillTW1(MDTDecyzje decyzja, Uprawnienia upr, XOkresy okres, IWin32Window owner, MDTTytuly tytul)
    {
      // When no title is passed, it is loaded by the decision number. If none exists, the fields
      // below fall back to the decision's own.
      tytul = tytul ?? MDTTytuly.DajObiekt(decyzja.nrDec);
      // Title values win over the decision's, field by field. A missing debtor id is passed as 0.
      Wypelnij(decyzja.nrDec, decyzja.dataWystawienia, MDTDluznicy.DajObiekt(decyzja.dluznik ?? 0), decyzja.KwotaDecyzjiPoZmianach(), decyzja.TerminPlatnosciPoZmianach(),
        tytul?.nrTyt ?? decyzja.nrTyt, tytul?.dataTytul ?? decyzja.dataTytul);
      zapisz = (nr, data, k, dok) =>
      {
        // The title is re-read at save time, so the choice between insert and update reflects the
        // current record, not the one used to fill the form.
        MDTTytuly t = MDTTytuly.DajObiekt(decyzja.nrDec);
        bool nowy = t == null;
        t = t ?? new MDTTytuly { nrDec = decyzja.nrDec };
        t.nrTyt = nr; t.dataTytul = data; t.kwotaTytul = k; t.dokument = dok; t.oper = upr.Login; t.dataCzas = DateTime.Now;
        if (nowy) t.Dopisz(); else t.Modyfikuj();
      };
      ShowDialog(owner);
    }

    /// <summary>
    /// Clears and rebuilds all rows, so calling it again replaces the content instead of adding to
    /// it.
    /// </summary>
    protected void Wypelnij(string nrDec, DateTime? dataWystawienia, MDTDluznicy dluznik, decimal kwota, DateTime? termin, string nrTyt, DateTime? dataTytul)
    {
      this.kwota = kwota;
      pola.Rows.Clear();
      // The three name parts are joined with spaces and trimmed, so an empty last part leaves no
      // trailing space.
      pola.Rows.Add("Zobowiązany", dluznik == null ? "" : (dluznik.nz1 + " " + dluznik.nz2 + " " + dluznik.nz3).Trim());
      // The flat number is added after a slash only when present, e.g. "7/3". Otherwise only "7"
      // is shown.
      pola.Rows.Add("Adres zobowiązanego", dluznik == null ? "" : dluznik.ulica + " " + dluznik.nrDomu + (string.IsNullOrEmpty(dluznik.nrLokalu) ? "" : "/" + dluznik.nrLokalu) + ", " + dluznik.kod + " " + dluznik.poczta);
      pola.Rows.Add("NIP zobowiązanego", dluznik?.nIP ?? "");
      pola.Rows.Add("Rodzaj należności", "Kara pieniężna");
      pola.Rows.Add("Decyzja", nrDec + (dataWystawienia.HasValue ? " z dnia " + dataWystawienia.Value.ToShortDateString() : ""));
      pola.Rows.Add("Należność główna", kwota.ToString("N2"));
      pola.Rows.Add("Termin płatności", termin?.ToShortDateString() ?? "");
      // Interest runs from the day after the due date, e.g. due on the 10th gives the 11th. With
      // no due date, both fields are empty.
      pola.Rows.Add("Odsetki od dnia", termin?.AddDays(1).ToShortDateString() ?? "");
      txtNrTyt.Text = nrTyt ?? "";
      // Without a title date, the picker shows today.
      dtpDataTytul.Value = dataTytul ?? DateTime.Today;
    }

    protected void UstawZapis(Action<string, DateTime, decimal, byte[]> zapisz) { this.zapisz = zapisz; }
  }
}
