/*
 * Hosts three translation editors, one per tab page, each built only when its tab is first
 * selected and then kept in that page's Tag for reuse. The constructor checks the user's
 * permission and throws if it is missing, so the form is never shown without it. Load runs the
 * selection handler once by hand for the tab shown at start. When a hosted editor changes its
 * language, the choice is copied to the other open editors and kept in jezyk for editors created
 * later. When an editor's language list changes, the others reload their lists.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.NFK.Dzienniki;

using Infra.Bezpieczenstwo;
using Infra.XInfra;

using Infra.NFK.PlanKont;


namespace Infra.NFK.Dzienniki.TlumaczWydruku
{
    public partial class FrmTlumaczDzienniki : Form
    {
        /// <summary>
        /// The controller, permissions and period given to the constructor are passed on to every
        /// editor this form creates.
        /// </summary>
        private CntrlDzienniki cntrl;
        private Uprawnienia upr;
        private XOkresy okres;

        /// <summary>
        /// Holds the language last chosen in any editor; it stays empty until the first
        /// ZmianaJezyka event, and each new editor starts with this value.
        /// </summary>
        private string jezyk = string.Empty;

        public FrmTlumaczDzienniki(CntrlDzienniki cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();

            this.okres = okres;
            CntrlXOkresy.ExtendForm(this, okres, false);

            // The check runs before any field is stored, so a refused user gets
            // BrakUprawnienException and no form.
            if (!upr.CzyUprawniony("FK", "EW", "DZIENNIKTLUM"))
            {
                throw new BrakUprawnienException();
            }
            this.upr = upr;

            this.cntrl = cntrl;
        }

        private void FrmTlumaczDzienniki_Load(object sender, EventArgs e)
        {
            // Selecting does not fire for the tab that is already selected when the form opens, so
            // the handler is called here to build that tab's editor.
            tcZakladki_Selecting(tcZakladki, new TabControlCancelEventArgs(tcZakladki.SelectedTab, tcZakladki.SelectedIndex, false, TabControlAction.Selecting));
        }

        private void tcZakladki_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // A null Tag means this page has no editor yet; once built, the editor is reused, so
            // switching back to the tab keeps its state.
            if (e.TabPage.Tag == null)
            {
                Form frm = null;

                if (e.TabPage == tabTekstyRaportu)
                {
                    FrmTekstyRaportu t = new FrmTekstyRaportu(cntrl, upr, okres) { Jezyk = jezyk };
                    t.ZmianaJezyka += frmTeksty_ZmianaJezyka;
                    t.ZmianaListyJezykow += frmTeksty_ZmianaListyJezykow;
                    frm = t;
                }
                else if (e.TabPage == tabPlanKont)
                {
                    CntrlPlanKont ctrl = new CntrlPlanKont(upr, okres);
                    ctrl.UstawXTPKOpis();

                    DSPlanKont ds = new DSPlanKont();
                    ctrl.GetData(ds);

                    ctrl.GetDataJezyki(ds);

                    // The binding source points at the XTPKOpis table of the same dataset the
                    // controller just filled.
                    BindingSource source = new BindingSource();
                    source.DataSource = ds;
                    source.DataMember = ds.XTPKOpis.TableName;

                    FrmFKTpkJez frmPK = new FrmFKTpkJez(upr, ctrl, ds, source, Tryb.XTpkOpis, okres.okresO, okres) { DrukujWidoczny = false, TlumaczenieTekstowDostepne = false };
                    frmPK.ZmianaJezyka += frmTeksty_ZmianaJezyka;
                    frmPK.ZmianaListyJezykow += frmTeksty_ZmianaListyJezykow;

                    frmPK.Jezyk = jezyk;
                    frm = frmPK;
                }
                else if (e.TabPage == tabObiektyEw)
                {
                    CntrlFKObEw ctrl = new CntrlFKObEw(upr, okres);
                    DSFKObEw ds = new DSFKObEw();
                    ctrl.GetData(ds, string.Empty);

                    BindingSource source = new BindingSource();
                    source.DataSource = ds;
                    source.DataMember = ds.FKObEw.TableName;

                    FrmFkObEwJez frmOb = new FrmFkObEwJez(source, ds, ctrl, upr, okres)
                    {
                        DrukujWidoczny = false,
                        TlumaczenieTekstowDostepne = false
                    };
                    frmOb.ZmianaJezyka += frmTeksty_ZmianaJezyka;
                    frmOb.ZmianaListyJezykow += frmTeksty_ZmianaListyJezykow;

                    frmOb.Jezyk = jezyk;
                    frm = frmOb;
                }

                if (frm != null)
                {
                    // The Tag is set here because the language handlers below find the editors
                    // through it and cast it to each page's editor type.
                    e.TabPage.Tag = frm;

                    // A form must stop being top-level before it can be given a parent control;
                    // setting Parent on a top-level form throws.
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
            // The editor that raised the event is skipped, and the others refresh while passing in
            // their own current language so their selection is kept.
            if (tabTekstyRaportu.Tag != null && sender != tabTekstyRaportu.Tag)
            {
                FrmTekstyRaportu f = (FrmTekstyRaportu)tabTekstyRaportu.Tag;
                f.OdswiezJezyki(f.Jezyk);

            }

            if (tabPlanKont.Tag != null && sender != tabPlanKont.Tag)
            {
                FrmFKTpkJez f = (FrmFKTpkJez)tabPlanKont.Tag;
                f.OdswiezJezyki(f.Jezyk);

            }
            if (tabObiektyEw.Tag != null && sender != tabObiektyEw.Tag)
            {
                FrmFkObEwJez f = (FrmFkObEwJez)tabObiektyEw.Tag;
                f.OdswiezJezyki(f.Jezyk);

            }
        }

        private void frmTeksty_ZmianaJezyka(object sender, EventArgs e)
        {
            // The sender is cast to IFormaTlumaczenia, which throws if it does not implement that
            // interface; all three editor types raise this event.
            XInfra.Wspolne.IFormaTlumaczenia frm = (XInfra.Wspolne.IFormaTlumaczenia)sender;
            this.jezyk = frm.Jezyk;

            if (tabTekstyRaportu.Tag != null && sender != tabTekstyRaportu.Tag)
            {
                ((FrmTekstyRaportu)tabTekstyRaportu.Tag).Jezyk = this.jezyk;

            }

            if (tabPlanKont.Tag != null && sender != tabPlanKont.Tag)
            {
                ((FrmFKTpkJez)tabPlanKont.Tag).Jezyk = this.jezyk;

            }

            if (tabObiektyEw.Tag != null && sender != tabObiektyEw.Tag)
            {
                ((FrmFkObEwJez)tabObiektyEw.Tag).Jezyk = this.jezyk;
            }
        }

    }    
}
