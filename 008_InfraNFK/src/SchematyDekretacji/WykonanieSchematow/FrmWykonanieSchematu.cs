/*
 * Collects the settings for running a posting template against a document that has already been
 * entered, then hands them to the generator. Settings cover the template, optional own analytics,
 * document features, settlement data, a transaction currency and a settlement currency, and
 * optional amount positions. The constructor fills lookup tables in the typed dataset ds and reads
 * defaults from the document dataset dsD and from global parameters. The Shown handler pre-fills
 * the controls, and their change handlers then enable fields, link the rate and amount fields, and
 * reshape the position grid. btnOK_Click validates everything, passes it to
 * GeneratorOknoSchematStart, reports the generator's errors and remarks, and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.Bezpieczenstwo;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;

using C1.Win.C1List;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class FrmWykonanieSchematu : Form
    {
        /// <summary>
        /// Generator that supplies the template and dictionary lists and runs the chosen template.
        /// Several handlers declare a local named cntrl, so inside them the field is reached as
        /// this.cntrl.
        /// </summary>
        private Generator cntrl;
        FKRejestry rejestr;
        Uprawnienia upr;
        FKOkresySprawozdawcze okrSpr;
        DateTime dtSp;
        DateTime dtOp;
        /// <summary>
        /// Number of the document being posted; the constructor uses it only in the window title.
        /// </summary>
        string dowodNr;
        /// <summary>
        /// Switches read once in the constructor from the global document-management objects
        /// "102WDOM(D)" to "150WDOM(D)". Each stays false if its lookup throws. 102 copies the
        /// header text into txtTresc, 110 and 120 copy the document number into the pair number for
        /// receivables (N) and payables (Z), 130 computes the due date for N, and 140 or 150
        /// computes it for Z.
        /// </summary>
        bool dczy102WDOM;
        bool dczy110WDOM;
        bool dczy120WDOM;
        bool dczy130WDOM;
        bool dczy140WDOM;
        bool dczy150WDOM;
        /// <summary>
        /// Starts true so that the first edit of a rate or amount recalculates the linked fields.
        /// </summary>
        bool liczkontrolki = true;
        /// <summary>
        /// Register symbol of the document header, plus its register kind and currency as looked up
        /// from that register. When the symbol is empty, all three stay "", which Shown treats as
        /// PLN.
        /// </summary>
        string dSyRejestru = "";
        string dRdRejestru = "";
        string dTrescDowNag = "";
        string dSyWaluty = "";
        /// <summary>
        /// Dictionary symbol and analytic of the first header analytic whose dictionary has
        /// category 'K'. Empty when the header has no such row.
        /// </summary>
        string dSySlowNag = "";
        string dSyKthNag = "";
        /// <summary>
        /// Payment terms in days; -1 means no value. The Nag pair comes from the header's 'K'
        /// analytic or from the global day parameters. UstalTermPlat prefers a Sch value of 0 or
        /// more over the matching Nag value.
        /// </summary>
        int ileDniNNag = -1;
        int ileDniZNag = -1;
        int ileDniNSch = -1;
        int ileDniZSch = -1;
        DSFKObslugaDowodu dsD;
        XOkresy okres;
        /// <summary>
        /// Template and currency mode seen on the previous run of cmbSchemat_TextChanged. A change
        /// in either resets the amount rows, while re-running with the same pair keeps the rows the
        /// user typed.
        /// </summary>
        string ostSchemat = null;
        bool ostWaluta;

        /// <summary>
        /// InitializeComponent must run first, because everything below uses the controls and ds it
        /// creates. The window title, the lookup lists, the grid editors, the global switches and
        /// the header defaults are then prepared in that order. Control values are left for the
        /// Shown handler.
        /// </summary>
        public FrmWykonanieSchematu(Generator cntrl, FKRejestry rejestr, Uprawnienia upr, FKOkresySprawozdawcze okrSpr, DateTime dtSp, string dowodNr, 
            DateTime dtOp, DSFKObslugaDowodu dsD, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.cntrl = cntrl;
            this.rejestr = rejestr;
            this.upr = upr;
            this.okrSpr = okrSpr;
            this.dtSp = dtSp;
            this.dowodNr = dowodNr;
            this.dtOp = dtOp;
            this.dsD = dsD;
            // Uses the period key as the suffix part of the analytic editor's value.
            pskAnalityka.CzlonPo = okres.okresO.ToString();

            // Title shows the document number, its issue date dtSp and the reporting period as a
            // code plus a description.
            this.Text = "Dowód: " + dowodNr + " Data wystawienia: " + dtSp.ToShortDateString() + " Okres: " +
                ObsDokFunkcje.FUNOkresyOperatoraOkres(okrSpr.rok, okrSpr.mies) + " " + ObsDokFunkcje.FUNOkresyOperatoraOpis(okrSpr.mies);

            // Loads only the templates whose register kind is in the list from DajRdRejestru, for
            // this period and the issue date dtSp.
            cntrl.GetDataKontrolkaSchematy(ds, DajRdRejestru(), okres.okresO, dtSp);
            cntrl.GetDataKontrolkaFKObEw(ds);
            GetDataWaluty();

            // These three editors are hidden in the designer. Assigning them to the grid columns
            // makes them the in-cell editors for the classifier, the dictionary symbol and the
            // analytic value.
            dgPoz.Cols["SyKlasyfPoz"].Editor = cmbSyKlasyfPoz;
            dgAnalityki.Cols["SySlow"].Editor = cmbFkObEw1;
            dgAnalityki.Cols["Analityka"].Editor = pskAnalityka;

            // Wyszukanie parametrów ustawianych poprzez Zarządzanie dok. globalnymi
            try { dczy102WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "102WDOM(D)").aktywny.Value; }
            catch { }
            // Each switch has its own try, so a missing parameter leaves only that flag false and
            // the others are still read.
            try { dczy110WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "110WDOM(D)").aktywny.Value; }
            catch { }
            try { dczy120WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "120WDOM(D)").aktywny.Value; }
            catch { }
            try { dczy130WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "130WDOM(D)").aktywny.Value; }
            catch { }
            try { dczy140WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "140WDOM(D)").aktywny.Value; }
            catch { }
            try { dczy150WDOM = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "150WDOM(D)").aktywny.Value; }
            catch { }

            // Numer rejestru i Waluta rejestru z już wprowadzonego dokumentu
            dSyRejestru = dsD.FKDowNag[0].SyRejestru;
            // With an empty register symbol, no register lookup is made, and dRdRejestru and
            // dSyWaluty keep their "" defaults.
            if (dSyRejestru != "")
            {
                FKRejestry ff = FKRejestry.DajObiekt(okres.okresO, dSyRejestru);
                if (ff != null)
                {
                    dRdRejestru = ff.rdRejestru;
                    dSyWaluty = ff.syWaluty;
                }
            }
            // Pobranie treści dokumentu z wprowadzania dowodów księgowych
            dTrescDowNag = dsD.FKDowNag[0].DowodTresc;

            // Pobranie terminu zapłaty kontrahenta z wprowadzania dowodów księgowych
            if (dsD.FKDowObEw.Rows.Count > 0)
            {
                // Only the first row whose dictionary header has category 'K' counts; the loop
                // breaks after it. The loop also stops with both day counts at -1 when that
                // analytic has no "100TerminZaplat" info.
                foreach (DSFKObslugaDowodu.FKDowObEwRow fdoe in dsD.FKDowObEw.Rows)
                {
                    if (XNagObEw.DajXNagObEw(fdoe.SySlow).kategoria == 'K')
                    {
                        dSySlowNag = fdoe.SySlow;
                        dSyKthNag = fdoe.Analityka;

                        XSlKthInfo sk = XSlKthInfo.DajObiekt(dSySlowNag, dSyKthNag, "100TerminZaplat");
                        if (sk == null) break;
                        // info1War gives the receivable days and info2War the payable days; each
                        // must parse as a whole number, e.g. "14" gives 14. An empty field falls
                        // back to the global parameter "100IlDniN" or "110IlDniZ". If that
                        // parameter is missing or empty, the count stays -1.
                        if (sk.info1War != "") ileDniNNag = int.Parse(sk.info1War);
                        else
                        {
                            FKParGlob fgroz = FKParGlob.DajObiekt(okres.okresO, "100IlDniN");
                            if (fgroz != null && fgroz.tekstParam != "")
                                ileDniNNag = int.Parse(fgroz.tekstParam);
                        }
                        if (sk.info2War != "") ileDniZNag = int.Parse(sk.info2War);
                        else
                        {
                            FKParGlob fgroz = FKParGlob.DajObiekt(okres.okresO, "110IlDniZ");
                            if (fgroz != null && fgroz.tekstParam != "")
                                ileDniZNag = int.Parse(fgroz.tekstParam);
                        }
                        break;
                    }
                }
            }

            // Called last, after all fields and lookups above are set.
            CntrlXOkresy.ExtendForm(this, okres, false);
        }

        /// <summary>
        /// Clears before refilling so reloading does not duplicate rows. Both currency combos read
        /// this one table through bdsWaluty1 and bdsWaluty2.
        /// </summary>
        private void GetDataWaluty()
        {
            ds.XWykazWalut.Clear();
            XWykazWalut.DajWszystkoAktywne(ds);
        }

        /// <summary>
        /// Fills the position-classifier list for the register kind of the template typed in
        /// cmbSchemat, so it must run only while that text names an existing template.
        /// </summary>
        private void GetDataSyKlasyfPoz()
        {
            ds.FKKlasyfikatoryPozDok.Clear();
            FKKlasyfikatoryPozDok.DajWszystkoRdRejestru(ds, FKSchematyWykaz.DajObiekt(okrSpr.okresO, cmbSchemat.Text).rdRejestru, okres);
        }

        /// <summary>
        /// Returns a list of quoted register kinds for the template lookup. For example, a register
        /// of kind "BA" gives 'PK', 'BA', 'KA', while any kind other than BA or KA gives just 'PK'.
        /// </summary>
        string DajRdRejestru()
        {
            if (rejestr.rdRejestru != "BA" && rejestr.rdRejestru != "KA") return "'PK'";
            else return "'PK', 'BA', 'KA'";
        }

        /// <summary>
        /// Opens the template search with the current value. On a pick, it reloads the list with
        /// the header's DowodDtSporzadzenia before selecting the result, so that the result is
        /// present in the combo. Any exception is swallowed and the selection stays as it was.
        /// </summary>
        private void cmbSchemat_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                string sySchematu = cmbSchemat.SelectedValue as string;

                CntrlSchematyDekretacji cntrl = new CntrlSchematyDekretacji(upr, okres);

                FKSchematyWykaz obj = null;
                if (rejestr.rdRejestru != "BA" && rejestr.rdRejestru != "KA") obj = cntrl.Szukaj(sySchematu, false, this, "PK");
                else obj = cntrl.Szukaj(sySchematu, false, this, "'PK'", "'BA'", "'KA'");
                if (obj != null)
                {
                    this.cntrl.GetDataKontrolkaSchematy(ds, DajRdRejestru(), okres.okresO, dsD.FKDowNag[0].DowodDtSporzadzenia);
                    cmbSchemat.SelectedValue = obj.sySchematu;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checking starts the analytics grid with one empty row. Unchecking drops all rows, and
        /// CheckGrid1 then skips the analytics entirely.
        /// </summary>
        private void chkAnalityki_CheckedChanged(object sender, EventArgs e)
        {
            if (chkAnalityki.Checked)
            {
                ds.Analityki.Clear();
                ds.Analityki.AddAnalitykiRow("", "", "", "");
                dgAnalityki.Enabled = true;
            }
            else
            {
                ds.Analityki.Clear();
                dgAnalityki.Enabled = false;
            }
        }

        private void FrmWykonanieSchematu_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the dictionary list before selecting, so an entry picked in the search dialog
        /// can be found in the combo's data source.
        /// </summary>
        private void cmbFkObEw_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKObEw cntrl = new CntrlFKObEw(upr, okres);
            FKObEw obj = cntrl.Szukaj(this, null);
            if (obj != null)
            {
                this.cntrl.GetDataKontrolkaFKObEw(ds);
                cmbFkObEw1.SelectedValue = obj.sySlow;
            }
        }

        /// <summary>
        /// Fills the text from the register's text templates; a cancelled dialog leaves the text
        /// unchanged.
        /// </summary>
        private void txtTresc_OnSzukajClick(object sender, EventArgs args)
        {
            FKTresciDekrety tresc = ObsDokFunkcje.FUNTresciDekretu(rejestr, this, okres);
            if (tresc != null) txtTresc.Text = tresc.tresc;
        }

        /// <summary>
        /// The "Dopisz" button is usable only while there is text to save.
        /// </summary>
        private void txtTresc_OnTextChange(object sender, EventArgs args)
        {
            if (txtTresc.Text == "") btnDopiszTresc.Enabled = false;
            else btnDopiszTresc.Enabled = true;
        }

        /// <summary>
        /// Saves the typed text as a new text template in the register's text group. Text that
        /// already exists in that group is rejected with a warning before anything is written, and
        /// a failed write is reported through the standard dialog.
        /// </summary>
        private void btnDopiszTresc_Click(object sender, EventArgs e)
        {
            String grupaTresci = ObsDokFunkcje.FUNTresciDowoduGrupaTresci(this.rejestr);
            if (FKTresciDekrety.CzyIstnieje(grupaTresci, txtTresc.Text))
            {
                OknaDialogowe.AsteriskSzablon("Podana treść już istnieje", "Uwaga");
                return;
            }
            FKTresciDekrety nowyObj = new FKTresciDekrety(grupaTresci, txtTresc.Text, "", false, true, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            try
            {
                nowyObj.Dopisz();
                MessageBox.Show("Treść zapisana");
            }
            catch (Exception wyjatek)
            {
                OknaDialogowe.DodawanieNiePowiodloSie(this, wyjatek);
            }
        }

        /// <summary>
        /// Checking makes the settlement kind and payment date required. For journal kind 83 with
        /// "110WDOM(D)" active, or kind 90 with "120WDOM(D)" active, it also copies the document
        /// number into the pair number. These two reads go to the parameter objects directly
        /// instead of the cached dczy flags. Unchecking clears and disables all three fields.
        /// </summary>
        private void chkRozrachunek_CheckedChanged(object sender, EventArgs e)
        {
            if (chkRozrachunek.Checked)
            {
                cmbRodzajRozrachunku.Enabled = true;
                cmbRodzajRozrachunku._Wymagane = true;
                dtpPlatnosc.Enabled = true;
                dtpPlatnosc._Wymagane = true;
                txtNumerPary.Enabled = true;
                if (rejestr.rdDziennika == 83 && FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "110WDOM(D)").aktywny.Value)
                    txtNumerPary.Text = txtNrDokumentu.Text;
                if (rejestr.rdDziennika == 90 && FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "120WDOM(D)").aktywny.Value)
                    txtNumerPary.Text = txtNrDokumentu.Text;
            }
            else
            {
                cmbRodzajRozrachunku._Wymagane = false;
                // Setting index -1 fires cmbRodzajRozrachunku_SelectedIndexChanged, which returns
                // at once for -1.
                cmbRodzajRozrachunku.SelectedIndex = -1;
                cmbRodzajRozrachunku.Enabled = false;
                dtpPlatnosc._Wymagane = false;
                dtpPlatnosc.Clear();
                dtpPlatnosc.Enabled = false;
                txtNumerPary.Text = "";
                txtNumerPary.Enabled = false;
            }
        }

        /// <summary>
        /// Applies only when "160KDOW(P)" is active and the issue date's year or month differs from
        /// the reporting period. For example, with period month 3 and an issue date in month 4,
        /// action "B" raises a blocking error and action "O" only a warning. Any other action adds
        /// nothing.
        /// </summary>
        private void dtpDataWystawienia__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            FKZarzadzanieDowGlob kdow = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "160KDOW(P)");
            if (kdow.aktywny.Value == true)
                if (dtpDataWystawienia.Value.Year != okrSpr.rok || dtpDataWystawienia.Value.Month != okrSpr.mies)
                    if (kdow.akcja == "B")
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Błąd - Data dokumentu spoza okresu obrachunkowego";
                    }
                    else if (kdow.akcja == "O")
                    {
                        e.CriticalError = false;
                        e.ErrorMessage = "Ostrzeżenie: Data wystawienia dokumentu spoza okresu obrachunkowego";
                    }
        }

        /// <summary>
        /// Maps the combo index to the settlement letter: 0 N, 1 Z, 2 K, 3 R. It throws when the
        /// combo is disabled or nothing is selected. UstalTermPlat and txtNrDokumentu_TextChanged
        /// rely on that throw, caught, to skip their work.
        /// </summary>
        private char DajRodzajRozrachunku()
        {
            if (!cmbRodzajRozrachunku.Enabled) throw new Exception();
            switch (cmbRodzajRozrachunku.SelectedIndex)
            {
                case -1: throw new Exception();
                case 0: return 'N';
                case 1: return 'Z';
                case 2: return 'K';
                case 3: return 'R';
                default: throw new Exception();
            }
        }
        /// <summary>
        /// Inverse of DajRodzajRozrachunku; an unknown letter clears the selection. It throws while
        /// the combo is disabled, so callers must check chkRozrachunek first, which enables it.
        /// </summary>
        private void UstawRodzajRozrachunku(char rdroz)
        {
            if (!cmbRodzajRozrachunku.Enabled) throw new Exception();
            switch (rdroz)
            {
                case 'N': cmbRodzajRozrachunku.SelectedIndex = 0; break;
                case 'Z': cmbRodzajRozrachunku.SelectedIndex = 1; break;
                case 'K': cmbRodzajRozrachunku.SelectedIndex = 2; break;
                case 'R': cmbRodzajRozrachunku.SelectedIndex = 3; break;
                default: cmbRodzajRozrachunku.SelectedIndex = -1; break;
            }
        }

        private void cmbRodzajRozrachunku_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index -1 comes from clearing the combo; returning here keeps DajRodzajRozrachunku
            // from throwing.
            if (cmbRodzajRozrachunku.SelectedIndex == -1) return;
            // For N or Z, an empty pair number takes the document number when the matching switch
            // (110 for N, 120 for Z) is on. For K or R in a BA or KA register, the payment date
            // becomes the operation date dtOp. The due date is then computed in every case.
            if (DajRodzajRozrachunku() == 'N' || DajRodzajRozrachunku() == 'Z')
            {
                if (txtNumerPary.Text == "" &&
                    ((DajRodzajRozrachunku() == 'N' && dczy110WDOM) || (DajRodzajRozrachunku() == 'Z' && dczy120WDOM)))
                    txtNumerPary.Text = txtNrDokumentu.Text;
            }
            else if (rejestr.rdRejestru == "BA" || rejestr.rdRejestru == "KA")
            {
                dtpPlatnosc.Value = dtOp;
            }
            UstalTermPlat();
        }

        /// <summary>
        /// Due date is the issue date plus the template days, or else the header days; with
        /// neither, the due date is the issue date itself. For example, with ileDniNSch -1 and
        /// ileDniNNag 14, an N settlement gets the issue date plus 14 days. Z uses the Z counts
        /// when switch 140 or 150 is on. If no kind is selected, the throw is swallowed and the
        /// payment date is left unchanged.
        /// </summary>
        private void UstalTermPlat()
        {
            try
            {
                if (DajRodzajRozrachunku() == 'N' && dczy130WDOM)
                {
                    DateTime term = dtpDataWystawienia.Value;
                    if (ileDniNSch >= 0) term = term.AddDays(ileDniNSch);
                    else if (ileDniNNag >= 0) term = term.AddDays(ileDniNNag);
                    dtpPlatnosc.Value = term;
                }
                if (DajRodzajRozrachunku() == 'Z')
                {
                    if (dczy140WDOM || dczy150WDOM)
                    {
                        DateTime term = dtpDataWystawienia.Value;
                        if (ileDniZSch >= 0) term = term.AddDays(ileDniZSch);
                        else if (ileDniZNag >= 0) term = term.AddDays(ileDniZNag);
                        dtpPlatnosc.Value = term;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Checked makes every currency field required. The PLN amount starts read-only here, and
        /// cmbSymbolWaluty1_TextChanged can unlock it for a foreign symbol. Unchecked forces PLN, a
        /// rate of 1 and a rate date equal to the issue date, clears the other fields, and leaves
        /// nudWartoscPLN1 as the single editable amount.
        /// </summary>
        private void chkWaluta_CheckedChanged(object sender, EventArgs e)
        {
            if (chkWaluta.Checked)
            {
                cmbSymbolWaluty1.Enabled = true;
                cmbSymbolWaluty1._Wymagane = true;

                cmbSymbolWaluty2.Enabled = true;
                cmbSymbolWaluty2._Wymagane = true;

                dtpDataKursu1.Enabled = true;
                dtpDataKursu1._Wymagane = true;

                dtpDataKursu2.Enabled = true;
                dtpDataKursu2._Wymagane = true;

                nudKurs1.Enabled = true;
                nudKurs1._Wymagane = true;

                nudKurs2.Enabled = true;
                nudKurs2._Wymagane = true;

                nudWartoscWal1.Enabled = true;
                nudWartoscWal1._Wymagane = true;

                nudWartoscWal2.Enabled = true;
                nudWartoscWal2._Wymagane = true;

                nudWartoscPLN1.Enabled = true;
                nudWartoscPLN1.ReadOnly = true;
                nudWartoscPLN1._Wymagane = true;

                nudWartoscPLN2.Enabled = true;
                nudWartoscPLN2._Wymagane = true;
            }
            else
            {
                cmbSymbolWaluty1.Enabled = true; // Aby chwilowo dało się wpisać
                // This assignment fires cmbSymbolWaluty1_TextChanged, which runs its PLN branch
                // and also refreshes the template grid.
                cmbSymbolWaluty1.Text = "PLN";
                cmbSymbolWaluty1.Enabled = false;
                cmbSymbolWaluty1._Wymagane = false;
                cmbSymbolWaluty1._ClearErrors();

                cmbSymbolWaluty2.Text = "";
                cmbSymbolWaluty2.Enabled = false;
                cmbSymbolWaluty2._Wymagane = false;
                cmbSymbolWaluty2._ClearErrors();

                dtpDataKursu1.Enabled = true; // Aby chwilowo dało się wpisać
                dtpDataKursu1.Value = dtpDataWystawienia.Value;
                dtpDataKursu1.Enabled = false;
                dtpDataKursu1._Wymagane = false;
                dtpDataKursu1._ClearErrors();

                dtpDataKursu2.Enabled = false;
                dtpDataKursu2._Wymagane = false;
                dtpDataKursu2._ClearErrors();

                nudKurs1.Enabled = true; // Aby chwilowo dało się wpisać
                nudKurs1.Value = 1;
                nudKurs1.Enabled = false;
                nudKurs1._Wymagane = false;
                nudKurs1._ClearErrors();

                nudKurs2.Enabled = false;
                nudKurs2._Wymagane = false;
                nudKurs2._ClearErrors();

                nudWartoscWal1.Enabled = false;
                nudWartoscWal1._Wymagane = false;
                nudWartoscWal1._ClearErrors();

                nudWartoscWal2.Enabled = false;
                nudWartoscWal2._Wymagane = false;
                nudWartoscWal2._ClearErrors();

                nudWartoscPLN1.Enabled = true;
                nudWartoscPLN1._Wymagane = true;
                nudWartoscPLN1._ClearErrors();
                // Must stay after the "PLN" assignment above, because that text change makes
                // nudWartoscPLN1 read-only; this line makes it editable again for the non-currency
                // case.
                nudWartoscPLN1.ReadOnly = false;

                nudWartoscPLN2.Enabled = false;
                nudWartoscPLN2._Wymagane = false;
                nudWartoscPLN2._ClearErrors();
            }
            // The grid layout depends on the currency mode, and a change of mode also resets the
            // amount rows there.
            cmbSchemat_TextChanged(null, null);
        }

        /// <summary>
        /// Currency search; the chosen symbol is written as text so that the TextChanged handler
        /// runs.
        /// </summary>
        private void cmbSymbolWaluty1_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut result = new CntrlXWykazWalut(upr, okres).Szukaj(this);
            if (result != null)
                cmbSymbolWaluty1.Text = result.syWaluty;
        }

        /// <summary>
        /// PLN locks the rate at 1 and makes the rate date and the PLN amount read-only. Any other
        /// symbol unlocks them and the rate picker. An empty, enabled settlement currency then
        /// defaults to this symbol. The settlement state, the settlement rate date and the grid
        /// captions, which show this symbol, are refreshed last.
        /// </summary>
        private void cmbSymbolWaluty1_TextChanged(object sender, EventArgs e)
        {
            if (cmbSymbolWaluty1.Text == "PLN")
            {
                nudKurs1.ReadOnly = true;
                nudKurs1.TabStop = false;
                nudKurs1.Value = 1;
                dtpDataKursu1.ReadOnly = true;
                dtpDataKursu1.TabStop = false;
                dtpDataKursu1._Wymagane = false;
                nudWartoscPLN1.ReadOnly = true;
                nudWartoscPLN1.TabStop = false;
                btnKursHelp1.Enabled = false;
            }
            else
            {
                nudKurs1.ReadOnly = false;
                nudKurs1.TabStop = true;
                dtpDataKursu1.ReadOnly = false;
                dtpDataKursu1.TabStop = true;
                dtpDataKursu1._Wymagane = true;
                nudWartoscPLN1.ReadOnly = false;
                nudWartoscPLN1.TabStop = true;
                btnKursHelp1.Enabled = true;
            }

            if (cmbSymbolWaluty2.Text == "" && cmbSymbolWaluty2.Enabled)
            {
                cmbSymbolWaluty2.Text = cmbSymbolWaluty1.Text;
            }

            if (cmbSymbolWaluty1.Text != "") cmbSymbolWaluty1._ClearErrors();

            if (cmbSymbolWaluty2.Enabled) cmbSymbolWaluty2_TextChanged(null, null);

            dtpDataKursu1_ValueChanged(null, null);
            cmbSchemat_TextChanged(null, null);
        }

        /// <summary>
        /// A year below 1800 is taken as an empty settlement rate date, which then copies the
        /// transaction rate date. Reading an empty date can throw, so the try covers it.
        /// </summary>
        private void dtpDataKursu1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (dtpDataKursu2.Value.Year < 1800)
                    dtpDataKursu2.Value = dtpDataKursu1.Value;
            }
            catch { }
        }

        /// <summary>
        /// F5 in the rate field opens the same rate picker as the small "F5" button.
        /// </summary>
        private void nudKurs1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                try { btnKursHelp1_Click(null, null); }
                catch { }
            }
        }

        private void nudKurs1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // liczkontrolki gates the recalculation between the rate, foreign amount and PLN
                // amount fields. Each handler clears it while recalculating and sets it back to
                // true, including after an exception.
                // Clearing it would stop every one of these handlers from recalculating.
                if (liczkontrolki)
                {
                    liczkontrolki = false;
                    // jePrzelicz is the number of units the rate refers to, so PLN = rate /
                    // jePrzelicz * foreign. For example, rate 4.3250, jePrzelicz 1 and foreign
                    // 100.00 give 432.50; rate 16.50, jePrzelicz 100 and foreign 200.00 give
                    // 33.00. When all three are set, the new rate recomputes the PLN amount.
                    XWykazWalut obj = XWykazWalut.DajObiekt(cmbSymbolWaluty1.Text);
                    if ((decimal)nudWartoscWal1.Value != 0 && (decimal)nudWartoscPLN1.Value == 0 && (decimal)nudKurs1.Value != 0)
                    {
                        nudWartoscPLN1.Value = Math.Round(((decimal)nudKurs1.Value / obj.jePrzelicz) * (decimal)nudWartoscWal1.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscPLN1.Value != 0 && (decimal)nudWartoscWal1.Value == 0 && (decimal)nudKurs1.Value != 0)
                    {
                        // Reverse of the formula above: 432.50 / (4.3250 / 1) gives 100.00.
                        nudWartoscWal1.Value = Math.Round((decimal)nudWartoscPLN1.Value / (((decimal)nudKurs1.Value) / obj.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscWal1.Value != 0 && (decimal)nudWartoscPLN1.Value != 0 && (decimal)nudKurs1.Value != 0)
                    {
                        nudWartoscPLN1.Value = Math.Round(((decimal)nudKurs1.Value / obj.jePrzelicz) * (decimal)nudWartoscWal1.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    liczkontrolki = true;
                }
            }
            catch { liczkontrolki = true; }

            // When both currencies are the same, the settlement rate mirrors the transaction rate,
            // and the settlement foreign amount is recomputed.
            if (cmbSymbolWaluty2.Enabled && cmbSymbolWaluty2.Text == cmbSymbolWaluty1.Text)
            {
                nudKurs2.Value = nudKurs1.Value;
                nudKurs2_ValueChanged(null, null);
            }

            // Passing null arguments makes the classifier step in dgPoz_AfterEdit throw and get
            // skipped, so only the position PLN amounts and totals are redone with the new rate.
            dgPoz_AfterEdit(null, null);
        }

        /// <summary>
        /// A foreign amount entered with no rate derives the rate as PLN / foreign * jePrzelicz,
        /// rounded to 4 places. For example, 432.50 / 100.00 * 1 gives 4.3250. With a
        /// rate present, the PLN amount is recomputed instead.
        /// </summary>
        private void nudWartoscWal1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (liczkontrolki)
                {
                    liczkontrolki = false;
                    XWykazWalut obj = XWykazWalut.DajObiekt(cmbSymbolWaluty1.Text);
                    if ((decimal)nudWartoscWal1.Value != 0 && (decimal)nudKurs1.Value == 0 && (decimal)nudWartoscPLN1.Value != 0)
                    {
                        nudKurs1.Value = Math.Round(((decimal)nudWartoscPLN1.Value) / ((decimal)nudWartoscWal1.Value) * obj.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscWal1.Value != 0 && (decimal)nudKurs1.Value != 0 && (decimal)nudWartoscPLN1.Value == 0)
                    {
                        nudWartoscPLN1.Value = Math.Round(((decimal)nudKurs1.Value / obj.jePrzelicz) * (decimal)nudWartoscWal1.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscWal1.Value != 0 && (decimal)nudKurs1.Value != 0 && (decimal)nudWartoscPLN1.Value != 0)
                    {
                        nudWartoscPLN1.Value = Math.Round(((decimal)nudKurs1.Value / obj.jePrzelicz) * (decimal)nudWartoscWal1.Value, 2, MidpointRounding.AwayFromZero);
                    }
                    liczkontrolki = true;
                }
            }
            catch { liczkontrolki = true; }
        }

        /// <summary>
        /// Editing the PLN amount fills a missing foreign amount, or derives the rate. When all
        /// three are set, the rate is recomputed, e.g. 450.00 / 100.00 * 1 gives 4.5000; an edit of
        /// the foreign amount recomputes the PLN amount instead.
        /// </summary>
        private void nudWartoscPLN1_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (liczkontrolki)
                {
                    liczkontrolki = false;
                    XWykazWalut obj = XWykazWalut.DajObiekt(cmbSymbolWaluty1.Text);
                    if ((decimal)nudWartoscPLN1.Value != 0 && (decimal)nudKurs1.Value != 0 && (decimal)nudWartoscWal1.Value == 0)
                    {
                        nudWartoscWal1.Value = Math.Round((decimal)nudWartoscPLN1.Value / (((decimal)nudKurs1.Value) / obj.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscPLN1.Value != 0 && (decimal)nudKurs1.Value == 0 && (decimal)nudWartoscWal1.Value != 0)
                    {
                        nudKurs1.Value = Math.Round(((decimal)nudWartoscPLN1.Value) / ((decimal)nudWartoscWal1.Value) * obj.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscPLN1.Value != 0 && (decimal)nudKurs1.Value != 0 && (decimal)nudWartoscWal1.Value != 0)
                    {
                        nudKurs1.Value = Math.Round(((decimal)nudWartoscPLN1.Value) / ((decimal)nudWartoscWal1.Value) * obj.jePrzelicz, 4, MidpointRounding.AwayFromZero);
                    }
                    liczkontrolki = true;
                }
            }
            catch { liczkontrolki = true; }

            // Copies the PLN amount to the settlement side with liczkontrolki forced true. The
            // settlement handlers then derive the settlement foreign amount, and the flag is
            // restored afterwards. This runs only in currency mode, where cmbSymbolWaluty2 is
            // enabled.
            if (cmbSymbolWaluty2.Enabled)
            {
                bool licz = liczkontrolki;
                liczkontrolki = true;
                nudWartoscPLN2.Value = nudWartoscPLN1.Value;
                liczkontrolki = licz;
            }
        }

        private void cmbSymbolWaluty2_BtnSzukajClick(object sender, EventArgs e)
        {
            XWykazWalut result = new CntrlXWykazWalut(upr, okres).Szukaj(this);
            if (result != null)
                cmbSymbolWaluty2.Text = result.syWaluty;
        }

        /// <summary>
        /// The settlement amounts are read-only in all three branches, because they are derived
        /// from the PLN amount and the rate. PLN fixes the rate at 1. The same currency as the
        /// transaction copies the rate and keeps the date required. Any other currency unlocks only
        /// the rate and its picker.
        /// </summary>
        private void cmbSymbolWaluty2_TextChanged(object sender, EventArgs e)
        {
            if (cmbSymbolWaluty2.Text == "PLN")
            {
                nudKurs2.ReadOnly = true;
                nudKurs2.TabStop = false;
                nudKurs2.Value = 1;
                btnKursHelp2.Enabled = false;
                dtpDataKursu2.ReadOnly = true;
                dtpDataKursu2.TabStop = false;
                dtpDataKursu2._Wymagane = false;
                nudWartoscPLN2.ReadOnly = true;
                nudWartoscPLN2.TabStop = false;
                nudWartoscWal2.ReadOnly = true;
                nudWartoscWal2.TabStop = false;
            }
            else if (cmbSymbolWaluty1.Text == cmbSymbolWaluty2.Text)
            {
                nudKurs2.ReadOnly = true;
                nudKurs2.TabStop = false;
                btnKursHelp2.Enabled = false;
                dtpDataKursu2.ReadOnly = true;
                dtpDataKursu2.TabStop = false;
                dtpDataKursu2._Wymagane = true;
                nudWartoscPLN2.ReadOnly = true;
                nudWartoscPLN2.TabStop = false;
                nudWartoscWal2.ReadOnly = true;
                nudWartoscWal2.TabStop = false;
                nudKurs2.Value = nudKurs1.Value;
            }
            else
            {
                nudKurs2.ReadOnly = false;
                nudKurs2.TabStop = true;
                btnKursHelp2.Enabled = true;
                dtpDataKursu2.ReadOnly = true;
                dtpDataKursu2.TabStop = false;
                nudWartoscPLN2.ReadOnly = true;
                nudWartoscPLN2.TabStop = false;
                nudWartoscWal2.ReadOnly = true;
                nudWartoscWal2.TabStop = false;
            }

            if (cmbSymbolWaluty2.Text != "") cmbSymbolWaluty2._ClearErrors();
        }

        private void nudKurs2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F5)
            {
                try { btnKursHelp2_Click(null, null); }
                catch { }
            }
        }

        /// <summary>
        /// Takes the rate and its date from the rate table for the transaction currency. Setting
        /// nudKurs1 runs its handler, and a nonzero foreign amount then gets its PLN amount
        /// recomputed. Parse errors and a cancelled picker leave the fields as they were.
        /// </summary>
        private void btnKursHelp1_Click(object sender, EventArgs e)
        {
            if (!btnKursHelp1.Enabled) return;
            try
            {
                if (cmbSymbolWaluty1.Text == "") return;
                XTabKursowWalut obj = ObsDokFunkcje.FUNHelpKursWalut(cmbSymbolWaluty1.Text, 2, "", okrSpr, this);
                if (obj != null)
                {
                    dtpDataKursu1.Value = obj.dataObOd.Value;
                    nudKurs1.Value = obj.kursSredni.Value;
                    if (decimal.Parse(nudWartoscWal1.Text) != (decimal)0.0)
                    {
                        XWykazWalut obj1 = XWykazWalut.DajObiekt(cmbSymbolWaluty1.Text);
                        nudWartoscPLN1.Value = decimal.Parse(nudWartoscWal1.Text) * (decimal.Parse(nudKurs1.Text) / obj1.jePrzelicz);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Derives only the settlement foreign amount: PLN2 / (rate2 / jePrzelicz), e.g. 432.50 /
        /// (4.3250 / 1) gives 100.00. With PLN2 at 0, nothing changes.
        /// </summary>
        private void nudKurs2_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                if (liczkontrolki)
                {
                    XWykazWalut obj = XWykazWalut.DajObiekt(cmbSymbolWaluty2.Text);
                    if ((decimal)nudWartoscPLN2.Value != 0 && (decimal)nudWartoscWal2.Value == 0 && (decimal)nudKurs2.Value != 0)
                    {
                        nudWartoscWal2.Value = Math.Round((decimal)nudWartoscPLN2.Value / (((decimal)nudKurs2.Value) / obj.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                    }
                    else if ((decimal)nudWartoscWal2.Value != 0 && (decimal)nudWartoscPLN2.Value != 0 && (decimal)nudKurs2.Value != 0)
                    {
                        nudWartoscWal2.Value = Math.Round((decimal)nudWartoscPLN2.Value / (((decimal)nudKurs2.Value) / obj.jePrzelicz), 2, MidpointRounding.AwayFromZero);
                    }
                    liczkontrolki = true;
                }
            }
            catch { liczkontrolki = true; }
        }
        /// <summary>
        /// Rejects a rate whose date differs from the settlement rate date already set, which
        /// follows the issue date and the transaction rate date, and shows a warning.
        /// </summary>
        private void btnKursHelp2_Click(object sender, EventArgs e)
        {
            if (!btnKursHelp2.Enabled) return;
            try
            {
                if (cmbSymbolWaluty2.Text == "") return;
                XTabKursowWalut obj = ObsDokFunkcje.FUNHelpKursWalut(cmbSymbolWaluty2.Text, 2, "", okrSpr, this);
                if (obj != null)
                {
                    if (dtpDataKursu2.Value != obj.dataObOd.Value)
                    {
                        OknaDialogowe.AsteriskSzablon("Wybrano kurs z innej daty niż zadana data kursu");
                        return;
                    }
                    dtpDataKursu2.Value = obj.dataObOd.Value;
                    nudKurs2.Value = obj.kursSredni.Value;
                    if (decimal.Parse(nudWartoscWal2.Text) != (decimal)0.0)
                    {
                        XWykazWalut obj1 = XWykazWalut.DajObiekt(cmbSymbolWaluty2.Text);
                        nudWartoscPLN2.Value = decimal.Parse(nudWartoscWal2.Text) * (decimal.Parse(nudKurs2.Text) / obj1.jePrzelicz);
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Both settlement amount fields route to the same recalculation.
        /// </summary>
        private void nudWartoscWal2_ValueChanged(object sender, EventArgs e)
        {
            nudKurs2_ValueChanged(null, null);
        }

        private void nudWartoscPLN2_ValueChanged(object sender, EventArgs e)
        {
            nudKurs2_ValueChanged(null, null);
        }

        /// <summary>
        /// When a real date is entered with currency off, the non-currency branch runs again, so
        /// the transaction rate date follows the issue date. The due date is then recomputed, and
        /// both rate dates are copied, each in its own try so that one failure does not skip the
        /// other.
        /// </summary>
        private void dtpDataWystawienia_ValueChanged(object sender, EventArgs e)
        {
            if (dtpDataWystawienia.Value.Year > 1800 && !chkWaluta.Checked) chkWaluta_CheckedChanged(null, null);

            UstalTermPlat();    // wyliczenie terminu płatności

            try { dtpDataKursu1.Value = dtpDataWystawienia.Value; }
            catch { }
            try { dtpDataKursu2.Value = dtpDataWystawienia.Value; }
            catch { }
        }

        /// <summary>
        /// btnAnuluj also has DialogResult Cancel and is the form's CancelButton.
        /// </summary>
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// A change of template or of the currency mode starts from a single empty amount row. The position grid is enabled only when
        /// some line of the template uses the KW(POZ) amount algorithm. With a currency, column 2
        /// holds the foreign amount and column 3 shows the derived PLN amount as read-only. Without
        /// a currency, only column 3 is shown and it is editable.
        /// </summary>
        private void cmbSchemat_TextChanged(object sender, EventArgs e)
        {
            if (cmbSchemat.Text != "")
            {
                dgPoz.Enabled = false;
                lstPoz.Enabled = false;
                // Reloads the position classifiers for the register kind of this template.
                GetDataSyKlasyfPoz();
                bool nowySchemat = cmbSchemat.Text != ostSchemat;
                if (nowySchemat || chkWaluta.Checked != ostWaluta)
                {
                    // Replaces all rows with one fresh row, whose amounts start at the table
                    // defaults.
                    ds.Kwoty.Clear();
                    ds.Kwoty.Rows.Add();
                }
                ostSchemat = cmbSchemat.Text;
                ostWaluta = chkWaluta.Checked;
                // Each line of the template using KW(POZ) reapplies the same layout, so one such
                // line is enough to enable the grid.
                foreach (FKSchematyDef fksd in FKSchematyDef.DajWszystkoOkresOSySchematu(okres.okresO, cmbSchemat.Text))
                {
                    if (fksd.kwotaAlg == "KW(POZ)" && !chkWaluta.Checked)
                    {
                        dgPoz.Enabled = true;
                        lstPoz.Enabled = true;
                        dgPoz.Cols[2].Visible = false;
                        dgPoz.Cols[3].Caption = "Kwota";
                        dgPoz.Cols[3].AllowEditing = true;
                        lstPoz.Columns[2].Width = 0;
                        lstPoz.Columns[3].Width = 350;
                    }
                    else if (fksd.kwotaAlg == "KW(POZ)" && chkWaluta.Checked)
                    {
                        dgPoz.Enabled = true;
                        lstPoz.Enabled = true;
                        dgPoz.Cols[2].Visible = true;
                        dgPoz.Cols[2].Caption = "Kwota " + cmbSymbolWaluty1.Text;
                        dgPoz.Cols[2].AllowEditing = true;
                        dgPoz.Cols[3].Caption = "Kwota PLN";
                        dgPoz.Cols[3].AllowEditing = false;
                        lstPoz.Columns[2].Width = 180;
                        lstPoz.Columns[3].Width = 170;
                    }
                }
                // Settlement defaults come from the template only on a change of template, so a
                // currency toggle keeps what the user set. Checking the box first enables the kind
                // combo, which UstawRodzajRozrachunku requires.
                FKSchematyWykaz sch = FKSchematyWykaz.DajObiekt(okres.okresO, cmbSchemat.Text);
                if (nowySchemat && sch.syRozrachTran != null && sch.syRozrachTran != "")
                {
                    chkRozrachunek.Checked = true;
                    FKRozrachTran fkrt = FKRozrachTran.DajObiekt(okres.okresO, sch.syRozrachTran);
                    if (fkrt != null) UstawRodzajRozrachunku(fkrt.rozrachTran);
                }
            }
            else
            {
                dgPoz.Enabled = false;
                lstPoz.Enabled = false;
                // Forgetting the last template makes choosing it again count as a new template,
                // which resets the amounts.
                ostSchemat = null;
            }
        }

        /// <summary>
        /// Opens the classifier search for the template's register kind, reloads the list so the
        /// pick can be found, and writes its code. If nothing is picked or the template is unknown,
        /// the exception is swallowed.
        /// </summary>
        private void cmbSyKlasyfPoz_BtnSzukajClick(object sender, EventArgs e)
        {
            try
            {
                FKKlasyfikatoryPozDok obj = CntrlFKKlasyfikatoryPozDok.DajUchwyt(upr, okres).
                    Szukaj(FKSchematyWykaz.DajObiekt(okrSpr.okresO, cmbSchemat.Text).rdRejestru, this);
                GetDataSyKlasyfPoz();
                cmbSyKlasyfPoz.Text = obj.syKlasyfPoz;
                cmbSyKlasyfPoz._ClearErrors();
            }
            catch { }
        }

        /// <summary>
        /// Cancels the add when the row at Rows.Count - 2 has no PLN amount. It also cancels when
        /// the sums already reach the document amounts; for example, a document of 1000.00 PLN with
        /// positions totalling 1000.00 allows no more rows. In currency mode, either total reaching
        /// its limit blocks the add. Rows with a null amount throw on typed access and are skipped
        /// by the inner try.
        /// </summary>
        private void dgPoz_BeforeAddRow(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgPoz[dgPoz.Rows.Count - 2, "KwotaPln"] == null || dgPoz[dgPoz.Rows.Count - 2, "KwotaPln"].ToString() == "")
                    e.Cancel = true;
                decimal kwotaPLN = 0;
                decimal kwotaWal = 0;
                foreach (DSWykonanieSchematow.KwotyRow row in ds.Kwoty.Rows)
                {
                    try
                    {
                        kwotaWal = kwotaWal + row.KwotaWal;
                    }
                    catch { }
                    try
                    {
                        kwotaPLN = kwotaPLN + row.KwotaPln;
                    }
                    catch { }
                }
                if (dgPoz.Cols[2].Visible == false && kwotaPLN >= (decimal)nudWartoscPLN1.Value)
                    e.Cancel = true;
                if (dgPoz.Cols[2].Visible == true && (kwotaPLN >= (decimal)nudWartoscPLN1.Value || kwotaWal >= (decimal)nudWartoscWal1.Value))
                    e.Cancel = true;
            }
            catch
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The first try writes the classifier picked in the editor combo into its cell; it throws
        /// and is skipped when called with null arguments. The second recomputes each row's PLN
        /// amount as foreign × rate / jePrzelicz, rounded through "F2", e.g. 250.00 × 4.3250 / 1
        /// gives 1081.25. Rows without a foreign amount throw there and keep their typed PLN value.
        /// It then shows the totals in lstPoz and decides whether adding is allowed.
        /// </summary>
        private void dgPoz_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgPoz.Cols[e.Col].Name == "SyKlasyfPoz" && cmbSyKlasyfPoz.Text != "")
                    dgPoz[e.Row, e.Col] = cmbSyKlasyfPoz.SelectedValue;
            }
            catch { }
            try
            {
                XWykazWalut xw = XWykazWalut.DajObiekt(cmbSymbolWaluty1.Text);
                decimal kwotaWal = 0;
                decimal kwotaPLN = 0;
                foreach (DSWykonanieSchematow.KwotyRow row in ds.Kwoty.Rows)
                {
                    try
                    {
                        kwotaWal = kwotaWal + row.KwotaWal;
                        row.KwotaPln = decimal.Parse((row.KwotaWal * (decimal.Parse(nudKurs1.Text) / xw.jePrzelicz)).ToString("F2"));
                    }
                    catch { }
                    try
                    {
                        kwotaPLN = kwotaPLN + row.KwotaPln;
                    }
                    catch { }
                }
                lstPoz.Items[0].SubItems[2].Text = kwotaWal.ToString("F2");
                lstPoz.Items[0].SubItems[3].Text = kwotaPLN.ToString("F2");
                // Adding stays possible only while the totals are below the document amounts and
                // the last row has its classifier and the amounts that the current layout shows.
                if (dgPoz.Cols[2].Visible == false && kwotaPLN >= (decimal)nudWartoscPLN1.Value)
                    dgPoz.AllowAddNew = false;
                else if (dgPoz.Cols[2].Visible == true && (kwotaPLN >= (decimal)nudWartoscPLN1.Value || kwotaWal >= (decimal)nudWartoscWal1.Value))
                    dgPoz.AllowAddNew = false;
                else if (dgPoz[dgPoz.Rows.Count - 1, 1].ToString() != "" && ((dgPoz[dgPoz.Rows.Count - 1, 2].ToString() != "" && dgPoz.Cols[2].Visible == true) || dgPoz.Cols[2].Visible == false) && dgPoz[dgPoz.Rows.Count - 1, 3].ToString() != "")
                    dgPoz.AllowAddNew = true;
                else
                    dgPoz.AllowAddNew = false;
            }
            catch { }
        }

        /// <summary>
        /// Runs only when dgPoz is visible. It drops a trailing row without a PLN amount, then
        /// fails when a total exceeds its document amount. An equal total passes, unlike the check
        /// in dgPoz_BeforeAddRow, which stops at equality. Unreadable document amounts count as 0
        /// for the currency comparison.
        /// </summary>
        private bool CheckGrid2()
        {
            if (!dgPoz.Visible) return true;
            if (ds.Kwoty[ds.Kwoty.Rows.Count - 1].IsKwotaPlnNull() || ds.Kwoty[ds.Kwoty.Rows.Count - 1].KwotaPln.ToString() == "")
                ds.Kwoty.Rows.Remove(ds.Kwoty.Rows[ds.Kwoty.Rows.Count - 1]);
            if (ds.Kwoty.Rows.Count == 0) return true;
            decimal kwotaPLN = 0;
            decimal kwotaWal = 0;
            foreach (DSWykonanieSchematow.KwotyRow row in ds.Kwoty.Rows)
            {
                try
                {
                    kwotaWal = kwotaWal + row.KwotaWal;
                }
                catch { }
                try
                {
                    kwotaPLN = kwotaPLN + row.KwotaPln;
                }
                catch { }
            }
            if (dgPoz.Cols[2].Visible == false && kwotaPLN > (decimal)nudWartoscPLN1.Value)
            {
                OknaDialogowe.AsteriskSzablon("Błąd: Suma pozycji większa od kwoty dokumentu");
                return false;
            }
            decimal porownanieWieksze = 0;
            decimal porownanieWieksze2 = 0;
            try
            {
                porownanieWieksze = (decimal)nudWartoscPLN1.Value;
            }
            catch { }
            try
            {
                porownanieWieksze2 = (decimal)nudWartoscWal1.Value;
            }
            catch { }
            if (dgPoz.Cols[2].Visible == true && (kwotaPLN > porownanieWieksze || kwotaWal > porownanieWieksze2))
            {
                if (kwotaPLN > (decimal)nudWartoscPLN1.Value)
                    OknaDialogowe.AsteriskSzablon("Błąd: Suma pozycji wieksza od kwoty dokumentu");
                else
                    OknaDialogowe.AsteriskSzablon("Błąd: Suma pozycji w walucie wieksza od kwoty dokumentu");
                return false;
            }
            return true;
        }
        /// <summary>
        /// Runs only when own analytics are on. It drops a trailing row with no name, then fails on
        /// any remaining row whose name is still empty, i.e. whose analytic value did not resolve.
        /// </summary>
        private bool CheckGrid1()
        {
            if (!chkAnalityki.Checked) return true;
            // proba usuniecia ostatniego wiersza, jesli istnieje
            if (ds.Analityki[ds.Analityki.Rows.Count - 1].IsNazwaNull() || ds.Analityki[ds.Analityki.Rows.Count - 1].Nazwa == "")
                ds.Analityki.Rows.Remove(ds.Analityki.Rows[ds.Analityki.Rows.Count - 1]);
            // sprawdzenie pelnosci wypelnienia analityk
            foreach (DSWykonanieSchematow.AnalitykiRow row in ds.Analityki.Rows)
            {
                if (row.Nazwa == "")
                {
                    OknaDialogowe.AsteriskSzablon("Błąd: Uzupełnij analityki");
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Searches the dictionary named in the current row's Symbol column and writes the chosen
        /// object's key into the editor. A failed or cancelled search changes nothing.
        /// </summary>
        private void pskAnalityka_OnSzukajClick(object sender, EventArgs args)
        {
            CntrlRefleksja cr = new CntrlRefleksja(upr, okres);
            try
            {
                IKlasaDziedzinowa obj = cr.DajObiektSzukanie(dgAnalityki[dgAnalityki.Row, "Symbol"].ToString(), this, null);
                pskAnalityka.Text = obj.I_DajKlucz();
            }
            catch { }
        }
        /// <summary>
        /// Keeps the row's Nazwa in step with the editor: the resolved name when the value
        /// resolves, otherwise "". CheckGrid1 tests this Nazwa.
        /// </summary>
        private void pskAnalityka_OnTextChange(object sender, EventArgs args)
        {
            if (pskAnalityka.Wartosc != null)
                dgAnalityki[dgAnalityki.Row, "Nazwa"] = pskAnalityka._Nazwa;
            else
                dgAnalityki[dgAnalityki.Row, "Nazwa"] = "";
        }
        /// <summary>
        /// Choosing a dictionary sets the analytic editor's prefix and its input mask, writes the
        /// symbol into the row, and clears the analytic and its name, so that no value from a
        /// previous dictionary remains.
        /// </summary>
        private void cmbFkObEw1_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbFkObEw1.SelectedValue.ToString() != "")
                {
                    pskAnalityka.CzlonPrzed = cmbFkObEw1.SelectedValue.ToString();
                    dgAnalityki[dgAnalityki.Row, "Symbol"] = cmbFkObEw1.SelectedValue.ToString();
                    XNagObEw ff = XNagObEw.DajXNagObEw(cmbFkObEw1.SelectedValue.ToString());
                    pskAnalityka.EditMask = ff.obraz;
                    dgAnalityki[dgAnalityki.Row, "Analityka"] = "";
                    dgAnalityki[dgAnalityki.Row, "Nazwa"] = "";
                }
                else
                {
                    dgAnalityki[dgAnalityki.Row, "Analityka"] = "";
                    dgAnalityki[dgAnalityki.Row, "Nazwa"] = "";
                }
            }
            catch
            {
                dgAnalityki[dgAnalityki.Row, "Analityka"] = "";
                dgAnalityki[dgAnalityki.Row, "Nazwa"] = "";
            }
        }
        /// <summary>
        /// Blocks a new row until the row at Rows.Count - 2 has a resolved name.
        /// </summary>
        private void dgAnalityki_BeforeAddRow(object sender, RowColEventArgs e)
        {
            if (dgAnalityki[dgAnalityki.Rows.Count - 2, "Nazwa"] == null || dgAnalityki[dgAnalityki.Rows.Count - 2, "Nazwa"].ToString() == "")
            {
                e.Cancel = true;
            }
        }
        /// <summary>
        /// Rows.Count includes the two fixed rows set in the designer, so a count below 5 means at
        /// most two other rows, and the removal is cancelled.
        /// </summary>
        private void dgAnalityki_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            if (dgAnalityki.Rows.Count < 5)
            {
                try { e.Cancel = true; }
                catch { }
            }
        }

        private void dgPoz_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            if (dgPoz.Rows.Count < 5)
            {
                try { e.Cancel = true; }
                catch { }
            }
        }

        /// <summary>
        /// Order matters: control validation first, then analytics, then amounts. CheckGrid2 also
        /// removes a trailing empty row, so the count check for the enabled grid sees only real
        /// positions and can ask whether to continue without them.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!InfraFormExtender.Validate(this)) return;
            if (!CheckGrid1()) return;
            if (!CheckGrid2()) return;
            if (dgPoz.Enabled && ds.Kwoty.Rows.Count == 0)
            {
                if (OknaDialogowe.QuestionSzablon("Nie wprowadzono kwot potrzebnych do generacji dekretów. Niektóre dekrety mogą nie zostać wygenerowane. Kontynuować?")
                    == DialogResult.No) return;
            }
            FKSchematyWykaz fksw = FKSchematyWykaz.DajObiekt(okrSpr.okresO, cmbSchemat.SelectedValue.ToString());

            string trescWlasnaDowoduSchematu = txtTresc.Text;

            bool czyWlasnyCzlonAnalitykSchematu = chkAnalityki.Checked;

            string nrDowoduSchematu = txtNrDokumentu.Text;
 
            DateTime dataDowoduSchematu = dtpDataWystawienia.Value;

            bool czyRozrachunkiSchematu = chkRozrachunek.Checked;

            // For N and Z, the days and the due date are passed; for example, a payment date 30
            // days after the issue date gives 30. For K and R, only dataPlatnosci is set. With
            // settlement off, all three keep their defaults and trRozrach stays '\0'.
            int ileDniZaplatySchematu = 0;           // z reguły zero
            DateTime dataZaplatySchematu = new DateTime();
            DateTime dataPlatnosci = new DateTime();
            char trRozrach = '\0';

            if (chkRozrachunek.Checked)
            {
                trRozrach = DajRodzajRozrachunku();
                if (trRozrach == 'N' || trRozrach == 'Z')
                {
                    ileDniZaplatySchematu = dtpPlatnosc.Value.Subtract(dtpDataWystawienia.Value).Days;  // termin zapłaty (ile dni)
                    dataZaplatySchematu = dtpPlatnosc.Value;                                        // termin zapłaty (data)
                }
                else
                {
                    dataPlatnosci = dtpPlatnosc.Value;
                }
            }
            string numerParySchematu = txtNumerPary.Text;

            bool czyWalutaSchematu = chkWaluta.Checked;
            string syWalWalSchematu = "PLN";
            DateTime dataOdPrzWalSchematu = DateTime.Today;
            decimal kursPrzWalSchematu = 1;
            // Without currency, both sides are PLN at rate 1 dated today, and every foreign and
            // PLN amount equals the PLN amount.
            decimal kwPrzWaWalSchematu = (decimal)nudWartoscPLN1.Value;
            decimal kwPrzPlWalSchematu = (decimal)nudWartoscPLN1.Value;
            string syWalRozWalSchematu = "PLN";
            DateTime dataOdRozWalSchematu = DateTime.Today;
            decimal kursRozWalSchematu = 1;
            decimal kwRozWaWalSchematu = (decimal)nudWartoscPLN1.Value;
            decimal kwRozPlWalSchematu = (decimal)nudWartoscPLN1.Value;
            int ilePrzTransWalutSchematu = 1;
            int ileRozTransWalutSchematu= 1;
            string nrKSeF = txtKSeF.Text;

            if (czyWalutaSchematu)
            {
                syWalWalSchematu = cmbSymbolWaluty1.Text;
                dataOdPrzWalSchematu = dtpDataKursu1.Value;
                kursPrzWalSchematu = (decimal)nudKurs1.Value;
                kwPrzWaWalSchematu = (decimal)nudWartoscWal1.Value;
                kwPrzPlWalSchematu = (decimal)nudWartoscPLN1.Value;
                syWalRozWalSchematu = cmbSymbolWaluty2.Text;
                dataOdRozWalSchematu = dtpDataKursu2.Value;
                kursRozWalSchematu = (decimal)nudKurs2.Value;
                kwRozWaWalSchematu = (decimal)nudWartoscWal2.Value;
                kwRozPlWalSchematu = (decimal)nudWartoscPLN2.Value;

                // The unit multipliers come from the currency list for both symbols.
                ilePrzTransWalutSchematu = XWykazWalut.DajObiekt(syWalWalSchematu).jePrzelicz;
                ileRozTransWalutSchematu = XWykazWalut.DajObiekt(syWalRozWalSchematu).jePrzelicz;
            }

            // Bundles the symbols, the transaction rate date, the rates and the unit multipliers
            // for the generator.
            VDaneWalutowe dwal = new VDaneWalutowe(syWalWalSchematu, dataOdPrzWalSchematu, kursPrzWalSchematu, ilePrzTransWalutSchematu,
                syWalRozWalSchematu, kursRozWalSchematu, ileRozTransWalutSchematu);

            cntrl.GeneratorOknoSchematStart(ds, fksw, czyWlasnyCzlonAnalitykSchematu, czyWalutaSchematu, trescWlasnaDowoduSchematu, ileDniZaplatySchematu,
                numerParySchematu, dataZaplatySchematu, dwal, nrDowoduSchematu, dataDowoduSchematu, dataPlatnosci, czyRozrachunkiSchematu, trRozrach,
                kwPrzPlWalSchematu, kwPrzWaWalSchematu, kwRozWaWalSchematu, nrKSeF);
            // Errors and remarks are only shown; the form closes in either case once generation
            // has run.
            string[] bledy = cntrl.BledyWykonaniaSchematu;
            if (bledy.Length > 0)
                System.Windows.Forms.MessageBox.Show("Wystąpiły błędy przy dekretacji: " + System.Environment.NewLine + string.Join(System.Environment.NewLine, bledy),
                    "Błędy dekretacji", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            string[] uwagi = cntrl.UwagiWykonaniaSchematu;
            if (uwagi.Length > 0)
                System.Windows.Forms.MessageBox.Show("Wystąpiły uwagi przy dekretacji: " + System.Environment.NewLine + string.Join(System.Environment.NewLine, uwagi),
                    "Uwagi przy dekretacji", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            Close();
        }

        /// <summary>
        /// Alt+D and Alt+U match the "&amp;Dodaj" and "&amp;Usuń" captions of the toolbar buttons.
        /// </summary>
        private void dgAnalityki_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt == true)
            {
                if (e.KeyCode == Keys.D) btnAnalAddRow_Click(null, null);
                if (e.KeyCode == Keys.U) btnAnalRemoveRow_Click(null, null);
            }
        }

        /// <summary>
        /// Runs the same add check that the grid uses, then adds the row to the dataset, and the
        /// grid shows it through the binding.
        /// </summary>
        private void btnAnalAddRow_Click(object sender, EventArgs e)
        {
            if (!dgAnalityki.Enabled) return;

            RowColEventArgs evex = new RowColEventArgs(dgAnalityki.Row, dgAnalityki.Col);
            this.dgAnalityki_BeforeAddRow(null, evex);
            if (evex.Cancel == false)
                ds.Analityki.AddAnalitykiRow("", "", "", "");
        }

        /// <summary>
        /// Applies the same minimum-row rule as dgAnalityki_BeforeDeleteRow before removing the
        /// current grid row.
        /// </summary>
        private void btnAnalRemoveRow_Click(object sender, EventArgs e)
        {
            if (!dgAnalityki.Enabled) return;

            RowColEventArgs evex = new RowColEventArgs(dgAnalityki.Row, dgAnalityki.Col);
            this.dgAnalityki_BeforeDeleteRow(null, evex);
            if (evex.Cancel == false) dgAnalityki.Rows.Remove(dgAnalityki.Row);
        }

        private void dgPoz_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt == true)
            {
                if (e.KeyCode == Keys.D) btnPozAddRow_Click(null, null);
                if (e.KeyCode == Keys.U) btnPozRemoveRow_Click(null, null);
            }
        }

        /// <summary>
        /// The new row's amounts are set to null so it counts as unfinished: dgPoz_BeforeAddRow
        /// blocks another add, and CheckGrid2 drops it if it is left empty.
        /// </summary>
        private void btnPozAddRow_Click(object sender, EventArgs e)
        {
            if (!dgPoz.Enabled) return;

            RowColEventArgs evex = new RowColEventArgs(dgPoz.Row, dgPoz.Col);
            this.dgPoz_BeforeAddRow(null, evex);
            if (evex.Cancel == false)
            {
                DSWykonanieSchematow.KwotyRow wiersz =
                    ds.Kwoty.AddKwotyRow("", (decimal)0.00, (decimal)0.00);
                wiersz.SetKwotaPlnNull();
                wiersz.SetKwotaWalNull();
            }
        }

        private void btnPozRemoveRow_Click(object sender, EventArgs e)
        {
            if (!dgPoz.Enabled) return;

            RowColEventArgs evex = new RowColEventArgs(dgPoz.Row, dgPoz.Col);
            this.dgPoz_BeforeDeleteRow(null, evex);
            if (evex.Cancel == false) dgPoz.Rows.Remove(dgPoz.Row);
        }

        /// <summary>
        /// Writes the editor's text into the analytic cell only when it resolved to a key other
        /// than "0". Adding is re-enabled only when the last row has a symbol, an analytic and a
        /// name.
        /// </summary>
        private void dgAnalityki_AfterEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgAnalityki.Cols[e.Col].Name == "Analityka" && pskAnalityka.Wartosc != null && pskAnalityka.Wartosc.I_DajKlucz() != "0")
                    dgAnalityki[e.Row, e.Col] = pskAnalityka.Text;
                if (dgAnalityki[dgAnalityki.Rows.Count - 1, "Symbol"].ToString() != "" && dgAnalityki[dgAnalityki.Rows.Count - 1, "Analityka"].ToString() != "" && dgAnalityki[dgAnalityki.Rows.Count - 1, "Nazwa"].ToString() != "")
                    dgAnalityki.AllowAddNew = true;
                else
                    dgAnalityki.AllowAddNew = false;
            }
            catch { }
        }

        /// <summary>
        /// After a row is added, adding stays off until that row is completed in
        /// dgAnalityki_AfterEdit.
        /// </summary>
        private void dgAnalityki_AfterAddRow(object sender, RowColEventArgs e)
        {
            dgAnalityki.AllowAddNew = false;
        }

        /// <summary>
        /// After a removal, adding depends on whether the new last row is complete.
        /// </summary>
        private void dgAnalityki_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            if (dgAnalityki[dgAnalityki.Rows.Count - 1, "Symbol"].ToString() != "" && dgAnalityki[dgAnalityki.Rows.Count - 1, "Analityka"].ToString() != "" && dgAnalityki[dgAnalityki.Rows.Count - 1, "Nazwa"].ToString() != "")
                dgAnalityki.AllowAddNew = true;
            else
                dgAnalityki.AllowAddNew = false;
        }

        /// <summary>
        /// The analytic cell cannot be edited while the last row has no dictionary symbol, since
        /// the editor needs that dictionary's prefix and mask.
        /// </summary>
        private void dgAnalityki_BeforeEdit(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgAnalityki[dgAnalityki.Rows.Count - 1, "Symbol"].ToString() == "" && dgAnalityki.Cols[e.Col].Name == "Analityka")
                    e.Cancel = true;
            }
            catch { }
        }

        private void dgAnalityki_StartEdit(object sender, RowColEventArgs e)
        {
        }

        /// <summary>
        /// After a row is added, adding stays off until dgPoz_AfterEdit finds that row complete.
        /// </summary>
        private void dgPoz_AfterAddRow(object sender, RowColEventArgs e)
        {
            dgPoz.AllowAddNew = false;
        }

        /// <summary>
        /// Same completeness rule for the last row as at the end of dgPoz_AfterEdit, applied after
        /// a removal.
        /// </summary>
        private void dgPoz_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            try
            {
                if (dgPoz[dgPoz.Rows.Count - 1, 1].ToString() != "" && ((dgPoz[dgPoz.Rows.Count - 1, 2].ToString() != "" && dgPoz.Cols[2].Visible == true) || dgPoz.Cols[2].Visible == false) && dgPoz[dgPoz.Rows.Count - 1, 3].ToString() != "")
                    dgPoz.AllowAddNew = true;
                else
                    dgPoz.AllowAddNew = false;
            }
            catch { }
        }

        /// <summary>
        /// Wired to the Leave event of txtNrDokumentu. It fills an empty pair number from the
        /// document number for N with switch 110 or Z with switch 120; with no settlement kind, the
        /// throw is swallowed.
        /// </summary>
        private void txtNrDokumentu_TextChanged(object sender, EventArgs e)
        {
            if (txtNumerPary.Text == "")
                try
                {
                    if ((DajRodzajRozrachunku() == 'N' && dczy110WDOM) || (DajRodzajRozrachunku() == 'Z' && dczy120WDOM))
                        txtNumerPary.Text = txtNrDokumentu.Text;
                }
                catch { }
        }

        /// <summary>
        /// Runs once the form is shown, so each value set here fires its change handler with all
        /// controls ready. It sets the register's default template, then the issue date: the
        /// operation date dtOp if "100WDOM(D)" is active, else dtSp if "101WDOM(D)" is. It then
        /// copies the header text when switch 102 is on, and finally sets the currency mode from
        /// the register currency.
        /// </summary>
        private void FrmWykonanieSchematu_Shown(object sender, EventArgs e)
        {
            // Wyszukanie schematu domyślnego dla rejestru
            if (rejestr.syAutoDekret != null && rejestr.syAutoDekret != "")
                cmbSchemat.SelectedValue = rejestr.syAutoDekret;

            // Wyszukanie daty wystawienia z parametrów 
            FKZarzadzanieDowGlob nwd = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "100WDOM(D)");
            // Both objects are read without a null check, so both parameters are expected to exist
            // for the period.
            FKZarzadzanieDowGlob ddw = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "101WDOM(D)");
            if (nwd.aktywny.Value) dtpDataWystawienia.Value = dtOp;
            else if (!nwd.aktywny.Value && ddw.aktywny.Value) dtpDataWystawienia.Value = dtSp;
            // Treść nagłówka dowodu jako treść pierwszej pozycji schematu
            if (dczy102WDOM) txtTresc.Text = dTrescDowNag;
            // Czy waluta ?
            if (dSyWaluty == null || dSyWaluty == "" || dSyWaluty == "PLN")
            {
                // When the box is already unchecked, this raises no CheckedChanged. The
                // non-currency defaults then come from dtpDataWystawienia_ValueChanged, which
                // calls the handler when the date changes.
                chkWaluta.Checked = false;
                cmbSymbolWaluty1.SelectedIndex = -1;
                cmbSymbolWaluty2.SelectedIndex = -1;
            }
            else
            {
                // A foreign register currency switches currency mode on and preselects it on both
                // sides; the text handlers then set which fields are editable.
                chkWaluta.Checked = true;
                cmbSymbolWaluty1.SelectedValue = dSyWaluty;
                cmbSymbolWaluty2.SelectedValue = dSyWaluty;
            }
        }
    }
}
