/*
 * Shows a short message as a balloon tooltip over the active window, or over the last visible open
 * form, and removes it after a fixed time without blocking the caller. Sukces and Informacja use
 * the same icon.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Infra.Automaty
{
    /// <summary>
    /// Krótkie powiadomienia bez przerywania pracy: dymek nad bieżącym oknem programu, który znika sam.
    /// </summary>
    public static class InfraToastNotifier
    {
        /// <summary>
        /// Display time in milliseconds; the cleanup timer waits 500 more.
        /// </summary>
        const int CzasPokazu = 4000;

        public static void Informacja(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Info); }
        public static void Ostrzezenie(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Warning); }
        public static void Blad(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Error); }
        public static void Sukces(string tresc, string tytul = "") { Pokaz(tresc, tytul, ToolTipIcon.Info); }

        static void Pokaz(string tresc, string tytul, ToolTipIcon rodzaj)
        {
            Form okno = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
            // When there is no window to show it over, the message is dropped.
            if (okno == null || okno.IsDisposed)
                return;
            ToolTip dymek = new ToolTip { ToolTipTitle = tytul ?? "", ToolTipIcon = rodzaj };
            // An empty message is replaced by a space so the balloon still has text.
            dymek.Show(string.IsNullOrEmpty(tresc) ? " " : tresc, okno, 16, 16, CzasPokazu);
            Timer zegar = new Timer { Interval = CzasPokazu + 500 };
            // On its first tick the timer disposes itself and the tooltip, so each message cleans
            // up after itself.
            zegar.Tick += (s, e) => { zegar.Dispose(); dymek.Dispose(); };
            zegar.Start();
        }
    }
}
