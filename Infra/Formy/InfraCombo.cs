using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Formy
{
    /// <summary>
    /// Lista wyboru formularzy: pozycja wymagana z nazwą do komunikatu (InfraFormExtender.Validate),
    /// tylko do odczytu, szukanie pozycji w słowniku (F3 zgłasza BtnSzukajClick)
    /// </summary>
    public class InfraCombo : ComboBox
    {
        bool readOnly;
        Color tlo, tekst;

        /// <summary>Nazwa pola w komunikatach o błędzie</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Czy pozycja musi być wybrana</summary>
        public bool _Wymagane { get; set; }

        /// <summary>Indeks pierwszej pozycji, którą można wybrać (wcześniejsze nie liczą się jako wybór)</summary>
        public int _PierwszaWartosc { get; set; }

        /// <summary>Tekst pokazywany bez wyboru</summary>
        public string NullText { get; set; }

        public Color ReadOnlyBackColor { get; set; } = SystemColors.Control;
        public Color ReadOnlyForeColor { get; set; } = SystemColors.WindowText;

        /// <summary>Czy można szukać pozycji w słowniku (F3)</summary>
        public bool BtnSzukajVisible { get; set; } = true;

        /// <summary>Szukanie pozycji w słowniku</summary>
        public event EventHandler BtnSzukajClick;

        /// <summary>Pole tylko do odczytu: wybór się nie zmienia</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                if (value == readOnly) return;
                readOnly = value;
                if (value)
                {
                    tlo = BackColor;
                    tekst = ForeColor;
                    BackColor = ReadOnlyBackColor;
                    ForeColor = ReadOnlyForeColor;
                }
                else
                {
                    BackColor = tlo;
                    ForeColor = tekst;
                }
            }
        }

        int indeksPrzedZmiana = -1;

        /// <summary>
        /// Wybrana pozycja. Lista z DataSource łączy się ze źródłem, gdy odczyta kontekst wiązania okna; pod Mono dzieje się to
        /// dopiero przy pierwszym odczycie, więc wybór pozycji przed pokazaniem okna najpierw łączy listę ze źródłem.
        /// </summary>
        public new int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set
            {
                if (DataSource != null && Items.Count == 0)
                {
                    BindingSource zrodlo = DataSource as BindingSource;
                    if (BindingContext != null && zrodlo != null && zrodlo.Count > 0)
                        RefreshItems();
                }
                base.SelectedIndex = value;
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            indeksPrzedZmiana = SelectedIndex;
            base.OnDropDown(e);
        }

        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            if (readOnly)
            {
                SelectedIndex = indeksPrzedZmiana;
                return;
            }
            base.OnSelectionChangeCommitted(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F3 && BtnSzukajVisible && !readOnly)
            {
                e.Handled = true;
                BtnSzukajClick?.Invoke(this, EventArgs.Empty);
                return;
            }
            if (readOnly && e.KeyCode != Keys.Tab)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                return;
            }
            indeksPrzedZmiana = SelectedIndex;
            base.OnKeyDown(e);
        }

        /// <summary>Sprawdza wybór; zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            bool brak = DropDownStyle == ComboBoxStyle.DropDownList ? SelectedIndex < _PierwszaWartosc : Text.Trim().Length == 0;
            if (_Wymagane && Enabled && brak)
            {
                BackColor = Color.MistyRose;
                return (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę wybrać wartość.";
            }
            _ClearErrors();
            return null;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors()
        {
            if (BackColor == Color.MistyRose) BackColor = readOnly ? ReadOnlyBackColor : SystemColors.Window;
        }
    }
}
