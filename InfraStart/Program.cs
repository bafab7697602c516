/*
 * Runs the desktop program: it logs the user in and, only when the login's error is not negative,
 * initialises the parts' classes through Start, sets the starting period and runs the main window
 * built on Start.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace InfraStart
{
    static class Program
    {
        /// <summary>
        /// Start programu: logowanie, inicjalizacja klas części, okres obrachunkowy firmy i okno główne
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Windows Forms requires this call before the first window of the program is created,
            // so it stays ahead of the login.
            Application.SetCompatibleTextRenderingDefault(false);
            Uprawnienia upr = new Logowanie("Infra", true, null, null).Loguj();
            if (upr.error < 0) return;
            Start start = new Start(upr);
            start.InicjujKlasy();
            CntrlXOkresy.UstawOkresStartowy();
            Application.Run(new FrmGlowne(start));
        }
    }
}
