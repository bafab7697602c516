/*
 * A window with three tabs, each hosting a translation sub-form that is built the first time its
 * tab is selected and then embedded inside the tab page. The tab page's Tag holds that sub-form
 * and marks the tab as built. The host keeps one shared language in jezyk. When any sub-form
 * reports a language change, the host stores it and pushes it to the other built sub-forms. When a
 * sub-form reports that the language list changed, the others reload their lists and keep their
 * current language.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.NFK.PlanKont.ObrotySalda;

namespace Infra.NFK.PlanKont.ObrotySalda.TlumaczWydruku
{
    public class FrmTlumaczObrotyISalda : Form
    {
        CntrlObrotySalda cntrl;
        Uprawnienia upr;
        XOkresy okres;
        /// <summary>
        /// Last language chosen in any tab. It is copied into each sub-form when that sub-form is
        /// created, so a tab opened later starts in the same language. It stays empty until the
        /// first change.
        /// </summary>
        string jezyk = string.Empty;

        /// <param name="cntrl"></param>
        /// <param name="upr"></param>
        /// <param name="okres"></param>
        public FrmTlumaczObrotyISalda(CntrlObrotySalda cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.InitializeComponent();
            this.okres = okres;
            // The form is extended with the period before the permission check runs, so a refused
            // user still gets a partly set-up form object that is then thrown away.
            CntrlXOkresy.ExtendForm(this, okres, false);
            // Without this permission the constructor throws, so callers must expect
            // BrakUprawnienException instead of a form; upr and cntrl are assigned only after the
            // check passes.
            if (!upr.CzyUprawniony("FK", "EW", "OBROTYSALDATLUM"))
            {
                throw new BrakUprawnienException();
            }
            this.upr = upr;
            this.cntrl = cntrl;
        }

        private void FrmTlumaczObrotyISalda_Load(object sender, EventArgs e)
        {
            // Selecting is raised only when the selection changes, so the tab shown at start would
            // stay empty without this manual call for the current tab.
            tcZakladki_Selecting(tcZakladki, new TabControlCancelEventArgs(tcZakladki.SelectedTab, tcZakladki.SelectedIndex, false, TabControlAction.Selecting));
        }

        private void tcZakladki_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // A non-null Tag means the tab is already built, so each tab gets its sub-form at most
            // once and switching back reuses it with its state. Cancel is never set, so every
            // switch is allowed.
            if (e.TabPage.Tag == null)
            {
                Form frm = null;
                if (e.TabPage == tabTekstyRaportu)
                {
                    FrmTekstyRaportu frmTlumTxt = new FrmTekstyRaportu(cntrl, upr, okres) { Jezyk = jezyk };

                    frmTlumTxt.ZmianaJezyka += new EventHandler(frmTeksty_ZmianaJezyka);
                    frmTlumTxt.ZmianaListyJezykow += new EventHandler(frmTeksty_ZmianaListyJezykow);
                    frm = frmTlumTxt;
                }
                else if (e.TabPage == tabPlanKont)
                {
                    // The plan-of-accounts sub-form gets its own controller and data set, filled
                    // with both account data and language rows, then bound through the XTPKOpis
                    // table.
                    CntrlPlanKont cntrlFKTpkJez = new CntrlPlanKont(upr, okres);
                    cntrlFKTpkJez.UstawXTPKOpis();
                    DSPlanKont dsFKTpkJez = new DSPlanKont();
                    cntrlFKTpkJez.GetData(dsFKTpkJez);
                    cntrlFKTpkJez.GetDataJezyki(dsFKTpkJez);
                    BindingSource bsFKTpkJez = new BindingSource();
                    bsFKTpkJez.DataSource = dsFKTpkJez;
                    bsFKTpkJez.DataMember = dsFKTpkJez.XTPKOpis.TableName;
                    FrmFKTpkJez frmTlumPK = new FrmFKTpkJez(upr, cntrlFKTpkJez, dsFKTpkJez, bsFKTpkJez, Tryb.XTpkOpis, okres.okresO, okres)
                    {
                        DrukujWidoczny = false,
                        TlumaczenieTekstowDostepne = false
                    };
                    frmTlumPK.ZmianaJezyka += new EventHandler(frmTeksty_ZmianaJezyka);
                    frmTlumPK.ZmianaListyJezykow += new EventHandler(frmTeksty_ZmianaListyJezykow);
                    frmTlumPK.Jezyk = jezyk;
                    frm = frmTlumPK;
                }
                else if (e.TabPage == tabObiektyEw)
                {
                    CntrlFKObEw cntrlFKObEw = new CntrlFKObEw(upr, okres);
                    DSFKObEw dsFKObEw = new DSFKObEw();
                    cntrlFKObEw.GetData(dsFKObEw, "");
                    FrmFkObEwJez frmTlumOb = new FrmFkObEwJez(new BindingSource() { DataSource = dsFKObEw, DataMember = dsFKObEw.FKObEw.TableName }, dsFKObEw, cntrlFKObEw, upr, okres);
                    frmTlumOb.DrukujWidoczny = false;
                    frmTlumOb.TlumaczenieTekstowDostepne = false;
                    frmTlumOb.ZmianaJezyka += new EventHandler(frmTeksty_ZmianaJezyka);
                    frmTlumOb.ZmianaListyJezykow += new EventHandler(frmTeksty_ZmianaListyJezykow);
                    frmTlumOb.Jezyk = jezyk;
                    frm = frmTlumOb;
                }
                if (frm != null)
                {
                    e.TabPage.Tag = frm;
                    // TopLevel must be turned off before Parent is set, because WinForms refuses
                    // to add a top-level form to another control.
                    frm.TopLevel = false;
                    frm.FormBorderStyle = FormBorderStyle.None;
                    frm.Parent = e.TabPage;
                    frm.Dock = DockStyle.Fill;
                    frm.Show();
                }
            }
        }

        private void frmTeksty_ZmianaListyJezykow(object sender, EventArgs e)
        {
            // The sender is skipped because it already holds the new list. Each cast relies on the
            // Tag holding the form type this class created for that tab.
            if (tabTekstyRaportu.Tag != null && sender != tabTekstyRaportu.Tag)
            {
                FrmTekstyRaportu frmZakladkaTlumTxt = (FrmTekstyRaportu)tabTekstyRaportu.Tag;
                frmZakladkaTlumTxt.OdswiezJezyki(frmZakladkaTlumTxt.Jezyk);
            }
            if (tabPlanKont.Tag != null && sender != tabPlanKont.Tag)
            {
                FrmFKTpkJez frmZakladkaTlumPK = (FrmFKTpkJez)tabPlanKont.Tag;
                frmZakladkaTlumPK.OdswiezJezyki(frmZakladkaTlumPK.Jezyk);
            }
            if (tabObiektyEw.Tag != null && sender != tabObiektyEw.Tag)
            {
                FrmFkObEwJez frmZakladkaTlumOb = (FrmFkObEwJez)tabObiektyEw.Tag;
                frmZakladkaTlumOb.OdswiezJezyki(frmZakladkaTlumOb.Jezyk);
            }
        }

        private void frmTeksty_ZmianaJezyka(object sender, EventArgs e)
        {
            // The sender must implement IFormaTlumaczenia or the cast throws. For example, if the
            // language is changed on the plan-of-accounts tab, jezyk is updated and the
            // report-texts tab receives it if built. An unopened objects tab picks it up from
            // jezyk when it is created.
            IFormaTlumaczenia f = (IFormaTlumaczenia)sender;
            jezyk = f.Jezyk;
            if (tabTekstyRaportu.Tag != null && sender != tabTekstyRaportu.Tag)
            {
                FrmTekstyRaportu frmZakladkaTlumTxt = (FrmTekstyRaportu)tabTekstyRaportu.Tag;
                frmZakladkaTlumTxt.Jezyk = jezyk;
            }
            if (tabPlanKont.Tag != null && sender != tabPlanKont.Tag)
            {
                FrmFKTpkJez frmZakladkaTlumPK = (FrmFKTpkJez)tabPlanKont.Tag;
                frmZakladkaTlumPK.Jezyk = jezyk;
            }
            if (tabObiektyEw.Tag != null && sender != tabObiektyEw.Tag)
            {
                FrmFkObEwJez frmZakladkaTlumOb = (FrmFkObEwJez)tabObiektyEw.Tag;
                frmZakladkaTlumOb.Jezyk = jezyk;
            }
        }

        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tcZakladki = new System.Windows.Forms.TabControl();
            this.tabTekstyRaportu = new System.Windows.Forms.TabPage();
            this.tabPlanKont = new System.Windows.Forms.TabPage();
            this.tabObiektyEw = new System.Windows.Forms.TabPage();
            this.infraFormExtender = new Infra.Formy.InfraFormExtender(this.components);
            this.tcZakladki.SuspendLayout();
            this.SuspendLayout();
            // 
            // tcZakladki
            // 
            this.tcZakladki.Controls.Add(this.tabTekstyRaportu);
            this.tcZakladki.Controls.Add(this.tabPlanKont);
            this.tcZakladki.Controls.Add(this.tabObiektyEw);
            this.tcZakladki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcZakladki.Location = new System.Drawing.Point(0, 4);
            this.tcZakladki.Name = "tcZakladki";
            this.tcZakladki.SelectedIndex = 0;
            this.tcZakladki.Size = new System.Drawing.Size(867, 534);
            this.tcZakladki.TabIndex = 0;
            this.tcZakladki.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tcZakladki_Selecting);
            // 
            // tabTekstyRaportu
            // 
            this.tabTekstyRaportu.Location = new System.Drawing.Point(4, 22);
            this.tabTekstyRaportu.Name = "tabTekstyRaportu";
            this.tabTekstyRaportu.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabTekstyRaportu.Size = new System.Drawing.Size(859, 508);
            this.tabTekstyRaportu.TabIndex = 0;
            this.tabTekstyRaportu.Text = "Tłumacz - teksty raportu";
            this.tabTekstyRaportu.UseVisualStyleBackColor = true;
            // 
            // tabPlanKont
            // 
            this.tabPlanKont.Location = new System.Drawing.Point(4, 22);
            this.tabPlanKont.Name = "tabPlanKont";
            this.tabPlanKont.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabPlanKont.Size = new System.Drawing.Size(859, 508);
            this.tabPlanKont.TabIndex = 1;
            this.tabPlanKont.Text = "Tłumacz - plan kont";
            this.tabPlanKont.UseVisualStyleBackColor = true;
            // 
            // tabObiektyEw
            // 
            this.tabObiektyEw.Location = new System.Drawing.Point(4, 22);
            this.tabObiektyEw.Name = "tabObiektyEw";
            this.tabObiektyEw.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tabObiektyEw.Size = new System.Drawing.Size(859, 508);
            this.tabObiektyEw.TabIndex = 2;
            this.tabObiektyEw.Text = "Tłumacz - obiekty ewidencyjne";
            this.tabObiektyEw.UseVisualStyleBackColor = true;
            // 
            // infraFormExtender
            // 
            this.infraFormExtender.Location = new System.Drawing.Point(100, 100);
            this.infraFormExtender.Name = "infraFormExtender";
            this.infraFormExtender.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender.SupressKeyEvents = false;
            this.infraFormExtender.TabIndex = 0;
            this.infraFormExtender.TabStop = false;
            // 
            // FrmTlumaczObrotyISalda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(867, 538);
            this.Controls.Add(this.infraFormExtender);
            this.Controls.Add(this.tcZakladki);
            this.Name = "FrmTlumaczObrotyISalda";
            this.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "FK Tłumacz - obroty i salda konta";
            this.Load += new System.EventHandler(this.FrmTlumaczObrotyISalda_Load);
            this.tcZakladki.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Owns infraFormExtender, and Dispose releases it through this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TabControl tcZakladki;
        private TabPage tabTekstyRaportu;
        private TabPage tabPlanKont;
        private TabPage tabObiektyEw;
        private InfraFormExtender infraFormExtender;
    }
}
