/*
 * Edits one WITD decision in a modal dialog. Modyfikuj copies the decision into a two-column table
 * of labelled controls and shows the dialog. btnOK_Click then checks the number, debtor and
 * amount, reloads the stored record under the old number, overwrites the edited fields and saves
 * it with Modyfikuj of that record. Only a successful save sets wartosc and closes the dialog with
 * OK; any failed check shows a message and leaves the dialog open. Modyfikuj must run before OK is
 * pressed, because btnOK_Click reads modyfikowany.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty.DecyzjeWITD
{
  /// <summary>
  /// Zmiana decyzji WITD: numer, numer porządkowy, dłużnik, daty wystawienia, doręczenia i płatności, kwota, konto,
  /// odsetki, wstrzymanie, odwołanie do GITD, sąd, raty, tytuł wykonawczy, uwagi. OK zapisuje decyzję (wartosc).
  /// </summary>
  public class FrmDecyzjeWITDDM : Form
  {
    /// <summary>
    /// Holds the decision passed to Modyfikuj. btnOK_Click uses its nrDec to skip the duplicate
    /// check when the number is unchanged and to find the stored row to update.
    /// </summary>
    private MDTDecyzjeWITD modyfikowany;
    /// <summary>
    /// Set only after a successful save; it stays null when the dialog is cancelled or the save
    /// fails.
    /// </summary>
    public MDTDecyzjeWITD wartosc;
    /// <summary>
    /// Two columns, so each Pole call fills one row: the label on the left and the editor on the
    /// right.
    /// </summary>
    private TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(8) };
    private TextBox txtNrDec = new TextBox { Name = "txtNrDec", Width = 220 };
    private TextBox txtNrPorz = new TextBox { Name = "txtNrPorz", Width = 80 };
    private TextBox txtDluznik = new TextBox { Name = "txtDluznik", Width = 80 };
    private DateTimePicker dtpDataWystawienia = new DateTimePicker { Name = "dtpDataWystawienia", Format = DateTimePickerFormat.Short, Width = 110 };
    /// <summary>
    /// ShowCheckBox lets the picker stand for an optional date: when it is unchecked, the field is
    /// saved as null.
    /// </summary>
    private DateTimePicker dtpDataOtrzymania = new DateTimePicker { Name = "dtpDataOtrzymania", Format = DateTimePickerFormat.Short, Width = 110, ShowCheckBox = true };
    private DateTimePicker dtpTerminPlatnosci = new DateTimePicker { Name = "dtpTerminPlatnosci", Format = DateTimePickerFormat.Short, Width = 110, ShowCheckBox = true };
    private TextBox txtKwotaDecyzji = new TextBox { Name = "txtKwotaDecyzji", Width = 100 };
    private TextBox txtNrKonta = new TextBox { Name = "txtNrKonta", Width = 260 };
    private CheckBox chkOdsetki = new CheckBox { Name = "chkOdsetki", Text = "Naliczać odsetki", AutoSize = true };
    private CheckBox chkWstrzymaj = new CheckBox { Name = "chkWstrzymaj", Text = "Decyzja wstrzymana", AutoSize = true };
    private CheckBox chkGITD = new CheckBox { Name = "chkGITD", Text = "Odwołanie do GITD", AutoSize = true };
    private CheckBox chkSad = new CheckBox { Name = "chkSad", Text = "Skarga do sądu", AutoSize = true };
    private CheckBox chkRaty = new CheckBox { Name = "chkRaty", Text = "Wniosek o raty", AutoSize = true };
    private CheckBox chkTytul = new CheckBox { Name = "chkTytul", Text = "Tytuł wykonawczy", AutoSize = true };
    private TextBox txtUwagi = new TextBox { Name = "txtUwagi", Width = 360, Height = 60, Multiline = true };
    /// <summary>
    /// This button has no DialogResult, so pressing OK closes the form only when btnOK_Click sets
    /// DialogResult after saving.
    /// </summary>
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

    public FrmDecyzjeWITDDM(CntrlDecyzjeWITD cntrl, Uprawnienia upr, XOkresy okres)
    {
      Text = "Decyzja WITD";
      Size = new Size(560, 560);
      StartPosition = FormStartPosition.CenterParent;
      Pole("Nr decyzji", txtNrDec);
      Pole("Nr porządkowy", txtNrPorz);
      Pole("Dłużnik (symbol)", txtDluznik);
      Pole("Data wystawienia", dtpDataWystawienia);
      Pole("Data doręczenia", dtpDataOtrzymania);
      Pole("Termin płatności", dtpTerminPlatnosci);
      Pole("Kwota decyzji", txtKwotaDecyzji);
      Pole("Nr konta", txtNrKonta);
      Pole("", chkOdsetki);
      Pole("", chkWstrzymaj);
      Pole("", chkGITD);
      Pole("", chkSad);
      Pole("", chkRaty);
      Pole("", chkTytul);
      Pole("Uwagi", txtUwagi);
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
      Controls.Add(tab);
      // Added after tab, so the bottom-docked button strip is laid out first and the Fill table
      // takes the remaining space.
      Controls.Add(przyciski);
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += btnOK_Click;
    }

    private void Pole(string opis, Control c)
    {
      tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
      tab.Controls.Add(c);
    }

    /// <summary>Zmiana decyzji; po OK wartosc to zapisana decyzja.</summary>
    public DialogResult Modyfikuj(Form f, MDTDecyzjeWITD decyzja)
    {
      Text += " - modyfikacja";
      // Kept for btnOK_Click, which needs the number the record had before editing.
      modyfikowany = decyzja;
      txtNrDec.Text = decyzja.nrDec;
      txtNrPorz.Text = decyzja.nrPorz;
      // A decision without a debtor shows an empty box, and OK rejects it until a valid symbol is
      // entered.
      txtDluznik.Text = decyzja.dluznik?.ToString() ?? "";
      dtpDataWystawienia.Value = decyzja.dataWystawienia ?? DateTime.Today;
      Data(dtpDataOtrzymania, decyzja.dataOtrzymania);
      Data(dtpTerminPlatnosci, decyzja.terminPlatnosci);
      // A null amount shows as 0.00. Formatting uses the current culture, so a comma may appear as
      // the separator, which btnOK_Click accepts.
      txtKwotaDecyzji.Text = (decyzja.kwotaDecyzji ?? 0).ToString("0.00");
      txtNrKonta.Text = decyzja.nrKonta;
      chkOdsetki.Checked = decyzja.wskOdsetki == true;
      chkWstrzymaj.Checked = decyzja.wskWstrzymaj == true;
      chkGITD.Checked = decyzja.wskGITD == true;
      chkSad.Checked = decyzja.wskSad == true;
      chkRaty.Checked = decyzja.wskRaty == true;
      chkTytul.Checked = decyzja.wskTytul == true;
      txtUwagi.Text = decyzja.uwagi;
      return ShowDialog(f);
    }

    /// <summary>
    /// A picker cannot hold null, so a missing date shows today with the check box cleared;
    /// btnOK_Click reads Checked to turn it back into null.
    /// </summary>
    private static void Data(DateTimePicker dtp, DateTime? data)
    {
      dtp.Value = data ?? DateTime.Today;
      dtp.Checked = data.HasValue;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      decimal kwota;
      int dluznik;
      string nrDec = txtNrDec.Text.Trim();
      if (nrDec.Length == 0)
      {
        OknaDialogowe.ErrorSzablon("Podaj numer decyzji", "Decyzja", this);
        return;
      }
      // The duplicate lookup runs only when the number was changed, so keeping the old number is
      // never reported as a clash with itself.
      if (nrDec != modyfikowany.nrDec && MDTDecyzjeWITD.DajObiekt(nrDec) != null)
      {
        OknaDialogowe.ErrorSzablon("Decyzja o numerze " + nrDec + " już istnieje", "Decyzja", this);
        return;
      }
      // The symbol must parse as an int and exist in MDTDluznicyWITD. Text such as 12a and an
      // unknown number both give the same message.
      if (!int.TryParse(txtDluznik.Text, out dluznik) || MDTDluznicyWITD.DajObiekt(dluznik) == null)
      {
        OknaDialogowe.ErrorSzablon("Nie ma dłużnika o symbolu " + txtDluznik.Text, "Decyzja", this);
        return;
      }
      // Commas become dots before an invariant-culture parse, so both 12,50 and 12.50 give 12.50
      // whatever the current culture is.
      if (!decimal.TryParse(txtKwotaDecyzji.Text.Replace(',', '.'), NumberStyles.Number, CultureInfo.InvariantCulture, out kwota))
      {
        OknaDialogowe.ErrorSzablon("Niepoprawna kwota decyzji", "Decyzja", this);
        return;
      }
      string staryNrDec = modyfikowany.nrDec;
      // The record is reloaded under the old number and only the fields on this form are
      // overwritten, so columns not shown here keep their stored values.
      MDTDecyzjeWITD d = MDTDecyzjeWITD.DajObiekt(staryNrDec);
      d.nrDec = nrDec;
      d.nrPorz = txtNrPorz.Text.Trim();
      d.dluznik = dluznik;
      d.dataWystawienia = dtpDataWystawienia.Value.Date;
      d.dataOtrzymania = dtpDataOtrzymania.Checked ? dtpDataOtrzymania.Value.Date : (DateTime?)null;
      d.terminPlatnosci = dtpTerminPlatnosci.Checked ? dtpTerminPlatnosci.Value.Date : (DateTime?)null;
      d.kwotaDecyzji = kwota;
      d.nrKonta = txtNrKonta.Text.Trim();
      d.wskOdsetki = chkOdsetki.Checked;
      d.wskWstrzymaj = chkWstrzymaj.Checked;
      d.wskGITD = chkGITD.Checked;
      d.wskSad = chkSad.Checked;
      d.wskRaty = chkRaty.Checked;
      d.wskTytul = chkTytul.Checked;
      d.uwagi = txtUwagi.Text;
      // On failure the message is shown and the dialog stays open with the user's input; wartosc
      // and DialogResult stay unset.
      try
      {
        d.Modyfikuj(staryNrDec);
      }
      catch (Exception exc)
      {
        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exc);
        return;
      }
      wartosc = d;
      // Setting DialogResult closes the modal dialog and makes ShowDialog in Modyfikuj return OK.
      DialogResult = DialogResult.OK;
    }
  }
}
