/*
 * Lets the user pick a bank account other than the one passed in through WybraneKonto. On load,
 * the accounts are read through the controller into dsPrzelewy, and the first account that is both
 * active and main becomes current. Each change of the current row rewrites the description box. OK
 * replaces WybraneKonto with the chosen row and closes the form with DialogResult.OK.
 */
#pragma warning disable 1591
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Przelewy;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Data;
using System.Windows.Forms;

namespace Infra.NFK.Przelewy
{
    public partial class FrmHBWyborKonta : Form
    {
        Uprawnienia upr;
        CntrlPrzelewy cntrl;
        XInfra.XKontaBankowe kontoWeWy;

        /// <summary>
        /// Works both ways. The caller must set it before OK is pressed, because btnOK_Click
        /// compares against it, and reads the new choice after the dialog returns OK.
        /// </summary>
        public XKontaBankowe WybraneKonto
        {
            get { return kontoWeWy; }
            set { kontoWeWy = value; }
        }

        XOkresy okres;

        public FrmHBWyborKonta(Bezpieczenstwo.Uprawnienia upr, CntrlPrzelewy cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            CntrlXOkresy.ExtendForm(this, okres, false);
        }


        /// <summary>
        /// Grid redraw is paused while the data reloads and the rows resize. The grid position is
        /// saved by the NrKonta column and restored afterwards, so the selection survives the
        /// refresh.
        /// </summary>
        void OdswiezKontaBankowe()
        {
            cntrl.DajKontaBankowe(dsPrzelewy);
            var r = dgKonta.Redraw;
            dgKonta.Redraw = false;
            var pz = dgKonta._DajPozycjeSiatki(new string[] { dsPrzelewy.XKontaBankowe.NrKontaColumn.ColumnName });
            dgKonta.AutoSizeRows();
            dgKonta._PrzywrocPozycjeSiatki(pz);
            dgKonta.Redraw = r;
        }

        /// <summary>
        /// The description has three lines: account number, title description and bank short name.
        /// Null values become empty lines. With no current row, the panel is disabled and a prompt
        /// is shown.
        /// </summary>
        void UstawFormeKontoBankowe()
        {
            var rowKB = DajKontoZBDS(bdsKonta.Current);
            if (rowKB != null)
            {
                pnlParametry.Enabled = true;
                var opis = rowKB.NrKonta + Environment.NewLine
                         + (rowKB.IsXTytulKontaOpisNull() ? "" : rowKB.XTytulKontaOpis) + Environment.NewLine
                         + (rowKB.IsXSlBankNazwaSkrNull() ? "" : rowKB.XSlBankNazwaSkr);
                txtKontoBankoweOpis.Text = opis;
            }
            else
            {
                pnlParametry.Enabled = false;
                WyczyscPolaEdycyjne();
                txtKontoBankoweOpis.Text = "Proszę wybrać konto bankowe z listy po lewej stronie";
            }
        }

        void WyczyscPolaEdycyjne()
        {
            txtKontoBankoweOpis.Text = string.Empty;
        }

        /// <summary>
        /// Returns null when nothing is current. Otherwise it expects a DataRowView over an
        /// XKontaBankowe row.
        /// </summary>
        private DSDysponowaniePrzelewow.XKontaBankoweRow DajKontoZBDS(object dataSource)
        {
            DSDysponowaniePrzelewow.XKontaBankoweRow rw = null;
            if (dataSource != null)
                rw = (DSDysponowaniePrzelewow.XKontaBankoweRow)((DataRowView)dataSource).Row;
            return rw;
        }

        private void FrmHBWyborKonta_Load(object sender, EventArgs e)
        {
            OdswiezKontaBankowe();
            int k = dsPrzelewy.XKontaBankowe.FirstIndexOf(k1 => k1.Aktywny && k1.CzyGlowne);
            bdsKonta.Position = k;
            var okresO = okres.okresO;
            var kb = DajKontoZBDS(bdsKonta.Current);

        }

        private void bdsKonta_CurrentChanged(object sender, EventArgs e)
        {
            UstawFormeKontoBankowe();
        }

        private void bdsKonta_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
        }

        private void dgKonta_BeforeRowColChange(object sender, C1.Win.C1FlexGrid.RangeEventArgs e)
        {

        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // Picking the account that was passed in only shows a message and keeps the form
                // open. If no row is current, the null row makes this throw, and the catch shows
                // the error dialog.
                if (kontoWeWy.nrKonta == DajKontoZBDS(bdsKonta.Current).NrKonta)
                {
                    MessageBox.Show(this, "Wybrano to samo konto", "Niewłaściwy wybór");
                    return;
                }
                kontoWeWy = XKontaBankowe.DataRow2XKontaBankowe(DajKontoZBDS(bdsKonta.Current));
                this.DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyborze konta", "Błąd", ex);
            }
        }

        private void pnlParametry_Paint(object sender, PaintEventArgs e)
        {
        }
    }
}
#pragma warning restore 1591
