/*
 * Edits an instalment schedule on a copy of the caller's MDTRaty rows, held in the form's own
 * DSRaty. The grid is bound to that copy, so the caller's data set is untouched until the caller
 * reads DSRaty after OK. Rozloz can replace the copy with equal monthly instalments. The OK
 * handler closes the dialog only when the non-deleted instalments add up exactly to kwota.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.Mandaty.Decyzje
{
  /// <summary>
  /// Harmonogram rat decyzji: raty (termin, kwota) do ręcznej edycji albo rozłożenia kwoty na równe raty miesięczne;
  /// OK przyjmuje harmonogram, gdy suma rat równa się kwocie do rozłożenia.
  /// </summary>
  public class FrmRaty : Form
  {
    /// <summary>
    /// Amount to split. It is compared exactly, as a decimal, with the sum of instalments on OK,
    /// and Rozloz divides it.
    /// </summary>
    private decimal kwota;
    /// <summary>
    /// The minimum of 1 keeps the division in Rozloz from ever being by zero.
    /// </summary>
    private NumericUpDown nudIlosc = new NumericUpDown { Name = "nudIlosc", Minimum = 1, Maximum = 120, Value = 2, Width = 60 };
    private DateTimePicker dtpPierwsza = new DateTimePicker { Name = "dtpPierwsza", Format = DateTimePickerFormat.Short, Width = 100 };
    private Button btnRozloz = new Button { Name = "btnRozloz", Text = "Roz&łóż" };
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AutoGenerateColumns = false };
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

    /// <summary>Harmonogram (tabela MDTRaty).</summary>
    public DSDecyzje DSRaty { get; } = new DSDecyzje();

    public FrmRaty(Uprawnienia upr, CntrlDecyzje cntrl, decimal kwota, DSDecyzje ds)
    {
      this.kwota = kwota;
      Text = "Raty - kwota " + kwota.ToString("N2");
      Size = new Size(500, 400);
      StartPosition = FormStartPosition.CenterParent;
      // Deleted rows are skipped because reading their fields throws. Null Oper, DataCzas and
      // Zaplacono in the source become "", the current time and 0 in the copy.
      foreach (DSDecyzje.MDTRatyRow r in ds.MDTRaty.Rows)
        if (r.RowState != System.Data.DataRowState.Deleted)
          DSRaty.MDTRaty.AddMDTRatyRow("", r.NrRaty, r.KwotaRaty, r.DataRaty, r.IsOperNull() ? "" : r.Oper, r.IsDataCzasNull() ? DateTime.Now : r.DataCzas, r.IsZaplaconoNull() ? 0 : r.Zaplacono);
      grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "DataRaty", HeaderText = "Termin", DataPropertyName = "DataRaty" });
      grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "KwotaRaty", HeaderText = "Kwota", DataPropertyName = "KwotaRaty" });
      grid.DataSource = DSRaty.MDTRaty;
      // These defaults give rows added by hand in the grid a non-null NrDec and Zaplacono,
      // matching the rows created in code.
      DSRaty.MDTRaty.NrDecColumn.DefaultValue = "";
      DSRaty.MDTRaty.ZaplaconoColumn.DefaultValue = 0m;
      // TableNewRow fires before the new row is in Rows, so it gets the current count. After
      // Rozloz with 3 rows (0, 1, 2), the next one typed in gets 3.
      DSRaty.MDTRaty.TableNewRow += (s, e) => e.Row["NrRaty"] = DSRaty.MDTRaty.Rows.Count;
      FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
      gora.Controls.AddRange(new Control[] { new Label { Text = "Ilość rat", AutoSize = true }, nudIlosc, new Label { Text = "pierwsza", AutoSize = true }, dtpPierwsza, btnRozloz });
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
      // The grid is added first so that the top and bottom panels dock first and the Fill grid
      // takes only the space left between them.
      Controls.Add(grid);
      Controls.Add(gora);
      Controls.Add(przyciski);
      CancelButton = btnAnuluj;
      btnRozloz.Click += (s, e) => Rozloz();
      btnOK.Click += (s, e) =>
      {
        // Commits a cell still being edited, so the value just typed is included in the sum.
        grid.EndEdit();
        decimal suma = DSRaty.MDTRaty.Where(r => r.RowState != System.Data.DataRowState.Deleted).Sum(r => r.KwotaRaty);
        if (suma != kwota)
        {
          OknaDialogowe.ErrorSzablon("Suma rat (" + suma.ToString("N2") + ") różni się od kwoty do rozłożenia (" + kwota.ToString("N2") + ")", "Raty", this);
          return;
        }
        // btnOK has no DialogResult of its own, so the dialog stays open on a mismatch and closes
        // only here.
        DialogResult = DialogResult.OK;
      };
    }

    /// <summary>Równe raty miesięczne; grosze z podziału dochodzą do ostatniej raty.</summary>
    private void Rozloz()
    {
      // Clearing first means Rozloz always replaces the whole schedule, including the copied rows.
      DSRaty.MDTRaty.Clear();
      int n = (int)nudIlosc.Value;
      // Rounds down to whole grosze. For 100.00 in 3 instalments, 10000/3 floors to 3333, giving
      // 33.33, 33.33 and a last instalment of 100 − 66.66 = 33.34. Due dates step one month from
      // the chosen date, and AddMonths moves a 31st back to the month's last day.
      decimal rata = Math.Floor(kwota * 100 / n) / 100;
      for (int i = 0; i < n; i++)
        DSRaty.MDTRaty.AddMDTRatyRow("", i, i == n - 1 ? kwota - rata * (n - 1) : rata, dtpPierwsza.Value.Date.AddMonths(i), "", DateTime.Now, 0);
    }
  }
}
