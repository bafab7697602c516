using System;

namespace Infra.NFK
{
    /// <summary>
    /// Wynik okna podręcznego (popup) wartości parametru raportu: czy operator zrezygnował, ewentualny błąd
    /// (w przestrzeni Infra.NFK, żeby w oknach raportów nie mylił się z System.Windows.Forms.PopupEventArgs).
    /// </summary>
    public class PopupEventArgs : EventArgs
    {
        public PopupEventArgs(bool czyAnulowano, Exception blad)
        {
            CzyAnulowano = czyAnulowano;
            Blad = blad;
        }

        public bool CzyAnulowano { get; private set; }

        public Exception Blad { get; private set; }
    }
}
