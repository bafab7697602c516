/*
 * Loads one of five CRM lookup tables into a single grid at a time and can write the grid to a
 * spreadsheet file that is then opened. Each button handler fills a new typed dataset through the
 * matching static DajWszystko call, wraps its table in a new BindingSource and makes it the grid's
 * data source, replacing whatever was shown before. It then hides the Oper and DataCzas columns,
 * and other table-specific ones. The export menu item works on whichever table was bound last.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace CRM.Integracje.Quavalin
{
    public partial class ExportExel : Form
    {
        public ExportExel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loads every product group and hides the Oper and DataCzas columns.
        /// </summary>
        private void btnGrupy_Click(object sender, EventArgs e)
        {
            DSCRMGrupyProduktow ds = new DSCRMGrupyProduktow();
            CRMGrupyProduktow.DajWszystko(ds);
            BindingSource bs = new BindingSource();
            bs.DataSource = ds.CRMGrupyProduktow;
            grid.DataSource = bs;

            // The grid generates its columns from the bound table, so columns can be hidden only
            // after the DataSource assignment. Every rebind builds them again, which is why each
            // handler repeats the hiding.
            grid.Cols["Oper"].Visible = false;
            grid.Cols["DataCzas"].Visible = false;
            grid.Refresh();
        }

        private void exelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The grid's Excel method returns a file path; when it returns null or an empty
                // string, nothing is opened.
                String plik = grid.Excel();
                if (!String.IsNullOrEmpty(plik))
                {
                    // Process.Start with a file path opens the file in the application registered
                    // for its type.
                    Process.Start(plik);
                }                
            }
            catch (Exception ex)
            {

                // Any failure, in the export or in opening the file, ends in an error dialog and
                // does not reach the caller.
                Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy eksporcie danych do excela", "Bład", ex);
            }

        }

        private void btnProdukty_Click(object sender, EventArgs e)
        {
            DSCRMProdukty ds = new DSCRMProdukty();
            CRMProdukty.DajWszystko(ds);
            BindingSource bs = new BindingSource();
            bs.DataSource = ds.CRMProdukty;
            grid.DataSource = bs;

            grid.Cols["OkresOVat"].Visible = false;
            grid.Cols["NzPozVat"].Visible = false;
            grid.Cols["SWW"].Visible = false;
            grid.Cols["WyliczCene"].Visible = false;
            grid.Cols["Oper"].Visible = false;
            grid.Cols["DataCzas"].Visible = false;
            grid.Refresh();
        }

        private void btnProduktyPar_Click(object sender, EventArgs e)
        {
            DSCRMProduktyPar ds = new DSCRMProduktyPar();
            CRMProduktyPar.DajWszystko(ds);
            BindingSource bs = new BindingSource();
            bs.DataSource = ds.CRMProduktyPar;
            // Only rows whose Typ is W or S stay visible; rows with other Typ values are still
            // loaded into the dataset.
            bs.Filter = "Typ='W' or Typ='S'";
            grid.DataSource = bs;

            // The captions spell out the letter codes that the Typ and TypWartosci columns hold.
            grid.Cols["Typ"].Caption = "Typ (W=wprowadzana, S=ze słownika)";
            grid.Cols["Wyrazenie"].Visible = false;
            grid.Cols["TypWartosci"].Caption = "Typ wartosci (A=alfa, N=numeryk)";
            grid.Cols["DoFaktury"].Visible = false;
            grid.Cols["Precyzja"].Caption = "Precyzja (po kropce)";
            grid.Cols["TypStr"].Visible = false;
            grid.Cols["TypWartosciStr"].Visible = false;
            grid.Cols["Oper"].Visible = false;
            grid.Cols["DataCzas"].Visible = false;
            grid.Refresh();
        }

        private void btnSlowniki_Click(object sender, EventArgs e)
        {
            DSCRMSlowniki ds = new DSCRMSlowniki();
            CRMSlowniki.DajWszystko(ds);
            BindingSource bs = new BindingSource();
            bs.DataSource = ds.CRMSlowniki;
            grid.DataSource = bs;

            grid.Cols["Oper"].Visible = false;
            grid.Cols["DataCzas"].Visible = false;
            grid.Refresh();
        }

        private void btnWykazSlowmikow_Click(object sender, EventArgs e)
        {
            DSCRMWykazSlownikow ds = new DSCRMWykazSlownikow();
            CRMWykazSlownikow.DajWszystko(ds);
            BindingSource bs = new BindingSource();
            bs.DataSource = ds.CRMWykazSlownikow;
            grid.DataSource = bs;

            grid.Cols["Oper"].Visible = false;
            grid.Cols["DataCzas"].Visible = false;
            grid.Refresh();

        }
    }
}
