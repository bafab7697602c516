/*
 * Creates or edits one accounting proof: its header fields, its postings (edited in FrmDekrety),
 * its attached documents and its register objects. All of this lives in one DSFKObslugaDowodu
 * shared with the child windows and saved by the controller. Dopisz and Zmien fill the lists and
 * show the window modally, and the wczytywanie flag and modyfikowany keep combo box events from
 * recomputing the header during loading or on an existing proof. The header row is created lazily
 * by UzupelnijNaglowek before the first posting, document view or save. Postings update current
 * turnover as soon as they are entered, so closing without saving reverses them, re-applies the
 * stored postings of an edited proof and returns an unused number to the numbering stack.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Okno dowodu: nagłówek (rejestr, miesiąc, rodzaj dokumentu, numer z numeracji rejestru, daty, treść) i jego dekrety
    /// (dopisywane i zmieniane w FrmDekrety); zapis przez CntrlObslugaDowodow.ZapiszDowod. Dopisz - nowy dowód (zwraca jego
    /// numer, pusty napis: zamknięto bez zapisu), Zmien - dowód istniejący (edycja: false - tylko podgląd).
    /// </summary>
    public partial class FrmFKObslugaDowodu : Form
    {
        private CntrlObslugaDowodow cntrl;
        private Uprawnienia upr;
        private bool edycja;
        private XOkresy okres;
        /// <summary>
        /// Shared by reference with FrmDekrety, the documents window and the objects window, so
        /// their changes land here without copying.
        /// </summary>
        private DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
        /// <summary>
        /// Collected by FrmDekrety and handed to ZapiszDowod on save.
        /// </summary>
        private List<PrzenumerowanieDekretu> przenumerowania = new List<PrzenumerowanieDekretu>();
        /// <summary>
        /// Null for a new proof. When set, it disables header recomputation and the
        /// duplicate-number check, and makes closing without saving restore the stored postings'
        /// turnovers.
        /// </summary>
        private FKDowNag modyfikowany;
        private FKStosNumDok numer;
        /// <summary>
        /// True while a number drawn from the numbering stack is held but not yet saved. FormClosed
        /// returns the number in that case.
        /// </summary>
        private bool numerZeStosu;
        /// <summary>
        /// Set while data sources are bound and values filled, so the SelectedIndexChanged handlers
        /// do nothing.
        /// </summary>
        private bool wczytywanie;
        private string wynik = "";

        public FrmFKObslugaDowodu(CntrlObslugaDowodow cntrl, Uprawnienia upr, bool edycja, XOkresy okres)
        {
            InitializeComponent();
            this.cntrl = cntrl;
            this.upr = upr;
            this.edycja = edycja;
            this.okres = okres;
            dgDekrety.AutoGenerateColumns = false;
            dgDekrety.DataSource = ds.FKDekrety;
        }

        /// <summary>Czy okno zapisało dowód</summary>
        public bool CzyZapisanoDowod { get; private set; }

        /// <summary>Czy okno rozliczyło rozrachunki dowodu automatycznie (to okno ich nie rozlicza)</summary>
        public bool CzyRozliczonoAutomatycznie { get; private set; }

        /// <summary>Nowy dowód; wynik: numer zapisanego dowodu albo "" (zamknięto bez zapisu)</summary>
        public string Dopisz(IWin32Window oknoRodzica)
        {
            // Binding data sources raises SelectedIndexChanged. The flag keeps those events from
            // drawing a number before both lists are ready.
            wczytywanie = true;
            cntrl.GetDataKontrolkaRejestry(ds);
            cntrl.GetDataKontrolkaOkresy(ds, true);
            UstawListy();
            dtpDataSporzadzenia.Value = DateTime.Today;
            dtpDataOperacji.Value = DateTime.Today;
            wczytywanie = false;
            Text = "Nowy dowód";
            // If binding already selected index 0, setting it again raises no event, so
            // UstawNaglowek is called directly to draw the first number.
            if (cmbRejestr.Items.Count > 0)
                cmbRejestr.SelectedIndex = 0;
            UstawNaglowek();
            // Blocks until the window closes. wynik changes only in btnZapisz_Click, so any other
            // way of closing returns "".
            ShowDialog(oknoRodzica);
            return wynik;
        }

        /// <summary>Istniejący dowód: zmiana (edycja) albo podgląd; blokadę edycji dowodu zdejmuje zamknięcie okna</summary>
        public void Zmien(FKDowNag dowod, IWin32Window oknoRodzica)
        {
            modyfikowany = dowod;
            wczytywanie = true;
            cntrl.WczytajDaneDoModyfikacji(ds, dowod);
            cntrl.GetDataKontrolkaRejestryPlusModyfikowany(ds, dowod.syRejestru);
            cntrl.GetDataKontrolkaOkresy(ds, edycja);
            // The proof's month may be missing from the offered periods. Adding a row for it lets
            // cmbOkres show the month the proof belongs to.
            if (ds.FKOkresySprawozdawczeCntrl.Select("Rok=" + dowod.rok.Value + " and Mies=" + dowod.mies.Value).Length == 0)
                ds.FKOkresySprawozdawczeCntrl.Rows.Add(new object[] { dowod.rok.Value, dowod.mies.Value,
                    ObsDokFunkcje.FUNOkresyOperatoraOkres(dowod.rok.Value, dowod.mies.Value), ObsDokFunkcje.FUNOkresyOperatoraOpis(dowod.mies.Value) });
            UstawListy();
            DSFKObslugaDowodu.FKDowNagRow nag = ds.FKDowNag[0];
            cmbRejestr.SelectedValue = nag.SyRejestru;
            cmbOkres.SelectedValue = ObsDokFunkcje.FUNOkresyOperatoraOkres(nag.Rok, nag.Mies);
            // Document types are loaded before SelectedValue is set, because the value can only be
            // selected once it is in the list.
            cntrl.GetDataKontrolkaDokumenty(ds, nag.SyRejestru, nag.IsSyDokumentuNull() ? "" : nag.SyDokumentu);
            if (!nag.IsSyDokumentuNull())
                cmbDokument.SelectedValue = nag.SyDokumentu;
            txtDowodNr.Text = nag.DowodNr;
            dtpDataSporzadzenia.Value = nag.DowodDtSporzadzenia;
            dtpDataOperacji.Value = nag.DowodDtOperacji;
            txtTresc.Text = nag.DowodTresc;
            txtOpis.Text = nag.IsDowodOpisNull() ? "" : nag.DowodOpis;
            // Register, month and number identify the stored proof and its postings, so they
            // cannot be changed.
            cmbRejestr.Enabled = cmbOkres.Enabled = txtDowodNr.Enabled = false;
            wczytywanie = false;
            Text = "Dowód " + nag.DowodNr + " (" + cntrl.DajOpisStatusuDowodu(nag.DowodStatus) + ")";
            foreach (Control c in new Control[] { cmbDokument, dtpDataSporzadzenia, dtpDataOperacji, txtTresc, txtOpis, btnDekretDopisz, btnDekretZmien, btnDekretUsun, btnZapisz })
                c.Enabled = edycja;
            PokazObroty();
            // The finally block runs even if the dialog throws. It rereads the header from the
            // database and clears trybEdycji only if it is still set, stamping the operator and
            // time, so closing always releases the proof.
            try
            {
                ShowDialog(oknoRodzica);
            }
            finally
            {
                FKDowNag dow = FKDowNag.DajObiekt(dowod.okresO.Value, dowod.rok.Value, dowod.mies.Value, dowod.dowodNr);
                if (dow != null && dow.trybEdycji.Value)
                {
                    dow.trybEdycji = false;
                    dow.oper = upr.Login;
                    dow.dataCzas = DateTime.Now;
                    dow.Modyfikuj();
                }
            }
        }

        private void UstawListy()
        {
            cmbRejestr.DisplayMember = ds.FKRejestryCntrl.SyNzRejestruColumn.ColumnName;
            cmbRejestr.ValueMember = ds.FKRejestryCntrl.SyRejestruColumn.ColumnName;
            cmbRejestr.DataSource = ds.FKRejestryCntrl;
            cmbOkres.DisplayMember = ds.FKOkresySprawozdawczeCntrl.OkresColumn.ColumnName;
            cmbOkres.ValueMember = ds.FKOkresySprawozdawczeCntrl.OkresColumn.ColumnName;
            cmbOkres.DataSource = ds.FKOkresySprawozdawczeCntrl;
            cmbDokument.DisplayMember = ds.FKDokumentyCntrl.SyNzDokumentuColumn.ColumnName;
            cmbDokument.ValueMember = ds.FKDokumentyCntrl.SyDokumentuColumn.ColumnName;
            cmbDokument.DataSource = ds.FKDokumentyCntrl;
            // Preselects the operator's current period when the list has it; otherwise the first
            // bound row stays selected.
            DataRow biezacy = ds.FKOkresySprawozdawczeCntrl.Select("Rok=" + okres.rok + " and Mies=" + okres.mies).FirstOrDefault();
            if (biezacy != null)
                cmbOkres.SelectedValue = biezacy["Okres"];
        }

        /// <summary>
        /// Null when nothing is selected. Otherwise it reads the register object again on every
        /// access.
        /// </summary>
        private FKRejestry Rejestr => cmbRejestr.SelectedValue == null ? null : FKRejestry.DajObiekt(okres.okresO, cmbRejestr.SelectedValue.ToString());

        private DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow WybranyMiesiac =>
            cmbOkres.SelectedItem == null ? null : (DSFKObslugaDowodu.FKOkresySprawozdawczeCntrlRow)((DataRowView)cmbOkres.SelectedItem).Row;

        private FKOkresySprawozdawcze OkresDowodu
        {
            get
            {
                var m = WybranyMiesiac;
                return m == null ? null : FKOkresySprawozdawcze.DajObiekt(okres.okresO, m.Rok, m.Mies);
            }
        }

        private void cmbRejestr_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only a new proof reacts to a register change: it reloads that register's document
            // types and draws a number for the new register.
            if (wczytywanie || modyfikowany != null || cmbRejestr.SelectedValue == null)
                return;
            cntrl.GetDataKontrolkaDokumenty(ds, cmbRejestr.SelectedValue.ToString());
            UstawNaglowek();
        }

        private void cmbOkres_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (wczytywanie || modyfikowany != null)
                return;
            UstawNaglowek();
        }

        /// <summary>
        /// Nowy dowód: numer z numeracji rejestru dla wybranego miesiąca (numer pobrany wcześniej dla innego rejestru
        /// lub miesiąca wraca do stosu) i wiersz nagłówka, na którym pracują dekrety.
        /// </summary>
        private void UstawNaglowek()
        {
            FKRejestry rejestr = Rejestr;
            FKOkresySprawozdawcze okr = OkresDowodu;
            // Once postings exist the number is fixed, because the postings already carry it.
            if (rejestr == null || okr == null || ds.FKDekrety.Rows.Count > 0)
                return;
            bool pobrano, zwolniono;
            // The previously drawn number is passed back so the numbering can return it before
            // drawing for the newly chosen register or month.
            numer = ObsDokFunkcje.DajNumerDowod(rejestr.syRejestru, okr, out pobrano, out zwolniono, numer, true, numerZeStosu);
            numerZeStosu = numer != null;
            // When the numbering gives no number, the field is left empty and enabled so the user
            // types the number.
            txtDowodNr.Enabled = numer == null;
            txtDowodNr.Text = numer == null ? "" : ObsDokFunkcje.DajNrDowodu_FK(rejestr.syRejestru, okr, numer.numer);
        }

        /// <summary>Wiersz nagłówka dowodu z pól okna (dopisywany przy pierwszym dekrecie nowego dowodu)</summary>
        private bool UzupelnijNaglowek()
        {
            FKRejestry rejestr = Rejestr;
            var m = WybranyMiesiac;
            if (rejestr == null || m == null)
            {
                OknaDialogowe.AsteriskSzablon("Wybierz rejestr i miesiąc dowodu", "Uwaga", this);
                return false;
            }
            if (txtDowodNr.Text.Trim() == "")
            {
                OknaDialogowe.AsteriskSzablon("Podaj numer dowodu", "Uwaga", this);
                return false;
            }
            // The duplicate check runs only for a new proof that has no header row yet. After that
            // the number is locked, so it cannot change.
            if (modyfikowany == null && ds.FKDowNag.Count == 0 && FKDowNag.CzyIstnieje(okres.okresO, m.Rok, m.Mies, txtDowodNr.Text.Trim()))
            {
                OknaDialogowe.AsteriskSzablon("Dowód " + txtDowodNr.Text.Trim() + " już istnieje w tym miesiącu", "Uwaga", this);
                return false;
            }
            DSFKObslugaDowodu.FKDowNagRow nag;
            // The header row is created once, with zero turnovers and status N. Totals and status
            // are recomputed on save.
            if (ds.FKDowNag.Count == 0)
            {
                nag = ds.FKDowNag.NewFKDowNagRow();
                nag.OkresO = (short)okres.okresO;
                nag.Rok = m.Rok;
                nag.Mies = m.Mies;
                nag.DowodNr = txtDowodNr.Text.Trim();
                nag.SyDanych = "";
                nag.OkresStatusRej = 1;
                nag.DowodStatus = "N";
                nag.DowodLpDz = 0;
                nag.DowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(okres.okresO);
                nag.DowodDtrejestracji = DateTime.Now;
                nag.DowodObWN = 0;
                nag.DowodObMA = 0;
                nag.BzBo = false;
                nag.Korekta = false;
                nag.DowKorDowodNr = "";
                nag.TrybEdycji = false;
                // Zero marks a number typed by hand rather than drawn from the stack.
                nag.DowodNrStos = numer == null ? 0 : numer.numer;
                nag.OperRejestrujacy = upr.Login;
                nag.OperZatwierdzajacy = "";
                nag.OperKsiegujacy = "";
                nag.OperEdycji = "";
                nag.Oper = upr.Login;
                nag.DataCzas = DateTime.Now;
                ds.FKDowNag.AddFKDowNagRow(nag);
                // Register, month and number are locked once the row exists, because postings and
                // documents are keyed by them.
                cmbRejestr.Enabled = cmbOkres.Enabled = txtDowodNr.Enabled = false;
            }
            // Runs on every call, so dates, text and document type edited after the first posting
            // still reach the header.
            nag = ds.FKDowNag[0];
            nag.SyRejestru = rejestr.syRejestru;
            if (cmbDokument.SelectedValue == null) nag.SetSyDokumentuNull(); else nag.SyDokumentu = cmbDokument.SelectedValue.ToString();
            nag.DowodDtSporzadzenia = dtpDataSporzadzenia.Value.Date;
            nag.DowodDtOperacji = dtpDataOperacji.Value.Date;
            nag.DowodTresc = txtTresc.Text;
            nag.DowodOpis = txtOpis.Text;
            return true;
        }

        /// <summary>
        /// Deleted rows are filtered out because reading their values throws.
        /// </summary>
        private IEnumerable<DSFKObslugaDowodu.FKDekretyRow> Dekrety => ds.FKDekrety.Where(r => r.RowState != DataRowState.Deleted);

        private void PokazObroty()
        {
            decimal wn = Dekrety.Sum(r => r.IsDekretKwotaWNNull() ? 0 : r.DekretKwotaWN);
            decimal ma = Dekrety.Sum(r => r.IsDekretKwotaMANull() ? 0 : r.DekretKwotaMA);
            // For example, WN 100 and MA 80 display "Różnica: 20.00". Equal sides hide the
            // difference. N2 follows the current culture.
            lblObroty.Text = "Obroty WN: " + wn.ToString("N2") + "   MA: " + ma.ToString("N2") + (wn == ma ? "" : "   Różnica: " + (wn - ma).ToString("N2"));
        }

        private FrmDekrety OknoDekretu()
        {
            var nag = ds.FKDowNag[0];
            // Reads dates from ds.FKDowNag[0], so callers must run UzupelnijNaglowek first or
            // indexing the empty table throws.
            return new FrmDekrety(upr, Rejestr, cntrl, OkresDowodu, nag.DowodDtSporzadzenia, nag.DowodDtOperacji, ds, false, przenumerowania, edycja, okres);
        }

        private void btnDekretDopisz_Click(object sender, EventArgs e)
        {
            if (!UzupelnijNaglowek())
                return;
            // Totals of the existing postings let the posting window show the proof's balance.
            decimal wn = Dekrety.Sum(r => r.DekretKwotaWN), ma = Dekrety.Sum(r => r.DekretKwotaMA);
            // Next posting number among position 1. Numbers 1, 2 and 5 give 6; no postings give 1.
            // The result is cast to short.
            short nrDek = (short)(Dekrety.Where(r => r.NrPozycjiKs == 1).Select(r => (int)r.NrDekretu).DefaultIfEmpty(0).Max() + 1);
            using (FrmDekrety frm = OknoDekretu())
            {
                // The two Math.Max values pass the shortfall on each side, one of them always
                // zero. WN 100 and MA 80 give 0 and 20.
                frm.Dopisz("", 1, nrDek, txtTresc.Text, wn, ma, Math.Max(ma - wn, 0), Math.Max(wn - ma, 0), "", this);
            }
            PokazObroty();
        }

        private DSFKObslugaDowodu.FKDekretyRow BiezacyDekret =>
            dgDekrety.CurrentRow == null ? null : (DSFKObslugaDowodu.FKDekretyRow)((DataRowView)dgDekrety.CurrentRow.DataBoundItem).Row;

        private void btnDekretZmien_Click(object sender, EventArgs e)
        {
            var dek = BiezacyDekret;
            if (dek == null || !UzupelnijNaglowek())
                return;
            // The edited posting is left out of the totals, so the window sees the rest of the
            // proof and adds its own amounts.
            decimal wn = Dekrety.Where(r => r != dek).Sum(r => r.DekretKwotaWN), ma = Dekrety.Where(r => r != dek).Sum(r => r.DekretKwotaMA);
            using (FrmDekrety frm = OknoDekretu())
            {
                // NrKsef is read through the indexer and Convert.ToString, so a DBNull value
                // becomes "".
                frm.Modyfikuj(Convert.ToString(dek["NrKsef"]), dek.NrPozycjiKs, dek.NrDekretu, dek.DekretTresc, wn, ma, Math.Max(ma - wn, 0), Math.Max(wn - ma, 0), this);
            }
            PokazObroty();
        }

        private void btnDekretUsun_Click(object sender, EventArgs e)
        {
            var dek = BiezacyDekret;
            if (dek == null)
                return;
            if (OknaDialogowe.QuestionSzablon("Usunąć dekret " + dek.NrPozycjiKs + "/" + dek.NrDekretu + "?", "Usunąć?", this) != DialogResult.Yes)
                return;
            UsunDekret(dek.NrPozycjiKs, dek.NrDekretu);
            PokazObroty();
        }

        /// <summary>
        /// Usuwa dekret z jego rozrachunkami i kwotami walutowymi (także delegat okien dokumentów); obroty bieżące, które
        /// dekret dopisał przy wprowadzeniu (FrmDekrety), wycofuje jak usunięcie dowodu (CntrlObslugaDowodow.UsunDowod)
        /// </summary>
        private void UsunDekret(short nrPozycjiKs, short nrDekretu)
        {
            // Clone copies only the schema. With constraints off, the posting rows can be imported
            // without their header or related rows.
            var usuwany = (DSFKObslugaDowodu)ds.Clone();
            usuwany.EnforceConstraints = false;
            foreach (DataTable t in new DataTable[] { ds.FKDekretyWaluta, ds.FKDekrety })
                foreach (DataRow r in t.Select("NrPozycjiKs=" + nrPozycjiKs + " and NrDekretu=" + nrDekretu))
                    usuwany.Tables[t.TableName].ImportRow(r);
            // The copy holds only this posting, so the proof-deletion routine reverses just this
            // posting's turnover.
            cntrl.UsunDowod(null, usuwany, true, true, false, false);
            // Removal covers the settlement rows too. The order runs from the dependent tables to
            // FKDekrety.
            foreach (DataTable t in new DataTable[] { ds.FKRDekrety, ds.FKDekretyWaluta, ds.FKDekrety })
                foreach (DataRow r in t.Select("NrPozycjiKs=" + nrPozycjiKs + " and NrDekretu=" + nrDekretu))
                    r.Delete();
        }

        private void btnDokumenty_Click(object sender, EventArgs e)
        {
            if (!UzupelnijNaglowek())
                return;
            // The last flag tells the documents window whether the proof already exists in the
            // database.
            cntrl.PokazObslugeFaktur(ds, Rejestr, OkresDowodu, ds.FKDowNag[0].DowodNr, ds.FKDowNag[0].DowodDtSporzadzenia, edycja, modyfikowany != null, UsunDekret, this);
            PokazObroty();
        }

        private void btnObiekty_Click(object sender, EventArgs e)
        {
            var m = WybranyMiesiac;
            // Uses the window fields rather than the header row, so objects can be edited before
            // any posting exists.
            if (m == null || cmbRejestr.SelectedValue == null)
                return;
            cntrl.PokazFrmFKObiektyDowodu(ds, okres.okresO, m.Rok, m.Mies, txtDowodNr.Text.Trim(), cmbRejestr.SelectedValue.ToString(), edycja, this);
        }

        /// <summary>Zapis dowodu: obroty z dekretów, status zbilansowany (wg parametrów) albo N - niezbilansowany</summary>
        private void btnZapisz_Click(object sender, EventArgs e)
        {
            if (!UzupelnijNaglowek())
                return;
            if (!Dekrety.Any())
            {
                OknaDialogowe.AsteriskSzablon("Dowód nie ma dekretów", "Uwaga", this);
                return;
            }
            var nag = ds.FKDowNag[0];
            // Totals are recomputed from the non-deleted postings. Equal sides get the status
            // chosen by the parameters; otherwise N.
            nag.DowodObWN = Dekrety.Sum(r => r.DekretKwotaWN);
            nag.DowodObMA = Dekrety.Sum(r => r.DekretKwotaMA);
            nag.DowodStatus = nag.DowodObWN == nag.DowodObMA ? CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, okres) : "N";
            nag.Oper = upr.Login;
            nag.DataCzas = DateTime.Now;
            // An unbalanced proof is saved only if the user confirms. Declining leaves the window
            // open with the header already updated.
            if (nag.DowodStatus == "N" && OknaDialogowe.QuestionSzablon("Dowód nie jest zbilansowany (WN " + nag.DowodObWN.ToString("N2") + ", MA "
                + nag.DowodObMA.ToString("N2") + "). Zapisać go jako niezbilansowany?", "Dowód niezbilansowany", this) != DialogResult.Yes)
                return;
            try
            {
                // On failure the error is shown and the window stays open. numerZeStosu stays set,
                // so the number is still returned if the user later cancels.
                cntrl.ZapiszDowod(ds, modyfikowany != null, przenumerowania, modyfikowany);
            }
            catch (Exception err)
            {
                OknaDialogowe.ErrorSzablon(this, err);
                return;
            }
            // Cleared so FormClosed does not return a number that the saved proof now uses.
            numerZeStosu = false;
            wynik = nag.DowodNr;
            CzyZapisanoDowod = true;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnAnuluj_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FrmFKObslugaDowodu_FormClosed(object sender, FormClosedEventArgs e)
        {
            // dekrety dopisały swoje kwoty do obrotów bieżących przy wprowadzeniu (FrmDekrety): bez zapisu dowodu obroty
            // wracają do dekretów zapisanych - kwoty dekretów okna są wycofane, dekrety zmienianego dowodu z bazy dopisane ponownie
            if (edycja && !CzyZapisanoDowod)
            {
                // Accepting changes drops deleted rows and makes the window's current postings the
                // content that is reversed, so every amount entered in the window is withdrawn.
                ds.AcceptChanges();
                cntrl.UsunDowod(null, ds, true, true, false, false);
                if (modyfikowany != null)
                    DopiszObrotyZapisanychDekretow();
            }
            // numer pobrany dla dowodu, którego nie zapisano, wraca do stosu numeracji
            if (numerZeStosu && numer != null)
            {
                // Failure to return the number is ignored so that closing the window never fails.
                try { numer.ZwrocNumer(); }
                catch { }
                numerZeStosu = false;
            }
        }

        /// <summary>Obroty bieżące dekretów zmienianego dowodu zapisanych w bazie (odwrotność wycofania w UsunDowod)</summary>
        private void DopiszObrotyZapisanychDekretow()
        {
            // A separate DataSet is loaded from the database, so the rows reapplied are the stored
            // postings, not the window's edited ones.
            var zapisany = new DSFKObslugaDowodu();
            FKDowNag.DajObiektDoDataTable(zapisany.FKDowNag, modyfikowany.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr);
            FKDekrety.DajDekretyDowodu(modyfikowany.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr, zapisany);
            FKDekretyWaluta.DajDekretyWalutaDowodu(modyfikowany.okresO.Value, modyfikowany.rok.Value, modyfikowany.mies.Value, modyfikowany.dowodNr, zapisany);
            foreach (DSFKObslugaDowodu.FKDekretyRow r in zapisany.FKDekrety)
            {
                var okr = FKOkresySprawozdawcze.DajObiekt(r.OkresO, r.Rok, r.Mies);
                // The currency row is matched by the posting's full key and may be absent.
                var w = zapisany.FKDekretyWaluta.FindByOkresORokMiesDowodNrNrPozycjiKsNrDekretu(r.OkresO, r.Rok, r.Mies, r.DowodNr, r.NrPozycjiKs, r.NrDekretu);
                // Each side is posted only when it has an account. The currency amount is added
                // only when a currency code is set for that side.
                if (!r.IsKontoWNNull())
                {
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okr, XTPKOpis.DajObiekt(r.OkresO, r.KontoWN), r.DekretKwotaWN, "WN");
                    if (w != null && !w.IsSyWalWNNull())
                        ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okr, XTPKOpis.DajObiekt(r.OkresO, r.KontoWN), w.DekretKwotaWalWN, w.SyWalWN, "WN");
                }
                if (!r.IsKontoMANull())
                {
                    ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okr, XTPKOpis.DajObiekt(r.OkresO, r.KontoMA), r.DekretKwotaMA, "MA");
                    if (w != null && !w.IsSyWalMANull())
                        ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezaceWaluta(okr, XTPKOpis.DajObiekt(r.OkresO, r.KontoMA), w.DekretKwotaWalMA, w.SyWalMA, "MA");
                }
            }
        }

        /// <summary>
        /// Controls are built in code. Grid columns are bound by DataPropertyName because
        /// AutoGenerateColumns is off, and left-hand labels step down 28 pixels from y = 13 to line
        /// up with the fields.
        /// </summary>
        private void InitializeComponent()
        {
            cmbRejestr = new ComboBox { Name = "cmbRejestr", DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 10, Width = 300 };
            cmbOkres = new ComboBox { Name = "cmbOkres", DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 38, Width = 150 };
            cmbDokument = new ComboBox { Name = "cmbDokument", DropDownStyle = ComboBoxStyle.DropDownList, Left = 110, Top = 66, Width = 300 };
            txtDowodNr = new TextBox { Name = "txtDowodNr", Left = 520, Top = 10, Width = 150 };
            dtpDataSporzadzenia = new DateTimePicker { Name = "dtpDataSporzadzenia", Format = DateTimePickerFormat.Short, Left = 520, Top = 38, Width = 150 };
            dtpDataOperacji = new DateTimePicker { Name = "dtpDataOperacji", Format = DateTimePickerFormat.Short, Left = 520, Top = 66, Width = 150 };
            txtTresc = new TextBox { Name = "txtTresc", Left = 110, Top = 94, Width = 560 };
            txtOpis = new TextBox { Name = "txtOpis", Left = 110, Top = 122, Width = 560 };
            dgDekrety = new DataGridView { Name = "dgDekrety", Left = 10, Top = 155, Width = 760, Height = 250, ReadOnly = true, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false };
            foreach (var k in new[] { ("NrPozycjiKs", "Poz."), ("NrDekretu", "Dekret"), ("KontoWN", "Konto WN"), ("DekretKwotaWN", "Kwota WN"),
                ("KontoMA", "Konto MA"), ("DekretKwotaMA", "Kwota MA"), ("DekretTresc", "Treść"), ("DekretDokNr", "Dokument") })
                dgDekrety.Columns.Add(new DataGridViewTextBoxColumn { Name = k.Item1, DataPropertyName = k.Item1, HeaderText = k.Item2 });
            lblObroty = new Label { Name = "lblObroty", Left = 10, Top = 410, Width = 760 };
            btnDekretDopisz = new Button { Name = "btnDekretDopisz", Text = "Dopisz dekret", Left = 10, Top = 435, Width = 100 };
            btnDekretZmien = new Button { Name = "btnDekretZmien", Text = "Zmień dekret", Left = 115, Top = 435, Width = 100 };
            btnDekretUsun = new Button { Name = "btnDekretUsun", Text = "Usuń dekret", Left = 220, Top = 435, Width = 100 };
            btnDokumenty = new Button { Name = "btnDokumenty", Text = "Dokumenty", Left = 325, Top = 435, Width = 100 };
            btnObiekty = new Button { Name = "btnObiekty", Text = "Obiekty", Left = 430, Top = 435, Width = 80 };
            btnZapisz = new Button { Name = "btnZapisz", Text = "Zapisz", Left = 590, Top = 435, Width = 85 };
            btnAnuluj = new Button { Name = "btnAnuluj", Text = "Anuluj", Left = 680, Top = 435, Width = 85, DialogResult = DialogResult.Cancel };
            cmbRejestr.SelectedIndexChanged += cmbRejestr_SelectedIndexChanged;
            cmbOkres.SelectedIndexChanged += cmbOkres_SelectedIndexChanged;
            btnDekretDopisz.Click += btnDekretDopisz_Click;
            btnDekretZmien.Click += btnDekretZmien_Click;
            btnDekretUsun.Click += btnDekretUsun_Click;
            btnDokumenty.Click += btnDokumenty_Click;
            btnObiekty.Click += btnObiekty_Click;
            btnZapisz.Click += btnZapisz_Click;
            btnAnuluj.Click += btnAnuluj_Click;
            FormClosed += FrmFKObslugaDowodu_FormClosed;
            int y = 13;
            foreach (string etykieta in new[] { "Rejestr", "Miesiąc", "Dokument", "Treść", "Opis" })
            {
                Controls.Add(new Label { Text = etykieta, Left = 10, Top = y, Width = 95 });
                y += 28;
            }
            Controls.Add(new Label { Text = "Numer", Left = 420, Top = 13, Width = 95 });
            Controls.Add(new Label { Text = "Data sporządzenia", Left = 420, Top = 41, Width = 95 });
            Controls.Add(new Label { Text = "Data operacji", Left = 420, Top = 69, Width = 95 });
            Controls.AddRange(new Control[] { cmbRejestr, cmbOkres, cmbDokument, txtDowodNr, dtpDataSporzadzenia, dtpDataOperacji, txtTresc, txtOpis,
                dgDekrety, lblObroty, btnDekretDopisz, btnDekretZmien, btnDekretUsun, btnDokumenty, btnObiekty, btnZapisz, btnAnuluj });
            CancelButton = btnAnuluj;
            ClientSize = new System.Drawing.Size(780, 470);
            StartPosition = FormStartPosition.CenterParent;
            Name = "FrmFKObslugaDowodu";
        }

        private ComboBox cmbRejestr;
        private ComboBox cmbOkres;
        private ComboBox cmbDokument;
        private TextBox txtDowodNr;
        private DateTimePicker dtpDataSporzadzenia;
        private DateTimePicker dtpDataOperacji;
        private TextBox txtTresc;
        private TextBox txtOpis;
        private DataGridView dgDekrety;
        private Label lblObroty;
        private Button btnDekretDopisz;
        private Button btnDekretZmien;
        private Button btnDekretUsun;
        private Button btnDokumenty;
        private Button btnObiekty;
        private Button btnZapisz;
        private Button btnAnuluj;
    }
}
