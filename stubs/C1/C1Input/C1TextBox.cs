// Stand-in for the ComponentOne C1Input controls (C1.Win.C1Input): C1TextBox, a TextBox holding a typed Value
// (DBNull for none) shown through its display format and edited through its edit format.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private object value = DBNull.Value;
        private Type dataType = typeof(string);
        private bool ustawianieTekstu, zmienionyTekst;
        private string customFormat;
        private FormatTypeEnum formatType;

        public C1TextBox()
        {
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
            ParseInfo = new ParseInfo();
            ErrorInfo = new ErrorInfo();
        }

        public FormatInfo DisplayFormat { get; }
        public FormatInfo EditFormat { get; }
        public ParseInfo ParseInfo { get; }
        public ErrorInfo ErrorInfo { get; }
        public string EditMask { get; set; }
        public InitialSelectionEnum InitialSelection { get; set; }
        public int Culture { get; set; }
        public bool EmptyAsNull { get; set; }
        public string NullText { get; set; }
        public bool TextDetached { get; set; }

        public FormatTypeEnum FormatType { get => formatType; set { formatType = value; PokazWartosc(); } }
        public string CustomFormat { get => customFormat; set { customFormat = value; PokazWartosc(); } }

        public virtual Type DataType
        {
            get => dataType;
            set
            {
                dataType = value ?? typeof(string);
                if (this.value != DBNull.Value && this.value != null && !dataType.IsInstanceOfType(this.value))
                {
                    try { this.value = Convert.ChangeType(this.value, dataType, CultureInfo.CurrentCulture); }
                    catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { this.value = DBNull.Value; }
                    PokazWartosc();
                }
            }
        }

        public event EventHandler ValueChanged;

        /// <summary>The typed value; DBNull.Value when there is none.</summary>
        [Bindable(true)]
        public object Value
        {
            get
            {
                if (zmienionyTekst && !TextDetached && Parsuj(Text, out object v)) return v;
                return value;
            }
            set
            {
                object nowa = value ?? DBNull.Value;
                if (nowa != DBNull.Value && dataType != typeof(object) && !dataType.IsInstanceOfType(nowa))
                {
                    try { nowa = nowa is string s ? (Parsuj(s, out object p) ? p : DBNull.Value) : Convert.ChangeType(nowa, dataType, CultureInfo.CurrentCulture); }
                    catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException) { nowa = DBNull.Value; }
                }
                bool zmiana = !Equals(this.value, nowa);
                this.value = nowa;
                zmienionyTekst = false;
                PokazWartosc();
                if (zmiana) OnValueChanged(EventArgs.Empty);
            }
        }

        public bool ValueIsDbNull
        {
            get => Value == null || Value == DBNull.Value;
            set { if (value) Value = DBNull.Value; }
        }

        protected virtual void OnValueChanged(EventArgs e) => ValueChanged?.Invoke(this, e);

        /// <summary>Makes the typed text the value now (as leaving the control does).</summary>
        public void UpdateValueWithCurrentText()
        {
            if (TextDetached) return;
            if (Parsuj(Text, out object v)) Value = v;
        }

        public void BeginInit() { }
        public void EndInit() { PokazWartosc(); }

        /// <summary>Text to value by the data type; false when the text does not parse.</summary>
        protected internal virtual bool Parsuj(string tekst, out object wynik)
        {
            wynik = DBNull.Value;
            string t = (tekst ?? "").Trim();
            // A text holder keeps a typed NullText as its text (the forms set Text and Value to NullText alike).
            if (t.Length == 0 || (NullText != null && t == NullText && dataType != typeof(string)))
            {
                if (dataType == typeof(string) && !EmptyAsNull && NullText == null) wynik = tekst ?? "";
                return true;
            }
            try
            {
                if (dataType == typeof(string)) { wynik = FormatType == FormatTypeEnum.UpperCase ? tekst.ToUpper() : tekst; return true; }
                if (dataType == typeof(DateTime))
                {
                    string f = Format(true);
                    if (!string.IsNullOrEmpty(f) && f.Length > 1 && DateTime.TryParseExact(t, f, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime d)) { wynik = d; return true; }
                    if (DateTime.TryParse(t, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)) { wynik = d; return true; }
                    return false;
                }
                if (dataType == typeof(bool)) { wynik = bool.Parse(t); return true; }
                wynik = Convert.ChangeType(t.Replace(" ", "").Replace("\u00a0", ""), Nullable.GetUnderlyingType(dataType) ?? dataType, CultureInfo.CurrentCulture);
                return true;
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return false;
            }
        }

        private string Format(bool edycja)
        {
            var fi = edycja ? EditFormat : DisplayFormat;
            var typ = fi.Dziedziczy(FormatInfoInheritFlags.FormatType) ? FormatType : fi.FormatType;
            string wlasny = fi.Dziedziczy(FormatInfoInheritFlags.CustomFormat) ? CustomFormat : fi.CustomFormat;
            switch (typ)
            {
                case FormatTypeEnum.CustomFormat: return wlasny;
                case FormatTypeEnum.ShortDate:
                case FormatTypeEnum.NumericDate: return "d";
                case FormatTypeEnum.LongDate:
                case FormatTypeEnum.LongDatePattern: return "D";
                case FormatTypeEnum.YearAndMonth: return "Y";
                case FormatTypeEnum.GeneralDate: return "g";
                case FormatTypeEnum.ShortTime: return "t";
                case FormatTypeEnum.LongTime: return "T";
                case FormatTypeEnum.StandardNumber: return "N";
                case FormatTypeEnum.FixedPoint: return "F";
                case FormatTypeEnum.Currency: return "C";
                case FormatTypeEnum.Percent: return "P";
                case FormatTypeEnum.Integer: return "0";
                case FormatTypeEnum.PredefinedFormat:
                case FormatTypeEnum.UserDefined: return wlasny;
                default: return dataType == typeof(DateTime) ? (string.IsNullOrEmpty(wlasny) ? "d" : wlasny) : null;
            }
        }

        /// <summary>The value as text, by the display or the edit format.</summary>
        protected internal string Tekst(object v, bool edycja)
        {
            if (v == null || v == DBNull.Value) return edycja ? "" : (NullText ?? "");
            string f = Format(edycja);
            string s = !string.IsNullOrEmpty(f) && v is IFormattable fo ? fo.ToString(f, CultureInfo.CurrentCulture) : Convert.ToString(v, CultureInfo.CurrentCulture);
            return FormatType == FormatTypeEnum.UpperCase ? s.ToUpper() : s;
        }

        protected void PokazWartosc()
        {
            if (TextDetached || ustawianieTekstu) return;
            if (dataType == typeof(string) && value is string) { UstawTekst((string)value); return; }
            UstawTekst(Tekst(value, Focused));
        }

        private void UstawTekst(string t)
        {
            if (Text == t) return;
            ustawianieTekstu = true;
            try { Text = t; } finally { ustawianieTekstu = false; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!ustawianieTekstu) zmienionyTekst = true;
            base.OnTextChanged(e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!zmienionyTekst) UstawTekst(Tekst(value, true));
            if (InitialSelection == InitialSelectionEnum.CaretAtStart) Select(0, 0);
            else if (InitialSelection == InitialSelectionEnum.CaretAtEnd) Select(TextLength, 0);
            else SelectAll();
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (e.Cancel || TextDetached || !zmienionyTekst) return;
            if (Parsuj(Text, out object v)) Value = v;
            else
            {
                if (ErrorInfo.ShowErrorMessage && !string.IsNullOrEmpty(ErrorInfo.ErrorMessage))
                    MessageBox.Show(this, ErrorInfo.ErrorMessage, ErrorInfo.ErrorMessageCaption ?? "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.Cancel = !ErrorInfo.CanLoseFocus;
            }
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            if (!zmienionyTekst && !TextDetached && !(dataType == typeof(string) && value is string)) UstawTekst(Tekst(value, false));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!e.Handled && e.KeyCode == Keys.Enter && !Multiline && zmienionyTekst && !TextDetached && Parsuj(Text, out object v)) Value = v;
        }
    }
}
