/*
 * Edits one KŚT group in a dialog. With a null obiekt it adds; otherwise it fills the fields and
 * locks the symbol. Zapisz requires a non-zero symbol and a name, builds an AMSKRST stamped with
 * the login and the current time, and calls Dopisz or Modyfikuj. Only when that succeeds does it
 * publish DaneWprowadzoneObiekt and close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Amor.WyborRoku;

namespace Infra.Amor
{
    /// <summary>
    /// Dodawanie (obiekt null) i zmiana nazwy grupy KŚT; zapisuje grupę z operatorem i czasem zmiany
    /// </summary>
    public class FrmAMSKRSTDM : Form
    {
        readonly Uprawnienia upr;
        /// <summary>
        /// Null when adding. It chooses insert or update and supplies the year for a change.
        /// </summary>
        readonly AMSKRST modyfikowany;

        /// <summary>
        /// Minimum and decimal places default to 0, so the value is a whole number from 0 to
        /// 999999.
        /// </summary>
        internal readonly NumericUpDown nudKRST = new NumericUpDown { Name = "nudKRST", Location = new Point(110, 12), Maximum = 999999 };
        /// <summary>
        /// MaxLength 200 matches the name size in AMSKRST.Parametry.
        /// </summary>
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(110, 42), Width = 260, MaxLength = 200 };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "Zapisz", Location = new Point(110, 78) };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(195, 78), DialogResult = DialogResult.Cancel };

        public FrmAMSKRSTDM(Uprawnienia upr, CntrlAMSKRST cntrl, AMSKRST obiekt)
        {
            this.upr = upr;
            modyfikowany = obiekt;
            Text = obiekt == null ? "Dodawanie grupy KŚT" : "Zmiana grupy KŚT";
            ClientSize = new Size(390, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Symbol KŚT:", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(10, 45), AutoSize = true });
            Controls.AddRange(new Control[] { nudKRST, txtNazwa, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            if (obiekt != null)
            {
                // Setting Value outside 0 to 999999 throws ArgumentOutOfRangeException, so a group
                // whose symbol lies outside that range cannot be opened here.
                nudKRST.Value = obiekt.krst;
                // The symbol is the update key together with the year, so it stays fixed.
                nudKRST.Enabled = false;
                txtNazwa.Text = obiekt.nazwa;
            }
            btnOk.Click += (s, e) => Zapisz();
        }

        /// <summary>Zapisana grupa KŚT (null, gdy nie zapisano)</summary>
        public AMSKRST DaneWprowadzoneObiekt { get; private set; }

        void Zapisz()
        {
            // Zero is refused, so accepted symbols run from 1 to 999999. A name of only spaces is
            // refused too.
            if (nudKRST.Value == 0 || txtNazwa.Text.Trim() == "")
            {
                OknaDialogowe.WarningSzablon("Podaj symbol KŚT i nazwę", Text, this);
                return;
            }
            // The whole-number value fits an int. The year comes from the record being changed, or
            // from the current choice when adding.
            AMSKRST x = new AMSKRST(modyfikowany?.rok ?? CntrlWyborRoku.Rok, (int)nudKRST.Value, txtNazwa.Text.Trim())
            {
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            try
            {
                // Modyfikuj throws when no row has this year and symbol, and the handler reports
                // it.
                if (modyfikowany == null) x.Dopisz(); else x.Modyfikuj();
            }
            catch (Exception ex)
            {
                if (modyfikowany == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                // The dialog stays open and nothing is published.
                return;
            }
            // Set before DialogResult so the caller finds it after ShowDialog.
            DaneWprowadzoneObiekt = x;
            DialogResult = DialogResult.OK;
        }
    }
}
