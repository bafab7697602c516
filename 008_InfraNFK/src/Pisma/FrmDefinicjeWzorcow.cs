/*
 * A dialog for maintaining the FKDokPismaRejestry registers of letters for one period. The
 * constructor lays out the controls, loads the period's document groups for the type list, and
 * binds the list and both grids to the one typed set ds. Picking a grid row copies that register
 * into the edit fields. Dopisz, Zmień and Usuń act on those fields or the current row and then
 * reload the grid. Wzorce opens template selection for the chosen type, and Numeracja passes ds to
 * cntrl.GetDataNum.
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
    /// Definicje rejestrów pism (FKDokPismaRejestry: rodzaj dokumentu, symbol rejestru, kategoria słownika adresatów, opis,
    /// obowiązywanie, stała numeracji): wykaz, dopisanie, zmiana, usunięcie; wzorce wydruku rodzaju (moduł dokumentów)
    /// i liczniki numeracji grup dokumentów okresu.
    /// </summary>
    public partial class FrmDefinicjeWzorcow : Form
    {
        /// <summary>Kategoria wzorców pism w module dokumentów</summary>
        internal const string KategoriaWzorcow = "FKPISMA";

        CntrlKalkulatorOdsetek cntrl;
        Uprawnienia upr;
        XOkresy okres;
        DSDefinicjeWzorcow ds = new DSDefinicjeWzorcow();

        DataGridView dgvRejestry = new DataGridView { Name = "dgvRejestry", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
        DataGridView dgvNumeracja = new DataGridView { Name = "dgvNumeracja", Dock = DockStyle.Bottom, Height = 150, ReadOnly = true, AllowUserToAddRows = false };
        ComboBox cmbTypDok = new ComboBox { Name = "cmbTypDok", DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };
        TextBox txtSymbDok = new TextBox { Name = "txtSymbDok", Width = 100 };
        /// <summary>
        /// Holds one character; Zapisz uses the first character of the trimmed text, and the field
        /// starts as "K".
        /// </summary>
        TextBox txtRodzSySlow = new TextBox { Name = "txtRodzSySlow", Width = 30, MaxLength = 1, Text = "K" };
        TextBox txtOpis = new TextBox { Name = "txtOpis", Width = 200 };
        TextBox txtStalaNum = new TextBox { Name = "txtStalaNum", Width = 60 };
        Button btnDopisz = new Button { Name = "btnDopisz", Text = "&Dopisz", AutoSize = true };
        Button btnZmien = new Button { Name = "btnZmien", Text = "&Zmień", AutoSize = true };
        Button btnUsun = new Button { Name = "btnUsun", Text = "&Usuń", AutoSize = true };
        Button btnWzorce = new Button { Name = "btnWzorce", Text = "W&zorce", AutoSize = true };
        Button btnNumeracja = new Button { Name = "btnNumeracja", Text = "&Numeracja", AutoSize = true };
        Button btnZamknij = new Button { Name = "btnZamknij", Text = "Zam&knij", AutoSize = true, DialogResult = DialogResult.Cancel };

        public FrmDefinicjeWzorcow(CntrlKalkulatorOdsetek cntrl, Uprawnienia upr, XOkresy okres)
        {
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            Text = "Definicje wzorców i rejestrów pism";
            Width = 900;
            Height = 550;
            var gora = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            gora.Controls.AddRange(new Control[] { new Label { Text = "Rodzaj:", AutoSize = true }, cmbTypDok, new Label { Text = "Symbol:", AutoSize = true }, txtSymbDok,
                new Label { Text = "Kategoria słownika:", AutoSize = true }, txtRodzSySlow, new Label { Text = "Opis:", AutoSize = true }, txtOpis,
                new Label { Text = "Stała num.:", AutoSize = true }, txtStalaNum });
            var dol = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            dol.Controls.AddRange(new Control[] { btnDopisz, btnZmien, btnUsun, btnWzorce, btnNumeracja, btnZamknij });
            // The Fill grid is added first, so the docked numbering grid and both panels are laid
            // out before it and it takes the space left over.
            Controls.Add(dgvRejestry);
            Controls.Add(dgvNumeracja);
            Controls.Add(gora);
            Controls.Add(dol);
            CancelButton = btnZamknij;
            // Document groups must be in ds before cmbTypDok is bound to ds.GrupaDok.
            FKGrupyDok.DajWszystkoFrmDokumenty(ds, okres.okresO);
            cmbTypDok.DataSource = ds.GrupaDok;
            cmbTypDok.DisplayMember = "GrupaDok";
            cmbTypDok.ValueMember = "GrupaDok";
            dgvRejestry.DataSource = ds.FKDokPismaRejestry;
            dgvNumeracja.DataSource = ds.FKNumeryDetail;
            dgvRejestry.SelectionChanged += (s, e) => PokazBiezacy();
            btnDopisz.Click += (s, e) => Zapisz(false);
            btnZmien.Click += (s, e) => Zapisz(true);
            btnUsun.Click += (s, e) => Usun();
            btnWzorce.Click += (s, e) =>
            {
                // wzorce pism są w bazie programu
                ObInfDOK.Start.UstawSrodowisko(upr.DajDostepBd().ConnectionString, Application.StartupPath);
                ObInfDOK.Start.WybierzWzorzec(KategoriaWzorcow, cmbTypDok.Text, this);
            };
            btnNumeracja.Click += (s, e) => cntrl.GetDataNum(ds);
            Odswiez();
        }

        void Odswiez()
        {
            // Old rows are cleared first, so after an add, change or delete the grid shows only
            // what the reload returns.
            ds.FKDokPismaRejestry.Clear();
            FKDokPismaRejestry.DajWszystko(ds);
        }

        FKDokPismaRejestry Biezacy()
        {
            // Null when no row is current or the row is not bound to a DataRowView; callers then
            // do nothing.
            return dgvRejestry.CurrentRow != null && dgvRejestry.CurrentRow.DataBoundItem is DataRowView w
                ? FKDokPismaRejestry.DataRow2FKDokPismaRejestry(w.Row) : null;
        }

        void PokazBiezacy()
        {
            FKDokPismaRejestry r = Biezacy();
            if (r == null)
                return;
            cmbTypDok.SelectedValue = r.typDok;
            txtSymbDok.Text = r.symbDok;
            txtRodzSySlow.Text = r.rodzSySlow.ToString();
            txtOpis.Text = r.opis;
            txtStalaNum.Text = r.stalaNum;
        }

        /// <summary>Dopisuje rejestr z pól albo zmienia bieżący (rodzaj, symbol i kategoria są kluczem: zmiana klucza to nowy rejestr)</summary>
        void Zapisz(bool zmiana)
        {
            // Type, trimmed symbol and category must be filled, otherwise an error is shown and
            // nothing is saved.
            if (cmbTypDok.Text == "" || txtSymbDok.Text.Trim() == "" || txtRodzSySlow.Text.Trim() == "")
            {
                OknaDialogowe.ErrorSzablon("Podaj rodzaj, symbol rejestru i kategorię słownika adresatów.", "Błąd", this);
                return;
            }
            FKDokPismaRejestry biezacy = Biezacy();
            // On a change the creator and creation time come from the current row; on an add they
            // are the logged-in user and now. The modifying user and time are always the user and
            // now.
            var r = new FKDokPismaRejestry(cmbTypDok.Text, txtSymbDok.Text.Trim(), txtRodzSySlow.Text.Trim()[0], txtOpis.Text, null,
                zmiana && biezacy != null ? biezacy.operZaloz : upr.Login, zmiana && biezacy != null ? biezacy.dataCzasZaloz : DateTime.Now, txtStalaNum.Text, upr.Login, DateTime.Now);
            try
            {
                if (zmiana)
                {
                    // Returning inside try skips the reload as well, so nothing changes.
                    if (biezacy == null)
                        return;
                    if (biezacy.typDok == r.typDok && biezacy.symbDok == r.symbDok && biezacy.rodzSySlow == r.rodzSySlow)
                        r.Modyfikuj();
                    else
                    {
                        // A changed key is added as a new register before the old one is removed,
                        // so if adding throws, the old row stays. Changing symbol A to B adds B,
                        // then deletes A.
                        r.Dopisz();
                        biezacy.Usun();
                    }
                }
                else
                    r.Dopisz();
            }
            catch (Exception ex)
            {
                // The message depends on whether a change or an add failed; the grid is reloaded
                // either way.
                if (zmiana)
                    OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                else
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
            }
            Odswiez();
        }

        void Usun()
        {
            FKDokPismaRejestry r = Biezacy();
            // Deletion needs a current row and a Yes to the confirmation.
            if (r == null || OknaDialogowe.Usunac(this) != DialogResult.Yes)
                return;
            r.Usun();
            Odswiez();
        }
    }
}
