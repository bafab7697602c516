/*
 * Main window that lists every menu function in a tree grouped by module and shows the company's
 * accounting period in the status bar. It gets the functions from Start and keeps each in its
 * node's Tag. A double-click or Enter runs the function through Start; module nodes have no Tag
 * and are ignored. The period label is read again after every run, whether it succeeded or failed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Standardy;
using Infra.XInfra;

namespace InfraStart
{
    /// <summary>
    /// Okno główne: funkcje wszystkich części pogrupowane według modułów; dwuklik lub Enter uruchamia funkcję
    /// </summary>
    public class FrmGlowne : Form
    {
        readonly Start start;
        internal readonly TreeView drzewo = new TreeView { Name = "drzewo", Dock = DockStyle.Fill };
        readonly StatusStrip pasek = new StatusStrip();
        readonly ToolStripStatusLabel lblOkres = new ToolStripStatusLabel();

        public FrmGlowne(Start start)
        {
            this.start = start;
            Text = "Infra";
            ClientSize = new Size(640, 560);
            StartPosition = FormStartPosition.CenterScreen;
            pasek.Items.Add(lblOkres);
            Controls.Add(drzewo);
            Controls.Add(pasek);
            // Functions arrive already sorted by module and name, and GroupBy keeps
            // first-appearance order, so modules and entries appear sorted.
            foreach (var modul in start.DajFunkcje().GroupBy(f => f.Modul))
            {
                TreeNode wezel = drzewo.Nodes.Add(modul.Key);
                foreach (Funkcja f in modul) wezel.Nodes.Add(new TreeNode(f.Nazwa) { Tag = f });
            }
            drzewo.ExpandAll();
            drzewo.NodeMouseDoubleClick += (s, e) => Uruchom(e.Node);
            drzewo.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Uruchom(drzewo.SelectedNode); };
            PokazOkres();
        }

        void Uruchom(TreeNode wezel)
        {
            // Exceptions from the function show as an error naming it. A run refused for lack of
            // permission shows its own message inside Start and returns normally.
            if (!(wezel?.Tag is Funkcja f)) return;
            try
            {
                start.Uruchom(f);
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Funkcja \"" + f.Nazwa + "\" nie powiodła się", "Błąd", this, ex);
            }
            PokazOkres();
        }

        void PokazOkres()
        {
            XOkresy okres = CntrlXOkresy.DajOkresFirmy();
            // A null period shows a fixed notice; otherwise the period's ToString is shown.
            lblOkres.Text = okres == null ? "Brak okresu obrachunkowego" : "Okres obrachunkowy " + okres;
        }
    }
}
