/*
 * Confirmation dialogs for changing a reporting period's status. The base form shows a question
 * and, on OK, passes the period to a virtual Wykonaj, which calls the action given by the caller.
 * The form closes with OK only if that call returns; an exception goes to
 * OknaDialogowe.ModyfikacjaNiePowiodlaSie and the form stays open. The reopening form reuses this
 * layout, adds a status list and overrides Wykonaj to pass the chosen status code to its own
 * action.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.OkresySprawozdawcze
{
    /// <summary>
    /// Okno potwierdzenia zmiany statusu okresu sprawozdawczego (zamknięcie wstępne i końcowe, status nieaktywny, blokada):
    /// pytanie, a po OK wykonanie zmiany podanej przez okno okresów.
    /// </summary>
    public class FrmOkresySprawozdawczeZamkniecieWstepneOkresu : Form
    {
        /// <summary>
        /// Null in the reopening form, whose Wykonaj override never calls it.
        /// </summary>
        readonly Action<FKOkresySprawozdawcze> akcja;
        readonly FKOkresySprawozdawcze okresSpr;
        protected readonly Label lblPytanie = new Label();
        protected readonly Button btnOK = new Button();
        protected readonly Button btnAnuluj = new Button();

        public FrmOkresySprawozdawczeZamkniecieWstepneOkresu(Action<FKOkresySprawozdawcze> akcja, string tytul, string pytanie, FKOkresySprawozdawcze okresSpr, XOkresy okres)
        {
            this.akcja = akcja;
            this.okresSpr = okresSpr;
            Text = tytul;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(420, 190);
            lblPytanie.SetBounds(12, 12, 396, 120);
            lblPytanie.Text = pytanie;
            // The OK button has no DialogResult of its own, so the form closes only when the click
            // handler sets it after a successful action.
            btnOK.SetBounds(252, 155, 75, 23);
            btnOK.Text = "OK";
            btnOK.Name = "btnOK";
            btnOK.Click += btnOK_Click;
            btnAnuluj.SetBounds(333, 155, 75, 23);
            btnAnuluj.Text = "Anuluj";
            // Cancel closes the form without running any action.
            btnAnuluj.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lblPytanie, btnOK, btnAnuluj });
            AcceptButton = btnOK;
            CancelButton = btnAnuluj;
        }

        protected virtual void Wykonaj(FKOkresySprawozdawcze o)
        {
            akcja(o);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                Wykonaj(okresSpr);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // DialogResult stays unset here, so the form remains open for another try or for
                // Anuluj.
                OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
            }
        }
    }

    /// <summary>Okno ponownego otwarcia okresu sprawozdawczego: wybór statusu, do którego okres wraca (otwarty albo zamknięty wstępnie)</summary>
    public class FrmOkresySprawozdawczePonowneOtwarcie : FrmOkresySprawozdawczeZamkniecieWstepneOkresu
    {
        readonly Action<FKOkresySprawozdawcze, string> ponowneOtwarcie;
        readonly ComboBox cmbStatus = new ComboBox();

        public FrmOkresySprawozdawczePonowneOtwarcie(Action<FKOkresySprawozdawcze, string> ponowneOtwarcie, string tytul, string pytanie, FKOkresySprawozdawcze okresSpr,
            Uprawnienia upr, XOkresy okres) : base(null, tytul, pytanie, okresSpr, okres)
        {
            this.ponowneOtwarcie = ponowneOtwarcie;
            // Shortened so that the label ends above the status list placed at y 100.
            lblPytanie.Height = 80;
            cmbStatus.Name = "cmbStatus";
            cmbStatus.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbStatus.SetBounds(12, 100, 200, 21);
            cmbStatus.Items.Add("O - otwarty");
            // Powrót z zamknięcia końcowego do wstępnego tylko z uprawnieniem do otwarcia po zamknięciu
            if (okresSpr.status == "ZK" && upr.CzyUprawniony("FK", "SLOW", "OKRESY", "OTWARCIEPOZAMKNIECIU"))
                cmbStatus.Items.Add("ZW - zamknięty wstępnie");
            // Always selects O, so SelectedItem is set by the time OK is clicked.
            cmbStatus.SelectedIndex = 0;
            Controls.Add(cmbStatus);
        }

        protected override void Wykonaj(FKOkresySprawozdawcze o)
        {
            // The status code is the text before the first space: "ZW - zamknięty wstępnie" gives
            // "ZW".
            ponowneOtwarcie(o, cmbStatus.SelectedItem.ToString().Split(' ')[0]);
        }
    }
}
