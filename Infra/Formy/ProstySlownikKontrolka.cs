/*
 * Dictionary key field: a text box, a search button and a description label laid out in one row.
 * On every text change it resolves the domain class named in KlasaDziedzinowa (from loaded
 * assemblies, or else loaded from PlikDLL in the program directory) and asks it for the
 * description of the full key CzlonPrzed + text + CzlonPo. Sprawdz checks in this order: required,
 * the form's _CustomValidation, then key validity, and shows the first error beside the field. The
 * explicit IPoleSprawdzane version turns "" into null. Search clicks and text changes are raised
 * again to the owner.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infra.Standardy;

namespace Infra.Formy
{
    /// <summary>Strona, po której kontrolka pokazuje opis lub błąd</summary>
    public enum StronaWyswietlania { Prawa, Lewa, Slownika }

    /// <summary>Przycisk wyszukiwania kontrolki słownikowej</summary>
    public delegate void Szukaj(object sender, EventArgs args);

    /// <summary>Zmiana tekstu (klucza) kontrolki słownikowej</summary>
    public delegate void TextChange(object sender, EventArgs args);

    /// <summary>Ustawienia maski pola (znak zachęty, przejście dalej po wypełnieniu)</summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class MaskaPola
    {
        public char PromptChar { get; set; } = '_';
        public bool AutoTabWhenFilled { get; set; }
    }

    /// <summary>
    /// Pole klucza pozycji słownika z przyciskiem wyszukiwania i opisem: klucz (CzlonPrzed + tekst + CzlonPo) rozpoznaje
    /// klasa dziedzinowa o nazwie KlasaDziedzinowa (IKlasaDziedzinowa, z pliku PlikDLL programu, gdy nie jest wczytana),
    /// która daje pozycję (Wartosc) i jej opis; Sprawdz zwraca błąd pola (wymagane, tylko poprawne, własna walidacja);
    /// jako IPoleSprawdzane pole sprawdza InfraFormExtender.Validate formularza.
    /// </summary>
    public partial class ProstySlownikKontrolka : UserControl, IPoleSprawdzane
    {
        private readonly TextBox txtKlucz = new TextBox { Name = "txtKlucz" };
        private readonly Button btnSzukaj = new Button { Name = "btnSzukaj", Text = "...", Width = 24 };
        private readonly Label lblOpis = new Label { Name = "lblOpis", AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly ErrorProvider bledy = new ErrorProvider();
        /// <summary>
        /// Width ratio of the key to the description; the setter turns 0 or negative values into 1.
        /// </summary>
        private decimal stosunekDlugosci = 1;
        /// <summary>
        /// Cached domain-class instance and the name it was created for; a new KlasaDziedzinowa
        /// name forces a new lookup.
        /// </summary>
        private IKlasaDziedzinowa klasa;
        private string klasaNazwa;

        public event Szukaj OnSzukajClick;
        public event TextChange OnTextChange;
        public event ValidateControl _CustomValidation;

        public ProstySlownikKontrolka()
        {
            Controls.Add(lblOpis);
            Controls.Add(btnSzukaj);
            Controls.Add(txtKlucz);
            Size = new Size(260, 20);
            // The description is refreshed before the owner's handler runs, so that handler
            // already sees the new label text.
            txtKlucz.TextChanged += (s, e) => { Rozpoznaj(); OnTextChange?.Invoke(this, e); };
            btnSzukaj.Click += (s, e) => OnSzukajClick?.Invoke(this, e);
            // Lays out the children for the starting size; OnResize repeats this on every size
            // change.
            Rozmiesc();
        }

        public string KlasaDziedzinowa { get; set; }
        public string PlikDLL { get; set; }
        public string CzlonPrzed { get; set; } = "";
        public string CzlonPo { get; set; } = "";
        public string _NazwaPola { get; set; } = "";
        public string NullText { get; set; }
        public string EditMask { get; set; }
        public bool _MaskaInfra { get; set; }
        public bool Wymagane { get; set; }
        public bool TylkoPoprawne { get; set; } = true;
        public bool PokazujBledy { get; set; } = true;
        public bool PokazujOpis { get => lblOpis.Visible; set => lblOpis.Visible = value; }
        public StronaWyswietlania StronaBledow { get; set; } = StronaWyswietlania.Prawa;
        public StronaWyswietlania StronaOpisu { get; set; } = StronaWyswietlania.Prawa;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MaskaPola MaskInfo { get; } = new MaskaPola();
        public int MaxLength { get => txtKlucz.MaxLength; set => txtKlucz.MaxLength = value; }
        public CharacterCasing CharacterCasing { get => txtKlucz.CharacterCasing; set => txtKlucz.CharacterCasing = value; }
        public Color EditorBackColor { get => txtKlucz.BackColor; set => txtKlucz.BackColor = value; }
        /// <summary>
        /// Read-only also disables search, so the key cannot be changed through it either.
        /// </summary>
        public bool ReadOnly { get => txtKlucz.ReadOnly; set { txtKlucz.ReadOnly = value; btnSzukaj.Enabled = !value; } }

        /// <summary>Szerokość pola klucza względem opisu</summary>
        public decimal StosunekDlugosci { get => stosunekDlugosci; set { stosunekDlugosci = value <= 0 ? 1 : value; Rozmiesc(); } }

        /// <summary>Klucz pozycji</summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text { get => txtKlucz.Text; set => txtKlucz.Text = value ?? ""; }

        /// <summary>Pozycja słownika o kluczu z pola (null, gdy jej nie ma); ustawienie pozycji wpisuje jej klucz</summary>
        public IKlasaDziedzinowa Wartosc
        {
            get
            {
                IKlasaDziedzinowa k = Klasa();
                // Empty text means no item and the class is not asked; otherwise the prefixed key
                // is passed, so CzlonPrzed "PL" and text "01" ask for "PL01".
                return k == null || Text == "" ? null : k.I_PobierzObiekt(Klucz());
            }
            set
            {
                // Writes the item's key directly into Text without removing CzlonPrzed or CzlonPo;
                // null empties the field. The change in text runs the TextChanged path, which also
                // updates the description.
                Text = value != null ? value.I_DajKlucz() : "";
            }
        }

        private string Klucz() => (CzlonPrzed ?? "") + Text + (CzlonPo ?? "");

        private IKlasaDziedzinowa Klasa()
        {
            if (string.IsNullOrEmpty(KlasaDziedzinowa)) return null;
            // The cached instance is reused only while the name is unchanged.
            if (klasa != null && klasaNazwa == KlasaDziedzinowa) return klasa;
            // Takes the first loaded assembly that knows the full type name; the false argument
            // makes a missing type return null instead of throwing.
            Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(KlasaDziedzinowa, false)).FirstOrDefault(x => x != null);
            if (t == null && !string.IsNullOrEmpty(PlikDLL))
            {
                // Fallback: PlikDLL is resolved against the program directory, and a missing file
                // leaves t null.
                string plik = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PlikDLL);
                if (File.Exists(plik)) t = Assembly.LoadFrom(plik).GetType(KlasaDziedzinowa, false);
            }
            // A failed lookup leaves klasa null, so the next call searches again.
            klasaNazwa = KlasaDziedzinowa;
            // The true argument allows a non-public parameterless constructor; a type that does
            // not implement IKlasaDziedzinowa yields null.
            klasa = t == null ? null : Activator.CreateInstance(t, true) as IKlasaDziedzinowa;
            return klasa;
        }

        private void Rozpoznaj()
        {
            IKlasaDziedzinowa k = Klasa();
            // With no class or empty text, the label is cleared.
            lblOpis.Text = k == null || Text == "" ? "" : k.I_PobierzOpis(Klucz());
            // Any edit removes a shown error until the next Sprawdz.
            if (PokazujBledy) bledy.SetError(this, "");
        }

        /// <summary>Błąd pola ("" gdy poprawne); pokazuje go przy polu, gdy PokazujBledy</summary>
        public string Sprawdz()
        {
            string blad = "";
            // Empty text is an error only when Wymagane; the message then names the field, e.g.
            // "Proszę wypełnić pole Kod.".
            if (Text == "")
                blad = Wymagane ? "Proszę wypełnić pole" + (string.IsNullOrEmpty(_NazwaPola) ? "" : " " + _NazwaPola) + "." : "";
            // własna walidacja formularza (jej komunikat, np. "Brak kontrahenta w słowniku") przed ogólnym sprawdzeniem klucza
            if (blad == "" && _CustomValidation != null)
            {
                CustomValidationEventArgs e = new CustomValidationEventArgs();
                _CustomValidation(this, e);
                // Only a CriticalError produces a message; otherwise the field passes this step.
                if (e.CriticalError) blad = e.ErrorMessage ?? "";
            }
            // Key validity comes last and applies only to non-empty text, with TylkoPoprawne set
            // and a class found; the second Klasa() call returns the cached instance.
            if (blad == "" && Text != "" && TylkoPoprawne && Klasa() != null && !Klasa().I_SprawdzPoprawnosc(Klucz()))
                blad = "Nie ma pozycji o podanym kluczu.";
            // An empty message also clears an icon left from an earlier check.
            if (PokazujBledy) bledy.SetError(this, blad);
            return blad;
        }

        /// <summary>Błąd pola dla InfraFormExtender.Validate (null, gdy poprawne)</summary>
        string IPoleSprawdzane.Sprawdz()
        {
            // Maps the empty-string result of the public Sprawdz to the null the form validator
            // expects.
            string blad = Sprawdz();
            return blad == "" ? null : blad;
        }

        public void _ClearErrors() => bledy.SetError(this, "");

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Rozmiesc();
        }

        private void Rozmiesc()
        {
            // Row height is at least 20, or the text box's preferred height when that is taller.
            int h = Math.Max(txtKlucz.PreferredHeight, 20);
            // At least 10 pixels, even when the control is narrower than the button.
            int dostepne = Math.Max(Width - btnSzukaj.Width, 10);
            // The key takes ratio/(ratio+1) of the width left after the button: a width of 260 and
            // a 24-pixel button leave 236, so ratio 1 gives 118 and ratio 3 gives 177.
            int klucz = (int)(dostepne * stosunekDlugosci / (stosunekDlugosci + 1));
            txtKlucz.SetBounds(0, 0, klucz, h);
            btnSzukaj.SetBounds(klucz, 0, btnSzukaj.Width, h);
            // The label starts 2 pixels after the button and takes the rest of the width, never
            // less than 0.
            lblOpis.SetBounds(klucz + btnSzukaj.Width + 2, 0, Math.Max(dostepne - klucz - 2, 0), h);
        }
    }
}
