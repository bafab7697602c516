/*
 * Shows the aging-of-settlements print templates for one accounting period inside a tabbed window.
 * The constructor checks the user's permission before keeping its arguments. On load, the form
 * fills its title with the period dates and calls the tab handler for the current tab. That
 * handler builds each tab's embedded form once and keeps it in the tab's Tag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using System.Linq;
using Infra.XInfra;
using Infra.Typy;

namespace Infra.NFK.ZarzadzanieRaportami
{
    public partial class FrmWiekowanieRozrachunkow: Form
    {        
        CntrlZarzadzanieRaportami cntrl;
        Uprawnienia upr;
        XOkresy okres;

        public FrmWiekowanieRozrachunkow(CntrlZarzadzanieRaportami cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            // The check runs after InitializeComponent, so a user without this permission gets an
            // exception from the constructor and no window.
            if (!upr.CzyUprawniony("FK", "ZARZADZRAPORTAMI", "ROZR"))
                throw new BrakUprawnienException();
            this.upr = upr;
            this.cntrl = cntrl;
        }

        private void FrmWiekowanieRozrachunkow_Load(object sender, EventArgs e)
        {
            // The extender and period controls are added only when the window stands alone.
            if(TopLevel) //czy okno wyświetlane jako SDI, czy MDI child
            {
                Infra.Formy.InfraFormExtender efext = new Infra.Formy.InfraFormExtender(this.components);
                Controls.Add(efext);
                CntrlXOkresy.ExtendForm(this, okres, false);
            }

            // The title holds {0} and {1}, filled here with the period's start and end dates.
            Text = string.Format(Text, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());
            // The handler is called directly so that the tab shown first also gets its content.
            tcZakladki_Selecting(tcZakladki, new TabControlCancelEventArgs(tcZakladki.SelectedTab, tcZakladki.SelectedIndex, false, TabControlAction.Selecting));
        }

        private void tcZakladki_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // A non-null Tag marks a tab whose form was already built, so switching back reuses
            // it.
            if (e.TabPage.Tag == null)
            {
                Form frm = null;
                if (e.TabPage == tabWzorceWydrukow)
                {                    
                    frm = new FrmWzorceWydrukowRozr(cntrl, upr, false, okres) { DostepneRodzajeRozr = cntrl.DajRodzajeRozrWiekowanieRozr().Select(r=>r.Kod).ToArray() };
                    e.TabPage.Tag = frm;
                }
                if (frm != null)
                {
                    // TopLevel must be false before setting Parent, because a top-level form
                    // cannot be placed inside another control.
                    frm.TopLevel = false;
                    frm.FormBorderStyle = FormBorderStyle.None;
                    frm.Parent = e.TabPage;
                    frm.Dock = DockStyle.Fill;
                    frm.Show();
                }
            }
        }        
    }
}
