/*
 * Provides two CRM integration entry points that check the "CRM / ZAMOWIENIA / WIDOK" permission
 * through the permissions object given at construction. When the check passes, each opens a modal
 * form; when it fails, each shows the standard no-permission dialog.
 */
using System;
using System.Drawing.Drawing2D;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using System.Windows.Forms;
using CRM.Integracje.Quavalin;
using Infra;
using Microsoft.Win32;

namespace CRM
{
    [InfraExecutable("Infra", "CRM")]
    [DbVersion(2, 71)]
    class CntrlIntegracje
    {
        
        private Uprawnienia upr;

        public CRMZamow crmZamow;
        public string SySlowF5;
        public string SyKthF5;
        /// <summary>
        /// The order date range defaults to the widest span DateTime allows.
        /// </summary>
        public DateTime dataZamowOD = DateTime.MinValue;
        public DateTime dataZamowDO = DateTime.MaxValue;
        public bool tylkoOtwarte = true;

        private XOkresy okres;

        public CntrlIntegracje(Uprawnienia pUpr, XOkresy okres)
        {
            this.upr = pUpr;
            this.okres = okres;
        }

        /// <summary>
        /// Builds a new instance on every call; nothing is cached.
        /// </summary>
        public static CntrlIntegracje DajUchwyt(Uprawnienia pUpr, XOkresy okres)
        {
            return new CntrlIntegracje(pUpr, okres);
        }

        [InfraExecutable("Infra", "CRM: Integracja")]
        [InfraPerm("CRM", "ZAMOWIENIA", "WIDOK")]
        public void PokazSlownik()
        {
            // Repeats the permission named in the attribute at run time, and the form opens only
            // when it passes.
            if (this.upr.CzyUprawniony("CRM", "ZAMOWIENIA", "WIDOK"))
            {
                // The using block disposes the form once ShowDialog returns, so each call creates
                // a fresh form.
                using (FrmQuavalinTest frmInterdek = new FrmQuavalinTest())
                {
                    frmInterdek.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }
        [InfraExecutable("Infra", "CRM: Integracja - Exel")]
        [InfraPerm("CRM", "ZAMOWIENIA", "WIDOK")]
        public void PokazSlownikExel()
        {
            // Needs the same permission as PokazSlownik, so a user allowed one is allowed both.
            if (this.upr.CzyUprawniony("CRM", "ZAMOWIENIA", "WIDOK"))
            {
                using (ExportExel frmInterdek = new ExportExel())
                {
                    frmInterdek.ShowDialog();
                }
            }
            else
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
            }
        }

    }
}
