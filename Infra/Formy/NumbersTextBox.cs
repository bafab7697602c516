using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole liczby całkowitej: przyjmuje tylko cyfry; pole wymagane i własne sprawdzenie wartości
    /// (InfraFormExtender.Validate)
    /// </summary>
    public class NumbersTextBox : TextBox
    {
        /// <summary>Nazwa pola w komunikatach o błędzie</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Kolumna danych, którą pole pokazuje</summary>
        public string FieldReference { get; set; } = "";

        /// <summary>Czy pole musi być wypełnione</summary>
        public bool Required { get; set; }

        /// <summary>Własne sprawdzenie wartości pola</summary>
        public event ValidateControl _CustomValidation;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) e.Handled = true;
            base.OnKeyPress(e);
        }

        /// <summary>Sprawdza pole; zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            string przedrostek = _NazwaPola.Length > 0 ? _NazwaPola + ": " : "";
            if (Required && Enabled && Text.Trim().Length == 0) return przedrostek + "Proszę wypełnić poprawną wartością.";
            if (_CustomValidation == null) return null;
            CustomValidationEventArgs e = new CustomValidationEventArgs();
            _CustomValidation(this, e);
            return e.CriticalError ? przedrostek + e.ErrorMessage : null;
        }
    }
}
