using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Wybór miejscowości ze słownika XSlMiast, zawężony do kraju _Kraj (symbol; pusty: wszystkie). SelectedValue to
    /// numer miejscowości jako short (-1: brak wyboru; ustawić można też int), SelectedText jej nazwa. Pole sprawdza
    /// InfraFormExtender.Validate formularza (_Wymagane: wybór obowiązkowy).
    /// </summary>
    public class MiastaComboBox : UserControl, IPoleSprawdzane
    {
        const short Brak = -1;
        readonly ComboBox combo = new ComboBox();
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly DataTable miasta = new DataTable();
        string kraj = "";
        bool wczytane;
        short wybrane = Brak;
        bool ustawianie;

        public MiastaComboBox()
        {
            miasta.Columns.Add("NrMiasta", typeof(short));
            miasta.Columns.Add("NMiasta", typeof(string));
            miasta.PrimaryKey = new[] { miasta.Columns["NrMiasta"] };
            combo.Dock = DockStyle.Fill;
            combo.DropDownStyle = ComboBoxStyle.DropDown;
            combo.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            combo.AutoCompleteSource = AutoCompleteSource.ListItems;
            combo.DisplayMember = "NMiasta";
            combo.ValueMember = "NrMiasta";
            combo.SelectedIndexChanged += (s, e) => { if (!ustawianie) Ustaw(combo.SelectedValue is short nr ? nr : Brak); };
            combo.Leave += (s, e) => UzgodnijTekst();
            Controls.Add(combo);
            Size = new Size(200, 22);
        }

        /// <summary>Zmiana wybranej miejscowości</summary>
        public event EventHandler SelectedValueChanged;

        /// <summary>Symbol kraju, którego miejscowości są na liście (pusty: wszystkie)</summary>
        [DefaultValue("")]
        public string _Kraj
        {
            get => kraj;
            set
            {
                value = value ?? "";
                if (value == kraj && wczytane) return;
                kraj = value;
                wczytane = false;
                if (!CzyProjektant) Wczytaj();
            }
        }

        /// <summary>Nazwa pola w komunikatach błędów</summary>
        public string _Nazwa { get; set; } = "";

        /// <summary>Czy wybór miejscowości jest obowiązkowy</summary>
        [DefaultValue(false)]
        public bool _Wymagane { get; set; }

        /// <summary>Uprawnienia operatora (słownik czyta się przez XSlMiast)</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Uprawnienia Uprawnienia { get; set; }

        /// <summary>Tylko do odczytu: bez zmiany wyboru</summary>
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get => !combo.Enabled;
            set => combo.Enabled = !value;
        }

        /// <summary>Numer wybranej miejscowości (short; -1: brak); przyjmuje short, int albo null</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SelectedValue
        {
            get => wybrane;
            set
            {
                short nr = value == null || value is DBNull ? Brak : Convert.ToInt16(value);
                if (nr != Brak && !CzyProjektant)
                {
                    if (!wczytane) Wczytaj();
                    if (miasta.Rows.Find(nr) == null)
                    {
                        XSlMiast m = XSlMiast.DajObiekt(nr);
                        if (m == null) throw new ArgumentException("Brak miejscowości o numerze " + nr + " w słowniku");
                        miasta.Rows.Add(nr, m.nMiasta);
                    }
                }
                Ustaw(nr);
            }
        }

        /// <summary>Nazwa wybranej miejscowości (pusta: brak wyboru)</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedText
        {
            get
            {
                DataRow r = wybrane == Brak ? null : miasta.Rows.Find(wybrane);
                return r == null ? "" : (string)r["NMiasta"];
            }
        }

        /// <summary>Czyści oznaczenie błędu</summary>
        public void _ClearErrors() => wykrzyknik.SetError(this, "");

        /// <summary>Sprawdza wybór (wymagany); zwraca komunikat błędu albo null</summary>
        public string Sprawdz()
        {
            _ClearErrors();
            if (!_Wymagane || wybrane != Brak) return null;
            string blad = (string.IsNullOrEmpty(_Nazwa) ? "Miejscowość" : _Nazwa) + ": wybierz miejscowość ze słownika";
            wykrzyknik.SetError(this, blad);
            return blad;
        }

        /// <summary>Czy wybór jest poprawny (pokazuje błąd przy polu)</summary>
        public bool _IsOk() => Sprawdz() == null;

        bool CzyProjektant => DesignMode || LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (!wczytane && !CzyProjektant) Wczytaj();
        }

        void Wczytaj()
        {
            DataSet ds = string.IsNullOrEmpty(kraj) ? XSlMiast.DajWszystko(new DataSet()) : XSlMiast.DajWszystkoDlaCzynsze(new DataSet(), kraj);
            ustawianie = true;
            try
            {
                miasta.Clear();
                foreach (DataRow r in ds.Tables["XSlMiast"].Rows)
                {
                    short nr = Convert.ToInt16(r["NrMiasta"]);
                    if (miasta.Rows.Find(nr) == null) miasta.Rows.Add(nr, r["NMiasta"] as string ?? "");
                }
                wczytane = true;
                combo.DataSource = null;
                combo.DisplayMember = "NMiasta";
                combo.ValueMember = "NrMiasta";
                combo.DataSource = miasta;
            }
            finally
            {
                ustawianie = false;
            }
            // The selection survives a change of country only if the city is on the new list.
            Ustaw(wybrane != Brak && miasta.Rows.Find(wybrane) != null ? wybrane : Brak);
        }

        void Ustaw(short nr)
        {
            ustawianie = true;
            try
            {
                if (nr == Brak) { combo.SelectedIndex = -1; combo.Text = ""; }
                else if (combo.DataSource != null) combo.SelectedValue = nr;
            }
            finally
            {
                ustawianie = false;
            }
            if (nr == wybrane) return;
            wybrane = nr;
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        // Typed text that names no listed city clears the choice; a name that matches one selects it.
        void UzgodnijTekst()
        {
            if (ReadOnly) return;
            int i = combo.FindStringExact(combo.Text);
            Ustaw(i < 0 ? Brak : (short)((DataRowView)combo.Items[i])["NrMiasta"]);
        }
    }
}
