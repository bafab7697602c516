/*
 * Shows the rows of the Zbiorcze table from the land-register dataset in a grid. The Excel button
 * asks the grid to export itself to a file and then tries to open that file.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK.Grunty
{
    /// <summary>
    /// Zestawienie zbiorcze rejestru gruntów (tabela Zbiorcze zbioru: kontrahent, decyzja, opłaty) w siatce; "Excel" zapisuje
    /// siatkę do arkusza .xlsx i go otwiera.
    /// </summary>
    public class FrmDoExcela : Form
    {
        internal readonly InfraFlexGrid grid = new InfraFlexGrid { Name = "grid", Dock = DockStyle.Fill };
        internal readonly Button btnExcel = new Button { Name = "btnExcel", Text = "Excel", Dock = DockStyle.Bottom };

        public FrmDoExcela(DSGruntyRejestr ds)
        {
            Text = "Rejestr gruntów - zestawienie";
            ClientSize = new System.Drawing.Size(800, 500);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(grid);
            Controls.Add(btnExcel);
            // The grid is bound to the caller's dataset table, so it shows that data as it is,
            // without a copy.
            grid.DataSource = ds.Zbiorcze;
            btnExcel.Click += (s, e) =>
            {
                try
                {
                    // grid.Excel returns the path of the file it wrote. A failure to open that
                    // file is ignored, so only an export error reaches the message.
                    string plik = grid.Excel();
                    try { Process.Start(plik); } catch { }
                }
                catch (Exception ex)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd przy eksporcie danych do excela", "Błąd", ex);
                }
            };
        }
    }
}
