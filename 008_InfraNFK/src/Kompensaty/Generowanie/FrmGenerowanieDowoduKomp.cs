/*
 * Collects header data for a compensation proof and saves it: it builds an FKDowNag from the
 * chosen register, period, number, dates, text and note. It then runs a progress dialog that
 * either generates decrees from the queue of FKRdekretyRow rows and saves them through
 * CntrlKompensaty, or runs the caller's AkcjaZapiszDowod. Choosing a register sets the numbering
 * buttons, the journal label, the default document type and possibly an automatic number. Choosing
 * a period sets default dates and VAT rows and then re-runs the register handler. A number
 * reservation (NumerDowod) is taken by AutoNumerDowod and handed back with ZwrocNumer whenever the
 * typed number stops matching it or the form closes without saving under it. After a save with
 * decrees, the proof can be opened for editing, settled automatically and printed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Input;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Formy.RaportPostepuBGW;
using Infra.NFK.Rejestry;
using Infra.NFK.Rozrachunki;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.Kompensaty.Wydruk;
using Infra.Konwersje;
using Infra.NFK.Pomocnicze;

namespace Infra.NFK.Kompensaty.Generowanie
{
    /// <summary>
    /// Generowanie dowodu kompensaty
    /// </summary>
    public partial class FrmGenerowanieDowoduKomp : Form {
        /// <summary>
        /// Permissions object; its Login is written as the operator on new records and is used to
        /// load the operator's settings.
        /// </summary>
        private readonly Infra.Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Adds the header to the dataset, generates and saves decrees, and is passed on to the
        /// print report.
        /// </summary>
        private readonly CntrlKompensaty cntrl;
        /// <summary>
        /// Fills the tables behind the register, period, document and settlement combos, and saves
        /// dictionary texts.
        /// </summary>
        private readonly CntrlObslugaDowodow cntrlDowody;
        /// <summary>
        /// Loaded in Load for the current login; it may be null, and DomyslnySyDokumentu handles
        /// that case separately.
        /// </summary>
        private FKDowUstawieniaOperator ustawieniaOperatora;
        /// <summary>
        /// Global parameter read under key "20JakOkN"; a tekstParam of "R" or "M" is one way into
        /// the automatic numbering branch of the register handler.
        /// </summary>
        private readonly FKParGlob par20;
        /// <summary>
        /// Global parameter read under key "40KiedyNum"; a number is filled in automatically only
        /// when its tekstParam is "A" and the register's numbering is 'A'.
        /// </summary>
        private readonly FKParGlob par40;
        /// <summary>
        /// Register object stored by the last successful run of the register handler; the text
        /// picker and the "Dopisz" button refuse to work while it is null.
        /// </summary>
        private FKRejestry rejestr;
        /// <summary>
        /// Number reservation held by this form, or null when none is held. While non-null it has
        /// to be returned with ZwrocNumer if abandoned, and its numer goes into dowodNrStos on
        /// save.
        /// </summary>
        private FKStosNumDok NumerDowod;
        /// <summary>
        /// Text of the reserved number as formatted for the register and period, or the number
        /// picked from the free list.
        /// </summary>
        private string numerDowoduNadanyAutomatycznie;
        /// <summary>
        /// Period object for the current row of the period list; it is null when nothing is
        /// selected or the lookup failed, and handlers that use it run inside try blocks.
        /// </summary>
        private FKOkresySprawozdawcze okres;
        /// <summary>
        /// When true, a period change leaves the dates alone and a register change does not fill in
        /// an automatic number.
        /// </summary>
        private bool blokada;
        /// <summary>
        /// Together with modyfikowany, decides when the number uniqueness check runs in
        /// txtNumerDowodu__CustomValidation.
        /// </summary>
        private bool modyfikacja;
        private FKDowNag modyfikowany;

        /// <summary>
        /// Number of the proof saved with decrees; FormClosing keeps the reservation only when it
        /// formats to this number.
        /// </summary>
        private string zapisanoDowodNr;

        /// <summary>
        /// When non-null, OK generates decrees from these rows; when null, AkcjaZapiszDowod must be
        /// set or OK throws.
        /// </summary>
        private Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow.FKRdekretyRow[] kolejkaRDekretow;
        /// <summary>
        /// Supplies the okresO key used by every lookup and controller in this form.
        /// </summary>
        private Infra.XInfra.XOkresy okreso;
        /// <summary>
        /// Passed to GetDataKontrolkaOkresy whenever the period list is reloaded.
        /// </summary>
        private bool edycja = true;

        /// <summary>
        /// Czy ustawić przycisk rozlicz automatycznie (domyślnie jest ustawiony)
        /// </summary>
        public bool ZawszeAutomatycznieRozliczaj { get; set; } = true;

        /// <summary>
        /// Otwarcie okna dialogowego dla kompensat wyszukania lub masowego
        /// </summary>
        public FrmGenerowanieDowoduKomp(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlKompensaty cntrl, Infra.XInfra.XOkresy okres) : this(upr, cntrl, null, okres) {
        }

        /// <summary>
        ///  Otwarcie okna dialogowego dla generowania dekretów masowych do dowodu kompensaty
        /// </summary>
        /// <param name="kolejkaRDekretow">Kolejka RDekretów do zapisania dekretów. Jeżeli jest equals null, należy wypełnić AkcjaZapiszDowod</param>
        public FrmGenerowanieDowoduKomp(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlKompensaty cntrl, Infra.NFK.Rozrachunki.DSUzgadnianieRozrachunkow.FKRdekretyRow[] kolejkaRDekretow, Infra.XInfra.XOkresy okreso) {
            // Runs first so that the controls exist and the designer's event handlers are attached
            // before any field is used.
            this.InitializeComponent();

            this.okreso = okreso;
            this.upr = upr;
            this.cntrl = cntrl;

            // Both parameters are read once per form instance, so changes made elsewhere show only
            // after the form is reopened; okreso must not be null here.
            this.par20 = FKParGlob.DajObiekt(okreso.okresO, "20JakOkN");
            this.par40 = FKParGlob.DajObiekt(okreso.okresO, "40KiedyNum");

            this.kolejkaRDekretow = kolejkaRDekretow;

            // Created in the constructor because Load immediately uses it to fill the combo
            // tables.
            this.cntrlDowody = new CntrlObslugaDowodow(upr, okreso);
            CntrlXOkresy.ExtendForm(this, okreso, false);
        }

        /// <summary>
        /// Akcja do przeprowadzenia zapisu (jeżeli kolejkaRDekretow jest null)
        /// </summary>
        public PracaZRaportem AkcjaZapiszDowod { get; set; }

        /// <summary>
        /// Czy rozliczono dowód
        /// </summary>
        public bool CzyRozliczonoAutomatycznie { get; private set; }
        /// <summary>
        /// Czy dowód został zapisany
        /// </summary>
        public bool CzyZapisanoDowod { get; private set; }

        /// <summary>
        /// The DaneWprowadzone properties copy the dialog inputs at OK time, before the progress
        /// dialog runs, so the generator and any AkcjaZapiszDowod can read them.
        /// </summary>
        public string DaneWprowadzoneTresc { get; private set; }
        public string DaneWprowadzoneOpis { get; private set; }
        public DateTime DaneWprowadzoneDataZaplaty { get; private set; }
        public string DaneWprowadzoneSyRozrachTran { get; private set; }

        /// <summary>
        /// A new dataset is created on each OK press; it holds the new header, the generated
        /// decrees are added to it and it is then saved.
        /// </summary>
        public DSFKObslugaDowodu DaneWprowadzoneDSObslugaDowodu { get; private set; }

//------------------------METODY---------------------------
        #region METODY:

        /// <summary>
        /// Funkcja automatycznie generująca nr dowodu i zaznaczająca odpowiedni wiersz w CntrlFKStosNumDokFKStosNumDok
        /// na podstawie rejestru i okresu uzupelnienia numeru liczbowego i tekstowego. Zastepuje systemowe F_FUNAutoDowodNr
        /// </summary>
        /// <returns>wygenerowany automatycznie numer</returns>
        private string AutoNumerDowod()
        {
            // Asks for the next number for the selected register and period, passing the
            // reservation already held; SelectedValue must not be null, and callers catch the
            // resulting exception.
            FKStosNumDok nd = ObsDokFunkcje.DajNumerDowod(this.cmbRejestr.SelectedValue.ToString(), this.okres, this.NumerDowod, true, true);
            // If the same reservation object comes back, it is returned and the request is
            // repeated with null, so that a fresh reservation is obtained rather than the old one
            // reused.
            if (nd == this.NumerDowod && this.NumerDowod != null) {
                this.NumerDowod.ZwrocNumer();
                this.NumerDowod = null;
                nd = ObsDokFunkcje.DajNumerDowod(this.cmbRejestr.SelectedValue.ToString(), this.okres, this.NumerDowod, true, true);
            }
            // The reservation is kept so that text changes and closing can return it later.
            this.NumerDowod = nd;

            // The formatted text is cached and returned; callers assign it to the number box, and
            // txtNumerDowodu_TextChanged then compares it against the same formatting and keeps
            // the reservation.
            this.numerDowoduNadanyAutomatycznie = ObsDokFunkcje.FUNAutoNumerDowod(this.cmbRejestr.SelectedValue.ToString(), this.okres, this.NumerDowod);
            return this.numerDowoduNadanyAutomatycznie;
        }
        /// <summary>
        /// Funkcja nadaje domyślny rodzaj dokumentu jeśli  dla wybranego rejestru w słowniku FKDekrety
        /// zachodzi związek FKRejestry->FKDokumenty. Zastepuje systemowe F_FUNDomyslnydokument
        /// </summary>
        private void DomyslnySyDokumentu()
        {
            // The whole body sits in a try with an empty catch, so any failure leaves the document
            // combo as it was.
            try
            {
                // The current choice is saved before the list is reloaded for the new register, so
                // it can be restored afterwards.
                string wczSyDokumentu = "";
                if (this.cmbDokument.SelectedValue != null)
                    wczSyDokumentu = this.cmbDokument.SelectedValue.ToString();
                // Reloads the document table for the register text shown in the combo.
                this.cntrlDowody.GetDataKontrolkaDokumenty(ds, cmbRejestr.Text, "");
                // Three cases: settings exist with czySyDokumentu true, which restores the old
                // choice or falls back to the operator's default; settings exist with it false; or
                // there are no settings. The last two restore the old choice or clear the combo.
                if (this.ustawieniaOperatora != null)
                {
                    // The cast throws if czySyDokumentu is null, and the outer catch then leaves
                    // the combo unchanged.
                    if ((bool)ustawieniaOperatora.czySyDokumentu)
                    {
                        // With nothing chosen before, the operator's default document type is
                        // used.
                        if (wczSyDokumentu == "") cmbDokument.SelectedValue = ustawieniaOperatora.syDokumentu;
                        else
                        {
                            try
                            {
                                // Restores the earlier choice; if that throws, the catch falls
                                // back to the operator's default.
                                cmbDokument.SelectedValue = wczSyDokumentu;
                                cmbDokument._ClearErrors();
                            }
                            catch
                            {
                                cmbDokument.SelectedValue = ustawieniaOperatora.syDokumentu;
                            }
                        }
                    }
                    else
                    {
                        // Without a default flag, an empty earlier choice leaves the combo empty.
                        if (wczSyDokumentu == "") this.cmbDokument.Text = "";
                        else
                        {
                            try
                            {
                                // If restoring throws, the catch empties the combo instead of
                                // applying a default.
                                cmbDokument.SelectedValue = wczSyDokumentu;
                                cmbDokument._ClearErrors();
                            }
                            catch
                            {
                                this.cmbDokument.Text = "";
                            }
                        }
                    }
                }
                else
                {
                    // Without operator settings, the earlier choice is either restored or the
                    // combo is cleared.
                    if (wczSyDokumentu == "") this.cmbDokument.Text = "";
                    else
                    {
                        try
                        {
                            cmbDokument.SelectedValue = wczSyDokumentu;
                            cmbDokument._ClearErrors();
                        }
                        catch
                        {
                            this.cmbDokument.Text = "";
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Odświerza informację o opisie i liczbie dowodów
        /// </summary>
        private void OdswiezOpisLiczbaDowodow()
        {
            // Starts empty, so a missing register, an exception or any numbering mode other than
            // 'R' leaves the label blank.
            string tekstDowodyWRejestrze = "";
            try {
                // The 'as' cast gives null when nothing is selected, which skips the lookup.
                var txt = this.cmbRejestr.SelectedValue as string;
                if (txt != null) {
                    FKRejestry wybranyRejestr = FKRejestry.DajObiekt(this.okreso.okresO, txt);

                    if (wybranyRejestr != null) {
                        // With a register but no period, the label asks the user to choose a
                        // period.
                        if (this.okres != null) {
                            // The count is shown only for numbering mode 'R'; jakOkresNum 'M'
                            // counts by year and month, and 'R' counts by year.
                            if (wybranyRejestr.jakNumeracja == 'R') {
                                int liczbaDowodow;
                                string ostatnioDodanyDowod;
                                string opisOkresuNum = "";
                                // Example: 'M' with 12 proofs in the period's month, the last
                                // being X, gives "Dow w mies: 12 ost dodany: X".
                                if (wybranyRejestr.jakOkresNum == 'M') {
                                    liczbaDowodow = FKDowNag.DajLiczbeDowodWRejestrzeWMiesiacu(this.okreso.okresO, txt, this.okres.rok, this.okres.mies);
                                    ostatnioDodanyDowod = FKDowNag.DajOstatnioDodanyDowodWRejestrzeWMiesiacu(this.okreso.okresO, txt, this.okres.rok, this.okres.mies);
                                    opisOkresuNum = "mies";
                                } else if (wybranyRejestr.jakOkresNum == 'R') {
                                    liczbaDowodow = FKDowNag.DajLiczbeDowodWRejestrzeWRoku(this.okreso.okresO, txt, this.okres.rok);
                                    ostatnioDodanyDowod = FKDowNag.DajOstatnioDodanyDowodWRejestrzeWRoku(this.okreso.okresO, txt, this.okres.rok);
                                    opisOkresuNum = "roku";
                                } else {
                                    liczbaDowodow = 0;
                                    ostatnioDodanyDowod = "??";
                                    opisOkresuNum = wybranyRejestr.jakOkresNum.Value.ToString();
                                }
                                // A null last proof, meaning none was found, is shown as "(brak)".
                                if (ostatnioDodanyDowod == null)
                                    ostatnioDodanyDowod = "(brak)";
                                tekstDowodyWRejestrze = string.Format(
                                    "Dow w {0}: {1} ost dodany: {2}", opisOkresuNum, liczbaDowodow, ostatnioDodanyDowod);
                            }
                        } else {
                            tekstDowodyWRejestrze = "Liczba dowodów: (proszę wybrać okres)";
                        }
                    }
                }
            } catch (Exception) { }
            // Assigned outside the try so the label is always reset, even after an exception.
            this.txtLiczbaDowodow.Text = tekstDowodyWRejestrze;
        }
        /// <summary>
        /// Dodaje nowy opis to dowodu
        /// </summary>
        private void WprowadzNotatke() {
            // The note dialog opens with the current note and shows the current number in its
            // title.
            string wynik = new FrmTextInputForm(
                   "Notatka do dowodu "+this.txtNumerDowodu.Text, "Tekst notatki:", true, txtNotatka.Text).ShowDialog(this);
            // A null result means the dialog was cancelled, so the existing note is kept.
            if (wynik != null) this.txtNotatka.Text = wynik;
        }


        /// <summary>
        /// Runs automatic settlement for the accounts used by the saved proof's decrees, over every
        /// active currency and dated now, and sets CzyRozliczonoAutomatycznie only when the run
        /// completes.
        /// </summary>
        private void AutomatycznieRozlicz(int okresO, int rok, int mies, string dowodNr) {
            string[] kontaDowodu;
            using (RaportPostepuDialog raport = new RaportPostepuDialog()) {
                // The accounts are read before the dialog opens, so the Logika lambda only
                // captures the array.
                kontaDowodu = FKDekrety.DajKontaDowodu(okresO, rok, mies, dowodNr);
                raport.InformacjaFormat = "{0}";
                raport.Text = "Automatyczne rozliczanie";
                raport.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
                raport.StylPaskaPostepu = System.Windows.Forms.ProgressBarStyle.Marquee;
                raport.MoznaAnulowac = true;
                // The count returned here is later read back from raport.Wynik and cast to int.
                raport.Logika = (reporter) => {
                    CntrlUzgadnianie cntrlUzg = new CntrlUzgadnianie(this.upr, this.okreso);
                    var listaWalut = XWykazWalut.DajWszystkoAktywneSkrot();
                    // Passes the codes of all active currencies from the short list.
                    var walutyUtwAutomat = listaWalut.Select(w=>w.Kod).ToArray();

                    return cntrlUzg.AutomatycznieRozlicz(kontaDowodu,walutyUtwAutomat , DateTime.Now, reporter);
                };

                raport.ShowDialog(this);

                // Abort shows the stored error; Cancel reports the partial count and leaves the
                // flag false, which blocks printing in btnOK_Click.
                if (raport.DialogResult == DialogResult.Abort) {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie automatycznego rozliczania.", "Błąd rozliczeń", raport.Blad);
                } else {
                    int utworzonoRozliczen = (int)raport.Wynik;
                    if (raport.DialogResult == DialogResult.Cancel)
                        System.Windows.Forms.MessageBox.Show("Automatyczne rozliczanie zostało przerwane. Utworzono: " + utworzonoRozliczen.ToString() + " rozliczeń.", "Automatyczne rozliczanie", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    else {
                        CzyRozliczonoAutomatycznie = true;
                        System.Windows.Forms.MessageBox.Show("Automatyczne rozliczanie zakończone. Utworzono: " + utworzonoRozliczen.ToString() + " rozliczeń.", "Automatyczne rozliczanie", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
        }


        #endregion METODY;

//------------------------ZDARZENIA-FORMY------------------
        #region ZDARZENIA-FORMY:


        /// <summary>
        /// Wyświetlenie okna
        /// </summary>
        private void FrmGenerowanieDowoduKomp_Load(object sender, EventArgs e)
        {
            // May be null when the login has no saved settings.
            this.ustawieniaOperatora = FKDowUstawieniaOperator.DajObiekt(this.okreso.okresO, this.upr.Login);

            // The registration date box is read-only, so it stays at today's date; the payment
            // date starts as today but can be edited.
            this.dtpDataRejestracji.Value = DateTime.Today;
            this.dtpDataZaplaty.Value = DateTime.Today;

            try {
                // Fills the tables bound to the register, period and settlement combos; on failure
                // an error is shown but the form stays open.
                this.cntrlDowody.GetDataKontrolkaRejestry(this.ds);
                this.cntrlDowody.GetDataKontrolkaOkresy(this.ds, this.edycja);
                this.cntrlDowody.GetDataRozrach(this.dsDekrety);


                // Preselects settlement type "ZR" when it is present; a negative index means it is
                // absent, and the combo keeps its default.
                var wybranyRozrach = this.dsDekrety.FKRozrachTran.FirstIndexOf(r => r.SyRozrachTran == "ZR");
                if (wybranyRozrach >= 0) {
                    cmbRozrach.SelectedIndex = wybranyRozrach;
                }

            } catch (Exception ex) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy inicjalizowaniu danych okna", "Błąd", ex);
            }
        }

        private void cmbRejestr_BtnSzukajClick(object sender, EventArgs e)
        {
            // Opens the register search; when a register is picked, the table is reloaded first so
            // the picked symbol is in the bound list before it is selected.
            var CRej = new CntrlRejestry(this.upr, this.okreso);
            FKRejestry frej = CRej.Szukaj(this);
            if (frej != null) {
                this.cntrlDowody.GetDataKontrolkaRejestry(this.ds);
                this.cmbRejestr.SelectedValue = frej.syRejestru;
            }
        }

        /// <summary>
        /// Central register handler; cmbOkres_TextChanged also calls it with null arguments after
        /// every period change.
        /// </summary>
        private void cmbRejestr_SelectedValueChanged(object sender, EventArgs e)
        {
            // With no selection the journal shows "Błąd" and nothing else changes, including the
            // number and the reservation.
            if (cmbRejestr.SelectedValue == null)
            {
                this.txtDziennik.Text = "Błąd";
                return;
            }

            try
            {
                string syDziennika = "";
                FKRejestry wybranyRejestr = FKRejestry.DajObiekt(this.okreso.okresO, this.cmbRejestr.SelectedValue.ToString());
                // Journal label: 'S' is sales, 'Z' is purchase, and 'I' depends on rdRejestru (BA,
                // KA or other); any other code leaves the label empty.
                switch (wybranyRejestr.rdDziennika)
                {
                    case 'S':
                        syDziennika = "Sprzedaży";
                        break;
                    case 'Z':
                        syDziennika = "Zakupu";
                        break;
                    case 'I':
                        switch (wybranyRejestr.rdRejestru)
                        {
                            case "BA":
                                syDziennika = "Banki";
                                break;
                            case "KA":
                                syDziennika = "Kasa";
                                break;
                            default:
                                syDziennika = "Inne";
                                break;
                        }
                        break;
                }

                // Mode 'A' shows the F2/F3 buttons and hides the count box, which sits at the same
                // position; other modes do the reverse and refresh the count.
                if (wybranyRejestr.jakNumeracja == 'A')
                {
                    this.btnAutoNumer.Enabled = true;
                    this.btnAutoNumer.Visible = true;
                    this.btnWolneNumery.Enabled = true;
                    this.btnWolneNumery.Visible = true;
                    this.txtLiczbaDowodow.Visible = false;
                }
                else
                {
                    this.btnAutoNumer.Enabled = false;
                    this.btnAutoNumer.Visible = false;
                    this.btnWolneNumery.Enabled = false;
                    this.btnWolneNumery.Visible = false;
                    this.OdswiezOpisLiczbaDowodow();
                    this.txtLiczbaDowodow.Visible = true;
                }
                // Stored only after the lookups succeed, so an exception earlier keeps the
                // previous register.
                rejestr = wybranyRejestr;
                this.txtDziennik.Text = syDziennika;
                // Without a period, automatic numbering, the BO handling and the document default
                // are all skipped.
                if (okres == null) return;
                try
                {
                    // The inner test already requires numbering 'A', so a number is filled in only
                    // when par40 is "A", the numbering is 'A' and blokada is off; for example,
                    // par20 "M" with par40 anything but "A" leaves the number untouched.
                    if ((par20.tekstParam == "R" || par20.tekstParam == "M") || wybranyRejestr.jakNumeracja == 'A')
                    {
                        if ((par40.tekstParam == "A" && wybranyRejestr.jakNumeracja == 'A') && okres != null && !this.blokada)
                            this.txtNumerDowodu.Text = this.AutoNumerDowod();
                    }
                }
                catch (Exception ee)
                {
                    // Numbering errors are shown, but the handler continues with the BO and
                    // document steps.
                    OknaDialogowe.ErrorSzablon(ee.Message);
                }

                // For register kind "BO", the first period row with Mies 0 is selected and the
                // period combo is locked; for every other kind it is unlocked.
                if (wybranyRejestr.rdRejestru == "BO")
                {
                    for (int i = 0; i < ds.FKOkresySprawozdawczeCntrl.Rows.Count; i++)
                    {
                        if (ds.FKOkresySprawozdawczeCntrl[i].Mies == 0)
                        {
                            this.bdsOkresy.Position = i;
                            break;
                        }
                    }

                    this.cmbOkres.Enabled = false;
                }
                else
                    this.cmbOkres.Enabled = true;
                // Runs last so the document list matches the register that was just stored.
                this.DomyslnySyDokumentu();
            }
            catch
            {
                // Any other failure shows "Błąd" in the journal box.
                this.txtDziennik.Text = "Błąd";
            }
        }

        private void cmbOkres_BtnSzukajClick(object sender, EventArgs e){
            // This local named okres is a search controller, not the period field.
            var okres=new Infra.NFK.OkresySprawozdawcze.CntrlOkresySprawozdawcze(this.upr, this.okreso);
            FKOkresySprawozdawcze fokres = okres.Szukaj(this);
            if (fokres != null) {
                this.cntrlDowody.GetDataKontrolkaOkresy(this.ds, edycja);
                // The value is built from the found rok and mies with FUNOkresyOperatoraOkres so
                // that it matches the Okres column of the list.
                this.cmbOkres.SelectedValue = (ObsDokFunkcje.FUNOkresyOperatoraOkres(fokres.rok, fokres.mies));
            }
        }

        private void cmbOkres_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The period is taken from the current row of bdsOkresy (Rok, Mies), not from the
                // typed text; with no current row the cast fails and the catch sets okres to null.
                this.okres = FKOkresySprawozdawcze.DajObiekt(this.okreso.okresO, ((DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy.Current).Row).Rok, ((DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy.Current).Row).Mies);
                // The count label depends on the period, so it is refreshed first.
                this.OdswiezOpisLiczbaDowodow();
                if (this.blokada == false)
                {
                    // Period month 0 sets both dates to 1 January of the year; otherwise they are
                    // set to the first day of the period's month.
                    if (this.okres.mies == 0)
                    {
                        dtpDataSporzadzenia.Value = new DateTime(this.okres.rok, 1, 1);
                        dtpDataOperacji.Value = new DateTime(this.okres.rok, 1, 1);
                    }
                    else
                    {
                        try
                        {
                            this.dtpDataSporzadzenia.Value = new DateTime(this.okres.rok, this.okres.mies, 1);
                            this.dtpDataOperacji.Value = new DateTime(this.okres.rok, this.okres.mies, 1);
                        }
                        catch { }
                    }
                }
                // VAT rows marked "SRokMc" get a sales VAT date equal to the last day of the
                // period month; for example, month 3 gives the first of March, plus one month,
                // minus one day, which is 31 March, so MiesiacVatNalezny becomes 3.
                foreach (DSFKObslugaDowodu.FKDokVatRow rowVat in ds.FKDokVat.Rows)
                {
                    if (rowVat.SyFunKwVat == "SRokMc")
                    {
                        rowVat.DataObVatNalezny = (new DateTime(this.okres.rok, this.okres.mies, 1)).AddMonths(1).AddDays(-1);
                        rowVat.RokVatNalezny = (short)rowVat.DataObVatNalezny.Year;
                        rowVat.MiesiacVatNalezny = (short)rowVat.DataObVatNalezny.Month;
                    }
                    else if (rowVat.SyFunKwVat == "ZRokMc")
                    {
                        rowVat.CzyVatNaliczony = true;
                        rowVat.DataObVatNaliczony = (new DateTime(this.okres.rok, this.okres.mies, 1)).AddMonths(1).AddDays(-1);
                        rowVat.RokVatNaliczony = (short)rowVat.DataObVatNaliczony.Year;
                        rowVat.MiesiacVatNaliczony = (short)rowVat.DataObVatNaliczony.Month;
                        FKRejestry FKRej = FKRejestry.DajObiekt(this.okres.okresO, rowVat.SyRejestruVat);
                        if (FKRej.rdRejestru == "DN" || FKRej.rdRejestru == "WN")
                        {
                            rowVat.CzyVatNalezny = true;
                            rowVat.DataObVatNalezny = (new DateTime(this.okres.rok, this.okres.mies, 1)).AddMonths(1).AddDays(-1);
                            rowVat.RokVatNalezny = (short)rowVat.DataObVatNalezny.Year;
                            rowVat.MiesiacVatNalezny = (short)rowVat.DataObVatNalezny.Month;
                        }
                        else
                        {
                            rowVat.CzyVatNalezny = false;
                        }
                    }
                }
            }
            catch
            {
                // Any failure clears the period, so later handlers and validations see null.
                this.okres = null;
            }
            // Runs every time, so numbering, the count label and the document default follow the
            // new period.
            cmbRejestr_SelectedValueChanged(null, null);
        }

        private void txtNumerDowodu__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            // The uniqueness check runs for a new proof, or during modification only when the
            // number differs from the modified proof's dowodNr.
            if (!this.modyfikacja || (this.modyfikowany != null && this.txtNumerDowodu.Text != this.modyfikowany.dowodNr && this.modyfikacja))
            {
                if (!ObsDokFunkcje.FUNSprawdzDowod(this.txtNumerDowodu.Text, this.okres))
                {
                    // A critical error makes InfraFormExtender.Validate fail in btnOK_Click.
                    e.CriticalError = true;
                    e.ErrorMessage = "Podany numer dowodu jest już użyty";
                }
            }
        }

        private void txtNumerDowodu_TextChanged(object sender, EventArgs e)
        {
            // While a reservation is held, a number box that no longer matches its formatted text
            // (ignoring case) gives the reservation back, so dowodNrStos is later saved as 0.
            if (this.NumerDowod != null && !string.Equals(ObsDokFunkcje.FUNAutoNumerDowod(this.cmbRejestr.SelectedValue.ToString(), this.okres, this.NumerDowod), this.txtNumerDowodu.Text, StringComparison.CurrentCultureIgnoreCase))
            {
                this.NumerDowod.ZwrocNumer();
                this.NumerDowod = null;
            }
        }

        private void dtpDataSporzadzenia__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            string blad = "";
            try
            {
                // Checks the creation date against the period; if okres is null the exception is
                // swallowed and no error is set.
                e.CriticalError = !ObsDokFunkcje.FUNKontrolaDowodDtSporzadzenia(dtpDataSporzadzenia.Value, this.okres.rok, this.okres.mies, false, out blad, okreso);
                e.ErrorMessage = blad;
            }
            catch { }
        }

        private void dtpDataSporzadzenia_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the date passes the check and setting "025WDOM(N)" is active, the operation
                // date is copied from the creation date on leaving the field.
                if (ObsDokFunkcje.FUNKontrolaDowodDtSporzadzenia(this.dtpDataSporzadzenia.Value, this.okres.rok, this.okres.mies, okreso))
                {
                    FKZarzadzanieDowGlob zdg = FKZarzadzanieDowGlob.DajObiekt(this.okreso.okresO, "025WDOM(N)");
                    if (zdg != null)
                    {
                        if (((bool)zdg.aktywny) == true)
                        {
                            dtpDataOperacji.Value = this.dtpDataSporzadzenia.Value;
                        }
                    }
                }
            }
            catch { }
        }

        private void dtpDataSporzadzenia_TextChanged(object sender, EventArgs e)
        {
            // Fills an empty operation date from a valid creation date but never overwrites one
            // already entered.
            if (this.dtpDataSporzadzenia._IsOk() == true && this.dtpDataOperacji.Text == "")
            {
                this.dtpDataOperacji.Value = this.dtpDataSporzadzenia.Value;
            }
        }

        private void dtpDataSporzadzenia_ValueChanged(object sender, EventArgs e)
        {
            // When setting "090WDOM(N)" has a value and it is true, every change of the creation
            // date overwrites the operation date.
            FKZarzadzanieDowGlob zdg = FKZarzadzanieDowGlob.DajObiekt(this.okreso.okresO, "090WDOM(N)");
            if (zdg != null)
            {
                if (zdg.aktywny.HasValue && ((bool)zdg.aktywny) == true)
                {
                    this.dtpDataOperacji.Value = this.dtpDataSporzadzenia.Value;
                }
            }
        }

        private void dtpDataOperacji__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            string blad = "";
            try
            {
                // The operation date is checked against both the creation date and the period.
                e.CriticalError = !ObsDokFunkcje.FUNKontrolaDowodDtOperacji(dtpDataOperacji.Value, this.dtpDataSporzadzenia.Value, this.okres.rok, this.okres.mies, false, out blad, okreso);
                e.ErrorMessage = blad;
            }
            catch { }
        }

        private void dtpDataOperacji_Leave(object sender, EventArgs e)
        {
            try{
                ObsDokFunkcje.FUNKontrolaDowodDtOperacji(dtpDataOperacji.Value, this.dtpDataSporzadzenia.Value, this.okres.rok, this.okres.mies, okreso);
            }
            catch { }
        }

        private void dtpDataOperacji_TextChanged(object sender, EventArgs e)
        {
            this.dtpDataOperacji._IsOk();
        }

        private void cmbDokument_BtnSzukajClick(object sender, EventArgs e)
        {
            CntrlFKDokumenty cdoku=new CntrlFKDokumenty(this.upr, this.okreso);
            FKDokumenty fdoku = cdoku.Szukaj(this);
            if (fdoku != null)
            {
                // Reloading through DomyslnySyDokumentu may reapply a default, and the found
                // symbol is then selected over it.
                this.DomyslnySyDokumentu();
                this.cmbDokument.SelectedValue = fdoku.syDokumentu;
            }
        }

        private void btnAutoNumer_Click(object sender, EventArgs e)
        {
            try
            {
                // Also reached through F2; errors such as having no register selected are shown as
                // a message.
                this.txtNumerDowodu.Text = this.AutoNumerDowod();
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon(ex.Message);
            }
        }

        private void btnWolneNumery_Click(object sender, EventArgs e)
        {
            // Also reached through F3. The number already in the box is removed from the free
            // list, case-insensitively, because this form already uses it.
            string[] lista = {};
            try
            {
                string syRej = this.cmbRejestr.SelectedValue.ToString();
                lista = ObsDokFunkcje.FUNWolneNumeryDowod(syRej, this.okres);
                lista = lista.Where(n => !string.Equals(n, this.txtNumerDowodu.Text, StringComparison.CurrentCultureIgnoreCase)).ToArray();

                using (FrmWolneNumery frm=new FrmWolneNumery())
                {
                    frm.UstawListeNumerow(lista);
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {
                        // A held reservation is returned; if the picked number fits the register's
                        // format, the same object's numer is rewritten to it so that dowodNrStos
                        // follows; otherwise the reservation is dropped.
                        if (NumerDowod != null) {
                            NumerDowod.ZwrocNumer();
                            if (ObsDokFunkcje.CzyNumerPasujeDoFormatuNum(syRej, okres, frm.DaneWprowadzoneNumer)) {
                                NumerDowod.numer = ObsDokFunkcje.DajNumerWgFormatuNumeracji(syRej, okres, frm.DaneWprowadzoneNumer);
                                this.numerDowoduNadanyAutomatycznie = frm.DaneWprowadzoneNumer;
                            } else {
                                NumerDowod = null;
                                numerDowoduNadanyAutomatycznie = null;
                            }
                        }
                        // Set after the reservation is updated, so the TextChanged comparison uses
                        // the new numer.
                        this.txtNumerDowodu.Text = frm.DaneWprowadzoneNumer;
                    }
                }
            }
            catch (Exception ex)
            {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wyznaczaniu wolnych numerów: " + ex.Message, "Bład", ex);
            }
        }

        private void txtTresc_OnSzukajClick(object sender, EventArgs args) {
            // The text picker depends on the register's text group, so a register is required.
            if (this.rejestr == null) {
                System.Windows.Forms.MessageBox.Show("Proszę wybrać rejestr", "Dopisywanie treści");
                return;
            }

            FKTresciDekrety treDek = ObsDokFunkcje.FUNTresciDowodu(this.rejestr, this, this.okreso);
            if (treDek != null)
            {
                this.txtTresc.Text = treDek.tresc;
            }
        }

        private void txtTresc_OnTextChange(object sender, EventArgs args)
        {
            // "Dopisz" is enabled only while the text box is not empty.
            if (this.txtTresc.Text == "")
                this.btnDopiszTresc.Enabled = false;
            else
                this.btnDopiszTresc.Enabled = true;
        }

        private void btnDopiszTresc_Click(object sender, EventArgs e)
        {
            if (this.rejestr == null)
            {
                System.Windows.Forms.MessageBox.Show("Proszę wybrać rejestr", "Dopisywanie treści");
                return;
            }

            // Texts are stored per group derived from the register; an entry already flagged
            // trescDowod is reported as existing and not changed.
            string trcGr=ObsDokFunkcje.FUNTresciDowoduGrupaTresci(this.rejestr);
            FKTresciDekrety treDek=FKTresciDekrety.DajObiekt(trcGr, this.txtTresc.Text);
            if (treDek != null && (bool)treDek.trescDowod)
            {
                OknaDialogowe.AsteriskSzablon("Podana treść już istnieje", "Uwaga");
                return;
            }

            // A missing text is added as a new record; an existing one without the proof flag gets
            // trescDowod set and is updated.
            if (treDek == null)
            {
                treDek =
                    new FKTresciDekrety(trcGr, this.txtTresc.Text, "", true, false, this.upr.Login, DateTime.Now,
                                        this.upr.Login, DateTime.Now);
                try
                {
                    this.cntrlDowody.DopiszTresc(treDek);
                    System.Windows.Forms.MessageBox.Show("Treść zapisana");
                }
                catch(Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this,ex);
                }
            }
            else
            {
                treDek.trescDowod = true;
                try
                {
                    this.cntrlDowody.ZmienTresc(treDek);
                    System.Windows.Forms.MessageBox.Show("Treść zapisana");
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
        }

        private void cmbRozrach_BtnSzukajClick(object sender, EventArgs e) {
            // After reloading the settlement table, the found symbol is put into Text rather than
            // SelectedValue.
            var CRo=new CntrlFKRozrachTran(this.upr, this.okreso);
            FKRozrachTran frt = CRo.Szukaj(this);
            if (frt != null)
            {
                this.cntrlDowody.GetDataRozrach(this.dsDekrety);
                this.cmbRozrach.Text = frt.syRozrachTran;
            }
        }

        private void FrmGenerowanieDowoduKomp_FormClosing(object sender, FormClosingEventArgs e) {
            // Wrapped in a try so that a missing register or period cannot block closing.
            try {
                // The reservation is kept only when it formats to the saved proof's number;
                // cancelling or closing without a save returns it.
                if (this.NumerDowod != null && !string.Equals(ObsDokFunkcje.FUNAutoNumerDowod(this.cmbRejestr.SelectedValue.ToString(), this.okres, this.NumerDowod), this.zapisanoDowodNr, StringComparison.CurrentCultureIgnoreCase)) {
                    this.NumerDowod.ZwrocNumer();
                }
            } catch { }
        }

        #endregion ZDARZENIA-FORMY;

        private void btnOK_Click(object sender, EventArgs e) {
            // Throws before validation when neither a decree queue nor a save action was supplied.
            if (this.kolejkaRDekretow == null && this.AkcjaZapiszDowod == null)
                throw new InvalidOperationException("Nie podano ani kolejki RDekretów do zapisania ani akcji przy zapisie dowodu. Jedna z tych rzeczy musi zostać podana");
            // Runs the control validations, including the number and date checks above, and stops
            // on failure.
            if (InfraFormExtender.Validate(this) == false)
                return;
            try {
                // The period is read from the current row of bdsOkresy, not from the okres field.
                DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow okresRow = (DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)this.bdsOkresy.Current).Row;
                string DokumentSy = null;
                if (this.cmbDokument.SelectedValue != null)
                    DokumentSy = ((this.cmbDokument.SelectedValue).ToString());

                // New header with fixed values: syDanych "NFK", status "BZ", okresStatusRej 1,
                // zero turnovers, no approval or booking, not in edit mode and not a correction.
                FKDowNag newFKDowNag = new FKDowNag();
                newFKDowNag.okresO = okreso.okresO;
                newFKDowNag.rok = okresRow.Rok;
                newFKDowNag.mies = okresRow.Mies;
                newFKDowNag.dowodNr = this.txtNumerDowodu.Text;
                newFKDowNag.syDanych = "NFK";
                newFKDowNag.okresStatusRej = 1;
                newFKDowNag.dowodStatus = "BZ";
                newFKDowNag.syRejestru = this.cmbRejestr.SelectedValue.ToString();
                newFKDowNag.syDokumentu = DokumentSy;
                newFKDowNag.dowodLpDz = 0;
                // Takes the next entry order number for okresO.
                newFKDowNag.dowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(okreso.okresO);
                // .Date strips the time part from both dates.
                newFKDowNag.dowodDtSporzadzenia = this.dtpDataSporzadzenia.Value.Date;
                newFKDowNag.dowodDtOperacji = this.dtpDataOperacji.Value.Date;
                newFKDowNag.dowodDtWpisuWKsiegach = null;
                newFKDowNag.dowodTresc = this.txtTresc.Text;
                newFKDowNag.dowodOpis = this.txtNotatka.Text;
                newFKDowNag.dowodObWN = 0;
                newFKDowNag.dowodObMA = 0;
                newFKDowNag.operRejestrujacy = this.upr.Login;
                newFKDowNag.dowodDtrejestracji = DateTime.Now;
                newFKDowNag.operZatwierdzajacy = "";
                newFKDowNag.dowodDtZatwierdzenia = null;
                newFKDowNag.operKsiegujacy = "";
                newFKDowNag.dowodDtKsiegowania = null;
                newFKDowNag.trybEdycji = false;
                newFKDowNag.operEdycji = "";
                newFKDowNag.dowodDtEdycji = null;
                newFKDowNag.korekta = false;
                newFKDowNag.dowKorOkresO = null;
                newFKDowNag.dowKorRok = null;
                newFKDowNag.dowKorMies = null;
                newFKDowNag.dowKorDowodNr = null;
                // A manually typed number, with no reservation, is saved with dowodNrStos 0.
                if (this.NumerDowod != null)
                    newFKDowNag.dowodNrStos = this.NumerDowod.numer;
                else
                    newFKDowNag.dowodNrStos = 0;
                newFKDowNag.bzBo = false;
                newFKDowNag.oper = this.upr.Login;
                newFKDowNag.dataCzas = DateTime.Now;

                // Filled before the dialog so the lambda and AkcjaZapiszDowod can read them.
                this.DaneWprowadzoneTresc = this.txtTresc.Text;
                this.DaneWprowadzoneOpis = this.txtNotatka.Text;
                this.DaneWprowadzoneDataZaplaty = this.dtpDataZaplaty.Value;
                this.DaneWprowadzoneSyRozrachTran = (string)this.cmbRozrach.SelectedValue;

                using (RaportPostepuDialog raportPostepuDialog = new RaportPostepuDialog()) {                    
                    raportPostepuDialog.Text = "Generowanie dowodu kompensaty";
                    raportPostepuDialog.InformacjaPoczatkowa = "Generowanie dowodu, proszę czekać...";
                    raportPostepuDialog.MoznaAnulowac = true;
                    this.DaneWprowadzoneDSObslugaDowodu = new DSFKObslugaDowodu();
                    // The header is added to the fresh dataset before either save path runs.
                    this.cntrl.DopiszFKDowNagDoDSObsDowodu(this.DaneWprowadzoneDSObslugaDowodu, newFKDowNag);
                    if (this.kolejkaRDekretow != null) {
                        // Generates the decrees, then saves the dataset in the same background
                        // step; the generator's result becomes the count read from Wynik.
                        raportPostepuDialog.Logika = (reporter) => {
                            var wynik = this.cntrl.GenerujDekretyDoDowoduKompensaty(this.DaneWprowadzoneDSObslugaDowodu, this.kolejkaRDekretow, this.DaneWprowadzoneTresc, this.DaneWprowadzoneOpis, this.DaneWprowadzoneDataZaplaty, this.DaneWprowadzoneSyRozrachTran, 1, reporter);
                            this.cntrl.ZapiszDowodKompensaty(this.DaneWprowadzoneDSObslugaDowodu);
                            return wynik;
                        };
                    } else {
                        // The caller's action replaces the built-in one and must return an int
                        // count, because Wynik is cast to int below.
                        raportPostepuDialog.Logika = this.AkcjaZapiszDowod;
                    }
                    
                    DialogResult result = raportPostepuDialog.ShowDialog(this);

                    // On Abort or Cancel the form stays open with its reservation, so the user can
                    // retry.
                    if (result == DialogResult.Abort) {
                        OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie tworzenia dowodu: "+raportPostepuDialog.Blad.Message, raportPostepuDialog.Blad);
                        return;
                    } else if (result == DialogResult.Cancel) {
                        System.Windows.Forms.MessageBox.Show(
                            "Akcja zostła anulowana. Dekrety nie zostały zapisane", "Anulowano",
                             System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Warning);
                        return;
                    }

                    int iluWykon = (int)raportPostepuDialog.Wynik;

                    // With zero decrees only a message is shown; CzyZapisanoDowod stays false, so
                    // settlement is skipped, printing only warns, and closing returns the
                    // reservation.
                    if (iluWykon == 0) {
                        System.Windows.Forms.MessageBox.Show("Zapis się powiódł, nie utworzono żadnych dekretów.", "Powodzenie - brak dekretów",
                             System.Windows.Forms.MessageBoxButtons.OK,
                             System.Windows.Forms.MessageBoxIcon.Information);
                    } else {
                        // Marks the save and records the number so FormClosing keeps the
                        // reservation.
                        this.CzyZapisanoDowod = true;
                        this.zapisanoDowodNr = newFKDowNag.dowodNr;
                        // The word stem and endings are chosen for the count by
                        // Strings.OdmienSlowoWgLiczebnika.
                        if (System.Windows.Forms.MessageBox.Show("Pomyślnie utworzono dowód i "+iluWykon+" "+Strings.OdmienSlowoWgLiczebnika(iluWykon, "dekre", "t", "ty", "tów")+"." + Environment.NewLine + Environment.NewLine + "Czy otworzyć utworzony dowód?",
                                "Powodzenie", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
                                CntrlObslugaDowodow coo1 = new CntrlObslugaDowodow(this.upr, this.okreso);
                                // Reloads the header by its key so that trybEdycji and oper
                                // reflect the database.
                                newFKDowNag = FKDowNag.DajObiekt(newFKDowNag.okresO, newFKDowNag.rok, newFKDowNag.mies, newFKDowNag.dowodNr);
                                using (Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmFKObslugaDowodu frm=new Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmFKObslugaDowodu(coo1, this.upr, true, this.okreso))
                                {
                                    // A proof held in edit mode by another operator shows a
                                    // warning and returns from the whole handler, skipping
                                    // settlement, printing and closing.
                                    if ((bool)newFKDowNag.trybEdycji && newFKDowNag.oper != this.upr.Login) {
                                        OknaDialogowe.AsteriskSzablon("Dowód " + newFKDowNag.dowodNr + " jest niedostępny do zmiany. Aktualnie jest zajęty przez operatora " + this.upr.DajOpisUzytkownika(newFKDowNag.oper), "Uwaga", this);
                                        return;
                                    } else {
                                        try {
                                            // Locks the proof for this login with Modyfikuj before
                                            // opening the edit form.
                                            newFKDowNag.trybEdycji = true;
                                            newFKDowNag.oper = this.upr.Login;
                                            newFKDowNag.dataCzas = DateTime.Now;
                                            newFKDowNag.Modyfikuj();
                                            frm.Zmien(newFKDowNag, this);

                                            // The edit form's results replace both flags, so a
                                            // settlement done there prevents a second one below.
                                            this.CzyZapisanoDowod = frm.CzyZapisanoDowod;
                                            this.CzyRozliczonoAutomatycznie = frm.CzyRozliczonoAutomatycznie;
                                        } catch (Exception exp) {
                                            OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, exp);
                                        }
                                    }
                                }
                            }
                    }
                    // Settles only when a save happened, no settlement was done yet and
                    // ZawszeAutomatycznieRozliczaj is on.
                    if (this.CzyZapisanoDowod && !this.CzyRozliczonoAutomatycznie && this.ZawszeAutomatycznieRozliczaj) {
                        this.AutomatycznieRozlicz(newFKDowNag.okresO.Value, newFKDowNag.rok.Value, newFKDowNag.mies.Value, newFKDowNag.dowodNr);
                    }
                    // Printing needs a settled proof; otherwise the user only gets a warning.
                    if (!this.CzyRozliczonoAutomatycznie && this.chkDrukujDokument.Checked) {
                        System.Windows.Forms.MessageBox.Show("Nie można wydurkować dokumentu, ponieważ dowód nie został rozliczony", "Dokument kompensaty", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    } else if (this.CzyRozliczonoAutomatycznie && this.chkDrukujDokument.Checked) {
                        // The print conditions dialog starts with the new proof's key; the report
                        // is shown only if that dialog returns OK.
                        using (FrmKompensataDokumentWarunki frm = new FrmKompensataDokumentWarunki(okreso)) {
                            frm.DaneWprowadzone = new KompensataDokumentWarunki();
                            frm.DaneWprowadzone.Dowod = new KluczDowodu(newFKDowNag.okresO.Value, newFKDowNag.rok.Value, newFKDowNag.mies.Value, newFKDowNag.dowodNr);
                            if (frm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                                RptKompensataDokument rpt = new RptKompensataDokument(upr, cntrl, okreso);
                                rpt.PokazWydruk(frm.DaneWprowadzone, this);
                            }
                        }
                    }
                    // Reached on every path that did not return early, including the zero-decree
                    // case; FormClosing runs next.
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
                
            } catch (Exception ex) {
                // Any exception while building or saving is shown and the form stays open.
                OknaDialogowe.ErrorSzablon("Błąd", ex);
            }
        }

        private void btnNotatka_Click(object sender, EventArgs e){
            this.WprowadzNotatke();
        }

        private void FrmGenerowanieDowoduKomp_KeyDown(object sender, KeyEventArgs e) {
            // F2, F3 and F6 call the same code as their buttons and mark the key as handled.
            switch (e.KeyCode) {
                case Keys.F2:
                    btnAutoNumer_Click(null, null);
                    e.Handled = true;
                    break;
                case Keys.F3:
                    btnWolneNumery_Click(null, null);
                    e.Handled = true;
                    break;
                case Keys.F6:
                    this.WprowadzNotatke();
                    e.Handled = true;
                    break;
            }
        }
    }
}
