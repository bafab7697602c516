using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Automaty
{
    /// <summary>
    /// Krótkie powiadomienia bez przerywania pracy (dymek w obszarze powiadomień), które znikają same.
    /// </summary>
    public static class InfraToastNotifier
    {
        static NotifyIcon ikona;

        public static void Informacja(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Info); }
        public static void Ostrzezenie(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Warning); }
        public static void Blad(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Error); }
        public static void Sukces(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Info); }

        static void Pokaz(string tresc, string tytul, ToolTipIcon rodzaj)
        {
            try
            {
                if (ikona == null)
                    ikona = new NotifyIcon { Icon = SystemIcons.Information, Text = "Infra" };
                ikona.Visible = true;
                ikona.ShowBalloonTip(4000, string.IsNullOrEmpty(tytul) ? "Infra" : tytul, string.IsNullOrEmpty(tresc) ? " " : tresc, rodzaj);
            }
            catch (Exception)
            {
                // bez obszaru powiadomień (np. brak pulpitu) powiadomienie przepada, jak dymek, którego nikt nie zobaczył
            }
        }
    }
}
