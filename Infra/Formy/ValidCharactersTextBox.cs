using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Pole tekstowe przyjmujące tylko znaki z ValidText (np. cyfry i przecinek kwoty); pole wymagane
    /// (Required) i własne sprawdzenie wartości (InfraFormExtender.Validate)
    /// </summary>
    public class ValidCharactersTextBox : TextBox, IPoleSprawdzane
    {
        Color tloBezBledu;
        bool bladPokazany;

        /// <summary>Dozwolone znaki; pusty: wszystkie</summary>
        public string ValidText { get; set; } = "";

        /// <summary>Czy pole musi być wypełnione</summary>
        public bool Required { get; set; }

        /// <summary>Nazwa pola danych, które pole pokazuje</summary>
        public string FieldReference { get; set; } = "";

        /// <summary>Nazwa pola w komunikatach o błędzie</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Własne sprawdzenie wartości pola</summary>
        public event ValidateControl _CustomValidation;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !string.IsNullOrEmpty(ValidText) && ValidText.IndexOf(e.KeyChar) < 0)
                e.Handled = true;
            base.OnKeyPress(e);
        }

        bool tekstProgramu;

        /// <summary>Tekst pola; tekst wstawiony przez program zostaje, jaki jest (sprawdza go program)</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                tekstProgramu = true;
                try { base.Text = value; } finally { tekstProgramu = false; }
            }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            if (!string.IsNullOrEmpty(ValidText) && !tekstProgramu)
            {
                // Wklejony tekst traci znaki spoza dozwolonych.
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (char z in Text) if (ValidText.IndexOf(z) >= 0) sb.Append(z);
                if (sb.Length != Text.Length)
                {
                    int poz = System.Math.Min(SelectionStart, sb.Length);
                    Text = sb.ToString();
                    SelectionStart = poz;
                    return;
                }
            }
            base.OnTextChanged(e);
        }

        /// <summary>Sprawdza pole; zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            string blad = null;
            if (Required && Enabled && Text.Trim().Length == 0)
                blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wypełnić pole.";
            else if (_CustomValidation != null && Enabled)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                if (e.CriticalError) blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + e.ErrorMessage;
            }
            if (blad != null)
            {
                if (!bladPokazany) tloBezBledu = BackColor;
                bladPokazany = true;
                BackColor = Color.MistyRose;
            }
            else _ClearErrors();
            return blad;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors()
        {
            if (!bladPokazany) return;
            bladPokazany = false;
            BackColor = tloBezBledu;
        }
    }
}
