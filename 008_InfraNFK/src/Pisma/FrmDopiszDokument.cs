/*
 * Dialog for the header of one letter, used both to add a letter and to edit one. When the form is
 * built, its lookup data is loaded and its combos are bound. Changing the type, the category, the
 * dictionary or the addressee then reloads the dependent lists in a fixed cascade: type and
 * category give the registers, category gives the dictionaries, the dictionary gives the
 * addressees, and the addressee gives the addresses. `Dopisz` and `Zmien` open the dialog modally.
 * `Zapisz` validates the fields, inserts or updates the letter, and closes the dialog only on
 * success. The saved letter is returned through `wyk`.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    /// <summary>
    /// Nagłówek pisma: rodzaj dokumentu, kategoria słownika adresatów i rejestr pism, słownik i adresat, adres
    /// korespondencyjny, daty (pisma, stanu należności) i opisy. Nowe pismo dostaje kolejny numer w rejestrze.
    /// </summary>
    public partial class FrmDopiszDokument : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;
        DSDopiszDokument ds = new DSDopiszDokument();
        /// <summary>
        /// Null while a new letter is being added. `Zmien` sets it to the letter being edited, and
        /// after a successful save it holds the saved letter returned to the caller.
        /// </summary>
        FKDokPismaWyk wyk;

        ComboBox cmbTypDok = new ComboBox { Name = "cmbTypDok", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        /// <summary>
        /// One-character dictionary category, "K" by default. The dependent lists reload only when
        /// the field holds exactly one character.
        /// </summary>
        TextBox txtKategoria = new TextBox { Name = "txtKategoria", Text = "K", Width = 30, MaxLength = 1 };
        ComboBox cmbSymbDok = new ComboBox { Name = "cmbSymbDok", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        ComboBox cmbSySlow = new ComboBox { Name = "cmbSySlow", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        ComboBox cmbAdresat = new ComboBox { Name = "cmbAdresat", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        ComboBox cmbKoresp = new ComboBox { Name = "cmbKoresp", DropDownStyle = ComboBoxStyle.DropDownList, Width = 250 };
        DateTimePicker dtpDataDok = new DateTimePicker { Name = "dtpDataDok", Format = DateTimePickerFormat.Short, Width = 100 };
        DateTimePicker dtpStanNaDzien = new DateTimePicker { Name = "dtpStanNaDzien", Format = DateTimePickerFormat.Short, Width = 100 };
        TextBox txtOpis = new TextBox { Name = "txtOpis", Width = 250 };
        TextBox txtKomentarz = new TextBox { Name = "txtKomentarz", Width = 250 };
        Button btnOK = new Button { Name = "btnOK", Text = "&Zapisz", AutoSize = true };
        Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "&Anuluj", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmDopiszDokument(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Width = 450;
            Height = 420;
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            foreach (var (opis, c) in new (string, Control)[] { ("Rodzaj:", cmbTypDok), ("Kategoria słownika:", txtKategoria), ("Rejestr:", cmbSymbDok),
                ("Słownik:", cmbSySlow), ("Adresat:", cmbAdresat), ("Adres:", cmbKoresp), ("Data pisma:", dtpDataDok), ("Stan na dzień:", dtpStanNaDzien),
                ("Opis:", txtOpis), ("Komentarz:", txtKomentarz) })
            {
                panel.Controls.Add(new Label { Text = opis, AutoSize = true });
                panel.Controls.Add(c);
            }
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnOK, btnAnuluj });
            Controls.Add(panel);
            Controls.Add(dol);
            CancelButton = btnAnuluj;
            dtpDataDok.Value = DateTime.Today;
            dtpStanNaDzien.Value = DateTime.Today;
            // Lookup data is loaded and bound before the change handlers are attached, so binding
            // does not start cascading reloads. The two explicit calls at the end fill the
            // dependent lists once.
            cntrl.GetDataFrmDopiszDokument(ds);
            Powiaz(cmbTypDok, ds.GrupaDok, "NzGrupyDok", "GrupaDok");
            Powiaz(cmbSymbDok, ds.SymbDok, "SymbDok", "SymbDok");
            Powiaz(cmbSySlow, ds.SySlows, "SySlow", "SySlow");
            Powiaz(cmbAdresat, ds.Analityka, "Nazwa", "Symbol");
            Powiaz(cmbKoresp, ds.Koresp, "Adres", "NrKol");
            cmbTypDok.SelectedIndexChanged += (s, e) => Rejestry();
            txtKategoria.TextChanged += (s, e) => { Rejestry(); Slowniki(); };
            cmbSySlow.SelectedIndexChanged += (s, e) => Adresaci();
            cmbAdresat.SelectedIndexChanged += (s, e) => Adresy();
            btnOK.Click += (s, e) => Zapisz();
            Rejestry();
            Slowniki();
        }

        static void Powiaz(ComboBox c, DataTable t, string pokaz, string wartosc)
        {
            c.DisplayMember = pokaz;
            c.ValueMember = wartosc;
            // `DataSource` is set last, after the display and value members, so the combo binds
            // with the right columns from the start.
            c.DataSource = t;
        }

        void Rejestry()
        {
            // Registers need both a selected type and a one-character category. When the category
            // is empty, the list is left as it was.
            if (cmbTypDok.SelectedValue is string typ && txtKategoria.Text.Length == 1)
                cntrl.GetDataDokumentyDopiszSymbDok(ds, typ, txtKategoria.Text);
        }

        void Slowniki()
        {
            if (txtKategoria.Text.Length == 1)
                cntrl.GetDataDokumentyDopiszSySlow(ds, txtKategoria.Text);
            // Always continues down the cascade, so the addressees and addresses follow even when
            // the dictionaries were not reloaded.
            Adresaci();
        }

        void Adresaci()
        {
            if (cmbSySlow.SelectedValue is string sySlow)
                cntrl.FillDataDokumentyDopiszAnalityka(ds, sySlow);
            Adresy();
        }

        void Adresy()
        {
            if (cmbSySlow.SelectedValue is string sySlow && cmbAdresat.SelectedValue is string syKth)
                cntrl.FillDataDokumentySelekcjaNrKol(ds, sySlow, syKth);
        }

        /// <summary>Nowe pismo; null, gdy nie zapisano</summary>
        public FKDokPismaWyk Dopisz(IWin32Window wlasciciel)
        {
            Text = "Pismo - dopisywanie";
            return ShowDialog(wlasciciel) == DialogResult.OK ? wyk : null;
        }

        /// <summary>Zmiana pisma (rodzaj, rejestr i numer zostają); null, gdy nie zapisano</summary>
        public FKDokPismaWyk Zmien(IWin32Window wlasciciel, FKDokPismaWyk pismo)
        {
            Text = "Pismo - modyfikacja";
            wyk = pismo;
            cmbTypDok.SelectedValue = pismo.typDok;
            // Type and register are locked, because in edit mode `Zapisz` does not write them to
            // the existing letter.
            cmbTypDok.Enabled = false;
            cmbSymbDok.SelectedValue = pismo.symbDok;
            cmbSymbDok.Enabled = false;
            // The order of assignment matters. Selecting the dictionary reloads the addressees
            // through the change handler before the addressee is selected, and the addressee in
            // turn reloads the addresses before the address is set. A missing dictionary or
            // addressee is replaced by an empty string.
            cmbSySlow.SelectedValue = pismo.sySlow ?? "";
            cmbAdresat.SelectedValue = pismo.syKth ?? "";
            if (pismo.korespNrKol.HasValue)
                cmbKoresp.SelectedValue = pismo.korespNrKol.Value;
            dtpDataDok.Value = pismo.dataDok ?? DateTime.Today;
            dtpStanNaDzien.Value = pismo.stanNaDzien ?? DateTime.Today;
            txtOpis.Text = pismo.opisDok;
            txtKomentarz.Text = pismo.komentarz;
            return ShowDialog(wlasciciel) == DialogResult.OK ? wyk : null;
        }

        void Zapisz()
        {
            // Type, register, dictionary and addressee are required. The correspondence address is
            // optional.
            if (!(cmbTypDok.SelectedValue is string typ) || !(cmbSymbDok.SelectedValue is string symb) || !(cmbSySlow.SelectedValue is string sySlow)
                || !(cmbAdresat.SelectedValue is string syKth))
            {
                OknaDialogowe.ErrorSzablon("Podaj rodzaj, rejestr, słownik i adresata pisma.", "Błąd", this);
                return;
            }
            bool nowe = wyk == null;
            // Only a new letter gets its period, type, register and creation date. An existing
            // letter keeps its own values for these.
            FKDokPismaWyk w = nowe ? new FKDokPismaWyk { okresO = okres.okresO, typDok = typ, symbDok = symb, dataUtworz = DateTime.Today } : wyk;
            w.sySlow = sySlow;
            w.syKth = syKth;
            // A missing or non-integer address value is stored as null.
            w.korespNrKol = cmbKoresp.SelectedValue is int nr ? nr : (int?)null;
            w.dataDok = dtpDataDok.Value.Date;
            w.stanNaDzien = dtpStanNaDzien.Value.Date;
            w.opisDok = txtOpis.Text;
            w.komentarz = txtKomentarz.Text;
            try
            {
                if (nowe)
                {
                    // The next register number is taken just before the insert, and the insert
                    // happens inside the try. If it fails, the error is shown, the dialog stays
                    // open and `wyk` is not replaced.
                    w.nrDok = FKDokPismaWyk.DajNastepnyNumer(w.okresO, w.typDok, w.symbDok);
                    w.Dopisz();
                }
                else
                    w.Modyfikuj();
            }
            catch (Exception ex)
            {
                if (nowe)
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                else
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            wyk = w;
            // Setting `DialogResult` on a modal form closes it, and `Dopisz` or `Zmien` then
            // returns the letter.
            DialogResult = DialogResult.OK;
        }
    }
}
