/*
 * Shows the program's standard message boxes: errors, information, warnings and yes/no questions.
 * Every overload leads into one full-argument method for its kind, and all of those call Pokaz.
 * Pokaz passes an owner window only when one is given. Error variants append the exception message
 * after a blank line. The fixed-text helpers wrap common failure and confirmation messages.
 */
using System;
using System.Windows.Forms;

namespace Infra.Standardy
{
    /// <summary>
    /// Standardowe okna komunikatów programu
    /// </summary>
    public static class OknaDialogowe
    {
        /// <summary>
        /// A null title becomes an empty caption; the owner overload of MessageBox.Show is used
        /// only for a non-null window.
        /// </summary>
        static DialogResult Pokaz(IWin32Window okno, string tekst, string tytul, MessageBoxButtons przyciski, MessageBoxIcon ikona)
        {
            return okno == null
                ? MessageBox.Show(tekst, tytul ?? "", przyciski, ikona)
                : MessageBox.Show(okno, tekst, tytul ?? "", przyciski, ikona);
        }

        static string ZBledem(string tekst, Exception ex)
        {
            // Only ex.Message is shown, without the stack or inner exceptions. For example,
            // "Zapis" with "Timeout" gives "Zapis", an empty line, then "Timeout".
            return ex == null ? tekst : tekst + Environment.NewLine + Environment.NewLine + ex.Message;
        }

        public static void ErrorSzablon(string tekst) => ErrorSzablon(tekst, "Błąd", (IWin32Window)null, null);
        public static void ErrorSzablon(string tekst, string tytul) => ErrorSzablon(tekst, tytul, (IWin32Window)null, null);
        public static void ErrorSzablon(string tekst, Exception ex) => ErrorSzablon(tekst, "Błąd", (IWin32Window)null, ex);
        /// <summary>
        /// Uses the exception's own message as the text and its InnerException message below it;
        /// with no inner exception only the message appears. ex must not be null.
        /// </summary>
        public static void ErrorSzablon(IWin32Window okno, Exception ex) => ErrorSzablon(ex.Message, "Błąd", okno, ex.InnerException);
        public static void ErrorSzablon(string tekst, string tytul, Exception ex) => ErrorSzablon(tekst, tytul, (IWin32Window)null, ex);
        /// <summary>Błąd z podpowiedzią, co zrobić (wskazowka pod treścią)</summary>
        public static void ErrorSzablon(string tekst, string tytul, string wskazowka, Exception ex)
            => ErrorSzablon(string.IsNullOrEmpty(wskazowka) ? tekst : tekst + Environment.NewLine + Environment.NewLine + wskazowka, tytul, (IWin32Window)null, ex);
        public static void ErrorSzablon(string tekst, string tytul, IWin32Window okno) => ErrorSzablon(tekst, tytul, okno, null);
        /// <summary>
        /// Every ErrorSzablon overload ends here, always with the OK button and the Error icon.
        /// </summary>
        public static void ErrorSzablon(string tekst, string tytul, IWin32Window okno, Exception ex)
        {
            Pokaz(okno, ZBledem(tekst, ex), tytul, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The default title here is empty, unlike "Uwaga" for warnings and "Pytanie" for
        /// questions.
        /// </summary>
        public static void AsteriskSzablon(string tekst) => AsteriskSzablon(tekst, "", null);
        public static void AsteriskSzablon(string tekst, string tytul) => AsteriskSzablon(tekst, tytul, null);
        public static void AsteriskSzablon(string tekst, string tytul, IWin32Window okno)
        {
            Pokaz(okno, tekst, tytul, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public static void WarningSzablon(string tekst) => WarningSzablon(tekst, "Uwaga", null);
        public static void WarningSzablon(string tekst, string tytul) => WarningSzablon(tekst, tytul, null);
        public static void WarningSzablon(string tekst, string tytul, IWin32Window okno)
        {
            Pokaz(okno, tekst, tytul, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static DialogResult QuestionSzablon(string tekst) => QuestionSzablon(tekst, "Pytanie", null);
        public static DialogResult QuestionSzablon(string tekst, string tytul) => QuestionSzablon(tekst, tytul, null);
        /// <summary>
        /// The result is DialogResult.Yes or DialogResult.No, the only two buttons shown.
        /// </summary>
        public static DialogResult QuestionSzablon(string tekst, string tytul, IWin32Window okno)
        {
            return Pokaz(okno, tekst, tytul, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// Same as QuestionSzablon with its default title and no owner.
        /// </summary>
        public static DialogResult TakNie(string tekst) => QuestionSzablon(tekst, "Pytanie", null);

        /// <summary>
        /// Generic delete confirmation for the selected item; the three-argument overload lets the
        /// caller supply both title and text.
        /// </summary>
        public static DialogResult Usunac(IWin32Window okno)
        {
            return QuestionSzablon("Czy usunąć wskazaną pozycję?", "Usuwanie", okno);
        }

        public static DialogResult Usunac(IWin32Window okno, string tytul, string tekst)
        {
            return QuestionSzablon(tekst, tytul, okno);
        }

        /// <summary>
        /// Shown without an owner window.
        /// </summary>
        public static void BrakUprawnieniaDoFunkcji()
        {
            ErrorSzablon("Brak uprawnień do wykonania tej funkcji", "Brak uprawnień");
        }

        /// <summary>
        /// Fixed texts for failed operations, all titled "Błąd". The add and fetch variants make
        /// the exception argument explicit, though it may still be null.
        /// </summary>
        public static void DodawanieNiePowiodloSie(IWin32Window okno, Exception ex) => ErrorSzablon("Dodawanie nie powiodło się", "Błąd", okno, ex);
        public static void ModyfikacjaNiePowiodlaSie(IWin32Window okno, Exception ex = null) => ErrorSzablon("Modyfikacja nie powiodła się", "Błąd", okno, ex);
        public static void UsuniecieNiePowiodloSie(IWin32Window okno, Exception ex = null) => ErrorSzablon("Usunięcie nie powiodło się", "Błąd", okno, ex);
        public static void PobranieDanychNiePowiodloSie(IWin32Window okno, Exception ex) => ErrorSzablon("Pobranie danych nie powiodło się", "Błąd", okno, ex);
        public static void ErrorWLoad(Exception ex, IWin32Window okno = null) => ErrorSzablon("Błąd podczas otwierania okna", "Błąd", okno, ex);
    }
}
