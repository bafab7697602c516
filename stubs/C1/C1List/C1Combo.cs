// Stand-in for the ComponentOne C1List controls (C1.Win.C1List): C1Combo over a Windows Forms ComboBox bound
// through DataSource, DisplayMember and ValueMember; its many look settings are kept as given.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum LineStyleEnum { None, Single, Raised, Inset, Double }
    public enum ComboStyleEnum { DropdownCombo, SimpleCombo, DropdownList }
    public enum CellTipEnum { NoCellTips, Anchored, Floating }
    public enum DropdownPositionEnum
    {
        Default, DropdownBelow, DropDownBelow, BelowAndAbove, UpAutomatic, Left, LeftDown, Right, RightDown, RightUp,
        RightAndUnder, AboveLeft, AbsoluteBottom, BottomRight, BoxRight, DropdownControlBottomLeft
    }

    /// <summary>A look (colours, font) given to parts of the list; kept, not drawn.</summary>
    public class Style
    {
        public Color BackColor { get; set; } = Color.Empty;
        public Color ForeColor { get; set; } = Color.Empty;
        public Font Font { get; set; }
    }

    public class GridLines
    {
        public Color Color { get; set; } = Color.DarkGray;
        public LineStyleEnum Style { get; set; }
    }

    public class C1Combo : ComboBox, ISupportInitialize
    {
        private bool readOnly;
        private Color? tloPrzedReadOnly;

        public C1Combo()
        {
            // ComboStyle's default is DropdownCombo (the designers set DropdownList where they want a closed list)
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        public ComboStyleEnum ComboStyle
        {
            get => DropDownStyle == ComboBoxStyle.DropDownList ? ComboStyleEnum.DropdownList : DropDownStyle == ComboBoxStyle.Simple ? ComboStyleEnum.SimpleCombo : ComboStyleEnum.DropdownCombo;
            set => DropDownStyle = value == ComboStyleEnum.DropdownList ? ComboBoxStyle.DropDownList : value == ComboStyleEnum.SimpleCombo ? ComboBoxStyle.Simple : ComboBoxStyle.DropDown;
        }

        /// <summary>A read-only combo shows its value and lets nobody change it.</summary>
        public bool ReadOnly
        {
            get => readOnly;
            set
            {
                if (readOnly == value) return;
                readOnly = value;
                if (value) { tloPrzedReadOnly = BackColor; BackColor = ReadOnlyBackColor; }
                else if (tloPrzedReadOnly.HasValue) BackColor = tloPrzedReadOnly.Value;
            }
        }

        public Color ReadOnlyBackColor { get; set; } = SystemColors.Control;
        public Color ReadOnlyForeColor { get; set; } = SystemColors.WindowText;
        public CharacterCasing CharacterCasing { get; set; }
        public string NullText { get; set; }
        public char AddItemSeparator { get; set; } = ';';
        public string Caption { get; set; }
        public int CaptionHeight { get; set; }
        public int ColumnCaptionHeight { get; set; }
        public int ColumnFooterHeight { get; set; }
        public int ColumnWidth { get; set; }
        public int ContentHeight { get; set; }
        public int EditorHeight { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public Color EditorBackColor { get; set; }
        public Color EditorForeColor { get; set; }
        public Font EditorFont { get; set; }
        public bool ExtendRightColumn { get; set; }
        public long MatchEntryTimeout { get; set; }
        public Cursor MouseCursor { get; set; }
        public GridLines RowDivider { get; } = new GridLines();
        public Color RowSubDividerColor { get; set; }
        public string PropBag { get; set; }
        public List<Image> Images { get; } = new List<Image>();
        public Style Style { get; set; }
        public Style CaptionStyle { get; set; }
        public Style EvenRowStyle { get; set; }
        public Style OddRowStyle { get; set; }
        public Style FooterStyle { get; set; }
        public Style HeadingStyle { get; set; }
        public Style HighLightRowStyle { get; set; }
        public Style SelectedStyle { get; set; }
        public DropdownPositionEnum DropdownPosition { get; set; }
        public CellTipEnum CellTips { get; set; }
        public bool AllowColMove { get; set; }
        public bool AllowSort { get; set; }
        public bool AutoCompletion { get; set; }
        public bool AutoDropDown { get; set; }
        public bool AutoSelect { get; set; }
        public bool LimitToList { get; set; }
        public bool SuperBack { get; set; }

        /// <summary>Raised when the chosen row changes.</summary>
        public event EventHandler RowChange;

        /// <summary>Reads the bound list again.</summary>
        public void Rebind()
        {
            object ds = DataSource;
            if (ds == null) return;
            object v = SelectedValue;
            if (ds is BindingSource bs) bs.ResetBindings(false);
            else RefreshItems();
            if (v != null && !string.IsNullOrEmpty(ValueMember)) SelectedValue = v;
        }

        /// <summary>Reads the bound list again (the column layout is kept in either case).</summary>
        public void Rebind(bool holdFields) => Rebind();

        /// <summary>
        /// Index of the first row from startIndex whose field (a column of the bound list) starts with text; -1 when none.
        /// </summary>
        public int FindString(string text, int startIndex, string field)
        {
            for (int i = Math.Max(0, startIndex); i < Items.Count; i++)
            {
                object w = string.IsNullOrEmpty(field) ? GetItemText(Items[i]) : FilterItemOnProperty(Items[i], field);
                if (w != null && w.ToString().StartsWith(text ?? "", StringComparison.CurrentCultureIgnoreCase)) return i;
            }
            return -1;
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            RowChange?.Invoke(this, e);
            // a closed list (DropdownList) shows the chosen row's text: C1Combo reports it as TextChanged once its window is
            // shown (not while the window loads its lists), Mono's ComboBox does not; an editable one (DropdownCombo) reports it
            // always, Mono's ComboBox not when the row's text is one its Control.Text still holds (a row chosen again after its
            // text was cleared, as a list pick after the window emptied the field)
            if (Text != zgloszonyTekst && (DropDownStyle != ComboBoxStyle.DropDownList || FindForm() is Form okno && pokazaneOkna.TryGetValue(okno, out _)))
                OnTextChanged(EventArgs.Empty);
        }

        private string zgloszonyTekst = "";
        private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<Form, object> pokazaneOkna = new System.Runtime.CompilerServices.ConditionalWeakTable<Form, object>();

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Form okno = FindForm();
            if (okno != null)
                okno.Shown += (s, a) => pokazaneOkna.GetValue(okno, f => new object());
        }

        protected override void OnTextChanged(EventArgs e)
        {
            zgloszonyTekst = Text;
            base.OnTextChanged(e);
            bool dopisano = wpisanyZnak;
            wpisanyZnak = false;
            if (!wybieranie && WpisanyWybiera) WybierzWpisany(dopisano);
        }

        private bool wybieranie, wpisanyZnak;

        /// <summary>Whether the text the user types (or the window sets while the user edits) chooses the row of the bound list.</summary>
        private bool WpisanyWybiera => ContainsFocus && DropDownStyle == ComboBoxStyle.DropDown && DataSource != null && (AutoCompletion || LimitToList);

        /// <summary>
        /// Text typed into the edit part chooses the row whose display text it is (in any case); AutoCompletion, after a typed
        /// character, completes it to the first row that starts with it (the rest of that row's text selected, so the next key replaces it).
        /// Text that matches no row chooses none (LimitToList: the combo then has no value).
        /// </summary>
        private void WybierzWpisany(bool dopisano)
        {
            string tekst = Text;
            int i = -1;
            for (int n = 0; n < Items.Count && i < 0; n++)
                if (string.Equals(GetItemText(Items[n]), tekst, StringComparison.CurrentCultureIgnoreCase)) i = n;
            bool uzupelnij = i < 0 && AutoCompletion && dopisano && tekst.Length > 0;
            if (uzupelnij) i = FindString(tekst, 0, null);
            if (i == SelectedIndex && (i < 0 || GetItemText(Items[i]) == tekst)) return;
            wybieranie = true;
            try
            {
                SelectedIndex = i;
                if (i < 0) Text = tekst;
                SelectionStart = tekst.Length;
                SelectionLength = uzupelnij && i >= 0 ? Text.Length - tekst.Length : 0;
            }
            finally { wybieranie = false; }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            if (readOnly) BeginInvoke((Action)(() => DroppedDown = false));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (readOnly && e.KeyCode != Keys.Tab) { e.Handled = true; e.SuppressKeyPress = true; }
            base.OnKeyDown(e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (readOnly) e.Handled = true;
            else if (CharacterCasing == CharacterCasing.Upper) e.KeyChar = char.ToUpper(e.KeyChar);
            else if (CharacterCasing == CharacterCasing.Lower) e.KeyChar = char.ToLower(e.KeyChar);
            base.OnKeyPress(e);
            wpisanyZnak = !e.Handled && !char.IsControl(e.KeyChar);
        }

        /// <summary>
        /// Mono's combo drops its chosen row at every key typed into its text, also one that leaves the text as it was (the
        /// completed row's next character typed over it): after the key the text chooses its row again.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (SelectedIndex < 0 && WpisanyWybiera) WybierzWpisany(false);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (readOnly && e is HandledMouseEventArgs h) { h.Handled = true; return; }
            base.OnMouseWheel(e);
        }
    }
}
