/*
 * Browses documents loaded into one DSObslugaDowodow set: the header table feeds dgDowody and two
 * entry tables feed dgDekrety and dgRDekrety on the other tabs. cmbTryb picks the mode,
 * JakieStatusy turns it into a status list, and OdswiezDowody reloads headers through cntrl and
 * empties both entry tables, so an entry tab reloads on its next visit. Zmień and Pokaż take an
 * edit lock on the header record before opening FrmFKObslugaDowodu, then reload the list. Filter
 * check boxes and grid search rows are mirrored across tabs, and mode changes and Koniec first
 * call cntrl.OdblokujEdycje.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.Standardy;
using Infra.Formy;
using C1.Win.C1FlexGrid;
using System.Reflection;
using Infra.NFK.Pomocnicze;
using Infra.NFK.Dzienniki;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.PlanKont;

namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow {
    public partial class FrmFKDowOper : Form {
        
        /// <summary>
        /// Operator rights. Login is compared with a document's lock owner and used in permission
        /// lookups, and DajOpisUzytkownika turns stored logins into display text.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Controller that fills all three tables of ds and releases edit locks. It is also handed
        /// to the child forms opened from here.
        /// </summary>
        private CntrlObslugaDowodow cntrl;
        /// <summary>
        /// Assigned only in the constructor. Wlasne hides the registering-operator column and may
        /// drop the posted-current mode. Innych hides Dopisz, and any value other than Wlasne makes
        /// OdswiezDowody use the other-operators query.
        /// </summary>
        private CntrlObslugaDowodow.Tryb tryb;
        /// <summary>
        /// Period context. okres.okresO keys every permission lookup, and the whole object is
        /// passed to child forms and controllers.
        /// </summary>
        private XOkresy okres;
        /// <summary>
        /// Decides whether Zmień and Usuń stay enabled on a document with status ZW. OdswiezDowody
        /// sets it from the 40ZDOW(WprO) setting. When neither the operator nor the global record
        /// exists it keeps its previous value, which is false at start.
        /// </summary>
        private bool dozwolonaEdycjaDowodowWstepnieZamknietych = false;
        /// <summary>
        /// Hosting form. Koniec closes it rather than this form, and the copy/storno action uses it
        /// when it is a FrmObslugaDowodow.
        /// </summary>
        private Form parent;

        /// <summary>
        /// producent okna obsługi dowodów
        /// </summary>
        /// <param name="upr">obiekt z uprawnieniami operatora</param>
        /// <param name="cntrl">obiekt logiki biznesowej aplikacji do obsługi dowodów</param>
        /// <param name="tryb">w jakim trybie będziemy obsługiwać dowody</param>
        /// <param name="parent">obiekt wywołujący</param>
        public FrmFKDowOper(Uprawnienia upr, CntrlObslugaDowodow cntrl, CntrlObslugaDowodow.Tryb tryb, Form parent, XOkresy okres) {
            // Controls must exist before the fields and the mode combo are touched below.
            this.InitializeComponent();
            this.okres = okres;
            this.upr = upr;
            this.cntrl = cntrl;
            this.tryb = tryb;
            this.parent = parent;
            // The fields are assigned first because this assignment already raises
            // cmbTryb_SelectedIndexChanged, which loads data using tryb, okres and upr. InitWindow
            // then runs the handler once more after adjusting the list. Index 1 is the
            // all-available mode, and it keeps that position whether or not an item is removed
            // later.
            this.cmbTryb.SelectedIndex = 1;
            this.InitWindow();
        }

        private void tlbUstawieniaWlasneOperatora_Click(object sender, EventArgs e) {
            //pokazanie okna do ustaiwania parametrów dzienników tj. opcji własnych operatora
            CntrlFKDowUstawieniaOperatora cntrl = new CntrlFKDowUstawieniaOperatora(upr, okres);
            // The settings dialog is modal. InitWindow afterwards reapplies the mode list and
            // reloads the current tab, so the new settings take effect at once.
            cntrl.PokazSlownik(true, this);
            this.InitWindow();
        }

        /// <summary>
        /// inicjalizacja okna obsługi dowodów
        /// </summary>
        private void InitWindow() {
            // Applies mode-specific setup, then runs both refresh handlers by hand so data and the
            // toolbar grid match the current mode and tab. Neither handler reads its arguments, so
            // passing nulls is fine.
            switch (this.tryb) {
                case CntrlObslugaDowodow.Tryb.Wlasne:
                    //brak operatora dla dowowdow operatora 
                    this.dgDowody.Cols["OperRejestrujacy"].Visible = false;
                    // When ADOWZaks is inactive the posted-current item is removed, leaving five
                    // items. OdswiezDowody and JakieStatusy then use cmbTryb.Items.Count to know
                    // which index means which mode. A later call never adds the item back, and
                    // removing an absent item leaves the list unchanged.
                    if (!ObsDokFunkcje.FUNUstalCzyAktywna("ADOWZaks", okres))
                        cmbTryb.Items.Remove("Zaksięgowane bieżące");
                    break;
                case CntrlObslugaDowodow.Tryb.Innych:
                    this.btnDowodDopisz.Visible = false; //dla dowodów innych operatorów nie wolno dopisywać
                    break;
            }
            cmbTryb_SelectedIndexChanged(null, null);
            tbcDowodyDekrety_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Status selections understood by JakieStatusy. Wszystkie and WszystkiePlusZaksiegowane
        /// share one case and differ only in the optional BK code.
        /// </summary>
        private enum JakieDowody {
            Niezbilansowane,
            Wszystkie,
            Wstrzymane,
            Zaksięgowane,
            WszystkiePlusZaksiegowane,
            Zamkniete
        }      

        /// <summary>
        /// wskazuje, które statusy (stany rozliczenia dowodu) strzemy pobierać
        /// </summary>
        /// <param name="jakieDowody">które dowody są potrzebne</param>
        /// <returns>lista statusów w trzech pierwszych algorytmach jest wykorzystywana do umieszczania dowodu w dgDowody i dgDekrety w formie wartości ('N','B','BW') - pierwsza rodzina algorytmów, w czwartym jest tylko część z tych statusów stosowana do sprawdzania warunków niezmienności</returns>
        private string JakieStatusy(JakieDowody jakieDowody) {
            List<string> stanyRozliczenia = new List<string>();
            switch (jakieDowody) {
                case JakieDowody.Niezbilansowane:
                    stanyRozliczenia.Add("N");              //tylko niezbilansowane
                    break;
                case JakieDowody.Wstrzymane:
                    stanyRozliczenia.Add("BW");             // tylko zbilansowane wstępnie
                    break;
                case JakieDowody.Zaksięgowane:
                    stanyRozliczenia.Add("BK");             // tylke zbilansowane i zaksięgowane
                    break;
                case JakieDowody.Zamkniete:
                    stanyRozliczenia.Add("Z");
                    stanyRozliczenia.Add("ZW");
                    break;
                case JakieDowody.Wszystkie:                 // wszystkie a więc: niezbilansowane, zbilansowania wstępnie, należące do głównego zakresu dostępności
                case JakieDowody.WszystkiePlusZaksiegowane: // wszystkie a więc: niezbilansowane, zbilansowania wstępnie, zamknięte wstępnie, należące do głównego zakresu dostępności oraz zaksięgowane kilku okresów, jeżeli uprawnienia to umożliwiają
                    stanyRozliczenia.Add("N");
                    stanyRozliczenia.Add("B");              // zbilansowane
                    stanyRozliczenia.Add("BW");             // zbilansowane wstępnie
                    // The global and operator 80ZDOW(ModW) settings are checked independently, and
                    // either one being active adds BZ. When both are active BZ appears twice in
                    // the list.
                    FKZarzadzanieDowGlob zarzadzanieDowodamiGlobalnie = FKZarzadzanieDowGlob.DajObiekt(okres.okresO, "80ZDOW(ModW)");
                    FKZarzadzanieDowOper zarzadzanieDowodamiOperatora = FKZarzadzanieDowOper.DajObiekt(okres.okresO, upr.Login, "80ZDOW(ModW)");
                    if (zarzadzanieDowodamiOperatora != null && zarzadzanieDowodamiOperatora.aktywny.Value) {
                        stanyRozliczenia.Add("BZ");
                    }
                    if (zarzadzanieDowodamiGlobalnie != null && zarzadzanieDowodamiGlobalnie.aktywny.Value) {
                        stanyRozliczenia.Add("BZ");
                    }
                    // BK is added only while the combo still holds all six items, that is, when
                    // InitWindow kept the posted-current mode. With five items this case returns
                    // the same list as Wszystkie.
                    if (jakieDowody == JakieDowody.WszystkiePlusZaksiegowane && this.cmbTryb.Items.Count == 6) {
                        stanyRozliczenia.Add("BK");
                    }

                    break;
            }
            
            // Builds a parenthesised, quoted list for the loading queries. Example: Wszystkie with
            // only the operator setting active gives ('N','B','BW','BZ'), and Zamkniete gives
            // ('Z','ZW').
            return "('" + string.Join("','", stanyRozliczenia) + "')";
        }
       
        /// <summary>
        /// odświeżanie danych o dowodach i dekretach w zależności od trybu pracy okna i biżącej wybranej zakładki w tym oknie
        /// </summary>
        /// <param name="wymusOdswiezenieDowodow">czy zawsze należy wykonać odświeżenie dowodów - z reguły przy zmianie rodzaju dowodów do prezentacji</param>
        private void OdswiezDaneBiezacejZakladki(bool wymusOdswiezenieDowodow) {
            // Headers reload when forced or when the header tab is shown, while an entry tab
            // reloads only when it is selected. OdswiezDowody clears both entry tables, so a
            // forced reload with an entry tab visible is followed here by that tab's reload.
            if (wymusOdswiezenieDowodow || tbcDowodyDekrety.SelectedTab == tbpDowody)
                OdswiezDowody();
            if (tbcDowodyDekrety.SelectedTab == tbpDekrety)
                OdswiezDekretyDlaWybranychDowodow();
            if (tbcDowodyDekrety.SelectedTab == tbpRDekrety)
                OdswiezRDekretyDlaWybranychDowodow();
            // The last item is the single-document mode whether the list has five or six items. In
            // this mode filters and multi-column sorting are turned off, and cmbWybranyDowod is
            // refilled with the numbers now visible through bdsDowody. Any filter active on
            // bdsDowody at that moment therefore limits the list too.
            if (cmbTryb.SelectedIndex == cmbTryb.Items.Count - 1) {
                this.chkFiltrDowody.Checked = false;
                this.chkFiltrDekrety.Checked = false;
                this.chkFiltrRDekrety.Checked = false;
                this.chkSortZlozonyDowody.Checked = false;
                this.chkSortZlozonyDekrety.Checked = false;
                this.chkSortZlozonyRDekrety.Checked = false;
                this.chkFiltrDowody.Enabled = false;
                this.chkFiltrDekrety.Enabled = false;
                this.chkFiltrRDekrety.Enabled = false;
                this.chkSortZlozonyDowody.Enabled = false;
                this.chkSortZlozonyDekrety.Enabled = false;
                this.chkSortZlozonyRDekrety.Enabled = false;
                cmbWybranyDowod.Items.Clear();
                for (int i = 0; i < bdsDowody.Count; i++) {
                    DSObslugaDowodow.DowodyOperatoraRow dow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody[i]).Row;
                    cmbWybranyDowod.Items.Add(dow.DowodNr);
                }
            } else {
                this.chkFiltrDowody.Enabled = true;
                this.chkFiltrDekrety.Enabled = true;
                this.chkSortZlozonyDowody.Enabled = true;
                this.chkSortZlozonyDekrety.Enabled = true;
                this.chkSortZlozonyRDekrety.Enabled = true;
            }
        }

        //public method
        /// <summary>
        /// ustawiania aktywnego wiersza dgDowody na dowód o wskazanym kluczu (ZAKŁADAMY, że wiersz jest w widoku lub indeks klucza nie występuje w indeksie głównym widoku)
        /// </summary>
        /// <param name="okresO">okres bazowy dowodu</param>
        /// <param name="rok">rok dowodu</param>
        /// <param name="mies">miesiąc dowodu</param>
        /// <param name="dowodNr">numer dowodu</param>
        public void ZaznaczDowod(int okresO, int rok, int mies, string dowodNr) {
            // Key parts are passed as column-name and string-value pairs. These are the same four
            // columns OdswiezDowody uses to remember the focused row.
            dgDowody._UstawNaWierszu(ds.DowodyOperatora.OkresOColumn.ColumnName, okresO.ToString(),
                ds.DowodyOperatora.RokColumn.ColumnName, rok.ToString(),
                ds.DowodyOperatora.MiesColumn.ColumnName, mies.ToString(),
                ds.DowodyOperatora.DowodNrColumn.ColumnName, dowodNr);
        }

        /// <summary>
        /// odświeżanie danych dowodów zgodnie z zasadami funfujocnowania funkcji
        /// </summary>
        public void OdswiezDowody() 
        {
            // Redraw states are saved before the try, so they are restored after the error dialog
            // when loading fails.
            bool czyRedrawDowody = dgDowody.Redraw;
            bool czyRedrawDekrety = dgDekrety.Redraw;
            bool czyRedrawRDekrety = dgRDekrety.Redraw;
            try {
                FKZarzadzanieDowGlob zarzadzanieGlobalneDowodami = FKZarzadzanieDowGlob.DajObiekt(this.okres.okresO, "40ZDOW(WprO)");
                FKZarzadzanieDowOper zarzadzanieOperator = FKZarzadzanieDowOper.DajObiekt(this.okres.okresO, upr.Login, "40ZDOW(WprO)");
                // The operator-level setting takes precedence: if its record exists, its value is
                // used even when false. The global record is consulted only when no operator
                // record exists. A missing aktywny value counts as false.
                if (zarzadzanieOperator != null)
                    dozwolonaEdycjaDowodowWstepnieZamknietych = zarzadzanieOperator.aktywny.GetValueOrDefault(false);
                else 
                    if (zarzadzanieGlobalneDowodami != null)
                        dozwolonaEdycjaDowodowWstepnieZamknietych = zarzadzanieGlobalneDowodami.aktywny.GetValueOrDefault(false);

                // Remembers the focused row by its four key columns, so the same document can be
                // focused again after the reload even if its row position changes.
                PozycjaSiatki focusWprowadzanie = dgDowody._DajPozycjeSiatki(new string[] { 
                    ds.DowodyOperatora.OkresOColumn.ColumnName, ds.DowodyOperatora.RokColumn.ColumnName, 
                    ds.DowodyOperatora.MiesColumn.ColumnName, ds.DowodyOperatora.DowodNrColumn.ColumnName
                });
                dgDowody.Redraw = false;
                string which = string.Empty;
                // Indexes 0 to 2 never move. From index 3 the meaning depends on the item count.
                // With six items, index 3 is posted-current, 4 is closed and 5 is single-document.
                // Single-document mode always asks for the widest status list.
                switch (cmbTryb.SelectedIndex) {
                    case 0:
                        which = JakieStatusy(JakieDowody.Niezbilansowane); // niezbilansowane
                        break;
                    case 1:
                        which = JakieStatusy(JakieDowody.Wszystkie); // wszystkie dostępne do aktualizacji bieżącej
                        break;
                    case 2:
                        which = JakieStatusy(JakieDowody.Wstrzymane); // tylko wstrzymane
                        break;
                    case 3:
                        // With "Zaksięgowane bieżące" removed the list has five items, so index 3
                        // now means "Zamknięte" and index 4 "Wybrany dowód". Which index maps to which
                        // mode depends on the item count, so adding or removing combo items shifts this mapping.
                        if (cmbTryb.Items.Count == 5) //brak możliwości zaksięgowania w bieżącym okresie
                            which = JakieStatusy(JakieDowody.Zamkniete);
                        else
                            which = JakieStatusy(JakieDowody.Zaksięgowane);
                        break;
                    case 4:
                        if (cmbTryb.Items.Count == 5) //brak możliwości zaksięgowania w bieżącym okresie: wybrany dowód
                            which = JakieStatusy(JakieDowody.WszystkiePlusZaksiegowane);
                        else
                            which = JakieStatusy(JakieDowody.Zamkniete);
                        break;
                    case 5:
                        which = JakieStatusy(JakieDowody.WszystkiePlusZaksiegowane);
                        break;
                }
                Cursor.Current = Cursors.WaitCursor;
                // Own documents and other operators' documents come from different controller
                // queries. Both fill the same header table of ds.
                if (this.tryb == CntrlObslugaDowodow.Tryb.Wlasne) {
                    cntrl.GetDataFirstLoadFKDowOperDowody(ds, which);
                    Cursor.Current = Cursors.Default;
                }
                else {
                    Cursor.Current = Cursors.WaitCursor;
                    cntrl.GetDataFirstLoadFKDowOperDowodyInnych(ds, which);
                }
                Cursor.Current = Cursors.Default;
                // Focus is restored before the entry tables are emptied.
                dgDowody._PrzywrocPozycjeSiatki(focusWprowadzanie);
                // Emptying the entry tables keeps them from showing entries of headers that may
                // have changed. The tab-change handler reloads a tab whose table is empty, so
                // entries are fetched only when their tab is visited.
                ds.DekretyOperatora.Clear();
                ds.FKRdekretyOperatora.Clear();
            } catch (Exception err) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy odświeżaniu danych", "Błąd", err);
            }

            //dostosowuje szerokości kolumn
            dgDowody.AutoSizeCols(dgDowody.Rows.Fixed, dgDowody.Cols.Fixed, Math.Min(100 + dgDowody.Rows.Fixed, dgDowody.Rows.Count - 1), dgDowody.Cols.Count - 1, 0, AutoSizeFlags.HeaderOnly);


            // Redraw comes back after the header-only column fitting above. That fitting measures
            // at most the first 100 data rows: with 2 fixed rows and 500 rows in total it covers
            // rows 2 to 102, which keeps long lists fast to fit.
            dgDowody.Redraw = czyRedrawDowody;
            dgDekrety.Redraw = czyRedrawDekrety;
            dgRDekrety.Redraw = czyRedrawRDekrety;
            // Called directly so Zmień and Usuń reflect the permission flag just read, whether or
            // not the current row changed.
            bdsDowody_CurrentChanged(dgDekrety, EventArgs.Empty);
        }

        /// <summary>
        /// odświeżanie zależnych danych dotyczących dekretów (a także ewentualnie dodatkowo - w przypadku obsługi faktur spoza systemu dekretów kontrahentów) dla wybranych dowodów
        /// </summary>
        private void OdswiezDekretyDlaWybranychDowodow() 
        {
            bool czyRedraw = dgDekrety.Redraw;
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmFKDowOper));
            // The column layout is saved before the grid is detached and re-applied after
            // rebinding, so the designed columns survive the data source being replaced.
            string konfiguracjaKolumn = dgDekrety.ColumnInfo;
            dgDekrety.Redraw = false;
            dgDekrety.DataSource = null;
            try {
                // Keys come from every row of the header table, not from the bdsDowody view. A
                // filter on the header grid therefore does not narrow which entries are fetched,
                // and an empty header table gives an empty key array.
                var kluczeDowodow = ds.DowodyOperatora.Select(d => new KluczDowodu((int)d.OkresO, (int)d.Rok, (int)d.Mies, d.DowodNr)).ToArray();
                RaportPostepuDialog dialog = new RaportPostepuDialog();
                dialog.InformacjaFormat = "Odświeżanie danych, proszę czekać...";
                dialog.Text = "Pobieranie danych";
                dialog.InformacjaPoczatkowa = "Odświeżanie danych, proszę czekać...";
                dialog.StylPaskaPostepu = ProgressBarStyle.Marquee;
                dialog.MoznaAnulowac = false;
                // The fetch runs as the dialog's Logika under a marquee bar with cancelling
                // disabled. The lambda returns null, and an Abort result is treated as a failed
                // load and reported with dialog.Blad.
                dialog.Logika = (raporter) => {
                    cntrl.GetDataFKDowOperDekretyPrzezTabeleTymczasowa(ds, kluczeDowodow, "DekretyOperatora");
                    return null;
                };
                dialog.ShowDialog(this); 
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.Abort) {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie odświeżania danych", dialog.Blad);
                }

            } catch (Exception err) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy odświeżaniu danych", "Błąd", err);
            }
            
            // Above 500 entry rows, automatic row-height changes are switched off. For example,
            // 501 rows turns them off and 500 keeps them on.
            if (bdsDekrety.Count > 500)
                dgDekrety._ZmieniajWysokosc = false;
            else
                dgDekrety._ZmieniajWysokosc = true;

            dgDekrety.Redraw = czyRedraw;
            dgDekrety.DataSource = bdsDekrety;
            // BeginInit and EndInit wrap the ColumnInfo assignment, so the saved layout is applied
            // in one step after rebinding.
            dgDekrety.BeginInit();
                dgDekrety.ColumnInfo = konfiguracjaKolumn;
            dgDekrety.EndInit();
            dgDekrety.AutoSizeCols(dgDekrety.Rows.Fixed, dgDekrety.Cols.Fixed, Math.Min(100 + dgDekrety.Rows.Fixed, dgDekrety.Rows.Count - 1), dgDekrety.Cols.Count - 1, 0, AutoSizeFlags.HeaderOnly);
            dgDekrety.AutoSizeRows();
        }
        /// <summary>
        /// m.in w celu umozliwienia dodania dowodow nieprzypisanych (informacja o bd w dokumentacji zL)
        /// </summary>
        private void OdswiezRDekretyDlaWybranychDowodow() 
        {
            bool czyRedraw = dgRDekrety.Redraw;
            dgRDekrety.Redraw = false;
            // Same detach, load and rebind sequence as the entry tab, keeping the designed layout
            // across rebinding.
            string konfiguracjaKolumn = dgRDekrety.ColumnInfo;
            dgRDekrety.DataSource = null;
            try {
                // Keys are again taken from all loaded headers, regardless of any filter on the
                // header grid.
                var kluczeDowodow = ds.DowodyOperatora.Select(d => new KluczDowodu((int)d.OkresO, (int)d.Rok, (int)d.Mies, d.DowodNr)).ToArray();
                 RaportPostepuDialog dialog = new RaportPostepuDialog();
                 dialog.InformacjaFormat = "Odświeżanie danych, proszę czekać...";
                 dialog.Text = "Pobieranie danych";
                 dialog.InformacjaPoczatkowa = "Odświeżanie danych, proszę czekać...";
                 dialog.StylPaskaPostepu = ProgressBarStyle.Marquee;
                 dialog.MoznaAnulowac = false;
                 dialog.Logika = (raporter) => {
                     cntrl.GetDataFKDowOperRDekretyPrzezTabeleTymczasowa(ds, kluczeDowodow, "DekretyOperatora");
                     return null;
                 };
                dialog.ShowDialog(this);
                if (dialog.DialogResult == System.Windows.Forms.DialogResult.Abort)
                     OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie odświeżania danych", dialog.Blad);
            } catch (Exception err) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd przy odświeżaniu danych", "Błąd", err);
            }

            // Unlike the entry tab, there is no 500-row threshold for row heights here.
            dgRDekrety.Redraw = czyRedraw;
            dgRDekrety.DataSource = bdsRDekrety;
            dgRDekrety.BeginInit();
                dgRDekrety.ColumnInfo = konfiguracjaKolumn;
            dgRDekrety.EndInit();
            dgRDekrety.AutoSizeCols(dgRDekrety.Rows.Fixed, dgRDekrety.Cols.Fixed, Math.Min(100 + dgRDekrety.Rows.Fixed, dgRDekrety.Rows.Count - 1), dgRDekrety.Cols.Count - 1, 0, C1.Win.C1FlexGrid.AutoSizeFlags.HeaderOnly);
            dgRDekrety.AutoSizeRows();
        }
        /// <summary>
        /// tworzy obiekt Bitmap na podstawie zasobu jaki wskazujemy parametrem string strName jeżeli nazwa zasobu ma rozszerzenie [*.ico], zwraca bitmapę składającą się z dwóch obiektów Icon - w celu poprawnego wyświetlania plików ikon
        /// </summary>
        /// <param name="strName">nazwa zasobu</param>
        private Bitmap GetEmbeddedIcon(string strName) 
        {
            Bitmap bitMap16x16 = null;
            // The extension test is case-insensitive through ToUpper. Icons are requested at 12 by
            // 12 and converted with ToBitmap, and other resources are read as bitmaps directly. A
            // new Bitmap is built on every call, and the owner-draw handlers call this for each
            // painted button cell.
            if (strName.ToUpper().EndsWith(".ICO")) 
            {
                Icon ico = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(strName), 12, 12);
                bitMap16x16 = ico.ToBitmap();
            }
            else 
            {
                bitMap16x16 = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream(strName));
            }
            return bitMap16x16;
        }
        /// <summary>
        /// obsługa trybu przełączania okna na zakładkę "dowody" lub "dekrety" lub R-dekrety 
        /// działa podobnie jak na grid CellChagned, tzn zapamiętuje, aktualizuje itp
        /// dodatkowo przypisuje źródło toolstripcombo
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbcDowodyDekrety_SelectedIndexChanged(object sender, EventArgs e) {
            // Each tab points iweToolStrip at its own grid. An entry tab loads only when its table
            // is empty and at least one header is loaded, so plain tab switching reuses loaded
            // data while the first visit after a header reload fetches again.
            if (this.tbcDowodyDekrety.SelectedTab == tbpDowody) {
                this.iweToolStrip._Grid = dgDowody;
            } else if (this.tbcDowodyDekrety.SelectedTab == tbpDekrety) {
                this.iweToolStrip._Grid = dgDekrety;
                if (ds.DekretyOperatora.Count == 0 && ds.DowodyOperatora.Count > 0) {
                    this.OdswiezDekretyDlaWybranychDowodow();
                }
            } else if (this.tbcDowodyDekrety.SelectedTab == tbpRDekrety) {
                this.iweToolStrip._Grid = dgRDekrety;
                if (ds.FKRdekretyOperatora.Count == 0 && ds.DowodyOperatora.Count > 0) {
                    this.OdswiezRDekretyDlaWybranychDowodow();
                }
            }
        }
        /// <summary>
        /// po naciśnięciu przycisku Odśwież - event handler, który wywołuje odświeżenie zakładki Dowody lub Dekrety lub R-dekrety zależnie od tego, w której zakładce jesteśmy
        /// </summary>
        /// <param name="args"></param>
        /// <param name="sender"></param>
        private void iweToolStrip_RefreshClick(EventArgs args, object sender) {
            // Passing false reloads headers only when the header tab is shown, so an entry tab
            // refreshes just its own entries.
            this.OdswiezDaneBiezacejZakladki(false);
        }

        private void btnDowodDopisz_Click(object sender, EventArgs e) {
           
            string rezultat = "";
            // Dopisz runs again with a new form each time it returns a non-empty string, and an
            // empty string ends the loop. The list is reloaded once afterwards.
            do {
                using (FrmFKObslugaDowodu frm = new FrmFKObslugaDowodu(cntrl, upr, true, okres)) {
                    rezultat = frm.Dopisz(this);
                }
            } while (rezultat != "");

            OdswiezDowody();
            
        }

        private void btnDowodUsun_Click(object sender, EventArgs e) {
            // Without a current row there is nothing to delete, so the operator is warned and
            // nothing else happens.
            if (bdsDowody.Current == null) {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono dowodu do usunięcia", "Uwaga!", this);
                return;
            }
            DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
            if (OknaDialogowe.QuestionSzablon("Usunąć dowód " + dowodRow.DowodNr + " z wszystkimi dokumentami i dekretami?", "Usunąć?", this) == DialogResult.Yes) {
                try {
                    // The header is loaded from storage by its four-part key before the controller
                    // deletes it.
                    FKDowNag dowod = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                    cntrl.UsunDowod(dowod, true, true, false, true, true);
                    //racjonalizuje numer dowodu
                    try {
                        // If the document took its number from the numbering stack (dowodNrStos
                        // above zero), that number is handed back through ZwrocNumer. Failures
                        // here are ignored, so the list is still reloaded after a completed
                        // deletion.
                        if (dowod.dowodNrStos.HasValue && dowod.dowodNrStos.Value > 0) {
                            FKStosNumDok num = ObsDokFunkcje.DajNumerDowod(dowod.syRejestru, FKOkresySprawozdawcze.DajObiekt(dowod.okresO.Value, dowod.rok.Value, dowod.mies.Value), null, false, true);
                            num.numer = dowod.dowodNrStos.Value;
                            num.ZwrocNumer();
                        }
                    } catch { }
                    OdswiezDowody();
                } catch (Exception err) {
                    // A failed load or deletion is reported, and the list is not reloaded.
                    OknaDialogowe.UsuniecieNiePowiodloSie(this, err);
                }
            }
        }

        private void cmbTryb_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                // Edit locks held through cntrl are released before another mode's data is loaded.
                // A failure is only reported, and loading continues.
                cntrl.OdblokujEdycje();
            } catch (Exception err) {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji", "Błąd odblokowania edycji", "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji ponowi próbę odblokowania edytowanych pozycji. Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd", err);
            }
            // Forced so headers reload even when an entry tab is selected.
            this.OdswiezDaneBiezacejZakladki(true);

            // The number combo shows only in the last, single-document mode. Clearing its text
            // when leaving raises cmbWybranyDowod_TextChanged, which removes the number filter
            // from bdsDowody.
            if (this.cmbTryb.SelectedIndex == cmbTryb.Items.Count - 1) {
                this.lblWybranyDowod.Visible = true;
                this.cmbWybranyDowod.Visible = true;
            } else { 
                this.lblWybranyDowod.Visible = false;
                this.cmbWybranyDowod.Text = "";
                this.cmbWybranyDowod.Visible = false;
            }
        }

        private void bdsDowody_CurrentChanged(object sender, EventArgs e) {
            try {
                // With no current row the buttons keep their last state, and any exception also
                // leaves them unchanged.
                if (bdsDowody.Current != null) {
                    DSObslugaDowodow.DowodyOperatoraRow dowRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
                    // ZW follows the permission flag, Z always disables both buttons, and every
                    // other status enables both.
                    if (dowRow.DowodStatus == "ZW") {
                        this.btnDowodZmien.Enabled = dozwolonaEdycjaDowodowWstepnieZamknietych;
                        this.btnDowodUsun.Enabled = dozwolonaEdycjaDowodowWstepnieZamknietych;
                    } else if (dowRow.DowodStatus == "Z") {
                        this.btnDowodZmien.Enabled = false;
                        this.btnDowodUsun.Enabled = false;
                    } else {
                        this.btnDowodZmien.Enabled = true;
                        this.btnDowodUsun.Enabled = true;
                    }
                }
            }
            catch { }
        }

        private void dgDowody_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e) {
            try {
                // Fixed header and search rows are drawn without changes.
                if (e.Row >= dgDowody.Rows.Fixed) {
                    switch (dgDowody.Cols[e.Col].Name) {
                        case "Akcja":
                            // A document locked for editing shows the busy text in Akcja, and its
                            // whole row gets the EmptyArea style.
                            if (dgDowody[e.Row, "TrybEdycji"] != null && dgDowody[e.Row, "TrybEdycji"].ToString() == bool.TrueString) {
                                e.Text = "E - w edycji (zajęty)";
                                dgDowody.Rows[e.Row].Style = dgDowody.Styles["EmptyArea"];
                            }
                            break;
                        // Negative amounts get the GrandTotal style, so -10.00 is highlighted and
                        // 0 is not. A value decimal.Parse cannot read throws into the empty catch,
                        // and that cell is drawn as is.
                        case "DowodObWN":
                            if (dgDowody[e.Row, e.Col] != null && decimal.Parse(dgDowody[e.Row, e.Col].ToString()) < 0) {
                                e.Style = dgDowody.Styles["GrandTotal"];
                            }
                            break;
                        case "DowodObMA":
                            if (dgDowody[e.Row, e.Col] != null && decimal.Parse(dgDowody[e.Row, e.Col].ToString()) < 0) {
                                e.Style = dgDowody.Styles["GrandTotal"];
                            }
                            break;
                        // A true flag shows the grid-button image that dgDowody_Click reacts to,
                        // and any other value clears the image.
                        case "WiecejKol18":
                            if (dgDowody[e.Row, e.Col] != null && dgDowody[e.Row, e.Col].ToString() == bool.TrueString) {
                                e.Image = this.GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp");                                
                            } else {
                                e.Image = null;
                            }
                            break;
                        case "WiecejKol22":
                            if (dgDowody[e.Row, e.Col] != null && dgDowody[e.Row, e.Col].ToString() == bool.TrueString) {
                                e.Image = this.GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp");                                
                            } else {
                                e.Image = null;
                            }
                            break;
                        // Replaces the stored login with the user's description for display only.
                        case "OperRejestrujacy":
                            e.Text = upr.DajOpisUzytkownika(e.Text);
                            break;
                    }
                }
            }
            catch { }
        }

        private void btnDowodKoniec_Click(object sender, EventArgs e) {
            try
            {
                // Locks are released before closing. A failure is reported, but closing still
                // happens.
                cntrl.OdblokujEdycje();
            }
            catch (Exception err)
            {
                OknaDialogowe.ErrorSzablon("Odblokowanie pozycji edytowanych nie powiodło się. Pozycje są dalej zablokowane. Spróbuj uruchomić funkcję Obsługa dowodów i zamknąć ją bez żadnych operacji", "Błąd odblokowania edycji", "Uruchomienie funkcji Obsługa dowodów i zamknięcie jej bez żadnych operacji ponowi próbę odblokowania edytowanych pozycji. Jeżeli błąd będzie się powtarzał, proszę zgłośić ten błąd", err);
            }
            // All three Koniec buttons share this handler and close the hosting form.
            parent.Close();
        }

        private void btnDowodZmien_Click(object sender, EventArgs e) {
            // Without a current row there is nothing to modify, so the operator is warned.
            if (bdsDowody.Current == null) {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono dowodu do modyfikacji", "Uwaga!", this);
                return;
            }
            DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
            using (FrmFKObslugaDowodu frm = new FrmFKObslugaDowodu(cntrl, upr, true, okres)) {
                // The header is reloaded from storage instead of taken from the grid, so the lock
                // check sees the current lock state.
                FKDowNag dowod = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                //Blokada edycji - działa globalnie
                if (dowod.trybEdycji.Value && dowod.oper != upr.Login) {
                    // The document is refused only when another operator holds the lock. A lock
                    // held by this same login is taken again, so a document this operator left
                    // locked can still be reopened.
                    OknaDialogowe.AsteriskSzablon("Dowód " + dowod.dowodNr + " jest niedostępny do zmiany. Aktualnie jest zajęty przez operatora " + upr.DajOpisUzytkownika(dowod.oper), "Uwaga", this);
                    return;
                } else {
                    try {
                        // The lock is saved with Modyfikuj before the editor opens, so other
                        // operators see the document as busy while it is open. If saving fails,
                        // the editor is not opened. The list is reloaded either way.
                        dowod.trybEdycji = true;
                        dowod.oper = upr.Login;
                        dowod.dataCzas = DateTime.Now;
                        dowod.Modyfikuj();
                        frm.Zmien(dowod, this);
                    } catch (Exception err) {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, err);
                    }
                    OdswiezDowody();
                }
            }
        }

        private void dgDowody_Click(object sender, EventArgs e) {
            try {
                // MouseRow and MouseCol identify the clicked cell, and clicks on fixed rows are
                // ignored. DowodTresc opens the description popup only when DowodOpis is not
                // empty.
                if (dgDowody.MouseRow >= dgDowody.Rows.Fixed) {
                    switch (dgDowody.Cols[dgDowody.MouseCol].Name) {
                        case "DowodTresc":
                            // Sprawdzamy czy jestesmy w miejscu na dowodTresc
                            if (dgDowody[dgDowody.MouseRow, "DowodOpis"].ToString() != "") {
                                new FrmKomentarz(dgDowody[dgDowody.MouseRow, "DowodOpis"].ToString(), "Opis", this);
                            }
                            break;
                        case "WiecejKol18":
                            // Sprawdzamy czy komórka jest nie zaznaczona 
                            // co oznacza ze nie ma nic do wyswietlenia
                            if (dgDowody[dgDowody.MouseRow, dgDowody.MouseCol].ToString() != bool.FalseString) {
                                // The document comes from bdsDowody.Current, not from the clicked
                                // row.
                                DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
                                FKDowNag dowod = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                                // This local ds is a new DSFKObslugaDowodu that hides the form's
                                // ds field. The loaded data feeds only the invoice view and does
                                // not touch the grids here.
                                DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
                                cntrl.WczytajDaneDoModyfikacji(ds, dowod);
                                cntrl.PokazObslugeFaktur(ds, FKRejestry.DajObiekt(dowod.okresO.Value, dowod.syRejestru), 
                                    FKOkresySprawozdawcze.DajObiekt(dowod.okresO.Value, dowod.rok.Value, dowod.mies.Value), 
                                    dowod.dowodNr, dowod.dowodDtSporzadzenia.Value, false, true, null, this);
                            }
                            break;
                        case "WiecejKol22":
                            // The objects view gets its own data set, filled by
                            // WczytajDaneDoPrezentacjiObiektow, and is shown modally.
                            if (dgDowody[dgDowody.MouseRow, dgDowody.MouseCol].ToString() != bool.FalseString) {
                                DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
                                FKDowNag dowod = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                                DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
                                cntrl.WczytajDaneDoPrezentacjiObiektow(ds, dowod);
                                FrmFKObiektyDowodu frmObiekty = new FrmFKObiektyDowodu(this.upr, this.cntrl, XOkresy.DajXOkres((int)dowodRow.OkresO), dowodRow.Rok, dowodRow.Mies,
                                    dowodRow.DowodNr, dowodRow.SyRejestru, false, ds);
                                frmObiekty.ShowDialog(this);
                            }
                            break;
                    }
                }
            } catch { }
        }

        private void dgDowody_CellButtonClick(object sender, RowColEventArgs e) {
            // Same description popup as clicking DowodTresc, reached through the cell editor
            // button. It reads the grid's current Row and Col rather than e.
            if (dgDowody.Cols[dgDowody.Col].Name == "DowodTresc" && dgDowody[dgDowody.Row, "DowodOpis"].ToString() != "") 
                new FrmKomentarz(dgDowody[dgDowody.Row, "DowodOpis"].ToString(), "Opis", this);
        }

        private void dgDekrety_OwnerDrawCell(object sender, OwnerDrawCellEventArgs e) {
            try {
                if (e.Row >= dgDekrety.Rows.Fixed) 
                {
                    switch (dgDekrety.Cols[e.Col].Name) 
                    {
                        case "WiecejKol21":
                            // Text is cleared so the column shows only the button image. The image
                            // appears when DUWN, or DUMA for WiecejKol24, holds a non-empty value.
                            e.Text = "";
                            if (dgDekrety[e.Row, "DUWN"] != null && dgDekrety[e.Row, "DUWN"].ToString() != "")
                            {
                                e.Image = this.GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp"); 
                            }
                            break;
                        case "WiecejKol24":
                            e.Text = "";
                            if (dgDekrety[e.Row, "DUMA"] != null && dgDekrety[e.Row, "DUMA"].ToString() != "")
                            {
                                e.Image = this.GetEmbeddedIcon("Infra.NFK.Ikony.GridButton.bmp"); 
                            }                            
                            break;
                    }
                }
            } catch { }
        }



        
        private void btnDowodDrukuj_Click(object sender, EventArgs e) {
            if (bdsDowody.Current == null) {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono dowodu", "Uwaga!", this);
                return;
            }
            // Prints only the current document, passed as a one-element key array to the journal
            // controller.
            DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
            try {
                CntrlDzienniki cntrlDzi = new CntrlDzienniki(upr, this.okres);
                cntrlDzi.DrukujDowody(new KluczDowodu[] { new KluczDowodu((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr) }, this);
            } catch (Exception err) {
                OknaDialogowe.ErrorSzablon("Wystąpił błąd w funkcji wydruku dowodu.", "Błąd wydruku", err);
            }
        }

        private void btnPokazDowod_Click(object sender, EventArgs e) {
            DSObslugaDowodow.DowodyOperatoraRow dowodRow = null;
            try {
                // With no current row, reading Row throws inside this try. The catch leaves
                // dowodRow null for the warning below.
                dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
            } catch { }
            if (dowodRow == null) {
                OknaDialogowe.AsteriskSzablon("Nie zaznaczono dowodu do prezentacji", "Uwaga!", this);
                return;
            }
            // Same lock handling as Zmień, but the form is built with false as its third argument.
            using (FrmFKObslugaDowodu frm = new FrmFKObslugaDowodu(cntrl, upr, false, okres)) {
                FKDowNag dowod = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                //Blokada edycji - działa globalnie
                if (dowod.trybEdycji.Value && dowod.oper != upr.Login) {
                    OknaDialogowe.AsteriskSzablon("Dowód " + dowod.dowodNr + " jest niedostępny. Aktualnie jest zajęty przez operatora " + upr.DajOpisUzytkownika(dowod.oper), "Uwaga", this);
                    return;
                } else {
                    try {
                        dowod.trybEdycji = true;
                        dowod.oper = upr.Login;
                        dowod.dataCzas = DateTime.Now;
                        dowod.Modyfikuj();
                        frm.Zmien(dowod, this);
                    } catch (Exception err) {
                        OknaDialogowe.ModyfikacjaNiePowiodlaSie(this, err);
                    }
                    OdswiezDowody();
                }
            }

        }

        private void btnDowodSpecjalne_CommandClick(object sender, DropDownClickEventArgs args) {
            // Akcja is the index in btnDowodSpecjalne's Commands list: 0 is copy and 1 is storno.
            // Both open FrmFKDowKopia and differ only in WczytajStorno.
            if (args.Akcja == 0 || args.Akcja == 1) {
                if (bdsDowody.Current == null) {
                    OknaDialogowe.AsteriskSzablon("Nie zaznaczono dowodu", "Uwaga!", this);
                    return;
                }
                bool stornoNaStart = (args.Akcja == 1);

                try {
                    DSObslugaDowodow.DowodyOperatoraRow dowodRow = (DSObslugaDowodow.DowodyOperatoraRow)((DataRowView)bdsDowody.Current).Row;
                    FKDowNag dowodBazowy = FKDowNag.DajObiekt((int)dowodRow.OkresO, (int)dowodRow.Rok, (int)dowodRow.Mies, dowodRow.DowodNr);
                    using (FrmFKDowKopia frm = new FrmFKDowKopia(upr, dowodBazowy, this.okres)) {
                        frm.WczytajStorno = stornoNaStart;
                        if ((DialogResult.OK == frm.ShowDialog())) {
                            // When hosted in FrmObslugaDowodow, the new document is shown on the
                            // parent's own-documents tab. Otherwise this form reloads and focuses
                            // it by its four key parts.
                            FrmObslugaDowodow frmRodzic = this.parent as FrmObslugaDowodow;
                            if (frmRodzic != null) {
                                frmRodzic.WybierzZakladkeWlasne();
                                frmRodzic.OdswiezDowodyWlasne();
                                frmRodzic.ZaznaczDowodWlasny(frm.DaneWprowadzoneNowyDowod.okresO.Value, frm.DaneWprowadzoneNowyDowod.rok.Value, frm.DaneWprowadzoneNowyDowod.mies.Value, frm.DaneWprowadzoneNowyDowod.dowodNr);
                            } else {
                                OdswiezDowody();
                                dgDowody._UstawNaWierszu(ds.DowodyOperatora.OkresOColumn.ColumnName, frm.DaneWprowadzoneNowyDowod.okresO.Value.ToString(),
                                    ds.DowodyOperatora.RokColumn.ColumnName, frm.DaneWprowadzoneNowyDowod.rok.Value.ToString(),
                                    ds.DowodyOperatora.MiesColumn.ColumnName, frm.DaneWprowadzoneNowyDowod.mies.Value.ToString(),
                                    ds.DowodyOperatora.DowodNrColumn.ColumnName, frm.DaneWprowadzoneNowyDowod.dowodNr);
                            }
                        }
                    }
                } catch (Exception err) { 
                    OknaDialogowe.ErrorSzablon(this, err);
                }
            }

        }

        private void cmbWybranyDowod_TextChanged(object sender, EventArgs e) {
            // Filters the header view to one number, doubling single quotes for the filter
            // expression. For example, A'1 gives DowodNr ='A''1'. Empty text removes the filter.
            if (this.cmbWybranyDowod.Text != "") {
                bdsDowody.Filter = "DowodNr ='" + this.cmbWybranyDowod.Text.Replace("'", "''") + "'";
            } else { 
                bdsDowody.Filter = "";
            }
        }      

        private void chkFiltrDowody_CheckedChanged(object sender, EventArgs args) {
            // The three filter check boxes mirror each other. Setting one raises the other
            // handlers, which stop once all values agree. Checking Dowody sets Dekrety, whose
            // handler sets RDekrety, whose handler finds everything equal, so the second test here
            // is then skipped.
            if (chkFiltrDekrety.Checked != chkFiltrDowody.Checked) {
                chkFiltrDekrety.Checked = chkFiltrDowody.Checked;
            }

            if (chkFiltrRDekrety.Checked != chkFiltrDowody.Checked) {
                chkFiltrRDekrety.Checked = chkFiltrDowody.Checked;
            }
        }

        private void chkFiltrDekrety_CheckedChanged(object sender, EventArgs args) {
            // Same mirroring, started from the entry tab.
            if (chkFiltrDowody.Checked != chkFiltrDekrety.Checked) {
                chkFiltrDowody.Checked = chkFiltrDekrety.Checked;
            }
            if (chkFiltrRDekrety.Checked != chkFiltrDekrety.Checked) {
                chkFiltrRDekrety.Checked = chkFiltrDekrety.Checked;
            }
        }

        private void chkFiltrRDekrety_CheckedChanged(object sender, EventArgs args) {
            // Same mirroring, started from the second entry tab.
            if (chkFiltrDowody.Checked != chkFiltrRDekrety.Checked) {
                chkFiltrDowody.Checked = chkFiltrRDekrety.Checked;
            }

            if (chkFiltrDekrety.Checked != chkFiltrRDekrety.Checked) {
                chkFiltrDekrety.Checked = chkFiltrRDekrety.Checked;
            }
        }
        /// <summary>
        /// obsługa dla ostatniego wiersza siatki - wiersza do wyszukiwania dowodów
        /// na szybko skopiowany kod z dgDekrety
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgDowody_AfterEdit(object sender, RowColEventArgs e) {
            // Row Fixed-1, the last fixed row (row 1 with two fixed rows), holds the search
            // values. An edit of DowodNr, SyRejestru or DowodDtSporzadzenia there is copied as
            // text into the same column of the other two grids' search rows, so all tabs search
            // alike. The checks use the grid's Row and Col, not e.
            if (dgDowody.Row == dgDowody.Rows.Fixed - 1 && dgDowody.Cols[dgDowody.Col].Name == "DowodNr") {
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["DowodNr"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["DowodNr"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
            }

            if (dgDowody.Row == dgDowody.Rows.Fixed - 1 && dgDowody.Cols[dgDowody.Col].Name == "SyRejestru") {
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["SyRejestru"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["SyRejestru"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
            }

            if (dgDowody.Row == dgDowody.Rows.Fixed - 1 && dgDowody.Cols[dgDowody.Col].Name == "DowodDtSporzadzenia") {
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgDowody[dgDowody.Row, dgDowody.Col].ToString();
            }
        }

        private void dgDekrety_AfterEdit(object sender, RowColEventArgs e) {
            // Same copying, from the entry grid into the header grid and the second entry grid.
            if (dgDekrety.Row == dgDekrety.Rows.Fixed - 1 && dgDekrety.Cols[dgDekrety.Col].Name == "DowodNr") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["DowodNr"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["DowodNr"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
            }

            if (dgDekrety.Row == dgDekrety.Rows.Fixed - 1 && dgDekrety.Cols[dgDekrety.Col].Name == "SyRejestru") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["SyRejestru"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["SyRejestru"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
            }

            if (dgDekrety.Row == dgDekrety.Rows.Fixed - 1 && dgDekrety.Cols[dgDekrety.Col].Name == "DowodDtSporzadzenia") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
                dgRDekrety.Rows[dgRDekrety.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgDekrety[dgDekrety.Row, dgDekrety.Col].ToString();
            }
        }

        private void dgRDekrety_AfterEdit(object sender, RowColEventArgs e) {
            // Same copying, from the second entry grid into the header grid and the entry grid.
            if (dgRDekrety.Row == dgRDekrety.Rows.Fixed - 1 && dgRDekrety.Cols[dgRDekrety.Col].Name == "DowodNr") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["DowodNr"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["DowodNr"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
            }

            if (dgRDekrety.Row == dgRDekrety.Rows.Fixed - 1 && dgRDekrety.Cols[dgRDekrety.Col].Name == "SyRejestru") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["SyRejestru"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["SyRejestru"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
            }

            if (dgRDekrety.Row == dgRDekrety.Rows.Fixed - 1 && dgRDekrety.Cols[dgRDekrety.Col].Name == "DowodDtSporzadzenia") {
                dgDowody.Rows[dgDowody.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
                dgDekrety.Rows[dgDekrety.Rows.Fixed - 1]["DowodDtSporzadzenia"] = dgRDekrety[dgRDekrety.Row, dgRDekrety.Col].ToString();
            }
        }
    }
}
