/*
 * Edits one środek of a given month in a fixed-size dialog. With a null obiekt it adds; otherwise
 * it loads the środek and locks krst and nrInw, so only the name, acceptance date and value can
 * change. Zapisz validates the input and builds a new AMNKaSTra for the dialog's month, stamped
 * with the operator's login and the current time. It then inserts or updates that record. The
 * result and OK are set only after the write succeeds; on any error the dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.Amor.KartotekaSrodkowTrwalych
{
    /// <summary>
    /// Dodawanie (obiekt null) środka do kartoteki miesiąca i zmiana danych środka; zapisuje środek z operatorem
    /// i czasem zmiany
    /// </summary>
    public class FrmKartotekaSrTrDM : Form
    {
        readonly Uprawnienia upr;
        /// <summary>
        /// The month the środek is saved under; it also appears in the title, for example 3/2024
        /// for month 3.
        /// </summary>
        readonly RokMiesiac rokMiesiac;
        readonly AMNKaSTra modyfikowany;

        /// <summary>
        /// The minimum stays at the default of 0, which Zapisz rejects, so a saved krst lies
        /// between 1 and 999999.
        /// </summary>
        internal readonly NumericUpDown nudKRST = new NumericUpDown { Name = "nudKRST", Location = new Point(130, 12), Maximum = 999999 };
        internal readonly TextBox txtNrInw = new TextBox { Name = "txtNrInw", Location = new Point(130, 42), MaxLength = 20 };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(130, 72), Width = 260, MaxLength = 200 };
        internal readonly DateTimePicker dtpDataPrzyj = new DateTimePicker { Name = "dtpDataPrzyj", Location = new Point(130, 102), Format = DateTimePickerFormat.Short };
        /// <summary>
        /// The minimum stays at the default of 0, so negative values cannot be entered; values are
        /// kept to two decimal places.
        /// </summary>
        internal readonly NumericUpDown nudWartosc = new NumericUpDown { Name = "nudWartosc", Location = new Point(130, 132), Width = 120, DecimalPlaces = 2, Maximum = 1000000000000m };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "Zapisz", Location = new Point(130, 168) };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(215, 168), DialogResult = DialogResult.Cancel };

        public FrmKartotekaSrTrDM(Uprawnienia upr, RokMiesiac rokMiesiac, AMNKaSTra obiekt)
        {
            this.upr = upr;
            this.rokMiesiac = rokMiesiac;
            modyfikowany = obiekt;
            Text = (obiekt == null ? "Dodawanie środka trwałego - " : "Zmiana środka trwałego - ") + rokMiesiac.Miesiac + "/" + rokMiesiac.Rok;
            ClientSize = new Size(410, 205);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Symbol KŚT:", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Nr inwentarzowy:", Location = new Point(10, 45), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(10, 75), AutoSize = true });
            Controls.Add(new Label { Text = "Data przyjęcia:", Location = new Point(10, 105), AutoSize = true });
            Controls.Add(new Label { Text = "Wartość:", Location = new Point(10, 135), AutoSize = true });
            Controls.AddRange(new Control[] { nudKRST, txtNrInw, txtNazwa, dtpDataPrzyj, nudWartosc, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            if (obiekt != null)
            {
                nudKRST.Value = obiekt.krst;
                // Locking both fields keeps the object's krst and nrInw unchanged, so Modyfikuj's
                // where clause finds the row the dialog was opened for.
                nudKRST.Enabled = false;
                txtNrInw.Text = obiekt.nrInw;
                txtNrInw.Enabled = false;
                txtNazwa.Text = obiekt.nazwa;
                // A null date leaves the picker's initial value, today, and Zapisz saves that
                // date.
                if (obiekt.dataPrzyj != null) dtpDataPrzyj.Value = obiekt.dataPrzyj.Value;
                nudWartosc.Value = obiekt.wartosc;
            }
            btnOk.Click += (s, e) => Zapisz();
        }

        /// <summary>Zapisany środek (null, gdy nie zapisano)</summary>
        public AMNKaSTra DaneWprowadzoneObiekt { get; private set; }

        void Zapisz()
        {
            // A krst of 0, or an nrInw or nazwa that is blank after trimming, shows a warning and
            // keeps the dialog open.
            if (nudKRST.Value == 0 || txtNrInw.Text.Trim() == "" || txtNazwa.Text.Trim() == "")
            {
                OknaDialogowe.WarningSzablon("Podaj symbol KŚT, numer inwentarzowy i nazwę", Text, this);
                return;
            }
            AMNKaSTra x = new AMNKaSTra(rokMiesiac, (int)nudKRST.Value, txtNrInw.Text.Trim(), txtNazwa.Text.Trim())
            {
                dataPrzyj = dtpDataPrzyj.Value.Date,
                wartosc = nudWartosc.Value,
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            try
            {
                // If the row is gone, Modyfikuj throws and control reaches the catch below, which
                // shows the modification error.
                if (modyfikowany == null) x.Dopisz(); else x.Modyfikuj();
            }
            catch (Exception ex)
            {
                if (modyfikowany == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            // Set only after a successful write, so the list form selects a record that exists in
            // the database.
            DaneWprowadzoneObiekt = x;
            DialogResult = DialogResult.OK;
        }
    }
}
