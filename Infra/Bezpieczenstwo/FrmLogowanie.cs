/*
 * Login dialog that passes the login and password to the Sprawdzenie delegate and closes with OK
 * only when the delegate returns true. After a rejected attempt it shows an error, clears the
 * password and stays open for another try, while Anuluj closes it with Cancel. Once the dialog
 * closes, the entered login can be read from Login.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infra.Bezpieczenstwo
{
    /// <summary>
    /// Okno logowania: login i hasło; złe dane są odrzucane i okno czeka na kolejną próbę
    /// </summary>
    public class FrmLogowanie : Form
    {
        readonly TextBox txtLogin = new TextBox { Name = "txtLogin", Location = new Point(90, 15), Width = 160 };
        readonly TextBox txtHaslo = new TextBox { Name = "txtHaslo", Location = new Point(90, 45), Width = 160, UseSystemPasswordChar = true };
        readonly Label lblBlad = new Label { Name = "lblBlad", Location = new Point(12, 75), Width = 240, ForeColor = Color.Red };
        readonly Button btnOk = new Button { Name = "btnOk", Text = "Zaloguj", Location = new Point(90, 100) };
        readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(175, 100), DialogResult = DialogResult.Cancel };

        /// <summary>Sprawdza login i hasło; true: zalogowano</summary>
        public Func<string, string, bool> Sprawdzenie;

        public FrmLogowanie(string program)
        {
            Text = "Logowanie - " + program;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(270, 135);
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "Login:", Location = new Point(12, 18), AutoSize = true });
            Controls.Add(new Label { Text = "Hasło:", Location = new Point(12, 48), AutoSize = true });
            Controls.AddRange(new Control[] { txtLogin, txtHaslo, lblBlad, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            // Sprawdzenie must be assigned before the first click, because the handler calls it
            // directly.
            btnOk.Click += (s, e) =>
            {
                if (Sprawdzenie(txtLogin.Text, txtHaslo.Text))
                {
                    // Setting DialogResult closes the modal form.
                    DialogResult = DialogResult.OK;
                    return;
                }
                // The login text is kept, so only the password has to be typed again.
                lblBlad.Text = "Błędny login lub hasło";
                txtHaslo.Clear();
                txtHaslo.Focus();
            };
        }

        /// <summary>Wpisany login</summary>
        public string Login => txtLogin.Text;
    }
}
