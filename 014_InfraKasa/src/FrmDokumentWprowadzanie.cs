/*
 * Lets a cashier enter a new cash document, or edit an existing one, inside the current cash
 * report held by the controller, and then writes its header and operation rows in one database
 * transaction. On Shown the form fills the labels, document types, counterparty dictionaries and
 * texts into the shared dataset ds. It then either loads the edited document's rows, builds rows
 * from invoice positions, or starts empty. Grid and combo events keep row numbers, default symbols
 * and the running totals in step through WyswietlSumy. OK and Print both run SprawdzDane first and
 * then ZapiszDane, which replaces the old header when editing and recounts the report turnover.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.NFK;
using Infra.XInfra;
using Infra.Standardy.KatalogKth;
using Infra.Bezpieczenstwo;
using Infra.Bazy;
using XKP = Infra.XInfra.XKP;

namespace Infra.Kasa
{
    public partial class FrmDokumentWprowadzanie : Form
    {
        /// <summary>
        /// Permissions object: supplies the database access for saving and the login and
        /// description recorded as the cashier.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Controller holding the current register, the open report, invoice-module data and
        /// lookups that fill ds; it is also passed on to the print form.
        /// </summary>
        CntrlObslugaKas cntrl;
        /// <summary>
        /// Report balance read once at the end of Shown; it already includes the stored version of
        /// an edited document, which WyswietlSumy subtracts.
        /// </summary>
        decimal vSaldoKasy;
        /// <summary>
        /// Signed document total: the sum of grid amounts, made negative when the selected type's
        /// action is not "P".
        /// </summary>
        decimal vRazemDokument;
        bool edycja;
        /// <summary>
        /// Header being edited (null for a new document); after a successful save it is replaced by
        /// the newly written header so Drukuj prints that one.
        /// </summary>
        KASADokumentyNaglowki kasaDokumentNaglowek;
        /// <summary>
        /// Set by the document-type handler; when true each row must carry a classifier and only
        /// then is the classifier saved.
        /// </summary>
        bool vCzyKlasyfPozycji;
        /// <summary>
        /// True when the selected type's action is 'P'; AfterEdit uses it to pick the default
        /// settlement symbol.
        /// </summary>
        bool czyKP;
        Infra.XInfra.XOkresy okres;
        internal FrmDokumentWprowadzanie(Uprawnienia pUpr, CntrlObslugaKas pCntrl,
                bool pEdycja, KASADokumentyNaglowki pKASADokumentNaglowek, Infra.XInfra.XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            // Hooks the form to the given period before any data is loaded; the period's okresO
            // keys every lookup below.
            Infra.XInfra.CntrlXOkresy.ExtendForm(this, okres, false);
            upr = pUpr;
            cntrl = pCntrl;
            edycja = pEdycja;
            kasaDokumentNaglowek = pKASADokumentNaglowek;
            // Overrides the designer's row height of 17 so rows match the combo editors placed
            // over cells.
            dgMain.Rows.DefaultSize = 22;
        }
        private void FrmDokumentWprowadzanie_Shown(object sender, EventArgs e)
        {
            // Labels are filled from the controller's open report; the report's opening date must
            // be set, because .Value is read without a check.
            labelKasa.Text = "Kasa: " + cntrl.SyRejestru + " - " + FKRejestry.DajObiekt(okres.okresO, cntrl.SyRejestru).nzRejestru;
            labelRaport.Text = "Raport kasowy nr " + cntrl.kasaRaportyObroty.nrKolejnyRK.ToString();
            labelRaport.Text += "   od: " + cntrl.kasaRaportyObroty.dataOtwarcia.Value.ToString("dd.MM.yyyy");
            lblWaluta.Text = cntrl.kasaRaportyObroty.syWaluty;
            // Rate fields appear only for a currency that is set and is not PLN, and the rate is
            // fetched for the picker's current date; ZapiszDane later uses their visibility to
            // choose between this rate and 1.
            if (lblWaluta.Text != "PLN" && !string.IsNullOrEmpty(lblWaluta.Text))
            {
                lblDataKursu.Visible = true;
                dteDataKursuWaluty.Visible = true;
                lblKurs.Visible = true;
                numKursWaluty.Visible = true;
                UstalKursWalut();
            }
            if (cntrl.kasaRaportyObroty.dataZamkniecia.HasValue)
            {
                labelRaport.Text += "   do: " + cntrl.kasaRaportyObroty.dataZamkniecia.Value.ToString("dd.MM.yyyy");
            }
            // Loads the document types of this register into ds; with none defined the form cannot
            // pick a type, so it reports the error and closes.
            cntrl.DajSyRodzDok(ds);
            if (ds.KASARodzajeDok.Rows.Count == 0)
            {
                MessageBox.Show("Brak definicji rodzajów dokumentów kasowych!", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // In the invoice module the type is fixed by the controller and the user cannot change
            // it.
            if (cntrl.modulFaktura)
            {
                cbxRodzajDokumentu.SelectedValue = cntrl.fakturaSyRodzDokum;
                cbxRodzajDokumentu.Enabled = false;
            }
            DSSlowRodzDokum dsSlowRodzDokum = new DSSlowRodzDokum();
            KASASlowRodzajeDok.DajWszystko(dsSlowRodzDokum);
            // Builds the combo's display text from the dictionary: symbol "A1" with name "X" shows
            // "A1 - X", and a symbol missing from the dictionary shows just "A1".
            foreach (DSObslugaKas.KASARodzajeDokRow drx in ds.KASARodzajeDok)
            {
                DSSlowRodzDokum.KASASlowRodzajeDokRow kasaSlRodzDok = dsSlowRodzDokum.KASASlowRodzajeDok.FindBySyRodzDokumentu(drx.SyRodzDokumentu);
                if (kasaSlRodzDok != null)
                {
                    drx.CustNazwaRodzDokum = drx.SyRodzDokumentu + " - " + kasaSlRodzDok.NazwaDokumentu;
                }
                else
                {
                    drx.CustNazwaRodzDokum = drx.SyRodzDokumentu;
                }
            }
            // Selecting the first type fires SelectedIndexChanged, which sets czyKP, the
            // classifier mode and the text list; the edit and invoice branches below then set
            // their own type.
            cbxRodzajDokumentu.SelectedIndex = 0;
            FKRejestry kasaFKRejestry = FKRejestry.DajObiekt(okres.okresO, cntrl.SyRejestru);
            // The register's dictionary symbol decides whether a subregister must be chosen; when
            // it is set, the analytic list is loaded and its combo shown.
            cntrl.SySlowObEw = kasaFKRejestry.sySlow;
            if (kasaFKRejestry.sySlow != null)
            {
                cntrl.DajSySyAnalObEw(kasaFKRejestry.sySlow, ds);
                lblPodrejestr.Visible = true;
                cbxSlAnal.Visible = true;
            }
            // Loads the list of "from whom/to whom" dictionaries; selecting the first one fires
            // its handler, which unlocks or locks the counterparty combo and the settlement
            // columns.
            cntrl.DajXNagObEw(ds);
            if (ds.XNagObEw.Rows.Count > 0)
            {
                cbxXNagObEw.SelectedIndex = 0;
            }
            cntrl.DajTresci(ds);
            // Clears the grid selection so no data row starts selected.
            dgMain.Row = -1;
            dtpDataDokumentu.Value = DateTime.Today;
            // Earlier dates cannot be picked; SprawdzDane checks the same bound again.
            dtpDataDokumentu.MinDate = cntrl.kasaRaportyObroty.dataOtwarcia.Value;
            // Edit mode copies every stored header field back into the controls, then reloads the
            // document's rows into the grid.
            if (edycja)
            {
                cbxRodzajDokumentu.SelectedValue = kasaDokumentNaglowek.syRodzDokumentu;
                tbxNrDok.Text = kasaDokumentNaglowek.nrDokumentu.ToString();
                if (cbxSlAnal.Visible)
                {
                    cbxSlAnal.SelectedValue = kasaDokumentNaglowek.syAnalObEw;
                }
                if (kasaDokumentNaglowek.sySlowKthOsoby != null)
                {
                    cbxXNagObEw.SelectedValue = kasaDokumentNaglowek.sySlowKthOsoby;
                }
                if (kasaDokumentNaglowek.syKth != null)
                {
                    // A counterparty from a contractor dictionary is stored as syKth; a person
                    // from the other dictionary is stored only as a number, which is turned into
                    // text for the combo.
                    cmbSyKth2.WybierzKth(kasaDokumentNaglowek.sySlowKthOsoby, kasaDokumentNaglowek.syKth);
                }
                else if (kasaDokumentNaglowek.nrEwidOsoby.HasValue)
                {
                    cmbSyKth2.WybierzKth(kasaDokumentNaglowek.sySlowKthOsoby, kasaDokumentNaglowek.nrEwidOsoby.ToString());
                }
                tbxNazwa.Text = kasaDokumentNaglowek.nazwaKthOsoby;
                tbxAdres.Text = kasaDokumentNaglowek.adresKthOsoby;
                tbxNazwiskoWplacajacego.Text = kasaDokumentNaglowek.nazwiskoImieKlienta;
                tbxNrDowTozsam.Text = kasaDokumentNaglowek.nrDokIdKlienta;
                tbxWydanyPrzez.Text = kasaDokumentNaglowek.organWydajacyDokId;
                // An older header without a rate date falls back to its operation date; kursWaluty
                // must have a value here.
                dteDataKursuWaluty.Value = 
                    kasaDokumentNaglowek.dataKursuWaluty.HasValue ? kasaDokumentNaglowek.dataKursuWaluty.Value : kasaDokumentNaglowek.dataOperacji.Value;
                numKursWaluty.Value = kasaDokumentNaglowek.kursWaluty.Value;
                dtpDataDokumentu.Value = kasaDokumentNaglowek.dataOperacji.Value;
                // Clearing first keeps rows from an earlier load out of the grid before the stored
                // rows are added.
                ds.Pozycje.Clear();
                cntrl.DajPozycjeDoGrida(kasaDokumentNaglowek.lpPozycjiRaportu.Value, ds);
            }
            else if (cntrl.modulFaktura)
            {
                cbxRodzajDokumentu.SelectedValue = cntrl.fakturaSyRodzDokum;
                cbxRodzajDokumentu.Enabled = false;
                cbxXNagObEw.Enabled = false;
                cmbSyKth2.Enabled = false;
                for (int ix = 0; ix < cntrl.fakturaPozycje.Rows.Count; ix++)
                {
                    DSObslugaKas.PozycjeRow pkr = ds.Pozycje.NewPozycjeRow();
                    // Each row's amount is the gross value, net plus VAT: 100.00 net and 23.00 VAT
                    // give 123.00.
                    pkr.KwotaWn = decimal.Parse(cntrl.fakturaPozycje.Rows[ix]["NettoWartosc"].ToString()) + decimal.Parse(cntrl.fakturaPozycje.Rows[ix]["VatWartosc"].ToString());
                    // Operation numbers start at 1, matching Przenumeruj.
                    pkr.LpOperacji = (short)(ix + 1);
                    pkr.NrDokumentuKth = cntrl.fakturaPozycje.Rows[ix]["RejestrFaktur"].ToString() + " " + cntrl.fakturaPozycje.Rows[ix]["NrFaktury"].ToString();
                    pkr.SyDokRozrach = "NA";
                    // The two name parts are joined, padded to 60 so Substring cannot run past the
                    // end, cut to 40 characters and trimmed: "Abc" and "" give "Abc", and a
                    // 50-character name keeps its first 40.
                    pkr.TrescOperacji = (cntrl.fakturaPozycje.Rows[ix]["NazwaPozycji1"].ToString() + " " + cntrl.fakturaPozycje.Rows[ix]["NazwaPozycji2"].ToString()).PadRight(60).Substring(0, 40).Trim();
                    ds.Pozycje.AddPozycjeRow(pkr);
                }
                btnPobierz.Visible = false;
                dgMain.Enabled = false;
            }
            // Balance of the report before this form's changes; WyswietlSumy adds the document
            // total to it.
            vSaldoKasy = cntrl.DajRazemRaport();
            WyswietlSumy();
        }
        /// <summary>
        /// Recomputes the document total from the grid and shows it together with the projected
        /// cash balance; it runs after edits, deletions, imports and during validation.
        /// </summary>
        private void WyswietlSumy()
        {
            vRazemDokument = 0;
            try
            {
                // Row 1 is a fixed row; its value fails the decimal cast and the inner catch skips
                // it, as it does any empty or non-numeric cell.
                for (int i = 1; i < dgMain.Rows.Count; i++)
                {
                    try
                    {
                        if (dgMain[i, "KwotaWn"] != null)
                        {
                            vRazemDokument += (decimal)dgMain[i, "KwotaWn"];
                        }
                    }
                    catch
                    {
                    }
                }
                // Expenses reduce the balance: rows of 100 and 50 give +150 for an action "P" type
                // and -150 for any other; if the type lookup throws, the outer catch leaves the
                // unsigned sum.
                if (ds.KASARodzajeDok.FindByOkresOSyRejestruSyRodzDokumentu((short)okres.okresO, cntrl.SyRejestru, cbxRodzajDokumentu.SelectedValue.ToString()).Dzialanie != "P")
                {
                    vRazemDokument *= -1;
                }
            }
            catch { }
            // When editing, the stored header is reread so its old amount can be taken out of the
            // balance, which already counts it.
            KASADokumentyNaglowki kdk = null;
            if (kasaDokumentNaglowek != null)
            {
                kdk = KASADokumentyNaglowki.DajObiekt(okres.okresO, kasaDokumentNaglowek.syRejestru, kasaDokumentNaglowek.nrKolejnyRK.Value, kasaDokumentNaglowek.lpPozycjiRaportu.Value);

            }
            decimal start = 0;
            if (kdk != null)
            {
                // Worked example: balance 1000 including a stored receipt of 200 (Wn 200, Ma 0),
                // new total 250, shows 1000 + 250 - 200 = 1050.
                start = kdk.kwotaWn.Value - kdk.kwotaMa.Value;
            }
            // Formatted with "n2" in the current culture; SprawdzDane and the error handler parse
            // this text back to test for a negative balance.
            tbxStanKasy.Text = (vSaldoKasy + vRazemDokument - start).ToString("n2");
            tbxStanKasy.Refresh();
            tbxRazemDokument.Text = vRazemDokument.ToString("n2");
            tbxRazemDokument.Refresh();
        }
        private void dteDataKursuWaluty_ValueChanged(object sender, EventArgs e)
        {
            UstalKursWalut();
        }
        /// <summary>
        /// Asks for the mean rate of the report's currency on the picked date from the database or
        /// from the internet; a missing rate shows 0, and any exception leaves the current value
        /// unchanged.
        /// </summary>
        private void UstalKursWalut()
        {
            try
            {
                XTabKursowWalut kurs = new CntrlXTabKursowWalut(upr, okres).DajKursZBazyLubInternetu(okres.okresO, cntrl.kasaRaportyObroty.syWaluty, "NBP", dteDataKursuWaluty.Value.Date);
                numKursWaluty.Value = kurs.kursSredni.GetValueOrDefault();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Switching the counterparty dictionary drops the old name, address and loaded settlement
        /// symbols before the new choice is applied.
        /// </summary>
        private void cbxXNagObEw_SelectedValueChanged(object sender, EventArgs e)
        {
            tbxNazwa.Text = "";
            tbxAdres.Text = "";
            ds.FKRozrachTran.Clear();
            // An empty selection means a free-text counterparty: name and address become editable,
            // while the counterparty combo, settlement columns and invoice import are locked.
            if (cbxXNagObEw.SelectedValue.ToString() == "")
            {
                dgMain.Cols["SyDokRozrach"].AllowEditing = false;
                dgMain.Cols["NrDokumentuKth"].AllowEditing = false;
                btnPobierz.Enabled = false;
                tbxNazwa.Enabled = true;
                tbxAdres.Enabled = true;
                cmbSyKth2.Enabled = false;
                return;
            }
            else
            {
                cmbSyKth2.Enabled = true;
            }
            tbxNazwa.Enabled = false;
            tbxAdres.Enabled = false;
            DSObslugaKas.XNagObEwRow xNagObEwRow = (DSObslugaKas.XNagObEwRow)((DataRowView)bdsNagObEw.Current).Row;
            // Settlement symbols are loaded for the chosen dictionary; they feed cbxSyDok through
            // bdsRozrachTran.
            cntrl.DajFkRozrachTran(ds);
            // Only a contractor dictionary allows settlement document symbols, numbers and invoice
            // import; a person dictionary locks them.
            if (xNagObEwRow.Tabela.ToUpper() == "XSLKTH")
            {
                dgMain.Cols["SyDokRozrach"].AllowEditing = true;
                dgMain.Cols["NrDokumentuKth"].AllowEditing = true;
                btnPobierz.Enabled = true;
            }
            if (xNagObEwRow.Tabela.ToUpper() == "XKOP")
            {
                dgMain.Cols["SyDokRozrach"].AllowEditing = false;
                dgMain.Cols["NrDokumentuKth"].AllowEditing = false;
                btnPobierz.Enabled = false;
            }
            GetDataXSlKthKontrolka();
        }
        /// <summary>
        /// Fills the counterparty combo from the current dictionary: contractors for "XSLKTH",
        /// persons for "XKOP", and an empty list otherwise or when loading contractors throws. Here
        /// Tabela is compared exactly, without ToUpper.
        /// </summary>
        private void GetDataXSlKthKontrolka()
        {
            Kontrahent[] kontrahenci = new Kontrahent[] { };
            if (this.bdsNagObEw.Current != null)
            {
                var x = (DSObslugaKas.XNagObEwRow)((System.Data.DataRowView)this.bdsNagObEw.Current).Row;
                if (x.Tabela == "XSLKTH")
                {
                    try
                    {
                        kontrahenci = XSlKth.DajWszystkoJakoKontrahent(x.SySlow);
                    }
                    catch
                    {
                    }
                }
                else if (x.Tabela == "XKOP")
                {
                    kontrahenci = XKP.XKOP.DajWszystkoJakoKontrahent(x.SySlow, false);
                }
            }
            this.cmbSyKth2.UstawDane(kontrahenci);
        }
        /// <summary>
        /// Returns the typed dataset row behind a grid row, or null for rows with no bound data
        /// such as the fixed header rows.
        /// </summary>
        private DSObslugaKas.PozycjeRow DajDaneZGrida(int indexWiersza)
        {
            DSObslugaKas.PozycjeRow pozRow = null;
            var ds = dgMain.Rows[indexWiersza].DataSource;
            if (ds != null)
            {
                pozRow = (DSObslugaKas.PozycjeRow)((DataRowView)ds).Row;
            }
            return pozRow;
        }
        /// <summary>
        /// Before a cell is edited, swaps in a list editor for the text, classifier and
        /// settlement-symbol columns and preloads it with the cell's current value.
        /// </summary>
        private void dgMain_StartEdit(object sender, RowColEventArgs e)
        {
            // Rows 0 and 1 are fixed, so only rows from 2 on are data rows.
            if (e.Row > 1)
            {
                if (dgMain.Cols[e.Col].Name == "TrescOperacji")
                {
                    dgMain.Editor = cbxTresc;
                    if (dgMain[e.Row, "TrescOperacji"] != null)
                    {
                        // A text typed by hand is not in the text list; adding it under group ""
                        // lets the combo show it as the current value.
                        if (ds.FKTresciDekrety.FindByGrupaTresciTresc("", dgMain[e.Row, "TrescOperacji"].ToString()) == null)
                        {
                            ds.FKTresciDekrety.AddFKTresciDekretyRow("", dgMain[e.Row, "TrescOperacji"].ToString(), "",
                                    false, false, "", DateTime.Today, "", DateTime.Today);

                        }
                        cbxTresc.Text = dgMain[e.Row, "TrescOperacji"].ToString();
                    }
                }
                else if (dgMain.Cols[e.Col].Name == "SyKlasyfPoz")
                {
                    dgMain.Editor = cbxSyKlasyfPoz;
                    if (dgMain[e.Row, "SyKlasyfPoz"] != null)
                    {
                        cbxSyKlasyfPoz.Text = dgMain[e.Row, "SyKlasyfPoz"].ToString();
                    }
                    else
                    {
                        cbxSyKlasyfPoz.Text = "";
                    }
                }
                else if (this.cmbSyKth2.Enabled && dgMain.Cols[e.Col].Name == "SyDokRozrach")
                {
                    dgMain.Editor = cbxSyDok;
                    if (dgMain[e.Row, "SyDokRozrach"] != null)
                    {
                        cbxSyDok.Text = dgMain[e.Row, "SyDokRozrach"].ToString();
                    }
                    else
                    {
                        cbxSyDok.Text = "";
                    }
                }
            }
            if (dgMain.Cols[e.Col].Name == "NrDokumentuKth" || dgMain.Cols[e.Col].Name == "SyDokRozrach")
            {
                if (dgMain.Cols[e.Col] == null)
                {
                    dgMain[e.Row, e.Col] = "";
                }
            }
            // A zero amount from AfterAddRow is blanked so the user types into an empty cell
            // instead of after a 0.
            if (dgMain.Cols[e.Col].Name == "KwotaWn")
            {
                if (dgMain[e.Row, "KwotaWn"].ToString() == "0")
                {
                    dgMain[e.Row, e.Col] = "";
                }
            }
        }
        /// <summary>
        /// After a cell edit, fills a blank settlement symbol with "NA" for 'P' types or "ZO" for
        /// others, then refreshes the totals.
        /// </summary>
        private void dgMain_AfterEdit(object sender, RowColEventArgs e)
        {
            var pozycja = DajDaneZGrida(e.Row);
            if (string.IsNullOrWhiteSpace(pozycja.SyDokRozrach))
            {
                if (czyKP)
                {
                    pozycja.SyDokRozrach = "NA";
                }
                else
                {
                    pozycja.SyDokRozrach = "ZO";
                }
            }
            // Choosing a classifier copies its name into the operation text when the name is set
            // and not blank, replacing the text typed earlier.
            if (dgMain.Cols[e.Col].Name == "SyKlasyfPoz")
            {
                DSObslugaKas.KASAPozycjeSchematyRow row = (DSObslugaKas.KASAPozycjeSchematyRow)((DataRowView)bdsSyKlasyfPoz.Current).Row;
                if (!row.IsNazwaSyKlasyfNull() && !string.IsNullOrWhiteSpace(row.NazwaSyKlasyf))
                {
                    pozycja.TrescOperacji = row.NazwaSyKlasyf;
                }
            }
            WyswietlSumy();
        }
        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Marks grid cells with errors: an empty operation text, a missing or non-positive amount,
        /// or an amount that would take the cash balance below zero.
        /// </summary>
        private void dgMain_GetCellErrorInfo(object sender, GetErrorInfoEventArgs e)
        {
            // Only numbered data rows are checked, so a freshly added row without an operation
            // number shows no errors.
            if (e.Row > 1 && dgMain[e.Row, "LpOperacji"] != null && dgMain[e.Row, "LpOperacji"].ToString().Length > 0)
            {
                #region

                if (dgMain.Cols[e.Col].Name == "TrescOperacji")
                {
                    if (dgMain[e.Row, e.Col] == null || dgMain[e.Row, e.Col].ToString().Length == 0)
                    {
                        e.ErrorText = "Brak tytułu operacji";
                    }
                    return;
                }
                if (dgMain.Cols[e.Col].Name == "KwotaWn")
                {
                    try
                    {
                        if ((decimal)dgMain[e.Row, e.Col] <= 0)
                        {
                            e.ErrorText = "Błędna kwota";
                        }
                        else
                        {
                            // The balance test recomputes totals first so it reflects the amount
                            // just entered.
                            WyswietlSumy();
                            if (decimal.Parse(tbxStanKasy.Text) < 0)
                            {
                                e.ErrorText = "Saldo kasy jest ujemne. Zapisanie niemożliwe.";
                            }
                        }
                    }
                    catch
                    {
                        e.ErrorText = "Brak kwoty";
                    }
                    return;
                }

                #endregion
            }
        }
        /// <summary>
        /// Deletes the selected data row after confirmation and renumbers the remaining operations.
        /// </summary>
        private void btnUsun_Click(object sender, EventArgs e)
        {
            #region

            // Rows below 2 are the fixed header rows, so this also covers the case where nothing
            // is selected.
            if (dgMain.Row < 2)
            {
                MessageBox.Show("Nie zaznaczono żadnej pozycji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (MessageBox.Show("Usunąć zaznaczony wiersz?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                dgMain.Rows.Remove(dgMain.Row);
                Przenumeruj();
            }

            #endregion
        }
        /// <summary>
        /// After the grid deletes a row itself, renumbers the operations and refreshes the totals.
        /// </summary>
        private void dgMain_AfterDeleteRow(object sender, RowColEventArgs e)
        {
            #region

            Przenumeruj();
            WyswietlSumy();

            #endregion
        }
        /// <summary>
        /// Numbers the dataset rows 1, 2, 3 in table order; a row that throws on access is skipped
        /// without using a number, so three rows with the middle one removed become 1 and 2.
        /// </summary>
        private void Przenumeruj()
        {
            #region

            short lp = 1;
            for (int i = 0; i < ds.Pozycje.Rows.Count; i++)
            {
                try
                {
                    ds.Pozycje[i].LpOperacji = lp;
                    lp++;
                }
                catch
                {
                }
            }

            #endregion
        }
        /// <summary>
        /// Confirmation for deletes started from the grid; answering No cancels the delete.
        /// </summary>
        private void dgMain_BeforeDeleteRow(object sender, RowColEventArgs e)
        {
            #region

            if (MessageBox.Show("Usunąć zaznaczaczony wiersz?", "Zdecyduj", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                e.Cancel = true;
            }

            #endregion
        }
        /// <summary>
        /// Validation comes first; the form closes only when the save succeeds, so on a failed save
        /// the user can correct and retry.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            #region

            if (!SprawdzDane())
            {
                return;
            }
            if (ZapiszDane())
            {
                Close();
            }

            #endregion
        }
        /// <summary>
        /// Prints only a document that was saved, and closes the form whenever validation passed,
        /// whether or not the save succeeded.
        /// </summary>
        private void btnDrukuj_Click(object sender, System.EventArgs e)
        {
            #region

            if (!SprawdzDane())
            {
                return;
            }
            if (ZapiszDane())
            {
                Drukuj();
            }
            Close();

            #endregion
        }
        /// <summary>
        /// Prints the header saved last: ZapiszDane stored it in kasaDokumentNaglowek, so its
        /// report position is known here.
        /// </summary>
        private void Drukuj()
        {
            #region

            var f = new FrmWydrukKPKW(upr, cntrl, kasaDokumentNaglowek.lpPozycjiRaportu.Value, okres);
            f.Drukuj(this);

            #endregion
        }
        /// <summary>
        /// Writes the document. Numbers and counters are worked out first, then within one
        /// transaction the old header is deleted when editing and the header and rows are inserted.
        /// Header totals are then filled in and the report turnover is recounted; returns false
        /// after a rollback.
        /// </summary>
        private bool ZapiszDane()
        {
            #region

            // Rate used when the currency fields are hidden, so the amount in PLN equals the
            // document amount.
            int dlaKursu = 1; 
            DSObslugaKas.XNagObEwRow xNagObEwRow = (DSObslugaKas.XNagObEwRow)((DataRowView)bdsNagObEw.Current).Row;
            // Register parameters holding the last receipt and expense numbers shared by types
            // without their own numbering.
            KASAParametry kp = KASAParametry.DajObiekt(okres.okresO, cntrl.SyRejestru);
            KASADokumentyNaglowki naglKasa = KASADokumentyNaglowki.DajObiekt(okres.okresO, cntrl.SyRejestru, cntrl.kasaRaportyObroty.nrKolejnyRK.Value, cntrl.lpPozycjiRaportu);
            KASARodzajeDok row = KASARodzajeDok.DajObiekt(okres.okresO, cbxRodzajDokumentu.SelectedValue.ToString());

            // A new document goes one position after the last one in the current report; an edit
            // reuses its stored position instead.
            int lpPozycji = KASADokumentyNaglowki.DajOstatniLpPozycji(okres.okresO, cntrl.SyRejestru, cntrl.kasaRaportyObroty.nrKolejnyRK.Value) + 1;
            int numerDokumentu = 0;
            // Picking a different subregister than the report's updates the report turnover record
            // through the controller before saving.
            if (cbxSlAnal.Visible && cntrl.kasaRaportyObroty.syAnalObEw != cbxSlAnal.SelectedValue.ToString())
            {
                cntrl.ZmienDopiszKasaRaportyObroty(cbxSlAnal.SelectedValue.ToString());
            }
            if (!edycja)
            {
                // A type with its own numbering continues from its last number, seeded by the
                // type's stored last number, and adds 1.
                if (row.numeracjaWlasna.Value)
                {
                    numerDokumentu = Infra.Kasa.KASADokumentyNaglowki.DajOstatniNrDokumentu(okres.okresO, cntrl.SyRejestru, cbxRodzajDokumentu.SelectedValue.ToString(), row.nrOstatniDokumentu.Value) + 1;
                }
                else
                {
                    // Shared numbering keeps one counter for 'P' types and one for the rest: with
                    // nrOstatniKP 41 and the query returning 41, a receipt gets 42 and 42 is
                    // written back to the parameters.
                    int doZliczenia = 0;
                    if (row.dzialanie.Value == 'P')
                    {
                        doZliczenia = kp.nrOstatniKP.Value;
                    }
                    else
                    {
                        doZliczenia = kp.nrOstatniKW.Value;
                    }
                    numerDokumentu = Infra.Kasa.KASADokumentyNaglowki.DajOstatniNrDokumentuWspolnaNumeracja(okres.okresO, cntrl.SyRejestru, row.dzialanie.Value, doZliczenia) + 1;
                    if (row.dzialanie.Value == 'P')
                    {
                        kp.nrOstatniKP = numerDokumentu;
                    }
                    else
                    {
                        kp.nrOstatniKW = numerDokumentu;
                    }

                }
            }
            // Pointing every record class at one connection puts all the writes below into the
            // same transaction.
            DostepBd baza = upr.DajDostepBd();
            KASARaportyObroty.SetBaza(baza);
            KASAParametry.SetBaza(baza);
            KASADokumentyNaglowki.SetBaza(baza);
            KASADokumentyPozycje.SetBaza(baza);
            baza.OtworzPolaczenie();
            baza.OtworzTransakcje();
            try
            {
                // Parameters and type are written even when editing, where their numbers were not
                // changed.
                kp.Modyfikuj();
                row.Modyfikuj();
                // Editing deletes the old header and inserts it again with the same position and
                // number, so the rest of the save is shared with new documents.
                if (edycja)
                {
                    lpPozycji = kasaDokumentNaglowek.lpPozycjiRaportu.Value;
                    numerDokumentu = kasaDokumentNaglowek.nrDokumentu.Value;
                    kasaDokumentNaglowek.Usun();
                }
                naglKasa = new KASADokumentyNaglowki();
                naglKasa = new KASADokumentyNaglowki();
                naglKasa.okresO = okres.okresO;
                naglKasa.syRejestru = cntrl.SyRejestru;
                naglKasa.nrKolejnyRK = cntrl.kasaRaportyObroty.nrKolejnyRK.Value;
                naglKasa.lpPozycjiRaportu = lpPozycji;
                naglKasa.sySlowObEw = cntrl.kasaRaportyObroty.sySlowObEw;
                naglKasa.syAnalObEw = cbxSlAnal.Visible ? cbxSlAnal.SelectedValue.ToString() : "";
                naglKasa.syRodzDokumentu = cbxRodzajDokumentu.SelectedValue.ToString();
                naglKasa.nrDokumentu = numerDokumentu;
                naglKasa.dataOperacji = dtpDataDokumentu.Value;
                naglKasa.dzialanie = row.dzialanie.Value;
                naglKasa.sySlowKthOsoby = (string)cbxXNagObEw.SelectedValue;
                // The counterparty is stored as the contractor symbol for a contractor dictionary,
                // or as a parsed integer record number for a person dictionary; a non-numeric
                // symbol makes int.Parse throw and the save roll back.
                if (cmbSyKth2.Value is Infra.Standardy.KatalogKth.Kontrahent)
                {
                    Kontrahent k = (Kontrahent)cmbSyKth2.Value;
                    if (xNagObEwRow.Tabela == "XSLKTH")
                    {
                        naglKasa.syKth = k.SyKth;
                    }
                    else if (xNagObEwRow.Tabela == "XKOP")
                    {
                        naglKasa.nrEwidOsoby = int.Parse(k.SyKth);
                    }
                }
                naglKasa.nazwaKthOsoby = tbxNazwa.Text;
                naglKasa.adresKthOsoby = tbxAdres.Text;
                // Amounts start at zero and are filled after the rows are written, once their sums
                // are known.
                naglKasa.kwotaWn = 0;
                naglKasa.kwotaMa = 0;
                naglKasa.wskaznikDekretacji = false;
                naglKasa.wskaznikDrukowania = false;
                if (dteDataKursuWaluty.Visible)
                {
                    naglKasa.kursWaluty = numKursWaluty.Value;
                    naglKasa.dataKursuWaluty = dteDataKursuWaluty.Value;
                }
                else
                {
                    naglKasa.kursWaluty = dlaKursu;
                }
                naglKasa.kwotaOperacjiPLN = 0;
                naglKasa.nazwiskoImieKlienta = tbxNazwiskoWplacajacego.Text;
                naglKasa.rodzDokIdKlienta = "";
                naglKasa.nrDokIdKlienta = tbxNrDowTozsam.Text;
                naglKasa.organWydajacyDokId = tbxWydanyPrzez.Text;
                naglKasa.operKasjer = upr.Login;
                naglKasa.nazwiskoImieKasjera = upr.Opis;
                naglKasa.blokadaEdycji = false;
                // The header is inserted before its rows, which carry its key fields.
                naglKasa.Dopisz();
                decimal wn = 0;
                decimal ma = 0;
                // Each grid amount goes to Wn for a 'P' type and to Ma for any other, so only one
                // of wn and ma grows.
                for (int i = 0; i < ds.Pozycje.Rows.Count; i++)
                {
                    KASADokumentyPozycje kasaDokPoz = new KASADokumentyPozycje();
                    kasaDokPoz.okresO = naglKasa.okresO;
                    kasaDokPoz.syRejestru = naglKasa.syRejestru;
                    kasaDokPoz.nrKolejnyRK = naglKasa.nrKolejnyRK;
                    kasaDokPoz.lpPozycjiRaportu = naglKasa.lpPozycjiRaportu;
                    kasaDokPoz.lpOperacji = ds.Pozycje[i].LpOperacji;
                    if ((row.dzialanie == 'P'))
                    {
                        kasaDokPoz.kwotaWn = ds.Pozycje[i].KwotaWn;
                        kasaDokPoz.kwotaMa = 0;
                        wn = wn + ds.Pozycje[i].KwotaWn;
                    }
                    else
                    {
                        kasaDokPoz.kwotaWn = 0;
                        kasaDokPoz.kwotaMa = ds.Pozycje[i].KwotaWn;
                        ma = ma + ds.Pozycje[i].KwotaWn;
                    }
                    kasaDokPoz.trescOperacji = ds.Pozycje[i].TrescOperacji;
                    // Settlement symbol and document number are kept only for a contractor
                    // dictionary and saved as empty text otherwise.
                    if (xNagObEwRow.Tabela.ToUpper() == "XSLKTH")
                    {
                        kasaDokPoz.syDokRozrach = ds.Pozycje[i].SyDokRozrach;
                        kasaDokPoz.nrDokumentuKth = ds.Pozycje[i].NrDokumentuKth;
                    }
                    else
                    {
                        kasaDokPoz.syDokRozrach = "";
                        kasaDokPoz.nrDokumentuKth = "";
                    }
                    kasaDokPoz.infoDotyczy = "";
                    kasaDokPoz.sySlowDotyczy = "";
                    kasaDokPoz.syAnalDotyczy = "";
                    kasaDokPoz.operKasjer = upr.Login;
                    kasaDokPoz.nazwiskoImieKasjera = upr.Opis;
                    // A classifier is saved only in classifier mode and when the row has one;
                    // otherwise null is stored.
                    if (vCzyKlasyfPozycji && !ds.Pozycje[i].IsSyKlasyfPozNull())
                    {
                        kasaDokPoz.syKlasyfPoz = ds.Pozycje[i].SyKlasyfPoz;
                    }
                    else
                    {
                        kasaDokPoz.syKlasyfPoz = null;
                    }
                    kasaDokPoz.Dopisz();
                }
                naglKasa.kwotaWn = wn;
                naglKasa.kwotaMa = ma;
                // Amount in PLN is (wn + ma) times the rate rounded to 2 places away from zero:
                // 150 at 4.3217 gives 648.2550, stored as 648.26; with the rate 1 it equals the
                // document amount.
                naglKasa.kwotaOperacjiPLN = Math.Round((wn + ma) * naglKasa.kursWaluty.Value, 2, MidpointRounding.AwayFromZero);
                naglKasa.Modyfikuj();
                kasaDokumentNaglowek = naglKasa;
                cntrl.lpPozycjiRaportu = naglKasa.lpPozycjiRaportu.Value;
                // Recounting turnover after the header is final lets the report include this
                // document; the report row is then updated or, if it does not exist yet, inserted.
                cntrl.ZliczObrotyKasy();
                if (KASARaportyObroty.CzyIstnieje(okres.okresO, cntrl.SyRejestru, cntrl.kasaRaportyObroty.nrKolejnyRK.Value, cntrl.kasaRaportyObroty.sySlowObEw, cntrl.kasaRaportyObroty.syAnalObEw))
                {
                    cntrl.kasaRaportyObroty.Modyfikuj();
                }
                else
                {
                    cntrl.kasaRaportyObroty.Dopisz();
                }
                // Commits all writes; any exception above rolls the transaction back and shows its
                // message.
                baza.ZamknijTransakcje(true);
            }
            catch (Exception ed)
            {
                baza.ZamknijTransakcje(false);
                MessageBox.Show("Aktualizacja nie powiodła się." + Environment.NewLine + ed.Message, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            baza.ZamknijPolaczenie();
            return true;

            #endregion
        }
        /// <summary>
        /// Checks the entered data before saving and shows the first problem found. Pending grid
        /// edits are pushed into ds first, so the checks and ZapiszDane read what the user sees.
        /// </summary>
        private bool SprawdzDane()
        {
            #region

            dgMain.FinishEditing();

            bool czyKontrolaGrida = true;
            try
            {
                // Pushes the pending edit to the dataset; AcceptChanges then marks all rows
                // unchanged, and any exception here is treated as invalid grid data.
                this.BindingContext[dgMain.DataSource, dgMain.DataMember].EndCurrentEdit();
                ds.Pozycje.AcceptChanges();
            }
            catch (Exception)
            {
                czyKontrolaGrida = false;
            }
            if (czyKontrolaGrida)
            {
                for (int i = 0; i < ds.Pozycje.Rows.Count; i++)
                {
                    // Each row needs an operation text and an amount above zero, and a classifier
                    // in classifier mode.
                    if (ds.Pozycje[i].TrescOperacji == null || ds.Pozycje[i].TrescOperacji.Length == 0 || ds.Pozycje[i].KwotaWn <= 0)
                    {
                        czyKontrolaGrida = false;
                    }
                    if (vCzyKlasyfPozycji
                        && ds.Pozycje[i].IsSyKlasyfPozNull())
                    {
                        czyKontrolaGrida = false;
                    }
                }
            }
            if (!czyKontrolaGrida)
            {
                MessageBox.Show("Występują błędy we wprowadzonych operacjach. Zapisanie jest niemożliwe.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (ds.Pozycje.Rows.Count == 0)
            {
                MessageBox.Show("Brak operacji.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (tbxNazwa.Text == null || tbxNazwa.Text.Length == 0)
            {
                MessageBox.Show("Brak informacji komu został wystawiony dokument.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // The date must fall between the report's opening date and today.
            if (dtpDataDokumentu.Value > DateTime.Today)
            {
                MessageBox.Show("Błędna data", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            if (dtpDataDokumentu.Value < cntrl.kasaRaportyObroty.dataOtwarcia.Value)
            {
                MessageBox.Show("Data dokumentu wczesniejsza niż data otwarcia raportu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            // Totals are recomputed so the balance test uses the current rows; a negative
            // projected balance blocks the save.
            WyswietlSumy();
            if (decimal.Parse(tbxStanKasy.Text) < 0)
            {
                MessageBox.Show("Saldo kasy jest ujemne. Zapisanie niemożliwe.", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;

            #endregion
        }
        private void dgMain_SetupEditor(object sender, RowColEventArgs e)
        {
            // Selecting the whole amount in the text editor makes typing replace the old value.
            if (dgMain.Cols[e.Col].Name == "KwotaWn")
            {
                (dgMain.Editor as System.Windows.Forms.TextBox).SelectAll();
            }
        }
        /// <summary>
        /// Fills a new row's defaults; grid row 2 is the first data row, so its number is 2 - 1 =
        /// 1.
        /// </summary>
        private void dgMain_AfterAddRow(object sender, RowColEventArgs e)
        {
            dgMain[e.Row, "LpOperacji"] = (short)(e.Row - 1);
            dgMain[e.Row, "TrescOperacji"] = "";
            dgMain[e.Row, "SyDokRozrach"] = "";
            dgMain[e.Row, "NrDokumentuKth"] = "";
            dgMain[e.Row, "KwotaWn"] = 0;
            // Second and later data rows copy the previous row's text, to save retyping it.
            if (e.Row > 2)
            {
                dgMain[e.Row, "TrescOperacji"] = dgMain[e.Row - 1, "TrescOperacji"];
            }
        }
        /// <summary>
        /// Imports unpaid settlement documents for the selected row's counterparty: the first
        /// chosen document fills the current row and each further one adds a row with the same
        /// text.
        /// </summary>
        private void btnPobierz_Click(object sender, System.EventArgs e)
        {
            // A data row must be selected, and it must have text, a settlement symbol and a
            // counterparty.
            if (dgMain.Row < 2)
            {
                MessageBox.Show("Zaznacz pozycję dla której chcesz pobrać dane o niezapłaconych rozrachunkach", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DSObslugaKas.PozycjeRow pozycja = DajDaneZGrida(dgMain.Row);
            if (pozycja == null || dgMain.Row < 2)
            {
                MessageBox.Show("Zaznacz pozycję dla której chcesz pobrać dane o niezapłaconych rozrachunkach", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (pozycja.TrescOperacji == null || pozycja.TrescOperacji == "")
            {
                MessageBox.Show("Brak treści dokumentu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (pozycja.SyDokRozrach == null || pozycja.SyDokRozrach == "")
            {
                MessageBox.Show("Wybierz symbol dokumentu", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (!(cmbSyKth2.Value is Infra.Standardy.KatalogKth.Kontrahent))
            {
                MessageBox.Show("Wybierz kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Infra.Standardy.KatalogKth.Kontrahent Kth = (Infra.Standardy.KatalogKth.Kontrahent)cmbSyKth2.Value;
            if (Kth == null)
            {
                MessageBox.Show("Wybierz kontrahenta", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The controller lets the user choose documents; null means none are unpaid, and rows
            // marked "DoRaportu" are the chosen ones.
            DataTable dtr = cntrl.WybierzDokumenty(pozycja, cbxXNagObEw.SelectedValue.ToString(), Kth.SyKth, this);
            if (dtr == null)
            {
                MessageBox.Show("Brak nierozrachowanych dokumentów", "Informacja", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            bool czyZmianaBieg = true;
            for (int i = 0; i < dtr.Rows.Count; i++)
            {
                if (bool.Parse(dtr.Rows[i]["DoRaportu"].ToString()) == true)
                {
                    if (czyZmianaBieg)
                    {
                        czyZmianaBieg = false;
                        pozycja.KwotaWn = decimal.Parse(dtr.Rows[i]["Kwota"].ToString());
                        pozycja.NrDokumentuKth = dtr.Rows[i]["NrDokumentu"].ToString();
                        pozycja.SyDokRozrach = dtr.Rows[i]["SyDokRozrach"].ToString();
                    }
                    else
                    {
                        // Rows added here take the source index as a temporary number; Przenumeruj
                        // below gives them their final order.
                        ds.Pozycje.AddPozycjeRow((short)i, decimal.Parse(dtr.Rows[i]["Kwota"].ToString()), dtr.Rows[i]["SyDokRozrach"].ToString(),
                                dtr.Rows[i]["NrDokumentu"].ToString(), pozycja.TrescOperacji, cbxTresc.SelectedValue.ToString());
                    }
                }
            }
            Przenumeruj();
            WyswietlSumy();
        }
        /// <summary>
        /// Shows the type's name, sets czyKP and switches the grid between classifier mode and
        /// plain text mode for the new type.
        /// </summary>
        private void cbxRodzajDokumentu_SelectedIndexChanged(object sender, EventArgs e)
        {
            Infra.Kasa.KASASlowRodzajeDok kasaSlRodzDok = Infra.Kasa.KASASlowRodzajeDok.DajObiekt(cbxRodzajDokumentu.SelectedValue.ToString());
            tbxNazwaRodzDok.Text = kasaSlRodzDok != null ? kasaSlRodzDok.nazwaDokumentu : "";
            var rk = KASARodzajeDok.DajObiekt(okres.okresO, cbxRodzajDokumentu.SelectedValue.ToString());
            czyKP = rk.dzialanie.Value == 'P';
            // With a posting schema per row, classifiers are loaded, their column shown, the text
            // list emptied and the text editor narrowed to 35; otherwise the text list is reloaded
            // at width 275 and the column hidden.
            if (rk != null && rk.czySchematDekDoPozycji.Value)
            {
                vCzyKlasyfPozycji = true;
                cntrl.DajKlasyfikatoryPozDok(ds, cbxRodzajDokumentu.SelectedValue.ToString());

                cbxTresc.Width = 35;
                dgMain.Cols["SyKlasyfPoz"].Visible = true;
                ds.FKTresciDekrety.Clear();
            }
            else
            {
                vCzyKlasyfPozycji = false;
                cntrl.DajTresci(ds);
                cbxTresc.Width = 275;
                dgMain.Cols["SyKlasyfPoz"].Visible = false;
            }
        }
        /// <summary>
        /// Fills name and address from the chosen counterparty; changes are ignored while the combo
        /// is disabled, and any failed lookup blanks both fields.
        /// </summary>
        private void cmbSyKth2_ValueChanged(object sender, EventArgs e)
        {
            #region

            if (this.cmbSyKth2.Enabled == false)
            {
                return;
            }
            Infra.Standardy.KatalogKth.Kontrahent ktr = null;
            if (!this.cmbSyKth2.ValueIsDbNull)
            {
                ktr = this.cmbSyKth2.Value as Infra.Standardy.KatalogKth.Kontrahent;
            }
            if (ktr != null)
            {
                DSObslugaKas.XNagObEwRow xNagObEwRow = (DSObslugaKas.XNagObEwRow)((DataRowView)this.bdsNagObEw.Current).Row;
                if (xNagObEwRow.Tabela == "XSLKTH")
                {
                    try
                    {
                        var sl = Infra.XInfra.XSlKth.DajObiekt(ktr.SySlow, ktr.SyKth);
                        // The name joins six name parts with spaces, so empty parts leave extra
                        // spaces.
                        this.tbxNazwa.Text = (sl.naKth1 + " " + sl.naKth2 + " " + sl.naKth3 + " " + sl.naKth4 + " " + sl.naKth5 + " " + sl.naKth6);
                        // Address is postal code, postal town, then ", locality" only when it is
                        // set and differs from the postal town, then ", street number" with
                        // "/flat" when a flat is given; city ids of 0 add nothing.
                        this.tbxAdres.Text = (sl.kodPoczt
                            + " " + (sl.idPocztaMiejsc == 0 ? "" : Infra.XInfra.XSlMiast.DajObiekt(sl.idPocztaMiejsc).nMiasta)
                            + (sl.idMiejscowosc == 0 ? "" : (sl.idMiejscowosc == sl.idPocztaMiejsc ? "" : ", " + Infra.XInfra.XSlMiast.DajObiekt(sl.idMiejscowosc).nMiasta))
                            + ", " + sl.ulica + " " + sl.nrDomu + (sl.nrLokalu.Length > 0 ? "/" + sl.nrLokalu : ""));
                    }
                    catch
                    {
                        tbxNazwa.Text = this.tbxAdres.Text = "";
                    }

                }
                else if (xNagObEwRow.Tabela == "XKOP")
                {
                    try
                    {
                        var kop = Infra.XInfra.XKP.XKOP.DajObiekt(ktr.SySlow, int.Parse(ktr.SyKth));
                        // For a person dictionary the name is first name, second name and surname,
                        // and the address is built from the person's address fields the same way.
                        this.tbxNazwa.Text = kop.imie1 + " " + kop.imie2 + " " + kop.nazwisko;
                        this.tbxAdres.Text = (kop.adStKod
                            + " " + (kop.adStNrMiasta == 0 ? "" : Infra.XInfra.XSlMiast.DajObiekt(kop.adStNrMiasta).nMiasta)
                            + ", " + kop.adStUlica + " " + kop.adStNrDomu + (kop.adStNrMiesz.Length > 0 ? "/" + kop.adStNrMiesz : ""));
                    }
                    catch
                    {
                        tbxNazwa.Text = this.tbxAdres.Text = "";
                    }
                }
                else
                {
                    tbxNazwa.Text = this.tbxAdres.Text = "";
                    return;
                }
            }
            else
            {
                tbxNazwa.Text = this.tbxAdres.Text = "";
            }

            #endregion
        }
        private void cbxSyKlasyfPoz_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
