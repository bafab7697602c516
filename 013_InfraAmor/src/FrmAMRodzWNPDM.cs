/*
 * Edits one WNP kind in a dialog. A null obiekt means adding; otherwise the kind's fields are
 * shown and its symbol is locked. Zapisz checks both fields, builds a new AMRodzWNP stamped with
 * the login and the current time, and calls Dopisz or Modyfikuj. Only on success does it set
 * DaneWprowadzoneObiekt and close with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.Amor.WyborRoku;

namespace Infra.Amor
{
    /// <summary>
    /// Dodawanie (obiekt null) i zmiana nazwy rodzaju WNP; zapisuje rodzaj z operatorem i czasem zmiany
    /// </summary>
    public class FrmAMRodzWNPDM : Form
    {
        readonly Uprawnienia upr;
        /// <summary>
        /// Null in add mode. It decides between insert and update and supplies the year when
        /// changing.
        /// </summary>
        readonly AMRodzWNP modyfikowany;

        /// <summary>
        /// MaxLength 10 here and 100 on the name match the parameter sizes in AMRodzWNP.Parametry.
        /// </summary>
        internal readonly TextBox txtRodzWNP = new TextBox { Name = "txtRodzWNP", Location = new Point(110, 12), MaxLength = 10 };
        internal readonly TextBox txtNazwa = new TextBox { Name = "txtNazwa", Location = new Point(110, 42), Width = 260, MaxLength = 100 };
        internal readonly Button btnOk = new Button { Name = "btnOk", Text = "Zapisz", Location = new Point(110, 78) };
        /// <summary>
        /// Closes with Cancel without saving, leaving DaneWprowadzoneObiekt null.
        /// </summary>
        internal readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Location = new Point(195, 78), DialogResult = DialogResult.Cancel };

        public FrmAMRodzWNPDM(Uprawnienia upr, CntrlAMRodzWNP cntrl, XOkresy okres, AMRodzWNP obiekt)
        {
            this.upr = upr;
            modyfikowany = obiekt;
            Text = obiekt == null ? "Dodawanie rodzaju WNP" : "Zmiana rodzaju WNP";
            ClientSize = new Size(390, 115);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Symbol:", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Nazwa:", Location = new Point(10, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtRodzWNP, txtNazwa, btnOk, btnAnuluj });
            AcceptButton = btnOk;
            CancelButton = btnAnuluj;
            if (obiekt != null)
            {
                txtRodzWNP.Text = obiekt.rodzWNP;
                // The symbol is part of the key in Modyfikuj's where clause, so it cannot be
                // changed here.
                txtRodzWNP.Enabled = false;
                txtNazwa.Text = obiekt.nazwa;
            }
            btnOk.Click += (s, e) => Zapisz();
        }

        /// <summary>Zapisany rodzaj (null, gdy nie zapisano)</summary>
        public AMRodzWNP DaneWprowadzoneObiekt { get; private set; }

        void Zapisz()
        {
            // Both texts are trimmed before the check, so input of only spaces is rejected.
            if (txtRodzWNP.Text.Trim() == "" || txtNazwa.Text.Trim() == "")
            {
                OknaDialogowe.WarningSzablon("Podaj symbol i nazwę", Text, this);
                return;
            }
            // A change keeps the record's own year, while an addition takes the year currently
            // chosen.
            AMRodzWNP x = new AMRodzWNP(modyfikowany?.rok ?? CntrlWyborRoku.Rok, txtRodzWNP.Text.Trim(), txtNazwa.Text.Trim())
            {
                oper = upr.Login,
                dataCzas = DateTime.Now
            };
            try
            {
                // Modyfikuj throws when the record no longer exists, and the handler below reports
                // it.
                if (modyfikowany == null) x.Dopisz(); else x.Modyfikuj();
            }
            catch (Exception ex)
            {
                if (modyfikowany == null) OknaDialogowe.DodawanieNiePowiodloSie(this, ex); else OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, ex);
                // The dialog stays open and DaneWprowadzoneObiekt stays null.
                return;
            }
            // Set before DialogResult, so the caller can read it once ShowDialog returns.
            DaneWprowadzoneObiekt = x;
            DialogResult = DialogResult.OK;
        }
    }
}
