/*
 * Builds the WinForms screens that restrict what an operator may do in one data area, given by a
 * table and a dictionary symbol. The flow runs from the operator list
 * (FrmXSlowOperatorWyborOperatora) to that operator's rules (FrmXSlowOperator) and then to the
 * editor for a single rule (FrmXSlowOperatorDM). FrmXSlowOperatorTest tries a symbol and an action
 * against the rules, and FrmWyborOperatora is a plain operator picker. None of the forms touches
 * the database; each delegates loading, saving, ordering and checking to the CntrlXSlowOperator it
 * is given. Table, dictionary symbol and extra actions pass unchanged down this chain, so every
 * screen works on the same area.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra.Refleksja;

namespace Infra.XInfra
{
    /// <summary>
    /// Wybór operatora do definiowania ograniczeń obszaru danych (tabela, słownik): operatorzy ze znacznikami
    /// działań, dla których mają reguły
    /// </summary>
    public class FrmXSlowOperatorWyborOperatora : FrmSlownikBaza
    {
        readonly CntrlXSlowOperator cntrl;
        readonly DSXSlowOperWyborOperatora ds = new DSXSlowOperWyborOperatora();
        readonly string tabela, sySlow, nazwaTabeli;
        readonly string[] dzialaniaDodatkowe;

        public FrmXSlowOperatorWyborOperatora(Uprawnienia upr, CntrlXSlowOperator cntrl, string tabela, string sySlow, string nazwaTabeli,
            XOkresy okres, params string[] dzialaniaDodatkowe) : base("Obszary uprawnień: " + nazwaTabeli)
        {
            this.cntrl = cntrl;
            this.tabela = tabela;
            this.sySlow = sySlow;
            this.nazwaTabeli = nazwaTabeli;
            this.dzialaniaDodatkowe = dzialaniaDodatkowe;
            // Operators are not added here, so Dodaj is hidden. Zmien and Usun are relabelled
            // because they act on an operator's whole set of rules.
            btnDodaj.Visible = false;
            btnZmien.Text = "Ograniczenia";
            btnUsun.Text = "Usuń ograniczenia";
            btnZmien.AutoSize = btnUsun.AutoSize = true;
            // Runs the check for the operator in the current row; does nothing when no row is
            // selected.
            DodajPrzycisk("btnTestuj", "Testuj", () => { DataRow r = Biezacy; if (r != null) cntrl.TestujUprawnienia(true, this, tabela, sySlow, nazwaTabeli, Operator(r), dzialaniaDodatkowe); });
        }

        /// <summary>
        /// Every button and override reads the operator name from the Operator column of the row.
        /// </summary>
        static string Operator(DataRow r) => r["Operator"].ToString();

        protected override DataTable Wczytaj() => cntrl.DajDaneOgraniczeniaOperatorow(ds, tabela, sySlow, dzialaniaDodatkowe).XSlowOperatorUpr;

        protected override object Zmien(DataRow wiersz)
        {
            // Opens the rule list for this operator and returns null, because this step produces
            // no object.
            cntrl.DefiniowanieOgraniczenDlaOperatora(tabela, sySlow, nazwaTabeli, Operator(wiersz), dzialaniaDodatkowe);
            return null;
        }

        /// <summary>
        /// Removes every rule of the operator for this table and dictionary, not just a single
        /// rule.
        /// </summary>
        protected override void Usun(DataRow wiersz) => cntrl.UsunWszystkieOgraniczenia(tabela, sySlow, Operator(wiersz));
    }

    /// <summary>Reguły ograniczeń operatora dla obszaru danych: dopisanie, zmiana, usunięcie, kolejność (priorytet)</summary>
    public class FrmXSlowOperator : FrmSlownikBaza
    {
        readonly CntrlXSlowOperator cntrl;
        readonly DSXSlowOperator ds = new DSXSlowOperator();
        readonly string tabela, sySlow, nazwaTabeli, oper;
        readonly string[] dzialaniaDodatkowe;
        /// <summary>
        /// Null shows all actions; only PokazOgraniczeniaDlaDzialania sets it.
        /// </summary>
        string dzialanie;

        public FrmXSlowOperator(Uprawnienia upr, CntrlXSlowOperator cntrl, string tabela, string sySlow, string nazwaTabeli, string oper,
            XOkresy okres, params string[] dzialaniaDodatkowe) : base("Ograniczenia operatora " + oper + ": " + nazwaTabeli)
        {
            this.cntrl = cntrl;
            this.tabela = tabela;
            this.sySlow = sySlow;
            this.nazwaTabeli = nazwaTabeli;
            this.oper = oper;
            this.dzialaniaDodatkowe = dzialaniaDodatkowe;
            // The list is reloaded after each priority move so the new order is visible.
            DodajPrzycisk("btnWGore", "W górę", () => { DataRow r = Biezacy; if (r != null) { cntrl.PrzesunPriorytetWGore(Regula(r)); Odswiez(); } });
            DodajPrzycisk("btnWDol", "W dół", () => { DataRow r = Biezacy; if (r != null) { cntrl.PrzesunPriorytetWDol(Regula(r)); Odswiez(); } });
        }

        static XSlowOperator Regula(DataRow r) => XSlowOperator.DataRow2XSlowOperator(r);

        protected override DataTable Wczytaj()
        {
            cntrl.DajOgraniczeniaOperatora(ds, tabela, sySlow, oper, dzialaniaDodatkowe);
            // Single quotes are doubled as the DataView filter syntax requires, so action O'K
            // becomes Dzialanie = 'O''K'. An empty filter shows all rows. The filter is reapplied
            // on every reload, after the data are fetched.
            ds.XSlowOperator.DefaultView.RowFilter = dzialanie == null ? "" : "Dzialanie = '" + dzialanie.Replace("'", "''") + "'";
            return ds.XSlowOperator;
        }

        protected override object Dodaj() => cntrl.Dodaj(this, tabela, sySlow, nazwaTabeli, oper, dzialaniaDodatkowe);
        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(tabela, this, sySlow, nazwaTabeli, oper, Regula(wiersz), dzialaniaDodatkowe);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(Regula(wiersz));

        /// <summary>Pokazuje (modalnie) tylko reguły jednego działania</summary>
        public void PokazOgraniczeniaDlaDzialania(string dzialanie, IWin32Window oknoRodzica)
        {
            this.dzialanie = dzialanie;
            // The action is set before ShowDialog so that the very first load is already filtered.
            Text += " - " + dzialanie;
            ShowDialog(oknoRodzica);
        }
    }

    /// <summary>Dopisanie i zmiana reguły ograniczenia operatora</summary>
    public class FrmXSlowOperatorDM : FrmEdycjaBaza
    {
        readonly CntrlXSlowOperator cntrl;
        readonly string tabela, sySlow, oper;
        readonly XOkresy okres;

        public FrmXSlowOperatorDM(Uprawnienia upr, CntrlXSlowOperator cntrl, string tabela, string sySlow, string nazwaTabeli, string oper,
            XOkresy okres, params string[] dzialaniaDodatkowe) : base("Ograniczenie operatora " + oper + ": " + nazwaTabeli)
        {
            this.cntrl = cntrl;
            this.tabela = tabela;
            this.sySlow = sySlow;
            this.oper = oper;
            this.okres = okres;
            DataTable dzialania = cntrl.DajStandardoweDzialania().KluczWartosc;
            // Extra actions are merged into the standard list, each with the same text as key and
            // value. Rows.Find needs a primary key on the table and skips actions already present,
            // so no duplicates appear.
            foreach (string d in dzialaniaDodatkowe ?? new string[0])
                if (dzialania.Rows.Find(d) == null) dzialania.Rows.Add(d, d);
            DodajPoleWyboru("Działanie", "dzialanie", dzialania, "Wartosc", "Klucz", true);
            DodajPole("Symbol (albo maska)", "kod32");
            DodajPole("Symbol to maska (*, ?)", "kodToMaska");
            DodajPole("Zakres od", "zakresOd32");
            DodajPole("Zakres do", "zakresDo32");
            DodajPole("Dozwolone", "dozwolone");
            DodajPole("Obowiązuje od dnia", "dataOd");
            DodajPole("Obowiązuje do dnia", "dataDo");
            Button szukaj = new Button { Name = "btnSzukajSymbolu", Text = "Szukaj symbolu", AutoSize = true };
            // A null search result leaves the symbol field unchanged.
            szukaj.Click += (s, e) => { string sy = cntrl.SzukajSymbolu(sySlow, this); if (sy != null) Kontrolka("kod32").Text = sy; };
            // Adding the button to the OK button's container places it among the dialog buttons.
            btnOK.Parent.Controls.Add(szukaj);
        }

        public XSlowOperator Dodaj(IWin32Window oknoRodzica) => (XSlowOperator)Edytuj(new XSlowOperator(), true, oknoRodzica);
        public XSlowOperator Modyfikuj(XSlowOperator xso, IWin32Window oknoRodzica) => (XSlowOperator)Edytuj(xso, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSlowOperator x = (XSlowOperator)obiekt;
            // A rule needs either a symbol or both ends of a range; a range with one end missing
            // and no symbol is rejected.
            if (string.IsNullOrEmpty(x.kod32) && (string.IsNullOrEmpty(x.zakresOd32) || string.IsNullOrEmpty(x.zakresDo32)))
                return "Podaj symbol albo zakres symboli od - do";
            // A mask cannot be given as a range, so when kodToMaska is set the symbol itself is
            // required.
            if (x.kodToMaska == true && string.IsNullOrEmpty(x.kod32)) return "Podaj maskę symboli";
            // symbol (nie maska) słownika z klasą dziedzinową musi w nim istnieć; klucz jak w polu słownika: symbol i za nim
            // symbol słownika (segmenty struktury XSlowSO: rozdzielone znakiem nowej linii)
            string klasa = XNagObEw.DajXNagObEw(sySlow)?.klasa;
            // The existence check runs only for a plain symbol, and only when the dictionary's
            // class resolves to a type. For example, kod32 "A1" in dictionary "KON" is looked up
            // as "A1\nKON" when the class is XSlowSO and as "A1KON" otherwise.
            if (x.kodToMaska != true && !string.IsNullOrEmpty(x.kod32) && CntrlRefleksja.DajTyp(klasa) != null
                && !cntrl.CzySymbolIstnieje(sySlow, x.kod32 + (klasa == typeof(XSlowSO).FullName ? "\n" : "") + sySlow))
                return "Symbolu " + x.kod32 + " nie ma w słowniku " + sySlow;
            // Equal dates pass; only a start date later than the end date is rejected.
            if (x.dataOd != null && x.dataDo != null && x.dataOd > x.dataDo) return "Data początku jest późniejsza niż data końca";
            return null;
        }

        protected override void Zapisz()
        {
            XSlowOperator x = (XSlowOperator)obiekt;
            // An edit keeps the key fields, number and priority as loaded, and saves only through
            // ModyfikujInt.
            if (!nowy)
            {
                cntrl.ModyfikujInt(x);
                return;
            }
            x.tabela = tabela;
            x.sySlow = sySlow;
            x._operator = oper;
            x.okresO = okres.okresO;
            // The form has already set dzialanie, so the new rule gets the next number and the
            // next priority within its own table, dictionary, operator and action.
            x.lp = cntrl.DajNastepneLP(tabela, sySlow, oper, x.dzialanie);
            x.priorytet = cntrl.DajNastepnyPriorytet(tabela, sySlow, oper, x.dzialanie);
            cntrl.DodajInt(x);
        }
    }

    /// <summary>Sprawdzenie, czy operator może wykonać działanie na symbolu wg jego reguł</summary>
    public class FrmXSlowOperatorTest : Form
    {
        internal readonly TextBox txtSymbol = new TextBox { Name = "txtSymbol", Width = 200 };
        internal readonly ComboBox cbDzialanie = new ComboBox { Name = "cbDzialanie", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        internal readonly Label lblWynik = new Label { Name = "lblWynik", AutoSize = true };

        public FrmXSlowOperatorTest(Uprawnienia upr, CntrlXSlowOperator cntrl, string tabela, string sySlow, string nazwaTabeli, string oper,
            XOkresy okres, params string[] dzialaniaDodatkowe)
        {
            Text = "Test uprawnień operatora " + oper + ": " + nazwaTabeli;
            ClientSize = new Size(420, 140);
            StartPosition = FormStartPosition.CenterParent;
            DataTable dzialania = cntrl.DajStandardoweDzialania().KluczWartosc;
            foreach (string d in dzialaniaDodatkowe ?? new string[0])
                if (dzialania.Rows.Find(d) == null) dzialania.Rows.Add(d, d);
            // The combo shows Klucz and passes Wartosc; for extra actions both hold the same text.
            cbDzialanie.DataSource = dzialania;
            cbDzialanie.ValueMember = "Wartosc";
            cbDzialanie.DisplayMember = "Klucz";
            Button sprawdz = new Button { Name = "btnSprawdz", Text = "Sprawdź" };
            Button zamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel };
            sprawdz.Click += (s, e) =>
            {
                try
                {
                    // The symbol is trimmed before the check. Any exception, including one from an
                    // empty action selection, is shown through ErrorSzablon, and the result label
                    // keeps its previous text.
                    bool wolno = cntrl.CzyUprawniony(tabela, sySlow, oper, cbDzialanie.SelectedValue.ToString(), txtSymbol.Text.Trim());
                    lblWynik.Text = wolno ? "Dozwolone" : "Zabronione";
                }
                catch (System.Exception ex)
                {
                    OknaDialogowe.ErrorSzablon(this, ex);
                }
            };
            FlowLayoutPanel p = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            p.Controls.AddRange(new Control[] { new Label { Text = "Symbol", AutoSize = true }, txtSymbol, cbDzialanie, lblWynik });
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { zamknij, sprawdz });
            Controls.Add(p);
            Controls.Add(przyciski);
            // Enter runs the check and Esc closes the dialog.
            AcceptButton = sprawdz;
            CancelButton = zamknij;
        }
    }

    /// <summary>Wybór operatora (użytkownika systemu)</summary>
    public class FrmWyborOperatora : FrmSlownikBaza
    {
        readonly CntrlXSlowOperator cntrl;
        readonly DSXSlowOperWyborOperatora ds = new DSXSlowOperWyborOperatora();

        public FrmWyborOperatora(Uprawnienia upr, CntrlXSlowOperator cntrl, XOkresy okres) : base("Wybór operatora")
        {
            this.cntrl = cntrl;
            // Works only as a picker: adding, changing and deleting operators are hidden.
            btnDodaj.Visible = btnZmien.Visible = btnUsun.Visible = false;
        }

        protected override DataTable Wczytaj()
        {
            cntrl.DajWszystkichOperatorow(ds);
            return ds.XSlowOperatorUpr;
        }

        /// <summary>
        /// The selected object is the operator name, which is why SzukajOperatora can cast the
        /// result to string.
        /// </summary>
        protected override object Obiekt(DataRow wiersz) => wiersz["Operator"].ToString();

        public string SzukajOperatora(bool showInTaskbar, IWin32Window oknoRodzica)
        {
            // Set before SzukajObiektu shows the form, so the setting takes effect for that
            // display.
            ShowInTaskbar = showInTaskbar;
            return (string)SzukajObiektu(oknoRodzica);
        }
    }
}
