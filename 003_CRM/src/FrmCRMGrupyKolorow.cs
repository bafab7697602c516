/*
 * Windows form that lists colour groups in a grid sorted by code. Add, change and delete go
 * through CntrlCRMGrupyKolorow, and a separate button opens colour editing for the current group.
 * The buttons are enabled from the user's CRM/SLOWNIKI rights. After every successful change the
 * grid reloads from the database and returns to the changed row by its code. Szukaj turns the same
 * form into a picker: it shows the OK button, and OK or a double click closes the dialog with the
 * current group stored in wybrana.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
  /// <summary>
  /// Słownik grup kolorów: lista grup z dopisywaniem, zmianą, usuwaniem i edycją kolorów grupy;
  /// w trybie wyszukiwania (Szukaj) przycisk OK zwraca zaznaczoną grupę.
  /// </summary>
  public class FrmCRMGrupyKolorow : Form
  {
    private Uprawnienia upr;
    private CntrlCRMGrupyKolorow cntrl;
    private XOkresy okres;
    private DataSet ds = new DataSet("DSCRMGrupyKolorow");
    private BindingSource bs = new BindingSource();
    private InfraFlexGrid dg = new InfraFlexGrid { Name = "dg", Dock = DockStyle.Fill, AllowEditing = false };
    private InfraForm5Buttons infraForm5Buttons1 = new InfraForm5Buttons { Name = "infraForm5Buttons1", Dock = DockStyle.Left, Width = 400 };
    private Button btnKolory = new Button { Name = "btnKolory", Text = "&Kolory", Dock = DockStyle.Left };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Dock = DockStyle.Right, DialogResult = DialogResult.Cancel };
    private CRMGrupyKolorow wybrana;

    public FrmCRMGrupyKolorow(Uprawnienia upr, CntrlCRMGrupyKolorow cntrl, XOkresy okres)
    {
      this.upr = upr;
      this.cntrl = cntrl;
      this.okres = okres;
      Text = "Słownik grup kolorów";
      Size = new Size(640, 460);
      StartPosition = FormStartPosition.CenterParent;
      Panel dol = new Panel { Dock = DockStyle.Bottom, Height = 28 };
      dol.Controls.AddRange(new Control[] { btnKolory, infraForm5Buttons1, btnZamknij });
      Controls.Add(dg);
      Controls.Add(dol);
      CancelButton = btnZamknij;
      infraForm5Buttons1.BtnOkVisible = false;
      infraForm5Buttons1.BtnDrukuj.Visible = false;
      infraForm5Buttons1.BtnDopisz.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "NOWY");
      infraForm5Buttons1.BtnZmien.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "ZMIANA");
      infraForm5Buttons1.BtnUsun.Enabled = upr.CzyUprawniony("CRM", "SLOWNIKI", "USUN");
      // Colour editing changes the group, so it uses the same right as the change button.
      btnKolory.Enabled = infraForm5Buttons1.BtnZmien.Enabled;
      // OK closes the dialog only when a row is current; with an empty grid it does nothing.
      infraForm5Buttons1.OkClick += (s, e) => { wybrana = Biezaca(); if (wybrana != null) DialogResult = DialogResult.OK; };
      infraForm5Buttons1.DopiszClick += Dopisz_Click;
      infraForm5Buttons1.ZmienClick += Zmien_Click;
      infraForm5Buttons1.UsunClick += Usun_Click;
      btnKolory.Click += Kolory_Click;
      // A double click picks a row only in search mode, when the OK button has been made visible.
      dg.DoubleClick += (s, e) => { if (infraForm5Buttons1.BtnOkVisible) infraForm5Buttons1.BtnOk.PerformClick(); };
      // Data loads when the dialog is first shown, and CntrlXOkresy.ExtendForm runs after the grid
      // is filled.
      Load += (s, e) => { GetData(); CntrlXOkresy.ExtendForm(this, okres, true); };
    }

    /// <summary>Okno wyboru grupy: zwraca grupę wybraną przyciskiem OK albo null.</summary>
    public CRMGrupyKolorow Szukaj(IWin32Window oknoRodzica)
    {
      infraForm5Buttons1.BtnOkVisible = true;
      AcceptButton = infraForm5Buttons1.BtnOk;
      // wybrana is set only by the OK handler. Closing with Zamknij or Escape returns Cancel and
      // therefore null.
      return ShowDialog(oknoRodzica) == DialogResult.OK ? wybrana : null;
    }

    private void GetData()
    {
      try
      {
        // Rows from the previous load are removed before the table is filled again.
        ds.Clear();
        CRMGrupyKolorow.DajWszystko(ds);
      }
      catch (Exception ex)
      {
        OknaDialogowe.PobranieDanychNiePowiodloSie(this, ex);
        // On failure the grid keeps its previous binding and nothing is re-sorted.
        return;
      }
      // Sorting the view by Kod is what lets UstawNaWierszu use DefaultView.Find, which searches
      // on the sort column.
      ds.Tables["CRMGrupyKolorow"].DefaultView.Sort = "Kod";
      bs.DataSource = ds.Tables["CRMGrupyKolorow"].DefaultView;
      dg.DataSource = bs;
    }

    private CRMGrupyKolorow Biezaca()
    {
      // Null when nothing is current, for example in an empty list.
      if (!(bs.Current is DataRowView w))
        return null;
      return CRMGrupyKolorow.DataRow2CRMGrupyKolorow(w.Row);
    }

    private void UstawNaWierszu(CRMGrupyKolorow ent)
    {
      // Always called after GetData, so the code is searched in the freshly loaded and sorted
      // view.
      if (ent != null)
        bs.Position = ds.Tables["CRMGrupyKolorow"].DefaultView.Find(ent.kod);
    }

    private void Dopisz_Click(object sender, EventArgs e)
    {
      // Dodaj returns null when the user cancels, and then nothing is reloaded.
      CRMGrupyKolorow ent = cntrl.Dodaj(this);
      if (ent == null)
        return;
      GetData();
      UstawNaWierszu(ent);
    }

    private void Zmien_Click(object sender, EventArgs e)
    {
      CRMGrupyKolorow ent = Biezaca();
      if (ent == null)
        return;
      // Modyfikuj also returns null on cancel, which leaves the list unrefreshed.
      ent = cntrl.Modyfikuj(ent, this);
      if (ent == null)
        return;
      GetData();
      UstawNaWierszu(ent);
    }

    private void Usun_Click(object sender, EventArgs e)
    {
      CRMGrupyKolorow ent = Biezaca();
      // Deleting needs a current row and a Yes answer to the confirmation.
      if (ent == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
        return;
      try
      {
        cntrl.Usun(ent);
      }
      catch (Exception ex)
      {
        OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
        // After a failed delete the list stays as it was, without a reload.
        return;
      }
      GetData();
    }

    private void Kolory_Click(object sender, EventArgs e)
    {
      CRMGrupyKolorow ent = Biezaca();
      if (ent == null)
        return;
      // The group is handed over through cntrl.crmGrupaKolorow, so it must be set before
      // EdytujKolory is called.
      cntrl.crmGrupaKolorow = ent;
      cntrl.EdytujKolory(this);
    }
  }
}
