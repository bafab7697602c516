/*
 * Modal dialog that gathers the conditions for a monthly ZUS report export: which report, its
 * number, month, year, document date and a title code. The caller constructs it, calls
 * OtworzKPEXPZUS_Raporty_Wybor and, on DialogResult.OK, reads the read-only properties, each of
 * which reads its control at the moment it is called. UkladOkna builds and lays out every control,
 * and it also wires OK and Anuluj to close the dialog with their results.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;

namespace Infra.KP.ExportZUS
{
    /// <summary>
    /// Warunki eksportu raportów ZUS: raport (RCA, RSA, RZA), numer, miesiąc i rok, data dokumentu; kod tytułu, pod którym
    /// wykazuje się osoby po końcu umowy (kodZusUMZAK)
    /// </summary>
    public class FrmKPEXPZUS_Raporty_Wybor : Form
    {
        private readonly Uprawnienia upr;
        /// <summary>
        /// Items are code and description pairs. The codes RCA, RSA and RZA are what KodFormularza
        /// returns, and Lista preselects the first pair.
        /// </summary>
        private readonly ComboBox cmbKodFormularza = UkladOkna.Lista("cmbKodFormularza", "RCA", "RCA - należne składki", "RSA", "RSA - świadczenia i przerwy",
            "RZA", "RZA - składki na ubezpieczenie zdrowotne");
        private readonly TextBox txtNrRaportu = new TextBox { Name = "txtNrRaportu", Text = "01", Width = 60 };
        private readonly NumericUpDown nudMiesiac = UkladOkna.Liczba("nudMiesiac", 1, 12, DateTime.Today.Month);
        private readonly NumericUpDown nudRok = UkladOkna.Liczba("nudRok", 1990, 2100, DateTime.Today.Year);
        private readonly DateTimePicker dtpDataDok = UkladOkna.Data("dtpDataDok", DateTime.Today);
        /// <summary>
        /// kodZusUMZAK returns the trimmed text of this box. The box starts with a fixed code, and
        /// any text, including an empty one, is passed on unchecked.
        /// </summary>
        private readonly TextBox txtKodZusUMZAK = new TextBox { Name = "txtKodZusUMZAK", Text = "300000", Width = 80 };
        private readonly Button btnOK = new Button { Name = "btnOK", Text = "OK" };
        private readonly Button btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj" };

        /// <summary>Kod tytułu ubezpieczenia osób po zakończeniu umowy</summary>
        public string kodZusUMZAK => txtKodZusUMZAK.Text.Trim();

        public FrmKPEXPZUS_Raporty_Wybor(Uprawnienia upr)
        {
            this.upr = upr;
            Text = "Eksport raportów ZUS";
            Width = 500;
            Height = 300;
            UkladOkna.Wiersze(this, ("Raport:", cmbKodFormularza), ("Numer raportu:", txtNrRaportu), ("Miesiąc:", nudMiesiac), ("Rok:", nudRok),
                ("Data dokumentu:", dtpDataDok), ("Kod tytułu po końcu umowy:", txtKodZusUMZAK));
            UkladOkna.Przyciski(this, btnOK, btnAnuluj);
        }

        /// <summary>
        /// Blocks until the user closes the dialog. UkladOkna.Przyciski gives OK and Anuluj their
        /// results and makes Enter and Esc act as those buttons.
        /// </summary>
        public DialogResult OtworzKPEXPZUS_Raporty_Wybor(IWin32Window oknoRodzica) => ShowDialog(oknoRodzica);

        public string KodFormularza => UkladOkna.Kod(cmbKodFormularza);
        public string NrRaportu => txtNrRaportu.Text.Trim();
        /// <summary>
        /// The spinner limits this value to 1..12 with no decimals, so the cast to int loses
        /// nothing.
        /// </summary>
        public int McRaportu => (int)nudMiesiac.Value;
        public int RokRaportu => (int)nudRok.Value;
        public DateTime DataDok => dtpDataDok.Value.Date;
    }
}
