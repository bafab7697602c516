/*
 * Takes a folder path and imports the text files in it through cntrl.PobranieTXTWsadowo, run under
 * a progress window. It then reports the rejected lines, or the number of files read when no line
 * was rejected. Wynik holds the DaneWczytania of the last import. Wynik stays null when the work
 * returns any other kind of result, and the form then stays open for another try.
 */
using System;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Formy.RaportPostepuBGW;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Import plików tekstowych z obcych systemów: folder z plikami (IMPDOK, IMPWAL, IMPPOZ, IMPKTH …); Importuj wczytuje
    /// je pod oknem postępu (CntrlObceSystemy.PobranieTXTWsadowo) i pokazuje wiersze odrzucone.
    /// </summary>
    public partial class FrmParametryImportTXT : Form
    {
        private CntrlObceSystemy cntrl;

        public string FolderZrodlowy
        {
            get { return txtFolder.Text; }
            set { txtFolder.Text = value; }
        }

        /// <summary>Wynik ostatniego importu (null: nie importowano)</summary>
        public DaneWczytania Wynik { get; private set; }

        public FrmParametryImportTXT(Uprawnienia upr, CntrlObceSystemy cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.cntrl = cntrl;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The path is read into a local, so the lambda uses the value from the moment of the
            // click and does not read the text box later.
            string folder = FolderZrodlowy;
            WynikDzialania wynik = this.WykonajZOknemPostepu(new PracaZRaportem(reporter => cntrl.PobranieTXTWsadowo(folder, reporter)),
                true, false, "Import plików tekstowych", "Importowanie plików, proszę czekać...", "{0}", true);
            Wynik = wynik.Wynik as DaneWczytania;
            // The as cast gives null for any result that is not DaneWczytania, so the form stays
            // open without a message.
            if (Wynik == null) return;
            if (Wynik.BledneLinie.Count > 0)
                OknaDialogowe.WarningSzablon("Wiersze odrzucone:" + Environment.NewLine + string.Join(Environment.NewLine, Wynik.BledneLinie), "Import plików", this);
            else
                OknaDialogowe.AsteriskSzablon("Wczytano plików: " + Wynik.WczytanePliki.Count, "Import plików", this);
            // OK closes the form after either message, whether or not some lines were rejected.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
