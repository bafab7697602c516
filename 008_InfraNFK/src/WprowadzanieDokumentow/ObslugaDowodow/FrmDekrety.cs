/*
 * Runs the dialog for adding or changing one dekret of a dowód. The constructor accepts pending
 * changes on the shared dowód tables, reads period parameters, builds the account controls'
 * conversion table from the dowód's objects, fills the currency, settlement and document-number
 * lookups, and attaches the grid editors. Dopisz then presets a new dekret and Modyfikuj an
 * existing one. Each one sets fields and flags, shows the form modally and returns whatever ret
 * holds once the dialog closes. The NrPoz and NrDek setters refresh the displayed numbers, and the
 * Podatek and RK properties translate between combo selections and one-character codes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    public partial class FrmDekrety : Form
	{
		#region Zmienne

		private bool cancel = true;
		private Infra.Bezpieczenstwo.Uprawnienia upr;
        private FKParGlob p10;
        private FKParGlob p20;
        private FKParGlob p110IlDniZ;
        private FKParGlob p100IlDniN;
        private FKRejestry rejestr;
        private CntrlObslugaDowodow cntrl;
        private FKOkresySprawozdawcze okres;
        private int nrPoz;
        private int nrDek;
        private bool waluta;
        private DateTime dowodDtSp;
        private DateTime dowodDtOp;
        private FKZarzadzanieDowGlob p110;
        private FKZarzadzanieDowGlob p120;
        private FKZarzadzanieDowGlob pK165;
        private DSFKObslugaDowodu dsObsDow;
        private bool przenumerujPozycje;
        private bool modyfikacja;
        /// <summary>
        /// Starts true. Modyfikuj clears it before showing the dialog, so a modified dekret opens
        /// with this flag off.
        /// </summary>
        private bool aktualizujSumy = true;
        private bool liczkontrolki = true;
        bool ostWN = false, ostMA = false;
        private bool rozrWNZmiana = false;
        private bool rozrMAZmiana = false;
        private decimal kwotaWN;
        private decimal kwotaMA;
		private decimal kwotaWNWal;
		private decimal kwotaMAWal;
        private decimal startKwotaWN;
        private decimal startKwotaMA;
        private decimal startKwotaWNWal;
        private decimal startKwotaMAWal;
        private XTPKOpis kontoWN;
        private XTPKOpis kontoMA;
        private XTPKOpis startKontoWN;
        private XTPKOpis startKontoMA;

        private ObsDokFunkcje.KthKonta kthWN;
	    private ObsDokFunkcje.KthKonta kthMA;
        private List<PrzenumerowanieDekretu> przenumerowania;
        private string syWalWN = "";
	    private string syWalMA = "";
	    private string startSyWalWN = "";
        private string startSyWalMA = "";
        private bool work = true;
        private int desRowNum = -1;
	    private int desColNum = -1;
	    private int colRozr = -1;
	    private int rowRozr = -1;
	    decimal sumaObWNDowodu;
	    decimal sumaObMADowodu;
	    decimal VSaldoWNDowodu;
	    decimal VSaldoMADowodu;
	    private bool edycja = true;
	    private bool edycjaR = true;
		public string rozrech = "";
		public bool zmiany;
		private FKDekrety ret;
	    private bool oknoPokazane = true;
	    private bool shown;
	    /// <summary>
	    /// True only while GetDataWaluty reloads the currency list and restores the combo texts,
	    /// and false again once the reload is done.
	    /// </summary>
	    private bool refresh;
	    /// <summary>
	    /// Backing value for PnlWalutaWNVisible. It keeps the requested visibility because the
	    /// panel's own Visible reads false while the form or its parent is not shown.
	    /// </summary>
	    private bool pnlWalutaWNVisible;
	    private bool pnlWalutaMAVisible;
        private bool blokadaZdarzeniaAfterRowColChange = false;
	    private Formy.InfraFlexGrid aktywnyGrid;
	    private bool zatwierdzanie;
        private XTabKursowWalut _gridWal;
        private decimal wart_przed;
	    private DSDekrety.FKRDekretyRow desRow;
	    private int ilWierszyWN;
	    private int ilWierszyMA;
	    /// <summary>
	    /// Modyfikuj sets this and its MA twin to true before the dialog opens. Dopisz leaves both
	    /// at their default of false.
	    /// </summary>
	    private bool dataKursuWNTranRecznie;
        private bool dataKursuMATranRecznie;
        private Infra.XInfra.XOkresy okreso;
		private bool nieAktualizujRozrach;

		#endregion

        #region Kontrolki

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Infra.Formy.InfraFlexGrid dgBilans;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private Infra.Formy.InfraFormExtender infraFormExtender1;
        private Infra.XInfra.KontrolkaKonto.KontrolkaKonto txtKontoWN;
        private Infra.Formy.InfraNumericEdit nudWartoscWN;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lblWartoscWN;
        private System.Windows.Forms.Label lblWartoscMA;
        private Infra.Formy.InfraNumericEdit nudWartoscMA;
        private System.Windows.Forms.Label label10;
        private Infra.XInfra.KontrolkaKonto.KontrolkaKonto txtKontoMA;
        private System.Windows.Forms.Label lblAnalitykaKoncowaWN;
        private System.Windows.Forms.Label lblSyntetykaWN;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label lblAnalitykaKoncowaMA;
        private System.Windows.Forms.Label lblSyntetykaMA;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label lblNrDek;
        private System.Windows.Forms.Label label13;
        private Infra.Formy.InfraTextBox infraTextBox1;
        private System.Windows.Forms.Label label18;
        private Infra.Formy.InfraDateEdit dtpDataDok;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Button btnOpis;
        private System.Windows.Forms.Button btnDopiszTresc;
        private Infra.Formy.ProstySlownikKontrolka txtTresc;
        private System.Windows.Forms.TextBox txtOpis;
        private DSDekrety dsDekrety;
        private System.Windows.Forms.BindingSource bdsWalutyMA;
        private Infra.Formy.InfraC1Combo cmbSyWalutyWNTran;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.NumericUpDown nudPozycja;
        private System.Windows.Forms.BindingSource bdsBilans;
        private System.Windows.Forms.Button btnWaluta;
        private System.Windows.Forms.BindingSource bdsWykazWalutWNTran;
        private Infra.Formy.InfraNumericEdit infraNumericEdit1;
        private System.Windows.Forms.Button btnAnuluj;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private Infra.Formy.InfraNumericEdit nudKursWNTran;
        private System.Windows.Forms.Label label32;
        private Infra.Formy.InfraDateEdit dtpDataKursuWNRozl;
        private Infra.Formy.InfraDateEdit dtpDataKursuWNTran;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label30;
        private Infra.Formy.InfraC1Combo cmbSyWalutyWNRozl;
        private Infra.Formy.InfraNumericEdit nudWartoscPLNWNTran;
        private Infra.Formy.InfraNumericEdit nudWartoscWNTran;
        private Infra.Formy.InfraNumericEdit nudWartoscPLNWNRozl;
        private Infra.Formy.InfraNumericEdit nudWartoscWNRozl;
        private Infra.Formy.InfraNumericEdit nudKursWNRozl;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Button btnKursWNRozlHelp;
        private System.Windows.Forms.Button btnKursWNTranHelp;
        private System.Windows.Forms.Panel pnlWalutaWN;
        private System.Windows.Forms.BindingSource bdsWykazWalutWNRozl;
        private System.Windows.Forms.BindingSource bdsWykazWalutMATran;
        private System.Windows.Forms.BindingSource bdsWykazWalutMARozl;
        private System.Windows.Forms.Panel pnlWalutaMA;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Button btnKursMARozlHelp;
        private Infra.Formy.InfraC1Combo cmbSyWalutyMATran;
        private System.Windows.Forms.Button btnKursMATranHelp;
        private System.Windows.Forms.Label label36;
        private Infra.Formy.InfraNumericEdit nudWartoscPLNMARozl;
        private System.Windows.Forms.Label label37;
        private Infra.Formy.InfraNumericEdit nudWartoscMARozl;
        private System.Windows.Forms.Label label38;
        private Infra.Formy.InfraNumericEdit nudKursMARozl;
        private Infra.Formy.InfraC1Combo cmbSyWalutyMARozl;
        private System.Windows.Forms.Label label39;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label label41;
        private Infra.Formy.InfraNumericEdit nudWartoscPLNMATran;
        private Infra.Formy.InfraDateEdit dtpDataKursuMATran;
        private Infra.Formy.InfraNumericEdit nudWartoscMATran;
        private Infra.Formy.InfraDateEdit dtpDataKursuMARozl;
        private Infra.Formy.InfraNumericEdit nudKursMATran;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.ComboBox cmbRKWN;
        private System.Windows.Forms.Label lblCmbRKWN;
        private Infra.Formy.InfraDateEdit dtpDataObPodWN;
        private System.Windows.Forms.Label lblDtpDataObPodWN;
        private System.Windows.Forms.ComboBox cmbPodatekWN;
        private System.Windows.Forms.Label lblCmbPodatekWN;
        private System.Windows.Forms.Button btnClearTranWN;
        private System.Windows.Forms.TextBox txtTabTranWN;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.TextBox txtBankTranWN;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Button btnClearRozlWN;
        private System.Windows.Forms.TextBox txtTabRozlWN;
        private System.Windows.Forms.Label lblTxtTabRozlWN;
        private System.Windows.Forms.TextBox txtBankRozlWN;
        private System.Windows.Forms.Label lblTxtBankRozlWN;
        private System.Windows.Forms.ComboBox cmbRKMA;
        private System.Windows.Forms.Label lblCmbRKMA;
        private Infra.Formy.InfraDateEdit dtpDataObPodMA;
        private System.Windows.Forms.Label lblDtpDataObPodMA;
        private System.Windows.Forms.ComboBox cmbPodatekMA;
        private System.Windows.Forms.Label lblCmbPodatekMA;
        private System.Windows.Forms.GroupBox pnlRozrachunekMA;
        private Infra.Formy.InfraFlexGrid infraFlexGrid3;
        private Infra.Formy.InfraFlexGrid infraFlexGrid4;
        private System.Windows.Forms.GroupBox pnlRozrachunekWN;
        private Infra.Formy.InfraFlexGrid dgRozrWN;
        private System.Windows.Forms.BindingSource bdsRDekretyWN;
        private Infra.Formy.InfraC1Combo cmbWalRDekretyWN;
        private System.Windows.Forms.TextBox txtNazwaBankuTranWN;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtNazwaBankuRozlWN;
        private System.Windows.Forms.Label lblTxtNazwaBankuRozlWN;
        private System.Windows.Forms.BindingSource bdsWykazWalutRozlGridWN;
        private System.Windows.Forms.BindingSource bdsWykazWalutRozlGridMA;
        private Infra.Formy.ProstySlownikKontrolka pskKursGridWN;
        private System.Windows.Forms.TextBox txtNazwaBankuRozlMA;
        private System.Windows.Forms.Label lblTxtNazwaBankuRozlMA;
        private System.Windows.Forms.Button btnClearRozlMA;
        private System.Windows.Forms.TextBox txtTabRozlMA;
        private System.Windows.Forms.Label lblTxtTabRozlMA;
        private System.Windows.Forms.TextBox txtBankRozlMA;
        private System.Windows.Forms.Label lblTxtBankRozlMA;
        private System.Windows.Forms.TextBox txtNazwaBankuTranMA;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnClearTranMA;
        private System.Windows.Forms.TextBox txtTabTranMA;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBankTranMA;
        private System.Windows.Forms.Label label8;
        private Infra.Formy.ProstySlownikKontrolka pskKursGridMA;
        private Infra.Formy.InfraC1Combo cmbWalRDekretyMA;
        private Infra.Formy.InfraFlexGrid dgRozrMA;
        private System.Windows.Forms.BindingSource bdsRDekretyMA;
        private Infra.Formy.KomponentDoWalidacji walDgWN;
        private Infra.Formy.KomponentDoWalidacji walDgMA;
        private System.Windows.Forms.Button btnWplatyMA;
        private System.Windows.Forms.Button btnWplatyWN;
        private System.Windows.Forms.Button btnEdit;
        private Infra.Formy.InfraC1Combo cmbRozrachWN;
        private System.Windows.Forms.BindingSource bdsRozrachTran;
        private Infra.Formy.InfraC1Combo cmbRozrachMA;
        private Infra.Formy.InfraC1Combo cmbDekretDokNr;
        private System.Windows.Forms.BindingSource bdsDokNr;
        private System.Windows.Forms.Button btnRozrach;
        private Infra.Formy.ProstySlownikKontrolka pskNrParyWN;
        private Infra.Formy.ProstySlownikKontrolka pskNrParyMA;
        private System.Windows.Forms.TextBox txtKsef;
        private System.Windows.Forms.Label label4;

        #endregion

        /// <summary>
        /// Takes the caller's DSFKObslugaDowodu object itself, so changes the dialog makes to its
        /// tables are seen by the caller. Needs at least one FKDowNag row, because the title reads
        /// row 0.
        /// </summary>
        public FrmDekrety(Infra.Bezpieczenstwo.Uprawnienia upr, FKRejestry rejestr, CntrlObslugaDowodow cntrl, FKOkresySprawozdawcze okres, DateTime dowodDtSp, DateTime dowodDtOp, DSFKObslugaDowodu dsObsDow, bool przenumerujPozycje, List<PrzenumerowanieDekretu> przenumerowania, bool edycja, Infra.XInfra.XOkresy okreso)
        {
            // Marks every current row of the three tables as Unchanged before any editing. After
            // this, RejectChanges rolls back only to this point, and GetChanges reports only what
            // this dialog changes.
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();
            InitializeComponent();
            this.okreso = okreso;
            this.przenumerowania = przenumerowania;
            this.przenumerujPozycje = przenumerujPozycje;
            
            // p10, p20 and the two day-count parameters are read for okreso.okresO. The three
            // FKZarzadzanieDowGlob parameters below are read for okres.okresO, which is a separate
            // period object passed in by the caller.
            p10 = FKParGlob.DajObiekt(okreso.okresO, "10NrPoz");
            p20 = FKParGlob.DajObiekt(okreso.okresO, "20NrDek");
            p100IlDniN = FKParGlob.DajObiekt(okreso.okresO, "100IlDniN");
            p110IlDniZ = FKParGlob.DajObiekt(okreso.okresO, "110IlDniZ");
            p110 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "110WDOM(D)");
            p120 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "120WDOM(D)");
            pK165 = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "165KDOW(P)");

            this.upr = upr;
            this.rejestr = rejestr;
            this.cntrl = cntrl;
            this.okres = okres;
            this.dowodDtSp = dowodDtSp;
            this.dowodDtOp = dowodDtOp;
            this.dsObsDow = dsObsDow;
            this.edycja = edycja;
            txtKontoMA.Uprawnienia = upr;
            txtKontoWN.Uprawnienia = upr;
            // Builds one line per FKObiektyDowodu row in the form SySlow|Analityka, with lines
            // joined by "\n". For example, rows (A,1) and (B,2) give "A|1\nB|2". Both account
            // controls get identical text.
            foreach (DSFKObslugaDowodu.FKObiektyDowoduRow row in dsObsDow.FKObiektyDowodu.Rows)
            {
                // Only the WN length is checked. Both tables grow in step, so a separator goes
                // before every entry except the first one added.
                if (txtKontoWN.TablicaKonwersji.Length > 0)
                {
                    txtKontoWN.TablicaKonwersji += "\n";
                    txtKontoMA.TablicaKonwersji += "\n";
                }
                txtKontoWN.TablicaKonwersji += row.SySlow + "|" + row.Analityka;
                txtKontoMA.TablicaKonwersji += row.SySlow + "|" + row.Analityka;
            }
            // Fills the currency and settlement lookup tables first, so the combo editors attached
            // to the grids below already have their lists.
            GetDataWaluty();
            GetDataRozrach();

            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okreso, false);

			// The title comes from the first FKDowNag row and okreso's date range. Dopisz and
			// Modyfikuj later put their own prefix in front of it.
			this.Text = " Dowód " + dsObsDow.FKDowNag[0].DowodNr + " Okres: " + okreso.dataOd.ToShortDateString() + " - " + okreso.dataDo.ToShortDateString();

            // Replaces the default cell editors of four named columns in the WN grid with the
            // form's own combo and dictionary controls. The names must match the grid's column
            // names.
            dgRozrWN.Cols["SyWalRozl"].Editor = cmbWalRDekretyWN;
            dgRozrWN.Cols["KursRozl"].Editor = pskKursGridWN;
	        dgRozrWN.Cols["NrPary"].Editor = pskNrParyWN;
			dgRozrWN.Cols["SyRozrachTran"].Editor = cmbRozrachWN;


			dgRozrMA.Cols["SyWalRozl"].Editor = cmbWalRDekretyMA;
	        dgRozrMA.Cols["KursRozl"].Editor = pskKursGridMA;
	        dgRozrMA.Cols["NrPary"].Editor = pskNrParyMA;
			dgRozrMA.Cols["SyRozrachTran"].Editor = cmbRozrachMA;
	        
			// Both binding sources carry rows of one side. The filter on ZStrony splits them, so
			// the WN source sees only 'WN' rows and the MA source only 'MA' rows.
			bdsRDekretyWN.Filter = "ZStrony='WN'";
			bdsRDekretyMA.Filter = "ZStrony='MA'";


			// The parameter is fully null-checked here. Txtresc becomes required only when the
			// parameter exists and is active; otherwise it keeps its designer setting.
			var obowiazkowaTrescNaDekrecie = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "240KDOW(T)");
			if (obowiazkowaTrescNaDekrecie != null && obowiazkowaTrescNaDekrecie.aktywny != null && obowiazkowaTrescNaDekrecie.aktywny.Value) {
				txtTresc.Wymagane = true;
			}

            // Adds one DokNr entry, with its DokLp, for each document header of the dowód.
            for (int i = 0; i < dsObsDow.FKDokNag.Rows.Count; i++)
            {
                dsDekrety.DokNr.AddDokNrRow(dsObsDow.FKDokNag[i].DokLp, dsObsDow.FKDokNag[i].DokNr);
            }
            // Adds document numbers that dekrety refer to but no header lists. FindByDokNr skips
            // numbers that are already present, so each number is added once. For example, a
            // dekret pointing at number X with a null DokLp adds X with DokLp null.
            for (int i = 0; i < dsObsDow.FKDekrety.Rows.Count; i++)
            {
                if (dsDekrety.DokNr.FindByDokNr(dsObsDow.FKDekrety[i].DekretDokNr) == null)
                {
                    // The row is created with DokLp 0, and the value is then replaced by the
                    // dekret's DokLp or set to null, so the 0 never remains.
                    DSDekrety.DokNrRow dokNrRow = dsDekrety.DokNr.AddDokNrRow(0, dsObsDow.FKDekrety[i].DekretDokNr);
                    if (dsObsDow.FKDekrety[i].IsDokLpNull())
                    {
                        dokNrRow.SetDokLpNull();
                    }
                    else 
                        dokNrRow.DokLp = dsObsDow.FKDekrety[i].DokLp;
                }
            }
          
        }

        /// <summary>
        /// Keeps the four currency combo texts, reloads the active currencies into XWykazWalut and
        /// writes the texts back. A reload therefore keeps the selected symbols.
        /// </summary>
        private void GetDataWaluty() {
            refresh = true;
            string rozlWN = cmbSyWalutyWNRozl.Text;
            string tranWN = cmbSyWalutyWNTran.Text;
            string rozlMA = cmbSyWalutyMARozl.Text;
            string tranMA = cmbSyWalutyMATran.Text;
            // Clearing first means the reload does not add rows on top of existing ones.
            dsDekrety.XWykazWalut.Clear();
            XWykazWalut.DajWszystkoAktywne(dsDekrety);
            cmbSyWalutyWNRozl.Text = rozlWN;
            cmbSyWalutyWNTran.Text = tranWN;
            cmbSyWalutyMARozl.Text = rozlMA;
            cmbSyWalutyMATran.Text = tranMA;
            refresh = false;
        }

        private void GetDataRozrach() {
            // Clears first so that repeated calls do not stack settlement rows from earlier loads.
            dsDekrety.FKRozrachTran.Clear();
            FKRozrachTran.DajWszystko(okreso.okresO, dsDekrety);
        }

	    /// <summary>
	    /// Presets the form for a new dekret, shows it modally and returns ret. The steps run in
	    /// order, and later steps can overwrite the document number and tresc set by earlier ones.
	    /// </summary>
	    public FKDekrety Dopisz(string nrKsef, int nrPoz, int nrDek, string tresc, decimal sumaObWNDowodu, decimal sumaObMADowodu, decimal VSaldoWNDowodu, decimal VSaldoMADowodu, string nrDok, IWin32Window oknoRodzica)
        {
            txtKsef.Text = nrKsef;
            Text = "Dopisanie dekretu:" + Text;
            this.sumaObWNDowodu = sumaObWNDowodu;
            this.sumaObMADowodu = sumaObMADowodu;
            this.VSaldoWNDowodu = VSaldoWNDowodu;
            this.VSaldoMADowodu = VSaldoMADowodu;
            // Each setter calls UstawNrDekNrPoz. Setting NrPoz first means the first call sees the
            // new position with the old dekret number, and the second call sees both new values.
            NrPoz = nrPoz;
            NrDek = nrDek;
            // Limits the position to one step either side, with 1 as the lowest value. For nrPoz=1
            // the range is 1..2, and for nrPoz=5 it is 4..6. Value is set last so that it already
            // lies inside the new range.
            nudPozycja.Minimum = nrPoz-1 < 1 ? 1 : nrPoz-1; 
            nudPozycja.Maximum = nrPoz+1;
            nudPozycja.Value = nrPoz;

            #region dekret z wzorca z polem wypelnienia numeru dowodu
            // If parameter 180WDOM(D) is active, the number passed in as nrDok is used as the
            // dekret's document number.
            var param = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "180WDOM(D)");
            if (param != null && param.aktywny != null && param.aktywny.Value)
                cmbDekretDokNr.Text = nrDok;
			#endregion

            #region dekret z wzorca z wypelnieniem komentarza z odpowiedniego dekretu
            // If the dowód has exactly one document number, that number replaces anything set from
            // nrDok.
            if (dsDekrety.DokNr.Rows.Count == 1)
                cmbDekretDokNr.Text = dsDekrety.DokNr[0].DokNr;
            // wypelnienie nr dokumentu jezeli jest moliwe po parametrze 105
            if (string.IsNullOrEmpty(cmbDekretDokNr.Text))
            {
                var parDoc = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "105WDOM(D)");
                // Falls back to the dowód's own number only when the field is still empty, the
                // parameter is active and the dowód has no dekrety yet.
                if (parDoc != null && parDoc.aktywny != null && parDoc.aktywny.Value && dsObsDow.FKDekrety.Count == 0) {
                    cmbDekretDokNr.Text = dsObsDow.FKDowNag[0].DowodNr;
                }
            }

            // wypelnienie komentarza w przypadku dodania nowego dekretu do istniejącego dowodu
            var param2 = FKZarzadzanieDowGlob.DajObiekt(okreso.okresO, "181WDOM(D)");
            if (param2 != null && param2.aktywny != null && param2.aktywny.Value && dsObsDow.FKDekrety.Count > 0)
            {
                // Looks for the previous dekret at the same position. For nrDek=3 and nrPoz=2 it
                // matches NrDekretu 2 with NrPozycjiKs 2. If there is no match, tresc stays as it
                // is.
                var dek = (from d in dsObsDow.FKDekrety where d.NrDekretu == (nrDek - 1) && d.NrPozycjiKs == nrPoz select d).FirstOrDefault();
                if (dek != null)
                    txtTresc.Text = dek.DekretTresc;
            }
            #endregion

            var parDataEwid = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "100WDOM(D)");
            var parDataSp = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "101WDOM(D)");
            // Sets the document date to dowodDtOp when 100WDOM(D) is active, otherwise to
            // dowodDtSp when 101WDOM(D) is active. If neither is active, the control keeps its
            // current date.
            if (parDataEwid.aktywny.Value)
            {
                dtpDataDok.Value = dowodDtOp;
            }
            else if (!parDataEwid.aktywny.Value && parDataSp.aktywny.Value)
            {
                dtpDataDok.Value = dowodDtSp;
            }
			// This runs after the copy from the previous dekret, so when 102WDOM(D) is active the
			// tresc argument replaces the copied text.
			var parTresc = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "102WDOM(D)");
			if (parTresc.aktywny.Value) {
				txtTresc.Text = tresc;
			}
            try
            {
                // Blocks until the form closes. Everything set above is therefore in place before
                // the form's display events run.
                ShowDialog(oknoRodzica);
            }
            catch
            {
            }
            // ret is read after the dialog has closed, so it carries whatever the form stored
            // during the session, or null if nothing set it.
            return ret;
        }

        /// <summary>
        /// Presets the form for changing an existing dekret, then shows it modally and returns ret.
        /// </summary>
        public FKDekrety Modyfikuj(string nrKsef, int nrPoz, int nrDek, string tresc, decimal sumaObWNDowodu, decimal sumaObMADowodu, decimal VSaldoWNDowodu, decimal VSaldoMADowodu, IWin32Window oknoRodzica)
        {
            // All these flags are set before ShowDialog, so the form's handlers already see the
            // modify mode and the suppressed total updates when the form is displayed.
            modyfikacja = true;
            txtKsef.Text = nrKsef;
            oknoPokazane = false;
            rozrWNZmiana = true;
            rozrMAZmiana = true;
            dataKursuWNTranRecznie = true;
            dataKursuMATranRecznie = true;
            aktualizujSumy = false;
            Text = "Modyfikacja dekretu:" + Text;
            aktualizujSumy = false;
            NrPoz = nrPoz;
            NrDek = nrDek;

            // Uses the same position range as Dopisz. The control is then disabled, so the dekret
            // keeps position nrPoz.
            nudPozycja.Minimum = nrPoz-1 < 1 ? 1 : nrPoz-1;
            nudPozycja.Maximum = nrPoz + 1;
            nudPozycja.Value = nrPoz;
            this.sumaObWNDowodu = sumaObWNDowodu;
            this.sumaObMADowodu = sumaObMADowodu;

            nudPozycja.Enabled = false;
            ShowDialog(oknoRodzica);
            return ret;
        }


        #region PROPERTIES
        /// <summary>
        /// Setting the value stores the new number and immediately calls UstawNrDekNrPoz, so the
        /// displayed numbers follow every assignment.
        /// </summary>
        private int NrDek {
            get { return nrDek; }
            set {
                nrDek = value;
                UstawNrDekNrPoz();
            }
        }
        /// <summary>
        /// Use this instead of pnlWalutaWN.Visible directly, so that the stored state and the panel
        /// change together.
        /// </summary>
        private bool PnlWalutaWNVisible {
            get { return pnlWalutaWNVisible; }
            set {
                pnlWalutaWNVisible = value;
                pnlWalutaWN.Visible = value;
            }
        }
        private bool PnlWalutaMAVisible {
            get { return pnlWalutaMAVisible; }
            set {
                pnlWalutaMAVisible = value;
                pnlWalutaMA.Visible = value;
            }
        }
        /// <summary>
        /// Works like NrDek: every assignment also calls UstawNrDekNrPoz.
        /// </summary>
        private int NrPoz {
            get { return nrPoz; }
            set {
                nrPoz = value;
                UstawNrDekNrPoz();
            }
        }
        /// <summary>
        /// Maps the tax combo text to a code: "Podatkowe" gives 'P', "Niepodatkowe" 'N',
        /// "Przejściowe" 'T' and "Zmienne" 'Z'. It returns '\0' when the combo is disabled or the
        /// text matches none of these.
        /// </summary>
        private char PodatekWN {
			
            get {
                char wynik = '\0';
                if (cmbPodatekWN.Enabled) {
                    switch (cmbPodatekWN.Text) {
                        case "Podatkowe":
                            wynik = 'P';
                            break;
                        case "Niepodatkowe":
                            wynik = 'N';
                            break;
                        case "Przejściowe":
                            wynik = 'T';
                            break;
                        case "Zmienne":
                            wynik = 'Z';
                            break;
                    }
                }
                return wynik;
            }
            // Selects the matching combo item without checking Enabled. Any other character leaves
            // the current selection unchanged.
            set {
                switch (value) {
                    case 'P':
                        cmbPodatekWN.SelectedItem = "Podatkowe";
                        break;
                    case 'N':
                        cmbPodatekWN.SelectedItem = "Niepodatkowe";
                        break;
                    case 'T':
                        cmbPodatekWN.SelectedItem = "Przejściowe";
                        break;
                    case 'Z':
                        cmbPodatekWN.SelectedItem = "Zmienne";
                        break;
                }
            }
        }
        /// <summary>
        /// Uses the same text-to-code mapping as PodatekWN, applied to cmbPodatekMA.
        /// </summary>
        private char PodatekMA
        {
            get
            {
                char wynik = '\0';
                if (cmbPodatekMA.Enabled) {
                    switch (cmbPodatekMA.Text)
                    {
                        case "Podatkowe":
                            wynik = 'P';
                            break;
                        case "Niepodatkowe":
                            wynik = 'N';
                            break;
                        case "Przejściowe":
                            wynik = 'T';
                            break;
                        case "Zmienne":
                            wynik = 'Z';
                            break;
                    }
                }
                return wynik;
            }
            // As with PodatekWN, an unknown code leaves the selection as it is, and Enabled is not
            // checked.
            set
            {
                switch (value)
                {
                    case 'P':
                        cmbPodatekMA.SelectedItem = "Podatkowe";
                        break;
                    case 'N':
                        cmbPodatekMA.SelectedItem = "Niepodatkowe";
                        break;
                    case 'T':
                        cmbPodatekMA.SelectedItem = "Przejściowe";
                        break;
                    case 'Z':
                        cmbPodatekMA.SelectedItem = "Zmienne";
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the combo by index rather than text: 1 gives 'Z', 2 'B' and 3 'R'. Index 0, no
        /// selection (-1) or a disabled combo all give '\0'.
        /// </summary>
        public char RKWN
        {
            get
            {
                char wynik = '\0';
                if (cmbRKWN.Enabled)
                {
                    switch (cmbRKWN.SelectedIndex)
                    {
                        case 1:
                            wynik = 'Z';
                            break;
                        case 2:
                            wynik = 'B';
                            break;
                        case 3:
                            wynik = 'R';
                            break;
                        default:
                            wynik = '\0';
                            break;
                    }
                }
                return wynik;
            }
            // When the combo is enabled, any code other than B, R or Z selects index 0, which the
            // getter reads back as '\0'. When it is disabled, the selection is cleared to -1
            // whatever the value.
            set
            {
                if (cmbRKWN.Enabled)
                {
                    switch (value)
                    {
                        case 'B':
                            cmbRKWN.SelectedIndex = 2;
                            break;
                        case 'R':
                            cmbRKWN.SelectedIndex = 3;
                            break;
                        case 'Z': cmbRKWN.SelectedIndex = 1;
                            break;
                        default:
                            cmbRKWN.SelectedIndex = 0;
                            break;
                    }
                }
                else
                    cmbRKWN.SelectedIndex = -1;
            }
        }
        /// <summary>
        /// Uses the same index-to-code mapping as RKWN, applied to cmbRKMA.
        /// </summary>
        public char RKMA
        {
            get
            {
                char wynik = '\0';
                if (cmbRKMA.Enabled)
                {
                    switch (cmbRKMA.SelectedIndex)
                    {
                        case 1:
                            wynik = 'Z';
                            break;
                        case 2:
                            wynik = 'B';
                            break;
                        case 3:
                            wynik = 'R';
                            break;
                        default:
                            wynik = '\0';
                            break;
                    }
                }
                return wynik;
            }
            // Same rules as the RKWN setter: an unknown code selects index 0, and a disabled combo
            // is cleared to -1.
            set
            {
                if (cmbRKMA.Enabled)
                {
                    switch (value)
                    {
                        case 'B':
                            cmbRKMA.SelectedIndex = 2;
                            break;
                        case 'R':
                            cmbRKMA.SelectedIndex = 3;
                            break;
                        case 'Z': cmbRKMA.SelectedIndex = 1;
                            break;
                        default:
                            cmbRKMA.SelectedIndex = 0;
                            break;
                    }
                }
                else
                    cmbRKMA.SelectedIndex = -1;
            }
        }
        #endregion
        #region EVENTS
        

        private void txtTresc_OnSzukajClick(object sender, EventArgs args)
        {
            // Opens the dekret tresc picker for this rejestr and period. If the picker returns
            // null, the current text is left unchanged.
            FKTresciDekrety tresc = ObsDokFunkcje.FUNTresciDekretu(rejestr,this,okreso);
            if (tresc != null)
            {
                txtTresc.Text = tresc.tresc;
            }
        }
		/// <summary>
		/// Keeps btnDopiszTresc enabled only while the tresc field holds text. An empty string
		/// disables it.
		/// </summary>
		private void txtTresc_OnTextChange(object sender, EventArgs args) {
			if (txtTresc.Text == "") {
				btnDopiszTresc.Enabled = false;
			} else {
				btnDopiszTresc.Enabled = true;
			}
		}

        #endregion
    }
}
