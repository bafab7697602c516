using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    public partial class InfraC1Combo
    {
        bool bladPokazany;
        Color tloBezBledu;

        /// <summary>Czy można szukać pozycji w słowniku (F3 zgłasza BtnSzukajClick)</summary>
        public bool BtnSzukajVisible { get; set; }

        /// <summary>Szukanie pozycji w słowniku</summary>
        public event EventHandler BtnSzukajClick;

        /// <summary>Czy brak wyboru jest dozwolony</summary>
        public bool _PozwalajNaPustyWybor { get; set; } = true;

        /// <summary>Czy oznaczać pole z błędem</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy błąd oznaczać kolorem tła pola</summary>
        public bool _WyrozniajBledyKolorem { get; set; } = true;

        /// <summary>Własne sprawdzenie wyboru</summary>
        public event ValidateControl _CustomValidation;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 && BtnSzukajVisible && BtnSzukajClick != null)
            {
                e.Handled = true;
                BtnSzukajClick(this, EventArgs.Empty);
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>Czy wybór jest poprawny (wymagany, własne sprawdzenie); błąd oznacza pole</summary>
        public bool _IsOk()
        {
            string blad = null;
            bool brak = SelectedIndex < 0 || SelectedIndex < _PierwszaWartosc;
            if (brak && Enabled && (_Wymagane || !_PozwalajNaPustyWybor))
                blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wybrać wartość.";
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
                BackColor = Color.MistyRose;
            }
            else if (blad == null) _ClearErrors();
            return blad == null;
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
