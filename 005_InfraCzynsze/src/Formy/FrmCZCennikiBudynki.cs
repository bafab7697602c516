/*
 * Edits the prices of one price list for one building, or for the base list when the building code
 * is empty. The constructor builds two dropdowns from the price-list numbers and the buildings,
 * and puts a base-list row first. The Load event and every change of selection call Odswiez, which
 * leads to Wczytaj. Wczytaj copies the choice into the controller, so adding, editing and deleting
 * work on the same price list and building.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Cenniki budynków: ceny składników cennika (numer z listy) dla budynku albo, przy "(cennik podstawowy)", dla
    /// wszystkich budynków bez własnej ceny; dopisywanie, zmiana i usuwanie cen
    /// </summary>
    internal class FrmCZCennikiBudynki : FrmCZSlownik
    {
        private CntrlCZCennikiBudynki cntrl;
        private DSCZSkladniki ds = new DSCZSkladniki();
        private ComboBox cmbCennik = new ComboBox { Name = "cmbCennik", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
        private ComboBox cmbBudynek = new ComboBox { Name = "cmbBudynek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 200 };

        public FrmCZCennikiBudynki(Uprawnienia upr, CntrlCZCennikiBudynki cntrl, XOkresy okres)
            : base("Czynsze - cenniki budynków", upr, okres)
        {
            this.cntrl = cntrl;
            FlowLayoutPanel wybor = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            wybor.Controls.AddRange(new Control[] { new Label { Text = "Cennik", AutoSize = true }, cmbCennik, new Label { Text = "Budynek", AutoSize = true }, cmbBudynek });
            Controls.Add(wybor);
            // WinForms lays out docked controls in z-order, so bringing the base grid to the front
            // keeps the top strip just added from covering it.
            grid.BringToFront();
            // Load fires only after the constructor ends, so the first refresh already sees the
            // preset selections.
            Load += (s, e) => Odswiez();
            CZCennikiBudynki.DajNumeryCennikow(ds);
            cmbCennik.DisplayMember = cmbCennik.ValueMember = "NrCennika";
            cmbCennik.DataSource = ds.Cenniki;
            CZBudynki.DajWszystko(ds);
            // An extra row with an empty code stands for the base list; Podstawowy and Wczytaj
            // treat the code "" in the same way.
            DSCZSkladniki.CZBudynkiRow podstawowy = ds.CZBudynki.NewCZBudynkiRow();
            podstawowy.KodBudynku = "";
            podstawowy.NazwaBudynku = "(cennik podstawowy)";
            ds.CZBudynki.Rows.InsertAt(podstawowy, 0);
            // Shows the code with the name, e.g. code B1 and name Blok A gives "B1 - Blok A"; the
            // base row has no code and keeps its name.
            foreach (DSCZSkladniki.CZBudynkiRow b in ds.CZBudynki)
                if (b.KodBudynku != "") b.NazwaBudynku = b.KodBudynku + " - " + b.NazwaBudynku;
            cmbBudynek.DisplayMember = "NazwaBudynku";
            cmbBudynek.ValueMember = "KodBudynku";
            cmbBudynek.DataSource = ds.CZBudynki;
            // A negative nrCennika means nothing was chosen, so the list keeps its default first
            // item.
            if (cntrl.nrCennika >= 0) cmbCennik.SelectedValue = cntrl.nrCennika;
            // A null building code selects the base row.
            cmbBudynek.SelectedValue = cntrl.kodBudynku ?? "";
            // The handlers are attached only after the preset selections, so setting SelectedValue
            // above does not trigger reloads during construction.
            cmbCennik.SelectedIndexChanged += (s, e) => Odswiez();
            cmbBudynek.SelectedIndexChanged += (s, e) => Odswiez();
        }

        bool Podstawowy { get { return (cntrl.kodBudynku ?? "") == ""; } }

        protected override DataTable Wczytaj()
        {
            // Cleared first so rows of the previous choice vanish even when nothing is selected
            // now.
            ds.CZCennikiBudynki.Clear();
            if (cmbCennik.SelectedValue == null || cmbBudynek.SelectedValue == null)
                return ds.CZCennikiBudynki;
            // The current choice is written back into the controller, where Dopisz, Podstawowy and
            // the edit window read it.
            cntrl.nrCennika = Convert.ToInt32(cmbCennik.SelectedValue);
            cntrl.kodBudynku = cmbBudynek.SelectedValue.ToString();
            return (DataTable)CZCennikiBudynki.DajWszystko(cntrl.nrCennika, cntrl.kodBudynku, ds).Tables["CZCennikiBudynki"];
        }

        protected override bool Dopisz()
        {
            CZCennikiBudynki nowa = cntrl.Dodaj(cntrl.nrCennika, Podstawowy, this);
            if (nowa == null) return false;
            // These four values identify one price, and the base form uses them to select the new
            // row after the reload.
            kluczPoOdswiezeniu = new object[] { nowa.nrCennika.Value, nowa.kodBudynku, nowa.kodSkladnika, nowa.dataCeny.Value };
            return true;
        }

        /// <summary>
        /// A null result from the controller, e.g. a cancelled dialog, counts as not changed.
        /// </summary>
        protected override bool Zmien(DataRow r) { return cntrl.Modyfikuj(CZCennikiBudynki.DataRow2CZCennikiBudynki(r), Podstawowy, this) != null; }

        protected override void Usun(DataRow r) { CZCennikiBudynki.DataRow2CZCennikiBudynki(r).Usun(); }
    }
}
