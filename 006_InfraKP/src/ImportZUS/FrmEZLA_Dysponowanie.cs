/*
 * Window for handling e-ZLA sick-leave certificates. The status combo selects unregistered,
 * registered or all certificates, and each change reloads the typed DSImportZus through the
 * CntrlImportZUS given to the constructor. The lower grid shows the contracts of the selected
 * certificate through a filtered DataView. Zarejestruj creates one absence per linked contract
 * that has none yet, with the chosen code and document symbol ZLA, and writes the absence number
 * back into that contract link. Every load rebinds both grids and reapplies the contract filter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.KP.ImportZUS
{
    /// <summary>
    /// Dysponowanie zaświadczeniami e-ZLA: przegląd zaświadczeń (niezarejestrowane, zarejestrowane, wszystkie) z ich
    /// umowami i rejestracja wskazanego jako absencji (kod absencji chorobowej) w każdej jego umowie
    /// </summary>
    public class FrmEZLA_Dysponowanie : Form
    {
        /// <summary>Symbol dokumentu absencji zarejestrowanej z zaświadczenia e-ZLA</summary>
        public const string SymbolDokumentu = "ZLA";

        private Uprawnienia upr;
        private CntrlImportZUS cntrl;
        private XOkresy okres;
        private DSImportZus ds = new DSImportZus();
        private ComboBox cmbStatus = new ComboBox { Name = "cmbStatus", DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
        private ComboBox cmbKodAbsencji = new ComboBox { Name = "cmbKodAbsencji", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };
        private DataGridView gridZLA = new DataGridView { Name = "gridZLA", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false, AutoGenerateColumns = false };
        private DataGridView gridUmowy = new DataGridView { Name = "gridUmowy", Dock = DockStyle.Bottom, Height = 120, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AutoGenerateColumns = false };
        private Button btnZarejestruj = new Button { Name = "btnZarejestruj", Text = "&Zarejestruj absencję", Width = 140 };
        private Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Width = 90, DialogResult = DialogResult.Cancel };
        /// <summary>
        /// A view over KPImportZLAUmowy that is replaced on every load. It is null until the first
        /// load, which PokazUmowy checks.
        /// </summary>
        private DataView umowyZaswiadczenia;

        public FrmEZLA_Dysponowanie(Uprawnienia upr, CntrlImportZUS cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "e-ZLA - dysponowanie zwolnieniami lekarskimi";
            Size = new Size(1100, 600);
            StartPosition = FormStartPosition.CenterParent;
            FlowLayoutPanel gora = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Zaświadczenia:", AutoSize = true, Margin = new Padding(3, 8, 3, 3) }, cmbStatus,
                new Label { Text = "Kod absencji:", AutoSize = true, Margin = new Padding(12, 8, 3, 3) }, cmbKodAbsencji, btnZarejestruj });
            FlowLayoutPanel dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            dol.Controls.Add(btnZamknij);
            Controls.Add(gridZLA);
            Controls.Add(gridUmowy);
            Controls.Add(gora);
            // Docking runs from the last added control to the first: dol takes the bottom edge,
            // gora the top, gridUmowy the space above dol, and gridZLA fills the rest.
            Controls.Add(dol);
            CancelButton = btnZamknij;
            // Each spec is Name:Header, and the name serves as both the column name and the bound
            // property. With AutoGenerateColumns off, only these columns appear.
            Kolumny(gridZLA, "CustPeselWiek:PESEL / wiek", "CustNazwiskoImie:Nazwisko i imię", "Seria:Seria", "Numer:Numer", "CustOkres:Okres", "CustOkresSzpital:Szpital",
                "Wskazanie:Wsk.", "CustWskazanie:Kody choroby", "Pokrew:Pokr.", "PrzychNazwa:Przychodnia", "CustPrzychAdres:Adres", "CustDaneLekarza:Lekarz", "TrescBledu:Błąd");
            Kolumny(gridUmowy, "CustNrUmowy:Umowa", "Zakonczona:Trwa w dniu zwolnienia", "NrAbsencji:Absencja", "DataRejestracji:Pobrano", "OperRejestruje:Operator");
            gridZLA.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            gridZLA.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            cmbStatus.Items.AddRange(new object[] { "Niezarejestrowane", "Zarejestrowane", "Wszystkie" });
            cmbKodAbsencji.DisplayMember = "Opis";
            // The combo shows the computed Opis column and returns KodSkl as SelectedValue, which
            // Zarejestruj uses as kodAbsencji.
            cmbKodAbsencji.ValueMember = "KodSkl";
            Load += (s, e) =>
            {
                DataTable kody = KPAbsenc.DajKodyAbsencji("C");
                // The expression column joins the code and the short name with a space for display
                // only.
                kody.Columns.Add("Opis", typeof(string), "KodSkl + ' ' + NazwaSkr");
                cmbKodAbsencji.DataSource = kody;
                // Setting SelectedIndex raises SelectedIndexChanged, wired below, which performs
                // the first Wczytaj. The code list is already bound by then.
                cmbStatus.SelectedIndex = 0;
            };
            cmbStatus.SelectedIndexChanged += (s, e) => Wczytaj();
            gridZLA.SelectionChanged += (s, e) => PokazUmowy();
            btnZarejestruj.Click += (s, e) => Zarejestruj();
        }

        private static void Kolumny(DataGridView grid, params string[] kolumny)
        {
            foreach (string k in kolumny)
            {
                // Splitting on ':' keeps only the first two parts, so a header containing a colon
                // is cut at it.
                string[] c = k.Split(':');
                grid.Columns.Add(new DataGridViewTextBoxColumn { Name = c[0], DataPropertyName = c[0], HeaderText = c[1] });
            }
        }

        private void Wczytaj()
        {
            ds.Clear();
            // Index 0 passes false, index 1 true, and index 2 (Wszystkie) null.
            cntrl.WczytajDaneDoDS(ds, cmbStatus.SelectedIndex == 2 ? (bool?)null : cmbStatus.SelectedIndex == 1);
            // The view is created before gridZLA is rebound, so a SelectionChanged raised by the
            // binding filters the new table.
            umowyZaswiadczenia = new DataView(ds.KPImportZLAUmowy);
            gridZLA.DataSource = ds.KPImportZLA;
            gridUmowy.DataSource = umowyZaswiadczenia;
            PokazUmowy();
        }

        private DSImportZus.KPImportZLARow Biezace()
        {
            // Returns null when there is no current row or it is not bound to a DataRowView.
            return gridZLA.CurrentRow != null && gridZLA.CurrentRow.DataBoundItem is DataRowView ? (DSImportZus.KPImportZLARow)((DataRowView)gridZLA.CurrentRow.DataBoundItem).Row : null;
        }

        private void PokazUmowy()
        {
            if (umowyZaswiadczenia == null) return;
            DSImportZus.KPImportZLARow z = Biezace();
            // With no certificate selected, "1=0" hides every contract. Otherwise the filter
            // matches series, number and PESEL, with single quotes doubled, so a'b is written as
            // a''b inside the filter literal.
            umowyZaswiadczenia.RowFilter = z == null ? "1=0" : string.Format("Seria='{0}' AND Numer='{1}' AND Pesel='{2}'", z.Seria.Replace("'", "''"), z.Numer.Replace("'", "''"), z.Pesel.Replace("'", "''"));
        }

        /// <summary>Absencja wskazanego zaświadczenia w każdej jego umowie, która jej jeszcze nie ma</summary>
        private void Zarejestruj()
        {
            DSImportZus.KPImportZLARow z = Biezace();
            if (z == null) return;
            // A certificate without NrEwid was not matched to a person; TrescBledu, when present,
            // gives the reason.
            if (z.IsNrEwidNull())
            {
                OknaDialogowe.WarningSzablon("Nie rozpoznano osoby zaświadczenia: " + (z.IsTrescBleduNull() ? "" : z.TrescBledu), Text, this);
                return;
            }
            if (cmbKodAbsencji.SelectedValue == null)
            {
                OknaDialogowe.WarningSzablon("Wskaż kod absencji", Text, this);
                return;
            }
            // Contracts are matched on the same three keys as the view filter, and only those
            // without NrAbsencji are taken. Registering again therefore adds nothing for contracts
            // already handled.
            DSImportZus.KPImportZLAUmowyRow[] umowy = ds.KPImportZLAUmowy.Where(u => u.Seria == z.Seria && u.Numer == z.Numer && u.Pesel == z.Pesel && u.IsNrAbsencjiNull()).ToArray();
            if (umowy.Length == 0)
            {
                OknaDialogowe.WarningSzablon("Zaświadczenie nie ma umowy bez zarejestrowanej absencji", Text, this);
                return;
            }
            try
            {
                foreach (DSImportZus.KPImportZLAUmowyRow u in umowy)
                {
                    char typUmowy = u.TypUmowy[0];
                    // Each contract gets its own absence number. podstDodat is its first
                    // character, or null when empty. dniKalend counts both ends, so a one-day
                    // certificate gives 1. zawiesza is 'T'. nrDokumentu is the series and number
                    // joined and cut to 20 characters.
                    KPAbsenc absencja = new KPAbsenc
                    {
                        typUmowy = typUmowy,
                        nrEwid = z.NrEwid,
                        nrAbsencji = KPAbsenc.DajNastepnyNrAbsencji(typUmowy, z.NrEwid),
                        nrUmowy = u.NrUmowy,
                        podstDodat = u.IsPodstDodatNull() || u.PodstDodat == "" ? (char?)null : u.PodstDodat[0],
                        kodAbsencji = cmbKodAbsencji.SelectedValue.ToString(),
                        dataOd = z.OdDnia,
                        dataDo = z.DoDnia,
                        dniKalend = (decimal)(z.DoDnia - z.OdDnia).TotalDays + 1,
                        zawiesza = 'T',
                        syDokumentu = SymbolDokumentu,
                        nrDokumentu = (z.Seria + z.Numer).Length > 20 ? (z.Seria + z.Numer).Substring(0, 20) : z.Seria + z.Numer
                    };
                    absencja.Dopisz();
                    // Writing nrAbsencji into the contract link marks the contract as registered,
                    // which the selection above and the Absencja column rely on.
                    KPImportZLAUmowy link = KPImportZLAUmowy.DataRow2KPImportZLAUmowy(u);
                    link.nrAbsencji = absencja.nrAbsencji;
                    link.Modyfikuj();
                }
            }
            catch (Exception ex)
            {
                // A failure shows the error and stops the loop. The list is reloaded either way,
                // so the grids show what was stored.
                OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
            }
            Wczytaj();
        }
    }
}
