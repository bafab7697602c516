/*
 * Edits one FKWyborObEwDef rule of group lpGrupy: the question (obiekt ewidencyjny) it applies to,
 * whether it adds or removes, and whether its key is a mask, a from–to range or one listed value.
 * The constructor loads all questions through the controller and fills the question box.
 * DaneWprowadzoneKateria refills that box with one category; because refilling resets the
 * selection, it must be set before DaneWprowadzone. On OK, Zatwierdz writes the choices into the
 * given definition, or into a new one built from the list and group, and leaves a one-element
 * array in DaneWprowadzone.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>
    /// Dopisanie albo zmiana definicji wyboru obiektów ewidencyjnych w grupie (lpGrupy): pytanie (obiekt ewidencyjny),
    /// działanie (+ dołącz, - wyłącz) i rodzaj: M maska, P przedział od–do, L obiekt z listy. DaneWprowadzoneKateria
    /// ogranicza pytania do kategorii grupy (Grupa1Pytania).
    /// </summary>
    public class FrmWyborObEwDefDM : Form
    {
        private readonly Uprawnienia upr;
        private readonly FKWyborObEwWyk wykaz;
        private readonly int lpGrupy;
        private readonly XOkresy okres;
        /// <summary>
        /// Holds the questions loaded once in the constructor; WypelnijPytania filters them without
        /// reloading.
        /// </summary>
        private readonly DSWyborObEw ds = new DSWyborObEw();
        /// <summary>
        /// Only element 0 is ever read or written.
        /// </summary>
        private FKWyborObEwDef[] dane;
        private string kategoria;

        private readonly ComboBox cmbPytanie = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbDzialanie = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox cmbRodzaj = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox txtKlucz = new TextBox();
        private readonly TextBox txtKluczDo = new TextBox();

        public FrmWyborObEwDefDM(Uprawnienia upr, CntrlZarzadzanieRaportami cntrl, FKWyborObEwWyk wykaz, int lpGrupy, bool tylkoOdczyt, XOkresy okres)
        {
            this.upr = upr;
            this.wykaz = wykaz;
            this.lpGrupy = lpGrupy;
            this.okres = okres;
            Text = "Definicja wyboru obiektów ewidencyjnych";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 190);
            cntrl.DajWyborObEwPytania(ds);
            cmbDzialanie.Items.AddRange(new object[] { "+", "-" });
            cmbRodzaj.Items.AddRange(new object[] { "M - Maska", "P - Przedział", "L - Wybór z listy" });
            string[] etykiety = { "Obiekt", "Działanie", "Rodzaj", "Klucz / maska / od", "Do" };
            Control[] pola = { cmbPytanie, cmbDzialanie, cmbRodzaj, txtKlucz, txtKluczDo };
            // Labels and fields pair up by index and are laid out in rows 28 pixels apart.
            for (int i = 0; i < pola.Length; i++)
            {
                Controls.Add(new Label { Text = etykiety[i], Left = 10, Top = 12 + i * 28, Width = 120 });
                pola[i].SetBounds(135, 9 + i * 28, 270, 22);
                Controls.Add(pola[i]);
            }
            Button ok = new Button { Text = "OK", Left = 245, Top = 155, Width = 75 };
            Button anuluj = new Button { Text = "Anuluj", Left = 330, Top = 155, Width = 75, DialogResult = DialogResult.Cancel };
            ok.Click += (s, e) => Zatwierdz();
            Controls.Add(ok);
            Controls.Add(anuluj);
            AcceptButton = ok;
            CancelButton = anuluj;
            // Defaults for a new definition: + and mask.
            cmbDzialanie.SelectedIndex = 0;
            cmbRodzaj.SelectedIndex = 0;
            WypelnijPytania();
        }

        /// <summary>Kategoria pytań grupy (Grupa1Pytania): w grupie są tylko pytania tej kategorii</summary>
        public string DaneWprowadzoneKateria
        {
            get { return kategoria; }
            // Refilling clears the question box and selects its first item, so a question chosen
            // earlier through DaneWprowadzone is lost.
            set { kategoria = value; WypelnijPytania(); }
        }

        /// <summary>Definicje wprowadzone (po OK) albo zmieniana definicja (przed otwarciem)</summary>
        public FKWyborObEwDef[] DaneWprowadzone
        {
            get { return dane; }
            set
            {
                dane = value;
                FKWyborObEwDef d = value != null && value.Length > 0 ? value[0] : null;
                // A null or empty array keeps the defaults, so OK then creates a new definition.
                if (d == null) return;
                // A missing question number becomes 0; if no listed question has that number, the
                // current selection stays.
                WybierzPytanie(d.nrPytania ?? 0);
                cmbDzialanie.SelectedItem = (d.wyborObEwDzialanie ?? '+').ToString();
                // The kind maps to the combo index through "MPL", so 'L' gives 2. A null kind
                // counts as M, and any other letter gives -1, which is raised to 0.
                cmbRodzaj.SelectedIndex = Math.Max(0, "MPL".IndexOf(d.wyborObEwRodzDef ?? 'M'));
                // The key box shows the one field that matches the kind.
                txtKlucz.Text = d.wyborObEwRodzDef == 'P' ? d.wyborObEwKluczOd : d.wyborObEwRodzDef == 'L' ? d.wyborObEwKlucz : d.wyborObEwKluczMaska;
                txtKluczDo.Text = d.wyborObEwKluczDo;
            }
        }

        private void WypelnijPytania()
        {
            cmbPytanie.Items.Clear();
            foreach (DSWyborObEw.FKWyborObEwPytaniaRow p in ds.FKWyborObEwPytania
                .Where(p => string.IsNullOrEmpty(kategoria) || (!p.IsGrupa1PytaniaNull() && p.Grupa1Pytania == kategoria)))
                cmbPytanie.Items.Add(new Pytanie { Nr = p.NrPytania, Opis = p.NrPytania + " " + (p.IsWyborWg1Null() ? "" : p.WyborWg1) });
            if (cmbPytanie.Items.Count > 0) cmbPytanie.SelectedIndex = 0;
        }

        private void WybierzPytanie(int nr)
        {
            // Every item is checked, so with repeated numbers the last match wins.
            foreach (Pytanie p in cmbPytanie.Items)
                if (p.Nr == nr) cmbPytanie.SelectedItem = p;
        }

        private void Zatwierdz()
        {
            Pytanie p = cmbPytanie.SelectedItem as Pytanie;
            // Only the key is required; Do may be left empty even for a range.
            if (p == null || txtKlucz.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Proszę wskazać obiekt i podać klucz", Text);
                return;
            }
            // SelectedIndex stays within 0..2, since the list starts at index 0 and offers no
            // empty entry.
            char rodzaj = "MPL"[cmbRodzaj.SelectedIndex];
            // The first given definition is changed in place, keeping its key and creation stamps.
            // Without one, a new definition takes its key from the list, or the login and an empty
            // symbol when there is no list, and gets number 1 in the group.
            FKWyborObEwDef d = dane != null && dane.Length > 0 ? dane[0] : new FKWyborObEwDef
            {
                okresO = okres.okresO, operDef = wykaz == null ? upr.Login : wykaz.operDef, wyborObEwSymbDef = wykaz == null ? "" : wykaz.wyborObEwSymbDef,
                wyborObEwLpGrupy = lpGrupy, wyborObEwLpDef = 1, operZaloz = upr.Login, dataCzasZaloz = DateTime.Now
            };
            d.nrPytania = p.Nr;
            d.wyborObEwDzialanie = cmbDzialanie.SelectedItem.ToString()[0];
            d.wyborObEwRodzDef = rodzaj;
            string klucz = txtKlucz.Text.Trim();
            // Only the field for the chosen kind keeps the key, and the others are cleared. For
            // example, P with 100 and 199 gives KluczOd 100, KluczDo 199, and empty Klucz and
            // KluczMaska.
            d.wyborObEwKlucz = rodzaj == 'L' ? klucz : "";
            d.wyborObEwKluczMaska = rodzaj == 'M' ? klucz : "";
            d.wyborObEwKluczOd = rodzaj == 'P' ? klucz : "";
            d.wyborObEwKluczDo = rodzaj == 'P' ? txtKluczDo.Text.Trim() : "";
            d.oper = upr.Login;
            d.dataCzas = DateTime.Now;
            dane = new FKWyborObEwDef[] { d };
            // Setting DialogResult on a modal form closes it; the caller then reads
            // DaneWprowadzone.
            DialogResult = DialogResult.OK;
        }

        private class Pytanie
        {
            public int Nr;
            public string Opis;
            /// <summary>
            /// The combo displays Opis, "number description", through ToString.
            /// </summary>
            public override string ToString() => Opis;
        }
    }
}
