/*
 * Lists the documents (invoice headers) booked on one proof and lets the user add a document or
 * open one in its own window. The constructor binds the grid to FKFakturyDowodu, which Odswiez
 * rebuilds from the FKDokNag rows of the shared DataSet. Both button handlers pass that same
 * DataSet to the controller and rebuild the list afterwards, so changes made in the child windows
 * show up at once. CzyBylyZmiany accumulates across the window's lifetime whether any document was
 * added or changed.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Dokumenty (faktury) dowodu rejestru, który księguje wiele dokumentów: wykaz FKFakturyDowodu z nagłówków
    /// dokumentów dowodu; dopisanie (FrmFKDokumentyDowoduD) i otwarcie dokumentu w jego oknie (PokazOknoFaktury).
    /// </summary>
    public partial class FrmFKDokumentyDowodu : Form
    {
        private Uprawnienia upr;
        private CntrlObslugaDowodow cntrl;
        private string dowodNr;
        private DateTime dowodDtSporzadzenia;
        private FKOkresySprawozdawcze okress;
        private DSFKObslugaDowodu ds;
        private FKRejestry rejestr;
        private bool edycja;
        private XOkresy okres;

        public UsunDekret UsunDekretDelegat { get; set; }

        /// <summary>Czy w oknie zmieniono dokumenty dowodu</summary>
        public bool CzyBylyZmiany { get; private set; }

        public FrmFKDokumentyDowodu(Uprawnienia upr, CntrlObslugaDowodow cntrl, string dowodNr, DateTime dowodDtSporzadzenia, FKOkresySprawozdawcze okress,
            DSFKObslugaDowodu ds, FKRejestry rejestr, bool edycja, XOkresy okres)
        {
            InitializeComponent();
            this.upr = upr;
            this.cntrl = cntrl;
            this.dowodNr = dowodNr;
            this.dowodDtSporzadzenia = dowodDtSporzadzenia;
            this.okress = okress;
            this.ds = ds;
            this.rejestr = rejestr;
            this.edycja = edycja;
            this.okres = okres;
            Text = "Dokumenty dowodu " + dowodNr;
            // Adding is offered only in edit mode. Opening stays enabled so documents can still be
            // viewed.
            btnDopisz.Enabled = edycja;
            dgDokumenty.DataSource = ds.FKFakturyDowodu;
            Odswiez();
        }

        private void Odswiez()
        {
            ds.FKFakturyDowodu.Clear();
            // Rows marked Deleted are skipped because reading their columns would throw. Ordering
            // by DokLp keeps the documents in their sequence.
            foreach (DSFKObslugaDowodu.FKDokNagRow d in ds.FKDokNag.Where(r => r.RowState != DataRowState.Deleted).OrderBy(r => r.DokLp))
                ds.FKFakturyDowodu.Rows.Add(new object[] { d.OkresO, d.Rok, d.Mies, d.DowodNr, d.DokLp, d.DokNr, d.DokDtWys, d.DokKwotaTranKsiegiPln });
            // Accepting changes leaves the display table with no pending Added rows, since it only
            // mirrors FKDokNag.
            ds.FKFakturyDowodu.AcceptChanges();
        }

        private void btnDopisz_Click(object sender, EventArgs e)
        {
            // A change is detected by comparing the header count before and after the add window.
            // For example, 3 before and 4 after sets the flag, and |= keeps an earlier true.
            int ile = ds.FKDokNag.Count;
            cntrl.DopiszDokumentDowodu(ds, rejestr, okress, dowodNr, UsunDekretDelegat, this);
            CzyBylyZmiany |= ds.FKDokNag.Count != ile;
            Odswiez();
        }

        private void btnOtworz_Click(object sender, EventArgs e)
        {
            if (dgDokumenty.CurrentRow == null)
                return;
            // DokLp taken from the bound row identifies the document passed to the controller, and
            // the returned flag is OR-ed into CzyBylyZmiany.
            int dokLp = Convert.ToInt32(((DataRowView)dgDokumenty.CurrentRow.DataBoundItem)["DokLp"]);
            CzyBylyZmiany |= cntrl.PokazOknoFaktury(ds, rejestr, okress, dowodNr, dokLp, edycja, true, UsunDekretDelegat, this);
            Odswiez();
        }

        private void InitializeComponent()
        {
            dgDokumenty = new DataGridView { Name = "dgDokumenty", Left = 10, Top = 10, Width = 560, Height = 300, ReadOnly = true, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            btnDopisz = new Button { Name = "btnDopisz", Text = "Dopisz", Left = 10, Top = 320, Width = 80 };
            btnOtworz = new Button { Name = "btnOtworz", Text = "Otwórz", Left = 100, Top = 320, Width = 80 };
            btnZamknij = new Button { Name = "btnZamknij", Text = "Zamknij", Left = 490, Top = 320, Width = 80, DialogResult = DialogResult.Cancel };
            btnDopisz.Click += btnDopisz_Click;
            btnOtworz.Click += btnOtworz_Click;
            Controls.AddRange(new Control[] { dgDokumenty, btnDopisz, btnOtworz, btnZamknij });
            CancelButton = btnZamknij;
            ClientSize = new System.Drawing.Size(580, 355);
            Name = "FrmFKDokumentyDowodu";
            StartPosition = FormStartPosition.CenterParent;
        }

        private DataGridView dgDokumenty;
        private Button btnDopisz;
        private Button btnOtworz;
        private Button btnZamknij;
    }
}
