/*
 * Builds a generic add/modify dialog for any object with public fields. Derived forms register
 * their fields in the constructor. Przygotuj then binds them to the object's fields by reflection
 * and creates the controls, OnLoad copies the field values into the controls, and OK converts the
 * texts back into the fields. After conversion the derived Sprawdz validates the object and Zapisz
 * stores it; any failure shows a message and leaves the dialog open. The calls must come in that
 * order: registration, then Przygotuj (directly or through Edytuj), then showing the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>
    /// Okno dopisania / modyfikacji obiektu słownika: pola edycji (nazwane jak pola obiektu) z wartościami
    /// publicznych pól obiektu. OK przepisuje wartości do obiektu i zapisuje go (Zapisz); błąd zostawia okno otwarte.
    /// </summary>
    public class FrmEdycjaBaza : Form
    {
        /// <summary>
        /// One registered field: the reflected field of the edited object, its input control, and
        /// whether it is part of the key.
        /// </summary>
        class Pole
        {
            public FieldInfo Info;
            public Control Kontrolka;
            public bool Klucz;
        }

        /// <summary>
        /// Two columns: labels in the auto-sized first column and input controls stretched across
        /// the second.
        /// </summary>
        readonly TableLayoutPanel tabela = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
        readonly List<Pole> pola = new List<Pole>();
        /// <summary>
        /// Holds the label text and field name for each registration, at the same index as the
        /// matching entry in pola.
        /// </summary>
        readonly List<Tuple<string, string>> opisy = new List<Tuple<string, string>>();
        internal readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
        /// <summary>Edytowany obiekt</summary>
        protected object obiekt;
        /// <summary>Czy obiekt jest dopisywany (pola klucza można wtedy wpisać)</summary>
        protected bool nowy;

        public FrmEdycjaBaza() : this("") { }

        public FrmEdycjaBaza(string tytul)
        {
            Text = tytul;
            ClientSize = new Size(460, 320);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { btnAnuluj, btnOK });
            Controls.Add(tabela);
            Controls.Add(przyciski);
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
            // OK has no DialogResult of its own, so the dialog closes only when Zatwierdz sets OK
            // at its very end.
            btnOK.Click += (s, e) => Zatwierdz();
        }

        /// <summary>Pole edycji pola obiektu (klucz: tylko przy dopisywaniu)</summary>
        protected void DodajPole(string opis, string pole, bool klucz = false)
        {
            // The field info and control stay null until Przygotuj; the control type is chosen
            // then, from the field's type.
            opisy.Add(Tuple.Create(opis, pole));
            pola.Add(new Pole { Info = null, Kontrolka = null, Klucz = klucz });
        }

        /// <summary>Pole wyboru z listy (wartość z kolumny kolWartosc, widoczna kolOpis)</summary>
        protected void DodajPoleWyboru(string opis, string pole, DataTable lista, string kolWartosc, string kolOpis, bool klucz = false)
        {
            // The list is kept in Tag and bound only in Wypelnij, once the combo sits on a form.
            ComboBox cb = new ComboBox { Name = pole, DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, Tag = lista };
            cb.ValueMember = kolWartosc;
            cb.DisplayMember = kolOpis;
            opisy.Add(Tuple.Create(opis, pole));
            pola.Add(new Pole { Kontrolka = cb, Klucz = klucz });
        }

        /// <summary>Kontrolka pola o podanej nazwie</summary>
        protected Control Kontrolka(string pole) => tabela.Controls[pole];

        /// <summary>Sprawdza wpisane dane; zwraca opis błędu albo null</summary>
        protected virtual string Sprawdz() => null;

        /// <summary>Zapisuje obiekt (przez kontroler)</summary>
        protected virtual void Zapisz() { }

        /// <summary>Pokazuje okno dla obiektu; zwraca obiekt po zapisaniu albo null po rezygnacji</summary>
        protected object Edytuj(object obiekt, bool nowy, IWin32Window oknoRodzica)
        {
            // Edytuj returns the same instance it was given, with the user's values already
            // written into it.
            Przygotuj(obiekt, nowy);
            return ShowDialog(oknoRodzica) == DialogResult.OK ? obiekt : null;
        }

        /// <summary>Pola okna dla obiektu (okno pokaże ten, kto je utworzył)</summary>
        protected void Przygotuj(object obiekt, bool nowy)
        {
            this.obiekt = obiekt;
            this.nowy = nowy;
            Text += nowy ? " - dopisanie" : " - modyfikacja";
            Type typ = obiekt.GetType();
            for (int i = 0; i < pola.Count; i++)
            {
                Pole p = pola[i];
                // The name must match a public instance field of the object's type exactly. A
                // wrong name leaves Info null, and the next line then throws.
                p.Info = typ.GetField(opisy[i].Item2);
                // Nullable fields are handled by their base type, so bool? also gets a CheckBox
                // and int? gets a TextBox.
                Type t = Nullable.GetUnderlyingType(p.Info.FieldType) ?? p.Info.FieldType;
                if (p.Kontrolka == null)
                    p.Kontrolka = t == typeof(bool) ? (Control)new CheckBox { Name = opisy[i].Item2 } : new TextBox { Name = opisy[i].Item2, Dock = DockStyle.Fill };
                // Label and control are added one after the other, so in the two-column table each
                // pair makes one row.
                tabela.Controls.Add(new Label { Text = opisy[i].Item1, AutoSize = true, Anchor = AnchorStyles.Left });
                tabela.Controls.Add(p.Kontrolka);
                // Key fields can be edited only while adding. For example, when modifying a record
                // with Klucz true, the field is shown disabled.
                p.Kontrolka.Enabled = nowy || !p.Klucz;
            }
            // OnLoad fills the controls only when this flag is set, so a form shown without
            // Przygotuj stays empty instead of failing on null field infos.
            przygotowane = true;
        }

        bool przygotowane;

        protected override void OnLoad(EventArgs e)
        {
            // Values are copied before base.OnLoad raises Load, so Load handlers in derived forms
            // already see filled controls.
            if (przygotowane) Wypelnij();
            base.OnLoad(e);
        }

        void Wypelnij()
        {
            foreach (Pole p in pola)
            {
                object w = p.Info.GetValue(obiekt);
                // A null value in a bool? field shows as unchecked.
                if (p.Kontrolka is CheckBox ch) ch.Checked = w is bool b && b;
                else if (p.Kontrolka is ComboBox cb)
                {
                    // The stored value is compared with ValueMember as text, e.g. an int 5 selects
                    // the item whose value is "5".
                    cb.DataSource = cb.Tag;
                    if (w != null) cb.SelectedValue = w.ToString();
                }
                else p.Kontrolka.Text = w is DateTime d ? d.ToString("yyyy-MM-dd") : Convert.ToString(w, CultureInfo.CurrentCulture);
            }
        }

        void Zatwierdz()
        {
            try
            {
                foreach (Pole p in pola)
                {
                    Type t = Nullable.GetUnderlyingType(p.Info.FieldType) ?? p.Info.FieldType;
                    // A combo contributes its selected value rather than its display text; no
                    // selection gives an empty string.
                    string tekst = p.Kontrolka is ComboBox cb ? Convert.ToString(cb.SelectedValue) : p.Kontrolka.Text;
                    object w;
                    // Strings are only trimmed. Empty text in a non-string field gives null, a
                    // char field takes the first character, and other types are parsed in the
                    // current culture, e.g. "12,5" becomes 12.5m under a Polish culture.
                    if (p.Kontrolka is CheckBox ch) w = ch.Checked;
                    else if (t == typeof(string)) w = tekst.Trim();
                    else if (tekst.Trim() == "") w = null;
                    else if (t == typeof(char)) w = tekst.Trim()[0];
                    else w = Convert.ChangeType(tekst.Trim(), t, CultureInfo.CurrentCulture);
                    // Empty text cannot become null in a non-nullable value field, so it gets the
                    // type's default: an empty int becomes 0, while int? stays null.
                    if (w == null && t.IsValueType && Nullable.GetUnderlyingType(p.Info.FieldType) == null) w = Activator.CreateInstance(t);
                    p.Info.SetValue(obiekt, w);
                }
            }
            catch (FormatException ex)
            {
                // Only parse errors are reported here. Fields written before the faulty one keep
                // their new values in the object.
                OknaDialogowe.ErrorSzablon("Niepoprawna wartość pola", "Błąd", this, ex);
                return;
            }
            // Sprawdz runs after every field has been written, because the derived checks read the
            // edited object, not the controls.
            string blad = Sprawdz();
            if (blad != null)
            {
                OknaDialogowe.WarningSzablon(blad, "Uwaga", this);
                return;
            }
            try
            {
                Zapisz();
            }
            catch (Exception ex)
            {
                // The failure message depends on whether the object was being added or modified.
                if (nowy) OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            // The dialog closes with OK only after conversion, validation and saving have all
            // succeeded.
            DialogResult = DialogResult.OK;
        }
    }
}
