/*
 * Manages the WITD payments of one decision, which carry overpayments. Adding a payment computes
 * its split into dues through the controller, then writes the payment and the split in one
 * database transaction. Deleting removes the payment and its split. Returning an overpayment is
 * passed to the controller together with the date in the picker. Printing opens a separate print
 * form. The typed data set DSMDTWplatyWITD is refilled after every action, so the grid always
 * matches the database. Its Nadplata column decides whether a return is allowed.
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
  /// <summary>
  /// Wpłaty decyzji WITD: lista wpłat z nadpłatami, dopisanie wpłaty (z jej rozbiciem na należności, odsetki i
  /// upomnienia - CntrlMDTWplatyWITD.DajWplatySzczegoly), usunięcie, zwrot nadpłaty i wydruk.
  /// </summary>
  public class FrmWplatyWITD : Form
  {
    private MDTDecyzjeWITD decyzja;
    private CntrlMDTWplatyWITD cntrl;
    private Uprawnienia upr;
    private XOkresy okres;
    private DSMDTWplatyWITD ds = new DSMDTWplatyWITD();
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
    private DateTimePicker dtpData = new DateTimePicker { Name = "dtpData", Format = DateTimePickerFormat.Short, Width = 100 };
    private TextBox txtKwota = new TextBox { Name = "txtKwota", Width = 80 };
    private Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
    private Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
    private Button btnZwrot = new Button { Name = "btnZwrot", Text = "Zwrot &nadpłaty", AutoSize = true };
    private Button btnDrukuj = new Button { Name = "btnDrukuj", Text = "D&rukuj" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    public FrmWplatyWITD(MDTDecyzjeWITD decyzja, CntrlMDTWplatyWITD cntrl, Uprawnienia upr, XOkresy okres)
    {
      this.decyzja = decyzja;
      this.cntrl = cntrl;
      this.upr = upr;
      this.okres = okres;
      Text = "Wpłaty do decyzji " + decyzja.nrDec;
      Size = new Size(900, 450);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { new Label { Text = "Data", AutoSize = true }, dtpData, new Label { Text = "Kwota", AutoSize = true }, txtKwota,
        btnDopisz, btnUsun, btnZwrot, btnDrukuj, btnZamknij });
      Controls.Add(grid);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      btnDopisz.Click += btnDopisz_Click;
      btnUsun.Click += btnUsun_Click;
      btnZwrot.Click += btnZwrot_Click;
      // The print form is built from the same rights, controller, decision and period, and is
      // disposed when the using block ends.
      btnDrukuj.Click += (s, e) => { using (FrmWplatyWITDWydruk f = new FrmWplatyWITDWydruk(upr, cntrl, decyzja, okres)) f.PokazWydruk(this); };
      Load += (s, e) => { GetData(); CntrlXOkresy.ExtendForm(this, okres, false); };
    }

    private void GetData()
    {
      // Only the payments table is cleared, because DajWszystko refills just that table of the
      // typed data set.
      ds.MDTWplatyWITD.Clear();
      MDTWplatyWITD.DajWszystko(decyzja, ds);
      grid.DataSource = ds.MDTWplatyWITD;
    }

    /// <summary>
    /// Gives the typed row under the grid cursor, or null when no row is current. Delete and return
    /// both use it, so each acts on the row the user picked.
    /// </summary>
    private DSMDTWplatyWITD.MDTWplatyWITDRow Biezaca()
    {
      return grid.CurrentRow == null ? null : (DSMDTWplatyWITD.MDTWplatyWITDRow)((DataRowView)grid.CurrentRow.DataBoundItem).Row;
    }

    private void btnDopisz_Click(object sender, EventArgs e)
    {
      decimal kwota;
      // The input is trimmed, and a comma is read as the decimal point. Zero and negative amounts
      // are rejected: "0" parses but fails kwota <= 0.
      if (!decimal.TryParse(txtKwota.Text.Trim().Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota) || kwota <= 0)
      {
        OknaDialogowe.ErrorSzablon("Niepoprawna kwota wpłaty", "Błąd", this);
        return;
      }
      // The payment gets the next number from DajNrKol. Both the payment date and the booking date
      // take the picked day, opłata komornicza and prowizja are 0, and the rodzaj is "W". The
      // operator is the current login.
      MDTWplatyWITD wplata = new MDTWplatyWITD(decyzja.nrDec, MDTWplatyWITD.DajNrKol(decyzja), kwota, dtpData.Value.Date, dtpData.Value.Date, 0, 0, "W", upr.Login, DateTime.Now);
      Infra.Bazy.DostepBd baza = upr.DajDostepBd();
      baza.OtworzPolaczenie();
      // Commit or rollback happens only when OtworzTransakcje returned true. The connection is
      // closed in the finally block either way.
      bool trans = baza.OtworzTransakcje();
      try
      {
        // The split is computed in memory, from the active reminder and the decision, before
        // anything is written. The payment row is inserted before its detail rows, and both go
        // into the same transaction.
        DSMDTWplatyWITD rozbicie = cntrl.DajWplatySzczegoly(wplata, MDTUpomnieniaWITD.DajAktywneUpomnienie(decyzja.nrDec), decyzja);
        wplata.Dopisz();
        MDTWplatySzczegolyWITD.Zapisz(rozbicie.MDTWplatySzczegolyWITD);
        if (trans)
          baza.ZamknijTransakcje(true);
      }
      catch (Exception ex)
      {
        if (trans)
          baza.ZamknijTransakcje(false);
        // If the split, the insert or any detail insert throws, everything is rolled back (when a
        // transaction was opened), and the error is shown instead of passed on.
        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
      }
      finally
      {
        baza.ZamknijPolaczenie();
      }
      // This refresh runs whether or not the add succeeded.
      GetData();
    }

    private void btnUsun_Click(object sender, EventArgs e)
    {
      DSMDTWplatyWITD.MDTWplatyWITDRow row = Biezaca();
      if (row == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
        return;
      try
      {
        // A failed delete is reported, not thrown; the list is read again afterwards in both
        // cases.
        new MDTWplatyWITD { nrDec = row.NrDec, nrKol = row.NrKol }.Usun();
      }
      catch (Exception ex)
      {
        OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
      }
      GetData();
    }

    private void btnZwrot_Click(object sender, EventArgs e)
    {
      DSMDTWplatyWITD.MDTWplatyWITDRow row = Biezaca();
      // A return needs a selected payment with a positive Nadplata. That column is a sum of N-type
      // detail rows, defaulting to 0, so a payment without any N rows is refused here.
      if (row == null || row.IsNadplataNull() || row.Nadplata <= 0)
      {
        OknaDialogowe.AsteriskSzablon("Wskazana wpłata nie ma nadpłaty", "Zwrot nadpłaty", this);
        return;
      }
      // The day in the date picker is passed as the return date.
      cntrl.ZwrocNadplate(row, dtpData.Value.Date);
      GetData();
    }
  }
}
