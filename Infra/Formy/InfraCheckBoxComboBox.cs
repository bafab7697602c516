/*
 * Keeps a sorted list of checked row numbers over a BindingSource and shows the matching rows as
 * the text of a read-only drop-down field. A borderless CheckedListBox form opens under the field
 * and reports every tick back through Zaznacz. Every path that changes the selection (the index,
 * string and item properties, and the list) ends in Zmieniono, which clears the error mark,
 * refreshes Value and rebuilds the text through PokazWybor. While the list is open, changes are
 * only noted in a flag; the close handler then raises ValueChanged once more if anything changed.
 * Sprawdz and _ClearErrors drive the error icon for the required-field rule.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Input;

namespace Infra.Formy
{
    /// <summary>
    /// Pole wyboru wielu pozycji: lista rozwijana z polami wyboru (FrmDropDownCheckBoxList) nad pozycjami
    /// DataSource. Zaznaczone pozycje: _CheckedItems / _CheckedIndices; tekst pola składa _FormatWybor
    /// (domyślnie opisy zaznaczonych po przecinku), opisy pozycji listy _FormatLista. Każda zmiana
    /// zaznaczenia zgłasza ValueChanged; w czasie rozwinięcia listy DroppingDown jest true, a po jej
    /// zamknięciu, gdy coś zmieniono, ValueChanged zgłaszane jest jeszcze raz.
    /// </summary>
    public class InfraCheckBoxComboBox : C1DropDownControl, IPoleSprawdzane
    {
        /// <summary>
        /// Error icon shown beside the field by Sprawdz; the control owns it and disposes it with
        /// itself.
        /// </summary>
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        BindingSource dane;
        /// <summary>
        /// Checked row numbers into dane, always ascending and without duplicates; while no source
        /// is set, UstawZaznaczone keeps any non-negative number.
        /// </summary>
        List<int> zaznaczone = new List<int>();
        /// <summary>
        /// Set by Zmieniono while the list is open, so the list's close handler knows whether to
        /// raise ValueChanged again.
        /// </summary>
        bool zmianaWRozwinieciu;

        public InfraCheckBoxComboBox()
        {
            // The text is written only by PokazWybor; the user changes the selection only through
            // the list.
            ReadOnly = true;
            TextDetached = true;
            BackColor = SystemColors.Window;
            DataType = typeof(object);
            DropDownFormClassName = typeof(FrmDropDownCheckBoxList).FullName;
        }

        /// <summary>Pozycje listy</summary>
        public BindingSource DataSource
        {
            get { return dane; }
            set
            {
                // Unhook the old source first, so that its changes stop refreshing this field.
                if (dane != null) dane.ListChanged -= DaneListChanged;
                dane = value;
                if (dane != null) dane.ListChanged += DaneListChanged;
                // Drop checked numbers beyond the new row count: with 3 rows, {1,4} becomes {1},
                // and a null source clears everything. This trims without calling Zmieniono, so
                // Value is not refreshed and no change is reported.
                zaznaczone = zaznaczone.Where(i => i < Liczba).ToList();
                PokazWybor();
            }
        }

        void DaneListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            // Only a Reset re-checks the index range; adds, deletes and item edits keep the stored
            // numbers and just redraw the text.
            if (e.ListChangedType == System.ComponentModel.ListChangedType.Reset)
                zaznaczone = zaznaczone.Where(i => i < Liczba).ToList();
            PokazWybor();
        }

        /// <summary>
        /// Row count of the source, 0 when there is none; every range check in the class relies on
        /// it.
        /// </summary>
        int Liczba => dane?.Count ?? 0;

        /// <summary>Opis pozycji na liście (e.ListItem: pozycja, e.Value: opis)</summary>
        public event ListControlConvertEventHandler _FormatLista;

        /// <summary>Tekst pola (e.ListItem: zaznaczone pozycje object[], e.Value: tekst)</summary>
        public event ListControlConvertEventHandler _FormatWybor;

        /// <summary>Czy lista jest rozwinięta</summary>
        public bool DroppingDown { get; private set; }

        /// <summary>Najwięcej pozycji widocznych naraz na liście</summary>
        public int _MaxDropDownItems { get; set; } = 12;

        /// <summary>Nazwa pola w komunikatach o błędzie</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Czy trzeba zaznaczyć przynajmniej jedną pozycję</summary>
        public bool _Wymagane { get; set; }

        /// <summary>Numery zaznaczonych pozycji</summary>
        public int[] _CheckedIndices
        {
            // Returns a copy, so callers cannot alter the internal list through it.
            get { return zaznaczone.ToArray(); }
            set { UstawZaznaczone(value ?? new int[0]); }
        }

        /// <summary>Numery zaznaczonych pozycji rozdzielone przecinkami</summary>
        public string _CheckedIndicesString
        {
            get { return string.Join(",", zaznaczone); }
            set
            {
                // Accepts commas or semicolons and skips blanks; a token that is not a number
                // becomes -1, which UstawZaznaczone discards. Example: "3; x,1,,3" gives 3,-1,1,3,
                // which ends as {1,3}.
                UstawZaznaczone((value ?? "").Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(t => int.TryParse(t.Trim(), out int i) ? i : -1).ToArray());
            }
        }

        /// <summary>Zaznaczone pozycje</summary>
        public object[] _CheckedItems
        {
            // Row objects in ascending index order; the range filter skips numbers that were kept
            // while no source was set.
            get { return zaznaczone.Where(i => i < Liczba).Select(i => dane[i]).ToArray(); }
            set
            {
                // Each source row is compared with Equals against every given object, so the
                // result follows list order, duplicates collapse, and objects not found in the
                // list are ignored.
                object[] pozycje = value ?? new object[0];
                List<int> indeksy = new List<int>();
                for (int i = 0; i < Liczba; i++)
                    if (pozycje.Any(p => Equals(p, dane[i]))) indeksy.Add(i);
                UstawZaznaczone(indeksy.ToArray());
            }
        }

        void UstawZaznaczone(int[] indeksy)
        {
            // Normalises the request: negatives are dropped, numbers past the end are dropped when
            // a source exists, duplicates are removed, and the rest is sorted. For 5 rows,
            // {4,-1,2,4,7} gives {2,4}.
            List<int> nowe = indeksy.Where(i => i >= 0 && (dane == null || i < Liczba)).Distinct().OrderBy(i => i).ToList();
            // An unchanged selection skips Zmieniono, so no change is reported, but the text is
            // still redrawn.
            if (nowe.SequenceEqual(zaznaczone)) { PokazWybor(); return; }
            zaznaczone = nowe;
            Zmieniono();
        }

        /// <summary>Zaznacza albo odznacza pozycję (lista rozwijana)</summary>
        internal void Zaznacz(int indeks, bool zaznacz)
        {
            // Ticking a row that is already checked, or unticking one that is unchecked, does
            // nothing; after an add, the list is re-sorted to keep it ascending.
            if (zaznacz == zaznaczone.Contains(indeks)) return;
            if (zaznacz) { zaznaczone.Add(indeks); zaznaczone.Sort(); } else zaznaczone.Remove(indeks);
            Zmieniono();
        }

        internal bool CzyZaznaczona(int indeks) => zaznaczone.Contains(indeks);

        void Zmieniono()
        {
            // While the list is open every tick is recorded, so one extra ValueChanged can cover
            // the whole session when the list closes.
            if (DroppingDown) zmianaWRozwinieciu = true;
            _ClearErrors();
            // Value receives a new array of the checked row objects, not their numbers.
            Value = _CheckedItems;
            PokazWybor();
        }

        /// <summary>Pozycje listy rozwijanej z ich opisami</summary>
        internal string[] OpisyPozycji()
        {
            string[] opisy = new string[Liczba];
            for (int i = 0; i < opisy.Length; i++) opisy[i] = OpisPozycji(dane[i]);
            return opisy;
        }

        string OpisPozycji(object pozycja)
        {
            // The default description is Convert.ToString of the row. A _FormatLista handler may
            // replace e.Value, and whatever it leaves is converted back to a string.
            ListControlConvertEventArgs e = new ListControlConvertEventArgs(Convert.ToString(pozycja), typeof(string), pozycja);
            _FormatLista?.Invoke(this, e);
            return Convert.ToString(e.Value);
        }

        void PokazWybor()
        {
            // Without a source the text is built from an empty selection.
            object[] wybrane = dane == null ? new object[0] : _CheckedItems;
            // The default text joins the row descriptions with ", ", e.g. "Kraków, Łódź", and is
            // empty when nothing is checked. _FormatWybor receives the checked objects as
            // e.ListItem and may replace the text.
            ListControlConvertEventArgs e = new ListControlConvertEventArgs(string.Join(", ", wybrane.Select(OpisPozycji)), typeof(string), wybrane);
            _FormatWybor?.Invoke(this, e);
            Text = Convert.ToString(e.Value);
        }

        protected override void Rozwin()
        {
            // Nothing opens while the field is disabled or has no source.
            if (!Enabled || dane == null) return;
            FrmDropDownCheckBoxList lista = new FrmDropDownCheckBoxList(this);
            // The flag is raised and the change marker reset before showing, so only ticks made in
            // this session count.
            DroppingDown = true;
            zmianaWRozwinieciu = false;
            // On close, DroppingDown is cleared first so that later changes report normally.
            // ValueChanged is then raised once if any tick happened, and the form is disposed.
            lista.FormClosed += (s, e) =>
            {
                DroppingDown = false;
                if (zmianaWRozwinieciu) OnValueChanged(EventArgs.Empty);
                zmianaWRozwinieciu = false;
                lista.Dispose();
            };
            // Placed just below the field's bottom edge, in screen coordinates.
            lista.Location = PointToScreen(new Point(0, Height));
            // Shown modeless with the field's form as owner, so this method returns at once.
            lista.Show(FindForm());
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // A click while the list is already open does not open a second list.
            if (!DroppingDown) Rozwin();
        }

        /// <summary>Sprawdza wybór; zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            // Only a required, enabled field with nothing checked fails; the message is prefixed
            // with _NazwaPola when one is set. Every other state clears the icon and returns null.
            if (_Wymagane && Enabled && zaznaczone.Count == 0)
            {
                string blad = (_NazwaPola.Length > 0 ? _NazwaPola + ": " : "") + "Proszę zaznaczyć przynajmniej jedną pozycję.";
                wykrzyknik.SetError(this, blad);
                return blad;
            }
            _ClearErrors();
            return null;
        }

        /// <summary>Usuwa oznaczenie błędu pola</summary>
        public void _ClearErrors()
        {
            wykrzyknik.SetError(this, "");
        }

        protected override void Dispose(bool disposing)
        {
            // The error provider is a component created here, so it is released together with the
            // control.
            if (disposing) wykrzyknik.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>Pole wyboru wielu pozycji z własną szerokością listy rozwijanej</summary>
    public class InfraCheckBoxComboBoxEx : InfraCheckBoxComboBox
    {
        /// <summary>Szerokość listy rozwijanej; 0: szerokość pola</summary>
        public int DropDownWidth { get; set; }
    }

    /// <summary>Lista rozwijana pola InfraCheckBoxComboBox: pozycje z polami wyboru; Esc, Enter i opuszczenie listy ją zamykają</summary>
    public class FrmDropDownCheckBoxList : Form
    {
        /// <summary>
        /// CheckOnClick ticks a row with a single click; with IntegralHeight off, the list fills
        /// the computed form height exactly.
        /// </summary>
        readonly CheckedListBox lista = new CheckedListBox { Name = "lista", Dock = DockStyle.Fill, CheckOnClick = true, IntegralHeight = false };
        readonly InfraCheckBoxComboBox pole;

        public FrmDropDownCheckBoxList(InfraCheckBoxComboBox pole)
        {
            this.pole = pole;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Controls.Add(lista);
            string[] opisy = pole.OpisyPozycji();
            // Rows are added in source order, so a list row's index equals the source index that
            // Zaznacz and CzyZaznaczona use.
            for (int i = 0; i < opisy.Length; i++) lista.Items.Add(opisy[i], pole.CzyZaznaczona(i));
            // The Ex variant's DropDownWidth is used when it is positive; otherwise the list is as
            // wide as the field.
            int szerokosc = pole is InfraCheckBoxComboBoxEx ex && ex.DropDownWidth > 0 ? ex.DropDownWidth : pole.Width;
            // The number of visible rows is clamped to 1.._MaxDropDownItems: 30 rows with the
            // default 12 show 12, and an empty source still gets the height of one row.
            int wierszy = Math.Max(1, Math.Min(opisy.Length, pole._MaxDropDownItems));
            // Height is rows times item height plus 6 pixels; with an ItemHeight of 16 and 12
            // rows, that is 198.
            Size = new Size(szerokosc, wierszy * lista.ItemHeight + 6);
            // Hooked only after the list is filled, so the initial ticks are not reported as
            // changes; each later tick updates the field at once.
            lista.ItemCheck += (s, e) => pole.Zaznacz(e.Index, e.NewValue == CheckState.Checked);
            // KeyPreview lets the form see Esc and Enter while the list has focus. Both keys just
            // close the list, and ticks already made stay applied.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter) { e.Handled = true; Close(); } };
            // Activating any other window also closes the list.
            Deactivate += (s, e) => Close();
        }
    }
}
