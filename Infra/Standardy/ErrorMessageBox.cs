using System;
using System.Windows.Forms;

namespace Infra.Standardy
{
    /// <summary>Komunikat błędu z jego źródłem (klasą lub tabelą, w której wystąpił) i treścią wyjątku</summary>
    public static class ErrorMessageBox
    {
        public static void Show(string zrodlo, string tytul, string tekst, Exception ex, IWin32Window okno)
        {
            OknaDialogowe.ErrorSzablon(string.IsNullOrEmpty(zrodlo) ? tekst : zrodlo + ": " + tekst, tytul, okno, ex);
        }
    }
}
