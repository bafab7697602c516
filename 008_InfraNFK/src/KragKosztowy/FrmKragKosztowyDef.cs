/*
 * Shows cost circles from the FKKragKosztowyWyk table in a tree grid whose selected row may be
 * either a circle row (FKKragKosztowyWykRow) or a definition row (FKKragKosztowyDefRow), and lets
 * the user add, change, copy and delete both kinds. Each edit handler passes the work to the
 * controller cntrl or to the row object's Usun, then calls SetData to reload the shared dataset,
 * moves the grid back to the affected row with _UstawNaWierszu, and finally calls
 * dgMain_RowColChange so button states and status-bar labels match the new selection. All edit
 * permissions are checked with one fixed key (FK, DEF, KRAGKOSZTWYK, EDYCJA).
 */
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using System.Drawing;

namespace  Infra.NFK.KragKosztowy
{
  public partial class FrmKragKosztowyDef : Form
  {
    /// <summary>
    /// Permission source used for enabling buttons and for turning operator ids into display text.
    /// </summary>
    Infra.Bezpieczenstwo.Uprawnienia upr;
    /// <summary>
    /// Controller that loads the data and runs the add, change and copy dialogs; its methods return
    /// null when nothing was saved.
    /// </summary>
    CntrlKragKosztowy cntrl;
    /// <summary>
    /// Supplies okresO when the circle that owns a selected definition row has to be fetched.
    /// </summary>
    XOkresy okres;
    public FrmKragKosztowyDef(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlKragKosztowy cntrl, DSKragKosztowy ds, XOkresy okres)
    {
      InitializeComponent();
      this.okres = okres;
      this.upr = upr;
      this.cntrl = cntrl;
      // Replaces the designer-created dataset with the caller's, so the grid, bds and cntrl all
      // work on the same instance.
      this.ds = ds;
      bds.DataSource = ds;
      // Clearing DataMember makes the grid bind to the FKKragKosztowyWyk table itself instead of
      // the FKKragKosztowyDef member the designer set on the dataset.
      dgMain.DataMember = "";
      dgMain.DataSource = ds.FKKragKosztowyWyk;
    }

    /// <summary>
    /// Reloads the caller's dataset through cntrl.GetDataDef. Setting DataSource to null and back
    /// forces the grid to rebind, which loses the current selection, so every caller repositions
    /// the grid afterwards.
    /// </summary>
    private void SetData()
    {
      cntrl.GetDataDef(ds);
      dgMain.DataSource = null;
      dgMain.DataSource = ds.FKKragKosztowyWyk;
    }
    internal void UncheckFilter()
    {
    }

    /// <summary>
    /// Only the two add buttons are set here; the other buttons depend on the selection and are set
    /// in dgMain_RowColChange.
    /// </summary>
    private void FrmFKRejestryWyk_Load(object sender, EventArgs e)
    {
      btnDopiszDef.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");
      btnDopiszWyk.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");
    }

