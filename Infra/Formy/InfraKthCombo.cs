using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Bazy;
using Infra.Standardy.KatalogKth;

namespace Infra.Formy
{
    /// <summary>
    /// Pole wyboru kontrahenta: tekst to symbol kontrahenta w słowniku _FiltrSySlow, wartość to Kontrahent
    /// (słownik i symbol); pole wymagane (_Wymagane) puste po opuszczeniu pokazuje wykrzyknik z nazwą pola. Lista rozwijana
    /// (InfraKthComboForm) pokazuje kontrahentów słownika z bazy programu; przycisk szukania zgłasza BtnSzukajClick
    /// </summary>
    public partial class InfraKthCombo : C1DropDownControl
    {
        readonly ErrorProvider wykrzyknik = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };
        readonly Button btnSzukaj = new Button { Name = "btnSzukaj", Text = "...", Width = 20, Dock = DockStyle.Right, TabStop = false, Visible = false };
        EventHandler btnSzukajClick;
        DataTable lista;

        public InfraKthCombo()
        {
            Controls.Add(btnSzukaj);
            btnSzukaj.Click += (s, e) => { if (Enabled && !ReadOnly) btnSzukajClick?.Invoke(this, EventArgs.Empty); };
        }

        /// <summary>Przycisk szukania kontrahenta (widoczny, gdy ktoś go obsługuje)</summary>
        public event EventHandler BtnSzukajClick
        {
            add { btnSzukajClick += value; btnSzukaj.Visible = btnSzukajClick != null; }
            remove { btnSzukajClick -= value; btnSzukaj.Visible = btnSzukajClick != null; }
        }

        /// <summary>Czy lista pokazuje kolumnę słownika</summary>
        public bool _PokazKolumneSySlow { get; set; }

        /// <summary>Czy lista pokazuje kolumnę e-maila kontrahenta</summary>
        public bool _PokazKolumneEMail { get; set; }

        /// <summary>Wybrany kontrahent (null: brak wyboru)</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Kontrahent _WybranyKontrahent
        {
            get { return Value as Kontrahent; }
            set { if (value == null) { Value = DBNull.Value; Text = ""; } else WybierzKth(value.SySlow, value.SyKth); }
        }

        /// <summary>Ustawia w polu kontrahenta słownika</summary>
        public void WybierzKth(string sySlow, string syKth)
        {
            _FiltrSySlow = sySlow;
            Value = new Kontrahent { SySlow = sySlow, SyKth = syKth };
            Text = syKth;
        }

        /// <summary>Lista kontrahentów zostanie wczytana z bazy na nowo (przy najbliższym rozwinięciu)</summary>
        public void PobierzDane()
        {
            lista = null;
        }

        /// <summary>Kontrahenci słownika pola (SySlow, SyKth, NaSkrKth, NIP, z _PokazKolumneEMail także EMail), po symbolu</summary>
        public DataTable DajListe()
        {
            if (lista != null && (!_AutomatyczniePobierajDane || Equals(lista.ExtendedProperties["SySlow"], _FiltrSySlow))) return lista;
            DostepBd baza = FabrykaDostepu.DajDostepBd();
            lista = baza.PolDajDT_DA("select k.SySlow, k.SyKth, k.NaSkrKth, k.NIP" +
                (_PokazKolumneEMail ? ", (select min(m.Zawartosc) from XMedia m where m.SySlow = k.SySlow and m.SyKlucz = k.SyKth and m.GrMedia = '40EMAIL') EMail" : "") +
                " from XSlKth k where k.SySlow = @0 order by k.SyKth", _FiltrSySlow ?? "", DbType.AnsiString, Math.Max((_FiltrSySlow ?? "").Length, 1));
            lista.ExtendedProperties["SySlow"] = _FiltrSySlow;
            return lista;
        }

        /// <summary>Czy lista kontrahentów jest czytana z bazy (false: lista podana przez UstawDane)</summary>
        public bool _AutomatyczniePobierajDane { get; set; } = true;

        /// <summary>Lista rozwijana pokazuje podanych kontrahentów (z nazwą skróconą i NIP-em z bazy, gdy są w niej)</summary>
        public void UstawDane(Kontrahent[] kontrahenci)
        {
            DataTable dt = new DataTable();
            foreach (string k in new[] { "SySlow", "SyKth", "NaSkrKth", "NIP" }) dt.Columns.Add(k, typeof(string));
            DostepBd baza = FabrykaDostepu.DajDostepBd();
            foreach (Kontrahent k in kontrahenci)
            {
                DataTable opis = baza.PolDajDT_DA("select NaSkrKth, NIP from XSlKth where SySlow = @0 and SyKth = @1",
                    k.SySlow ?? "", DbType.AnsiString, Math.Max((k.SySlow ?? "").Length, 1), k.SyKth ?? "", DbType.AnsiString, Math.Max((k.SyKth ?? "").Length, 1));
                dt.Rows.Add(k.SySlow, k.SyKth, opis.Rows.Count > 0 ? opis.Rows[0][0] : null, opis.Rows.Count > 0 ? opis.Rows[0][1] : null);
            }
            if (kontrahenci.Length > 0) _FiltrSySlow = kontrahenci[0].SySlow;
            dt.ExtendedProperties["SySlow"] = _FiltrSySlow;
            lista?.Dispose();
            lista = dt;
        }

        /// <summary>Szerokość listy rozwijanej</summary>
        public int _DropDownWidth { get; set; }

        /// <summary>Nazwa pola w komunikatach</summary>
        public string _NazwaPola { get; set; } = "";

        /// <summary>Czy pole musi być wypełnione</summary>
        public bool _Wymagane { get; set; }

        /// <summary>Czy puste pole pokazuje nazwę pola jako znak wodny</summary>
        public bool CzyPokazacZnakWodnyPustyTekst { get; set; }

        /// <summary>Słownik (grupa kontrahentów), z którego wybiera się kontrahenta</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string _FiltrSySlow { get; set; }

        /// <summary>Symbol z tekstu pola to kontrahent słownika _FiltrSySlow</summary>
        protected override bool Parsuj(string tekst, out object wynik)
        {
            string t = (tekst ?? "").Trim();
            wynik = t.Length == 0 ? (object)DBNull.Value : new Kontrahent { SySlow = _FiltrSySlow, SyKth = t };
            return true;
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            wykrzyknik.SetError(this, _Wymagane && string.IsNullOrWhiteSpace(Text) ? "Nie wypełniono pola: " + _NazwaPola : "");
            base.OnValidating(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) { wykrzyknik.Dispose(); lista?.Dispose(); }
            base.Dispose(disposing);
        }
    }
}
