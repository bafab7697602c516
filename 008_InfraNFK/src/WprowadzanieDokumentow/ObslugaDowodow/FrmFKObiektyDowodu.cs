/*
 * Edits the analytics chosen for the register's objects on one proof and merges them into the
 * proof's FKDowObEw table when OK is pressed. The constructor fills FKObiektyDowodu through the
 * controller, and the grid is editable only in edit mode. btnOk_Click then reconciles every
 * displayed object with FKDowObEw in the same DataSet, so nothing reaches the database until the
 * proof itself is saved.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Obiekty ewidencyjne dowodu (FKDowObEw): słowniki obiektów rejestru dowodu z wybraną analityką; przy edycji
    /// analityki zmienia się w siatce, a OK zapisuje je w DataSecie dowodu (zapis do bazy z dowodem).
    /// </summary>
    public partial class FrmFKObiektyDowodu : Form
    {
        private Uprawnienia upr;
        private CntrlObslugaDowodow cntrl;
        private XOkresy okres;
        private int rok, mies;
        private string dowodNr, syRejestru;
        private bool edycja;
        private DSFKObslugaDowodu ds;

        public FrmFKObiektyDowodu(Uprawnienia upr, CntrlObslugaDowodow cntrl, XOkresy okres, int rok, int mies, string dowodNr, string syRejestru, bool edycja, DSFKObslugaDowodu ds)
        {
            InitializeComponent();
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.syRejestru = syRejestru;
            this.edycja = edycja;
            this.ds = ds;
            Text = "Obiekty dowodu " + dowodNr;
            cntrl.GetDataFrmFKObiektyDowodu(ds, okres.okresO, rok, mies, dowodNr, syRejestru);
            dgObiekty.DataSource = ds.FKObiektyDowodu;
            dgObiekty.ReadOnly = !edycja;
            btnOk.Enabled = edycja;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell still being typed in; without this the last edit would not reach
            // its row.
            dgObiekty.EndEdit();
            foreach (DSFKObslugaDowodu.FKObiektyDowoduRow ob in ds.FKObiektyDowodu)
            {
                // Single quotes are doubled so a SySlow containing one stays a valid filter
                // literal: O'K becomes 'O''K'.
                DataRow[] jest = ds.FKDowObEw.Select("SySlow='" + ob.SySlow.Replace("'", "''") + "'");
                // Null and empty analytics are treated alike, as no analytics.
                string analityka = ob.IsAnalitykaNull() ? "" : ob.Analityka;
                // There are three outcomes. An existing row with empty analytics is deleted, an
                // existing row with a value is overwritten, and a missing row with a value is
                // added with the operator and time as both creator and modifier. A missing row
                // with empty analytics adds nothing.
                if (jest.Length > 0)
                {
                    if (analityka == "") jest[0].Delete();
                    else jest[0]["Analityka"] = analityka;
                }
                else if (analityka != "")
                    ds.FKDowObEw.Rows.Add(new object[] { (short)okres.okresO, (short)rok, (short)mies, dowodNr, ob.SySlow, analityka, upr.Login, DateTime.Now, upr.Login, DateTime.Now });
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            dgObiekty = new DataGridView { Name = "dgObiekty", Left = 10, Top = 10, Width = 560, Height = 300, AllowUserToAddRows = false };
            btnOk = new Button { Name = "btnOk", Text = "OK", Left = 400, Top = 320, Width = 80 };
            btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Left = 490, Top = 320, Width = 80, DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { dgObiekty, btnOk, btnAnuluj });
            CancelButton = btnAnuluj;
            ClientSize = new System.Drawing.Size(580, 355);
            Name = "FrmFKObiektyDowodu";
            StartPosition = FormStartPosition.CenterParent;
        }

        private DataGridView dgObiekty;
        private Button btnOk;
        private Button btnAnuluj;
    }
}
