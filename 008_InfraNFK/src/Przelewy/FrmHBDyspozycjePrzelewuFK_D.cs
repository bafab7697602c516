/*
 * Builds bank transfer orders from settlement rows returned by CntrlWyborDokumentow, either for
 * one contractor with hand-picked documents or for a range of contractors filtered by due date,
 * account selection and evidence-object selection. The caller creates the form and calls
 * OtworzFrmHBDyspozycjePrzelewuFK_D, which sets the lookup handles and our bank account, fills
 * default values and shows the form; Load then reads the selection questions and the checkbox
 * defaults. btnRozrach_Click fills listRet with dictionaries that map each prepared transfer to
 * the decree entries it pays, merging per account when accumulation is on and splitting net and
 * VAT when split payment is on. The active tab, tracked in jedenKth, decides which path runs and
 * which controls count. btnOK_Click validates, stamps title and date where needed, and leaves
 * listRet for the caller to read through LST_Dysp_Rozrachunki.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Standardy;
using Infra.XInfra;
using Infra.Formy;
using Infra.NFK.Properties;
using Infra.NFK.WprowadzanieDokumentow.WyborDokumentow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;

namespace Infra.NFK.Przelewy
{
    public partial class FrmHBDyspozycjePrzelewuFK_D : Form
    {
        /// <summary>
        /// Lookup handles for dictionaries and contractors; they stay null until
        /// OtworzFrmHBDyspozycjePrzelewuFK_D sets them, so the search buttons only work on a form
        /// opened through that method.
        /// </summary>
        private CntrlXNagObEw cntrlXNag;
        private CntrlXSlKth cntrXSlKth;
        /// <summary>
        /// Supplies the boolean parameters read when opening, on Load and during btnRozrach_Click.
        /// </summary>
        private readonly CntrlPrzelewy cntrl;
        private readonly Bezpieczenstwo.Uprawnienia upr;
        /// <summary>
        /// Our own bank account from the caller: its currency selects which settlements are read,
        /// and its number, bank description and program code go into every prepared transfer.
        /// </summary>
        private XKontaBankowe xkonto;
        private bool CzyKlasyfikacjaBudzetowa;
        /// <summary>
        /// Result: each dictionary maps a transfer to the decree entries it settles.
        /// btnRozrach_Click replaces the list on each run and sets it to null when a completed run
        /// prepares nothing; btnOK_Click returns Cancel while it is null.
        /// </summary>
        private List<Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>> listRet;
        public List<Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>> LST_Dysp_Rozrachunki { get { return listRet; } }

        /// <summary>
        /// Starts true to match tab1Kth, the first tab shown; tabC_SelectedIndexChanged keeps it in
        /// step, and every handler that serves both tabs reads it.
        /// </summary>
        private bool jedenKth = true;    //rozpoznaje aktywna karte

        private XOkresy okres;

        /// <summary>
        /// Loads, describes and compares evidence-object selections; wyborObEwWykaz is the header
        /// of the selection last applied and zastosowanyWyborObEw is its code, "P|symbol" or
        /// "G|symbol", handed to the popup.
        /// </summary>
        private CntrlZarzadzanieRaportami cZarzadzanie;
        private FKWyborObEwWyk wyborObEwWykaz;
        private string zastosowanyWyborObEw;

        /// <summary>
        /// InitializeComponent must run first, since ucWyborKontPanel1 is created there and
        /// initialised right after. The header built here is the one the definition editors receive
        /// until ZastosujWyborObEw loads a saved one.
        /// </summary>
        public FrmHBDyspozycjePrzelewuFK_D(Bezpieczenstwo.Uprawnienia upr, CntrlPrzelewy cntrl, XOkresy okres)
        {
            InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;

            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            ucWyborKontPanel1.Init(upr, okres);

            wyborObEwWykaz = new FKWyborObEwWyk(okres.okresO, upr.Login, "", "Wybór ob. ewid.", "Wybór ob. ewid.", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
        }

        /// <summary>
        /// The handles and xkonto must be set before ShowDialog, because the search and validation
        /// handlers and btnRozrach_Click use them. WypelnijKontrolki runs before the Load event
        /// that ShowDialog raises, so the checkbox defaults from Load come after the field
        /// defaults. An OK result means LST_Dysp_Rozrachunki holds the transfers.
        /// </summary>
        public DialogResult OtworzFrmHBDyspozycjePrzelewuFK_D(IWin32Window oknoRodzica, XKontaBankowe xkonto_)
        {
            this.cntrlXNag = CntrlXNagObEw.DajUchwyt(upr, okres);
            this.cntrXSlKth = CntrlXSlKth.DajUchwyt(upr, okres);
            this.xkonto = xkonto_;
            CzyKlasyfikacjaBudzetowa = cntrl.DajWartoscParametruBool("001CzyKlasyfBudz");

            WypelnijKontrolki();

            return this.ShowDialog(oknoRodzica);
        }

        /// <summary>
        /// Fills defaults for both tabs: the first dictionary of category 'K', contractor fields
        /// tied to it through CzlonPo, and a contractor range from that dictionary's first to its
        /// last symbol.
        /// </summary>
        private void WypelnijKontrolki()
        {
            this.Text += " dopisywanie";

            pskSySlow.Text = XNagObEw.DajPierwszyDlaKategorii('K');
            // CzlonPo ties the contractor lookup to the chosen dictionary; the dictionary
            // validators compare it with the dictionary text to notice a change of dictionary.
            pskSyKth.CzlonPo = pskSySlow.Text;

            datetimeTerminZaplaty.Value = DateTime.Now;
            pskSyKth.Text = "";
            // numKwota only displays the total computed by btnRozrach_Click.
            numKwota.ReadOnly = true;
            pskSySlow2.Text = XNagObEw.DajPierwszyDlaKategorii('K');
            pskSyKthOd.CzlonPo = pskSySlow2.Text;
            pskSyKthDo.CzlonPo = pskSySlow2.Text;
            pskSyKthOd.Text = XSlKth.DajPierwszySymbolDlaSySlow(pskSySlow2.Text);
            pskSyKthDo.Text = XSlKth.DajOstatniSymbolDlaSySlow(pskSySlow2.Text);

            datetimeTerminZaplatyOd.Value = DateTime.Today;
            // Moves the start of the due-date range back to the first day of the current month: on
            // the 15th, AddDays(1 - 15) goes back 14 days to the 1st. The end of the range is a
            // week after today.
            datetimeTerminZaplatyOd.Value = datetimeTerminZaplatyOd.Value.AddDays(1 - datetimeTerminZaplatyOd.Value.Day);
            datetimeTerminZaplatyDo.Value = DateTime.Today.AddDays(7);

        }

        /// <summary>
        /// Copies an edited definition into a grid row. The question row with the same NrPytania
        /// must already be in dsWybObEw, which Load fills; First throws InvalidOperationException
        /// otherwise, and the button handlers report it. nrPytania, wyborObEwDzialanie,
        /// wyborObEwRodzDef, dataCzasZaloz and dataCzas must hold values, as .Value and the casts
        /// read them.
        /// </summary>
        private void PrzepiszFKWyborObEwDefDoDataRow(FKWyborObEwDef def, DSWyborObEw.FKWyborObEwDefRow defRow)
        {
            var grupaPytania = dsWybObEw.FKWyborObEwPytania.First(p => p.NrPytania == (short)def.nrPytania.Value);

            defRow.OkresO = (short)def.okresO;
            defRow.OperDef = def.operDef;
            defRow.WyborObEwSymbDef = def.wyborObEwSymbDef;
            defRow.WyborObEwLpGrupy = (short)def.wyborObEwLpGrupy;
            defRow.NrPytania = (short)def.nrPytania;

            defRow.WyborObEwLpDef = (short)def.wyborObEwLpDef;
            // Action and definition kind go into the row as strings, the form PokazStatusWyborObEw
            // compares.
            defRow.WyborObEwDzialanie = def.wyborObEwDzialanie.Value.ToString();
            defRow.WyborObEwRodzDef = def.wyborObEwRodzDef.Value.ToString();
            defRow.WyborObEwKlucz = def.wyborObEwKlucz;
            defRow.WyborObEwKluczOd = def.wyborObEwKluczOd;
            defRow.WyborObEwKluczDo = def.wyborObEwKluczDo;
            defRow.WyborObEwKluczMaska = def.wyborObEwKluczMaska;

            defRow.OperZaloz = def.operZaloz;
            defRow.DataCzasZaloz = def.dataCzasZaloz.Value;
            defRow.Oper = def.oper;
            defRow.DataCzas = def.dataCzas.Value;

            // The two "selection by" texts come from the question row, not from the definition, so
            // they follow the question table loaded on Load.
            defRow.FKWyborObEwPytaniaWyborWg1 = grupaPytania.WyborWg1;
            defRow.FKWyborObEwPytaniaWyborWg2 = grupaPytania.WyborWg2;

            // Fills the row's description columns from the keys copied above, so it must come
            // after them.
            cZarzadzanie.WybObEwUzupelnijKolumnyOpisowe(defRow);

        }

        /// <summary>
        /// Takes a code kept in zastosowanyWyborObEw or returned by the popup: the part before '|'
        /// is "P" for a private symbol, the part after it is the symbol. The code must contain '|',
        /// since parts[1] is read.
        /// </summary>
        private void ZastosujWyborObEw(string wyborObEwKod)
        {
            var parts = wyborObEwKod.Split('|');
            ZastosujWyborObEw(parts[1], parts[0] == "P");
        }

        /// <summary>
        /// Replaces the grid with a saved selection. The code is stored before loading, so the
        /// popup reopens on it even when loading fails. Clearing first keeps rows of two selections
        /// from mixing; any exception from the loads is swallowed, leaving the grid empty or partly
        /// filled and, if DajWyborObEwWykaz did not return, the previous header in place.
        /// </summary>
        private void ZastosujWyborObEw(string wyborObEwSymbol, bool symbolPrywatny)
        {
            var newVal = (symbolPrywatny ? "P" : "G") + "|" + wyborObEwSymbol;
            zastosowanyWyborObEw = newVal;

            dsWybObEw.FKWyborObEwDef.Clear();
            try
            {
                cZarzadzanie.DajWyborObEwDefinicje(dsWybObEw, wyborObEwSymbol, symbolPrywatny);
                wyborObEwWykaz = cZarzadzanie.DajWyborObEwWykaz(wyborObEwSymbol, symbolPrywatny);
            }
            catch { }
            PokazStatusWyborObEw();
        }

        /// <summary>
        /// Shows which selection the grid holds: with no rows, all objects. Otherwise the label
        /// names the saved selection from wyborObEwWykaz only when the grid matches that saved
        /// selection row for row; any difference shows "(robocza definicja)". It runs on every
        /// ListChanged of the grid's binding.
        /// </summary>
        private void PokazStatusWyborObEw()
        {
            if (bdsWybObEw.Count == 0)
            {
                lblWyborObEwStatus.Text = "Brak definicji (wszystkie obiekty)";
                return;
            }

            var statusText = "(robocza definicja)";
            if (!string.IsNullOrEmpty(wyborObEwWykaz.wyborObEwSymbDef))
            {
                try
                {
                    var dsRob = new DSWyborObEw();
                    // Reloads the saved rows into a separate data set; a non-empty operDef is
                    // passed as the private flag.
                    cZarzadzanie.DajWyborObEwDefinicje(dsRob, wyborObEwWykaz.wyborObEwSymbDef, wyborObEwWykaz.operDef != "");

                    // Counts must agree before rows are compared; a saved selection of three rows
                    // against a grid left with two after a deletion goes straight to the working
                    // label.
                    if (dsRob.FKWyborObEwDef.Count == dsWybObEw.FKWyborObEwDef.Count)
                    {
                        // Both sides are sorted by group number, then number within the group, so
                        // rows pair by position. The loop compares question texts, action, kind,
                        // mask and key fields but not the numbers themselves, so renumbering alone
                        // does not make rows differ.
                        var f1a = dsRob.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        var f1 = dsWybObEw.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
                        var identyczne = true;

                        for (int i = 0; i < f1.Length; i++)
                        {
                            var fa = f1a[i];
                            var fz = f1[i];

                            if (fa.FKWyborObEwPytaniaWyborWg1 != fz.FKWyborObEwPytaniaWyborWg1 || fa.FKWyborObEwPytaniaWyborWg2 != fz.FKWyborObEwPytaniaWyborWg2 ||
                                fa.WyborObEwDzialanie != fz.WyborObEwDzialanie || fa.WyborObEwRodzDef != fz.WyborObEwRodzDef ||
                                fa.WyborObEwKluczMaska != fz.WyborObEwKluczMaska || fa.WyborObEwKlucz != fz.WyborObEwKlucz ||
                                fa.WyborObEwKluczDo != fz.WyborObEwKluczDo || fa.WyborObEwKluczOd != fz.WyborObEwKluczOd)
                            {
                                identyczne = false;
                                break;
                            }
                        }

                        // The saved name is shown only when every pair matched.
                        if (identyczne) statusText = wyborObEwWykaz.wyborObEwNzDef;
                    }
                }
                catch { }

            }

            lblWyborObEwStatus.Text = statusText;
        }

        /// <summary>
        /// Sets the two mutually exclusive boxes from parameter "010SplitPayment": when it is on,
        /// split payment is checked and accumulation cleared, otherwise the reverse. A change of
        /// Checked raises the CheckedChanged handlers, which keep the exclusion and call
        /// UstawForme.
        /// </summary>
        private void ZaznaczDomyslneOpcjeWgParametrow()
        {
            if (cntrl.DajWartoscParametruBool("010SplitPayment"))
            {
                chbKumulacja.Checked = false;
                chbSplitPayment.Checked = true;
            }
            else
            {
                chbKumulacja.Checked = true;
                chbSplitPayment.Checked = false;
            }
        }

        /// <summary>
        /// The question rows must be loaded before any definition is copied into the grid, because
        /// PrzepiszFKWyborObEwDefDoDataRow looks its question up among them.
        /// </summary>
        private void FrmHBDyspozycjePrzelewuFK_D_Load(object sender, EventArgs e)
        {
            cZarzadzanie.DajWyborObEwPytania(dsWybObEw);
            ZaznaczDomyslneOpcjeWgParametrow();
        }

        /// <summary>
        /// Serves both dictionary fields, pskSySlow and pskSySlow2, which the designer wires to
        /// this handler; jedenKth picks the field read and written. The previous text is kept so a
        /// cancelled search, returning null, puts it back. The search uses category 'K', the
        /// category the validators require.
        /// </summary>
        private void pskSySlow_OnSzukajClick(object sender, EventArgs args)
        {
            string tr = pskSySlow.Text;
            if (!jedenKth) tr = pskSySlow2.Text;
            XNagObEw x = cntrlXNag.Szukaj('K', this);

            if (x != null)
            {
                if (jedenKth)
                    pskSySlow.Text = x.sySlow;
                else
                    pskSySlow2.Text = x.sySlow;
            }
            else
            {
                try
                {
                    if (jedenKth)
                        pskSySlow.Text = tr;
                    else
                        pskSySlow2.Text = tr;
                }
                catch { }
            }
        }

        /// <summary>
        /// The dictionary must exist with kategoria 'K'; otherwise the error is set, but the method
        /// goes on. On the single-contractor tab, when the dictionary no longer equals
        /// pskSyKth.CzlonPo, contractor and account are cleared and the contractor lookup moved to
        /// the new dictionary, so no symbol from the old dictionary survives.
        /// </summary>
        private void pskSySlow__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            XNagObEw x = XNagObEw.DajXNagObEw(pskSySlow.Text);
            if (x == null || x.kategoria != 'K')
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowy symbol słownika";
            }
            if (jedenKth && pskSyKth.CzlonPo != pskSySlow.Text)
            {
                pskSyKth.Text = "";
                pskSyKth.Wartosc = null;
                pskSyKth.CzlonPo = pskSySlow.Text;
                pskXKonto.Text = "";
                pskXKonto.Wartosc = null;
            }
        }

        /// <summary>
        /// Moves the contractor lookup to the current dictionary, then searches it starting from
        /// the typed text; a cancelled search restores that text. Exceptions from the search are
        /// swallowed.
        /// </summary>
        private void pskSyKth_OnSzukajClick(object sender, EventArgs args)
        {
            string tr = pskSyKth.Text;
            try
            {
                pskSyKth.CzlonPo = pskSySlow.Text;

                XSlKth x = cntrXSlKth.Szukaj(pskSySlow.Text, tr, this);
                if (x != null)
                {
                    pskSyKth.Text = x.syKth;
                }
                else
                {
                    try
                    {
                        pskSyKth.Text = tr;
                    }
                    catch { }
                }
            }
            catch { }

        }

        /// <summary>
        /// The contractor must exist in the dictionary and have a default bank account. A blank
        /// account field receives that default. A filled field must name a known account; if that
        /// account's syKlucz is another contractor, the default replaces it. For example,
        /// contractor A's account left in the field after switching to B becomes B's default
        /// account, while an account of B itself is kept.
        /// </summary>
        private void pskSyKth__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            if (!XSlKth.CzyIstnieje(pskSySlow.Text, pskSyKth.Text))
            {
                e.CriticalError = true;
                e.ErrorMessage = "Brak kontrahenta w słowniku";
                return;
            }

            XKontaBankowe kontoKthDomyslne = XKontaBankowe.DajKontoDomyslne(pskSySlow.Text, pskSyKth.Text);
            if (kontoKthDomyslne == null)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Kontrahent nie posiada konta bankowego";
                return;
            }
            else   //wpisuje konto domyślne tylko, gdy nie jest wypełniona wcześniej wybrana wartoscia
            {
                if (string.IsNullOrWhiteSpace(pskXKonto.Text))
                {
                    // The account's key goes into CzlonPrzed together with the number in the text,
                    // the same pair pskXKonto_OnSzukajClick writes.
                    pskXKonto.CzlonPrzed = kontoKthDomyslne.I_DajKlucz();
                    pskXKonto.Text = kontoKthDomyslne.nrKonta;
                    return;
                }
                else
                {
                    var kontoTmp = XKontaBankowe.DajDlaNrKonta(pskXKonto.Text);
                    if (kontoTmp == null)
                    {
                        e.CriticalError = true;
                        e.ErrorMessage = "Nieprawidłowe konto bankowe";
                        return;
                    }
                    else if (kontoTmp.syKlucz != pskSyKth.Text)
                    {
                        pskXKonto.CzlonPrzed = kontoKthDomyslne.I_DajKlucz();
                        pskXKonto.Text = kontoKthDomyslne.nrKonta;
                    }
                }
            }
        }

        /// <summary>
        /// Searching accounts needs a contractor; with an empty symbol nothing happens. The lookup
        /// is built for this dictionary and contractor, and a chosen account is written as key and
        /// number; exceptions from the search are swallowed.
        /// </summary>
        private void pskXKonto_OnSzukajClick(object sender, EventArgs args)
        {
            if (string.IsNullOrEmpty(pskSyKth.Text)) return;

            var cntrlXKont = new CntrlXKontaBankowe(CntrlXKontaBankowe.Slownik.UczestnicyPrelewuZewn, upr, okres, pskSySlow.Text, pskSyKth.Text);
            try
            {
                var konto = cntrlXKont.Szukaj(this);
                if (konto != null)
                {
                    pskXKonto.CzlonPrzed = konto.I_DajKlucz();
                    pskXKonto.Text = konto.nrKonta;
                }
            }
            catch { }
        }

        /// <summary>
        /// Checks only that the number is a known account; whether it belongs to the contractor is
        /// handled in pskSyKth__CustomValidation. The local xkonto hides the field of the same
        /// name.
        /// </summary>
        private void pskXKonto__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            XKontaBankowe xkonto = XKontaBankowe.DajDlaNrKonta(pskXKonto.Text);
            if (xkonto == null)
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowe konto bankowe";
                return;
            }
        }

        #region Wybór obiektów ewid.

        /// <summary>
        /// The new group number is one above the highest in the grid, or 1 for an empty grid:
        /// groups 1 and 3 give 4. Every definition the editor returns becomes a row; if one fails
        /// to copy, the error is shown and the rows added before it stay.
        /// </summary>
        private void btnWybObEwDopiszGrupe_Click(object sender, EventArgs e)
        {
            int newId;
            if (dsWybObEw.FKWyborObEwDef.Count > 0)
                newId = dsWybObEw.FKWyborObEwDef.Select(d => d.WyborObEwLpGrupy).Max() + 1;
            else
                newId = 1;

            using (var frm = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, newId, false, okres))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        foreach (var defOne in frm.DaneWprowadzone)
                        {
                            var defRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
                            PrzepiszFKWyborObEwDefDoDataRow(defOne, defRow);
                            dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRow);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Adds definitions to the group of the selected row; the editor receives that group number
        /// and the category of the group's question, Grupa1Pytania.
        /// </summary>
        private void btnWybObEwDopiszDefinicje_Click(object sender, EventArgs e)
        {
            if (bdsWybObEw.Current == null)
            {
                MessageBox.Show("Proszę wskazać lub dopisać grupę", "Dopisywanie definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var defRow = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
            var grupaPytania = defRow.FKWyborObEwPytaniaRow;

            using (var frm = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, defRow.WyborObEwLpGrupy, false, okres))
            {
                frm.DaneWprowadzoneKateria = grupaPytania.Grupa1Pytania;

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try                    {
                        foreach (var defOne in frm.DaneWprowadzone)
                        {
                            var defRowNew = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
                            PrzepiszFKWyborObEwDefDoDataRow(defOne, defRowNew);

                            // Each new row gets one above the highest number in its group, counted
                            // after the previous new row was added: a group holding 1 and 2 gets
                            // 3, then 4. A group with no rows makes Max throw, which the catch
                            // reports.
                            var newLpDef = dsWybObEw.FKWyborObEwDef.Where(d => d.WyborObEwLpGrupy == defRowNew.WyborObEwLpGrupy).Select(d => d.WyborObEwLpDef).Max() + 1;
                            defRowNew.WyborObEwLpDef = (short)newLpDef;

                            dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRowNew);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Edits the selected row in place: it is turned into a definition, handed to the editor as
        /// its only entry, and the first entry returned is copied back into the same row.
        /// </summary>
        private void btnWybObEwZmien_Click(object sender, EventArgs e)
        {
            if (bdsWybObEw.Current == null)
            {
                MessageBox.Show("Proszę wskazać definicję", "Zmiana definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            var defRow = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
            var def = FKWyborObEwDef.DataRow2FKWyborObEwDef(defRow);

            using (var frm = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, defRow.WyborObEwLpGrupy, false, okres))
            {
                frm.DaneWprowadzone = new FKWyborObEwDef[] { def };

                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        PrzepiszFKWyborObEwDefDoDataRow(frm.DaneWprowadzone[0], defRow);
                    }
                    catch (System.Exception ex)
                    {
                        OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
                    }
                }
            }
        }

        /// <summary>
        /// The Usun action removes the selected row and renumbers the rest of its group from 1 in
        /// table order: numbers 1, 2, 3 with 2 removed become 1, 2. Every other action clears the
        /// grid. Each change raises ListChanged, which refreshes the status.
        /// </summary>
        private void btnWybObEwUsun_CommandClick(object sender, DropDownClickEventArgs args)
        {
            if (args.Akcja == DropDownClickAkcja.Usun)
            {
                if (bdsWybObEw.Current != null)
                {
                    var defRow = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
                    var grupa = defRow.WyborObEwLpGrupy;

                    dsWybObEw.FKWyborObEwDef.RemoveFKWyborObEwDefRow(defRow);

                    short i = 1;
                    foreach (var row in dsWybObEw.FKWyborObEwDef)
                    {
                        if (row.WyborObEwLpGrupy == grupa)
                        {
                            row.WyborObEwLpDef = i;
                            i++;
                        }
                    }
                }
            }
            else
            {
                dsWybObEw.FKWyborObEwDef.Clear();
            }
        }

        /// <summary>
        /// Keeps the status label in step with every change to the grid, including loads and
        /// clearing.
        /// </summary>
        private void bdsWybObEw_ListChanged(object sender, ListChangedEventArgs e)
        {
            PokazStatusWyborObEw();
        }

        #endregion

        /// <summary>
        /// The popup opens on the code last applied, null before any; a confirmed choice without
        /// error is applied, replacing the grid.
        /// </summary>
        private void lnkWyborObEw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            var popup = new PopWyborObEw(okres);
            popup.WyborObEw = zastosowanyWyborObEw;
            popup.PokazPopup(upr, (Control)sender, delegate(object s, PopupEventArgs args)
            {
                if (!args.CzyAnulowano && args.Blad == null)
                {
                    ZastosujWyborObEw(popup.WyborObEw);
                }
            });
        }

        /// <summary>
        /// Builds listRet from the settlements of the active tab and shows the total and title in
        /// numKwota and txtTytulem. Earlier results are dropped only after the user confirms. Once
        /// anything is prepared, the other tabs are disabled so the results stay paired with the
        /// tab that made them.
        /// </summary>
        private void btnRozrach_Click(object sender, EventArgs e)
        {
            if (listRet != null && listRet.Count > 0)
            {
                if (MessageBox.Show(this, string.Format("Operacja spowoduje wyczyszczenie poprzednich przelewów ({0}). Czy kontynuujesz  ", listRet.Count), "Decyzja", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.No)
                    return;
            }
            // The splash is hidden while selection dialogs run and shown again for processing;
            // every exit closes it.
            var dialog = new SplashDialog("Przygotowanie przelewów", "Trwa pobieranie rozrachunków");
            dialog.Show();

            Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>> ddr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();
            // The list is replaced before reading; a cancelled selection returns early leaving
            // this empty list, not null.
            listRet = new List<Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>>();

            if (jedenKth)   //jeden kontrahent
            {
                dialog.Hide();
                // Selection dialog for one contractor in our account's currency; it returns null
                // when cancelled.
                DataTable dtRoz = CntrlWyborDokumentow.WybierzDokumenty(xkonto.syWaluty, okres.okresO, "ZO", 
                                                                        pskSySlow.Text, pskSyKth.Text, this, "Wybór dokumentów do przelewów",
                                                                        okres, true, true, null, "", "", "", "", 0, 0, true, null, "", false);
                if (dtRoz == null)
                {
                    dialog.Close();
                    return;  //anulowano
                }
                dialog.UnHide();

                dialog.Napis = "Trwa przetwarzanie danych";

                if (dtRoz != null && dtRoz.Rows.Count > 0)
                {
                    // The amount per row is KwotaDoWyplatyWal minus KwotaDoZaplatyWal, parsed with
                    // the current culture. The total decides: positive builds transfers, negative
                    // shows a message, zero builds and shows nothing. For example, rows 500 − 0
                    // and 0 − 200 total 300.
                    var sumaDoWyplaty = dtRoz.AsEnumerable().Sum(rw => decimal.Parse(rw["KwotaDoWyplatyWal"].ToString()) - decimal.Parse(rw["KwotaDoZaplatyWal"].ToString()));
                    if (sumaDoWyplaty > 0)
                    {
                        numKwota.Wartosc = sumaDoWyplaty;
                        // Distinct document numbers, in first-seen order, make the title.
                        var lista = dtRoz.AsEnumerable().Select(rw => rw["nrDokumentu"]).ToList().Distinct().ToList();

                        if (!chbKwotyDoTresci.Checked)
                            txtTytulem.Text = string.Join(", ", lista);
                        else //jako tytuł podajemy numer i kwotę dokumentu
                        {
                            // With amounts in the title, each number gets its summed amount
                            // formatted F0, i.e. rounded to whole units: rows 100.40 and 20.20 of
                            // one document show as its number followed by "- 121".
                            Dictionary<string, string> dicNrDokKwota = new Dictionary<string, string>();
                            lista.ForEach(nr => dicNrDokKwota.Add(nr.ToString(), 
                                                dtRoz.AsEnumerable().Where(r => r["nrDokumentu"].ToString() == nr.ToString()).Sum(rw =>
                                                decimal.Parse(rw["KwotaDoWyplatyWal"].ToString()) - decimal.Parse(rw["KwotaDoZaplatyWal"].ToString())).ToString("F0")));

                            List<string> tytul = new List<string>();
                            foreach (var para in dicNrDokKwota)
                            {
                                tytul.Add(para.Key + "- " + para.Value);
                            }

                            txtTytulem.Text = string.Join(", ", tytul);
                        }

                        // Template for this contractor holding our account data and the account
                        // from pskXKonto; each row gets a clone, so per-row changes never touch
                        // the template.
                        HBDyspozycjePrzelewu prz = new HBDyspozycjePrzelewu();

                        prz.system = "NFK";
                        prz.okresO = okres.okresO;
                        prz.sySlow = pskSySlow.Text;
                        prz.kontoNasze = xkonto.nrKonta;
                        prz.bankNasz = xkonto.I_PobierzOpis(xkonto.I_DajKlucz());
                        prz.kodProgWys = xkonto.hBProgram;
                        prz.syKth = pskSyKth.Text;

                        // Wartosc holds the resolved account; when it is null the transfers have
                        // no contractor account unless a document supplies one.
                        var kontoKth = (XKontaBankowe)pskXKonto.Wartosc;

                        if (kontoKth != null)
                        {
                            prz.kontoKth = kontoKth.nrKonta;
                            prz.kthBank = kontoKth.I_PobierzOpis(kontoKth.I_DajKlucz());
                        }

                        // One transfer per row, paired with the decree entry reloaded through
                        // DajObiekt from the row's keys.
                        ddr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();
                        foreach (DataRow rw in dtRoz.Rows)
                        {
                            HBDyspozycjePrzelewu prz1 = HBDyspozycjePrzelewu.Klonuj(prz);

                            FKRDekrety prk = FKRDekrety.DataRow2FKRDekrety(rw);
                            FKRDekrety prr = FKRDekrety.DajObiekt(prk.okresO, prk.rok, prk.mies, prk.dowodNr, prk.nrPozycjiKs, prk.nrDekretu, prk.zStrony, prk.nrPozycjiRozr);

                            var nrDok = rw["nrDokumentu"].ToString();

                            prz1.kwota = decimal.Parse(rw["KwotaDoWyplatyWal"].ToString()) - decimal.Parse(rw["KwotaDoZaplatyWal"].ToString());
                            prz1.kwotaReal = prz1.kwota;
                            // The reloaded entry's due date is used, or the current time when it
                            // has none.
                            prz1.terminZaplaty = (prr.dekretTermZapl != null) ? prr.dekretTermZapl : DateTime.Now;
                            prz1.tytulem = nrDok;

                            //przypisuje konto z FKDokNag, jeżeli jest tam podane:
                            FKDokNag dok = FKDokNag.DajObiektDokNr(prr.okresO, prr.rok, prr.mies, prr.dowodNr, nrDok);
                            // A document header whose account number is known to the account table
                            // overrides the contractor account for this transfer only.
                            if (dok != null)
                            {
                                if (!string.IsNullOrEmpty(dok.nrKonta))
                                {
                                    var konto1 = XKontaBankowe.DajDlaNrKonta(dok.nrKonta);
                                    if (konto1 != null)
                                    {
                                        prz1.kontoKth = konto1.nrKonta;
                                        prz1.kthBank = konto1.I_PobierzOpis(konto1.I_DajKlucz());
                                    }
                                }

                                //split payment
                                if (chbSplitPayment.Checked)
                                {
                                    // Net and gross sums over the document's positions; .Value
                                    // needs both sums to be non-null.
                                    List<FKDokPoz> det = FKDokPoz.DajWszystkoModyfikacja(dok);
                                    var ne = det.Sum(f => f.kwotaPozNetto).Value;
                                    var br = det.Sum(f => f.kwotaPozBrutto).Value;

                                    if (prz1.kwotaReal.Value != br && br != 0)
                                    {
                                        // The net part is scaled to the share of the gross being
                                        // paid, rounded to 2 decimals with halves rounded away
                                        // from zero. For example, net 100.00, gross 123.00 and a
                                        // payment of 61.50 give 100 × 61.50 / 123 = 50.00. The
                                        // scaling is used only when the payment differs from the
                                        // document gross, and it divides by that gross. With no
                                        // gross (no positions) the VAT share is unknown and the
                                        // whole payment is net.
                                        prz1.kwotaNetto = Math.Round(ne * prz1.kwotaReal.Value / br, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        prz1.kwotaNetto = br != 0 ? ne : prz1.kwotaReal.Value;
                                    }

                                    // VAT is the paid amount minus net, so net plus VAT equals the
                                    // amount: 61.50 with net 50.00 gives VAT 11.50.
                                    prz1.kwotaVAT = prz1.kwotaReal.Value - prz1.kwotaNetto;
                                    prz1.nrDokumentu = nrDok;
                                    prz1.wskSP = true;

                                    // Shows the net and VAT of the row just processed; with
                                    // several rows the label keeps the last.
                                    labelSplit.Text = " Netto: " + prz1.kwotaNetto.Value.ToString("N2") + " VAT: " + prz1.kwotaVAT.Value.ToString("N2");
                                    labelSplit.Visible = true;
                                }
                            }

                             // Each transfer object is its own key, so rows never collide here.
                             ddr.Add(prz1, new List<FKRDekrety> { prr });
                        }
                        listRet.Add(ddr);
                        // Groups the transfers by contractor account; the first transfer of a
                        // group is reused and overwritten with the sums, the due date from
                        // datetimeTerminZaplaty, the document numbers and all the group's entries.
                        // Accounts X (100, 50) and Y (30) give two transfers of 150 and 30;
                        // transfers without an account share the null key and merge as well.
                        if (chbKumulacja.Checked)
                        {
                            List<Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>> nList = new List<Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>>();
                            Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>> nDdr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();

                            foreach (var fkr in listRet)
                            {
                                nDdr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();
                                foreach (var ka in fkr.GroupBy(d => d.Key.kontoKth))
                                {
                                    List<FKRDekrety> dekr = new List<FKRDekrety>();
                                    var item = ka.First();
                                    HBDyspozycjePrzelewu prCopy = item.Key;
                                    decimal kw = 0;
                                    decimal kr = 0;
                                    List<string> listaNr = new List<string>();

                                    foreach (var el in ka)
                                    {
                                        kw += el.Key.kwota.Value;
                                        kr += el.Key.kwotaReal.Value;
                                        listaNr.Add(el.Key.nrDokumentu);
                                        dekr.AddRange(el.Value);
                                    }

                                    prCopy.kwota = kw;
                                    prCopy.kwotaReal = kr;
                                    prCopy.terminZaplaty = datetimeTerminZaplaty.Value;
                                    // For this tab with accumulation, btnOK_Click replaces this
                                    // title with txtTytulem's text.
                                    prCopy.tytulem = String.Join(",", listaNr);

                                    nDdr.Add(prCopy, dekr);
                                }
                                nList.Add(nDdr);
                            }
                            listRet = nList;
                        }

                        // Locks title, amount and the whole tab control so they stay matched to
                        // the prepared transfers.
                        txtTytulem.ReadOnly = true;
                        numKwota.ReadOnly = true;
                        tabC.Enabled = false;
                        txtTytulem.Focus();
                    }
                    else if (sumaDoWyplaty < 0)
                    {
                        dialog.Hide();
                        MessageBox.Show(this, "Kwota nie boże być ujemna!", "Błędny wybór");
                    }
                }
                else
                {
                    dialog.Hide();
                   MessageBox.Show(this, "Brak danych w wybranym przedziale", "Brak danych");
                }
            }
            else  //przedział kont
            {
                // Parameter "010WyborKth" is passed as the range selection's progress flag; when
                // it is set, the splash is hidden during the call.
                var showProgress = cntrl.DajWartoscParametruBool("010WyborKth");
                WyborKontParametry pWyborKont = null;
                // Account selection: none when the panel has no rows; by saved definition when the
                // panel says so, private when its operator equals the current login; otherwise the
                // rows are copied as entered definitions.
                var wkLista = ucWyborKontPanel1.WybraneKonta;

                //przypisanie parametrów wyboru kont
                if (wkLista.FKWyborKontDef.Count > 0)
                {
                    var wkWykaz = ucWyborKontPanel1.CzyWyborKontWgDefinicji ? ucWyborKontPanel1.WyborKontWykaz : null;

                    pWyborKont = new WyborKontParametry();

                    if (wkWykaz != null)
                    {
                        pWyborKont.WyborKontMetoda = WyborKontMetodaEnum.WgDefinicji;
                        pWyborKont.WyborKontSymbol = wkWykaz.wyborKontSymbDef;
                        pWyborKont.WyborKontSymbolPrywatny = wkWykaz.operator_ == upr.Login;
                    }
                    else
                    {
                        pWyborKont.WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
                        pWyborKont.WyborKontWprowadzanyDefinicja = new FKWyborKontDef[wkLista.FKWyborKontDef.Count];

                        var i = 0;
                        foreach (DSWybKont.FKWyborKontDefRow wkRow in wkLista.FKWyborKontDef)
                        {
                            pWyborKont.WyborKontWprowadzanyDefinicja[i] = FKWyborKontDef.DataRow2FKWyborKontDef(wkRow);
                            i++;
                        }
                    }
                }

                // Object selection is always sent as entered definitions copied from the grid,
                // even when they came from a saved selection; an empty grid sends null, the case
                // the status label shows as all objects.
                WyborObEwParametry pWyborObEw = null;
                if (dsWybObEw.FKWyborObEwDef.Count > 0)
                {
                    pWyborObEw = new WyborObEwParametry();

                    pWyborObEw.WyborObEwMetoda = WyborObEwMetodaEnum.Wprowadzany;
                    pWyborObEw.WyborObEwWprowadzanyDefinicja = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];

                    var i = 0;
                    foreach (var defRow in dsWybObEw.FKWyborObEwDef)
                    {
                        pWyborObEw.WyborObEwWprowadzanyDefinicja[i] = FKWyborObEwDef.DataRow2FKWyborObEwDef(defRow);
                        i++;
                    }
                }


                if (showProgress) dialog.Hide();
                // The title is locked before the call, so it stays read-only even if the selection
                // is cancelled.
                txtTytulem.ReadOnly = true;
                // A range bound is passed only when its control resolved a contractor (Wartosc not
                // null); otherwise null goes in for that bound. A null result means cancelled.
                DataTable dtRd = CntrlWyborDokumentow.WybierzDokumentyPrzedzial(xkonto.syWaluty, okres.okresO, pskSySlow2.Text, (pskSyKthOd.Wartosc == null) ? null : pskSyKthOd.Text,
                                                  (pskSyKthDo.Wartosc == null) ? null : pskSyKthDo.Text, datetimeTerminZaplatyOd.Value, datetimeTerminZaplatyDo.Value, this, okres, pWyborKont, pWyborObEw, showProgress, false);

                if (showProgress) dialog.UnHide();
                dialog.Napis = "Trwa przetwarzanie danych";

                if (dtRd == null)
                {
                    dialog.Close();
                    return;  //anulowano
                }

                if (dtRd != null && dtRd.Rows.Count > 0)
                {
                    // Totals over all rows fill numKwota and the title for display; the transfers
                    // are built per contractor below.
                    var kk = dtRd.AsEnumerable().Sum(rw => decimal.Parse(rw["Saldo"].ToString()));
                    numKwota.Wartosc = kk;
                    var lista = dtRd.AsEnumerable().Select(rw => rw["nrDokumentu"]).ToList().Distinct().ToList();
                    txtTytulem.Text = string.Join(", ", lista);

                    // One group per contractor symbol and account text, sorted; a contractor with
                    // two account numbers gives two groups, such as "A|x" and "A|y".
                    var listaKth = dtRd.AsEnumerable().Select(rw => rw["Analityka"].ToString() + "|" + rw["NrKontaBanku"].ToString()).Distinct().ToList();
                    listaKth.Sort();

                    decimal kwota = 0;
                    decimal vat = 0;

                    foreach (var kth in listaKth)
                    {
                        var parts = kth.Split('|');
                        var analityka = parts[0];
                        var kontoB = parts[1];
                        dialog.Napis = String.Format("Trwa przetwarzanie danych {0} kontrahent: {1}", Environment.NewLine, kth);
                        var rozrachunkiKth = dtRd.AsEnumerable().Where(rw => rw["Analityka"].ToString() == analityka && rw["NrKontaBanku"].ToString() == kontoB).ToList();

                        HBDyspozycjePrzelewu prz = new HBDyspozycjePrzelewu();

                        prz.system = "NFK";
                        prz.okresO = okres.okresO;
                        prz.sySlow = pskSySlow2.Text;
                        prz.kontoNasze = xkonto.nrKonta;
                        prz.bankNasz = xkonto.I_PobierzOpis(xkonto.I_DajKlucz());
                        prz.kodProgWys = xkonto.hBProgram;
                        prz.syKth = analityka;

                        // Spaces are stripped; a number not 26 characters long afterwards counts
                        // as absent, and the contractor's default account in pskSySlow2's
                        // dictionary is used. An account that cannot be found leaves account and
                        // bank empty.
                        kontoB = kontoB.Replace(" ", "");
                        if (kontoB.Length != 26) kontoB = "";   //ignoruje błedne numery kont

                        XKontaBankowe kontoKth;
                        if (string.IsNullOrEmpty(kontoB))
                            kontoKth = XKontaBankowe.DajKontoDomyslne(pskSySlow2.Text, analityka);
                        else
                            kontoKth = XKontaBankowe.DajDlaNrKonta(kontoB);

                        if (kontoKth != null)
                        {
                            prz.kontoKth = kontoKth.nrKonta;
                            prz.kthBank = kontoKth.I_PobierzOpis(kontoKth.I_DajKlucz());
                        }
                        else
                        {
                            prz.kontoKth = "";
                            prz.kthBank = "";
                        }

                        // Accumulation makes one transfer for the group, summing Saldo, titled
                        // with its distinct document numbers, or with each number's summed Saldo
                        // formatted F2 plus "zł" when amounts go into the title: rows 10.00 and
                        // 2.50 of one document give its number, " - ", 12.50 in the current
                        // culture's format and "zł".
                        if (chbKumulacja.Checked)
                        {
                            prz.kwota = rozrachunkiKth.Sum(rw => decimal.Parse(rw["Saldo"].ToString()));
                            prz.kwotaReal = prz.kwota;
                            prz.tytulem = string.Join(", ", rozrachunkiKth.Select(rw => rw["nrDokumentu"]).ToList().Distinct().ToList());

                            if (chbKwotyDoTresci.Checked)
                            {
                                Dictionary<string, string> dicNrDokKwota = new Dictionary<string, string>();
                                rozrachunkiKth.Select(rw => rw["nrDokumentu"]).ToList().Distinct().ToList().ForEach(nr => dicNrDokKwota.Add(nr.ToString(), rozrachunkiKth.Where(r => r["nrDokumentu"].ToString() == nr.ToString()).Sum(rw => decimal.Parse(rw["Saldo"].ToString())).ToString("F2")));

                                List<string> tytul = new List<string>();
                                foreach (var para in dicNrDokKwota)
                                {
                                    tytul.Add(para.Key + " - " + para.Value + "zł");
                                }

                                prz.tytulem = string.Join(", ", tytul);
                            }

                            var listaFKDR = rozrachunkiKth.Select(rw => rw).Select(rw => FKRDekrety.DataRow2FKRDekrety(rw)).ToList();
                            List<FKRDekrety> listFKRd = new List<FKRDekrety>();
                            // Entries are reloaded by their keys through DajObiekt, as in the
                            // single-contractor path.
                            listaFKDR.ForEach(r => listFKRd.Add(FKRDekrety.DajObiekt(r.okresO, r.rok, r.mies, r.dowodNr, r.nrPozycjiKs, r.nrDekretu, r.zStrony, r.nrPozycjiRozr)));

                            try
                            {
                                // The due date is the latest among the entries: the 10th and the
                                // 20th give the 20th. With no dates, Max on an empty sequence
                                // throws and the catch takes the end of the range.
                                prz.terminZaplaty = listFKRd.Where(r => r.dekretTermZapl.HasValue).Max(r => r.dekretTermZapl.Value);
                            }
                            catch
                            {
                                prz.terminZaplaty = datetimeTerminZaplatyDo.Value;
                            }

                            // Each accumulated transfer gets its own dictionary in listRet.
                            ddr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();
                            ddr.Add(prz, listFKRd);
                            listRet.Add(ddr);
                        }
                        else   //z rozbiciem na faktury
                        {
                            // Per-row path as on the single-contractor tab, but the amount comes
                            // from Saldo, the due date from the row's own entry prk rather than
                            // the reloaded prr, and each transfer gets its own dictionary.
                            foreach (DataRow rw in rozrachunkiKth)
                            {
                                HBDyspozycjePrzelewu prz1 = HBDyspozycjePrzelewu.Klonuj(prz);

                                FKRDekrety prk = FKRDekrety.DataRow2FKRDekrety(rw);
                                FKRDekrety prr = FKRDekrety.DajObiekt(prk.okresO, prk.rok, prk.mies, prk.dowodNr, prk.nrPozycjiKs, prk.nrDekretu, prk.zStrony, prk.nrPozycjiRozr);

                                var nrDok = rw["nrDokumentu"].ToString();

                                prz1.kwota = decimal.Parse(rw["Saldo"].ToString());
                                prz1.kwotaReal = prz1.kwota;
                                prz1.terminZaplaty = (prk.dekretTermZapl != null) ? prk.dekretTermZapl : DateTime.Now;
                                prz1.tytulem = nrDok;

                                //przypisuje konto z FKDokNag, jeżeli jest tam podane:
                                FKDokNag dok = FKDokNag.DajObiektDokNr(prr.okresO, prr.rok, prr.mies, prr.dowodNr, nrDok);
                                if (dok != null)
                                {
                                    if (!string.IsNullOrEmpty(dok.nrKonta))
                                    {
                                        var konto1 = XKontaBankowe.DajDlaNrKonta(dok.nrKonta);
                                        if (konto1 != null)
                                        {
                                            prz1.kontoKth = konto1.nrKonta;
                                            prz1.kthBank = konto1.I_PobierzOpis(konto1.I_DajKlucz());
                                        }
                                    }

                                    //split payment
                                    if (chbSplitPayment.Checked)
                                    {
                                        List<FKDokPoz> det = FKDokPoz.DajWszystkoModyfikacja(dok);
                                        var ne = det.Sum(f => f.kwotaPozNetto).Value;
                                        var br = det.Sum(f => f.kwotaPozBrutto).Value;

                                        if (prz1.kwotaReal.Value != br && br != 0)
                                        {
                                            prz1.kwotaNetto = Math.Round(ne * prz1.kwotaReal.Value / br, 2, MidpointRounding.AwayFromZero);
                                        }
                                        else
                                        {
                                            prz1.kwotaNetto = br != 0 ? ne : prz1.kwotaReal.Value;
                                        }

                                        prz1.kwotaVAT = prz1.kwotaReal.Value - prz1.kwotaNetto;
                                        prz1.nrDokumentu = nrDok;
                                        prz1.wskSP = true;

                                        // Running totals cover every split-payment row of every
                                        // contractor in this run, so the label shows sums rather
                                        // than the last row.
                                        kwota += prz1.kwotaNetto.Value;
                                        vat += prz1.kwotaVAT.Value;
                                        labelSplit.Text = " Netto: " + kwota.ToString("F2") +  " VAT: " + vat.ToString("F2");
                                        labelSplit.Visible = true;
                                    }
                                }


                                ddr = new Dictionary<HBDyspozycjePrzelewu, List<FKRDekrety>>();
                                ddr.Add(prz1, new List<FKRDekrety> { prr });
                                listRet.Add(ddr);
                            }
                        }
                    }
                }
                else
                {
                    if (dialog.Visible) dialog.Hide();
                    MessageBox.Show(this, "Brak danych w wybranym przedziale", "Brak danych");
                }
            }

            // A run that prepared nothing ends with null, which btnOK_Click answers with Cancel.
            if (listRet.Count == 0) listRet = null;

            if (listRet != null)
            {
                // Other pages are disabled; tabC_Selecting then refuses them, so jedenKth cannot
                // change while results exist.
                for (int i = 0; i < tabC.TabCount; i++)
                {
                    if (tabC.TabPages[i] != tabC.SelectedTab)
                        tabC.TabPages[i].Enabled = false;
                }
            }

            dialog.Close();
        }

        /// <summary>
        /// Accumulation and split payment exclude each other; checking one clears the other, while
        /// both may be unchecked. UstawForme follows the accumulation state.
        /// </summary>
        private void chbKumulacja_CheckedChanged(object sender, EventArgs e)
        {
            if (chbKumulacja.Checked)
                chbSplitPayment.Checked = false;
            UstawForme();
        }

        /// <summary>
        /// Unchecking hides the net/VAT label left by an earlier run.
        /// </summary>
        private void chbSplitPayment_CheckedChanged(object sender, EventArgs e)
        {
            if (chbSplitPayment.Checked)
                chbKumulacja.Checked = false;
            else
                labelSplit.Visible = false;
        }

        /// <summary>
        /// The "Tytulem" label and the single due date appear only for one contractor with
        /// accumulation, the only case where btnOK_Click copies title and date into the transfers;
        /// otherwise the box holds document numbers.
        /// </summary>
        private void UstawForme()
        {
            labelTytul.Text = jedenKth && chbKumulacja.Checked ? "Tytulem" : "Numery dokumentów";
            datetimeTerminZaplaty.Visible = jedenKth && chbKumulacja.Checked;
            labelTerminZaplaty.Visible = jedenKth && chbKumulacja.Checked;
        }

        #region Parametry tabów

        /// <summary>
        /// Keeps jedenKth in step with the visible tab and updates the labels that depend on it.
        /// </summary>
        private void tabC_SelectedIndexChanged(object sender, EventArgs e)
        {
            jedenKth = tabC.SelectedTab == tab1Kth;
            UstawForme();
            
        }

        /// <summary>
        /// Refuses a switch to a page that btnRozrach_Click has disabled.
        /// </summary>
        private void tabC_Selecting(object sender, TabControlCancelEventArgs e)
        {
            e.Cancel = !e.TabPage.Enabled;
        }

        /// <summary>
        /// Same dictionary check as pskSySlow__CustomValidation, for the range tab. On a change of
        /// dictionary both bounds move to it and reset to its first and last symbols, as
        /// WypelnijKontrolki sets them; only pskSyKthOd.CzlonPo is compared because both bounds are
        /// always set together.
        /// </summary>
        private void pskSySlow2__CustomValidation(object sender, CustomValidationEventArgs e)
        {
            XNagObEw x = XNagObEw.DajXNagObEw(pskSySlow2.Text);
            if (x == null || x.kategoria != 'K')
            {
                e.CriticalError = true;
                e.ErrorMessage = "Nieprawidłowy symbol słownika";
            }
            if (!jedenKth && pskSyKthOd.CzlonPo != pskSySlow2.Text)
            {
                pskSyKthOd.Text = "";
                pskSyKthOd.Wartosc = null;
                pskSyKthOd.CzlonPo = pskSySlow2.Text;
                pskSyKthOd.Text=XSlKth.DajPierwszySymbolDlaSySlow(pskSySlow2.Text);

                pskSyKthDo.Text = "";
                pskSyKthDo.Wartosc = null;
                pskSyKthDo.CzlonPo = pskSySlow2.Text;
                pskSyKthDo.Text = XSlKth.DajOstatniSymbolDlaSySlow(pskSySlow2.Text);
            }
            
        }

        /// <summary>
        /// Same search pattern as pskSyKth_OnSzukajClick, in pskSySlow2's dictionary, for the lower
        /// bound.
        /// </summary>
        private void pskSyKthOd_OnSzukajClick(object sender, EventArgs args)
        {
            string tr = pskSyKthOd.Text;
            try
            {
                pskSyKthOd.CzlonPo = pskSySlow2.Text;

                XSlKth x = cntrXSlKth.Szukaj(pskSySlow2.Text, tr, this);
                if (x != null)
                {
                    pskSyKthOd.Text = x.syKth;
                }
                else
                {
                    try
                    {
                        pskSyKthOd.Text = tr;
                    }
                    catch { }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same search pattern for the upper bound of the contractor range.
        /// </summary>
        private void pskSyKthDo_OnSzukajClick(object sender, EventArgs args)
        {
            string tr = pskSyKthDo.Text;
            try
            {
                pskSyKthDo.CzlonPo = pskSySlow2.Text;

                XSlKth x = cntrXSlKth.Szukaj(pskSySlow2.Text, tr, this);
                if (x != null)
                {
                    pskSyKthDo.Text = x.syKth;
                }
                else
                {
                    try
                    {
                        pskSyKthDo.Text = tr;
                    }
                    catch { }
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// Validates every control through InfraFormExtender. With nothing prepared the result is
        /// Cancel; otherwise OK, and for one contractor with accumulation every transfer takes the
        /// current title and due date, overriding what btnRozrach_Click set. The due date can still
        /// be changed after preparing, since only title, amount and tabs are locked. The form
        /// closes even when validation fails, without OK being set.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (InfraFormExtender.Validate(this))
            {
                if (listRet == null)
                {
                    this.DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }

                this.DialogResult = DialogResult.OK;
                if (jedenKth && chbKumulacja.Checked)
                {
                    foreach (var fkr in listRet)
                    {
                        foreach (var para in fkr)
                        {
                            var prCopy = para.Key;
                            prCopy.tytulem = txtTytulem.Text;
                            prCopy.terminZaplaty = datetimeTerminZaplaty.Value;
                        }
                    }
                }
            }
            Close();
        }
    }
}