    /// <summary>
    /// Runs for each grid level, so sender may be a child grid rather than dgMain. A level bound to
    /// a DataTable is used directly; otherwise the table is looked up in ds by the ITypedList list
    /// name, and the handler returns when neither applies. Any missing column or extended property
    /// throws into the empty catch, which skips the rest of the formatting for that grid.
    /// </summary>
    private void dgMain_SetupColumns(object sender, EventArgs e)
    {
      try
      {
        C1FlexDataTree grid = sender as C1FlexDataTree;
        System.Data.DataTable table = null;
        table = grid.DataSource as System.Data.DataTable;
        if (table == null)
        {
          ITypedList bindingList = grid.DataSource as ITypedList;
          if (bindingList == null)
            return;
          string listName = bindingList.GetListName(null);
          table = ds.Tables[listName];
        }
        // The "Tabela" extended property, compared in upper case, tells the circle level (WYK)
        // from the definition level.
        if (table.ExtendedProperties["Tabela"].ToString().ToUpper() == "WYK")
        {
          grid.Cols["OkresO"].Visible = false;
          grid.Cols["SyKregu"].Caption = "Symbol kręgu";
          grid.Cols["SyKregu"].Width = 125;
          grid.Cols["NzKregu"].Caption = "Opis";
          grid.Cols["NzKregu"].Width = 385;
          grid.Cols["KontoAnalR"].Caption = "Kontrola analityki rodzajowej";
          grid.Cols["KontoAnalR"].Width = 153;
          grid.Cols["Opis255"].Visible = false;
          grid.Cols["OperZaloz"].Visible = false;
          grid.Cols["DataCzasZaloz"].Visible = false;
          grid.Cols["Oper"].Visible = false;
          grid.Cols["DataCzas"].Visible = false;
          // The note manager is built over the Opis255 and NzKregu columns, which is why Opis255
          // can stay hidden above.
          grid.CellNoteManager = new Infra.Formy.CellNoteManager((C1.Win.C1FlexGrid.C1FlexGrid)grid, "Opis255", "NzKregu");
          // The two levels get different background colours so circles and definitions can be told
          // apart.
          grid.Styles["Normal"].BackColor = Color.FromArgb(255, 248, 215);
        }
        else
        {
          grid.Cols["OkresO"].Visible = false;
          grid.Cols["SyKregu"].Visible = false;
          grid.Cols["KragAlg"].Visible = false;
          grid.Cols["KragGrupa"].Visible = false;
          grid.Cols["KragNzGrupy"].Width = 240;
          grid.Cols["KragNzGrupy"].Caption = "Grupa kont";
          // Moves the account-group name to column position 1 and shows it, in place of the hidden
          // KragGrupa and KragAlg columns.
          grid.Cols["KragNzGrupy"].Move(1);
          grid.Cols["KragNzGrupy"].Visible = true;
          grid.Cols["KragAkcja"].Width = 35;
          grid.Cols["KragAkcja"].Caption = "Akcja";
          grid.Cols["KontoMaska"].Width = 140;
          grid.Cols["KontoMaska"].Caption = "Konto / maska";
          grid.Cols["KontoOpis"].Caption = "Opis";
          grid.Cols["KontoOpis"].Width = 212;
          grid.Cols["Konto"].Visible = false;
          grid.Cols["OperZaloz"].Visible = false;
          grid.Cols["DataCzasZaloz"].Visible = false;
          grid.Cols["Oper"].Visible = false;
          grid.Cols["dataCzas"].Visible = false;
          grid.Styles["Normal"].BackColor = Color.FromArgb(255, 254, 251);
          // Action tooltips are attached only at the definition level, where the KragAkcja column
          // exists.
          grid.MouseHoverCell += new System.EventHandler(this.grid_MouseHover);
        }

      }
      catch { }
    }
    /// <summary>
    /// Sets a tooltip only over data rows (between Rows.Fixed and Rows.Count) in the KragAkcja
    /// column: "+" and "-" get an explanation and any other value clears it. Over a data row in
    /// another column the tooltip is left as it was. A null cell or an index outside the columns
    /// throws and clears the tooltip; the inner try keeps that clearing from throwing out of the
    /// handler.
    /// </summary>
    void grid_MouseHover(object sender, System.EventArgs e)
    {
      try
      {
        C1FlexDataTree grid = sender as C1FlexDataTree;
        if (grid.MouseRow >= grid.Rows.Fixed && grid.MouseRow < grid.Rows.Count)
        {
          if (grid.Cols[grid.MouseCol].Name == "KragAkcja")
          {
            if (grid[grid.MouseRow, grid.MouseCol].ToString() == "+")
              toolTip1.SetToolTip(grid, "Uwzględniane w naliczeniu kręgu");
            else if (grid[grid.MouseRow, grid.MouseCol].ToString() == "-")
              toolTip1.SetToolTip(grid, "Wyłączenie z kontroli kręgu");
            else
              toolTip1.SetToolTip(grid, "");
          }
        }
        else
        {
          toolTip1.SetToolTip(sender as C1FlexDataTree, "");
        }
      }
      catch { try { toolTip1.SetToolTip(sender as C1FlexDataTree, ""); } catch { } }
    }

    private void tlbExpand_Click(object sender, EventArgs e)
    {
      dgMain.ExpandAll(1);
    }

    private void tlbCollapse_Click(object sender, EventArgs e)
    {
      dgMain.CollapseAll();
    }

