/*
 * Collects the parameters for importing postings from a text file, or an XML file when czyXML is
 * set: the file path, an optional dictionary symbol, and the overwrite and zero-amount flags. The
 * caller reads these through the public properties once the dialog closes with OK. The same form
 * can instead show an error report: PokazOknoBledow enlarges it, hides the inputs and OK, and
 * fills the read-only rich text box. The Load handler tells the two modes apart by whether that
 * box is visible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Formy;
using System.IO;
using Infra.NFK;
using Infra.NFK.Properties;

namespace Infra.NFK.ObceSystemy
{
    public partial class FrmParametryDekTXT : Form
    {
        Uprawnienia upr;
        CntrlObceSystemyDekretyTXT cntrl;
        /// <summary>
        /// Dictionary search handle for upr and okres, used by the search button of pskSySlow.
        /// </summary>
        CntrlXNagObEw cntrlXNag;
        XOkresy okres;

        public string Plik
        {
            get
            {
                return this.txtPlik.Text;
            }
            set
            {
                this.txtPlik.Text = value;
            }
        }
        /// <summary>
        /// Casts whatever pskSySlow.Wartosc holds, so it yields null when no dictionary is chosen.
        /// </summary>
        public XNagObEw XNag
        {
            get
            {
                return (XNagObEw)pskSySlow.Wartosc;
            }
            set
            {
                pskSySlow.Wartosc = value;
            }
        }
        public bool NadpiszKth 
        {
            get
            {
                return chBoxNadpiszKth.Checked;
            }
        }

        public bool DaneWprowadzoneZeroweJakoBlad
        {
            get
            {
                return chkZerowe.Checked;
            }
        }
        public FrmParametryDekTXT(Uprawnienia upr, CntrlObceSystemyDekretyTXT cntrl, XOkresy okres, bool czyXML=false)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            cntrlXNag = CntrlXNagObEw.DajUchwyt(upr, okres);
            InitializeComponent();
            if (czyXML)
            {
                this.openFileDialog.Filter = "Pliki XML| *.xml";
            }
            // Height 180 keeps the hidden report area below the visible part of the form until
            // PokazOknoBledow sets 410.
            this.Size = new Size(this.Size.Width, 180);
        }
        /// <summary>
        /// Turns the form into a read-only report and shows it modally, so this call blocks until
        /// the user closes it.
        /// </summary>
        public void PokazOknoBledow(List<string> lstBledy, IWin32Window oknoRodzica)
        {
            this.Size = new Size(this.Size.Width, 410);
            btnOK.Visible = false;
            btnAnuluj.Text = "&Zamknij";
            txtPlik.Enabled = false;
            btnPlik.Enabled = false;
            btnZapiszRaport.Visible = true;
            labelBledy.Visible = true;
            rTxtBox.Visible = true;
            // Replaces any box content with one line per error string.
            rTxtBox.Lines = lstBledy.ToArray();
            pskSySlow.Enabled = false;
            chBoxNadpiszKth.Visible = false;
            chkZerowe.Visible = false;
            this.ShowDialog(oknoRodzica);
        }
        private void FrmParametryDekTXT_Load(object sender, EventArgs e)
        {
            CntrlXOkresy.ExtendForm(this, okres, false);
            // In report mode the form only warns and skips loading the default import directory.
            if (rTxtBox.Visible) 
            {
                System.Windows.Forms.MessageBox.Show("Wystąpiły błędy - plik nie został pobrany","Błędny plik");
                return;
            }
            //ustawiam domyśly katalog
            try
            {
                // Any failure reading this parameter is swallowed, so the dialog keeps its default
                // start directory.
                openFileDialog.InitialDirectory = FKParGlob.DajWartoscParametru(okres.okresO, "010DirImport");
            }
            catch 
            {
 
            }
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If validation fails the form stays open, and DialogResult is not set.
            if (!InfraFormExtender.Validate(this))
            {
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnPlik_Click(object sender, EventArgs e)
        {
            openFileDialog.ShowDialog(this);
        }

        private void txtPlik__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (!File.Exists(txtPlik.Text))
            {
                // A critical error here is meant to stop OK from closing the form until the path
                // points to an existing file.
                e.CriticalError = true;
                e.ErrorMessage="Nieprawidłowa nazwa pliku";
            }
        }

        private void openFileDialog_FileOk(object sender, CancelEventArgs e)
        {
            txtPlik.Text = openFileDialog.FileName;
        }

        private void btnZapiszRaport_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Comparing upper-cased names stops the report from overwriting the source file
                // when only letter case differs, e.g. "c:\a.txt" against "C:\A.TXT".
                if (saveFileDialog.FileName.ToUpper() == txtPlik.Text.ToUpper())
                {
                    MessageBox.Show("Nieprawidłowy plik raportu - nie może być taki sam jak plik źródłowy");
                    return;
                }
                rTxtBox.SaveFile(saveFileDialog.FileName, RichTextBoxStreamType.PlainText);
            }
        }

        private void pskSySlow__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // A blank symbol is accepted, because the field is optional (Wymagane is false).
            if (pskSySlow.Text.Trim() == "")
            {
                return;
            }

            if (XNagObEw.DajXNagObEw(pskSySlow.Text)==null)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowy symbol słownika";
            }
        }

        private void pskSySlow_OnSzukajClick(object sender, EventArgs args)
        {
            // Keeps the typed text so it can be put back when the search returns no dictionary.
            string wpisany = pskSySlow.Text;
            XNagObEw wybranySlownik = cntrlXNag.Szukaj(this);
            if (wybranySlownik != null)
            {
                pskSySlow.Text = wybranySlownik.sySlow;
                return;
            }
            try
            {
                pskSySlow.Text = wpisany;
            }
            catch 
            { 

            }
        }
    }
}
