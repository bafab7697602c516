using System;
using System.Windows.Forms;
using Infra.Formy.RaportPostepuBGW;
using Infra.Standardy;

namespace Infra.Formy
{
    /// <summary>Wynik pracy wykonanej pod oknem postępu</summary>
    public class WynikDzialania
    {
        /// <summary>Praca skończona bez wyjątku i bez anulowania</summary>
        public bool CzySukces { get; set; }
        /// <summary>Praca anulowana przyciskiem Anuluj</summary>
        public bool CzyAnulowano { get; set; }
        /// <summary>Wyjątek, który przerwał pracę</summary>
        public Exception Blad { get; set; }
        /// <summary>Wynik zwrócony przez pracę</summary>
        public object Wynik { get; set; }
    }

    /// <summary>Wykonywanie pracy okna pod oknem postępu (RaportPostepuDialog) i pokazywanie jej błędów</summary>
    public static class OknoPostepuRozszerzenia
    {
        /// <summary>
        /// Wykonuje pracę pod oknem postępu: pasekKrokow - pasek liczy kroki (inaczej przesuwa się bez końca),
        /// moznaAnulowac - przycisk Anuluj, tytul/informacjaPoczatkowa/informacjaFormat ({0} wiadomość, {1} kroki
        /// wykonane, {2} wszystkie), pokazBlad - wyjątek pracy pokazany oknem błędu
        /// </summary>
        public static WynikDzialania WykonajZOknemPostepu(this Form okno, PracaZRaportem praca, bool pasekKrokow, bool moznaAnulowac,
            string tytul, string informacjaPoczatkowa, string informacjaFormat, bool pokazBlad)
        {
            using (RaportPostepuDialog dialog = new RaportPostepuDialog())
            {
                dialog.Text = tytul;
                dialog.InformacjaPoczatkowa = informacjaPoczatkowa;
                dialog.InformacjaFormat = informacjaFormat;
                dialog.StylPaskaPostepu = pasekKrokow ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
                dialog.MoznaAnulowac = moznaAnulowac;
                dialog.Logika = praca;
                DialogResult dr = dialog.ShowDialog(okno);
                WynikDzialania wynik = new WynikDzialania
                {
                    CzySukces = dr == DialogResult.OK,
                    CzyAnulowano = dr == DialogResult.Cancel,
                    Blad = dialog.Blad,
                    Wynik = dialog.Wynik
                };
                if (pokazBlad && wynik.Blad != null)
                    OknaDialogowe.ErrorSzablon(okno, wynik.Blad);
                return wynik;
            }
        }

        /// <summary>Wykonuje pracę bez wyniku pod oknem postępu (jak wyżej)</summary>
        public static WynikDzialania WykonajZOknemPostepu(this Form okno, Action praca, bool pasekKrokow, bool moznaAnulowac,
            string tytul, string informacjaPoczatkowa, string informacjaFormat, bool pokazBlad)
        {
            return okno.WykonajZOknemPostepu(r => { praca(); return null; }, pasekKrokow, moznaAnulowac, tytul, informacjaPoczatkowa, informacjaFormat, pokazBlad);
        }

        /// <summary>Po sukcesie wykonuje przySukcesie; anulowanie i błąd pokazuje komunikatem</summary>
        public static void PokazWynikDzialania(this Form okno, WynikDzialania wynik, Action przySukcesie, string komunikatAnulowania, string komunikatBledu)
        {
            if (wynik.CzySukces)
                przySukcesie?.Invoke();
            else if (wynik.CzyAnulowano)
                OknaDialogowe.WarningSzablon(komunikatAnulowania, "Uwaga", okno);
            else
                OknaDialogowe.ErrorSzablon(komunikatBledu, "Błąd", okno, wynik.Blad);
        }

        /// <summary>Wykonuje akcję; jej wyjątek pokazuje oknem błędu</summary>
        public static void WykonajZErrorSzablon(this Form okno, Action akcja)
        {
            try
            {
                akcja();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon(okno, ex);
            }
        }
    }
}
