/*
 * Hosts a tabbed window of register screens, with each tab filled by a borderless child form
 * docked into its page. The constructor fills the shared DSRejestry dataset through the
 * controller, then builds the first tab's form. The other tabs' forms are created the first time
 * their tab is selected. Every tab form receives the same controller, dataset, permissions and
 * period, so they all work on one set of data. Menu items open separate dictionary windows through
 * new controllers, and leaving a tab clears filters on the tab forms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK.Rejestry
{
    public class FrmRejestry : Form
    {
        /// <summary>
        /// Permissions and period, passed unchanged to every tab form and to every dictionary
        /// controller the menu creates.
        /// </summary>
        private Uprawnienia upr;
        private CntrlRejestry cntrl;
        private FrmFKRejestryWyk f1;
        /// <summary>
        /// f2 to f5 stay null until their tab is first selected, so any code that uses them must
        /// allow for null.
        /// </summary>
        private FrmFKRejestryNum f2;
        private FrmFKRejestryDok f3;
        private FrmFKRejestryObi f4;
        private FrmFKRejestryJez f5;
        private XInfra.XOkresy okres;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem rejestryToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rejestryToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem obiektyEwidencyjneFKToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem obiektyEwidencyjneFKToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem słownikiDokumentyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rodzajeRejestrówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rodzajeDokumentówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem źródłoDanychToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem słownikiVATToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem funkcjeKwalifikacjiVATToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametryVATToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem numeracjaDowodówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem formatyNumerówDowodówToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem parametryNumeracjiToolStripMenuItem;
        /// <summary>
        /// Created in InitializeComponent and filled by GetDataWyk in the constructor; it is the
        /// one dataset instance shared by all five tab forms.
        /// </summary>
        private DSRejestry ds;

        public FrmRejestry(Uprawnienia upr, CntrlRejestry cntrl, bool trybHelp, XInfra.XOkresy okres)
        {
            // Must run first: it creates ds and infraFormExtender1, which GetDataWyk and the later
            // calls use.
            InitializeComponent();
            this.okres = okres;
            this.cntrl = cntrl;
            this.upr = upr;
            // Fills ds before any tab form is built, so f1 sees loaded data as soon as it is
            // shown.
            cntrl.GetDataWyk(ds);
            // The tab forms are embedded as child controls. TopLevel must be false before Parent
            // is set, because WinForms rejects a top-level form as a child control. f1 alone
            // receives this, which is the reference used by the owner-based members such as
            // SupressKeyEvents.
            f1 = new FrmFKRejestryWyk(upr, cntrl, ds, this, okres);
            f1.TopLevel = false;
            f1.FormBorderStyle = FormBorderStyle.None;
            f1.Parent = this.tabPage1;
            f1.Dock = System.Windows.Forms.DockStyle.Fill;
            f1.Show();
            // In help mode, f1 gets ShowOK and the title gains the " - szukanie" suffix; the other
            // tabs are not changed.
            if (trybHelp)
            {
                f1.ShowOK();
                Text = Text + " - szukanie";
            }
            XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
        }

        private void FrmRejestry_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void obiektyEwidencyjneFKToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Each click builds a new controller that is not kept, and opens its dictionary with
            // PokazSlownik(false, null); repeated clicks create separate instances.
            CntrlFKObEw cntrl01 = new CntrlFKObEw(upr, okres);
            cntrl01.PokazSlownik(false, null);

        }

        private void rodzajeRejestrówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKRejestryRodzaje cntrl01 = new CntrlFKRejestryRodzaje(upr, okres);
            cntrl01.PokazSlownik(false, null);
        }

        private void rodzajeDokumentówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKDokumenty cntrl01 = new CntrlFKDokumenty(upr, okres);
            cntrl01.PokazSlownik(false, null);
        }

        private void źródłoDanychToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKZrodloDanych cntrl01 = new CntrlFKZrodloDanych(upr, okres);
            cntrl01.PokazSlownik(false, null);
        }

        private void funkcjeKwalifikacjiVATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKFunKwVat cntrl01 = new CntrlFKFunKwVat(upr, okres);
            cntrl01.PokazSlownik(false, null);
        }

        private void parametryVATToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The same CntrlFKParGlob type also backs the numbering-parameters item; only the
            // string key differs ("500VAT" here, "700NDow" there).
            CntrlFKParGlob cntrl01 = new CntrlFKParGlob(upr, "500VAT", okres);
            cntrl01.PokazSlownik(false, null);
        }

        private void formatyNumerówDowodówToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKFormatyNumDok cntrl01 = new CntrlFKFormatyNumDok(upr, okres);
            // This PokazSlownik overload takes a leading key; "DOW" is the same value passed to
            // FrmFKRejestryNum on tab 2.
            cntrl01.PokazSlownik("DOW", false, null);
        }

        private void parametryNumeracjiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CntrlFKParGlob cntrl01 = new CntrlFKParGlob(upr, "700NDow", okres);
            cntrl01.PokazSlownik(false, null);
        }

        /// <summary>
        /// Runs before a page is shown and matches on the page's Name string, so renaming a tab
        /// page in the designer silently stops its form from loading. tabPage1 reaches the default
        /// branch because f1 already exists from the constructor. The null checks build each form
        /// once, and later selections reuse it.
        /// </summary>
        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            switch (e.TabPage.Name)
            {
                case "tabPage2":
                    if (f2 == null)
                    {
                        f2 = new FrmFKRejestryNum(upr, cntrl, ds, "DOW", okres);
                        f2.TopLevel = false;
                        f2.FormBorderStyle = FormBorderStyle.None;
                        f2.Parent = this.tabPage2;
                        f2.Dock = System.Windows.Forms.DockStyle.Fill;
                        f2.Show();
                    }
                    break;
                case "tabPage3":
                    if (f3 == null)
                    {
                        f3 = new FrmFKRejestryDok(upr, cntrl, ds, okres);
                        f3.TopLevel = false;
                        f3.FormBorderStyle = FormBorderStyle.None;
                        f3.Parent = this.tabPage3;
                        f3.Dock = System.Windows.Forms.DockStyle.Fill;
                        f3.Show();
                    }
                    break;
                case "tabPage4":
                    if (f4 == null)
                    {
                        f4 = new FrmFKRejestryObi(upr, cntrl, ds, okres);
                        f4.TopLevel = false;
                        f4.FormBorderStyle = FormBorderStyle.None;
                        f4.Parent = this.tabPage4;
                        f4.Dock = System.Windows.Forms.DockStyle.Fill;
                        f4.Show();
                    }
                    break;
                case "tabPage5":
                    if (f5 == null)
                    {
                        f5 = new FrmFKRejestryJez(upr, cntrl, ds, okres);
                        f5.TopLevel = false;
                        f5.FormBorderStyle = FormBorderStyle.None;
                        f5.Parent = this.tabPage5;
                        f5.Dock = System.Windows.Forms.DockStyle.Fill;
                        f5.Show();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Runs on leaving any tab, and clears filters on f1, f2 and f3 whichever tab is being
        /// left; f4 and f5 are not touched.
        /// </summary>
        private void tabControl1_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            try { f1.UncheckFilter(); }
            catch { }
            // f2 is null until tab 2 has been opened; the catch absorbs the resulting exception so
            // the f3 step still runs.
            try { f2.UncheckFilter(); }
            catch { }
            try
            {
                if (f3 != null)
                {
                    f3.UncheckFilter();
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets the flag that the designer initialises to false; nothing in this class resets it,
        /// so the caller decides when to set it back.
        /// </summary>
        internal void SupressKeyEvents(bool value)
        {
            infraFormExtender1.SupressKeyEvents = value;
        }

        /// <summary>
        /// components holds infraFormExtender1, which was constructed with it. The tab forms are
        /// child controls of the tab pages, so they are disposed with the control tree.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ds BeginInit/EndInit pair and the SuspendLayout/ResumeLayout calls bracket the
        /// setup. Click handlers are attached only to leaf menu items, and the checked "Rejestry"
        /// item has none. The tab Selecting and Deselecting handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.infraFormExtender1 = new Infra.Formy.InfraFormExtender(this.components);
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.rejestryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rejestryToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.obiektyEwidencyjneFKToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.obiektyEwidencyjneFKToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.słownikiDokumentyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rodzajeRejestrówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rodzajeDokumentówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.źródłoDanychToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.słownikiVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.funkcjeKwalifikacjiVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryVATToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.numeracjaDowodówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatyNumerówDowodówToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.parametryNumeracjiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ds = new DSRejestry();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.infraFormExtender1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(850, 564);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(850, 588);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.menuStrip1);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Controls.Add(this.tabPage5);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(850, 564);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            this.tabControl1.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Deselecting);
            // 
            // tabPage1
            // 
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(842, 538);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Rejestry - wykaz";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Margin = new System.Windows.Forms.Padding(0);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Size = new System.Drawing.Size(842, 538);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Numeracja dowodów";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(842, 538);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Powiązania Rejestry - dokumenty";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(842, 538);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Powiązania Rejestry - obiekty ewidencyjne";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // tabPage5
            // 
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.Size = new System.Drawing.Size(842, 538);
            this.tabPage5.TabIndex = 4;
            this.tabPage5.Text = "Wersja językowa";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // infraFormExtender1
            // 
            this.infraFormExtender1.Location = new System.Drawing.Point(328, 250);
            this.infraFormExtender1.Name = "infraFormExtender1";
            this.infraFormExtender1.Size = new System.Drawing.Size(446, 16);
            this.infraFormExtender1.SupressKeyEvents = false;
            this.infraFormExtender1.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rejestryToolStripMenuItem,
            this.obiektyEwidencyjneFKToolStripMenuItem,
            this.słownikiDokumentyToolStripMenuItem,
            this.słownikiVATToolStripMenuItem,
            this.numeracjaDowodówToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(850, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // rejestryToolStripMenuItem
            // 
            this.rejestryToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rejestryToolStripMenuItem1});
            this.rejestryToolStripMenuItem.Name = "rejestryToolStripMenuItem";
            this.rejestryToolStripMenuItem.Size = new System.Drawing.Size(60, 20);
            this.rejestryToolStripMenuItem.Text = "Rejestry";
            // 
            // rejestryToolStripMenuItem1
            // 
            this.rejestryToolStripMenuItem1.Checked = true;
            this.rejestryToolStripMenuItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rejestryToolStripMenuItem1.Name = "rejestryToolStripMenuItem1";
            this.rejestryToolStripMenuItem1.Size = new System.Drawing.Size(126, 22);
            this.rejestryToolStripMenuItem1.Text = "Rejestry";
            // 
            // obiektyEwidencyjneFKToolStripMenuItem
            // 
            this.obiektyEwidencyjneFKToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.obiektyEwidencyjneFKToolStripMenuItem1});
            this.obiektyEwidencyjneFKToolStripMenuItem.Name = "obiektyEwidencyjneFKToolStripMenuItem";
            this.obiektyEwidencyjneFKToolStripMenuItem.Size = new System.Drawing.Size(134, 20);
            this.obiektyEwidencyjneFKToolStripMenuItem.Text = "Obiekty ewidencyjne FK";
            // 
            // obiektyEwidencyjneFKToolStripMenuItem1
            // 
            this.obiektyEwidencyjneFKToolStripMenuItem1.Name = "obiektyEwidencyjneFKToolStripMenuItem1";
            this.obiektyEwidencyjneFKToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
            this.obiektyEwidencyjneFKToolStripMenuItem1.Text = "Obiekty ewidencyjne FK";
            this.obiektyEwidencyjneFKToolStripMenuItem1.Click += new System.EventHandler(this.obiektyEwidencyjneFKToolStripMenuItem1_Click);
            // 
            // słownikiDokumentyToolStripMenuItem
            // 
            this.słownikiDokumentyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rodzajeRejestrówToolStripMenuItem,
            this.rodzajeDokumentówToolStripMenuItem,
            this.źródłoDanychToolStripMenuItem});
            this.słownikiDokumentyToolStripMenuItem.Name = "słownikiDokumentyToolStripMenuItem";
            this.słownikiDokumentyToolStripMenuItem.Size = new System.Drawing.Size(113, 20);
            this.słownikiDokumentyToolStripMenuItem.Text = "Słowniki dokumenty";
            // 
            // rodzajeRejestrówToolStripMenuItem
            // 
            this.rodzajeRejestrówToolStripMenuItem.Name = "rodzajeRejestrówToolStripMenuItem";
            this.rodzajeRejestrówToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.rodzajeRejestrówToolStripMenuItem.Text = "Rodzaje rejestrów";
            this.rodzajeRejestrówToolStripMenuItem.Click += new System.EventHandler(this.rodzajeRejestrówToolStripMenuItem_Click);
            // 
            // rodzajeDokumentówToolStripMenuItem
            // 
            this.rodzajeDokumentówToolStripMenuItem.Name = "rodzajeDokumentówToolStripMenuItem";
            this.rodzajeDokumentówToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.rodzajeDokumentówToolStripMenuItem.Text = "Rodzaje dokumentów";
            this.rodzajeDokumentówToolStripMenuItem.Click += new System.EventHandler(this.rodzajeDokumentówToolStripMenuItem_Click);
            // 
            // źródłoDanychToolStripMenuItem
            // 
            this.źródłoDanychToolStripMenuItem.Name = "źródłoDanychToolStripMenuItem";
            this.źródłoDanychToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.źródłoDanychToolStripMenuItem.Text = "Źródło danych";
            this.źródłoDanychToolStripMenuItem.Click += new System.EventHandler(this.źródłoDanychToolStripMenuItem_Click);
            // 
            // słownikiVATToolStripMenuItem
            // 
            this.słownikiVATToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.funkcjeKwalifikacjiVATToolStripMenuItem,
            this.parametryVATToolStripMenuItem});
            this.słownikiVATToolStripMenuItem.Name = "słownikiVATToolStripMenuItem";
            this.słownikiVATToolStripMenuItem.Size = new System.Drawing.Size(79, 20);
            this.słownikiVATToolStripMenuItem.Text = "Słowniki VAT";
            // 
            // funkcjeKwalifikacjiVATToolStripMenuItem
            // 
            this.funkcjeKwalifikacjiVATToolStripMenuItem.Name = "funkcjeKwalifikacjiVATToolStripMenuItem";
            this.funkcjeKwalifikacjiVATToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.funkcjeKwalifikacjiVATToolStripMenuItem.Text = "Funkcje kwalifikacji VAT";
            this.funkcjeKwalifikacjiVATToolStripMenuItem.Click += new System.EventHandler(this.funkcjeKwalifikacjiVATToolStripMenuItem_Click);
            // 
            // parametryVATToolStripMenuItem
            // 
            this.parametryVATToolStripMenuItem.Name = "parametryVATToolStripMenuItem";
            this.parametryVATToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.parametryVATToolStripMenuItem.Text = "Parametry VAT";
            this.parametryVATToolStripMenuItem.Click += new System.EventHandler(this.parametryVATToolStripMenuItem_Click);
            // 
            // numeracjaDowodówToolStripMenuItem
            // 
            this.numeracjaDowodówToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.formatyNumerówDowodówToolStripMenuItem,
            this.parametryNumeracjiToolStripMenuItem});
            this.numeracjaDowodówToolStripMenuItem.Name = "numeracjaDowodówToolStripMenuItem";
            this.numeracjaDowodówToolStripMenuItem.Size = new System.Drawing.Size(119, 20);
            this.numeracjaDowodówToolStripMenuItem.Text = "Numeracja dowodów";
            // 
            // formatyNumerówDowodówToolStripMenuItem
            // 
            this.formatyNumerówDowodówToolStripMenuItem.Name = "formatyNumerówDowodówToolStripMenuItem";
            this.formatyNumerówDowodówToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.formatyNumerówDowodówToolStripMenuItem.Text = "Formaty numerów dowodów";
            this.formatyNumerówDowodówToolStripMenuItem.Click += new System.EventHandler(this.formatyNumerówDowodówToolStripMenuItem_Click);
            // 
            // parametryNumeracjiToolStripMenuItem
            // 
            this.parametryNumeracjiToolStripMenuItem.Name = "parametryNumeracjiToolStripMenuItem";
            this.parametryNumeracjiToolStripMenuItem.Size = new System.Drawing.Size(221, 22);
            this.parametryNumeracjiToolStripMenuItem.Text = "Parametry numeracji";
            this.parametryNumeracjiToolStripMenuItem.Click += new System.EventHandler(this.parametryNumeracjiToolStripMenuItem_Click);
            // 
            // ds
            // 
            this.ds.DataSetName = "DSRejestry";
            this.ds.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // FrmRejestry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(850, 588);
            this.Controls.Add(this.toolStripContainer1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FrmRejestry";
            this.Text = "FR - Rejestry";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmRejestry_FormClosing);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ds)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
