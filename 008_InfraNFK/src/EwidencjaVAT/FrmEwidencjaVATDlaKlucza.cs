/*
 * Shows the VAT register rows behind one key row (a register kind or a register, with its
 * accounting and tax periods) in a separate window that reuses the UCEwidencjaVAT control. The
 * constructor copies the caller's per-tab ordering and sums state into three-element arrays
 * indexed by tab, so edits here stay local. Load hides the tabs above the key level, builds
 * ParametryEwVAT through UstawParametry, lists the selection parameters and then fills a cloned
 * DSEwidencjaVAT with only the key's child rows. The ordering, additional-sums and only-sums
 * controls all change the per-tab arrays and then rerun UstawParametry, which rebuilds parametry,
 * refreshes the panel and hands the parameters to the control.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Infra.Formy;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.Typy;
using Infra.XInfra;
using Infra.NFK;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.Narzedzia;


using C1.Win.C1FlexGrid;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.EwidencjaVAT {
    /// <summary>
    /// W formie wyswietlana jest ewidencja VAT - Klucza
    /// </summary>
    public partial class FrmEwidencjaVATDlaKlucza : Form {
        Uprawnienia upr;
        /// <summary>
        /// Its Kod is the first part of the key ("Kod/kind") under which ordering definitions are
        /// read and saved.
        /// </summary>
        KodOpis funkcja;
        /// <summary>
        /// Load only accepts "VatRdRej" or "VatRej"; any other value makes UkryjZakladki throw.
        /// obiektEwVatKlucz must be a row of the matching typed table, because it is cast to that
        /// row type.
        /// </summary>
        string rodzajEwVatKlucz;
        DataRow obiektEwVatKlucz;

        /// <summary>
        /// ds is the working copy built by UstawDane; dsKlucza is the caller's data set, which is
        /// only read here.
        /// </summary>
        DSEwidencjaVAT ds;
        DSEwidencjaVAT dsKlucza;
        ParametryEwVAT parametry;
        /// <summary>
        /// Array of default-parameter entries from which parametry is rebuilt each time;
        /// UstawParametry replaces it, and in the WgDefinicji case also changes one entry's value
        /// in place.
        /// </summary>
        FKWartDomyslnePar[] parametryTab;

        CntrlEwidencjaVAT cntrl;
        CntrlZarzadzanieRaportami cZarzadzanie;
        CntrlObrotySalda cObrotySalda;
        XOkresy okres;

        /// <summary>
        /// One background colour per tab, indexed like the tab arrays below.
        /// </summary>
        Color[] koloryZakladek = new Color[3];

        /// <summary>
        /// Re-entry guard for UstawParametry; setting the check box or calling ZastosujTylkoSumy
        /// inside it would otherwise start a nested rebuild.
        /// </summary>
        bool blokadaZmianyParametrow = false;
        /// <summary>
        /// Stays false during Load's first passes, so OdswiezGrid does nothing until the tabs and
        /// parameters are ready.
        /// </summary>
        bool gridPokazany = false;

        /// <summary>
        /// Per-tab state; index 0 pairs with the VatFaktury tab, 1 with VatRej and 2 with VatRdRej,
        /// as OdswiezGrid shows. A null definition in zastosowanaDefinicjaUporzadkownia means the
        /// ordering was entered by hand.
        /// </summary>
        bool[] uporzadkowanieSprawozdawcze = new bool[] { true, true, true };
        XRaportySort[] zastosowanaDefinicjaUporzadkownia = new XRaportySort[] { null, null, null };
        string[] zastosowaneUporzadkowanieDefinicja = new string[3];
        string[] zastosowaneUporzadkowanieOpis = new string[3];
        string[][] zastosowaneDodatkoweSumy = new string[][] { null, null, null };
        bool[] zastosowaneTylkoSumy = new bool[] { false, false, false };
        /// <summary>
        /// Empty or null means no status filter; both are passed on as null.
        /// </summary>
        StatusVATEnum[] wybraneStatusyVAT = new StatusVATEnum[0];
        string wybranyStatusOperacjiKod = string.Empty;

        /// <summary>
        /// All array arguments must be non-null, since each is cloned without a check.
        /// </summary>
        public FrmEwidencjaVATDlaKlucza(
            Uprawnienia upr,
            KodOpis funkcja,
            string rodzajEwVatKlucz, DataRow obiektEwVatKlucz,
            DSEwidencjaVAT ds, ParametryEwVAT parametry, FKWartDomyslnePar[] parametryTab,
            bool[] zastosowaneuporzadkowanieSprawozdawcze, XRaportySort[] zastosowanaDefinicjaUporzadkownia,
            string[] zastosowaneUporzadkowanieDefinicja, string[] zastosowaneUporzadkowanieOpis,
            string[][] zastosowaneDodatkoweSumy, bool[] zastosowaneTylkoSumy,
            StatusVATEnum[] wybraneStatusyVAT, string wybranyStatusOperacjiKod,
            XOkresy okres) {
            InitializeComponent();
            this.okres = okres;
            // The form stays invisible until the end of Load, so the intermediate layouts are not
            // seen.
            this.Opacity = 0;

            this.upr = upr;
            this.funkcja = funkcja;
            this.rodzajEwVatKlucz = rodzajEwVatKlucz;
            this.obiektEwVatKlucz = obiektEwVatKlucz;
            this.dsKlucza = ds;

            this.parametry = parametry;
            this.parametryTab = parametryTab;
            // Cloning means later writes to these arrays do not reach the caller's arrays.
            this.uporzadkowanieSprawozdawcze = (bool[])zastosowaneuporzadkowanieSprawozdawcze.Clone();
            this.zastosowanaDefinicjaUporzadkownia = (XRaportySort[])zastosowanaDefinicjaUporzadkownia.Clone();
            this.zastosowaneUporzadkowanieDefinicja = (string[])zastosowaneUporzadkowanieDefinicja.Clone();
            this.zastosowaneUporzadkowanieOpis = (string[])zastosowaneUporzadkowanieOpis.Clone();
            this.zastosowaneDodatkoweSumy = (string[][])zastosowaneDodatkoweSumy.Clone();
            // The outer Clone copies only references, so each non-null inner array is copied as
            // well and the two jagged arrays share no inner array.
            for(int i = 0; i < zastosowaneDodatkoweSumy.Length; i++){
                if(zastosowaneDodatkoweSumy[i] != null)
                    this.zastosowaneDodatkoweSumy[i] = (string[])zastosowaneDodatkoweSumy[i].Clone();
            }
            this.zastosowaneTylkoSumy = (bool[])zastosowaneTylkoSumy.Clone();
            // Unlike the arrays above, this one is kept by reference.
            this.wybraneStatusyVAT = wybraneStatusyVAT;
            this.wybranyStatusOperacjiKod = wybranyStatusOperacjiKod;

            // The three controllers share the same rights and period as the control initialised
            // below.
            cntrl = new CntrlEwidencjaVAT(upr, okres);
            cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
            cObrotySalda = new CntrlObrotySalda(upr, okres);

            // Each colour falls back to the panel's own background when no colour is set for that
            // symbol.
            koloryZakladek[0] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "40KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[1] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "45KolRozrK", pnlParametryPodstawowe.BackColor);
            koloryZakladek[2] = FKParKolory.DajKolorStosowanyLubDomyslny(okres.okresO, "50KolRozrK", pnlParametryPodstawowe.BackColor);

            lblKlucz.Font = new Font(lblKlucz.Font, FontStyle.Bold);

            ucEwidencjaVAT.Init(upr, okres);
            ucEwidencjaVAT.PokazKolumneAkcjaNaKluczu = false;
        }

        #region Skróty właściwości
        /// <summary>
        /// Kind of the tab now active in the control; most helpers below work on this kind.
        /// </summary>
        private string RodzajEwVAT {
            get {
                return ucEwidencjaVAT.RodzajEwVAT; ;
            }
        }

        /// <summary>
        /// False when the control reports a null or empty kind; then the ordering and sums row is
        /// hidden and its labels show (brak).
        /// </summary>
        private bool CzyEwidencja {
            get {
                return !string.IsNullOrEmpty(RodzajEwVAT);
            }
        }

        #endregion

        #region Ustawienie parametrów i ich wyświetlania

        /// <summary>
        /// Dane w gornym panelu i gridzie są określane parametrami.
        /// Tutaj sa ustawiane parametry
        /// </summary>
        private void UstawWyborParametrowDlaZakladki() {
            // The colour is taken by the active tab index, so that index must be 0, 1 or 2.
            Color kolorZakladki = koloryZakladek[ucEwidencjaVAT.AktywnaZakladkaIndex];
            if (CzyEwidencja) {
                pnlDodatkoweUporzadkowanie.Visible = true;
                pnlDodatkoweUporzadkowanie.BackColor = kolorZakladki;
            }
            else {
                pnlDodatkoweUporzadkowanie.Visible = false;
            }
        }

        /// <summary>
        /// Zwraca indeks parametru o podanym symbolu lub -1, gdy go brak
        /// </summary>
        private int ZnajdzIndexParametru(string symbolParametru) {
            // Linear search returning the first match; a null array also gives -1.
            int index = -1;
            if (parametryTab != null) {
                for (int i = 0; i < parametryTab.Length; i++) {
                    if (parametryTab[i].wDomSymbPar == symbolParametru) {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        /// <summary>
        /// Ustawia parametr w parametrach i uruchamia UstawParametry z nowym zestawem parametrów
        /// </summary>
        private void UstawParametr(FKWartDomyslnePar parametr, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald) {
            // Works on a copy so parametryTab keeps its old entries until UstawParametry stores
            // the new array.
            int index = ZnajdzIndexParametru(parametr.wDomSymbPar);
            FKWartDomyslnePar[] noweParametryTab;
            if (index >= 0) {
                // Found: for example 4 entries with the symbol at index 2 gives a new 4-entry
                // array with index 2 replaced.
                noweParametryTab = new FKWartDomyslnePar[parametryTab.Length];
                Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
                noweParametryTab[index] = parametr;
            }
            else {
                // Not found: the same 4 entries give 5, with the new parameter last.
                noweParametryTab = new FKWartDomyslnePar[parametryTab.Length + 1];
                Array.Copy(parametryTab, noweParametryTab, parametryTab.Length);
                noweParametryTab[noweParametryTab.Length - 1] = parametr;
            }
            UstawParametry(noweParametryTab, tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);
        }

        /// <summary>
        /// Ustawia parametry wyboru i tworzy parametry do załadowania
        /// </summary>
        private void UstawParametry(FKWartDomyslnePar[] noweParametryTab, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald) {
            // A call made while a rebuild is running is dropped, not queued.
            if (blokadaZmianyParametrow) { return; }
            blokadaZmianyParametrow = true;

            // parametry is set at once because ZastosujUporzadkowanie and DajKolumnyDoSortowania
            // read it during the loop below.
            ParametryEwVAT noweParametry = cZarzadzanie.DajParametryEwVAT(noweParametryTab);
            parametry = noweParametry;

            /* ustawienie sprawozdawczego uporządkowania dla zakładki */
            foreach (var r in cZarzadzanie.DajRodzajeEwVAT()) {
                // Kinds with no tab in the control (index -1) are skipped.
                int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(r.Kod);
                if (indexZakladki >= 0) {
                    // Reporting ordering wins: the sort string for the current print variant is
                    // applied and the stored parameter method is not consulted.
                    if (uporzadkowanieSprawozdawcze[indexZakladki]) {
                        string defUporzadkowanie = cntrl.DajUporzadkowanieSprawozdawcze(r.Kod, parametry.WariantWydruku);
                        ZastosujUporzadkowanie(defUporzadkowanie, r.Kod);
                    }
                    else if (noweParametry.DajUporzadkowanieMetoda(r.Kod).HasValue) {
                        if (noweParametry.DajUporzadkowanieMetoda(r.Kod).Value == UporzadkowanieMetodaEnum.WgDefinicji) {
                            /* ze względu na specyfikę konfiguracji uporządkowania wybranego z listy 
                             * konieczne jest najpierw zastosowanie i zapisanie definicji uporządkowania w celu 
                             * zasymulowania uporządkowania wgdefinicji, które zawsze będzie zapisywane jako wprowadzane */
                            ZastosujUporzadkowanie(noweParametry.DajUporzadkowanieSymbol(r.Kod), noweParametry.DajUporzadkowanieSymbolPrywatny(r.Kod), r.Kod);
                            // When noweParametryTab is parametryTab itself, as
                            // PokazDaneDlaZakladki passes it, this write changes the form's own
                            // entry; parametry is then rebuilt so it sees the Wprowadzany method.
                            noweParametryTab.First(p => p.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieEwVAT(r.Kod)).wDomWartPar =
                                UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
                            noweParametry = cZarzadzanie.DajParametryEwVAT(noweParametryTab);
                        }
                    }
                }
            }
            // Second pass copies the per-tab additional-sum columns and only-sums flags into the
            // new parameters.
            foreach (var r in cZarzadzanie.DajRodzajeEwVAT()) {
                int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(r.Kod);
                if (indexZakladki >= 0) {
                    noweParametry.UstawDodatkoweSumyNrKolumn(r.Kod, zastosowaneDodatkoweSumy[indexZakladki]);
                    // ZastosujTylkoSumy here only updates the active tab's flag and the check box;
                    // its own UstawParametry call returns at once because the guard is set.
                    if (zastosowaneDodatkoweSumy == null || zastosowaneDodatkoweSumy.Length == 0) {
                        ZastosujTylkoSumy( false);
                    }
                    noweParametry.UstawPokazTylkoSumy(r.Kod, zastosowaneTylkoSumy[indexZakladki]);
                }
            }
            // Both fields are stored only after the loops, so the panel refresh below sees the
            // final array and parameters.
            parametryTab = noweParametryTab;
            parametry = noweParametry;

            OdswiezPanelParametrow();
            
            // false passes the parameters to the control without asking it to reload data.
            OdswiezGrid(false);
            blokadaZmianyParametrow = false;
        }

        /// <summary>
        /// Zapisuje wybory do parametrów
        /// </summary>
        private void PrzepiszWyboryDoParametrow() {
            // Only tabs whose grid exists are written; a method already set is kept, and only a
            // missing one becomes Wprowadzany.
            if (ucEwidencjaVAT.DajGridZakladki(0) != null) {
                if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0)).HasValue) {
                    parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0), UporzadkowanieMetodaEnum.Wprowadzany);
                }
                parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(0), zastosowaneUporzadkowanieDefinicja[0]);
            }
            if (ucEwidencjaVAT.DajGridZakladki(1) != null) {
                if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1)).HasValue) {
                    parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1), UporzadkowanieMetodaEnum.Wprowadzany);
                }
                parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(1), zastosowaneUporzadkowanieDefinicja[1]);
            }
            if (ucEwidencjaVAT.DajGridZakladki(2) != null) {
                if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2)).HasValue) {
                    parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2), UporzadkowanieMetodaEnum.Wprowadzany);
                }
                parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(2), zastosowaneUporzadkowanieDefinicja[2]);
            }

            // A copy of the statuses goes into parametry, so later changes to the form's array do
            // not reach it.
            parametry.StatusyVAT = (wybraneStatusyVAT == null || wybraneStatusyVAT.Length == 0) ? null : (StatusVATEnum[])wybraneStatusyVAT.Clone();
            parametry.StatusOperacji = wybranyStatusOperacjiKod;
        }

        /// <summary>
        /// Zastosowanie uporządkowania i wyświetlenie tej informacji na ekranie
        /// </summary>
        private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny, string rodzajEwVAT) {
            // Looks up a stored definition by number, under the key "function code/kind" and in
            // the private or shared set.
            XRaportySort uporzadkowanieDefinicja = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/" + rodzajEwVAT, lpUporzadkowania, symbolPrywatny);
            if (uporzadkowanieDefinicja != null) {
                string sortString = uporzadkowanieDefinicja.keySortZlozony;
                // When the sort string passes the check against the presentation template, the
                // definition is kept as applied; otherwise the corrected string is applied as an
                // entered ordering.
                if (cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajEwVAT, ref sortString)) {
                    int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(rodzajEwVAT);
                    zastosowaneUporzadkowanieDefinicja[indexZakladki] = sortString;
                    zastosowaneUporzadkowanieOpis[indexZakladki] = uporzadkowanieDefinicja.keyPrezentacja;
                    zastosowanaDefinicjaUporzadkownia[indexZakladki] = uporzadkowanieDefinicja;
                }
                else {
                    // This overload clears the definition reference, so the tab then counts as
                    // entered by hand.
                    ZastosujUporzadkowanie(sortString, rodzajEwVAT);
                }
            }
            else {
                // A missing definition leaves the tab with no ordering.
                ZastosujUporzadkowanie(string.Empty,  rodzajEwVAT);
            }
        }

        /// <summary>
        /// Ustawia uporządkowanie dla zakładki danego rodzaju ewidencji VAT i zapamiętuje jego opis
        /// </summary>
        /// <param name="sortString"></param>
        /// <param name="rodzajEwVAT"></param>
        private void ZastosujUporzadkowanie(string sortString, string rodzajEwVAT) {
            // The result of the check is ignored; the corrected sortString is used either way.
            int indexZakladki = ucEwidencjaVAT.DajIndexZakladki(rodzajEwVAT);
            cntrl.SprawdzIPoprawSortStringWgWzorcaPrezentacji(parametry, rodzajEwVAT, ref sortString);
            // The column list is marked with the directions from sortString and then turned into
            // the description text stored for the tab.
            var kolumnyWybraneDoSortowania = DajKolumnyDoSortowania();
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumnyWybraneDoSortowania);
            zastosowaneUporzadkowanieDefinicja[indexZakladki] = sortString;
            zastosowaneUporzadkowanieOpis[indexZakladki] = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumnyWybraneDoSortowania);
            // null marks a hand-entered ordering, which lnkUporzadkowanie passes to the popup as
            // the chosen definition.
            zastosowanaDefinicjaUporzadkownia[indexZakladki] = null;
        }

        /// <summary>
        /// Ostawia dodatkowe sumy i updatuje grida
        /// </summary>
        /// <param name="kolumnySum"></param>
        private void ZastosujDodatkoweSumy(string[] kolumnySum) {
            // Stored for the active tab only; UstawParametry then copies it into parametry and
            // refreshes the labels.
            zastosowaneDodatkoweSumy[ucEwidencjaVAT.AktywnaZakladkaIndex] = kolumnySum;
            UstawParametry(parametryTab,true, false);
        }

        /// <summary>
        /// Ustawia pokazTylkoSuma
        /// </summary>
        /// <param name="tylkoSumy"></param>
        private void ZastosujTylkoSumy(bool tylkoSumy) {
            // Setting Checked raises CheckedChanged only when the value changes; that handler
            // calls back here with the same value, so the flag stays consistent.
            zastosowaneTylkoSumy[ucEwidencjaVAT.AktywnaZakladkaIndex] = tylkoSumy;
            chkTylkoSumy.Checked = tylkoSumy;
            UstawParametry(parametryTab,true, false);
        }

        /// <summary>
        /// Odswieża parametry wyboru i uporządkowania
        /// </summary>
        private void OdswiezPanelParametrow() {
            if (CzyEwidencja) {
                // The text tells reporting from free ordering, for example "sprawozdawcze - "
                // followed by the stored description.
                if (!string.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex])) {
                    string typ = uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] ? "sprawozdawcze" : "dowolne";
                    lblUporzadkowanie.Text = typ + " - " + zastosowaneUporzadkowanieOpis[ucEwidencjaVAT.AktywnaZakladkaIndex];
                }
                else {
                    lblUporzadkowanie.Text = "(brak)";
                }

                // Additional sums count only when parametry has sum columns for the active kind
                // and at least one of them is also a sorted column.
                var kolumnyDoDodatkowychSum = (parametry.DodatkoweSumyNrKolumn(RodzajEwVAT) == null || parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Length == 0) ?
                                                null : DajKolumnDoDodatkowychSum();
                if (kolumnyDoDodatkowychSum == null || kolumnyDoDodatkowychSum.Length == 0) {
                    lblDodatkoweSumy.Text = "(brak)";
                    chkTylkoSumy.Enabled = false;
                }
                else {
                    lblDodatkoweSumy.Text = string.Join(", ", kolumnyDoDodatkowychSum.Select(k => k.WyswietlanaNazwa));
                    chkTylkoSumy.Enabled = true;
                }
                // The check box follows parametry only while enabled; when disabled it is cleared,
                // so the only-sums state is never shown without sums.
                if(chkTylkoSumy.Enabled){
                    chkTylkoSumy.Checked = parametry.PokazTylkoSumy(RodzajEwVAT);
                }
                else{
                    chkTylkoSumy.Checked = false;
                }

            }
            else {
                // On a tab with no kind the check box is disabled but its Checked value is left as
                // it was.
                lblUporzadkowanie.Text = "(brak)";
                lblDodatkoweSumy.Text = "(brak)";
                chkTylkoSumy.Enabled = false;
            }
        }

        /// <summary>
        /// Odszukuje kolumny do dodatkowych sum na podstawie parametru domyślnego DodatkoweSumyEwVAT
        /// Zwraca kolumny wyświetlane w kolejności kolumn w gridzie
        /// </summary>
        /// <returns></returns>
        private KolumnaSortowania[] DajKolumnDoDodatkowychSum() {
            // Returns an empty array, never null, when no sum columns are set.
            List<KolumnaSortowania> kolumnySortowania = new List<KolumnaSortowania>();
            if (parametry.DodatkoweSumyNrKolumn(RodzajEwVAT) != null && parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Length != 0) {
                var kolumny = DajKolumnyDoSortowania();
                // Applying the active tab's sort string sets KierunekSortowania on the fresh
                // column list.
                SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex], kolumny);
                foreach (KolumnaSortowania ks in kolumny) {
                    // A sum column must also be a sorted column to be kept; for sums on A and B
                    // with ordering only by A, only A is returned.
                    if (ks.KierunekSortowania != SortOrder.None &&
                        parametry.DodatkoweSumyNrKolumn(RodzajEwVAT).Contains(ks.Nazwa)) {
                        kolumnySortowania.Add(ks);
                    }
                }
            }
            return kolumnySortowania.ToArray();
        }

        /// <summary>
        /// Zwraca kolumny wzorca prezentacji, które mogą służyć do uporządkowania
        /// </summary>
        /// <returns></returns>
        private KolumnaSortowania[] DajKolumnyDoSortowania() {
            // Depends on parametry and the active kind, so it must be called after parametry is
            // set.
            return cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry,RodzajEwVAT);
        }

        #endregion

        #region Obsługa kontrolek wyboru
        /// <summary>
        /// Zrobione aby uniknąc migania obiektów
        /// </summary>
        private void PokazDaneDlaZakladki() {
            // Resume only if drawing was not already suspended before this call, so a caller's own
            // suspension is not ended here.
            bool poprzedniStanRysowania = redrawManager.IsDrawingSuspended(toolStripContainer1);
            redrawManager.SuspendDrawing(toolStripContainer1);
            try {
                UstawWyborParametrowDlaZakladki();
                // Shows only print templates of the active kind in the template binding source.
                this.bdsWzorzec.Filter = dsWzorce.FKVATWzorce.WzrVatRodzColumn.ColumnName + "='" + RodzajEwVAT + "'";
                // Rebuilds with the current array, which applies this tab's ordering and sums.
                UstawParametry(parametryTab, false, false);
            }
            finally {
                if (!poprzedniStanRysowania) {
                    redrawManager.ResumeDrawing(toolStripContainer1);
                }
            }
        }

        /// <summary>
        /// An empty code clears the selection instead of selecting a value; errors shown on the
        /// combo are cleared either way.
        /// </summary>
        private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia) {
            if (!string.IsNullOrEmpty(kodDoZaznaczenia)) {
                cmb.SelectedValue = kodDoZaznaczenia;
            }
            else {
                cmb.SelectedIndex = -1;
            }
            cmb._ClearErrors();
        }

        private void OdswiezWzorceWydrukow() {
        }
        #endregion

        #region Obsługa uporządkowania
        private void PobierzKolumnyDoUporzadkowania() {
            // Fills the functions table of dsUporzadkowanie, passing null as the first argument.
            cZarzadzanie.DajRozrFunkcjeDoUporzadkowania(null, dsUporzadkowanie.FKRozrachunkiFunkcje);
        }
        #endregion

        #region Wyświetlenie parametrów wyboru
        /// <summary>
        /// Przepisuje wszystkie parametry wyboru do panelu parametrów
        /// </summary>
        private void PrzepiszParametryWyboru() {
            // Sorted by symbol; an entry with no name is shown as "Błąd".
            var parametryDomyslneLacznie = parametryTab.OrderBy(p => p.wDomSymbPar);
            foreach (var p in parametryDomyslneLacznie) {
                string nazwa = String.IsNullOrEmpty(p.wDomNzPar) ? "Błąd" : p.wDomNzPar;
                string wartosc = cZarzadzanie.DajOpisWartosciDomyslnejEwVATGrid(p.wDomSymbPar, p.wDomWartPar, p.wDomSymbFun);
                this.DodajParametrWyboruDoOpisu(nazwa, wartosc);
            }
            // Status lines are added after the parameters, each with "Brak wyboru" when nothing is
            // chosen.
            DodajParametrWyboruDoOpisu("Wybrane statusy VAT", (wybraneStatusyVAT == null || wybraneStatusyVAT.Length == 0) ? "Brak wyboru" : 
                string.Join(", ", wybraneStatusyVAT.Select(s => s.DajOpis())));
            DodajParametrWyboruDoOpisu("Wybrany status operacji VAT", 
                string.IsNullOrEmpty(wybranyStatusOperacjiKod) ? "Brak wyboru" : wybranyStatusOperacjiKod);

            // Key text is built from the key row's fields joined by " / "; an unknown kind keeps
            // the designer text.
            if (this.rodzajEwVatKlucz == "VatRdRej") {
                var r = (DSEwidencjaVAT.VatRdRejRow)this.obiektEwVatKlucz;
                this.lblKluczOpis.Text = "Wiersze składające się na klucz - rodzaj rejestru VAT / okres obrachunkowy / okres podatkowy:";
                this.lblKlucz.Text = r.RdRejestruVat + " / " + r.RokMcObrach + " / " + r.RokMcPodat;
            }
            else if (this.rodzajEwVatKlucz == "VatRej") {
                var r = (DSEwidencjaVAT.VatRejRow)this.obiektEwVatKlucz;
                this.lblKluczOpis.Text = "Wiersze składające się na klucz - rejestr VAT / okres obrachunkowy / okres podatkowy:";
                this.lblKlucz.Text = r.SyRejestruVat + " / " + r.RokMcObrach + " / " + r.RokMcPodat;
            }
        }

        /// <summary>
        /// Each call appends two labels and the panel is not cleared here, so running
        /// PrzepiszParametryWyboru twice would list every parameter twice.
        /// </summary>
        private void DodajParametrWyboruDoOpisu(string nazwa, string wartosc) {
            Label lblNazwa = new Label();
            lblNazwa.Anchor = AnchorStyles.Left;
            lblNazwa.AutoSize = true;
            lblNazwa.Text = nazwa + ": ";

            Label lblWartosc = new Label();
            lblWartosc.Anchor = AnchorStyles.Left;
            lblWartosc.Text = string.IsNullOrEmpty(wartosc) ? "(brak)" : wartosc;
            lblWartosc.Font = new Font(lblNazwa.Font, FontStyle.Bold);
            lblWartosc.AutoSize = true;

            pnlParametry.Controls.Add(lblNazwa);
            pnlParametry.Controls.Add(lblWartosc);
        }

        #endregion

        /// <summary>
        /// The only caller, UstawParametry, passes false, so the control gets new parameters but
        /// OdswiezDaneWgParametrow is not called here; the rows come from UstawDane.
        /// </summary>
        private void OdswiezGrid(bool wymusOdswiezenieDanych) {
            // Only shown tabs are written; unlike PrzepiszWyboryDoParametrow this checks the tab
            // flags, not grid existence.
            if (this.gridPokazany) {
                if (ucEwidencjaVAT.PokazZakladkeVatFaktury) {
                    if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0)).HasValue) {
                        parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(0), UporzadkowanieMetodaEnum.Wprowadzany);
                    }
                    parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(0), zastosowaneUporzadkowanieDefinicja[0]);
                }
                if (ucEwidencjaVAT.PokazZakladkeVatRej) {
                    if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1)).HasValue) {
                        parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(1), UporzadkowanieMetodaEnum.Wprowadzany);
                    }
                    parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(1), zastosowaneUporzadkowanieDefinicja[1]);
                }
                if (ucEwidencjaVAT.PokazZakladkeVatRdRej) {
                    if (!parametry.DajUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2)).HasValue) {
                        parametry.UstawUporzadkowanieMetoda(ucEwidencjaVAT.DajRodzajEwVATZakladki(2), UporzadkowanieMetodaEnum.Wprowadzany);
                    }
                    parametry.UstawUporzadkowanieWprowadzanyDefinicja(ucEwidencjaVAT.DajRodzajEwVATZakladki(2), zastosowaneUporzadkowanieDefinicja[2]);
                }

                parametry.StatusyVAT = (wybraneStatusyVAT == null || wybraneStatusyVAT.Length == 0) ? null : (StatusVATEnum[])wybraneStatusyVAT.Clone();
                parametry.StatusOperacji = wybranyStatusOperacjiKod;

                ucEwidencjaVAT.Parametry = parametry;
                if (wymusOdswiezenieDanych) {
                    ucEwidencjaVAT.OdswiezDaneWgParametrow();
                }
            }
        }

        #region Ogólne
        private void UstawDane() {
            // DataSet.Clone copies the schema only, so the working set starts empty; sort orders
            // of the default views are copied by hand.
            this.ds = (DSEwidencjaVAT)dsKlucza.Clone();
            this.ds.VatFaktury.DefaultView.Sort = this.dsKlucza.VatFaktury.DefaultView.Sort;
            this.ds.VatRej.DefaultView.Sort = this.dsKlucza.VatRej.DefaultView.Sort;
            this.ds.VatRdRej.DefaultView.Sort = this.dsKlucza.VatRdRej.DefaultView.Sort;
            // The VatRdRej key gives its VatRej rows and their invoice rows; the key row itself is
            // not imported, and its tab is hidden by UkryjZakladki.
            if (this.rodzajEwVatKlucz == "VatRdRej") {
                foreach (var vatrej in ((DSEwidencjaVAT.VatRdRejRow)this.obiektEwVatKlucz).GetVatRejRows()) {
                    this.ds.VatRej.ImportRow(vatrej);
                    foreach (var vatfaktura in vatrej.GetVatFakturyRows()) {
                        this.ds.VatFaktury.ImportRow(vatfaktura);
                    }
                }
            }
            else if (this.rodzajEwVatKlucz == "VatRej") {
                foreach (var vatfaktura in ((DSEwidencjaVAT.VatRejRow)this.obiektEwVatKlucz).GetVatFakturyRows()) {
                    this.ds.VatFaktury.ImportRow(vatfaktura);
                }
            }
            else {
                // Reached only if UkryjZakladki did not throw first.
                throw new ArgumentException("rodzajEwVatKlucz");
            }
            // The rows are handed over with the current parametry, so PrzepiszWyboryDoParametrow
            // must run before this.
            ucEwidencjaVAT.PokazDaneZDataSet(parametry, this.ds);
        }

        /// <summary>
        /// Hides every tab at or above the key's level, plus the summary tab; a VatRej key leaves
        /// only the invoice tab.
        /// </summary>
        private void UkryjZakladki() {
            if (this.rodzajEwVatKlucz == "VatRdRej") {
                this.ucEwidencjaVAT.PokazZakladkeVatRdRej = false;
                this.ucEwidencjaVAT.PokazZakladkeSumyZbiorcze = false;
            }
            else if (this.rodzajEwVatKlucz == "VatRej") {
                this.ucEwidencjaVAT.PokazZakladkeVatRej = false;
                this.ucEwidencjaVAT.PokazZakladkeVatRdRej = false;
                this.ucEwidencjaVAT.PokazZakladkeSumyZbiorcze = false;
            }
            else {
                // Every tab is hidden before the exception, so a caught failure leaves an empty
                // control.
                this.ucEwidencjaVAT.PokazZakladkeVatFaktury = false;
                this.ucEwidencjaVAT.PokazZakladkeVatRej = false;
                this.ucEwidencjaVAT.PokazZakladkeVatRdRej = false;
                this.ucEwidencjaVAT.PokazZakladkeSumyZbiorcze = false;
                throw new ArgumentException("rodzajEwVatKlucz");
            }
        }
        #endregion

        #region Zdarzenia
        private void FrmEwidencjaVATDlaKlucza_Load(object sender, EventArgs e) {
            UkryjZakladki();
            // Runs before gridPokazany is set, so only the parameters and panel are prepared.
            UstawParametry(parametryTab, false, false); //dla ustawienia rodzaju parametrów i pustych gridów
            PrzepiszParametryWyboru();
            OdswiezWzorceWydrukow();
            PobierzKolumnyDoUporzadkowania();
            // Applies the active tab's colour, template filter and parameters; still no grid
            // update.
            PokazDaneDlaZakladki();
            // From here on, UstawParametry also passes parameters to the control.
            this.gridPokazany = true;
            PrzepiszWyboryDoParametrow();
            // Data are loaded last, after parameters and tab choices are final.
            this.UstawDane();
            Opacity = 1;
        }

        /// <summary>
        /// Every tab switch reapplies colour, filter, ordering and sums for the new tab.
        /// </summary>
        private void ucEwidencjaVAT_AktywnaZakladkaChanged(object sender, EventArgs e) {
            PokazDaneDlaZakladki();
        }

        private void cmbWzorzecKartoteki_SelectedValueChanged(object sender, EventArgs e) {
        }

        private void cmbWzorzecKartoteki_BtnSzukajClick(object sender, EventArgs e) {
        }

        private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // The parameter is looked up before the popup opens, and parametr is replaced in the
            // callback when a free ordering is chosen.
            string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieEwVAT(RodzajEwVAT);
            var parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);
            var popUporzadkowanie = new PopUporzadkowanieSprawozdawcze(okres);
            popUporzadkowanie.UstawDaneZapisOdczyt(funkcja.Kod + "/" + RodzajEwVAT, okres.okresO, upr);
            popUporzadkowanie._Kolumny = DajKolumnyDoSortowania();
            // The popup gets the tab's current definition, parameter value, entered sort string,
            // reporting flag and the reporting ordering for the current print variant.
            popUporzadkowanie._WybranaDefinicja = zastosowanaDefinicjaUporzadkownia[ucEwidencjaVAT.AktywnaZakladkaIndex];
            popUporzadkowanie.WartoscParametru = parametr.wDomWartPar;
            popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja = zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex];
            popUporzadkowanie.UporzadkowanieSprawozdawcze = uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex];
            string defUporzadkowanie = cntrl.DajUporzadkowanieSprawozdawcze(ucEwidencjaVAT.DajRodzajEwVATZakladki(ucEwidencjaVAT.AktywnaZakladkaIndex), parametry.WariantWydruku);
            popUporzadkowanie.UporzadkowanieSprawozdawczeDefinicja = defUporzadkowanie;
            popUporzadkowanie.PokazPopup(upr, (Control)sender,
                ((object s, PopupEventArgs args) => {
                    if (!args.CzyAnulowano && args.Blad == null) {
                        // Acts on a switch between reporting and free, or on any free choice;
                        // keeping reporting ordering does nothing. The tab index is read when the
                        // popup closes.
                        if (uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] != popUporzadkowanie.UporzadkowanieSprawozdawcze ||
                            !popUporzadkowanie.UporzadkowanieSprawozdawcze) {
                            uporzadkowanieSprawozdawcze[ucEwidencjaVAT.AktywnaZakladkaIndex] = popUporzadkowanie.UporzadkowanieSprawozdawcze;
                            if (!popUporzadkowanie.UporzadkowanieSprawozdawcze) {
                                // A template parameter for saving is built and given the popup's
                                // value, then merged into the array by UstawParametr.
                                parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
                                parametr.wDomWartPar = popUporzadkowanie.WartoscParametru;
                                if (popUporzadkowanie._WybranaDefinicja == null) {
                                    //jeżeli uporządkowanie zostało wprowadzone we własnym zakresie - konieczne jest zastosowanie tego uporządkowania (bez zapisu tym razem)
                                    ZastosujUporzadkowanie(popUporzadkowanie.UporzadkowanieWprowadzaneDefinicja, RodzajEwVAT);
                                }
                                UstawParametr(parametr, true, false);
                            }
                            else {

                                // The flag is now true, so the rebuild applies the reporting
                                // ordering in its first loop.
                                UstawParametry(parametryTab, true, false);
                            }
                        }
                    }
                }));
        }

        private void lnkDodatkoweSumy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            var kolumny = DajKolumnyDoSortowania();
            // Marks which columns are sorted; only those are offered as sum columns.
            SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[ucEwidencjaVAT.AktywnaZakladkaIndex], kolumny);

            // The exclusion list is empty, so the filter below keeps every sorted column.
            string[] kolumnyWykluczone = new string[0];

            var popSumy = new PopDodatkoweSumy(okres);
            popSumy.KolumnySortowania = kolumny.Where(k => k.KierunekSortowania != SortOrder.None && !kolumnyWykluczone.Contains(k.Nazwa)).
                Select(k => new KodOpis(k.Nazwa, k.WyswietlanaNazwa)).ToArray();
            popSumy.DaneWprowadzone = parametry.DodatkoweSumyNrKolumn(RodzajEwVAT);
            // Confirmed choices replace the active tab's sum columns; cancel or error leaves them
            // unchanged.
            popSumy.PokazPopup(this.upr, sender as Control, (s, args) => {
                if (!args.CzyAnulowano && args.Blad == null) {
                    this.ZastosujDodatkoweSumy(popSumy.DaneWprowadzone);
                }
            });
        }

        /// <summary>
        /// Forwards the new state; when this fires during a rebuild, the guard stops the nested
        /// UstawParametry.
        /// </summary>
        private void chkTylkoSumy_CheckedChanged(object sender, EventArgs e) {
            this.ZastosujTylkoSumy(chkTylkoSumy.Checked);
        }
    }
    #endregion
}
