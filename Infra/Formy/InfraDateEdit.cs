using System;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>
    /// Pole daty programu: C1DateEdit, którego wartość kod czyta jako DateTime (DateTime.MinValue, gdy pole
    /// jest puste) albo jako DateTime? (ValueNullable); _NazwaPola i _Wymagane opisują pole w komunikatach;
    /// sprawdzenie (wymagane i _CustomValidation) woła InfraFormExtender.Validate.
    /// </summary>
    public class InfraDateEdit : C1DateEdit, IPoleSprawdzane
    {
        public string _NazwaPola { get; set; } = "";
        public bool _Wymagane { get; set; }

        /// <summary>Data; DateTime.MinValue, gdy pole jest puste (przypisanie DateTime.MinValue czyści pole).</summary>
        public new DateTime Value
        {
            get { return base.Value is DateTime d ? d : DateTime.MinValue; }
            set { base.Value = value == DateTime.MinValue ? (object)DBNull.Value : value; }
        }

        /// <summary>Data albo null, gdy pole jest puste.</summary>
        public DateTime? ValueNullable
        {
            get { return base.Value is DateTime d ? d : (DateTime?)null; }
            set { base.Value = value.HasValue ? (object)value.Value : DBNull.Value; }
        }

        private bool bladPokazany;
        private System.Drawing.Color tloBezBledu;

        /// <summary>Czy oznaczać błąd pola</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy błąd oznaczać kolorem tła</summary>
        public bool _WyrozniajBledyKolorem { get; set; } = true;

        /// <summary>Własne sprawdzenie daty</summary>
        public event ValidateControl _CustomValidation;

        /// <summary>Sprawdza pole (wymagane, a puste; własne sprawdzenie); zwraca komunikat błędu albo null i oznacza błąd tłem pola</summary>
        public string Sprawdz()
        {
            string blad = _Wymagane && Enabled && (base.Value == null || base.Value == System.DBNull.Value)
                ? (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wypełnić pole." : null;
            if (blad == null && _CustomValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                if (e.CriticalError) blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + e.ErrorMessage;
            }
            if (blad != null && _WyswietlajBledy && _WyrozniajBledyKolorem)
            {
                if (!bladPokazany) tloBezBledu = BackColor;
                bladPokazany = true;
                BackColor = System.Drawing.Color.MistyRose;
            }
            else if (blad == null) _ClearErrors();
            return blad;
        }

        /// <summary>Czy data jest poprawna (oznacza błąd pola)</summary>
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
