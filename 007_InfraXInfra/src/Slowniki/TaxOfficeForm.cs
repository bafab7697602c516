/*
 * Implements the tax office dictionary: a list of offices with a second grid below it showing the
 * bank accounts of the current office. The office grid's selection filters the accounts, and in
 * search mode the grid can start on an office chosen by the caller. The edit form locks the office
 * number when modifying and rejects a duplicate number when adding; data access goes through the
 * tax office controller.
 */
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.XInfra
{
    /// <summary>Słownik urzędów skarbowych: przegląd (z rachunkami urzędu), dopisanie, zmiana, usunięcie, wybór</summary>
    public class TaxOfficeForm : FrmSlownikBaza
    {
        readonly TaxOfficeController cntrl;
        readonly TaxOfficeDataSet ds = new TaxOfficeDataSet();
        /// <summary>
        /// Sits at the bottom above the button bar; its rows come from the XSlUSKontaB table of the
        /// same data set as the offices.
        /// </summary>
        internal readonly DataGridView gridKonta = new DataGridView
        {
            Name = "gridKonta", Dock = DockStyle.Bottom, Height = 110, ReadOnly = true, AllowUserToAddRows = false,
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
        };
        string wybranyNrUS;

        public TaxOfficeForm(Uprawnienia upr, TaxOfficeController cntrl, XOkresy okres) : base("Słownik urzędów skarbowych")
        {
            this.cntrl = cntrl;
            Controls.Add(gridKonta);
            // The grid is brought to the front last so that it docks last and fills the space
            // above the accounts grid.
            gridKonta.BringToFront();
            grid.BringToFront();
            // The accounts grid follows every change of the current office row.
            grid.SelectionChanged += (s, e) => PokazKonta();
            // Runs on Shown, once Load has already filled the grid, so the rows are there to
            // search.
            Shown += (s, e) => UstawNaWybranym();
        }

        void PokazKonta()
        {
            DataRow r = Biezacy;
            DataView konta = new DataView(ds.XSlUSKontaB);
            // A new filtered view is built for each selection. Quotes are doubled for the filter;
            // with no current row, the filter compares with an empty number.
            konta.RowFilter = "NrUS = '" + (r == null ? "" : r["NrUS"].ToString().Replace("'", "''")) + "'";
            gridKonta.DataSource = konta;
        }

        void UstawNaWybranym()
        {
            if (wybranyNrUS == null) return;
            // Every row is checked and the last match becomes current; setting CurrentCell also
            // raises SelectionChanged, which refreshes the accounts.
            foreach (DataGridViewRow r in grid.Rows)
                if (((DataRowView)r.DataBoundItem)["NrUS"].ToString() == wybranyNrUS) grid.CurrentCell = r.Cells[0];
        }

        protected override DataTable Wczytaj() => cntrl.GetData(ds).XSlUS;
        protected override object Dodaj() => cntrl.Dodaj(this);
        protected override object Zmien(DataRow wiersz) => cntrl.Modify(XSlUS.DataRow2XSlUS(wiersz), this);
        protected override void Usun(DataRow wiersz) => cntrl.Usun(XSlUS.DataRow2XSlUS(wiersz));
        protected override object Obiekt(DataRow wiersz) => XSlUS.DataRow2XSlUS(wiersz);

        /// <summary>Wybór urzędu; nrUsWybrany: urząd wskazany na początku (null: żaden)</summary>
        public XSlUS Szukaj(string nrUsWybrany, IWin32Window oknoRodzica)
        {
            // Must be set before SzukajObiektu, because the matching row is selected only when the
            // dialog is shown.
            wybranyNrUS = nrUsWybrany;
            return (XSlUS)SzukajObiektu(oknoRodzica);
        }
    }

    /// <summary>Dopisanie i modyfikacja urzędu skarbowego</summary>
    public class TaxOfficeEditForm : FrmEdycjaBaza
    {
        readonly TaxOfficeController cntrl;

        public TaxOfficeEditForm(Uprawnienia upr, TaxOfficeController cntrl, XOkresy okres) : base("Urząd skarbowy")
        {
            this.cntrl = cntrl;
            DodajPole("Numer urzędu", "nrUS", true);
            DodajPole("Nazwa skrócona", "nazwaSkr");
            DodajPole("Nazwa", "nzUS1");
            DodajPole("Nazwa c.d.", "nzUS2");
            DodajPole("Kod urzędu (e-deklaracje)", "kodEUS");
            DodajPole("Ulica", "ulica");
            DodajPole("Nr domu", "nrDomu");
            DodajPole("Nr lokalu", "nrMieszk");
            DodajPole("Kod pocztowy", "kodPoczt");
            DodajPole("Nr miejscowości", "nrMiasta");
        }

        public XSlUS Dodaj(IWin32Window oknoRodzica) => (XSlUS)Edytuj(new XSlUS(), true, oknoRodzica);
        public XSlUS Modyfikuj(XSlUS ent, IWin32Window oknoRodzica) => (XSlUS)Edytuj(ent, false, oknoRodzica);

        protected override string Sprawdz()
        {
            XSlUS u = (XSlUS)obiekt;
            if (string.IsNullOrEmpty(u.nrUS)) return "Podaj numer urzędu";
            // The duplicate check applies only when adding, since the number is locked when
            // modifying.
            if (nowy && cntrl.CzyIstnieje(u.nrUS)) return "Urząd o numerze " + u.nrUS + " już istnieje";
            return null;
        }

        protected override void Zapisz()
        {
            // Insert and update both go through the controller, chosen by the nowy flag.
            if (nowy) cntrl.IntDodaj((XSlUS)obiekt); else cntrl.ModifyInternal((XSlUS)obiekt);
        }
    }
}
