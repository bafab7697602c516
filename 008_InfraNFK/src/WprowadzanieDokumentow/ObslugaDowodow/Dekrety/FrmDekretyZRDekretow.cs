/*
 * Lets the user add one or more ledger entries to a document being edited by picking open
 * settlement items, and returns the new entries to the caller. The constructor loads document
 * numbers into a local dataset. Dopisz then sets the target position and entry number and fills
 * defaults from period settings. It shows the form modally and returns the built entries, or null.
 * "Pokaż rozrachunki" copies the document's settlement rows into a working dataset, runs the
 * candidate query behind a progress dialog and loads the result into the picker control. OK
 * validates, renumbers existing entries to make room, writes one entry per parent account plus
 * settlement rows for each chosen document straight into the caller's dsObsDow, and updates the
 * caller's przenumerowania list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.WyborDokumentow;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Standardy.KatalogKth;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.Refleksja;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.GeneratorPK;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.Dekrety
{
    public partial class FrmDekretyZRDekretow : Form
    {
        #region pola

        private Uprawnienia upr;
        /// <summary>
        /// Controller used only to save or update stored entry texts from btnDopiszTresc_Click.
        /// </summary>
        private CntrlObslugaDowodow cntrl;
        private FKRejestry rejestr;
        private FKOkresySprawozdawcze okres;
        private DateTime dowodDtSp;
        private DateTime dowodDtOp;
        private DSFKObslugaDowodu dsObsDow;
        /// <summary>
        /// Chooses the insert mode in btnOK_Click: true shifts whole positions by one, false shifts
        /// entry numbers within the target position.
        /// </summary>
        private bool przenumerujPozycje;
        /// <summary>
        /// Shared with the caller and may be null (all adds and lookups use ?.); each item maps an
        /// entry's original position and number to its current ones.
        /// </summary>
        private List<PrzenumerowanieDekretu> przenumerowania;
        private bool walidujWyborDekretow;//używane przez komponent do walidacji co jest używane w tej formie

        /// <summary>
        /// Filled only in btnOK_Click; Dopisz returns it as an array when the dialog ends with OK.
        /// </summary>
        List<FKDekrety> wynik = new List<FKDekrety>();

        #region wartość pola NrPoz
        private int nrPoz;
        /// <summary>
        /// Setting the property rather than the field refreshes the "NrPoz/NrDek" label through
        /// UstawNrDekNrPoz.
        /// </summary>
        private int NrPoz
        {
            get { return nrPoz; }
            set
            {
                nrPoz = value;
                UstawNrDekNrPoz();
            }
        }
        #endregion

        #region wartość pola NrDek
        private int nrDek;
        /// <summary>
        /// Like NrPoz, the setter keeps lblNrDek in step with the value.
        /// </summary>
        private int NrDek
        {
            get { return nrDek; }
            set
            {
                nrDek = value;
                UstawNrDekNrPoz();
            }
        }
        #endregion

        /// <summary>
        /// Result of the last successful settlement query; btnOK_Click looks up source rows in it
        /// by Lp, and it is reset to null before each query and whenever the settlement side
        /// changes.
        /// </summary>
        private DSWyborDokumentowRD dsWybraneDokumentu;

        /// <summary>
        /// Their text parameters give the zero-padding widths for the position and entry numbers in
        /// lblNrDek.
        /// </summary>
        private FKParGlob p10;
        private FKParGlob p20;
        /// <summary>
        /// Period setting read by dtpDataDok__CustomValidation to decide between a warning and a
        /// block.
        /// </summary>
        private FKZarzadzanieDowGlob pK165;
        XOkresy okreso;
        #endregion

        #region konstruktory

        /// <summary>
        /// Builds the form for one document; all later edits go into the dsObsDow passed here, so
        /// the caller sees them.
        /// </summary>
        public FrmDekretyZRDekretow(Uprawnienia upr, FKRejestry rejestr, CntrlObslugaDowodow cntrl, FKOkresySprawozdawcze okres, DateTime dowodDtSp,
                                    DateTime dowodDtOp, DSFKObslugaDowodu dsObsDow, bool przenumerujPozycje, List<PrzenumerowanieDekretu> przenumerowania, XOkresy okreso)
        {
            // Committing pending changes first drops rows the caller marked deleted and resets row
            // states, so later RowState checks and Rows.Count loops see only live rows.
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();
            InitializeComponent();
            this.okreso = okreso;
            // Called after InitializeComponent so the form's controls already exist when it is
            // extended.
            XInfra.CntrlXOkresy.ExtendForm(this, okreso, false);
            this.upr = upr;
            this.rejestr = rejestr;
            this.cntrl = cntrl;
            this.okres = okres;
            this.dowodDtSp = dowodDtSp;
            this.dowodDtOp = dowodDtOp;
            this.dsObsDow = dsObsDow;
            this.przenumerowania = przenumerowania;
            this.przenumerujPozycje = przenumerujPozycje;
            // The analytic dictionary control gets the period number as its trailing key part;
            // UstawFormeSySlowKth later sets the leading part.
            pskSyAnal.CzlonPo = okreso.okresO.ToString();
            p10 = FKParGlob.DajObiekt(okres.okresO, "10NrPoz");
            p20 = FKParGlob.DajObiekt(okres.okresO, "20NrDek");
            pK165= FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "165KDOW(P)");
            FKZarzadzanieDowGlob tresc180okres = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "240KDOW(T)");
            // When this period setting is active, the entry text becomes a required field for
            // validation.
            if (tresc180okres != null && tresc180okres.aktywny != null && tresc180okres.aktywny.Value)
            {
                txtTresc.Wymagane = true;
            }
            // Each header of the document adds its (DokLp, DokNr) pair, so the number combo offers
            // every header's document number.
            for (int i = 0; i < dsObsDow.FKDokNag.Rows.Count; i++)
            {
                dsDekrety.DokNr.AddDokNrRow(dsObsDow.FKDokNag[i].DokLp, dsObsDow.FKDokNag[i].DokNr);
            }

            // Adds document numbers used by existing entries but missing from the headers;
            // FindByDokNr keeps each number once.
            for (int i = 0; i < dsObsDow.FKDekrety.Rows.Count; i++)
            {
                if (dsDekrety.DokNr.FindByDokNr(dsObsDow.FKDekrety[i].DekretDokNr) == null)
                {
                    // The row is created with DokLp 0 only to satisfy the add call, then gets the
                    // entry's DokLp or null.
                    DSDekrety.DokNrRow row = dsDekrety.DokNr.AddDokNrRow((short)0, dsObsDow.FKDekrety[i].DekretDokNr);
                    if (dsObsDow.FKDekrety[i].IsDokLpNull())
                    {
                        row.SetDokLpNull();
                    }
                    else
                    {
                        row.DokLp = dsObsDow.FKDekrety[i].DokLp;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Shows the form for inserting at position nrPoz and entry number nrDek. It returns the
        /// added entries, or null when the dialog does not end with OK; tresc and nrDok are used
        /// only when their period settings are active.
        /// </summary>
        public FKDekrety[] Dopisz(int nrPoz, int nrDek, string tresc, string nrDok, IWin32Window oknoRodzica)
        {
            // The group list is reloaded on every call, so groups added since construction appear.
            OdswiezSlowniki();
            NrPoz = nrPoz;
            this.NrDek = nrDek;
            // The position spinner allows one step either way but never below 1; nrPoz 1 gives
            // 1..2, nrPoz 5 gives 4..6. Setting Value also fires nudPozycja_ValueChanged.
            this.nudPozycja.Minimum = nrPoz - 1 < 1 ? 1 : nrPoz - 1;
            this.nudPozycja.Maximum = nrPoz + 1;
            this.nudPozycja.Value = nrPoz;
            // When the setting is active, the caller's document number becomes the default.
            FKZarzadzanieDowGlob nrDokObj = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "180WDOM(D)");
            if (nrDokObj != null && nrDokObj.aktywny != null && nrDokObj.aktywny.Value)
            {
                cmbDekretDokNr.Text = nrDok;
            }
            // A single known document number always wins over the caller's value.
            if (dsDekrety.DokNr.Rows.Count == 1)
                cmbDekretDokNr.Text = dsDekrety.DokNr[0].DokNr;
            // If still empty, the setting is active and the document has no entries yet, the first
            // header's proof number is used.
            if (string.IsNullOrEmpty(cmbDekretDokNr.Text))
            {

                FKZarzadzanieDowGlob defNrDok = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "105WDOM(D)");
                if (defNrDok != null && defNrDok.aktywny != null && defNrDok.aktywny.Value)
                {
                    if (dsObsDow.FKDekrety.Count == 0)
                        cmbDekretDokNr.Text = dsObsDow.FKDowNag[0].DowodNr;
                }
            }

            FKZarzadzanieDowGlob tresc181okres = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "181WDOM(D)");
            if (tresc181okres != null && tresc181okres.aktywny != null && tresc181okres.aktywny.Value)
            {
                if (dsObsDow.FKDekrety.Count > 0)
                {
                    // Copies the text of the entry just before the target (number nrDek - 1 at the
                    // same position), if there is one.
                    var dek = dsObsDow.FKDekrety.Where(d => d.NrDekretu == nrDek - 1 && d.NrPozycjiKs == nrPoz).FirstOrDefault();
                    if (dek != null)
                    {
                        txtTresc.Text = dek.DekretTresc;
                    }
                }
            }

            FKZarzadzanieDowGlob tresc100okres = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "100WDOM(D)");
            FKZarzadzanieDowGlob tresc101okres = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "101WDOM(D)");
            // The operation date takes precedence; the creation date is used only when its own
            // setting is on and the operation-date setting is off; otherwise the date stays unset.
            if (tresc100okres != null && tresc100okres.aktywny != null && tresc100okres.aktywny.Value)//jeśli data operacji
            {
                dtpDataDok.Value = dowodDtOp;
            }
            else if ((tresc100okres == null || tresc100okres.aktywny == null || !tresc100okres.aktywny.Value) && tresc101okres != null && tresc101okres.aktywny != null && tresc101okres.aktywny.Value)//jeśli data sporządzenia, a data operacji nie jest aktywna
            {
                dtpDataDok.Value = dowodDtSp;

            }

            FKZarzadzanieDowGlob tresc102okres = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "102WDOM(D)");
            if (tresc102okres != null && tresc102okres.aktywny != null && tresc102okres.aktywny.Value)
            {
                // Checked after the copy from the previous entry, so when both settings are on,
                // the caller's text wins.
                txtTresc.Text = tresc;
            }

            // The result depends only on DialogResult, which btnOK_Click sets to OK after filling
            // wynik; cancelling or closing the window leaves it otherwise, and null is returned.
            try
            {
                ShowDialog(oknoRodzica);
            }
            catch { }

            if (this.DialogResult == DialogResult.OK)
            {
                return wynik.ToArray();
            }
            else
            {
                return null;
            }
        }
        #region UstawNrDekNrPoz

        /// <summary>
        /// Pads both numbers to the configured widths; with widths 3 and 2, NrPoz 5 and NrDek 7
        /// give "005/07". A missing or non-numeric width parameter leaves the label empty.
        /// </summary>
        private void UstawNrDekNrPoz()
        {
            try
            {
                lblNrDek.Text = NrPoz.ToString().PadLeft(int.Parse(p10.tekstParam), '0') + "/" + NrDek.ToString().PadLeft(int.Parse(p20.tekstParam), '0');
            }
            catch { lblNrDek.Text = ""; }
        }

        #endregion

        #region WprowadzNotatke

        /// <summary>
        /// Opens a text editor prefilled with the current description; a null result (cancel) keeps
        /// the old text. Reached through F6 or the button.
        /// </summary>
        private void WprowadzNotatke()
        {
            FrmTextInputForm frm = new FrmTextInputForm("Opis do dekretu " + lblNrDek.Text, "Tekst opisu:", true, txtOpis.Text);
            string wynik = frm.ShowDialog(this);
            if (wynik != null)
            {
                txtOpis.Text = wynik;
            }
        }

        #endregion

        #region WyliczIloscDniZaplaty

        private void WyliczIloscDniZaplaty()
        {
            DateTime kod = dtpDataDok.Value.Date;
        }

        #endregion

        #region WlaczWylaczKontrolki

        /// <summary>
        /// Enables the search fields of the chosen mode; the number-based radio button starts
        /// disabled in the designer, so the analytic mode is the one normally active.
        /// </summary>
        private void WlaczWylaczKontrolki()
        {
            bool wgAnal = rbRozrachWgAnal.Checked;
            bool wgNrDok = rbRozrachWgNrDok.Checked;

            lblWgAnalSySlow.Enabled = wgAnal;
            cmbFKObEw.Enabled = wgAnal;
            cmbSyKth2.Enabled = wgAnal;
            lblWgAnalAnalityka.Enabled = wgAnal;

            lblWgNrNumerDok.Enabled = wgNrDok;
            txtNrDokumentuRozrach.Enabled = wgNrDok;
        }
        #endregion

        #region WyczyscRozrachunek

        /// <summary>
        /// Runs when the settlement side changes, because candidates queried for one side don't
        /// apply to the other.
        /// </summary>
        private void WyczyscRozrachunek()
        {
            this.dsWybraneDokumentu = null;
            ucWyborDokumentow1.UstawDane(null, null, null);
        }

        #endregion

        #region OdswiezSlowniki

        /// <summary>
        /// Loads every dictionary group of the period into the binding source behind cmbFKObEw,
        /// whose value member is Kod.
        /// </summary>
        private void OdswiezSlowniki()
        {
            KodOpis[] kody = FKObEw.DajWszystkoSkrot(okres.okresO);
            bdsFKObEw.DataSource = new ObjectBindingList<KodOpis>(kody);
        }
        #endregion

        #region DodajRDekretDoDataSeta

        /// <summary>
        /// Copies one settlement row of the edited document into the working dataset. The settled
        /// amounts (PLN and currency, WN and MA) are recomputed by FKRDekretyRozliczenia from the
        /// current numbers and the original ones. The original numbers stay -1 when no renumbering
        /// is recorded for the row.
        /// </summary>
        private void DodajRDekretDoDataSeta(DSFKObslugaDowodu.FKRDekretyRow rrow, DSDekrety dataSet)
        {
            int aktualnyNrDekretu = rrow.NrDekretu;
            int aktualnyNrPozycji = rrow.NrPozycjiKs;
            int pierwotnyNrDekretu = -1;//pierwotny nr 
            int pierwotnyNrPozycji = -1;
            // Finds the renumbering record whose current numbers match this row, so settlements
            // stored under the old numbers still count.
            var przenumerowanie = this.przenumerowania?.FirstOrDefault(p => p.aktualnyNrDekretu == aktualnyNrDekretu && p.aktualnyNrPozycji == aktualnyNrPozycji);

            if (przenumerowanie != null)
            {
                pierwotnyNrDekretu = przenumerowanie.pierwotnyNrDekretu;
                pierwotnyNrPozycji = przenumerowanie.pierwotnyNrPozycji;
            }

            // A null payment due date or payment date is added as today and then replaced below:
            // by the other date, or by null when both are missing.
            DSDekrety.FKRDekretyRow nowyRCzyste = dataSet.FKRDekrety.AddFKRDekretyRow(rrow.OkresO, rrow.Rok, rrow.Mies,
                rrow.DowodNr, rrow.NrPozycjiKs, rrow.NrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr, rrow.RodzOperRozr, rrow.StatusR, rrow.SaldoRozlWN,
                FKRDekretyRozliczenia.DajRozliczenieRDekretuPLNWN(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs,
                    rrow.NrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr),
                    rrow.SaldoRozlMA, FKRDekretyRozliczenia.DajRozliczenieRDekretuPLNMA(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs,
                    rrow.NrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr),

                    rrow.SaldoRozlWalWN, FKRDekretyRozliczenia.DajRozliczenieRDekretuWalWN(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs,
                    rrow.NrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr),

                    rrow.SaldoRozlWalMA, FKRDekretyRozliczenia.DajRozliczenieRDekretuWalMA(rrow.OkresO, rrow.Rok, rrow.Mies, rrow.DowodNr, rrow.NrPozycjiKs,
                    rrow.NrDekretu, pierwotnyNrPozycji, pierwotnyNrDekretu, rrow.ZStrony, rrow.NrPozycjiRozr),

                rrow.StatusWalR, rrow.SyWalRozl, rrow.KursRozl, rrow.KursJednPrzelRozl,
                    DateTime.Today, (short)0, "", rrow.TKursuNz,
                    rrow.SyRozrachTran, rrow.NrPary, rrow.NrParyArchiwum, rrow.RozlZatwierdzone, rrow.IsDekretTermZaplNull() ? DateTime.Today : rrow.DekretTermZapl, rrow.DekretIloscDniZapl,
                    rrow.IsDekretDtZaplatyNull() ? DateTime.Today : rrow.DekretDtZaplaty, rrow.RKursowa, rrow.WskNotyOds, rrow.NrNoty,
                    rrow.WskPrzelewu, rrow.NrPrzelewu, rrow.Archiwum, rrow.OstatnieKonto, DateTime.Today, rrow.OstatniOkresO, rrow.KontoDataDo,
                    rrow.OperZaloz, rrow.DataCzasZaloz, rrow.Oper, rrow.DataCzas);

            // The typed add call needs non-null values, so nullable source columns are set back to
            // null here.
            if (rrow.IsDataKursuRozlNull()) nowyRCzyste.SetDataKursuRozlNull();
            if (rrow.IsDekretTermZaplNull())
            {
                try
                {
                    nowyRCzyste.DekretTermZapl = rrow.DekretDtZaplaty;
                }
                catch
                {
                    nowyRCzyste.SetDekretTermZaplNull();
                }
            }
            // Exchange-rate table fields are copied only when present; a failed assignment leaves
            // the column null.
            if (!rrow.IsTKursuOkresONull())
            {
                try
                {
                    nowyRCzyste.TKursuOkresO = rrow.TKursuOkresO;
                }
                catch
                {
                    nowyRCzyste.SetTKursuOkresONull();
                }
            }
            else
            {
                nowyRCzyste.SetTKursuOkresONull();
            }
            if (!rrow.IsTKursuBankNull())
            {
                try
                {
                    nowyRCzyste.TKursuBank = rrow.TKursuBank;
                }
                catch
                {
                    nowyRCzyste.SetTKursuBankNull();
                }
            }
            else
            {
                nowyRCzyste.SetTKursuBankNull();
            }
            if (rrow.IsDekretDtZaplatyNull())
            {
                try
                {
                    nowyRCzyste.DekretDtZaplaty = rrow.DekretTermZapl;
                }
                catch
                {
                    nowyRCzyste.SetDekretDtZaplatyNull();
                }
            }
            if (rrow.IsArchiwumDataOdNull()) nowyRCzyste.SetArchiwumDataOdNull();
        }
        #endregion

        #region PokazRozrachunkiWgAnal

        /// <summary>
        /// Fills the picker with settlement candidates for the chosen group and analytic on the
        /// chosen side. Settlement rows already on the document are passed in, so the query can
        /// take this document's own changes into account.
        /// </summary>
        private void PokazRozrachunkiWgAnal()
        {
            int aktualnyNrDekretu = this.nrDek;
            int aktualnyNrPozycji = this.nrPoz;

            var primClone = this.przenumerowania?.FirstOrDefault(p => p.aktualnyNrDekretu == aktualnyNrDekretu && p.aktualnyNrPozycji == aktualnyNrPozycji);
            if (primClone != null)
            {
                var pierwotnyNrPozycji = primClone.pierwotnyNrPozycji;
                var pierwotnyNrDekretu = primClone.pierwotnyNrDekretu;
            }

            // Works on a copy so the form's own dsDekrety, which backs the number combo, is left
            // unchanged.
            DSDekrety dsDekretyRob = (DSDekrety)dsDekrety.Copy();

            foreach (DSFKObslugaDowodu.FKRDekretyRow inner in this.dsObsDow.FKRDekrety.Rows)
            {
                // Takes only live rows of this proof, matched against the first header's period,
                // year, month and number, and skips rows already in the copy; a row that fails to
                // copy is left out and the loop goes on.
                if (inner.RowState != DataRowState.Deleted && inner.OkresO == dsObsDow.FKDowNag[0].OkresO && inner.Rok == dsObsDow.FKDowNag[0].Rok &&
                                inner.Mies == dsObsDow.FKDowNag[0].Mies && inner.DowodNr == dsObsDow.FKDowNag[0].DowodNr &&
                                dsDekretyRob.FKRDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretuZStronyNrPozycjiRozr(
                                    inner.OkresO, inner.Rok, inner.Mies, inner.DowodNr, inner.NrPozycjiKs, inner.NrDekretu, inner.ZStrony,
                                    inner.NrPozycjiRozr) == null)
                {
                    try
                    {
                        DodajRDekretDoDataSeta(inner, dsDekretyRob);
                    }
                    catch (Exception e)
                    {
                        e.ToString();
                    }
                }
            }

            CntrlWyborDokumentow cWybor = new CntrlWyborDokumentow(okreso);
            string syDokRozrach;
            // A receivables settlement (MA side) asks for code "NA", a liabilities settlement for
            // "ZO".
            if (rbRozlNal.Checked) syDokRozrach = "NA";
            else syDokRozrach = "ZO";
            string sySlow = cmbFKObEw.SelectedValue as string; //ta kontrolka ma ustawiony source na tylko jedno polea jest w nim value

            string syAnal;

            // The analytic comes from whichever control UstawFormeSySlowKth made visible: the
            // contractor's symbol from the combo, or the raw text of the dictionary control.
            if (cmbSyKth2.Visible)
            {
                Kontrahent v = cmbSyKth2.Value as Kontrahent;
                syAnal = (v == null ? null : v.SyKth);

            }
            else
            {
                syAnal = pskSyAnal.Text;
            }

            // Cleared before the query, so a failed or aborted query leaves no stale result for
            // btnOK_Click.
            dsWybraneDokumentu = null;
            using (var go = new RaportPostepuDialog())
            {
                go.StylPaskaPostepu = ProgressBarStyle.Marquee;
                go.MoznaAnulowac = false;
                // Runs inside the progress dialog with a marquee bar and no cancel; the returned
                // dataset becomes go.Wynik.
                go.Logika = s =>
                {
                    DSWyborDokumentowRD kontoDoRozliczenia = new DSWyborDokumentowRD();
                    cWybor.DajDaneDokumenty(kontoDoRozliczenia, this.okres.okresO, "PLN", syDokRozrach, sySlow, syAnal, false,
                        true, dsDekretyRob, cmbDekretDokNr.Text, txtTresc.Text, dsObsDow.FKDowNag[0].DowodTresc, "", nrDek, nrPoz, "");
                    return kontoDoRozliczenia;
                };
                DialogResult r = go.ShowDialog(this);

                // OK shows the result's settlement rows in PLN; Abort reports the query's error;
                // any other result leaves the picker unchanged.
                if (r == DialogResult.OK)
                {
                    DSWyborDokumentowRD wynik = (DSWyborDokumentowRD)go.Wynik;
                    this.dsWybraneDokumentu = wynik;
                    ucWyborDokumentow1.UstawDane(wynik.FKRDekrety, "PLN", null);
                }
                else if (r == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon(this, go.Blad);
                }
            }
        }

        #endregion

        /// <summary>
        /// Uses the contractor combo when no group is chosen, when the group is unknown, or when
        /// its category is 'K', and filters the combo by that group. Any other group switches to
        /// the dictionary control with the group as its leading key part.
        /// </summary>
        private void UstawFormeSySlowKth()
        {
            string sySlow = cmbFKObEw.SelectedValue as string;

            bool pokazujemySyKth2 = true;
            if (!string.IsNullOrEmpty(sySlow))
            {
                XNagObEw obj =Infra.XInfra.XNagObEw.DajXNagObEw(sySlow);
                if (obj != null) pokazujemySyKth2=obj.kategoria == 'K';
            }

            cmbSyKth2.Visible = pokazujemySyKth2;
            pskSyAnal.Visible = !pokazujemySyKth2;
            if (pokazujemySyKth2)
            {
                cmbSyKth2._FiltrSySlow = sySlow;
            }
            else
            {
                pskSyAnal.CzlonPrzed = sySlow;
            }
        }

        /// <summary>
        /// Keeps the picker's target total equal to the typed amount. If rows are already chosen
        /// and the total changes (an empty field counts as null), the choice is cancelled with a
        /// toast warning. A zero or empty amount removes the target and hides the remaining amount.
        /// </summary>
        private void UstawFormeKwota()
        {
            if (ucWyborDokumentow1.DaneWprowadzoneWybraneWiersze.Any())
            {
                decimal? numericKwotaValue;
                if (!nudKwota.ValueIsDbNull)
                {
                    numericKwotaValue = (decimal)nudKwota.Value;
                }
                else
                {
                    numericKwotaValue = default(decimal?);
                }

                // With 100.00 typed and chosen rows totalling 100.00, nothing is reset; changing
                // the field to 80.00 cancels the choice and sets the new total to 80.00.
                if (ucWyborDokumentow1.KwotaCalkowita != numericKwotaValue)
                {
                    ucWyborDokumentow1.AnulujWybor();
                    Infra.Automaty.InfraToastNotifier.Ostrzezenie("Zmiana kwoty spowodowała wyczyszczenie zaznaczonych rozrachunków", "");
                }
            }
            if (nudKwota.ValueIsDbNull || (decimal)nudKwota.Value == 0)
            {
                ucWyborDokumentow1.PokazKwotePozostala = false;
                ucWyborDokumentow1.KwotaCalkowita = null;
                return;
            }
            ucWyborDokumentow1.PokazKwotePozostala = true;
            ucWyborDokumentow1.KwotaCalkowita = (decimal)nudKwota.Value;
        }

        /// <summary>
        /// Builds and adds to dsObsDow one settlement row for a new entry and one chosen document,
        /// numbered nrPozycjiRozr within the entry, and returns it.
        /// </summary>
        private DSFKObslugaDowodu.FKRDekretyRow DodajRDekretDoWyniku(DSFKObslugaDowodu.FKDekretyRow dekretyRow,
                                DSWyborDokumentowRD.WybraneDokumentyRow dokument, DSWyborDokumentowRD.FKRDekretyRow rDekretZrodlo, short nrPozycjiRozr)
        {

            DSFKObslugaDowodu.FKRDekretyRow nowyR = dsObsDow.FKRDekrety.NewFKRDekretyRow();
            string strona = rbRozlNal.Checked ? "MA" : "WN";
            // The account on the chosen side is the one btnOK_Click has just set on the entry; its
            // account-plan entry and that entry's period supply the last-account fields below.
            XTPKOpis tpkPrzeciw = XTPKOpis.DajOstatniOkresOZKontem(strona == "WN" ? dekretyRow.KontoWN : dekretyRow.KontoMA);
            XOkresy okresPrzeciw = XOkresy.DajXOkres(tpkPrzeciw.okresO);
            nowyR.OkresO = dekretyRow.OkresO;
            nowyR.Rok = dekretyRow.Rok;
            nowyR.Mies = dekretyRow.Mies;
            nowyR.DowodNr = dekretyRow.DowodNr;
            nowyR.NrPozycjiKs = dekretyRow.NrPozycjiKs;
            nowyR.NrDekretu = dekretyRow.NrDekretu;
            nowyR.NrDekretu = dekretyRow.NrDekretu;
            nowyR.ZStrony = strona;
            nowyR.NrPozycjiRozr = nrPozycjiRozr;
            nowyR.RodzOperRozr = "";
            nowyR.StatusR = "N";
            // Only the chosen side gets the document amount; on the MA side an amount of 250.00
            // gives SaldoRozlMA and SaldoRozlWalMA 250.00 and both WN balances 0. The currency
            // columns copy PLN because the rate is fixed at 1.
            nowyR.SaldoRozlWN = strona == "WN" ? dokument.Kwota : 0.0m;
            nowyR.SaldoRozlMA = strona == "MA" ? dokument.Kwota : 0.0m;
            nowyR.SaldoRozlWalWN = strona == "WN" ? dokument.Kwota : 0.0m;
            nowyR.SaldoRozlWalMA = strona == "MA" ? dokument.Kwota : 0.0m;
            nowyR.StatusWalR = "N";
            nowyR.SyWalRozl = "PLN";
            nowyR.KursRozl = 1;
            nowyR.KursJednPrzelRozl = 1;
            nowyR.SetDataKursuRozlNull();
            nowyR.SetTKursuOkresONull();
            nowyR.SetTKursuBankNull();
            nowyR.TKursuNz = "";
            nowyR.SyRozrachTran = "ZR";
            nowyR.NrPary = dokument.IsNrParyNull() ? "" : dokument.NrPary;
            nowyR.NrParyArchiwum = 0;
            nowyR.RozlZatwierdzone = false;
            // The due date stays null and the payment date takes the date entered on the form.
            nowyR.SetDekretTermZaplNull();
            nowyR.DekretIloscDniZapl = 0;
            nowyR.DekretDtZaplaty = dtpDataDok.Value;
            nowyR.RKursowa = "";
            nowyR.WskNotyOds = false;
            nowyR.NrNoty = "";
            nowyR.WskPrzelewu = false;
            nowyR.NrPrzelewu = "";
            nowyR.Archiwum = false;
            nowyR.OstatnieKonto = tpkPrzeciw.konto;
            nowyR.OstatniOkresO = (short)tpkPrzeciw.okresO;
            nowyR.KontoDataDo = okresPrzeciw.dataOd;
            nowyR.OperZaloz = upr.Login;
            nowyR.DataCzasZaloz = DateTime.Now;
            nowyR.Oper = upr.Login;
            nowyR.DataCzas = DateTime.Now;
            dsObsDow.FKRDekrety.AddFKRDekretyRow(nowyR);

            return nowyR;
        }

        /// <summary>
        /// Shows the short name of the analytic from whichever control is visible, or nothing when
        /// the combo has no contractor.
        /// </summary>
        private void PokazOpisWybranejAnalityki()
        {
            if (cmbSyKth2.Visible)
            {
                Kontrahent v = cmbSyKth2.Value as Kontrahent;
                txtNzAnal.Text = (v == null ? null : v.NazwaSkr);
            }
            else
            {
                txtNzAnal.Text = pskSyAnal._Nazwa;
            }
        }
        #region zdrzeenia

        #region FrmDekretyZRDekretow_Load

        /// <summary>
        /// Sets the initial state in order: enables the search fields, picks the analytic control
        /// for an empty group, loads contractor data, preselects the operator's default group when
        /// configured, and applies the amount.
        /// </summary>
        private void FrmDekretyZRDekretow_Load(object sender, EventArgs e)
        {
            WlaczWylaczKontrolki();
            UstawFormeSySlowKth();
            cmbSyKth2.PobierzDane();

            //zacznij od grupy kontrahenta
            FKDowUstawieniaOperator grupaKth = FKDowUstawieniaOperator.DajObiekt(okres.okresO, upr.Login);
            if (grupaKth != null && grupaKth.czyGrupaKth.Value)
            {
                cmbFKObEw.SelectedValue = grupaKth.grupaKth;
            }
            UstawFormeKwota();
        }

        #endregion

        private void nudPozycja_ValueChanged(object sender, EventArgs e)
        {
            // The spinner has no decimal places, so its value parses as a whole position number;
            // the setter refreshes the label.
            NrPoz = int.Parse(nudPozycja.Value.ToString());
        }

        private void FrmDekretyZRDekretow_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled stops F6 from reaching the focused control.
            if (e.KeyCode == Keys.F6)
            {
                WprowadzNotatke();
                e.Handled = true;
            }
        }

        private void txtTresc_OnSzukajClick(object sender, EventArgs args)
        {
            // Lets the user pick a stored entry text for the register; a cancelled pick leaves the
            // text unchanged.
            FKTresciDekrety tkDekretu = ObsDokFunkcje.FUNTresciDekretu(rejestr, this, okreso);
            if (tkDekretu != null)
            {
                txtTresc.Text = tkDekretu.tresc;
            }
        }

        private void txtTresc_OnTextChange(object sender, EventArgs args)
        {
            // "Dopisz" can only save a non-empty text.
            if (txtTresc.Text == "")
            {
                btnDopiszTresc.Enabled = false;
                return;
            }
            btnDopiszTresc.Enabled = true;
        }

        /// <summary>
        /// Saves the current text in the register's text group. An existing entry text is refused
        /// with a notice; an unknown text is created with the entry-text flag set; an existing text
        /// without the flag gets the flag and is updated. Save errors are shown to the user.
        /// </summary>
        private void btnDopiszTresc_Click(object sender, EventArgs e)
        {
            string symGr = ObsDokFunkcje.FUNTresciDowoduGrupaTresci(this.rejestr);
            var obTrsc = FKTresciDekrety.DajObiekt(symGr, txtTresc.Text);
            if (obTrsc != null && obTrsc.trescDekret.Value)
            {
                OknaDialogowe.AsteriskSzablon("Podana treść już istnieje", "Uwaga");
                return;
            }
            if (obTrsc == null)
            {
                obTrsc = new FKTresciDekrety(symGr, txtTresc.Text, "", false, true, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
                try
                {
                    cntrl.DopiszTresc(obTrsc);
                    MessageBox.Show("Treść zapisana");
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
            else
            {
                obTrsc.trescDekret = true;
                try
                {
                    cntrl.ZmienTresc(obTrsc);
                    MessageBox.Show("Treść zapisana");
                }
                catch (Exception ex)
                {
                    OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                }
            }
        }

        private void btnOpis_Click(object sender, EventArgs e)
        {
            WprowadzNotatke();
        }

        #region dtpDataDok_CustomValidation

        /// <summary>
        /// Only when the setting is active and a date is entered: a date earlier than the proof's
        /// creation date gives a non-critical warning for action "O" and a critical error for "B";
        /// any other action adds nothing.
        /// </summary>
        private void dtpDataDok__CustomValidation(object sender, Infra.Formy.CustomValidationEventArgs e)
        {
            if (pK165 != null && pK165.aktywny.Value && !(dtpDataDok.ValueIsDbNull))
            {
                if (dtpDataDok.Value.Date < dowodDtSp)
                {
                    if (pK165.akcja == "O")
                    {
                        e.CriticalError = false;
                        e.ErrorMessage = "Ostrzeżenie: Data opisująca dekret jest mniejsza niż data sporządzenia dowodu.";
                    }
                    else if (pK165.akcja == "B")
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Blokada: Data opisująca dekret jest mniejsza niż data sporządzenia dowodu.";
                    }
                }
            }
        }
        #endregion

        private void dtpDataDok_ValueChanged(object sender, EventArgs e)
        {
            WyliczIloscDniZaplaty();
        }

        private void rbRozl_CheckedChanged(object sender, EventArgs e)
        {
            // Both side radio buttons share this handler, so one switch clears the picker once per
            // button.
            WyczyscRozrachunek();
        }

        private void rbRozrach_CheckedChanged(object sender, EventArgs e)
        {
            WlaczWylaczKontrolki();
        }

        private void cmbFKObEw_TextChanged(object sender, EventArgs e)
        {
            UstawFormeSySlowKth();
        }

        private void pskSyAnal_OnSzukajClick(object sender, EventArgs args)
        {
            // Without a leading key part (no group chosen) there is nothing to search in.
            string czlonPrzed = this.pskSyAnal.CzlonPrzed;
            if (czlonPrzed == null)
            {
                return;
            }
            else
            {
                // Looks up an object for the group through the reflection controller and puts its
                // key into the field.
                IKlasaDziedzinowa wybrana = new CntrlRefleksja(upr, okreso).DajObiektSzukanie(czlonPrzed, this);
                if (wybrana != null)
                {
                    pskSyAnal.Text = wybrana.I_DajKlucz();
                }
            }
        }

        private void nudKwota_ValueChanged(object sender, EventArgs e)
        {
            UstawFormeKwota();
        }

        private void walRDekrety__WymaganeValidation(object sender, CustomValidationEventArgs e)
        {
            // Only OK turns this check on, so an empty picker never blocks "Pokaż rozrachunki". On
            // OK, no chosen rows or a chosen total of zero or less fails validation.
            if (walidujWyborDekretow)
            {

                if (!ucWyborDokumentow1.DaneWprowadzoneWybraneWiersze.Any() ||
                    ucWyborDokumentow1.SumaWybranychKwotDoRaportu <= 0)
                {
                    e.CriticalError = true;
                }
            }

        }

        private void cmbSyKth2_ValueChanged(object sender, EventArgs e)
        {
            PokazOpisWybranejAnalityki();
        }

        private void pskSyAnal_OnTextChange(object sender, EventArgs args)
        {
            PokazOpisWybranejAnalityki();
        }
        #endregion

        private void btnPokazRozrach_Click(object sender, EventArgs e)
        {
            // Validates the form without the picker check; only the analytic mode runs a query.
            this.walidujWyborDekretow = false;
            if (InfraFormExtender.Validate(this) && rbRozrachWgAnal.Checked)
            {
                PokazRozrachunkiWgAnal();
            }
        }

        /// <summary>
        /// Writes the chosen settlements into the document. It validates first and, if needed, asks
        /// about an amount mismatch. It then frees the target numbers by renumbering, drops
        /// settlement rows left at the target, and adds one entry per parent account with
        /// settlement rows for its documents. Finally it commits all three tables and closes with
        /// OK.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.walidujWyborDekretow = true;
            if (InfraFormExtender.Validate(this) == false)
            {
                return;
            }

            // Committing here drops deleted rows, so Rows.Count below equals the number of rows in
            // the sorted view indexed by the renumbering loops.
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();
            // The typed amount is only checked here; the entries always use the chosen documents'
            // amounts. With 100 typed and 95.50 chosen, the user is asked, and "No" stops without
            // changes.
            if (!nudKwota.ValueIsDbNull && (decimal)nudKwota.Value != ucWyborDokumentow1.SumaWybranychKwotDoRaportu)
            {
                if (OknaDialogowe.QuestionSzablon("Wprowadzona kwota nie odpowiada wartości pobranych z dokumentów.\r\n" +
                    "Zostanie zastosowana kwota z wybranych dokumentów: " + ucWyborDokumentow1.SumaWybranychKwotDoRaportu.ToString("N2") + ".\r\n" +
                    "Czy kontynuować?", "Uwaga", this) == DialogResult.No) return;
            }

            // Rows with amount 0 are dropped and the rest are grouped by parent account; three
            // documents, two on one account and one on another, give two entries.
            var rDekretyPremappedToWybraneWiersze = ucWyborDokumentow1.DaneWprowadzoneWybraneWiersze
                .Where(d => d.Kwota != 0)
                .GroupBy(d => d.KontoParent).Select(grupa => new
                {
                    Konto = grupa.Key,
                    Dokumenty = grupa.ToArray()
                }).ToArray();

            // Number of entries to insert, used as the shift when entry numbers are moved.
            int ileDekretowDokonska = rDekretyPremappedToWybraneWiersze.Count();
            int ileDekretowDodac = 0;
            #region numer dekretu gdy wstawka na liscie dekretów od lewej
            // Renumbering is needed only when an entry already holds the target position and
            // number.
            if (dsObsDow.FKDekrety.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(
                dsObsDow.FKDowNag[0].OkresO, dsObsDow.FKDowNag[0].Rok, dsObsDow.FKDowNag[0].Mies, dsObsDow.FKDowNag[0].DowodNr,
                (short)this.NrPoz, (short)this.NrDek) != null)
            {

                // Walking the sorted view from the end means a bumped row only moves toward the
                // end, past rows already handled, so rows not yet visited keep their indexes.
                BindingSource bds = new BindingSource(this.dsObsDow, "FKDekrety");
                bds.Sort = "NrPozycjiKs asc, NrDekretu asc";
                // Position mode: every entry at or after NrPoz moves one position down and keeps
                // its number, so entries at positions 3 and 4 with NrPoz 3 end up at 4 and 5.
                if (przenumerujPozycje)
                {
                    for (int i = dsObsDow.FKDekrety.Rows.Count - 1; i >= 0; i--)
                    {
                        if (((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs >= this.NrPoz)
                        {
                            // An existing renumbering record for the row's current numbers is
                            // updated in place, so its original numbers are kept; otherwise a new
                            // record stores them. The add is skipped when the list is null.
                            bool czyznaleziono = false;
                            if (this.przenumerowania != null)
                            {
                                for (int j = 0; j < this.przenumerowania.Count; j++)
                                {
                                    if (this.przenumerowania[j].aktualnyNrPozycji ==
                                        ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs &&
                                        this.przenumerowania[j].aktualnyNrDekretu ==
                                        ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu)
                                    {
                                        this.przenumerowania[j].aktualnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs + 1;
                                        czyznaleziono = true;
                                        break;
                                    }
                                }
                            }

                            if (!czyznaleziono)
                            {
                                PrzenumerowanieDekretu przenumerowanieDekretu = new PrzenumerowanieDekretu();
                                przenumerowanieDekretu.pierwotnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu;
                                przenumerowanieDekretu.pierwotnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs;
                                przenumerowanieDekretu.aktualnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs + 1;
                                przenumerowanieDekretu.aktualnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu;
                                przenumerowania?.Add(przenumerowanieDekretu);
                            }

                            // Moves the row's stored settlements from the old numbers to the new
                            // ones, under the current login, before the row itself changes.
                            FKRDekretyRozliczenia.PrzenumerujRDekretyRozliczeniaDekretuTempNowe(((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).OkresO,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).Rok,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).Mies,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).DowodNr,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu,
                                (int)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs + 1,
                                (int)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu, upr.Login);
                            ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs++;
                        }
                    }
                }
                else
                {
                    // Number mode: entries at the same position with number NrDek or higher move
                    // up by the insert count; with NrDek 2 and two groups, entries 2 and 3 become
                    // 4 and 5.
                    for (int i = dsObsDow.FKDekrety.Rows.Count - 1; i >= 0; i--)
                    {
                        if (((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu >= this.NrDek &&
                            ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs == this.NrPoz)
                        {
                            bool czyznaleziono = false;
                            if (this.przenumerowania != null)
                            {
                                for (int j = 0; j < this.przenumerowania.Count; j++)
                                {
                                    if (this.przenumerowania[j].aktualnyNrPozycji ==
                                        ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs &&
                                        this.przenumerowania[j].aktualnyNrDekretu ==
                                        ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu)
                                    {
                                        this.przenumerowania[j].aktualnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu + ileDekretowDokonska;
                                        czyznaleziono = true;
                                        break;
                                    }
                                }
                            }

                            if (!czyznaleziono)
                            {
                                PrzenumerowanieDekretu przenumerowanieDekretu = new PrzenumerowanieDekretu();
                                przenumerowanieDekretu.pierwotnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu;
                                przenumerowanieDekretu.pierwotnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs;
                                przenumerowanieDekretu.aktualnyNrPozycji = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs;
                                przenumerowanieDekretu.aktualnyNrDekretu = ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu + ileDekretowDokonska;
                                przenumerowania?.Add(przenumerowanieDekretu);
                            }

                            FKRDekretyRozliczenia.PrzenumerujRDekretyRozliczeniaDekretuTempNowe(((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).OkresO,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).Rok,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).Mies,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).DowodNr,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs,
                                ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu,
                                (int)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrPozycjiKs,
                                (int)((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu + ileDekretowDokonska, upr.Login);
                            ((DSFKObslugaDowodu.FKDekretyRow)((DataRowView)bds[i]).Row).NrDekretu += (short)ileDekretowDokonska;
                        }
                    }
                }
            }
            #endregion

            int okresOTmp = dsObsDow.FKDowNag[0].OkresO;
            // The account-plan definition, built with the period's special account characters, is
            // used below to append the analytic to each parent account.
            DefinicjaPlanuKont spk = new DefinicjaPlanuKont(okresOTmp, FKParGlob.DajZnakiSpecjalneKonta(okresOTmp));

            // Removes the settlement rows still at the target numbers, iterating backwards because
            // each removal shifts the later indexes. Rows.Remove detaches the row instead of
            // marking it deleted.
            for (int i = dsObsDow.FKRDekrety.Count - 1; i >= 0; i--)
            {
                if (dsObsDow.FKRDekrety[i].RowState != DataRowState.Deleted && dsObsDow.FKRDekrety[i].RowState != DataRowState.Detached)
                {
                    if (dsObsDow.FKRDekrety[i].NrDekretu == this.NrDek && dsObsDow.FKRDekrety[i].NrPozycjiKs == this.NrPoz)
                    {

                        dsObsDow.FKRDekrety.Rows.Remove(dsObsDow.FKRDekrety[i]);
                    }

                    dsObsDow.FKRDekrety.AcceptChanges();
                }

            }

            // Offset from NrDek; the groups get consecutive entry numbers NrDek, NrDek+1 and so
            // on.
            int ile = 0;
            foreach (var dekret in rDekretyPremappedToWybraneWiersze)
            {
                DSFKObslugaDowodu.FKDekretyRow nowyDekret = dsObsDow.FKDekrety.NewFKDekretyRow();
                //ustawienia pól w dekr
                nowyDekret.OkresO = (short)okresOTmp;
                nowyDekret.Rok = dsObsDow.FKDowNag[0].Rok;
                nowyDekret.Mies = dsObsDow.FKDowNag[0].Mies;
                nowyDekret.DowodNr = dsObsDow.FKDowNag[0].DowodNr;
                nowyDekret.NrPozycjiKs = (short)NrPoz;
                nowyDekret.NrDekretu = (short)(this.NrDek + ile);

                // A selected combo item gives its row through the binding source's current item;
                // typed text is matched by DokNr; with no match, or no number at all, DokLp is
                // null.
                if (!string.IsNullOrEmpty(cmbDekretDokNr.Text))
                {

                    DSDekrety.DokNrRow dow = null;
                    if (cmbDekretDokNr.SelectedIndex >= 0)
                    {
                        dow = (DSDekrety.DokNrRow)((DataRowView)bdsDokNr.Current).Row;
                    }
                    else
                    {
                        for (int i = 0; i < bdsDokNr.Count; i++)
                        {
                            DSDekrety.DokNrRow row = (DSDekrety.DokNrRow)((DataRowView)(bdsDokNr[i])).Row;
                            if (row.DokNr == cmbDekretDokNr.Text)
                            {
                                dow = row;
                                break;
                            }
                        }
                    }

                    if (dow != null && !dow.IsDokLpNull())
                    {
                        // All entries share the chosen document number, so each gets that
                        // document's ordinal.
                        nowyDekret.DokLp = dow.DokLp;
                    }
                    else
                    {
                        nowyDekret.SetDokLpNull();
                    }
                }
                else
                {
                    nowyDekret.SetDokLpNull();
                }
                nowyDekret.DekretLpDz = ileDekretowDodac;
                nowyDekret.DekretDokNr = cmbDekretDokNr.Text;
                nowyDekret.DekretDokDtWys = dtpDataDok.Value;
                nowyDekret.DekretTresc = txtTresc.Text;
                nowyDekret.DekretOpis = txtOpis.Text;

                nowyDekret.RKursowaWN = (char)0;
                nowyDekret.RKursowaMA = (char)0;
                nowyDekret.PodatekWN = (char)0;
                nowyDekret.PodatekMA = (char)0;
                nowyDekret.SetDataZobPodWNNull();
                nowyDekret.SetDataZobPodMANull();

                object sy = cmbFKObEw.SelectedValue;

                string syAnal;
                if (cmbSyKth2.Visible)
                {

                    Kontrahent v = cmbSyKth2.Value as Kontrahent;
                    syAnal = (v == null ? null : v.SyKth);

                }
                else
                {
                    syAnal = pskSyAnal.Text;
                }

                // All documents in the group share KontoParent, so the first one supplies it; the
                // analytic is appended to form the entry's account.
                string kpp = spk.DodajCzlonDoKonta(dekret.Dokumenty.First().KontoParent, syAnal);

                XTPKOpis tpk = XTPKOpis.DajObiekt(okresOTmp, kpp);
                decimal suma = dekret.Dokumenty.Sum(d => d.Kwota);
                // Receivables go on the MA side with the group's total, liabilities on the WN
                // side; the other side's account is null and its amount 0.
                if (rbRozlNal.Checked)
                {
                    nowyDekret.SetKontoWNNull();
                    nowyDekret.KontoMA = kpp;
                    nowyDekret.DekretKwotaWN = 0.0m;
                    nowyDekret.DekretKwotaMA = suma;
                }
                else
                {
                    nowyDekret.KontoWN = kpp;
                    nowyDekret.SetKontoMANull();
                    nowyDekret.DekretKwotaWN = suma;
                    nowyDekret.DekretKwotaMA = 0.0m;
                }
                nowyDekret.SetDekretySySchematuNull();
                nowyDekret.Oper = upr.Login;
                nowyDekret.OperZaloz = upr.Login;
                nowyDekret.DataCzas = ObsDokFunkcje.FUNDataSystemowa();
                nowyDekret.DataCzasZaloz = ObsDokFunkcje.FUNDataSystemowa();
                dsObsDow.FKDekrety.AddFKDekretyRow(nowyDekret);

                //blokada na wybieraniu dekretu do rozrachunku jeśli rejestr jest do BzBO
                if (tpk.rozrachunkowe && !dsObsDow.FKDowNag[0].BzBo)
                {
                    // Settlement positions restart at 1 for every entry; each document's source
                    // row is found by Lp in the last query result.
                    short nrPozycji = 1;
                    foreach (var dokument in dekret.Dokumenty)
                    {
                        DSWyborDokumentowRD.FKRDekretyRow rDekretZrodlo = dsWybraneDokumentu.FKRDekrety.First(r => r.Lp == dokument.Lp);

                        DSFKObslugaDowodu.FKRDekretyRow noweRozliczenie = DodajRDekretDoWyniku(nowyDekret, dokument, rDekretZrodlo, nrPozycji);
                        nrPozycji++;
                    }
                    dsObsDow.FKRDekrety.AcceptChanges();
                }
                // Each entry is converted after its settlement rows are added; the returned array
                // follows the order of the groups.
                wynik.Add(FKDekrety.DataRow2FKDekrety(nowyDekret));
                ile++;
            }

            // Final commit so the caller gets the document with clean row states.
            dsObsDow.FKDekrety.AcceptChanges();
            dsObsDow.FKDekretyWaluta.AcceptChanges();
            dsObsDow.FKRDekrety.AcceptChanges();

            // Setting DialogResult to OK is what makes Dopisz return wynik instead of null.
            DialogResult = DialogResult.OK;
            Close();
        }

    }
}
