using System;

namespace Infra.Formy
{
    /// <summary>Własne sprawdzenie wartości kontrolki (zdarzenie _CustomValidation)</summary>
    public delegate void ValidateControl(object sender, CustomValidationEventArgs e);

    /// <summary>Wynik własnego sprawdzenia kontrolki: błąd krytyczny zatrzymuje zapis okna</summary>
    public class CustomValidationEventArgs : EventArgs
    {
        public bool CriticalError { get; set; }
        public string ErrorMessage { get; set; }
    }
}
