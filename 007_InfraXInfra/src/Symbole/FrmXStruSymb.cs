/*
 * Holds the windows for symbol structures of a period. FrmXStruSymb lists the structures and
 * refuses to delete one whose table already has symbols. FrmXStruSymbDM edits a structure header
 * and, only when the structure is new, builds its members in an in-memory table checked against
 * the symbol length and member count. FrmXStruSymbMetryczka shows the header and members with
 * their operator and time of change. FrmXProcSymb builds an actual symbol value: the user fills
 * one value per member, the values are checked, and they are joined with the members' separators.
 * Modyfikuj splits an existing symbol back into member values first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;

namespace Infra.XInfra
{
    /// <summary>Definicje struktur symboli okresu: dopisanie (z członami), zmiana opisu, usunięcie, metryczka</summary>
    public class FrmXStruSymb : FrmSlownikBaza
    {
        readonly CntrlXStruSymb cntrl;
        readonly XOkresy okres;
        readonly DSXStruSymbMod ds = new DSXStruSymbMod();

        public FrmXStruSymb(Uprawnienia upr, CntrlXStruSymb cntrl, XOkresy okres) : base("Definicja struktur symboli")
        {
            this.cntrl = cntrl;
            this.okres = okres;
            DodajPrzycisk("btnMetryczka", "Metryczka", () => { DataRow r = Biezacy; if (r != null) cntrl.Metryczka(XStruSymb.DataRow2XStruSymb(r), this); });
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds, okres.okresO).XStruSymb;

        protected override object Dodaj()
        {
            // When the controller reports that a new structure is not possible, an information box
            // is shown and null is returned, so nothing is added.
            if (cntrl.CzyDopisywanieSymboluMozliwe()) return cntrl.Dodaj(this);
            OknaDialogowe.AsteriskSzablon("Wszystkie obiekty ewidencyjne mają już zdefiniowaną strukturę symbolu w tym okresie", "Struktura symbolu", this);
            return null;
        }

        protected override object Zmien(DataRow wiersz) => cntrl.Modyfikuj(XStruSymb.DataRow2XStruSymb(wiersz), this);

        protected override void Usun(DataRow wiersz)
        {
            XStruSymb ent = XStruSymb.DataRow2XStruSymb(wiersz);
            // The check that decides whether the structure is in use depends on the table. XSZlec
            // has its own check, and every other table is checked through KAIM.
            bool uzywana = ent.tablica == CntrlXStruSymb.TablicaXSZlec ? cntrl.CzyXSZlecMaWiersze(ent.okresO.Value) : cntrl.CzyKAIMMaWiersze(ent.okresO.Value);
            if (uzywana) throw new InvalidOperationException("Struktura jest używana: obiekty ewidencyjne okresu mają już symbole");
            cntrl.Usun(ent);
        }
    }

    /// <summary>Dopisanie struktury symbolu (obiekt, długość, liczba członów, człony) i zmiana jej opisu</summary>
    public class FrmXStruSymbDM : FrmEdycjaBaza
    {
        readonly CntrlXStruSymb cntrl;
        readonly XOkresy okres;
        readonly DSXStruSymbCzl dsCzl = new DSXStruSymbCzl();
        /// <summary>
        /// The grid is read-only. Members are changed only through the buttons below it, which work
        /// on dsCzl.
        /// </summary>
        internal readonly DataGridView gridCzlony = new DataGridView
        {
            Name = "gridCzlony", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        readonly FlowLayoutPanel przyciskiCzlonow = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };

        public FrmXStruSymbDM(Uprawnienia upr, CntrlXStruSymb cntrl, XOkresy okres) : base("Struktura symbolu")
        {
            this.cntrl = cntrl;
            this.okres = okres;
            ClientSize = new Size(620, 480);
            GroupBox czlony = new GroupBox { Text = "Człony", Dock = DockStyle.Bottom, Height = 220 };
            czlony.Controls.Add(gridCzlony);
            czlony.Controls.Add(przyciskiCzlonow);
            Controls.Add(czlony);
            gridCzlony.DataSource = dsCzl.XStruSymbCzl;
            Przycisk("btnCzlonUsun", "Usuń człon", UsunCzlon);
            Przycisk("btnCzlonZmien", "Zmień człon", ZmienCzlon);
            Przycisk("btnCzlonDodaj", "Dodaj człon", DodajCzlon);
        }

        void Przycisk(string nazwa, string tekst, Action akcja)
        {
            Button b = new Button { Name = nazwa, Text = tekst, AutoSize = true };
            // Exceptions thrown by the member actions, such as the rule messages in DodajCzlon and
            // UsunCzlon, are shown in an error box instead of escaping the click handler.
            b.Click += (s, e) => { try { akcja(); } catch (Exception ex) { OknaDialogowe.ErrorSzablon(this, ex); } };
            przyciskiCzlonow.Controls.Add(b);
        }

        /// <summary>
        /// Reads the integer typed in a field. Empty or non-numeric text gives 0.
        /// </summary>
        int Liczba(string pole) => int.TryParse(Kontrolka(pole).Text.Trim(), out int w) ? w : 0;
        string NazwaTablicy => cntrl.DajNazweTabeli(Convert.ToString(((ComboBox)Kontrolka("tablica")).SelectedValue));
        /// <summary>
        /// The current grid row as a typed member row, or null when no row is selected.
        /// </summary>
        DSXStruSymbCzl.XStruSymbCzlRow Czlon => (gridCzlony.CurrentRow?.DataBoundItem as DataRowView)?.Row as DSXStruSymbCzl.XStruSymbCzlRow;

        void DodajCzlon()
        {
            // The count of members in the table is compared with the typed member count. An empty
            // or invalid count reads as 0, so adding is refused.
            if (dsCzl.XStruSymbCzl.Count >= Liczba("iloCzl")) throw new InvalidOperationException("Struktura ma już wszystkie człony (liczba członów: " + Liczba("iloCzl") + ")");
            int maxDl = cntrl.WyliczMaxDlugoscCzlonu(Liczba("dlugKol"), Liczba("iloCzl"), dsCzl);
            if (maxDl < 1) throw new InvalidOperationException("Długość symbolu nie wystarcza na następny człon");
            // The computed maximum is passed both as the limit and as the default length. The
            // current row count becomes nrCzlo, so the new member is numbered count+1.
            cntrl.DodajCzlon(maxDl, maxDl, NazwaTablicy, dsCzl.XStruSymbCzl.Count, dsCzl, this);
        }

        void ZmienCzlon()
        {
            DSXStruSymbCzl.XStruSymbCzlRow r = Czlon;
            if (r == null) return;
            // The row's own length is added to the controller's figure so that the edited member
            // can keep the length it already has.
            int maxDl = cntrl.WyliczMaxDlugoscCzlonu(Liczba("dlugKol"), Liczba("iloCzl"), dsCzl) + r.DlCzl;
            cntrl.ModyfikujCzlon(r, XStruSymbCzl.DataRow2XStruSymbCzl(r), maxDl, this);
        }

        void UsunCzlon()
        {
            DSXStruSymbCzl.XStruSymbCzlRow r = Czlon;
            // Only the member with the highest number can be removed. This keeps the numbers
            // running 1..n, which matches count+1 numbering in DodajCzlon: after removing 3 from
            // 1, 2, 3, the next member is 3 again.
            if (r == null || r.NrCzl != dsCzl.XStruSymbCzl.Max(x => x.NrCzl)) throw new InvalidOperationException("Usunąć można tylko ostatni człon");
            dsCzl.XStruSymbCzl.RemoveXStruSymbCzlRow(r);
        }

        DataTable Tablice(string[] nazwy)
        {
            DataTable dt = new DataTable("Tablice");
            dt.Columns.Add("Kod");
            dt.Columns.Add("Nazwa");
            foreach (string n in nazwy) dt.Rows.Add(cntrl.DajKodTabeli(n), n);
            return dt;
        }

        public XStruSymb Dodaj(IWin32Window oknoRodzica)
        {
            // A new structure offers only the tables returned by DajDopuszczalneTablice and starts
            // with the default symbol length and one member.
            DodajPola(cntrl.DajDopuszczalneTablice());
            return (XStruSymb)Edytuj(new XStruSymb { okresO = okres.okresO, dlugKol = CntrlXStruSymb.DomyslnaDlugoscSymbolu, iloCzl = 1 }, true, oknoRodzica);
        }

        public XStruSymb Modyfikuj(XStruSymb ent, IWin32Window oknoRodzica)
        {
            // Editing offers every table name, so the existing structure's table appears in the
            // list.
            DodajPola(CntrlXStruSymb.NazwyTabel);
            cntrl.DajCzlonyDlaSymbolu(ent, dsCzl);
            // The members of an existing structure are shown but locked. The length and member
            // count fields are disabled once the form loads, so only the description can change.
            przyciskiCzlonow.Enabled = false;
            Load += (s, e) => { Kontrolka("dlugKol").Enabled = false; Kontrolka("iloCzl").Enabled = false; };
            return (XStruSymb)Edytuj(ent, false, oknoRodzica);
        }

        void DodajPola(string[] tablice)
        {
            DodajPoleWyboru("Obiekt ewidencyjny", "tablica", Tablice(tablice), "Kod", "Nazwa", true);
            DodajPole("Długość symbolu", "dlugKol");
            DodajPole("Liczba członów", "iloCzl");
            DodajPole("Opis", "opisDef");
        }

        protected override string Sprawdz()
        {
            XStruSymb s = (XStruSymb)obiekt;
            if (string.IsNullOrEmpty(s.tablica)) return "Wybierz obiekt ewidencyjny";
            // The key column and column name are derived from the chosen table on every
            // validation, including edits.
            s.kolumna = cntrl.DajKodKolumny(s.tablica);
            s.naKolumny = cntrl.DajNazweKolumny(cntrl.DajNazweTabeli(s.tablica));
            // Existing structures skip the length and member checks because those fields are
            // locked.
            if (!nowy) return null;
            int max = cntrl.DajMaxDlugoscSymbolu(s.naKolumny);
            if (s.dlugKol == null || s.dlugKol < 1 || s.dlugKol > max) return "Długość symbolu musi być od 1 do " + max;
            // The member limit is computed from the length that has just been validated, so .Value
            // is safe to read here.
            int maxCzl = cntrl.WyliczMaxIloscCzlonow(s.dlugKol.Value);
            if (s.iloCzl == null || s.iloCzl < 1 || s.iloCzl > maxCzl) return "Liczba członów musi być od 1 do " + maxCzl;
            // The final check compares the members and their separators against the symbol length
            // and member count.
            if (!cntrl.CzyDanePoprawne(s.dlugKol.Value, s.iloCzl.Value, dsCzl))
                return "Długości członów z rozdzielającymi je znakami nie składają się na długość symbolu albo liczba członów jest inna";
            return null;
        }

        protected override void Zapisz()
        {
            // A new structure is saved together with its members from dsCzl. An edit saves only
            // the header.
            if (nowy) cntrl.DodajInt((XStruSymb)obiekt, dsCzl); else cntrl.ModyfikujInt((XStruSymb)obiekt);
        }
    }

    /// <summary>Metryczka struktury symbolu: nagłówek i człony z operatorem i czasem zmiany</summary>
    public class FrmXStruSymbMetryczka : Form
    {
        public FrmXStruSymbMetryczka(CntrlXStruSymb cntrl, Uprawnienia upr, XStruSymb ent, XOkresy okres)
        {
            Text = "Metryczka struktury symbolu " + ent.naKolumny;
            ClientSize = new Size(620, 320);
            StartPosition = FormStartPosition.CenterParent;
            DSXStruSymbMod ds = cntrl.GetDataMetryczka(new DSXStruSymbMod(), ent);
            DataGridView naglowek = new DataGridView { Name = "gridNaglowek", Dock = DockStyle.Top, Height = 70, ReadOnly = true, AllowUserToAddRows = false, DataSource = ds.XStruSymb };
            DataGridView czlony = new DataGridView { Name = "gridCzlony", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, DataSource = ds.XStruSymbCzl };
            Button zamknij = new Button { Name = "btnZamknij", Text = "Zamknij", DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // With docking, controls added later take their edge first. Adding the Fill grid first
            // lets it take the space left by the Top grid and the Bottom button.
            Controls.Add(czlony);
            Controls.Add(naglowek);
            Controls.Add(zamknij);
            CancelButton = zamknij;
        }
    }

    /// <summary>
    /// Budowa symbolu z członów struktury: wartość każdego członu (SLOWNIK: sprawdzana w słowniku, do wyszukania),
    /// człony łączone ich znakami rozdzielającymi
    /// </summary>
    public class FrmXProcSymb : Form
    {
        readonly CntrlXProcSymb cntrl;
        readonly DSXProcSymb ds = new DSXProcSymb();
        internal readonly DataGridView grid = new DataGridView
        {
            Name = "grid", Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        string symbol;

        public FrmXProcSymb(Uprawnienia upr, CntrlXProcSymb cntrl, XStruSymb struktura, int rok, XOkresy okres)
        {
            this.cntrl = cntrl;
            Text = "Symbol: " + struktura.naKolumny + " (" + rok + ")";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            XStruSymbCzl.DajWszystkoDlaSymboluSortNrCzl(ds, struktura.okresO.Value, struktura.tablica, struktura.kolumna);
            grid.DataSource = ds.XStruSymbCzl;
            // After each binding, every column is made read-only except Wartosc, so only the
            // member values can be typed in.
            grid.DataBindingComplete += (s, e) => { foreach (DataGridViewColumn c in grid.Columns) c.ReadOnly = c.Name != "Wartosc"; };
            Button ok = new Button { Name = "btnOK", Text = "OK" };
            Button anuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", DialogResult = DialogResult.Cancel };
            Button szukaj = new Button { Name = "btnSzukaj", Text = "Szukaj wartości", AutoSize = true };
            ok.Click += (s, e) => Zatwierdz();
            szukaj.Click += (s, e) =>
            {
                // The search runs only for a SLOWNIK member, and a null result leaves the current
                // value unchanged.
                if ((grid.CurrentRow?.DataBoundItem as DataRowView)?.Row is DSXProcSymb.XStruSymbCzlRow r && r.Funkcja == "SLOWNIK")
                {
                    string w = cntrl.WyszukajWartoscSlownik(r, this);
                    if (w != null) r.Wartosc = w;
                }
            };
            FlowLayoutPanel przyciski = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            przyciski.Controls.AddRange(new Control[] { anuluj, ok, szukaj });
            Controls.Add(grid);
            Controls.Add(przyciski);
            AcceptButton = ok;
            CancelButton = anuluj;
        }

        void Zatwierdz()
        {
            // EndEdit commits a cell that is still being edited, so its text is included in the
            // checks below.
            grid.EndEdit();
            foreach (DSXProcSymb.XStruSymbCzlRow r in ds.XStruSymbCzl)
            {
                // A null value is checked as an empty string. The first member that fails the
                // check stops the save with a warning.
                string w = r.IsWartoscNull() ? "" : r.Wartosc;
                if (!cntrl.CzyPoprawnaWartosc(r, w))
                {
                    OknaDialogowe.WarningSzablon("Niepoprawna wartość członu " + r.NrCzl + " (długość " + r.DlCzl + ")", "Uwaga", this);
                    return;
                }
            }
            if (!cntrl.CzyPoprawneCzlony(ds)) return;
            // Values are joined with each member's trimmed separator, and the last member's
            // separator is left out. For example, "01" with '-' and then "A" give "01-A". A space
            // separator trims to nothing.
            symbol = string.Concat(ds.XStruSymbCzl.Select((r, i) => r.Wartosc + (i < ds.XStruSymbCzl.Count - 1 ? r.ZnakRozdz.Trim() : "")));
            DialogResult = DialogResult.OK;
        }

        public string Dodaj(IWin32Window oknoRodzica) => ShowDialog(oknoRodzica) == DialogResult.OK ? symbol : null;

        /// <summary>Zmiana symbolu: wartości członów wzięte z symbolu wg długości członów i znaków rozdzielających</summary>
        public string Modyfikuj(string symbolStary, IWin32Window oknoRodzica)
        {
            int p = 0;
            foreach (DSXProcSymb.XStruSymbCzlRow r in ds.XStruSymbCzl)
            {
                // The old symbol is cut by member lengths, skipping each trimmed separator. For
                // example, "01-A23" with lengths 2 and 3 and separator '-' gives "01", then "A23".
                // When the old symbol runs out, the remaining values are shortened or left empty.
                r.Wartosc = p < symbolStary.Length ? symbolStary.Substring(p, Math.Min(r.DlCzl, symbolStary.Length - p)) : "";
                p += r.DlCzl + r.ZnakRozdz.Trim().Length;
            }
            return Dodaj(oknoRodzica);
        }
    }
}
