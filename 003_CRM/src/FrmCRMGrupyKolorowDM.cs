/*
 * Dialog for adding or changing one colour group with a code and a name. Dodaj starts with a new
 * object and sets dopisanie. Modyfikuj fills the fields from the given group and locks the code.
 * Both show the dialog and return the object only when OK has finished. The OK handler validates,
 * copies the trimmed texts into ent and saves through the controller's IntDodaj or IntModyfikuj.
 * The dialog stays open after any warning or failure.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
  /// <summary>
  /// Dopisanie lub zmiana grupy kolorów: kod (wymagany, przy dopisaniu nie może się powtarzać;
  /// przy zmianie stały) i nazwa. OK zapisuje grupę przez sterownik.
  /// </summary>
  public class FrmCRMGrupyKolorowDM : Form
  {
    private Uprawnienia upr;
    private CntrlCRMGrupyKolorow cntrl;
    private XOkresy okres;
    private CRMGrupyKolorow ent;
    /// <summary>
    /// False unless Dodaj sets it, so Modyfikuj needs no assignment.
    /// </summary>
    private bool dopisanie;
    private TextBox txtKod = new TextBox { Name = "txtKod", MaxLength = 20, Location = new Point(90, 12), Width = 160 };
    private TextBox txtNazwa = new TextBox { Name = "txtNazwa", MaxLength = 100, Location = new Point(90, 40), Width = 300 };
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Location = new Point(234, 76) };
    private Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", Location = new Point(315, 76), DialogResult = DialogResult.Cancel };

    public FrmCRMGrupyKolorowDM(Uprawnienia upr, CntrlCRMGrupyKolorow cntrl, XOkresy okres)
    {
      this.upr = upr;
      this.cntrl = cntrl;
      this.okres = okres;
      ClientSize = new Size(410, 112);
      StartPosition = FormStartPosition.CenterParent;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Controls.AddRange(new Control[] {
        new Label { Text = "Kod", Location = new Point(12, 15), AutoSize = true }, txtKod,
        new Label { Text = "Nazwa", Location = new Point(12, 43), AutoSize = true }, txtNazwa, btnOK, btnAnuluj });
      AcceptButton = btnOK;
      CancelButton = btnAnuluj;
      btnOK.Click += btnOK_Click;
    }

    public CRMGrupyKolorow Dodaj(IWin32Window oknoRodzica)
    {
      dopisanie = true;
      ent = new CRMGrupyKolorow();
      Text = "Grupa kolorów - dopisywanie";
      return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
    }

    public CRMGrupyKolorow Modyfikuj(CRMGrupyKolorow pEnt, IWin32Window oknoRodzica)
    {
      ent = pEnt;
      Text = "Grupa kolorów - zmiana";
      txtKod.Text = ent.kod;
      // The code is the key, so it cannot be edited when changing a group.
      txtKod.ReadOnly = true;
      txtNazwa.Text = ent.nazwa;
      return ShowDialog(oknoRodzica) == DialogResult.OK ? ent : null;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      string kod = txtKod.Text.Trim();
      // A blank or whitespace-only code is refused before any database call.
      if (kod == "")
      {
        OknaDialogowe.WarningSzablon("Podaj kod grupy kolorów", "Uwaga", this);
        return;
      }
      // The duplicate check runs only when adding; a changed group keeps its existing code.
      if (dopisanie && cntrl.CzyIstnieje(kod))
      {
        OknaDialogowe.WarningSzablon("Grupa kolorów o kodzie " + kod + " już istnieje", "Uwaga", this);
        return;
      }
      // ent is changed only after all checks have passed.
      ent.kod = kod;
      ent.nazwa = txtNazwa.Text.Trim();
      try
      {
        if (dopisanie)
          cntrl.IntDodaj(ent);
        else
          cntrl.IntModyfikuj(ent);
      }
      catch (Exception ex)
      {
        if (dopisanie)
          OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
        else
          OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
        return;
      }
      // The button has no DialogResult of its own, so the dialog closes only here, after a
      // successful save. If the save throws, the dialog stays open for another try.
      DialogResult = DialogResult.OK;
    }
  }
}
