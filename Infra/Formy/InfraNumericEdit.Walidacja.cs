using System;
using System.Globalization;

namespace Infra.Formy
{
    public partial class InfraNumericEdit
    {
        /// <summary>Czy oznaczać pole z błędem</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy błąd oznaczać kolorem tła pola</summary>
        public bool _WyrozniajBledyKolorem { get; set; } = true;

        /// <summary>Czy sprawdzać liczbę cyfr przed i po przecinku (_CyfrPrzedPrzecinkiem, _CyfrPoPrzecinku)</summary>
        public bool _KontrolujDlugosc { get; set; }

        /// <summary>Czy _IsOk ma nie przepisywać wpisanego tekstu do wartości pola</summary>
        public bool NieWykonujUpdateTextPrzyISOK { get; set; }

        /// <summary>Własne sprawdzenie wartości pola</summary>
        public event ValidateControl _CustomValidation;

        /// <summary>Czy wartość pola jest poprawna (wymagana, niezerowa, długość, własne sprawdzenie); błąd oznacza pole</summary>
        public bool _IsOk()
        {
            if (!NieWykonujUpdateTextPrzyISOK) UpdateValueWithCurrentText();
            string blad = Sprawdz();
            decimal? w = Value;
            if (blad == null && w.HasValue && w.Value == 0 && !_PozwalajNaWartoscZerowa && Enabled)
                blad = "Wartość nie może być zerowa.";
            if (blad == null && w.HasValue && _KontrolujDlugosc)
            {
                string[] czesci = Math.Abs(w.Value).ToString(CultureInfo.InvariantCulture).Split('.');
                int przed = czesci[0].TrimStart('0').Length, po = czesci.Length > 1 ? czesci[1].TrimEnd('0').Length : 0;
                if (przed > _CyfrPrzedPrzecinkiem || po > _CyfrPoPrzecinku)
                    blad = "Dozwolone " + _CyfrPrzedPrzecinkiem + " cyfr przed i " + _CyfrPoPrzecinku + " po przecinku.";
            }
            if (blad == null && w.HasValue && w.Value > MaksymalnaWartosc) blad = "Wartość większa niż " + MaksymalnaWartosc + ".";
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
