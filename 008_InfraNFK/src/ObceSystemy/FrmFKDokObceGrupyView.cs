/*
 * Shows the document groups of one accounting period in a grid bound through bs to a DSObceSystemy
 * dataset, with the UCXIDokObceGrupy control uc for editing them. Callers set Xokres and
 * DsetObceSystemy, then call OtworzFrmFKDokObceGrupyView, which stores the permissions and
 * controller and then shows the form modally. Mode 0 shows the editor and the edit buttons; mode 1
 * hides them and offers OK/Cancel, so the caller can read the chosen row from XIdokObceGrupa. When
 * uc finishes editing and disables itself, the form reloads the dataset from cntrl and recomputes
 * its button states in PokazUkryj.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.ObceSystemy
{
    public partial class FrmFKDokObceGrupyView : Form
    {
        /// <summary>
        /// 0 means the edit view and 1 means the selection view; PokazUkryj and
        /// OtworzFrmFKDokObceGrupyView only compare against these two values.
        /// </summary>
        private int tryb;
        private Uprawnienia upr;
        /// <summary>
        /// Set through Xokres and used for the label and for every data reload, unlike okres, which
        /// comes from the constructor and is passed to uc and the child forms.
        /// </summary>
        private XOkresy xokres;
        private CntrlObceSystemy cntrl;
        private Boolean uprEdycja;
        private XIDokObceGrupy biezacyR = null;
        private Infra.XInfra.XOkresy okres;

        public XOkresy Xokres { set { this.xokres = value; } }
        /// <summary>
        /// Replacing the dataset also rebinds bs, so the grid shows the newly loaded rows.
        /// </summary>
        public DSObceSystemy DsetObceSystemy { set { this.ds = value; bs.DataSource = ds; } }
        /// <summary>
        /// Null when the list is empty.
        /// </summary>
        public Infra.XInfra.XIDokObceGrupy XIdokObceGrupa { get { return biezacyR; } }
        public FrmFKDokObceGrupyView(Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
        }

        /// <summary>
        /// Xokres must be assigned before the form is shown, because this handler reads xokres at
        /// once.
        /// </summary>
        private void FrmFKDokObceGrupyView_Load(object sender, EventArgs e)
        {
            uc.EnabledChanged += new EventHandler(uc_EnabledChanged);
            label1.Text = "Okres obrachunkowy " + xokres.okresO.ToString()+" - "+ xokres.opis;
            PokazUkryj();
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Load runs inside ShowDialog, after uprEdycja and tryb are set here, so the first
        /// PokazUkryj call already sees the permission and the mode.
        /// </summary>
        public DialogResult OtworzFrmFKDokObceGrupyView(IWin32Window oknoRodzica, int pTryb, Uprawnienia upr_, CntrlObceSystemy cntrl_)
        {
            this.upr = upr_;
            this.cntrl = cntrl_;
            uc.Init(upr, okres);
            uc.Cntrl = cntrl;
            this.tryb = pTryb;

            uc.Visible = this.tryb == 0;
            panelDopiszZmien.Visible = this.tryb == 0;
            panelOKCancel.Visible = this.tryb == 1;

            if (this.tryb == 1)
            {
                // In selection mode the form is cut to a height of 400 and uc is collapsed, so the
                // grid takes the free space.
                this.Size = new Size(this.Size.Width, 400);
                uc.Size = new Size(0, 0);
            }
            uprEdycja = upr.CzyUprawniony("FK", "DOKOBCE", "GRUPY", "EDYCJA");
            return this.ShowDialog(oknoRodzica);
        }

        private void PokazUkryj()
        {
            // The previous period is checked, so for okresO 5 it is period 4; the NFK module entry
            // is looked up only if that period exists.
            var x = XOkresy.DajXOkres(this.xokres.okresO - 1);
            var xOkresModul = x == null ? null : XOkresyModuly.DajOkres(this.xokres.okresO - 1, "NFK");
            // The row-dependent buttons need a current row, the EDYCJA permission and mode 0;
            // btnDopisz and btnSchematy are not changed here.
            btnKwoty.Enabled = btnDataZmiany.Enabled = btnUsun.Enabled = btnZmien.Enabled = btnObiekty.Enabled = bs.Current != null && uprEdycja && this.tryb==0;
            lnkLabelKopiujDef.Visible = this.tryb == 0 && x != null && xOkresModul != null && xOkresModul.status == "O" && this.uprEdycja;

        }

        /// <summary>
        /// The grid and buttons are locked while uc is enabled, and on disable the data is
        /// reloaded; any exception is silently ignored.
        /// </summary>
        private void uc_EnabledChanged(object sender, EventArgs e)
        {
            try
            {
                this.fxGridWykaz.Enabled = !uc.Enabled;
                this.panelDopiszZmien.Enabled = !uc.Enabled;
                if (!uc.Enabled)
                {
                    this.DsetObceSystemy = cntrl.OdswiezDSGrupy(xokres.okresO, null, false);
                    PokazUkryj();
                }
            }
            catch
            {
            }
        }


        private void bs_CurrentItemChanged(object sender, EventArgs e)
        {
            try
            {
                // Exceptions are swallowed, so biezacyR keeps the previous row when conversion
                // fails; an empty list clears it.
                DataRowView drv = (DataRowView)bs.Current;
                if (drv == null)
                {
                    this.biezacyR = null;
                    this.uc.wyswietlanyRekord = null;
                    return;
                }
                this.biezacyR = XIDokObceGrupy.DataRow2XIDokObceGrupy(drv.Row);
                this.uc.wyswietlanyRekord = biezacyR;
            }
            catch
            {
            }
        }

        private void btnDopisz_Click(object sender, EventArgs e)
        {
            this.uc.Dopisz(xokres.okresO);
        }

        private void btnZmien_Click(object sender, EventArgs e)
        {
            this.uc.Modyfikuj_lub_ZmienDate(false);
        }

        private void lnkLabelKopiujDef_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.DsetObceSystemy = cntrl.KopiujZPoprzOkresu(xokres.okresO);
            PokazUkryj();
        }

        private void btnUsun_Click(object sender, EventArgs e)
        {
            // Reads .Value on the row's fields, and relies on btnUsun being enabled only while a
            // row is current.
            if (MessageBox.Show(String.Format("Czy usunąć dane o grupie dokumentów {0}{1} w okresie {2} z dnia {3}?", biezacyR.grupaDokRodzSystemu.Value.ToString(), biezacyR.podgrupaNrSystemu.Value.ToString(), xokres.opis, biezacyR.odDnia.Value.ToShortDateString()), "Potwierdź usunięcie", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                cntrl.UsunGrupe(biezacyR);
                // Reloads after deletion so the grid and biezacyR no longer hold the removed
                // group.
                this.DsetObceSystemy = cntrl.OdswiezDSGrupy(xokres.okresO, null, false);
                PokazUkryj();
            }
        }

        private void btnDataZmiany_Click(object sender, EventArgs e)
        {
            this.uc.Modyfikuj_lub_ZmienDate(true);
        }

        private void btnObiekty_Click(object sender, EventArgs e)
        {
            // The child form is shown modally and disposed when it closes.
            using (FrmFKDokObceObiekty frmObiekty = new FrmFKDokObceObiekty(this.okres))
            {
                frmObiekty.OtworzFrmFKDokObceObiekty(this, upr, cntrl, biezacyR);
            }
        }

        private void btnKwoty_Click(object sender, EventArgs e)
        {
            using (FrmFKDokObceKwoty frmKwoty = new FrmFKDokObceKwoty(this.okres))
            {
                frmKwoty.OtworzFrmFKDokObceKwoty(this, upr, cntrl, biezacyR);
            }
        }

        private void btnSchematy_Click(object sender, EventArgs e)
        {
            cntrl.FK_DokObce_Schematy(this, biezacyR, false);
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            Close();
        }


    }
}
