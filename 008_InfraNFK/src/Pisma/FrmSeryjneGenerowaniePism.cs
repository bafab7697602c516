/*
 * Creates letters in bulk for one type and register. It first loads the period's unsettled entries
 * for an account mask and collects the distinct addressees of the chosen dictionary that have
 * overdue positive balances. For each addressee it creates and numbers a new letter, then fills it
 * through `FrmDokumenty.DopiszPozycjeNaleznosci`. Finally it opens the list of letters of that
 * type, register and creation date. The lookup lists are loaded as in the header dialog, without
 * the addressee cascade.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Pisma
{
    /// <summary>
    /// Seryjne generowanie pism: dla każdego adresata słownika z nierozliczonymi należnościami po terminie (konta wg maski)
    /// pismo rodzaju i rejestru z pozycjami tych należności i odsetkami na dzień stanu; potem wykaz utworzonych pism.
    /// </summary>
    public partial class FrmSeryjneGenerowaniePism : Form
    {
        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;
        DSDopiszDokument ds = new DSDopiszDokument();

        ComboBox cmbTypDok = new ComboBox { Name = "cmbTypDok", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        ComboBox cmbSymbDok = new ComboBox { Name = "cmbSymbDok", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        TextBox txtKategoria = new TextBox { Name = "txtKategoria", Text = "K", Width = 30, MaxLength = 1 };
        ComboBox cmbSySlow = new ComboBox { Name = "cmbSySlow", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        /// <summary>
        /// Account mask passed to the load of unsettled entries, "%" by default.
        /// </summary>
        TextBox txtKonto = new TextBox { Name = "txtKonto", Text = "%", Width = 120 };
        DateTimePicker dtpDataDok = new DateTimePicker { Name = "dtpDataDok", Format = DateTimePickerFormat.Short, Width = 100 };
        DateTimePicker dtpStanNaDzien = new DateTimePicker { Name = "dtpStanNaDzien", Format = DateTimePickerFormat.Short, Width = 100 };
        TextBox txtOpis = new TextBox { Name = "txtOpis", Width = 250 };
        Button btnGeneruj = new Button { Name = "btnGeneruj", Text = "&Generuj", AutoSize = true };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zam&knij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmSeryjneGenerowaniePism(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Seryjne generowanie pism";
            Width = 450;
            Height = 380;
            var panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoSize = true };
            foreach (var (opis, c) in new (string, Control)[] { ("Rodzaj:", cmbTypDok), ("Rejestr:", cmbSymbDok), ("Kategoria słownika:", txtKategoria),
                ("Słownik:", cmbSySlow), ("Konta:", txtKonto), ("Data pism:", dtpDataDok), ("Stan na dzień:", dtpStanNaDzien), ("Opis:", txtOpis) })
            {
                panel.Controls.Add(new Label { Text = opis, AutoSize = true });
                panel.Controls.Add(c);
            }
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnGeneruj, btnZamknij });
            Controls.Add(panel);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            dtpDataDok.Value = DateTime.Today;
            dtpStanNaDzien.Value = DateTime.Today;
            cntrl.GetDataFrmDopiszDokument(ds);
            cmbTypDok.DisplayMember = "NzGrupyDok";
            cmbTypDok.ValueMember = "GrupaDok";
            cmbTypDok.DataSource = ds.GrupaDok;
            cmbSymbDok.DisplayMember = cmbSymbDok.ValueMember = "SymbDok";
            cmbSymbDok.DataSource = ds.SymbDok;
            cmbSySlow.DisplayMember = cmbSySlow.ValueMember = "SySlow";
            cmbSySlow.DataSource = ds.SySlows;
            cmbTypDok.SelectedIndexChanged += (s, e) => Rejestry();
            txtKategoria.TextChanged += (s, e) => Slowniki();
            btnGeneruj.Click += (s, e) => Generuj();
            Rejestry();
            Slowniki();
        }

        void Rejestry()
        {
            // Registers are reloaded from the type alone, without the category.
            if (cmbTypDok.SelectedValue is string typ)
                cntrl.GetDataDokumentyDopiszSymbDokSeryjnie(ds, typ);
        }

        void Slowniki()
        {
            // Dictionaries reload only for a one-character category. Addressees are derived later,
            // in `Generuj`.
            if (txtKategoria.Text.Length == 1)
                cntrl.GetDataDokumentyDopiszSySlow(ds, txtKategoria.Text);
        }

        /// <summary>Po piśmie z pozycjami należności dla każdego adresata słownika z należnościami po terminie na dzień stanu</summary>
        void Generuj()
        {
            if (!(cmbTypDok.SelectedValue is string typ) || !(cmbSymbDok.SelectedValue is string symb) || !(cmbSySlow.SelectedValue is string sySlow))
            {
                OknaDialogowe.ErrorSzablon("Podaj rodzaj, rejestr i słownik adresatów.", "Błąd", this);
                return;
            }
            DateTime naDzien = dtpStanNaDzien.Value.Date;
            var rozr = new DSWyborRDekret();
            // Entries are loaded for the whole period, with empty dictionary and addressee
            // arguments, and the chosen dictionary is applied in the filter below.
            FKRDekrety.DajNierozliczoneDoOdsetek(rozr, okres.okresO, txtKonto.Text, "", "");
            // The same overdue rules as for letter positions apply: a positive balance, a due
            // date, and a due date strictly before the state date. Addressees are distinct and
            // sorted, so letters are numbered in addressee order.
            var adresaci = rozr.FKRDekrety.Where(r => !r.IsSySlowNull() && r.SySlow == sySlow && !r.IsAnalitykaNull() && r.Saldo > 0
                && !r.IsTerminPlatnosciNull() && r.TerminPlatnosci.Date < naDzien).Select(r => r.Analityka).Distinct().OrderBy(a => a).ToList();
            foreach (string syKth in adresaci)
            {
                var w = new FKDokPismaWyk
                {
                    okresO = okres.okresO, typDok = typ, symbDok = symb, sySlow = sySlow, syKth = syKth, dataDok = dtpDataDok.Value.Date,
                    dataUtworz = DateTime.Today, stanNaDzien = naDzien, opisDok = txtOpis.Text
                };
                // The number is fetched for each letter after the previous insert, so consecutive
                // letters get consecutive numbers.
                w.nrDok = FKDokPismaWyk.DajNastepnyNumer(w.okresO, typ, symb);
                w.Dopisz();
                // Positions are added by the shared routine. It uses its own criteria: all
                // accounts, the algorithm chosen by letter type, and the letter's state date. A
                // type that routine does not handle produces letters with no positions.
                FrmDokumenty.DopiszPozycjeNaleznosci(w);
            }
            // With no overdue addressees no letter was created, so only a message is shown.
            if (adresaci.Count == 0)
            {
                OknaDialogowe.AsteriskSzablon("Brak należności po terminie.", "Seryjne generowanie pism", this);
                return;
            }
            // Today's date is passed, the same value stored as `dataUtworz` on every letter just
            // created.
            cntrl.PokazSlownik(typ, symb, DateTime.Today, this);
        }
    }
}
