/*
 * Edits one zakład in a fixed-size dialog. A null obiekt means adding; otherwise the symbol is
 * shown locked and only the name can change. Zapisz checks both fields, builds a new AMSZakl
 * stamped with the operator's login and the current time, and adds or updates it depending on the
 * mode. DaneWprowadzoneObiekt and the OK result are set only after the write succeeds.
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
    /// Dodawanie (obiekt null) i zmiana nazwy zakładu; zapisuje zakład z operatorem i czasem zmiany
    /// </summary>
    public class FrmAMSZaklDM : Form
    {
        readonly Uprawnienia upr;
        /// <summary>
        /// Null selects adding; when changing, this object also supplies the year that is kept.
        /// </summary>
        readonly AMSZakl modyfikowany;

        internal readonly TextBox txtZaklad = new TextBox { Name = "txtZaklad", Location = new Point(110, 12), MaxLength = 10 };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(110, 42), Width = 260, MaxLength = 100 };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "Zapisz", Location = new Point(110, 78) };
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(195, 78), DialogResult = DialogResult.Cancel };

        public FrmAMSZaklDM(Uprawnienia upr, CntrlAMSZakl cntrl, AMSZakl obiekt)
        {
            this.upr = upr;
            modyfikowany = obiekt;
            Text = obiekt == null ? "Dodawanie zakładu" : "Zmiana zakładu";
            ClientSize = new Size(390, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Symbol:", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(10, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtZaklad, txtNazwa, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            if (obiekt != null)
            {
                txtZaklad.Text = obiekt.zaklad;
                // Locked when changing, so the saved object always keeps the original symbol.
                txtZaklad.Enabled = false;
                txtNazwa.Text = obiekt.nazwa;
            }
            btnOk.Click += (s, e) => Zapisz();
        }

        /// <summary>Zapisany zakład (null, gdy nie zapisano)</summary>
        public AMSZakl DaneWprowadzoneObiekt { get; private set; }

        void Zapisz()
        {
            // Input that is empty or only spaces is rejected with a warning, and the dialog stays
            // open.
            if (txtZaklad.Text.Trim() == "" || txtNazwa.Text.Trim() == "")
            {
                OknaDialogowe.WarningSzablon("Podaj symbol i nazwę", Text, this);
                return;
            }
            // When changing, the year comes from the edited zakład; when adding, it comes from
            // CntrlWyborRoku.Rok. Both texts are trimmed, so "  Z1 " is saved as "Z1".
            AMSZakl x = new AMSZakl(modyfikowany?.rok ?? CntrlWyborRoku.Rok, txtZaklad.Text.Trim(), txtNazwa.Text.Trim())
            {
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            try
            {
                if (modyfikowany == null) x.Dopisz(); else x.Modyfikuj();
            }
            catch (Exception ex)
            {
                // The failure message matches the mode, and the early return leaves the dialog
                // open with no result.
                if (modyfikowany == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                return;
            }
            DaneWprowadzoneObiekt = x;
            // Setting DialogResult closes the modal dialog; the caller then reads
            // DaneWprowadzoneObiekt.
            DialogResult = DialogResult.OK;
        }
    }
}
