namespace Infra.Formy
{
    public partial class InfraDateEdit
    {
        /// <summary>Czy oznaczać pole z błędem</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy błąd oznaczać kolorem tła pola</summary>
        public bool _WyrozniajBledyKolorem { get; set; } = true;

        /// <summary>Własne sprawdzenie daty</summary>
        public event ValidateControl _CustomValidation;

        /// <summary>Czy data jest poprawna (wymagana, własne sprawdzenie); błąd oznacza pole</summary>
        public bool _IsOk()
        {
            UpdateValueWithCurrentText();
            string blad = Sprawdz();
            if (blad == null && _CustomValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                if (e.CriticalError) blad = e.ErrorMessage;
            }
            if (blad != null && _WyswietlajBledy && _WyrozniajBledyKolorem)
            {
                if (!bladPokazany) tloBezBledu = BackColor;
                bladPokazany = true;
                BackColor = System.Drawing.Color.MistyRose;
            }
            else if (blad == null) _ClearErrors();
            return blad == null;
        }
    }
}
