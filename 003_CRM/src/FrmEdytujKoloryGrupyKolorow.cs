/*
 * Grid editor for the colours of the colour group selected in the controller. Rows are loaded into
 * a typed dataset and their changes are accepted, so later row states mark exactly what the user
 * added, edited or deleted. Zapisz validates those rows, writes every change inside one database
 * transaction and reloads. The group code is applied through the column default, so new rows
 * belong to the current group.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace CRM
{
  /// <summary>
  /// Kolory bieżącej grupy kolorów sterownika: wiersze dopisuje się, zmienia i usuwa w siatce,
  /// "Zapisz" zapisuje zmiany (kod koloru wymagany i niepowtarzalny w grupie).
  /// </summary>
  public class FrmEdytujKoloryGrupyKolorow : Form
  {
    private Uprawnienia upr;
    private CntrlCRMGrupyKolorow cntrl;
    private XOkresy okres;
    private DSCRMKolory ds = new DSCRMKolory();
    private DataGridView grid = new DataGridView { Name = "grid", Dock = DockStyle.Fill, AutoGenerateColumns = false };
    private Button btnZapisz = new Button { Name = "btnZapisz", Text = "&Zapisz" };
    private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };

    public FrmEdytujKoloryGrupyKolorow(Uprawnienia upr, CntrlCRMGrupyKolorow cntrl, XOkresy okres)
    {
      this.upr = upr;
      this.cntrl = cntrl;
      this.okres = okres;
      Text = "Kolory grupy " + cntrl.crmGrupaKolorow.kod + " " + cntrl.crmGrupaKolorow.nazwa;
      Size = new Size(480, 400);
      StartPosition = FormStartPosition.CenterParent;
      grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Kod", DataPropertyName = "Kod", HeaderText = "Kod" });
      grid.Columns.Add(new DataGridViewTextBoxColumn { Name = "Nazwa", DataPropertyName = "Nazwa", HeaderText = "Nazwa", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
      FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
      przyciski.Controls.AddRange(new Control[] { btnZamknij, btnZapisz });
      Controls.Add(grid);
      Controls.Add(przyciski);
      CancelButton = btnZamknij;
      // Rows added in the grid inherit the group code, because the grid has no column for it.
      ds.CRMKolory.KodGrupyColumn.DefaultValue = cntrl.crmGrupaKolorow.kod;
      btnZapisz.Click += btnZapisz_Click;
      Load += (s, e) => GetData();
    }

    private void GetData()
    {
      cntrl.GetDataKoloryGrupy(ds);
      // AcceptChanges resets every row to Unchanged, so the save loop sees only the user's own
      // edits.
      ds.AcceptChanges();
      grid.DataSource = ds.CRMKolory;
    }

    private void btnZapisz_Click(object sender, EventArgs e)
    {
      // Both calls push a cell that is still being edited into the DataTable; without them the
      // last typed value would not be saved.
      grid.EndEdit();
      BindingContext[ds.CRMKolory].EndCurrentEdit();
      foreach (DSCRMKolory.CRMKoloryRow r in ds.CRMKolory.Select("", "", DataViewRowState.Added))
      {
        // New rows with both code and name blank are dropped instead of failing validation;
        // deleting an Added row removes it from the table entirely.
        if ((r.IsNull("Kod") || r.Kod.Trim() == "") && (r.IsNull("Nazwa") || r.Nazwa.Trim() == ""))
          r.Delete();
      }
      foreach (DSCRMKolory.CRMKoloryRow r in ds.CRMKolory.Rows)
      {
        // Deleted rows are skipped because their current values cannot be read.
        if (r.RowState != DataRowState.Deleted && (r.IsNull("Kod") || r.Kod.Trim() == ""))
        {
          OknaDialogowe.WarningSzablon("Podaj kod koloru", "Uwaga", this);
          return;
        }
      }
      Infra.Bazy.DostepBd baza = upr.DajDostepBd();
      baza.OtworzPolaczenie();
      // otw records whether this call opened the transaction; commit and rollback below run only
      // when it is true.
      bool otw = baza.OtworzTransakcje();
      try
      {
        foreach (DataRow r in ds.CRMKolory.Rows)
        {
          // Deleted rows keep only their original values, so the key for the delete is read from
          // DataRowVersion.Original.
          if (r.RowState == DataRowState.Deleted)
            new CRMKolory { kodGrupy = r["KodGrupy", DataRowVersion.Original].ToString(), kod = r["Kod", DataRowVersion.Original].ToString() }.Usun();
          else if (r.RowState == DataRowState.Added)
            CRMKolory.DataRow2CRMKolory(r).Dopisz();
          else if (r.RowState == DataRowState.Modified)
          {
            // The code is part of the key, so when it changes the old record is deleted and a new
            // one inserted; for example, changing RED to RD deletes RED and adds RD. Otherwise the
            // row is updated in place.
            if (r["Kod", DataRowVersion.Original].ToString() != r["Kod"].ToString())
            {
              new CRMKolory { kodGrupy = r["KodGrupy", DataRowVersion.Original].ToString(), kod = r["Kod", DataRowVersion.Original].ToString() }.Usun();
              CRMKolory.DataRow2CRMKolory(r).Dopisz();
            }
            else
              CRMKolory.DataRow2CRMKolory(r).Modyfikuj();
          }
        }
        if (otw) baza.ZamknijTransakcje(true);
        baza.ZamknijPolaczenie();
      }
      catch (Exception ex)
      {
        // On failure the dataset keeps its pending changes, so the user can correct them and save
        // again.
        if (otw) baza.ZamknijTransakcje(false);
        baza.ZamknijPolaczenie();
        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
        return;
      }
      // Reloading after a successful save resets the row states, so a second Zapisz does not
      // repeat the writes.
      GetData();
    }
  }
}
