using System.Drawing;
using System.Globalization;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>
    /// Pole tekstowe formularzy: pole wymagane z nazwą do komunikatu, własne sprawdzenie wartości
    /// (InfraFormExtender.Validate), zamiana pierwszej litery na wielką przy wyjściu z pola
    /// </summary>
    public class InfraTextBox : C1TextBox
    {
        Color tloBezBledu;
        bool bladPokazany;

        /// <summary>Nazwa pola w komunikatach o błędzie</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Czy pole musi być wypełnione</summary>
        public bool _PoleWymagane { get; set; }

        /// <summary>Komunikat, gdy pole wymagane jest puste</summary>
        public string _ErrorText { get; set; } = "Proszę wypełnić poprawną wartością.";

        /// <summary>Czy przy wyjściu z pola zamieniać pierwszą literę na wielką</summary>
        public bool _PowiekszajPierwszaLitere { get; set; }

        /// <summary>Czy przy wyjściu z pola przepisywać tekst do wartości (Value)</summary>
        public bool _AktualizujWartosc { get; set; } = true;

        /// <summary>Czy pokazywać błąd tła pola po nieudanym sprawdzeniu</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy sprawdzać pole przy wyjściu z niego</summary>
        public bool _WalidacjaAutomatyczna { get; set; }

        /// <summary>Własne sprawdzenie wartości pola</summary>
        public event ValidateControl _CustomValidation;

        protected override void OnLeave(System.EventArgs e)
        {
            if (_PowiekszajPierwszaLitere && Text.Length > 0 && !ReadOnly)
                Text = char.ToUpper(Text[0], CultureInfo.CurrentCulture) + Text.Substring(1);
            if (_AktualizujWartosc && !TextDetached && DataType == typeof(string))
                UpdateValueWithCurrentText();
            base.OnLeave(e);
            if (_WalidacjaAutomatyczna) Sprawdz();
        }

        /// <summary>Sprawdza pole; zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            string blad = null;
            if (_PoleWymagane && Enabled && Text.Trim().Length == 0)
                blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + _ErrorText;
            else if (_CustomValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                if (e.CriticalError) blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + e.ErrorMessage;
            }
            if (blad != null && _WyswietlajBledy)
            {
                if (!bladPokazany) tloBezBledu = BackColor;
                bladPokazany = true;
                BackColor = Color.MistyRose;
            }
            else _ClearErrors();
            return blad;
        }

        /// <summary>Czy pole jest poprawne (oznacza błąd pola)</summary>
        public bool _IsOk()
        {
            return Sprawdz() == null;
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