    /// <summary>
    /// The key of the selected row is read before SetData, because the reload replaces the row
    /// objects. Circles are found again at level 0 by SyKregu; definitions at level 1 by SyKregu,
    /// KragGrupa and KragAkcja together.
    /// </summary>
    private void btnRefresh_Click(object sender, EventArgs e)
    {
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyWykRow)
      {
        FKKragKosztowyWyk nowy = FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow);
        SetData();
        dgMain._UstawNaWierszu(0, "SyKregu", nowy.syKregu);
      }
      else if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyDefRow)
      {
        FKKragKosztowyDef nowy = FKKragKosztowyDef.DataRow2FKKragKosztowyDef(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyDefRow);
        SetData();
        dgMain._UstawNaWierszu(1, "SyKregu", nowy.syKregu, "KragGrupa", nowy.kragGrupa, "KragAkcja", nowy.kragAkcja.ToString());
      }
      else
        SetData();
      dgMain_RowColChange(dgMain, null);
    }

    /// <summary>
    /// With a circle row selected, the circle buttons follow the edit permission, OK is always
    /// enabled and definition delete is disabled. The status bar then shows who last changed and
    /// who created the row; if reading those fields throws, for example on a null column of the
    /// typed row, the labels are cleared and hidden.
    /// </summary>
    private void dgMain_RowColChange(object sender, EventArgs e)
    {
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyWykRow)
      {
        btnKopiaWyk.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");
        btnOKWyk.Enabled = true;
        btnZmienWyk.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");
        btnUsunWyk.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");
        btnUsunDef.Enabled = false;
        try
        {
          DSKragKosztowy.FKKragKosztowyWykRow row = dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow;
          lblOperator.Text = upr.DajOpisUzytkownika(row.Oper);
          lblDataCzas.Text = row.DataCzas.ToString();
          lblOperatorZal.Text = upr.DajOpisUzytkownika(row.OperZaloz);
          lblDataCzasZal.Text = row.DataCzasZaloz.ToString();
          lblAkt.Visible = true;
          lblZal.Visible = true;

        }
        catch
        {
          lblOperator.Text = "";
          lblDataCzas.Text = "";
          lblOperatorZal.Text = "";
          lblDataCzasZal.Text = "";
          lblAkt.Visible = false;
          lblZal.Visible = false;
        }
        return;
      }
      else
      {
        btnKopiaWyk.Enabled = false;
        btnOKWyk.Enabled = false;
        btnZmienWyk.Enabled = false;
        btnUsunWyk.Enabled = false;
        btnUsunDef.Enabled = upr.CzyUprawniony("FK", "DEF", "KRAGKOSZTWYK", "EDYCJA");

        lblOperator.Text = "";
        lblDataCzas.Text = "";
        lblOperatorZal.Text = "";
        lblDataCzasZal.Text = "";
        lblAkt.Visible = false;
        lblZal.Visible = false;
      }
    }

    private void btnDopiszWyk_Click(object sender, EventArgs e)
    {
      // A null result leaves the grid as it is; button states are refreshed either way.
      FKKragKosztowyWyk wynik = cntrl.DopiszWyk(this);
      if (wynik != null)
      {
        SetData();
        dgMain._UstawNaWierszu(0, "SyKregu", wynik.syKregu);
      }
      dgMain_RowColChange(dgMain, null);
    }

    private void btnZmienWyk_Click(object sender, EventArgs e)
    {
      // With no circle row selected, row is null and the exception from converting or editing it
      // ends in the catch, which only asks the user to select a circle.
      try
      {
        DSKragKosztowy.FKKragKosztowyWykRow row = dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow;
        FKKragKosztowyWyk wynik = cntrl.ModyfikujWyk(FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(row), this);
        if (wynik != null)
        {
          SetData();
          dgMain._UstawNaWierszu(0, "SyKregu", wynik.syKregu);
        }
      }
      catch
      {
        OknaDialogowe.AsteriskSzablon("Proszę zaznaczyć krąg kosztowy");
      }
      dgMain_RowColChange(dgMain, null);
    }

    private void btnUsunWyk_Click(object sender, EventArgs e)
    {
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyWykRow)
      {
        try
        {
          FKKragKosztowyWyk row = FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow);
          if (row != null)
          {
            if (OknaDialogowe.Usunac(this) == System.Windows.Forms.DialogResult.Yes)
            {
              row.Usun();
              // The grid index is saved before the reload and restored after it; if restoring it
              // throws, the last grid row is selected instead.
              int nr = dgMain.Row;
              SetData();
              try
              {
                dgMain.Row = nr;
              }
              catch
              {
                dgMain.Row = dgMain.Rows.Count - 1;
              }
            }
          }
        }
        catch (Exception ex)
        {
          OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
        }
      }
      else
        OknaDialogowe.AsteriskSzablon("Proszę zaznaczyć krąg kosztowy");
      dgMain_RowColChange(dgMain, null);
    }

    private void btnKopiaWyk_Click(object sender, EventArgs e)
    {
      // With a circle selected it becomes the copy source; otherwise cntrl.Kopiuj receives null as
      // the source.
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyWykRow)
      {
        FKKragKosztowyWyk row = FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow);
        row = cntrl.Kopiuj(row, this);
        if (row != null)
        {
          SetData();
          dgMain._UstawNaWierszu(0, "SyKregu", row.syKregu);
        }
      }
      else
      {
        FKKragKosztowyWyk row = cntrl.Kopiuj(null, this);
        if (row != null)
        {
          SetData();
          dgMain._UstawNaWierszu(0, "SyKregu", row.syKregu);
        }
      }
      dgMain_RowColChange(dgMain, null);
    }

    private void FrmKragKosztowyDef_Shown(object sender, EventArgs e)
    {
    }

    private void btnOKWyk_Click(object sender, EventArgs e)
    {
    }

    private void btnDopiszDef_Click(object sender, EventArgs e)
    {
      // A definition needs an owning circle, so a selection is required.
      if (dgMain._SelectedRow() == null)
      {
        OknaDialogowe.AsteriskSzablon("Nie zaznaczono pozycji");
        return;
      }
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyWykRow)
      {
        FKKragKosztowyWyk wyk = FKKragKosztowyWyk.DataRow2FKKragKosztowyWyk(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyWykRow);
        FKKragKosztowyDef wynik = cntrl.DopiszDef(wyk, this);
        if (wynik != null)
        {
          SetData();
          dgMain._UstawNaWierszu(0, "SyKregu", wynik.syKregu);
        }
      }
      else
      {
        // For a definition row, the owning circle is fetched with DajObiekt from its SyKregu and
        // the current okresO, so the new definition is added to the same circle.
        DSKragKosztowy.FKKragKosztowyDefRow row = dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyDefRow;
        FKKragKosztowyWyk wyk = FKKragKosztowyWyk.DajObiekt(okres.okresO, row.SyKregu);
        FKKragKosztowyDef wynik = cntrl.DopiszDef(wyk, this);
        if (wynik != null)
        {
          SetData();
          dgMain._UstawNaWierszu(0, "SyKregu", wynik.syKregu);
        }
      }
      dgMain_RowColChange(dgMain, null);
    }

    private void btnUsunDef_Click(object sender, EventArgs e)
    {
      if (dgMain._SelectedRow() is DSKragKosztowy.FKKragKosztowyDefRow)
      {
        try
        {
          // The object made from the row before deletion still holds SyKregu after SetData, so the
          // grid can return to the owning circle at level 0.
          FKKragKosztowyDef row = FKKragKosztowyDef.DataRow2FKKragKosztowyDef(dgMain._SelectedRow() as DSKragKosztowy.FKKragKosztowyDefRow);
          if (row != null)
          {
            if (OknaDialogowe.Usunac(this) == System.Windows.Forms.DialogResult.Yes)
            {
              row.Usun();
              SetData();
              dgMain._UstawNaWierszu(0, "SyKregu", row.syKregu);
            }
          }
        }
        catch (Exception ex)
        {
          OknaDialogowe.UsuniecieNiePowiodloSie(this, ex);
        }
      }
      else
        OknaDialogowe.AsteriskSzablon("Proszę zaznaczyć definicję");
      dgMain_RowColChange(dgMain, null);
    }
  }
}
