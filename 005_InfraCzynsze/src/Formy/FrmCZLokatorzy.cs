/*
 * Lets the user pick a building and a house number, and lists the tenants of its premises in the
 * base dictionary grid. The constructor loads buildings and premises once into the shared data set
 * and fills both combos. Only then does it wire their change events, so the initial selection does
 * not start refreshes before the form loads. Wczytaj copies the current choice into the
 * controller, which both the tenant query and the add dialog read.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.Czynsze
{
    /// <summary>
    /// Lokatorzy: wybór budynku i numeru domu, lista lokatorów jego lokali z dopisywaniem, zmianą i usuwaniem.
    /// Okno zaczyna od budynku kontrolera (kodBudynku), gdy go podano.
    /// </summary>
    public class FrmCZLokatorzy : FrmCZSlownik
    {
        private CntrlCZLokatorzy cntrl;
        private DSCZLokale ds = new DSCZLokale();
        private ComboBox cmbBudynek = new ComboBox { Name = "cmbBudynek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private ComboBox cmbNrDomu = new ComboBox { Name = "cmbNrDomu", DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };

        public FrmCZLokatorzy(Uprawnienia upr, CntrlCZLokatorzy cntrl, XOkresy okres)
            : base("Czynsze - lokatorzy", upr, okres)
        {
            this.cntrl = cntrl;
            FlowLayoutPanel wybor = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            wybor.Controls.AddRange(new Control[] { new Label { Text = "Budynek", AutoSize = true }, cmbBudynek, new Label { Text = "Nr domu", AutoSize = true }, cmbNrDomu });
            Controls.Add(wybor);
            grid.BringToFront();
            // The requested building is read before the combos are bound, so that it can be
            // selected afterwards.
            string budynek = cntrl.kodBudynku;
            cntrl.DajDane(ds);
            foreach (DSCZLokale.CZBudynkiRow b in ds.CZBudynki)
                b.NazwaBudynku = b.KodBudynku + " - " + b.NazwaBudynku;
            cmbBudynek.DisplayMember = "NazwaBudynku";
            cmbBudynek.ValueMember = "KodBudynku";
            cmbBudynek.DataSource = ds.CZBudynki;
            if (!string.IsNullOrWhiteSpace(budynek)) cmbBudynek.SelectedValue = budynek;
            UstawDomy();
            cmbBudynek.SelectedIndexChanged += (s, e) => { UstawDomy(); Odswiez(); };
            cmbNrDomu.SelectedIndexChanged += (s, e) => Odswiez();
        }

        /// <summary>Numery domów z lokali wybranego budynku</summary>
        void UstawDomy()
        {
            string budynek = cmbBudynek.SelectedValue == null ? "" : cmbBudynek.SelectedValue.ToString();
            // Gives the distinct house numbers of the building in sorted order; for example, 3, 1,
            // 3 becomes 1, 3.
            cmbNrDomu.DataSource = ds.CZLokale.Where(l => l.KodBudynku == budynek).Select(l => l.NrDomu).Distinct().OrderBy(n => n).ToList();
        }

        protected override DataTable Wczytaj()
        {
            // The controller carries the selection, so its tenant query and the add dialog both
            // see the current building and house.
            cntrl.kodBudynku = cmbBudynek.SelectedValue == null ? "" : cmbBudynek.SelectedValue.ToString();
            cntrl.nrDomu = cmbNrDomu.SelectedItem == null ? "" : cmbNrDomu.SelectedItem.ToString();
            return cntrl.DajLokatorow(ds).CZLokatorzy;
        }

        protected override bool Dopisz()
        {
            // Without a house number there is no house to attach a new tenant to, so adding is
            // skipped.
            if (string.IsNullOrWhiteSpace(cntrl.nrDomu)) return false;
            CZLokatorzy nowy = cntrl.Dodaj(this);
            if (nowy == null) return false;
            // The key has four parts in this order: building, house, premises number and tenant
            // sequence number.
            kluczPoOdswiezeniu = new object[] { nowy.kodBudynku, nowy.nrDomu, nowy.nrLokalu, nowy.lpLokatora.Value };
            return true;
        }

        protected override bool Zmien(DataRow r) { return cntrl.Modyfikuj(CZLokatorzy.DataRow2CZLokatorzy(r), this) != null; }

        protected override void Usun(DataRow r) { CZLokatorzy.DataRow2CZLokatorzy(r).Usun(); }
    }
}
