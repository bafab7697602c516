/*
 * Hosts four document lists as child forms inside the tabs of one window. The constructor stores
 * the permissions, controller and period, creates the child forms, and applies the period
 * extension. Load then embeds each child into its tab page. The own and other operators' lists
 * come from the partial methods implemented in the Listy part. On closing, the shared controller
 * is asked to unlock editing.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Okno funkcji "FK Obsługa dowodów": zakładki z oknami dowodów własnych i innych operatorów (FrmFKDowOper),
    /// dowodów do zaksięgowania (FrmFKDowDoZaksOper) i do zatwierdzenia (FrmFKDowDoZatwOper), osadzonymi w zakładkach.
    /// </summary>
    public partial class FrmObslugaDowodow : Form
    {
        private Uprawnienia upr;
        private CntrlObslugaDowodow cntrl;
        private XOkresy okres;
        private FrmFKDowDoZaksOper frmDoZaks;
        private FrmFKDowDoZatwOper frmDoZatw;

        public FrmObslugaDowodow(Uprawnienia upr, CntrlObslugaDowodow cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            InitializeComponent();
            // The own and other operators' lists are created here, and the to-post and to-approve
            // lists on the next lines. All four are created in Wlasne or Innych mode and share the
            // same controller and period.
            UtworzListyDowodow();
            frmDoZaks = new FrmFKDowDoZaksOper(upr, cntrl, CntrlObslugaDowodow.Tryb.Wlasne, this, okres);
            frmDoZatw = new FrmFKDowDoZatwOper(upr, cntrl, CntrlObslugaDowodow.Tryb.Wlasne, this, okres);
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void FrmObslugaDowodow_Load(object sender, EventArgs e)
        {
            // Embedding waits until Load, so the tab pages already belong to a created window when
            // the child forms are added.
            OsadzListyDowodow();
            Osadz(frmDoZaks, tbpDoZaks);
            Osadz(frmDoZatw, tbpDoZatw);
        }

        /// <summary>Listy dowodów własnych i innych operatorów (FrmFKDowOper): FrmObslugaDowodow.Listy.cs</summary>
        partial void UtworzListyDowodow();

        partial void OsadzListyDowodow();

        private static void Osadz(Form frm, TabPage zakladka)
        {
            // okno zachowuje własny kontekst wiązań danych (jak okno samodzielne)
            frm.BindingContext = frm.BindingContext;
            // WinForms refuses to add a top-level form as a child control, so TopLevel must be
            // cleared before Controls.Add.
            frm.TopLevel = false;
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.Dock = DockStyle.Fill;
            zakladka.Controls.Add(frm);
            // A non-top-level form starts hidden, so it must be made visible explicitly or the tab
            // would look empty.
            frm.Visible = true;
        }

        private void FrmObslugaDowodow_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Any exception from unlocking is ignored, so the window always closes.
                cntrl.OdblokujEdycje();
            }
            catch
            {
            }
        }

        private void InitializeComponent()
        {
            tbcDowody = new TabControl { Name = "tbcDowody", Dock = DockStyle.Fill };
            tbpWlasne = new TabPage { Name = "tbpWlasne", Text = "Dowody własne" };
            tbpInnych = new TabPage { Name = "tbpInnych", Text = "Dowody innych operatorów" };
            tbpDoZaks = new TabPage { Name = "tbpDoZaks", Text = "Do zaksięgowania" };
            tbpDoZatw = new TabPage { Name = "tbpDoZatw", Text = "Do zatwierdzenia" };
            tbcDowody.TabPages.AddRange(new[] { tbpWlasne, tbpInnych, tbpDoZaks, tbpDoZatw });
            Controls.Add(tbcDowody);
            FormClosing += FrmObslugaDowodow_FormClosing;
            Load += FrmObslugaDowodow_Load;
            ClientSize = new System.Drawing.Size(1000, 650);
            Name = "FrmObslugaDowodow";
            Text = "Obsługa dowodów";
            StartPosition = FormStartPosition.CenterParent;
        }

        private TabControl tbcDowody;
        private TabPage tbpWlasne;
        private TabPage tbpInnych;
        private TabPage tbpDoZaks;
        private TabPage tbpDoZatw;
    }
}
