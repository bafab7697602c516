/*
 * Collects a payroll list's transfer settings (payer account, title, date and budget
 * classification code), which are read back through the properties after the dialog closes. The
 * constructor loads the bank accounts of the company active in the period and keeps the active
 * ones in the list currency. It fills the combo box from that same array, so a combo index is also
 * an index into konta.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.KP.ExportZUS;
using Infra.XInfra;

namespace Infra.KP.ListaPlac
{
    /// <summary>
    /// Warunki generowania przelewów listy płac: rachunek płatnika (konta firmy w walucie listy), tytuł przelewu, data przelewu,
    /// kod klasyfikacji budżetowej
    /// </summary>
    public class FrmGenerowaniePrzelewow : Form
    {
        private readonly Uprawnienia upr;
        private readonly CntrlListaPlac cntrl;
        private readonly XOkresy okres;
        private readonly XKontaBankowe[] konta;
        private readonly ComboBox cmbRachunek = new ComboBox { Name = "cmbRachunek", DropDownStyle = ComboBoxStyle.DropDownList, Width = 320 };
        private readonly TextBox txtTytul = new TextBox { Name = "txtTytul", Width = 320, MaxLength = 60 };
        private readonly DateTimePicker dtpData = UkladOkna.Data("dtpData", DateTime.Today);
        private readonly TextBox txtKodKB = new TextBox { Name = "txtKodKB", Width = 120 };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        public FrmGenerowaniePrzelewow(Uprawnienia upr, CntrlListaPlac cntrl, string waluta, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            Text = "Generowanie przelewów do listy płac";
            Width = 520;
            Height = 240;
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            // With no active company record, the accounts are requested for an empty syPodm.
            DataTable dt = XKontaBankowe.DajWszystkoXFirmaCechy(new DataSet(), firma?.syPodm ?? "").Tables["XKontaBankowe"];
            // A null or empty waluta skips the currency test and offers every active account.
            konta = dt.Rows.Cast<DataRow>().Select(XKontaBankowe.DataRow2XKontaBankowe).Where(k => k.aktywny && (string.IsNullOrEmpty(waluta) || k.syWaluty == waluta)).ToArray();
            cmbRachunek.Items.AddRange(konta.Select(k => (object)k.nrKonta).ToArray());
            UkladOkna.Wiersze(this, ("Rachunek płatnika:", cmbRachunek), ("Tytuł przelewu:", txtTytul), ("Data przelewu:", dtpData), ("Kod klasyfikacji budżetowej:", txtKodKB));
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
            btnOK.Click += (s, e) =>
            {
                if (XKontab == null)
                {
                    MessageBox.Show(this, "Wybierz rachunek płatnika", Text);
                    // Resetting DialogResult to None keeps the window open until an account is
                    // chosen.
                    DialogResult = DialogResult.None;
                }
            };
        }

        public string TytulPrzel
        {
            // Reading trims surrounding spaces; the box accepts at most 60 characters.
            get => txtTytul.Text.Trim();
            set => txtTytul.Text = value;
        }

        /// <summary>Rachunek płatnika</summary>
        public XKontaBankowe XKontab
        {
            get => cmbRachunek.SelectedIndex < 0 ? null : konta[cmbRachunek.SelectedIndex];
            // The account is matched by nrKonta, not by reference. An account not in the list
            // gives index -1, which clears the selection.
            set => cmbRachunek.SelectedIndex = value == null ? -1 : Array.FindIndex(konta, k => k.nrKonta == value.nrKonta);
        }

        public DateTime DataPrzel => dtpData.Value.Date;

        public string KodKB => txtKodKB.Text.Trim();
    }
}
