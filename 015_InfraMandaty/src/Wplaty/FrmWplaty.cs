/*
 * Manages the plain payments of one decision. Rows are read into a data set through
 * MDTWplaty.DajWszystko, and a single-row grid shows them. A new payment, built from the bottom
 * panel's date and three amounts, is saved with MDTWplaty.Dopisz. The selected payment is deleted
 * with MDTWplaty.Usun. After each change the whole list is read again from the database. The
 * controller only holds the rights and period it was given.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>Kontroler wpłat do decyzji (okno FrmWplaty).</summary>
  public class CntrlMDTWplaty
  {
    private Uprawnienia upr;
    private XOkresy okres;

    public CntrlMDTWplaty(Uprawnienia upr, XOkresy okres)
    {
      this.upr = upr;
      this.okres = okres;
    }
  }

  /// <summary>
  /// Wpłaty do decyzji: lista wpłat (data, kwota, opłata komornicza, prowizja banku), dopisanie i usunięcie wpłaty.
  /// </summary>
  public class FrmWplaty : Form
  {
    private MDTDecyzje decyzja;
    private DataSet ds = new DataSet();
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
    private DateTimePicker dtpData = new DateTimePicker { Name = "dtpData", Format = DateTimePickerFormat.Short, Width = 100 };
    private TextBox txtKwota = new TextBox { Name = "txtKwota", Width = 80 };
    private TextBox txtOplataKomornicza = new TextBox { Name = "txtOplataKomornicza", Width = 70, Text = "0" };
    private TextBox txtProwizjaBankowa = new TextBox { Name = "txtProwizjaBankowa", Width = 70, Text = "0" };
    private Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
    private Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    public FrmWplaty(MDTDecyzje decyzja, CntrlMDTWplaty cntrl, Uprawnienia upr, XOkresy okres)
    {
      this.decyzja = decyzja;
      Text = "Wpłaty do decyzji " + decyzja.nrDec;
      Size = new Size(900, 400);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { new Label { Text = "Data", AutoSize = true }, dtpData, new Label { Text = "Kwota", AutoSize = true }, txtKwota,
        new Label { Text = "Opł. komornicza", AutoSize = true }, txtOplataKomornicza, new Label { Text = "Prowizja", AutoSize = true }, txtProwizjaBankowa,
        btnDopisz, btnUsun, btnZamknij });
      Controls.Add(grid);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      btnDopisz.Click += btnDopisz_Click;
      btnUsun.Click += btnUsun_Click;
      // The data loads when the form is shown, not in the constructor, and the period extension is
      // applied to the form only after the grid is filled.
      Load += (s, e) => { GetData(); CntrlXOkresy.ExtendForm(this, okres, false); };
    }

    private void GetData()
    {
      // Clearing first matters because DajWszystko adds rows to the same table, so repeated
      // refreshes would otherwise show duplicates.
      ds.Clear();
      MDTWplaty.DajWszystko(decyzja, ds);
      grid.DataSource = ds.Tables["MDTWplaty"];
    }

    /// <summary>
    /// Both separators are accepted: "12,50" becomes "12.50" and parses to 12.50 under the
    /// invariant culture. A value that also has a thousands comma, such as "1,234.50", turns into
    /// "1.234.50" and fails to parse. No range check is made here.
    /// </summary>
    private static bool Kwota(string tekst, out decimal kwota)
    {
      return decimal.TryParse(tekst.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota);
    }

    private void btnDopisz_Click(object sender, EventArgs e)
    {
      decimal kwota, oplata, prowizja;
      // The three checks stop at the first failure, and any bad field shows the same message. The
      // opłata and prowizja fields start at "0", so they parse unless the user edits them.
      if (!Kwota(txtKwota.Text, out kwota) || !Kwota(txtOplataKomornicza.Text, out oplata) || !Kwota(txtProwizjaBankowa.Text, out prowizja))
      {
        OknaDialogowe.ErrorSzablon("Niepoprawna kwota", "Wpłata", this);
        return;
      }
      // Only the date part of the picker is stored. nrKol is left unset because Dopisz gives the
      // payment the next number in the decision itself.
      new MDTWplaty { nrDec = decyzja.nrDec, data = dtpData.Value.Date, kwota = kwota, oplataKomornicza = oplata, prowizjaBankowa = prowizja }.Dopisz();
      GetData();
    }

    private void btnUsun_Click(object sender, EventArgs e)
    {
      if (grid.CurrentRow == null)
        return;
      // The grid is bound to a DataTable, so each row's bound item is a DataRowView, and NrKol is
      // read from it.
      DataRowView w = (DataRowView)grid.CurrentRow.DataBoundItem;
      if (OknaDialogowe.Usunac(this) != DialogResult.Yes)
        return;
      // Only the decision and the sequence number identify the payment; Usun also removes its
      // detail rows.
      new MDTWplaty { nrDec = decyzja.nrDec, nrKol = Convert.ToInt32(w["NrKol"]) }.Usun();
      GetData();
    }
  }
}
