using System.Windows.Forms;
using C1.Win.C1List;

namespace Infra.Formy
{
    /// <summary>
    /// Lista wyboru programu (C1Combo): po związaniu z danymi wybiera pozycję o indeksie _PierwszaWartosc (-1: żadnej);
    /// przy zmianie wyboru wpisuje do KontrolkaOpisu wartość kolumny KolumnaOpisu wybranej pozycji; _NazwaPola
    /// i _Wymagane opisują pole w komunikatach; F3 zgłasza BtnSzukajClick (szukanie w słowniku), Delete czyści wybór,
    /// gdy _PozwalajNaPustyWybor; sprawdzenie (wymagane i _CustomValidation) woła InfraFormExtender.Validate.
    /// </summary>
    public class InfraC1Combo : C1Combo, IPoleSprawdzane
    {
        public string _NazwaPola { get; set; } = "";
        public bool _Wymagane { get; set; }
        public int _PierwszaWartosc { get; set; }
        public string KolumnaOpisu { get; set; }
        public Control KontrolkaOpisu { get; set; }

        protected override void OnDataSourceChanged(System.EventArgs e)
        {
            base.OnDataSourceChanged(e);
            if (_PierwszaWartosc < Items.Count)
                SelectedIndex = _PierwszaWartosc;
        }

        protected override void OnSelectedIndexChanged(System.EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (KontrolkaOpisu != null && !string.IsNullOrEmpty(KolumnaOpisu))
                KontrolkaOpisu.Text = SelectedItem == null ? "" : (FilterItemOnProperty(SelectedItem, KolumnaOpisu) ?? "").ToString();
        }

        /// <summary>Czy można szukać pozycji w słowniku (F3)</summary>
        public bool BtnSzukajVisible { get; set; } = true;

        /// <summary>Szukanie pozycji w słowniku</summary>
        public event System.EventHandler BtnSzukajClick;

        /// <summary>Czy można wyczyścić wybór (Delete)</summary>
        public bool _PozwalajNaPustyWybor { get; set; }

        /// <summary>Czy oznaczać błąd pola</summary>
        public bool _WyswietlajBledy { get; set; } = true;

        /// <summary>Czy błąd oznaczać kolorem tła</summary>
        public bool _WyrozniajBledyKolorem { get; set; } = true;

        /// <summary>Własne sprawdzenie wyboru</summary>
        public event ValidateControl _CustomValidation;

        private bool bladPokazany;
        private System.Drawing.Color tloBezBledu;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 && BtnSzukajVisible && Enabled && !ReadOnly)
            {
                e.Handled = true;
                BtnSzukajClick?.Invoke(this, System.EventArgs.Empty);
                return;
            }
            if (e.KeyCode == Keys.Delete && _PozwalajNaPustyWybor && !ReadOnly)
            {
                e.Handled = true;
                SelectedIndex = -1;
                Text = "";
                return;
            }
            base.OnKeyDown(e);
        }

        /// <summary>Sprawdza wybór (wymagany, własne sprawdzenie); zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            string blad = null;
            // w polu edycyjnym (bez LimitToList) wartością jest też wpisany tekst
            if (_Wymagane && Enabled && SelectedIndex < 0 && (ComboStyle == C1.Win.C1List.ComboStyleEnum.DropdownList || LimitToList || Text.Trim().Length == 0))
                blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wybrać wartość.";
            else if (_CustomValidation != null)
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

        /// <summary>Czy wybór jest poprawny (oznacza błąd pola)</summary>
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
