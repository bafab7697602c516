/*
 * A manual test form that fetches the orders created on a chosen day from the shop API. It uses
 * the base address and token typed into the form and writes the results to the result box, first
 * as raw response text and then as a deserialized object.
 */
using CRM.Integracje.Quavalin.Model;
using System;
using System.Windows.Forms;

namespace CRM.Integracje.Quavalin
{
    public partial class FrmQuavalinTest : Form
    {
        public FrmQuavalinTest()
        {
            InitializeComponent();
            // The API address comes from the setting QuavalinAdres when it is given.
            string adres = System.Configuration.ConfigurationManager.AppSettings["QuavalinAdres"];
            if (!String.IsNullOrEmpty(adres)) txtAdresBazowy.Text = adres;
        }

        /// <summary>
        /// A new client is built on each click from the current text box values, so edits take
        /// effect without reopening the form.
        /// </summary>
        private void btnZamowieniaZDnia_Click(object sender, EventArgs e)
        {
            try
            {
                QuavalinClient cli = new QuavalinClient(txtAdresBazowy.Text, txtToken.Text);
                txtWynik.AppendText($"Pobieranie zamówień jako string z dnia {ideDzienZamowien.Value.Date.ToShortDateString()}{Environment.NewLine}");
                String zamowieniaString = cli.DajZamowieniaString(ideDzienZamowien.Value.Date);
                txtWynik.AppendText(zamowieniaString);
                txtWynik.AppendText(Environment.NewLine); 

                txtWynik.AppendText($"Pobieranie zamówień jako obiekty z dnia {ideDzienZamowien.Value.Date.ToShortDateString()}{Environment.NewLine}");
                // This sends a second, separate request; the raw text shown above is not reused.
                GetOrdersResponse zamowienia = cli.DajZamowienia(ideDzienZamowien.Value.Date);
                // GetOrdersResponse does not override ToString, so only its type name is written
                // here.
                txtWynik.AppendText(zamowienia.ToString());
                txtWynik.AppendText(Environment.NewLine);

            }
            catch (Exception ex)
            {

                Infra.Standardy.OknaDialogowe.ErrorSzablon(this, ex);
            }
        }
    }
}
