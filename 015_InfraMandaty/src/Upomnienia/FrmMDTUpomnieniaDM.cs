/*
 * Adds a reminder to a decision, or edits the dates, cost and remarks of an existing one, in a
 * modal dialog. Dopisz or Modyfikuj sets the mode flag and fills the fields, then shows the
 * dialog. btnOK_Click validates the input and writes through the MDTUpomnienia object. When
 * adding, the reminder and its interest rows, computed by the controller against the decision, are
 * saved in one transaction by DostepBdTransakcja.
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
  /// Dopisanie upomnienia do decyzji (z należnościami i odsetkami wyliczonymi na dzień wystawienia) albo zmiana
  /// dat, kosztu i uwag upomnienia.
  /// </summary>
  public class FrmMDTUpomnieniaDM : Form
  {
    /// <summary>
    /// Used only when adding, to compute the interest rows for the new reminder.
    /// </summary>
    private CntrlMDTUpomnienia cntrl;
    private Uprawnienia upr;
    private XOkresy okres;
    /// <summary>
    /// Set by Dopisz (true) or Modyfikuj (false) before the dialog is shown; btnOK_Click branches
    /// on it.
    /// </summary>
    private bool nowe;
    private TableLayoutPanel tab = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
    private TextBox txtNrUpomnienia = new TextBox { Name = "txtNrUpomnienia", Dock = DockStyle.Fill };
    private TextBox txtNrDec = new TextBox { Name = "txtNrDec", Dock = DockStyle.Fill };
    private DateTimePicker dtpDataWyst = new DateTimePicker { Name = "dtpDataWyst", Format = DateTimePickerFormat.Short };
    /// <summary>
    /// With the box unchecked the date is saved as null, whatever date the picker still holds.
    /// </summary>
    private DateTimePicker dtpDataOtrz = new DateTimePicker { Name = "dtpDataOtrz", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
    private DateTimePicker dtpDataPlat = new DateTimePicker { Name = "dtpDataPlat", Format = DateTimePickerFormat.Short, ShowCheckBox = true, Checked = false };
    private TextBox txtKoszt = new TextBox { Name = "txtKoszt", Dock = DockStyle.Fill };
    private TextBox txtUwagi = new TextBox { Name = "txtUwagi", Dock = DockStyle.Fill };
    /// <summary>
    /// Has no DialogResult of its own, so the dialog stays open on validation errors and closes
    /// only when btnOK_Click sets DialogResult.
    /// </summary>
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK" };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", DialogResult = DialogResult.Cancel };

    /// <summary>Upomnienie dopisane lub zmienione.</summary>
    public MDTUpomnienia wartosc;

    public FrmMDTUpomnieniaDM(CntrlMDTUpomnienia cntrl, Uprawnienia upr, XOkresy okres)
    {
      this.cntrl = cntrl;
      this.upr = upr;
      this.okres = okres;
      Size = new Size(420, 300);
      StartPosition = FormStartPosition.CenterParent;
      // The first column is a fixed 150-pixel label column and the second takes the rest of the
      // width.
      tab.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150));
      tab.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
      // Each Pole call fills one two-cell row, so the order of these calls is the order of the
      // rows.
      Pole("Numer upomnienia", txtNrUpomnienia);
      Pole("Numer decyzji", txtNrDec);
      Pole("Data wystawienia", dtpDataWyst);
      Pole("Data doręczenia", dtpDataOtrz);
      Pole("Termin płatności", dtpDataPlat);
      Pole("Koszt upomnienia", txtKoszt);
      Pole("Uwagi", txtUwagi);
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
      // The fill-docked table is added before the bottom-docked buttons, so the buttons are laid
      // out first and the table only takes the space left over.
      Controls.Add(tab);
      Controls.Add(przyciski);
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += btnOK_Click;
    }

    /// <summary>
    /// Adds the label and then the control; with two columns, the label lands in the left cell and
    /// the control in the right.
    /// </summary>
    private void Pole(string opis, Control c)
    {
      tab.Controls.Add(new Label { Text = opis, AutoSize = true, Anchor = AnchorStyles.Left });
      tab.Controls.Add(c);
    }

    /// <summary>Dopisanie upomnienia do decyzji podanej w oknie.</summary>
    public DialogResult Dopisz(IWin32Window parent)
    {
      return Dopisz((MDTDecyzje)null, parent);
    }

    /// <summary>Dopisanie upomnienia do decyzji (gdy podana, jej numer jest ustalony).</summary>
    public DialogResult Dopisz(MDTDecyzje decyzja, IWin32Window parent)
    {
      nowe = true;
      Text = "Upomnienia - dopisywanie";
      // The issue date defaults to today; the other fields keep their empty or unchecked initial
      // state.
      dtpDataWyst.Value = DateTime.Today;
      if (decyzja != null)
      {
        txtNrDec.Text = decyzja.nrDec;
        txtNrDec.ReadOnly = true;
      }
      return ShowDialog(parent);
    }

    /// <summary>Zmiana dat, kosztu i uwag upomnienia.</summary>
    public DialogResult Modyfikuj(MDTUpomnienia upom, IWin32Window parent)
    {
      nowe = false;
      // The passed object is kept and edited in place by btnOK_Click, so the caller's instance
      // shows the new values.
      wartosc = upom;
      Text = "Upomnienia - zmiana";
      txtNrUpomnienia.Text = upom.nrUpomnienia;
      txtNrUpomnienia.ReadOnly = true;
      txtNrDec.Text = upom.nrDec;
      txtNrDec.ReadOnly = true;
      dtpDataWyst.Value = upom.dataWyst ?? DateTime.Today;
      dtpDataOtrz.Checked = upom.dataOtrz.HasValue;
      // The picker needs a real date even for a null value, so today is used and Checked alone
      // records whether a date exists.
      dtpDataOtrz.Value = upom.dataOtrz ?? DateTime.Today;
      dtpDataPlat.Checked = upom.dataPlat.HasValue;
      dtpDataPlat.Value = upom.dataPlat ?? DateTime.Today;
      // The cost is shown with two decimals, for example 12.5 as "12.50"; a null cost leaves the
      // box empty.
      txtKoszt.Text = upom.koszt.HasValue ? upom.koszt.Value.ToString("0.00") : "";
      txtUwagi.Text = upom.uwagi;
      return ShowDialog(parent);
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      decimal koszt = 0m;
      // A comma is taken as the decimal point: "12,5" becomes "12.5" and parses to 12.5. An empty
      // box means no cost and skips parsing.
      string k = txtKoszt.Text.Trim().Replace(',', '.');
      if (k != "" && !decimal.TryParse(k, NumberStyles.Number, CultureInfo.InvariantCulture, out koszt))
      {
        OknaDialogowe.ErrorSzablon("Niepoprawny koszt upomnienia", "Błąd", this);
        return;
      }
      MDTUpomnienia u = nowe ? new MDTUpomnienia() : wartosc;
      // Date keeps only the day, so the time of day from the picker is never saved.
      u.dataWyst = dtpDataWyst.Value.Date;
      u.dataOtrz = dtpDataOtrz.Checked ? dtpDataOtrz.Value.Date : (DateTime?)null;
      u.dataPlat = dtpDataPlat.Checked ? dtpDataPlat.Value.Date : (DateTime?)null;
      u.koszt = k == "" ? (decimal?)null : koszt;
      u.uwagi = txtUwagi.Text.Trim();
      // In edit mode only the dates, cost and remarks are written. The numbers are read-only, and
      // no interest is recomputed.
      if (!nowe)
      {
        try
        {
          u.Modyfikuj();
        }
        catch (Exception ex)
        {
          OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
          return;
        }
        DialogResult = DialogResult.OK;
        return;
      }

      // The numbers are read only when adding; every check below runs before any database write.
      u.nrUpomnienia = txtNrUpomnienia.Text.Trim();
      u.nrDec = txtNrDec.Text.Trim();
      if (u.nrUpomnienia == "")
      {
        OknaDialogowe.ErrorSzablon("Proszę podać numer upomnienia", "Błąd", this);
        return;
      }
      // Rejects a reminder number that already exists before anything is written.
      if (MDTUpomnienia.CzyIstnieje(u.nrUpomnienia))
      {
        OknaDialogowe.ErrorSzablon("Upomnienie o numerze " + u.nrUpomnienia + " już istnieje", "Błąd", this);
        return;
      }
      MDTDecyzje decyzja = MDTDecyzje.DajObiekt(u.nrDec);
      if (decyzja == null)
      {
        OknaDialogowe.ErrorSzablon("Nie ma decyzji o numerze " + u.nrDec, "Błąd", this);
        return;
      }
      // The reminder and its interest rows are saved together: if the interest computation or save
      // throws, the reminder insert is rolled back too.
      DostepBdTransakcja(() =>
      {
        u.Dopisz();
        DSUpomnienia ds = cntrl.DajUpomnieniaOdsetki(u, decyzja);
        MDTUpomnieniaOdsetki.Zapisz(u, ds.MDTUpomnieniaOdsetki);
      });
      // Abort here means DostepBdTransakcja caught a failure, so wartosc is left unset.
      if (DialogResult != DialogResult.Abort)
      {
        wartosc = u;
        DialogResult = DialogResult.OK;
      }
    }

    private void DostepBdTransakcja(Action akcja)
    {
      Infra.Bazy.DostepBd baza = upr.DajDostepBd();
      baza.OtworzPolaczenie();
      // Commit and rollback below run only when this call returned true.
      bool trans = baza.OtworzTransakcje();
      try
      {
        akcja();
        if (trans)
          baza.ZamknijTransakcje(true);
      }
      catch (Exception ex)
      {
        if (trans)
          baza.ZamknijTransakcje(false);
        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
        // Setting a non-None DialogResult on a modal form closes it, so a failed save ends the
        // dialog with Abort.
        DialogResult = DialogResult.Abort;
      }
      finally
      {
        // The connection is closed on success and on failure alike.
        baza.ZamknijPolaczenie();
      }
    }
  }
}
