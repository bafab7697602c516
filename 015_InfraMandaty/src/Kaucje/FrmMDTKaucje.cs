/*
 * Shows the deposits of one debtor, or all of them when dluznik is null, in a read-only grid. On
 * Load it fills the grid, moves to the deposit passed in and extends the form with the period.
 * Each action reloads the chosen deposit from the database by the row's NumerProtokolu, edits it
 * in FrmMDTKaucjeDM and saves it. It then reloads the grid and moves back to that deposit.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.Mandaty
{
  /// <summary>
  /// Słownik kaucji: lista kaucji (dla dłużnika, gdy podany) z dopisywaniem, zmianą i usuwaniem;
  /// w trybie wyboru (PokazOK) przycisk OK zwraca zaznaczoną kaucję.
  /// </summary>
  public class FrmMDTKaucje : Form
  {
    private CntrlMDTKaucje cntrl;
    private Uprawnienia upr;
    private XOkresy okres;
    private MDTKaucje ent;
    private MDTDluznicy dluznik;
    /// <summary>
    /// One DataSet is reused; GetData clears it and refills the same table, so the grid stays bound
    /// to it.
    /// </summary>
    private DataSet ds = new DataSet("DSKaucje");

    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
    private Button btnOK = new Button { Name = "btnOK", Text = "&OK", Visible = false };
    private Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz" };
    private Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień" };
    private Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    /// <summary>Kaucja wybrana przyciskiem OK; null, gdy nie wybrano.</summary>
    public MDTKaucje DaneWprowadzoneMDTKaucje;

    public FrmMDTKaucje(CntrlMDTKaucje cntrl, Uprawnienia upr, XOkresy okres, MDTKaucje ent, MDTDluznicy dluznik)
    {
      this.cntrl = cntrl;
      this.upr = upr;
      this.okres = okres;
      this.ent = ent;
      this.dluznik = dluznik;
      Text = "Kaucje" + (dluznik == null ? "" : " - " + dluznik.nzSkr);
      Size = new Size(900, 500);
      StartPosition = FormStartPosition.CenterParent;
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      // With right-to-left flow the first control added lands rightmost, so from the left the
      // buttons read OK, Dopisz, Zmień, Usuń, Zamknij.
      przyciski.Controls.AddRange(new Control[] { btnZamknij, btnUsun, btnZmien, btnDopisz, btnOK });
      Controls.Add(grid);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      // Rights are read once here; a change takes effect only in a newly opened form.
      btnDopisz.Enabled = upr.CzyUprawniony("MDT", "SLOW", "KAUCJE", "NOWY");
      btnZmien.Enabled = upr.CzyUprawniony("MDT", "SLOW", "KAUCJE", "ZMIANA");
      btnUsun.Enabled = upr.CzyUprawniony("MDT", "SLOW", "KAUCJE", "USUN");
      btnOK.Click += btnOK_Click;
      btnDopisz.Click += btnDopisz_Click;
      btnZmien.Click += btnZmien_Click;
      btnUsun.Click += btnUsun_Click;
      grid.CellDoubleClick += (s, e) => { if (btnOK.Visible) btnOK.PerformClick(); };
      // Data is loaded before UstawNaWierszu, which needs the rows to find the position.
      Load += (s, e) => { GetData(); UstawNaWierszu(ent); CntrlXOkresy.ExtendForm(this, okres, false); };
    }

    /// <summary>Tryb wyboru: widoczny przycisk OK.</summary>
    public void PokazOK()
    {
      // Call before ShowDialog; Enter then chooses the current row.
      btnOK.Visible = true;
      AcceptButton = btnOK;
    }

    private void GetData()
    {
      ds.Clear();
      try
      {
        MDTKaucje.DajWszystkoDluznikOpis(ds, dluznik);
      }
      catch (Exception e)
      {
        // On failure the grid keeps its earlier binding, which after Clear shows an empty table,
        // or no table at all on the first load.
        OknaDialogowe.ErrorWLoad(e, this);
        return;
      }
      grid.DataSource = ds.Tables["MDTKaucje"];
    }

    private MDTKaucje Biezaca()
    {
      if (grid.CurrentRow == null)
        return null;
      // Works on a fresh object from the database rather than on the grid's copy of the row.
      return MDTKaucje.DajObiekt(((DataRowView)grid.CurrentRow.DataBoundItem)["NumerProtokolu"].ToString());
    }

    private void UstawNaWierszu(MDTKaucje k)
    {
      int i = MDTKaucje.SzukajPozWDT(k, ds.Tables["MDTKaucje"]);
      // A negative or out-of-range position leaves the current cell where it is.
      if (i >= 0 && i < grid.Rows.Count)
        grid.CurrentCell = grid.Rows[i].Cells[0];
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      DaneWprowadzoneMDTKaucje = Biezaca();
      // With no current row the dialog stays open.
      if (DaneWprowadzoneMDTKaucje == null)
        return;
      DialogResult = DialogResult.OK;
    }

    private void btnDopisz_Click(object sender, EventArgs e)
    {
      MDTKaucje nowa = new MDTKaucje();
      if (dluznik != null)
        nowa.dluznik = dluznik.symbol;
      using (FrmMDTKaucjeDM frm = new FrmMDTKaucjeDM(nowa, true))
      {
        // The dialog copies its fields into nowa only on OK, so Cancel saves nothing.
        if (frm.ShowDialog(this) != DialogResult.OK)
          return;
        try
        {
          nowa.Dopisz();
        }
        catch (Exception ex)
        {
          OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
          return;
        }
      }
      GetData();
      UstawNaWierszu(nowa);
    }

    private void btnZmien_Click(object sender, EventArgs e)
    {
      MDTKaucje k = Biezaca();
      if (k == null)
        return;
      // Taken before the dialog, which overwrites numerProtokolu; Modyfikuj needs the old number
      // to find the row.
      string staryNumer = k.numerProtokolu;
      using (FrmMDTKaucjeDM frm = new FrmMDTKaucjeDM(k, false))
      {
        if (frm.ShowDialog(this) != DialogResult.OK)
          return;
        try
        {
          k.Modyfikuj(staryNumer);
        }
        catch (Exception ex)
        {
          OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
          return;
        }
      }
      GetData();
      UstawNaWierszu(k);
    }

    private void btnUsun_Click(object sender, EventArgs e)
    {
      MDTKaucje k = Biezaca();
      if (k == null)
        return;
      if (OknaDialogowe.Usunac(this) != DialogResult.Yes)
        return;
      try
      {
        k.Usun();
      }
      catch (Exception ex)
      {
        OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
        return;
      }
      // No row is re-selected, as the deleted one is gone.
      GetData();
    }
  }
}
