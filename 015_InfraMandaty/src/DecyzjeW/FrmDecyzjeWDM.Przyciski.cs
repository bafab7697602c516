/*
 * Event handlers for the FrmDecyzjeWDM decision form, working through fields it shares with the
 * rest of the class (upr, okres, modyfikowany, the uwagi* strings, pobierzNrKol,
 * ladowanieRekordu). The court-ruling combo decides whether the court payment deadline is
 * calculated and required, or cleared and locked, and which amount is copied. Lookup buttons open
 * controller dialogs and copy their results back into the form's controls. The five remarks
 * buttons edit their own strings, and the limitation date is recalculated from the decision date
 * and dtpSkutCzyn.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;
using Infra.Mandaty.Specjalne;

namespace Infra.Mandaty.DecyzjeW {
  public partial class FrmDecyzjeWDM : Form {

    /// <summary>
    /// Indexes 0–2 and 4 get a required deadline, and 3 clears and locks it. Any other index,
    /// including -1 with nothing selected, changes nothing.
    /// </summary>
    private void cmbSadRoztrzygniecie_SelectedIndexChanged(object sender, EventArgs e) {
      switch (cmbSadRoztrzygniecie.SelectedIndex) {
        case 0://wyrok sumienie
        case 1://wyrok skazujący
        case 2://kilka przestępstw
          try {
            // If pskDluznik is not a number, or the calculation throws, the empty catch keeps the
            // previous deadline. The control is still unlocked and marked required below.
            dtpSadTermPlat.Value = CntrlSpecjalne.COVID19TermPlat (dtpSadDataRozstrzygniecia.Value, CntrlSpecjalne.TypDec.Wazenie, CntrlSpecjalne.TypTerm.SAD,
              Convert.ToInt32(pskDluznik.Text), okres);
          } catch { }
          dtpSadTermPlat.ReadOnly = false;
          dtpSadTermPlat._Wymagane = true;
          // The appeal amount takes precedence when its field has text; otherwise the original
          // decision amount is copied.
          if (nudOdwolanieKwotaDec.Text != "")
            nudSadKwotaDec.Value = nudOdwolanieKwotaDec.Value;
          else
            nudSadKwotaDec.Value = nudKwotaDec.Value;
          break;
        case 3://wyrok uniewinniający
          if (nudOdwolanieKwotaDec.Text != "")
            nudSadKwotaDec.Value = nudOdwolanieKwotaDec.Value;
          else
            nudSadKwotaDec.Value = nudKwotaDec.Value;
          dtpSadTermPlat.ReadOnly = false;
          // The picker is unlocked only for the Clear call and then locked again. Its required
          // flag and errors are removed so an empty deadline passes validation.
          dtpSadTermPlat.Clear();
          dtpSadTermPlat.ReadOnly = true;
          dtpSadTermPlat._Wymagane = false;
          dtpSadTermPlat._ClearErrors();
          break;
        case 4://postanowienie
          try {
            dtpSadTermPlat.Value = CntrlSpecjalne.COVID19TermPlat(dtpSadDataRozstrzygniecia.Value, CntrlSpecjalne.TypDec.Wazenie, CntrlSpecjalne.TypTerm.SAD,
              Convert.ToInt32(pskDluznik.Text), okres);
          } catch { }
          dtpSadTermPlat.ReadOnly = false;
          dtpSadTermPlat._Wymagane = true;
          // For this ruling type a deadline is required but the amount is left empty.
          nudSadKwotaDec.Text = "";
          break;
      }
    }

    private void txtNrUp_TextChanged(object sender, EventArgs e) {
    }

    private void dtpDataWpr_ValueChanged(object sender, EventArgs e) {
    }

    private void cmbZarzDrogi_BtnSzukajClick(object sender, EventArgs e) {
      // The current selection, or null when nothing is selected, is passed as the starting record
      // for the search.
      CntrlMDTZarzDrog controller = new CntrlMDTZarzDrog(upr, okres);
      MDTZarzDrog podmiot = null;
      if (cmbZarzDrogi.SelectedValue != null)
        podmiot = MDTZarzDrog.DajObiekt(Convert.ToInt32(cmbZarzDrogi.SelectedValue));
      podmiot = (MDTZarzDrog)controller.Szukaj(this, podmiot);
      if (podmiot != null) {
        // The list is reloaded before selecting iDPodm, so a record added in the search dialog is
        // available to select.
        RefreshZarzDrog();
        cmbZarzDrogi.SelectedValue = podmiot.iDPodm;
      }
    }

    private void button2_Click(object sender, EventArgs e) {
      using (FrmMDTUpomnieniaWDM frm = new FrmMDTUpomnieniaWDM(new CntrlMDTUpomnieniaW(upr, okres),upr,okres)) {
        // The reminder is looked up by the number typed in txtNrUp.
        MDTUpomnieniaW u = MDTUpomnieniaW.DajObiekt(txtNrUp.Text);
      if (frm.Modyfikuj(u, this) == DialogResult.OK) {
        // The three date pickers are unlocked just long enough to write the returned dates, then
        // locked again. Received and payment dates are written only when present.
        dtpUpDataOtrz.ReadOnly = false;
        dtpUpDataWys.ReadOnly = false;
        dtpUpTermPlat.ReadOnly = false;

        u = frm.wartosc;
        if (u != null) {
          dtpUpDataWys.Value = u.dataWyst.Value;
          if (u.dataOtrz.HasValue)
            dtpUpDataOtrz.Value = u.dataOtrz.Value;
          if (u.dataPlat.HasValue)
            dtpUpTermPlat.Value = u.dataPlat.Value;
        }
        dtpUpDataOtrz.ReadOnly = true;
        dtpUpDataWys.ReadOnly = true;
        dtpUpTermPlat.ReadOnly = true;
      }
      }
    }

    private void linkTytuly_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      if (this.modyfikowany != null)
      {
        // Nothing opens until a record is being modified.
        new CntrlMDTKolejneTytulyW(upr, okres).Pokaz(this.modyfikowany, this);
      }
    }

    private void txtNrPorz__CustomValidation(object sender, CustomValidationEventArgs e) {
      try {
        // Empty text, letters or a value beyond the int range (for example "12a") fail the parse
        // and mark a critical error.
        int.Parse(txtNrPorz.Text);
      }
      catch {
        e.CriticalError = true;
        e.ErrorMessage = "Numer porządkowy może składać się wyłącznie z cyfr";
      }
    }

    private void txtNrDec_TextChanged(object sender, EventArgs e) {
    }

    private void txtNrPorz_TextChanged(object sender, EventArgs e) {
      // Any edit of the ordinal number clears pobierzNrKol.
      pobierzNrKol = false;
    }

    private void btnKorespondencja_Click(object sender, EventArgs e)
    {
      new CntrlMDTKorespondencjaW(upr, okres).Pokaz(this.modyfikowany, this);
    }

    /// <summary>
    /// The remarks string changes only when the dialog returns OK; cancelling keeps the previous
    /// text. The four handlers below follow the same pattern, each with its own field.
    /// </summary>
    private void btnUwagiUpom_Click(object sender, EventArgs e) {
      using (Infra.Mandaty.Decyzje.FrmUwagi frm = new Decyzje.FrmUwagi()) {
        frm.DaneWprowadzoneUwagi = uwagiUpom;
        if (frm.ShowDialog(this) == DialogResult.OK)
          uwagiUpom = frm.DaneWprowadzoneUwagi;
      }
    }

    private void btnUwagiTytul_Click(object sender, EventArgs e) {
      using (Infra.Mandaty.Decyzje.FrmUwagi frm = new Decyzje.FrmUwagi()) {
        frm.DaneWprowadzoneUwagi = uwagiTytul;
        if (frm.ShowDialog(this) == DialogResult.OK)
          uwagiTytul = frm.DaneWprowadzoneUwagi;
      }
    }

    private void btnUwagiGITD_Click(object sender, EventArgs e) {
      using (Infra.Mandaty.Decyzje.FrmUwagi frm = new Decyzje.FrmUwagi()) {
        frm.DaneWprowadzoneUwagi = uwagiGITD;
        if (frm.ShowDialog(this) == DialogResult.OK)
          uwagiGITD = frm.DaneWprowadzoneUwagi;
      }

    }

    private void btnUwagiSad_Click(object sender, EventArgs e) {
      using (Infra.Mandaty.Decyzje.FrmUwagi frm = new Decyzje.FrmUwagi()) {
        frm.DaneWprowadzoneUwagi = uwagiSad;
        if (frm.ShowDialog(this) == DialogResult.OK)
          uwagiSad = frm.DaneWprowadzoneUwagi;
      }
    }

    private void btnUwagiUlga_Click(object sender, EventArgs e) {
      using (Infra.Mandaty.Decyzje.FrmUwagi frm = new Decyzje.FrmUwagi()) {
        frm.DaneWprowadzoneUwagi = uwagiUlga;
        if (frm.ShowDialog(this) == DialogResult.OK)
          uwagiUlga = frm.DaneWprowadzoneUwagi;
      }
    }

    /// <summary>
    /// Set while a stored record is loaded, so a saved limitation date is not overwritten.
    /// </summary>
    private bool ladowanieRekordu;

    private void WyliczDatePrzedawnienia() {
      // While the form is hidden or a stored record is being loaded, a limitation date already
      // present (year above 1900) is left as it is. Otherwise it is recalculated.
      if (!this.Visible || ladowanieRekordu)
        if (dtpDataPrzedawnienia.Value.Year > 1900)
          return;

      // The base date starts as now. It is replaced by the decision date when that is set, then by
      // dtpSkutCzyn if that is later, so the latest relevant date is used.
      DateTime data;
      data = DateTime.Now;
      if (dtpDataDec.Value.Year > 1900)
        data = dtpDataDec.Value;
      if (dtpSkutCzyn.Value > data)
        data = dtpSkutCzyn.Value;
      dtpDataPrzedawnienia.Value =
        CntrlSpecjalne.WyliczDatePrzedawnienia(data, upr);
    }

    private void dtpSkutCzyn_ValueChanged(object sender, EventArgs e) {
      WyliczDatePrzedawnienia();
    }

    protected override void Dispose(bool disposing) {
      // Releases designer-created components before the base form disposes itself.
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
  }
}
