 /*
  * Shows accounting journals in a form with a parameter panel on top and tabs below: entries,
  * documents, registers, register kinds, and a turnover and balance summary. Every parameter
  * control builds a parameter record and passes it through UstawParametr to UstawParametry.
  * UstawParametry parses the whole array into a ParametryDziennikow, applies any saved
  * definitions, refreshes the panel and calls OdswiezGrid. No data is fetched until gridPokazany
  * is set by show, refresh, export or print. Ordering, extra sums and the sums-only flag are kept
  * per tab in four-element arrays indexed by the selected tab. The blokada flags stop control
  * events from re-entering while the code itself changes the controls.
  */
 using System;
 using System.Collections;
 using System.Collections.Generic;
 using System.ComponentModel;
 using System.Data;
 using System.Diagnostics;
 using System.Drawing;
 using System.Globalization;
 using System.Linq;
 using System.Windows.Forms;
 using Infra.Bezpieczenstwo;
 using Infra.Formy;
 using Infra.NFK.Pomocnicze;
 using Infra.NFK.ZarzadzanieRaportami;
 using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
 using Infra.Standardy;
 using Infra.Testy;
 using Infra.Typy;
 using Infra.XInfra;
 using Infra.XInfra.Wspolne;
 using Infra.NFK.PlanKont.ObrotySalda;
 using Infra.NFK.PlanKont.ObrotySalda.Wydruk;

 namespace Infra.NFK.Dzienniki {
 	
 	/// <summary>
 	/// Okno modułu do prezentacji dzienników (funkcje FK-EWDziennik-01 - dzienniki dekretów oraz FK-EWDziennik-02 - dzienniki dowodów).
 	/// </summary>
 	public partial class FrmDzienniki : Form {
 		/// <summary>
 		/// Permissions handed to both controllers, the print objects and every dialog or popup
 		/// opened from this form.
 		/// </summary>
 		private Uprawnienia upr;
 		private CntrlDzienniki cntrl;
 		private CntrlZarzadzanieRaportami cZarzadzanie;
 		private CntrlObrotySalda cObrotySalda;
 		/// <summary>
 		/// Five colours in the order of the tab pages built by InitializeComponent;
 		/// UstawWyborParametrowDlaZakladki reads them by SelectedIndex.
 		/// </summary>
 		private Color[] koloryZakladek = new Color[5];
 		/// <summary>
 		/// Saved ordering definition per journal tab, null when the tab's ordering was entered ad
 		/// hoc; non-null entries are turned back into "G|lp" or "P|lp" parameter values before
 		/// parameters are handed to another window.
 		/// </summary>
 		private XRaportySort[] zastosowanaDefinicjaUporzadkownia = new XRaportySort[4];
 		/// <summary>
 		/// Per tab sort string in DataSet column names; PrzepiszUporzadkowanieDoParametrow copies
 		/// it into parametry, and the sums logic reapplies it to fresh columns.
 		/// </summary>
 		private string[] zastosowaneUporzadkowanieDefinicja = new string[4];
 		/// <summary>
 		/// Per tab readable ordering text shown in lblUporzadkowanie whenever the matching
 		/// definition string is not empty.
 		/// </summary>
 		private string[] zastosowaneUporzadkowanieOpis = new string[4];
 		/// <summary>
 		/// Per tab column names chosen for extra sums; null or empty means no extra sums, and
 		/// UstawParametry then also turns the sums-only flag off.
 		/// </summary>
 		private string[][] zastosowaneDodatkoweSumy = new string[4][];
 		/// <summary>
 		/// Per tab sums-only flag, mirrored in chkTylkoSumy and passed into parametry by
 		/// UstawParametry.
 		/// </summary>
 		private bool[] zastosowaneTylkoSumy = new bool[4];
 		/// <summary>
 		/// Raw parameter records that act as the source of truth; each change builds a new array
 		/// and UstawParametry stores it only at the end of a successful pass.
 		/// </summary>
 		private FKWartDomyslnePar[] parametryTab;//Parametry
 		/// <summary>
 		/// Parsed form of parametryTab, used by the controller calls, the column lists, the print
 		/// objects and export.
 		/// </summary>
 		private ParametryDziennikow parametry;//Obiekt z aktualnymi parametrami dziennikow.
 		/// <summary>
 		/// Kod picks the 01 or 02 behaviour at several branches and, with Opis, forms the window
 		/// title and the key for saved orderings and parameters.
 		/// </summary>
 		private KodOpis funkcja;
 		/// <summary>
 		/// Replaced by a new DSDzienniki on every full reload; all four journal grids are rebound
 		/// to it.
 		/// </summary>
 		private DSDzienniki ds;
 		/// <summary>
 		/// Header of the current document selection; PokazStatusWyborDokumentow uses its definition
 		/// symbol, operator and name to tell a saved definition from a working copy.
 		/// </summary>
 		private FKWyborDokWyk wyborDokWykaz;
 		/// <summary>
 		/// Code of the last applied document selection in "P|symbol" or "G|symbol" form, handed to
 		/// the selection popup as its starting value.
 		/// </summary>
 		private string zastosowanyWyborDok;
 		/// <summary>
 		/// Stays false until the user first asks for data; while false, OdswiezGrid returns at once
 		/// and parameter edits only update the panel.
 		/// </summary>
 		private bool gridPokazany;
 		/// <summary>
 		/// Set for the whole of UstawParametry. Events raised while it rewrites controls then end
 		/// in a call that returns at once, and ucWyborKontPanel1_ZmianaWyboruKont skips its reload.
 		/// </summary>
 		private bool blokadaZmianyParametrow;
 		/// <summary>
 		/// While true, cmbWzorzecDziennika_SelectedValueChanged ignores changes made while the
 		/// template list is filtered or reloaded.
 		/// </summary>
 		private bool blokadaZmianyWzorzecDziennikaCmb;
 		/// <summary>
 		/// While true, cmbOkresOdDo_TextChanged ignores the change it causes itself when it moves
 		/// the other period combo.
 		/// </summary>
 		private bool blokadaZmianyOkresu;
 		/// <summary>
 		/// Unfiltered turnover and balance rows from the last full reload, kept so an account-level
 		/// change can re-filter them without a database query.
 		/// </summary>
 		private KontaDoZestObrotySalda[] daneObrotyISalda;
 		/// <summary>
 		/// Filtered rows that feed the summary grid, Excel export and printing; null until the
 		/// first full load.
 		/// </summary>
 		private KontaDoZestObrotySalda[] daneObrotyISaldaPrzefiltrowane;
 		private XOkresy okres;
 		
 		/// <summary>Konstruktor okna.</summary>
 		public FrmDzienniki(Uprawnienia upr, CntrlDzienniki cntrl, KodOpis funkcja, XOkresy okres) {
 			// Must run first because the rest of the constructor writes to designer-created
 			// controls.
 			InitializeComponent();
 			
 			this.okres = okres;
 			dgDekrety.Okres = okres;
 			dgDowody.Okres = okres;
 			dgRejestry.Okres = okres;
 			dgRdRejestru.Okres = okres;

 			// The form stays invisible until FrmDzienniki_Load has loaded lists and parameters;
 			// Load sets Opacity back to 1 as its last step.
 			Opacity = 0;
 			this.upr = upr;
 			this.cntrl = cntrl;
 			cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
 			cObrotySalda = new CntrlObrotySalda(upr, okres);
 			this.funkcja = funkcja;
 			
 			XOkresy okr = okres;
 			// Placeholder selection header built from the login and the current time;
 			// ZastosujWyborDok later replaces it with the header of a loaded definition.
 			wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, "", "Wybór kont", "Wybór kont", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
 			// The header row in dsWybDok starts with the function code and description;
 			// btnWybDokDopisz_Click replaces it with the header returned by the editing dialog.
 			dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO, upr.Login, funkcja.Kod, funkcja.Opis, "", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
 			ucWyborKontPanel1.Init(upr, okres);
 			ucWyborKontPanel1.WyborKontSymbDef = funkcja.Kod;

 			//Kolory formularza: podstawa, dzienniki, zakładki.
 			Color kolorPodstawy = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "10KolDzK", pnlParametryPodstawowe.BackColor);
 			Color kolorDziennikow = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "15KolDzK", pnlParametryPodstawowe.BackColor);
 			koloryZakladek[0] = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "20KolDzK", pnlParametryPodstawowe.BackColor); //Dekrety.
 			koloryZakladek[1] = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "25KolDzK", pnlParametryPodstawowe.BackColor); //Dowody.
 			koloryZakladek[2] = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "30KolDzK", pnlParametryPodstawowe.BackColor); //Rejestry.
 			koloryZakladek[3] = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "35KolDzK", pnlParametryPodstawowe.BackColor); //Rd. rejestru.
 			koloryZakladek[4] = FKParKolory.DajKolorStosowanyLubDomyslny(okr.okresO, "40KolDzK", pnlParametryPodstawowe.BackColor); //Zbiorówka.
 			// Runs over five entries, so it relies on all five tab pages still being present; page
 			// removal for variant 02 happens later, in Load.
 			for (int i = 0; i < koloryZakladek.Length; i++) {
 		  	  	tabZakladki.TabPages[i].BackColor = koloryZakladek[i];
 			}
 			pnlPodstawoweNagPoz1_1.BackColor = kolorPodstawy;
 			pnlPodstawoweNagPoz1_2.BackColor = kolorPodstawy;
 			pnlPodstawoweNagPoz1_3.BackColor = kolorPodstawy;
 			pnlPodstawoweNagPoz1_4.BackColor = kolorPodstawy;
 			pnlWyborDokumentow.BackColor = kolorPodstawy;
 			ucWyborKontPanel1.BackColor = kolorPodstawy;
 			// The outer table takes the journal colour while the header cells and selection panels
 			// take the base colour, so the two areas differ.
 			pnlParametryPodstawowe.BackColor = kolorDziennikow;
 			pnlPrzyciski.BackColor = SystemColors.Control;
 			//Parametry zakładki.
 			UstawWyborParametrowDlaZakladki();
 			//Konfiguracja zbiorówki na konto.
 			gridObrotySalda.Init(upr, okres);
 			// Runs after colours and grids are set up, with the same period that was passed to the
 			// grids and controllers.
 			CntrlXOkresy.ExtendForm(this, okres, false);
 		}

 		#region Metody własne
 		/// <summary>
 		/// Zwraca typ grida do prezentacji używany przez bieżącą zakładkę dzienników.<br/>
 		/// </summary>
 		private string RodzajDziennika {
 			// The Tag of the selected page is "DEKRETY", "DOWODY", "REJESTRY" or "RDREJESTRU"; the
 			// summary page has no Tag, so this returns null there.
 			get {
 				string rodzaj = tabZakladki.SelectedTab.Tag as string;
 				return rodzaj;
 			}
 		}
 		
 		/// <summary>
 		/// Zwraca grida używanego do prezentacji bieżącej zakładki dzienników lub null, gdy ze zbiorówka obrotów i sald jest wyświetlana.<br/>
 		/// </summary>
 		private UCGridDzienniki GridRodzajuDziennika {
 			get {
 				// Picks the grid by the Tag text rather than by page position, so it still works
 				// after pages are removed for variant 02.
 				switch (RodzajDziennika) {
 					case "DEKRETY": return dgDekrety;
 					case "DOWODY": return dgDowody;
 					case "REJESTRY": return dgRejestry;
 					case "RDREJESTRU": return dgRdRejestru;
 					default: return null;
 				}
 			}
 		} 
 		
 		/// <summary>
 		/// Zwraca true, gdy wyświetlany jest jeden z dzienników, false dla zbiorówki obrotów i sald.<br/>
 		/// </summary>
 		private bool CzyDzienniki {
 			// Null or empty kind means the summary tab; every journal-only branch in this form
 			// tests this value.
 			get {
 				return !string.IsNullOrEmpty(RodzajDziennika);
 			}
 		}
 		
 		/// <summary>
 		/// Zwraca grida używanego do prezentacji bieżącej zakładki dzienników lub null, gdy ze zbiorówka obrotów i sald jest wyświetlana.<br/>
 		/// </summary>
 		private UCGridDzienniki SiatkaDziennika {
 			get {
 				UCGridDzienniki grid = null;
 				if (CzyDzienniki) {
 					// Casts the first child of the selected page; this gives null when that child
 					// is not a UCGridDzienniki, as on the entries page, whose first child is a
 					// panel.
 					grid = tabZakladki.SelectedTab.Controls[0] as UCGridDzienniki;
 				}
 				return grid;
 			}
 		}
 		
 		/// <summary>
 		/// Variant 02 hides every filter except the period and template controls and removes the
 		/// two register tabs. The summary becomes the third page, so its colour is copied to index
 		/// 2, where SelectedIndex will now point.
 		/// </summary>
 		private void UkryjKontrolkiDlaDziennika02() {
 			lblStatusDok.Visible = false;
 			cmbStatusDokumentow.Visible = false;
 			pnlWyborDokumentow.Visible = false;
 			ucWyborKontPanel1.Visible = false;
 			lblZakresDatWystawienia.Visible = false;	
 			lblZakresDatWystawieniaDo.Visible = false;
 			ideWystawioneOd.Visible = false;	
 			ideWystawioneDo.Visible = false;	
 			lblZakresDatKsiegowania.Visible = false;
 			lblZakresDatKsiegowaniaDo.Visible = false;
 			ideKsiegowaneOd.Visible = false;
 			ideKsiegowaneDo.Visible = false;
 			lblOperatorzy.Visible = false;
 			chkcmbOperatorzy.Visible = false;
 			lblKontaPrzeciwstawne.Visible = false;
 			cmbKontaPrzeciwstawne.Visible = false;
 			pnlWystawioneOdDo.Visible = false;
 			pnlWystawioneOd.Visible = false;
 			pnlWystawioneDo.Visible = false;
 			pnlKsiegowaneOdDo.Visible = false;
 			// Every child of the ordering and sums panel is hidden, including the checkbox. The
 			// panel itself is still switched on for journal tabs, so its row stays in the layout.
 			foreach (Control c in pnlDodatkoweUporzadkowanie.Controls) {
 				c.Visible = false;
 			}
 			tabZakladki.TabPages.Remove(tabRejestry);
 			tabZakladki.TabPages.Remove(tabRdRejestru);
 			koloryZakladek[2] = koloryZakladek[4];//Zbiorówka jest teraz trzecią zakładką.
 			// Collapses the rows that hiding these controls has left empty, such as the row with
 			// both date ranges.
 			PokazUkryjNiewidoczneWierszePnlParametryPodstawowe();
 		}
 		
 		/// <summary>
 		/// Ukrywa wiersze w panelu z parametrami podstawowymi, w których nie ma żadnej widocznej kontrolki, i pokazuje pozostałe.<br/>
 		/// </summary>
 		private void PokazUkryjNiewidoczneWierszePnlParametryPodstawowe() {
 			// Collects the rows that hold at least one visible direct child of the outer table.
 			List<Control> widoczne = new List<Control>();
 			ZnajdzWidoczne(pnlParametryPodstawowe, widoczne);
 			HashSet<int> widoczneWiersze = new HashSet<int>();
 			foreach (Control c in widoczne) {
 				// GetRow gives the starting row, so a spanning control keeps only that row;
 				// pnlPrzyciski spans rows 0 to 5 but marks only row 0.
 				widoczneWiersze.Add(pnlParametryPodstawowe.GetRow(c));
 			}
 			// Only AutoSize rows are collapsed, by switching them to Absolute height 0. A row is
 			// restored only if it is Absolute with height 0, so the fixed 3-pixel separator row is
 			// never touched. For example, variant 02 hides all four controls in the date row, so
 			// that row's style becomes Absolute 0.
 			for (int i = 0; i < pnlParametryPodstawowe.RowCount; i++) {
 				if (!widoczneWiersze.Contains(i)) {
 					RowStyle rs = pnlParametryPodstawowe.RowStyles[i];
 					if (rs.SizeType == SizeType.AutoSize) {
 						rs.SizeType = SizeType.Absolute;
 						rs.Height = 0;
 					}
 				} else {
 					RowStyle rs = pnlParametryPodstawowe.RowStyles[i];
 					if (rs.SizeType == SizeType.Absolute && rs.Height == 0) {
 						rs.SizeType = SizeType.AutoSize;
 					}
 				}
 			}
 		}

 		/// <summary>
 		/// Ustawia widoczność i kolory parametrów dodatkowych<br/>
 		/// w panelu z parametrami dla aktualnej zakładki.
 		/// </summary>
  		private void UstawWyborParametrowDlaZakladki() {
 			// The colour comes from koloryZakladek at the selected index. Journal tabs show the
 			// template, ordering and sums panels in that colour; the summary tab shows only the
 			// account-level panel. Empty rows are then collapsed again.
 			Color kolorZakladki = koloryZakladek[tabZakladki.SelectedIndex];
 			if (CzyDzienniki) {
 				pnlDodatkoweWzorzec.Visible = true;
 				pnlDodatkoweWzorzecCmb.Visible = true;
 				pnlDodatkoweUporzadkowanie.Visible = true;
 				pnlDodatkowePoziomKont.Visible = false;
 				pnlDodatkoweWzorzec.BackColor = kolorZakladki;
 				pnlDodatkoweWzorzecCmb.BackColor = kolorZakladki;
 				pnlDodatkoweUporzadkowanie.BackColor = kolorZakladki;
 			} else {
 				pnlDodatkoweWzorzec.Visible = false;
 				pnlDodatkoweWzorzecCmb.Visible = false;
 				pnlDodatkoweUporzadkowanie.Visible = false;
 				pnlDodatkowePoziomKont.Visible = true;
 				pnlDodatkowePoziomKont.BackColor = kolorZakladki;
 			}
 			PokazUkryjNiewidoczneWierszePnlParametryPodstawowe();
  		}
  		
  		/// <summary>
  		/// Linear search by parameter symbol; returns -1 when parametryTab is still null or no
  		/// record has that symbol.
  		/// </summary>
  		private int ZnajdzIndexParametru(string symbolParametru) {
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
  		/// Never writes into parametryTab itself: it copies the array and then replaces the record
  		/// with the same symbol or appends a new one. For example, three records and a new symbol
  		/// give a four-element array with the new record last. Inside UstawParametry the whole
  		/// change is dropped.
  		/// </summary>
  		private void UstawParametr(FKWartDomyslnePar parametr, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald) {
  			int index = ZnajdzIndexParametru(parametr.wDomSymbPar);
  			FKWartDomyslnePar[] p;
  			if (index >= 0) {
	  			p = new FKWartDomyslnePar[parametryTab.Length];
  				Array.Copy(parametryTab, p, parametryTab.Length);
	  			p[index] = parametr;
  			} else {
	  			p = new FKWartDomyslnePar[parametryTab.Length + 1];
  				Array.Copy(parametryTab, p, parametryTab.Length);
	  			p[p.Length - 1] = parametr;
  			}
  			UstawParametry(p, tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);
  		}
  		
  		/// <summary>
  		/// One pass: parse the array, apply any account, document or ordering definition marked "by
  		/// definition", store the array, refresh the panel, then refresh the grid as the two flags
  		/// allow.
  		/// </summary>
  		private void UstawParametry(FKWartDomyslnePar[] noweParametryTab, bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald) {
  			if (blokadaZmianyParametrow) {
  				return;
  			}
  			blokadaZmianyParametrow = true;
  			try {
  			// The tab kind is read once so every later step in this pass works on the same tab.
  			string rodzajDziennika = RodzajDziennika;
  			bool czyDzienniki = CzyDzienniki;
  			//Przepisanie parametrów do obiektu.
  			ParametryDziennikow p = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
  			// Stored early because ZastosujUporzadkowanie builds its column list from the parsed
  			// parameters.
  			parametry = p;
  			//Konta - obsługa wyboru wprowadzanego.
  			if (p.WyborKontMetoda != null) {
  				// A "by definition" account choice is applied once by loading it into the account
  				// panel. The stored method is then rewritten to "entered", so later passes keep
  				// the panel's contents instead of loading again. First requires an entry with that
  				// symbol, and p is parsed again afterwards.
  				if (p.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji) {
  					ucWyborKontPanel1.ZastosujWyborKont(p.WyborKontSymbol, p.WyborKontSymbolPrywatny);
  					noweParametryTab.First(pp => pp.wDomSymbPar == "320EwDz01").wDomWartPar = WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany);
  					p = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
  				}
  			}
  			//Dokumenty - obsługa wyboru wprowadzanego.
  			if (p.WyborDokMetoda != null) {
  				// Same one-time conversion for the document selection: the definition is loaded
  				// into dsWybDok, and the method parameter is rewritten to "entered" and parsed
  				// again.
  				if (p.WyborDokMetoda == WyborDokumentowMetodaEnum.WgDefinicji) {
  					ZastosujWyborDok(p.WyborDokSymbol, p.WyborDokSymbolPrywatny);
  					noweParametryTab.First(pp => pp.wDomSymbPar == "310EwDz01").wDomWartPar = WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany);
  					p = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
  				}
  			}
  			//Uporządkowanie - dla dzienników - obsługa w zależności od bieżącej zakładki.
  			if (czyDzienniki) {
	  			// Ordering is per journal kind: a "by definition" ordering for the current tab is
	  			// applied. The tab's ordering parameter, whose symbol depends on the kind, is then
	  			// switched to "entered".
	  			if (p.DajUporzadkowanieMetoda(rodzajDziennika) != null) {
		  			if (p.DajUporzadkowanieMetoda(rodzajDziennika) == UporzadkowanieMetodaEnum.WgDefinicji) {
		  				ZastosujUporzadkowanie(p.DajUporzadkowanieSymbol(rodzajDziennika), p.DajUporzadkowanieSymbolPrywatny(rodzajDziennika));
		  				noweParametryTab.First(pp => pp.wDomSymbPar == cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(rodzajDziennika)).wDomWartPar = UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
		  				p = cZarzadzanie.DajParametryDziennikow(noweParametryTab);
		  			}
	  			}
	  			//Dodatkowe sumy dla dzienników.
	  			p.UstawDodatkoweSumyNrKolumn(rodzajDziennika, zastosowaneDodatkoweSumy[tabZakladki.SelectedIndex]);
				//Czy pokazywać tylko sumy.
				if (zastosowaneDodatkoweSumy[tabZakladki.SelectedIndex] == null || zastosowaneDodatkoweSumy[tabZakladki.SelectedIndex].Length == 0) {
					// With no extra sums chosen, the sums-only flag is forced off. The nested
					// UstawParametry call made by ZastosujTylkoSumy returns at once because the
					// block flag is set, so only the flag and checkbox change.
					ZastosujTylkoSumy(false);
				}
	  			// Passes this tab's sums-only flag into the parsed parameters, after the extra-sum
	  			// columns were set from the same tab's entry.
	  			p.UstawPokazTylkoSumy(rodzajDziennika, zastosowaneTylkoSumy[tabZakladki.SelectedIndex]);
  			}
  			// The new array replaces parametryTab only after all definition conversions, so it
  			// holds the "entered" methods.
  			parametryTab = noweParametryTab;
  			parametry = p;
  			
			// Runs while the block flag is still set, so combo and date events raised by filling
			// the panel cannot start another pass.
			OdswiezPanelParametrow();
  			OdswiezGrid(tylkoZmianaUporzadkowaniaLubSumy, tylkoZmianaFiltraObrotowISald);
  			} finally {
  				// The lock is released in a finally block, so an exception in the refresh does not
  				// leave parameter changes blocked.
  				blokadaZmianyParametrow = false;
  			}
  		}
  		
  		/// <summary>
  		/// Loads the saved ordering by key, e.g. "FK-EWDziennik-01/DEKRETY", and converts its
  		/// template column names to DataSet column names. A null definition falls back to an empty
  		/// ad hoc ordering.
  		/// </summary>
  		private void ZastosujUporzadkowanie(int lpUporzadkowania, bool symbolPrywatny) {
  			XRaportySort def = cZarzadzanie.DajUporzadkowanie(funkcja.Kod + "/" + RodzajDziennika, lpUporzadkowania, symbolPrywatny);
  			if (def != null) {
  				//Dokonanie konwersji w definicji sortowania(def.keySortZlozony) nazw kolumn z definicji wzorca na rzeczywiste nazwy kolumn w DataSecie.
  				//Dzięki temu można stosować uporządkowanie w siatce i do danych grida.
  				string definicja = cntrl.KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(parametry, def.keySortZlozony, RodzajDziennika);
  				KolumnaSortowania[] kolumny = DajKolumnyDoSortowania(false);
  				KolumnaSortowania[] sortDef = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(def.keySortZlozony);//Nazwy z definicji wzorca.
  				KolumnaSortowania[] sortNaKolumnach = SortZlozonyNarzedzia.DajKolumnySortowaniaZSortStringa(definicja);//Rzeczywiste nazwy kolumn w DataSecie.
  				// The definition is kept only if the converted string applies to the columns and
  				// converts every column. For example, three defined columns of which only two
  				// convert give lengths 3 and 2, so the ad hoc overload is used and the tab loses
  				// its definition link.
  				if (SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(definicja, kolumny) && sortDef.Length == sortNaKolumnach.Length) {
  					zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex] = cntrl.DajSortowanieDoZastosowania(definicja);
  					zastosowaneUporzadkowanieOpis[tabZakladki.SelectedIndex] = def.keyPrezentacja;
  					zastosowanaDefinicjaUporzadkownia[tabZakladki.SelectedIndex] = def;
  				} else {
  					ZastosujUporzadkowanie(definicja);
  				}
  			} else {
  				ZastosujUporzadkowanie(string.Empty);
  			}
  		}
  		
  		/// <summary>
  		/// Applies the string to a fresh column list and stores what the columns hold afterwards,
  		/// as a DataSet sort string and as display text, not the input. The tab's definition link
  		/// is cleared.
  		/// </summary>
  		private void ZastosujUporzadkowanie(string sortString) {
  			//Zastosowanie standardowego uporządkowania.
  			KolumnaSortowania[] kolumny = DajKolumnyDoSortowania(false);
  			SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(sortString, kolumny);
  			zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex] = cntrl.DajSortowanieDoZastosowania(SortZlozonyNarzedzia.DajSortStringBindingSource(kolumny));
  			zastosowaneUporzadkowanieOpis[tabZakladki.SelectedIndex] = SortZlozonyNarzedzia.DajSortStringPrezentacja(kolumny);
  			zastosowanaDefinicjaUporzadkownia[tabZakladki.SelectedIndex] = null;
  		}
  		
		/// <summary>
		/// Stores the columns for the current tab and runs a pass on the unchanged array as an
		/// ordering-or-sums change, which re-sorts the loaded data without a database query.
		/// </summary>
		private void ZastosujDodatkoweSumy(string[] kolumnySum) {
			zastosowaneDodatkoweSumy[tabZakladki.SelectedIndex] = kolumnySum;
			UstawParametry(parametryTab, true, false);
		}
		
		/// <summary>
		/// Setting Checked raises CheckedChanged only when the value differs; the nested call that
		/// follows meets either the same value or the block flag, so it does not loop.
		/// </summary>
		private void ZastosujTylkoSumy(bool tylkoSumy) {
			zastosowaneTylkoSumy[tabZakladki.SelectedIndex] = tylkoSumy;
			chkTylkoSumy.Checked = tylkoSumy;
  			UstawParametry(parametryTab, true, false);
		}
		
		/// <summary>
		/// Expects "P|symbol" or "G|symbol" and needs the separator: "P|ABC" gives symbol "ABC" and
		/// private true, while any first part other than "P" means general.
		/// </summary>
		private void ZastosujWyborDok(string wyborDokKod) {
			string[] wyborDokSplit = wyborDokKod.Split(new char[] {'|'});
			ZastosujWyborDok(wyborDokSplit[1], wyborDokSplit[0] == "P");
		}
		
		/// <summary>
		/// Rebuilds the code from the two parts, empties the working definition rows and loads the
		/// saved ones with their header. A failed load is not reported; the status label is
		/// refreshed either way.
		/// </summary>
		private void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny) {
			string wyborDokKod = (symbolPrywatny ? "P" : "G") + "|" + wyborDokSymbol;
			zastosowanyWyborDok = wyborDokKod;
			dsWybDok.FKWyborDokDef.Clear();
			try {
				cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
				wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
			} catch {}
			PokazStatusWyborDokumentow();
		}
		
		/// <summary>
		/// Three outcomes: no rows gives "all documents"; rows that match the saved definition
		/// named in the header show its name; anything else is "(robocza definicja)".
		/// </summary>
		private void PokazStatusWyborDokumentow() {
			if (bdsWybDok.Count == 0) {
				lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
				return;
			}
			string wyborDokOpis = "(robocza definicja)";
			if (!string.IsNullOrEmpty(wyborDokWykaz.wyborDokSymbDef)) {
				try {
					DSWybDok zapisanaDef = new DSWybDok();
					cZarzadzanie.DajWyborDokDefinicje(zapisanaDef, wyborDokWykaz.wyborDokSymbDef, wyborDokWykaz.operator_ != "");
					if (zapisanaDef.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count) {
						// Both row sets are ordered by WyborDokLpDef and compared pair by pair on
						// seven fields, and czyRobocza stays true only if every pair matches. For
						// example, two rows each where the second differs only in WyborDokKluczDo
						// leave the working-copy label.
						DSWybDok.FKWyborDokDefRow[] wierszeOrg = zapisanaDef.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						DSWybDok.FKWyborDokDefRow[] wierszeRobocze = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						bool czyRobocza = true;
						for (int i = 0; i < wierszeOrg.Length; i++) {
							DSWybDok.FKWyborDokDefRow worg = wierszeOrg[i];
							DSWybDok.FKWyborDokDefRow wnowy = wierszeRobocze[i];
							if (worg.WyborDokWg != wnowy.WyborDokWg || worg.WyborDokDzialanie != wnowy.WyborDokDzialanie || worg.WyborDokRodzDef != wnowy.WyborDokRodzDef || worg.WyborDokKluczMaska != wnowy.WyborDokKluczMaska || worg.WyborDokKlucz != wnowy.WyborDokKlucz || worg.WyborDokKluczDo != wnowy.WyborDokKluczDo || worg.WyborDokKluczOd != wnowy.WyborDokKluczOd) {
								czyRobocza = false;
								break;
							}
						}
						if (czyRobocza) {
							wyborDokOpis = wyborDokWykaz.wyborDokNzDef;
						}
					}
				} catch {}
			}
			lblWyborDokStatus.Text = wyborDokOpis;
		}
		
		/// <summary>
		/// Odświeża zawartość wszystkich kontrolek w panelu z parametrami na podstawie zawartości parametryTab.<br/>
		/// </summary>
		private void OdswiezPanelParametrow() {
			//Okres do i od
			if (parametry.OkresOd != null) {
				// Selects the month row whose Rok and Mies equal the parameter; if none matches,
				// the earlier selection stays. The selection change raises TextChanged, which ends
				// harmlessly while the block flag is set.
				for (int i = 0; i < bdsOkresyMcOd.Count; i++) {
					RokMiesiac rokMies = (RokMiesiac) parametry.OkresOd;
					DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcOd[i]).Row;
					if (row.Rok == rokMies.Rok && row.Mies == rokMies.Miesiac) {
						cmbOkresOd.SelectedIndex = i;
						break;
					}
				}
			} else {
				cmbOkresOd.SelectedIndex = -1;
			}
			cmbOkresOd._ClearErrors();
			if (parametry.OkresDo != null) {
				for (int i = 0; i < bdsOkresyMcDo.Count; i++) {
					RokMiesiac rokMies = (RokMiesiac) parametry.OkresDo;
					DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow row = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcDo[i]).Row;
					if (row.Rok == rokMies.Rok && row.Mies == rokMies.Miesiac) {
						cmbOkresDo.SelectedIndex = i;
						break;
					}
				}
			} else {
				cmbOkresDo.SelectedIndex = -1;
			}
			cmbOkresDo._ClearErrors();
			//Status dokumentów
 			if (parametry.StatusDokumentow != null) {
 				// Keeps only statuses offered by the combo. The paired statuses that
 				// cmbStatusDokumentow_ValueChanged adds when saving are not in its three-item
 				// list, so they are dropped here and each pair appears as one checked item.
 				ObjectBindingList<StatusDokumentowEnum> dataSource = (ObjectBindingList<StatusDokumentowEnum>) cmbStatusDokumentow.DataSource.DataSource;
 				cmbStatusDokumentow._CheckedItems = parametry.StatusDokumentow.Where(status => dataSource.Contains(status)).Cast<object>().ToArray();
 			} else {
 				cmbStatusDokumentow._CheckedItems = new object[] {};
 			}
			//Zakres dat wystawienia dokumentu
			if (parametry.DataWystawieniaOd != null) {
				// A missing date puts the editor into its DB-null state instead of leaving the
				// previous value.
				ideWystawioneOd.Value = (DateTime) parametry.DataWystawieniaOd;
			} else {
				ideWystawioneOd.ValueIsDbNull = true;
			}
			if (parametry.DataWystawieniaDo != null) {
				ideWystawioneDo.Value = (DateTime) parametry.DataWystawieniaDo;
			} else {
				ideWystawioneDo.ValueIsDbNull = true;
			}
			//Zakres dat księgowania
			if (parametry.DataKsiegowaniaOd != null) {
				ideKsiegowaneOd.Value = (DateTime) parametry.DataKsiegowaniaOd;
			} else {
				ideKsiegowaneOd.ValueIsDbNull = true;
			}
			if (parametry.DataKsiegowaniaDo != null) {
				ideKsiegowaneDo.Value = (DateTime) parametry.DataKsiegowaniaDo;
			} else {
				ideKsiegowaneDo.ValueIsDbNull = true;
			}
			//Operatorzy
			if (parametry.WybraniOperatorzySymbole != null && parametry.WybraniOperatorzySymbole.Length > 0) {
				List<int> zaznaczone = new List<int>();
				for (int i = 0; i < chkcmbOperatorzy.DataSource.Count; i++) {
					KodOpis kodOpis = (KodOpis) chkcmbOperatorzy.DataSource[i];
					for (int j = 0; j < parametry.WybraniOperatorzySymbole.Length; j++) {
						if (kodOpis.Kod == parametry.WybraniOperatorzySymbole[j]) {
							zaznaczone.Add(i);
						}
					}
				}
				chkcmbOperatorzy._CheckedIndices = zaznaczone.ToArray();
			} else {
				chkcmbOperatorzy._CheckedIndices = new int[] {};
			}
			//Wzorzec dziennika
			if (CzyDzienniki) {
				// The value is built in the same "P|symbol" or "G|symbol" form that the search
				// button splits, so stored and listed templates compare equal.
				cmbWzorzecDziennika.SelectedValue = (parametry.DajWzorzecPrezentacjiPrywatny(RodzajDziennika) ? "P" : "G") + "|" + parametry.DajWzorzecPrezentacji(RodzajDziennika);
				if (!string.IsNullOrEmpty(cmbWzorzecDziennika.SelectedValue as string)) {
					cmbWzorzecDziennika._ClearErrors();
				}
				//Uporządkowanie.
				if (!string.IsNullOrEmpty(zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex])) {
					// The ordering text is shown only when the tab has a non-empty DataSet sort
					// string; otherwise the label shows "(brak)".
					lblUporzadkowanie.Text = zastosowaneUporzadkowanieOpis[tabZakladki.SelectedIndex];
				} else {
					lblUporzadkowanie.Text = "(brak)";
				}
				//Dodatkowe sumy.
				KolumnaSortowania[] kolumnyWykorzystane = null;
				// Only sum columns that are also sorted are listed, and the sums-only checkbox is
				// enabled only when at least one of them exists.
				if (parametry.DodatkoweSumyNrKolumn(RodzajDziennika) != null && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Length > 0) {
					kolumnyWykorzystane = DajKolumnDoDodatkowychSum();
				}
				if (kolumnyWykorzystane == null || kolumnyWykorzystane.Length == 0) {
					lblDodatkoweSumy.Text = "(brak)";
					chkTylkoSumy.Enabled = false;
				} else {
					lblDodatkoweSumy.Text = string.Join(", ", kolumnyWykorzystane.Select(k => k.WyswietlanaNazwa).ToArray());
					chkTylkoSumy.Enabled = true;
				}
				//Obsługa poziomu kont dla dziennika - brak
				lblPoziomKont.Text = "(brak)";
			} else {
				// On the summary tab the template and ordering rows are hidden, so their values
				// are reset and the sums checkbox is disabled.
				cmbWzorzecDziennika.SelectedValue = -1;
				lblUporzadkowanie.Text = "(brak)";
				lblDodatkoweSumy.Text = "(brak)";
				chkTylkoSumy.Enabled = false;
				lblPoziomKont.Text = PoziomKontEnumRozszerzenia.DajOpis(parametry.PoziomKontRodzaj) + " " + cZarzadzanie.DajOpisPoziomKont(parametry.PoziomKontPoziom).ToLower();
			}
			// The account-level text is the description of the level kind followed by the
			// lower-cased level description.
			lblPoziomKont.Text = PoziomKontEnumRozszerzenia.DajOpis(parametry.PoziomKontRodzaj) + " " + cZarzadzanie.DajOpisPoziomKont(parametry.PoziomKontPoziom).ToLower();
		}
		
		/// <summary>
		/// Reapplies the tab's stored sort string to a fresh column list and keeps columns that
		/// have a direction and are named in the sum list. For example, a sort on A ascending and B
		/// descending with sums on B and C returns only B.
		/// </summary>
		private KolumnaSortowania[] DajKolumnDoDodatkowychSum() {
			List<KolumnaSortowania> kolumnyWykorzystane = new List<KolumnaSortowania>();
			if (parametry.DodatkoweSumyNrKolumn(RodzajDziennika) != null && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Length > 0) {
				KolumnaSortowania[] kolumny = DajKolumnyDoSortowania(false);
				SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex], kolumny);
				foreach (KolumnaSortowania k in kolumny) {
					if (k.KierunekSortowania != KolumnaSortowania.Kierunek.bez && parametry.DodatkoweSumyNrKolumn(RodzajDziennika).Contains(k.Nazwa)) {
						kolumnyWykorzystane.Add(k);
					}
				}
			}
			return kolumnyWykorzystane.ToArray();
		}
		
		/// <summary>
		/// Zwraca tablicę z kolumnami do sortowania danego rodzaju dziennika na podstawie parametrów w<br/>
		/// parametry, z wyłączeniem kolumn wykluczonych ze sortowania.<br/>
		/// </summary>
		/// <returns></returns>
		private KolumnaSortowania[] DajKolumnyDoSortowania(bool nazwaJakoPierwszaFunkcja) {
			// The flag is passed through to the controller; the ordering popup asks for true,
			// while sorting and sums use false.
			return cntrl.DajKolumnyWzorcaJakoKolumnySort(parametry, RodzajDziennika, nazwaJakoPierwszaFunkcja);
		}
		
		private bool WalidacjaDanych() {
			bool valid = true;
			return valid;
		}

		/// <summary>
		/// Ustawia parametry i dane dla bieżącej zakładki.
		/// </summary>
		private void PokazDaneDlaZakladki() {
			// Notes whether drawing was already suspended, so a nested call does not resume
			// drawing that an outer caller still holds off.
			bool czyOdswiezanieWylaczone = redrawManager.IsDrawingSuspended(toolStripContainer1);
			redrawManager.SuspendDrawing(toolStripContainer1);
			try {
				UstawWyborParametrowDlaZakladki();
				blokadaZmianyWzorzecDziennikaCmb = true;
				// Limits the template list to the current kind; on the summary tab the kind is
				// null and the filter compares with an empty string. The block flag keeps the
				// filter change from storing a template parameter.
				bdsWzorec.Filter = dsWzorce.FKDziennikiWzorce.WzrDzRodzColumn.ColumnName + "='" + RodzajDziennika + "'";
				blokadaZmianyWzorzecDziennikaCmb = false;
				//Odświeżenie widoczności grida.
				bool oldGridPokazany = gridPokazany;
				// Forces gridPokazany off for this pass, so a tab switch only refreshes parameters
				// and never queries the database; the previous value is restored afterwards.
				gridPokazany = false;
				UstawParametry(parametryTab, false, false);
				gridPokazany = oldGridPokazany;
			} finally {
				if (!czyOdswiezanieWylaczone) {
					redrawManager.ResumeDrawing(toolStripContainer1);
				}
			}
		}
		
		/// <summary>
		/// An empty code clears the selection instead of trying to match it; validation marks are
		/// cleared in both cases.
		/// </summary>
		private void ZaznaczDaneInfraC1Cmb(InfraC1Combo cmb, string kodDoZaznaczenia) {
			if (!string.IsNullOrEmpty(kodDoZaznaczenia)) {
				cmb.SelectedValue = kodDoZaznaczenia;
			} else {
				cmb.SelectedIndex = -1;
			}
			cmb._ClearErrors();
		}
		
		/// <summary>
		/// Clears the dataset first so the private and general loads do not stack on old rows, then
		/// tries to select the earlier entry again.
		/// </summary>
		private void OdswiezWzorceWydrukow() {
			string poprzednioZaznaczony = cmbWzorzecDziennika.Text;
			dsWzorce.Clear();
			cZarzadzanie.DajWzorceWydrukowDziennikow(dsWzorce, true, null);//Prywatne programy użytkownika.
			cZarzadzanie.DajWzorceWydrukowDziennikow(dsWzorce, false, null);//Ogólne programy użytkownika.
			ZaznaczDaneInfraC1Cmb(cmbWzorzecDziennika, poprzednioZaznaczony);//Przywrócenie poprzedniego zaznaczenia.
		}
		
		/// <summary>
		/// Fixed indices 0 to 3 follow the page order built by InitializeComponent: entries,
		/// documents, registers, register kinds.
		/// </summary>
		private void PrzepiszUporzadkowanieDoParametrow() {
			parametry.UporzadkowanieDekretyWprowadzanyDefinicja = zastosowaneUporzadkowanieDefinicja[0];
			parametry.UporzadkowanieDowodyWprowadzanyDefinicja = zastosowaneUporzadkowanieDefinicja[1];
			parametry.UporzadkowanieRejestryWprowadzanyDefinicja = zastosowaneUporzadkowanieDefinicja[2];
			parametry.UporzadkowanieRdRejestruWprowadzanyDefinicja = zastosowaneUporzadkowanieDefinicja[3];
		}

		/// <summary>
		/// Turns the account panel rows and the working document rows into definition arrays in
		/// table order, so a reload uses what is on screen.
		/// </summary>
		private void PrzepiszWyborKontIDokumentowDoParametrow() {
			DSWybKont w = ucWyborKontPanel1.WybraneKonta;
			FKWyborKontDef[] kontaDef = new FKWyborKontDef[w.FKWyborKontDef.Count];
			int i = 0;
			foreach (DSWybKont.FKWyborKontDefRow row in w.FKWyborKontDef) {
				kontaDef[i] = FKWyborKontDef.DataRow2FKWyborKontDef(row);
				i++;
			}
			parametry.WyborKontWprowadzanyDefinicja = kontaDef;
			//Dokumenty
			FKWyborDokDef[] dokDef = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
			i = 0;
			foreach (DSWybDok.FKWyborDokDefRow row in dsWybDok.FKWyborDokDef) {
				dokDef[i] = FKWyborDokDef.DataRow2FKWyborDokDef(row);
				i++;
			}
			parametry.WyborDokWprowadzanyDefinicja = dokDef;
		}
		
		/// <summary>
		/// Odświerza prezentowane dane (przetwarza dane zebrane z bazy).<br/>
		/// </summary>
		/// <param name="tylkoZmianaUporzadkowaniaLubSumy">
		/// Jeśli true, to zmieniło się tylko uporządkowanie i nie trzeba odpytywać bazy.
		/// </param>
		/// <param name="tylkoZmianaFiltraObrotowISald">
		/// Jeśli true, to zmiana dotyczyła tylko filtra obrotów i sald i nie ma konieczności odpytywania bazy.
		/// </param>
		private void OdswiezGrid(bool tylkoZmianaUporzadkowaniaLubSumy, bool tylkoZmianaFiltraObrotowISald) {
			// Does nothing until data was first requested. It then copies the orderings and takes
			// one of three paths: re-sort the current tab from the loaded data, re-filter the
			// cached summary rows, or reload everything from the database.
			if (gridPokazany) {
				PrzepiszUporzadkowanieDoParametrow();
				if (tylkoZmianaUporzadkowaniaLubSumy) {
					// The splash text shows the current table's row count with the culture's group
					// separators.
					Infra.Formy.SplashDialog2 sp = new Infra.Formy.SplashDialog2("Dzienniki", "Przygotowywanie prezentacji... (" + ds.DajTabeleDlaRodzajuDziennika(RodzajDziennika).Rows.Count.ToString("N0") + " wierszy)");
					sp.Show();
					try {
						GridRodzajuDziennika.Redraw = false;
						// Re-sorts and re-sums only the current tab's table, using the grid's
						// extra filter, then rebinds that grid through a new BindingSource.
						cntrl.ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, RodzajDziennika, true, GridRodzajuDziennika.DodatkowyFiltr);
 						//Zastosowanie uporządkowania
 						GridRodzajuDziennika.UstawDane(ds, parametry, RodzajDziennika, new BindingSource(ds, ds.DajTabeleDlaRodzajuDziennika(RodzajDziennika).TableName));
						GridRodzajuDziennika.Redraw = true;
						OdswiezOpisDekretuDgDekrety();
 						OdswiezOpisDowoduDgDowody();
 					} finally {
 						sp.Close();
 					}
 				} else if (tylkoZmianaFiltraObrotowISald) {
 					// The account level only affects the summary, so the cached raw rows are
 					// filtered again and no query runs.
 					daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(parametry, daneObrotyISalda);
	 				OdswiezGridObrotow();
 				} else {
 					PrzepiszWyborKontIDokumentowDoParametrow();//Na wszelki wypadek po zastosowaniu definicji prywatnych.
					// Each full reload builds a fresh dataset; the grids still show the old one
					// until they are rebound below.
					ds = new DSDzienniki();
					RaportPostepuDialog rpd = new RaportPostepuDialog();
					rpd.InformacjaFormat = "Przetwarzanie danych, proszę czekać...";
					rpd.Text = "Dzienniki konta";
					rpd.InformacjaPoczatkowa = "Przetwarzanie danych, proszę czekać...";
					rpd.InformacjaFormat = rpd.InformacjaPoczatkowa;
					rpd.StylPaskaPostepu = ProgressBarStyle.Continuous;
					rpd.MoznaAnulowac = false;
					// Runs inside the progress dialog. Columns for all four kinds are created
					// before the data is loaded, then the summary rows are derived from the same
					// dataset and filtered.
					rpd.Logika = reporter => {
						cntrl.UtworzKolumnyDzienniki(parametry, ds, "DEKRETY");
						cntrl.UtworzKolumnyDzienniki(parametry, ds, "DOWODY");
						cntrl.UtworzKolumnyDzienniki(parametry, ds, "REJESTRY");
						cntrl.UtworzKolumnyDzienniki(parametry, ds, "RDREJESTRU");
						cntrl.DajDaneDzienniki(parametry, ds, reporter);//Zasilenie danymi.
						daneObrotyISalda = cntrl.DajDaneObrotyISalda(parametry, ds);
						daneObrotyISaldaPrzefiltrowane = cntrl.FiltrujDaneObrotyISalda(parametry, daneObrotyISalda);
						return null;
					};
					rpd.ShowDialog(this);
					// Abort means the loading logic failed; the error is shown and the grids are
					// not rebound.
					if (rpd.DialogResult == DialogResult.Abort) {
						OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", rpd.Blad);
						return;
					}

 					Infra.Formy.SplashDialog2 sp = new Infra.Formy.SplashDialog2("Dzienniki", "Przygotowywanie prezentacji... (" + ds.Dekrety.Count.ToString("N0") + " dekretów)");
					sp.Show();
					try {
 						//Zastosowanie uporządkowania
 						dgDekrety.UstawDane(ds, parametry, "DEKRETY", new BindingSource(ds, ds.Dekrety.TableName));
						// All four grids are rebound, not just the visible one, so switching tabs
						// later needs only a parameter refresh.
						dgDowody.UstawDane(ds, parametry, "DOWODY", new BindingSource(ds, ds.Dowody.TableName));
						dgRejestry.UstawDane(ds, parametry, "REJESTRY", new BindingSource(ds, ds.Rejestry.TableName));
						dgRdRejestru.UstawDane(ds, parametry, "RDREJESTRU", new BindingSource(ds, ds.RdRejestru.TableName));
						OdswiezOpisDekretuDgDekrety();
 						OdswiezOpisDowoduDgDowody();
 						sp.ChangeText("Naliczanie obrotów i sald");
 						OdswiezGridObrotow();
 						GC.Collect();
						try {
							// Pending window messages are processed before the splash closes; any
							// exception raised there is ignored.
							Application.DoEvents();
						} catch {
						}
 					} finally {
 						sp.Close();
 					}
				}
			}
		}
		
		/// <summary>
		/// Called after a grid filter changes: recomputes ordering and sums for the current tab
		/// with the grid's new filter and refreshes its sums, but only once data is shown.
		/// </summary>
		private void OdswiezSumyNaGridziePoZmianieFiltra() {
			if (gridPokazany) {
				GridRodzajuDziennika.Redraw = false;
				cntrl.ZastosujUporzadkowanieIDodatkoweSumyDzienniki(parametry, ds, RodzajDziennika, true, GridRodzajuDziennika.DodatkowyFiltr);
				GridRodzajuDziennika.OdswiezSumyPoZmianieFiltra();
				GridRodzajuDziennika.Redraw = true;
				OdswiezOpisDekretuDgDekrety();
 				OdswiezOpisDowoduDgDowody();
			}
		}
		
		private void OdswiezGridObrotow() {
			// The transaction object from IoC is disposed when the block ends. A temporary
			// template is created, used to build the summary parameters and then removed. Null
			// filtered rows become an empty array, so the grid can be fed before the first load.
			using (IoC.DajObiekt<ITransakcjaBD>()) {
 				FKObrotySaldaWzorce wzorzecTymczasowy;
 				FKObrotySaldaWzorceSzablony[] szablonyTymczasowe;
 				cntrl.StworzWzorzecTymczasowyDlaObrotowkiWgDziennika(out wzorzecTymczasowy, out szablonyTymczasowe);
				ParametryRaportu parametryObrotow = cntrl.DajParametryDlaObrotowkiZDziennikow(parametry, wzorzecTymczasowy, szablonyTymczasowe);
	 	 		gridObrotySalda.UstawDane(parametryObrotow, daneObrotyISaldaPrzefiltrowane ?? new KontaDoZestObrotySalda[0]);
	 			cntrl.UsunWzorzecTymczasowyDlaObrotwkiWgDziennika(wzorzecTymczasowy);
			}
 		}
		
		/// <summary>
		/// Each pair of statuses shares one text, matching the three-item list shown in the combo;
		/// any other value gives an empty string.
		/// </summary>
		private string DajOpisDlaStatusuDokumentu(StatusDokumentowEnum status) {
			string opis = string.Empty;
			switch (status) {
				case StatusDokumentowEnum.Zaksiegowany:
					opis = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZaksiegowanyMcZamkniety:
					opis = "Zaksięgowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyNiezatwierdzony:
					opis = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.ZbilansowanyZatwierdzony:
					opis = "Robocze zbilansowane";
					break;
				case StatusDokumentowEnum.Niezbilansowany:
					opis = "Robocze niezbilansowane";
					break;
			}
			return opis;
		}
		
		/// <summary>
		/// Opens a window for the selected key row. It gets a shallow copy of the parameter array
		/// in which each tab with a saved ordering definition has its ordering record cloned and
		/// set to "G|lp" or "P|lp".
		/// </summary>
		private void PokazOknoAkcjaNaKluczu(string rodzajDziennikaZrodlo, DataRow wierszDziennikaZrodlo, DSDzienniki dataSetZrodlo) {
			FKWartDomyslnePar[] parametry = (FKWartDomyslnePar[]) parametryTab.Clone();
			for (int i = 0; i < zastosowanaDefinicjaUporzadkownia.Length; i++) {
				if (zastosowanaDefinicjaUporzadkownia[i] != null) {
					string rodzajDziennika = tabZakladki.TabPages[i].Tag as string;
					string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(rodzajDziennika);
					int indexParametru = parametry.FirstIndexOf(p => p.wDomSymbPar == symbolParametru);
					FKWartDomyslnePar par = parametry[indexParametru];
					par = (FKWartDomyslnePar) par.Clone();
					// "P" is used when the definition has an operator. For example, definition
					// number 7 with an operator gives "P|7", and without one "G|7".
					par.wDomWartPar = (string.IsNullOrEmpty(zastosowanaDefinicjaUporzadkownia[i].operator_) ? "G" : "P") + "|" + zastosowanaDefinicjaUporzadkownia[i].lpZestawu.Value.ToString();
					parametry[indexParametru] = par;
				}
			}
			// Passes the parsed parameters and the per-tab ordering and sums arrays themselves, so
			// the new window works with the same array objects as this form.
			FrmDziennikiDlaKlucza f = new FrmDziennikiDlaKlucza(upr, funkcja, rodzajDziennikaZrodlo, wierszDziennikaZrodlo, dataSetZrodlo, this.parametry, parametry, zastosowanaDefinicjaUporzadkownia, zastosowaneUporzadkowanieDefinicja, zastosowaneUporzadkowanieOpis, zastosowaneDodatkoweSumy, zastosowaneTylkoSumy, okres);
			f.Show(this);
		}
		
		/// <summary>
		/// Fills both description boxes from the selected entry row, using an empty string for null
		/// columns or when no row is selected.
		/// </summary>
		private void OdswiezOpisDekretuDgDekrety() {
			DSDzienniki.DekretyRow wiersz = (DSDzienniki.DekretyRow) dgDekrety.WybranyWiersz;
			if (wiersz != null) {
				if (!wiersz.IsDekretOpisNull()) {
					txtOpisDekretuDekerty.Text = wiersz.DekretOpis;
				} else {
					txtOpisDekretuDekerty.Text = "";
				}
				if (!wiersz.IsDowodOpisNull()) {
					txtOpisDowoduDekrety.Text = wiersz.DowodOpis;
				} else {
					txtOpisDowoduDekrety.Text = "";
				}
			} else {
				txtOpisDekretuDekerty.Text = "";
				txtOpisDowoduDekrety.Text = "";
			}
		}
		
		/// <summary>
		/// The documents tab has only the document description, cleared when no row is selected or
		/// the column is null.
		/// </summary>
		private void OdswiezOpisDowoduDgDowody() {
			DSDzienniki.DowodyRow wiersz = (DSDzienniki.DowodyRow) dgDowody.WybranyWiersz;
			if (wiersz != null && !wiersz.IsDowodOpisNull()) {
				txtOpisDowoduDowody.Text = wiersz.DowodOpis;
			} else {
				txtOpisDowoduDowody.Text = "";
			}
		}
 		#endregion //Metody własne
 		
 		#region Obsługa zdarzeń
 		/// <summary>
 		/// Variant 02 hides its controls before anything else, so later layout and parameter steps
 		/// see the final set of tabs.
 		/// </summary>
 		private void FrmDzienniki_Load(object sender, EventArgs e) {
 			if (funkcja.Kod == "FK-EWDziennik-02") {
 				UkryjKontrolkiDlaDziennika02();
 			}
 			// Fills the designed title pattern with code and description, then the period's start
 			// and end as short dates.
 			Text = string.Format(Text, funkcja.Kod + " " + funkcja.Opis, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());
 			cZarzadzanie.DajOkresySprawDlaWartosciDomyslnychDziennikow(dsWartDomyslne.FKOkresySprawozdawcze);
 			//Hack zastosowany w celu nadania właściwej wartości CustRokMies.
 			cmbOkresOd.DroppedDown = true;
 			// The drop-down is opened and closed once per combo, as the existing note says, so
 			// CustRokMies gets its value before parameters are matched.
 			cmbOkresOd.DroppedDown = false;
 			cmbOkresDo.DroppedDown = true;
 			cmbOkresDo.DroppedDown = false;
 			KodOpis[] operatorzyDoWyboru = cZarzadzanie.DajOperatorowDoWyboruDlaDziennikow();
 			bdsOperatorzy.DataSource = new BindingList<KodOpis>(operatorzyDoWyboru);
			BindingSource bs = new BindingSource();
			// Only three statuses are offered; the paired statuses are added only when the choice
			// is saved.
			bs.DataSource = new ObjectBindingList<StatusDokumentowEnum>(new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZbilansowanyNiezatwierdzony, StatusDokumentowEnum.Niezbilansowany });
			cmbStatusDokumentow.DataSource = bs;
 			// Default parameters for this function code; they must exist before
 			// PokazDaneDlaZakladki starts the first pass.
 			parametryTab = cZarzadzanie.DajWartosciDomyslneDziennikowOper(funkcja.Kod);
 			// Templates are loaded before the first pass so the template combo can select the
 			// stored value.
 			OdswiezWzorceWydrukow();
 			PokazDaneDlaZakladki();
 			Opacity = 1;
 		}

 		/// <summary>
 		/// A tab change refreshes parameters and layout for the new tab without querying the
 		/// database.
 		/// </summary>
 		private void tabZakladki_SelectedIndexChanged(object sender, EventArgs e) {
 			PokazDaneDlaZakladki();
 		}
 		
 		/// <summary>
 		/// Shows each offered status as its Polish description in the drop-down list.
 		/// </summary>
 		private void cmbStatusDokumentow__FormatLista(object sender, ListControlConvertEventArgs e) {
 			StatusDokumentowEnum status = (StatusDokumentowEnum) e.ListItem;
 			e.Value = DajOpisDlaStatusuDokumentu(status);
 		}
 		
 		/// <summary>
 		/// Builds the closed-combo text from every checked status, joined by commas.
 		/// </summary>
 		private void cmbStatusDokumentow__FormatWybor(object sender, ListControlConvertEventArgs e) {
 			string[] opisy = ((object[]) cmbStatusDokumentow._CheckedItems).Cast<StatusDokumentowEnum>().Select(status => DajOpisDlaStatusuDokumentu(status)).ToArray();
 			e.Value = string.Join(", ", opisy);
 		}
 		
 		/// <summary>
 		/// The closed-combo text lists the descriptions of the checked operators, or is empty when
 		/// none is checked.
 		/// </summary>
 		private void chkcmbOperatorzy__FormatWybor(object sender, ListControlConvertEventArgs e) {
 			object[] zaznaczone = (object[]) e.ListItem;
 			if (zaznaczone != null && zaznaczone.Length > 0) {
	 			IEnumerable<string> opisy = zaznaczone.Cast<KodOpis>().Select(w => w.Opis);
	 			e.Value = string.Join(", ", opisy);
 			} else {
 				e.Value = string.Empty;
 			}
 		}
 		
 		/// <summary>
 		/// Each list item is a KodOpis shown by its description.
 		/// </summary>
 		private void chkcmbOperatorzy__FormatLista(object sender, ListControlConvertEventArgs e) {
 			KodOpis kodOpis = (KodOpis) e.ListItem;
 			e.Value = kodOpis.Opis;
 		}
 		
 		/// <summary>
 		/// Keeps the period range ordered. If "from" is later than "to", the combo the user did not
 		/// change is moved to the one that was changed. For example, setting "to" to month 3 while
 		/// "from" is month 6 of the same year moves "from" to month 3.
 		/// </summary>
 		private void cmbOkresOdDo_TextChanged(object sender, EventArgs e) {
 			if (!blokadaZmianyOkresu) {
	 			//Sprawdzenie, czy okres od jest rzeczywiście okresem od.
	 			DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow okresMiesOd = null, okresMiesDo = null;
	 			if (bdsOkresyMcOd.Current != null) {
	 				okresMiesOd = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcOd.Current).Row;
	 			}
	 			if (bdsOkresyMcDo.Current != null) {
	 				okresMiesDo = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcDo.Current).Row;
	 			}
	 			if (okresMiesOd != null && okresMiesDo != null && new RokMiesiac((int) okresMiesOd.Rok, (int) okresMiesOd.Mies) > new RokMiesiac((int) okresMiesDo.Rok, (int) okresMiesDo.Mies)) {
	 				blokadaZmianyOkresu = true;
	 				if (sender == cmbOkresDo) {
	 					// Matching uses the display text CustRokMies; if it is not found, the
	 					// other combo stays unchanged and the reversed range is stored as it is.
	 					int index = cmbOkresOd.FindString(okresMiesDo.CustRokMies, 0, "CustRokMies");
	 					if (index >= 0) {
	 						cmbOkresOd.SelectedIndex = index;
		 					okresMiesOd = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcOd.Current).Row;
	 					}
	 				} else {
	 					int index = cmbOkresDo.FindString(okresMiesOd.CustRokMies, 0, "CustRokMies");
	 					if (index >= 0) {
	 						cmbOkresDo.SelectedIndex = index;
		 					okresMiesDo = (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow) ((DataRowView) bdsOkresyMcDo.Current).Row;
	 					}
	 				}
	 				blokadaZmianyOkresu = false;
	 			}
	 			//Wprowadzenie zmiany
	 			List<string> wartosc = new List<string>();
	 			// Four fields in Mies|Rok|Mies|Rok order, with blanks for a missing side; for
	 			// example, only "from" set gives "3|<rok>||".
	 			if (okresMiesOd != null) {
	 				wartosc.Add(okresMiesOd.Mies.ToString());
	 				wartosc.Add(okresMiesOd.Rok.ToString());
	 			} else {
	 				wartosc.Add("");
	 				wartosc.Add("");
	 			}
	 			if (okresMiesDo != null) {
	 				wartosc.Add(okresMiesDo.Mies.ToString());
	 				wartosc.Add(okresMiesDo.Rok.ToString());
	 			} else {
	 				wartosc.Add("");
	 				wartosc.Add("");
	 			}
	 			// Starts from the template record for this symbol and function; only its value is
	 			// replaced before it goes through UstawParametr.
	 			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("200EwDz01", funkcja.Kod, true, parametryTab);
	 			par.wDomWartPar = string.Join("|", wartosc.ToArray());
	 			UstawParametr(par, false, false);
 			}
 		}
 		
 		private void cmbStatusDokumentow_ValueChanged(object sender, EventArgs e) {
 			// Changes raised while the drop-down is still opening are ignored.
 			if (!cmbStatusDokumentow.DroppingDown) {
	 			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("300EwDz01", funkcja.Kod, true, parametryTab);
	 			IEnumerable<StatusDokumentowEnum> zaznaczone = ((object[]) cmbStatusDokumentow._CheckedItems).Cast<StatusDokumentowEnum>();
	 			List<StatusDokumentowEnum> parStatusDok = new List<StatusDokumentowEnum>();
	 			// Each shown status also saves its paired status. For example, checking the booked
	 			// and unbalanced items saves three codes: both booked variants and unbalanced.
	 			if (zaznaczone.Contains(StatusDokumentowEnum.Zaksiegowany)) {
	 				parStatusDok.Add(StatusDokumentowEnum.Zaksiegowany);
	 				parStatusDok.Add(StatusDokumentowEnum.ZaksiegowanyMcZamkniety);
	 			}
	 			if (zaznaczone.Contains(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony)) {
	 				parStatusDok.Add(StatusDokumentowEnum.ZbilansowanyNiezatwierdzony);
	 				parStatusDok.Add(StatusDokumentowEnum.ZbilansowanyZatwierdzony);
	 			}
	 			if (zaznaczone.Contains(StatusDokumentowEnum.Niezbilansowany)) {
	 				parStatusDok.Add(StatusDokumentowEnum.Niezbilansowany);
	 			}
	 			par.wDomWartPar = string.Join("|", parStatusDok.Select(status => StatusDokumentowEnumRozszerzenia.DajKod(status)).ToArray());
	 			UstawParametr(par, false, false);
 			}
 		}
 		
 		private void cmbWzorzecDziennika_SelectedValueChanged(object sender, EventArgs e) {
 			if (!blokadaZmianyWzorzecDziennikaCmb) {
	 			// The parameter symbol depends on the current journal kind, so each tab stores its
	 			// own template.
	 			string symbolParametruWzorzecPrezentacji = cZarzadzanie.DajSymbolParametruWzorzecPrezentacjiDziennikow(RodzajDziennika);
	 			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametruWzorzecPrezentacji, funkcja.Kod, true, parametryTab);
	 			// Stores the selected "P|symbol" or "G|symbol" value, or an empty string when
	 			// nothing is selected.
	 			par.wDomWartPar = cmbWzorzecDziennika.SelectedValue != null ? cmbWzorzecDziennika.SelectedValue.ToString() : string.Empty;
	 			UstawParametr(par, false, false);
 			}
 		}
 		
 		private void ideWystawioneOdDo_ValueChanged(object sender, EventArgs e) {
 			// Both issue-date editors share this handler and always store the pair together, so
 			// one edit rewrites both ends.
 			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("400EwDz01", funkcja.Kod, true, parametryTab);
 			string od = "";
 			if (!ideWystawioneOd.ValueIsDbNull) {
 				// Only the date part is kept, written with the invariant culture so the stored
 				// text does not depend on the user's locale; a null end is stored as empty.
 				od = ideWystawioneOd.Value.Date.ToString(CultureInfo.InvariantCulture);
 			}
 			string doo = "";
 			if (!ideWystawioneDo.ValueIsDbNull) {
 				doo = ideWystawioneDo.Value.Date.ToString(CultureInfo.InvariantCulture);
 			}
 			par.wDomWartPar = od + "|" + doo;
  			UstawParametr(par, false, false);
 		}
 		
 		private void ideKsiegowaneOdDo_ValueChanged(object sender, EventArgs e) {
 			// Same pair format as the issue dates, under the booking-date symbol.
 			FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("410EwDz01", funkcja.Kod, true, parametryTab);
 			string od = "";
 			if (!ideKsiegowaneOd.ValueIsDbNull) {
 				od = ideKsiegowaneOd.Value.Date.ToString(CultureInfo.InvariantCulture);
 			}
 			string doo = "";
 			if (!ideKsiegowaneDo.ValueIsDbNull) {
 				doo = ideKsiegowaneDo.Value.Date.ToString(CultureInfo.InvariantCulture);
 			}
 			par.wDomWartPar = od + "|" + doo;
  			UstawParametr(par, false, false);
 		}
 		
 		private void chkcmbOperatorzy_ValueChanged(object sender, EventArgs e) {
 			// Skips intermediate changes while the drop-down opens, then stores the checked
 			// operator codes joined by '|'; none checked stores an empty value.
 			if (!chkcmbOperatorzy.DroppingDown) {
 				FKWartDomyslnePar par = cZarzadzanie.DajSzablonParametruDoZapisu("420EwDz01", funkcja.Kod, true, parametryTab);
 				par.wDomWartPar = string.Join("|", ((object[]) chkcmbOperatorzy._CheckedItems).Cast<KodOpis>().Select(obj => obj.Kod).ToArray());
 				UstawParametr(par, false, false);
 			}
 		}
 		
		private void btnWybDokDopisz_Click(object sender, EventArgs e) {
			// Opens the selection editor on the current working definition; Cancel leaves
			// everything as it was.
			using (FrmWybDokDM dialog = new FrmWybDokDM(upr, cZarzadzanie, true, okres)) {
				dialog.DefinicjaAdHoc = true;
				dialog.Dane = dsWybDok;
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					try {
						// The header and definition rows are rebuilt from the dialog's data, with
						// descriptive columns filled in before each row is imported.
						dsWybDok.FKWyborDokDef.Clear();
						dsWybDok.FKWyborDokWyk.Clear();
						dsWybDok.FKWyborDokWyk.ImportRow(dialog.Dane.FKWyborDokWyk[0]);
						foreach (DSWybDok.FKWyborDokDefRow wiersz in dialog.Dane.FKWyborDokDef) {
							cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(wiersz);
							dsWybDok.FKWyborDokDef.ImportRow(wiersz);
						}
						// Requests a full reload, which does nothing until data has been shown
						// once; errors are reported as a failed add.
						OdswiezGrid(false, false);
					} catch (Exception ex) {
						OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
				}
			}
		}
		
		private void bdsWybDok_ListChanged(object sender, ListChangedEventArgs e) {
			// Fires on every row change, including each clear and import, so the status label
			// follows the working rows.
			PokazStatusWyborDokumentow();
		}

		private void cmbWzorzecDziennika_BtnSzukajClick(object sender, EventArgs e) {
 			try {
	 			//Określenie stanu startowego dla wyboru wzorca.
	 			string wzrDzSymb = null;
	 			// The current "P|symbol" or "G|symbol" value is split into symbol and private flag
	 			// to start the search; with nothing selected, both stay empty or false.
	 			bool przypisanyOperator = false;
	 			if (cmbWzorzecDziennika.SelectedValue != null) {
		 			string[] split = cmbWzorzecDziennika.SelectedValue.ToString().Split(new char[]{'|'});
		 			przypisanyOperator = split[0] == "P";
		 			wzrDzSymb = split[1];
	 			}
	 			FKDziennikiWzorce wzorzec = cZarzadzanie.DajWzorzecWydrukowDziennikow(wzrDzSymb, RodzajDziennika, przypisanyOperator);
	 			// Returns the template picked in the search window, which may be null.
	 			FKDziennikiWzorce wzorzecDoWyboru = cZarzadzanie.WyszukajWzorzecWydrukowDziennikow(wzorzec, true, RodzajDziennika, this);//Prywatne i ogólne.
	 			
				// Reloading the list with the flag set keeps the rebuild from storing a parameter.
				blokadaZmianyWzorzecDziennikaCmb = true;
				//Odświeżenie listy.
				OdswiezWzorceWydrukow();
				blokadaZmianyWzorzecDziennikaCmb = false;
				
				//Ewentualne zaznaczenie nowego wzorca.
				wzorzecDoWyboru = wzorzecDoWyboru ?? wzorzec;
				// If nothing was picked, the earlier template is selected again. This assignment
				// raises SelectedValueChanged normally, so the choice is stored.
				if (wzorzecDoWyboru != null) {
					string sufiks = (string.IsNullOrEmpty(wzorzecDoWyboru.operat) ? "G" : "P");
 					cmbWzorzecDziennika.SelectedValue = sufiks + "|" + wzorzecDoWyboru.wzrDzSymb;
				}
			} catch (Exception ex) {
				OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wybierania wzorca dziennika", "Wybór wzorca dziennika", ex);
				// The flag is cleared here too, so a failure during reload cannot block later
				// template changes.
				blokadaZmianyWzorzecDziennikaCmb = false;
			}	
 		}

 		private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e) {
 			// Account changes raised while UstawParametry applies a saved definition are skipped;
 			// a change made by the user requests a full reload.
 			if (!blokadaZmianyParametrow) {
 				OdswiezGrid(false, false);
 			}
 		}
 		
 		private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
 			// The popup starts from the last applied selection. Its callback runs when it closes
 			// and applies the choice only if it was neither cancelled nor failed.
 			PopWyborDok pop = new PopWyborDok(okres);
 			pop.WyborDok = zastosowanyWyborDok;
 			pop.PokazPopup(upr, (Control) sender, (s, args) => {
 				if (!args.CzyAnulowano && args.Blad == null) {
 					ZastosujWyborDok(pop.WyborDok);
 					OdswiezGrid(false, false);
 				}
 			});
 		}
		
		private void lnkUporzadkowanie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// The ordering parameter symbol depends on the current kind; the record may be missing
			// from parametryTab.
			string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(RodzajDziennika);
			FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == symbolParametru);
			PopUporzadkowanie pop = new PopUporzadkowanie(okres);
			pop.UstawDaneZapisOdczyt(funkcja.Kod + "/" + RodzajDziennika, okres.okresO, upr);
			// The popup gets the column list built with the true flag and the tab's saved
			// definition, if any.
			pop._Kolumny = DajKolumnyDoSortowania(true);
			pop._WybranaDefinicja = zastosowanaDefinicjaUporzadkownia[tabZakladki.SelectedIndex];
			// With no ordering parameter for the current tab, the popup opens with its own default.
			if (parametr != null) {
				pop.WartoscParametru = parametr.wDomWartPar;
			}
			// The DataSet sort string is converted back to function names, so the popup shows the
			// same names as the saved definitions.
			pop.UporzadkowanieWprowadzaneDefinicja = cntrl.KonwersjaSortStringZNazwyKolumnWDataSetNaNazwyFunkcji(this.parametry, zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex], RodzajDziennika);
			pop.PokazPopup(upr, (Control) sender, (s, args) => {
				if (!args.CzyAnulowano && args.Blad == null) {
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					// An ad hoc ordering is converted to DataSet names and applied at once; a
					// chosen definition is left to UstawParametry, which applies it according to
					// the stored method.
					if (pop._WybranaDefinicja == null) {
						//Dokonanie konwersji w definicji sortowania nazw kolumn z definicji wzorca na rzeczywiste nazwy kolumn w DataSecie.
						//Dzięki temu można stosować uporządkowanie w siatce i do danych grida.
						ZastosujUporzadkowanie(cntrl.KonwersjaSortStringZDefinicjiSortuNaNazwyKolumnWDataSet(this.parametry, pop.UporzadkowanieWprowadzaneDefinicja, RodzajDziennika));
					}
					// Flagged as an ordering change, so loaded data is re-sorted without a query.
					UstawParametr(parametr, true, false);
				}
			});
		}
		
		private void lnkDodatkoweSumy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			KolumnaSortowania[] kolumny = DajKolumnyDoSortowania(false);
  			// Applies the tab's current ordering to fresh columns, because only sorted columns may
  			// carry extra sums.
  			SortZlozonyNarzedzia.ZastosujSortowanieZSortStringBindingSource(zastosowaneUporzadkowanieDefinicja[tabZakladki.SelectedIndex], kolumny);
			string[] kolumnyWykluczone = new string[] {};
			PopDodatkoweSumy pop = new PopDodatkoweSumy(okres);
			// Offers sorted columns as code and display-name pairs; the exclusion list is empty,
			// so none are removed.
			pop.KolumnySortowania = kolumny.Where(k => k.KierunekSortowania != KolumnaSortowania.Kierunek.bez && !kolumnyWykluczone.Contains(k.Nazwa)).Select(k => new KodOpis(k.Nazwa, k.WyswietlanaNazwa)).ToArray();
			// Starts from the columns already stored in the parsed parameters for this kind.
			pop.DaneWprowadzone = parametry.DodatkoweSumyNrKolumn(RodzajDziennika);
			pop.PokazPopup(upr, (Control) sender, (s, args) => {
				if (!args.CzyAnulowano && args.Blad == null) {
					ZastosujDodatkoweSumy(pop.DaneWprowadzone);
				}
			});
		}
		
		private void chkTylkoSumy_CheckedChanged(object sender, EventArgs e) {
			ZastosujTylkoSumy(chkTylkoSumy.Checked);
		}
		
		private void lnkPoziomKont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			// The account-level record may be missing, in which case the popup opens with its own
			// starting value.
			FKWartDomyslnePar parametr = parametryTab.FirstOrDefault(p => p.wDomSymbPar == "600EwDz01");
			PopPoziomKont pop = new PopPoziomKont(okres);
			if (parametr != null) {
				pop.WartoscParametru = parametr.wDomWartPar;
			}
			pop.PokazPopup(upr, (Control) sender, (s, args) => {
				if (!args.CzyAnulowano && args.Blad == null) {
					parametr = cZarzadzanie.DajSzablonParametruDoZapisu("600EwDz01", funkcja.Kod, true, parametryTab);
					parametr.wDomWartPar = pop.WartoscParametru;
					// Flagged as a summary-filter change, so only the cached turnover and balance
					// rows are filtered again.
					UstawParametr(parametr, false, true);
				}
			});
 		}

 		private void infraWordExcelToolStrip1_RefreshClick(EventArgs args, object sender) {
 			// Marks data as requested and forces a full reload from the database.
 			gridPokazany = true;
 			OdswiezGrid(false, false);
		}

		private void infraWordExcelToolStrip1_ExcelClick(EventArgs args, object sender) {
			bool czyDzienniki = CzyDzienniki;
			// The kind is captured before any dialog opens, so the export uses the tab that was
			// active when the button was clicked.
			string rodzajDziennika = czyDzienniki ? RodzajDziennika : null;
			if (CzyDzienniki) {
				dlgZapiszExcel.FileName = "Dziennik.xls";
			} else {
				dlgZapiszExcel.FileName = "Obroty i salda.xls";
			}
			if (dlgZapiszExcel.ShowDialog(this) == DialogResult.OK) {
				// Loads data first if it was never shown, so the export has something to write.
				if (!gridPokazany) {
 					gridPokazany = true;
 					OdswiezGrid(false, false);
 				}
				RaportPostepuDialog rpd = new RaportPostepuDialog();
				rpd.Text = "Eksport do Excela";
				rpd.InformacjaPoczatkowa = "Eksport do Excela, proszę czekać...";
				rpd.MoznaAnulowac = false;
				// Runs inside a progress dialog: journals export the loaded dataset for the
				// captured kind, and the summary exports its filtered rows with the grid's account
				// presentation.
				rpd.Logika = reporter => {
					if (czyDzienniki) {
						cntrl.ZapiszDoExcela(dlgZapiszExcel.FileName, parametry, parametryTab, ds, rodzajDziennika, reporter);
					} else {
						cntrl.ZapiszDoExcelaObrotyISalda(dlgZapiszExcel.FileName, parametry, parametryTab, daneObrotyISaldaPrzefiltrowane, gridObrotySalda.PrezentacjaKont);
					}
					return null;
				};
				rpd.ShowDialog(this);
				if (rpd.DialogResult == DialogResult.Abort) {
					OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie eksportu danych do Excela", rpd.Blad);
					return;
				}
				// Opens the written file when Excel is installed; otherwise only a success message
				// is shown.
				if (Infra.Excel.Narzedzia.CzyExcelZainstalowany()) {
					Process.Start(dlgZapiszExcel.FileName);
				} else {
					MessageBox.Show("Eksport danych do Excela zakończony sukcesem", "Eksport danych", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
 		}
 		
 		private void btnPokaz_Click(object sender, EventArgs e) {
 			// Marks data as requested and runs a full reload.
 			gridPokazany = true;
 			OdswiezGrid(false, false);
 		}
 		
 		private void ZnajdzWidoczne(Panel panel, List<Control> widoczne) {
 			// Looks only at direct children, so a container counts as visible even when all of its
 			// own children are hidden.
 			foreach (Control c in panel.Controls) {
 				if (c.Visible) {
 					widoczne.Add(c);
 				}
 			}
 		}
 		
 		private void btnDrukuj_Click(object sender, EventArgs e) {
 			try {
 				if (CzyDzienniki) {
	 				using (Dzienniki.Wydruk.RptDzienniki wd = new Dzienniki.Wydruk.RptDzienniki(upr, cntrl, okres)) {
	 					// The grid's current filter and its name translation table are passed on,
	 					// so the print parameters can start from what is shown.
	 					string aktFiltrGrid = GridRodzajuDziennika.DodatkowyFiltr;
	 					Dictionary<string, string> tablicaNazwWTXZNazwami = GridRodzajuDziennika.DajTabliceTranslacjiDoFiltra();
	 					if (funkcja.Kod == "FK-EWDziennik-01") {
		 					// Each variant has its own parameter dialog; cancelling it ends the
		 					// print before any data is loaded.
		 					if (!wd.PokazWyborParametrowDzienniki01(aktFiltrGrid, tablicaNazwWTXZNazwami, this)) {
		 						return;
		 					}
	 					} else {
	 						if (!wd.PokazWyborParametrowDzienniki02(aktFiltrGrid, tablicaNazwWTXZNazwami, this)) {
		 						return;
		 					}
	 					}
	 					// Data is loaded only if it was never shown, and this happens after the
	 					// dialog so a cancel costs no query.
	 					if (!gridPokazany) {
	 						gridPokazany = true;
	 						OdswiezGrid(false, false);
	 					}
	 					wd.PokazWydruk(parametry, RodzajDziennika, GridRodzajuDziennika.DataSet, GridRodzajuDziennika.DajSzerokosciKolumn(), this);
	 				}
 				} else {
	 				// The summary print uses its own controller and the filtered rows shown in the
	 				// grid.
	 				using (RptObrotySalda rpt = new RptObrotySalda(upr, new CntrlObrotySalda(upr, okres), okres)) {
	 					if (!rpt.PokazWyborParametrowDlaDziennikow(this)) {
	 						return;
	 					}
	 					if (!gridPokazany) {
	 						gridPokazany = true;
	 						OdswiezGrid(false, false);
	 					}
	 					rpt.PokazWydrukDzienniki(parametry, daneObrotyISaldaPrzefiltrowane, gridObrotySalda.PrezentacjaKont, this);
	 				}
 				}
 			} catch (Exception ex) {
 				Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, ex);
 			}
 		}
 		
 		private void btnWyborOpcji_Click(object sender, EventArgs e) {
 			// Shallow copy of the parameter array; changed records are cloned before editing, so
 			// parametryTab keeps its own records.
 			FKWartDomyslnePar[] parametry = (FKWartDomyslnePar[]) parametryTab.Clone();
 			if (funkcja.Kod == "FK-EWDziennik-01") {
				// For variant 01, each tab's saved ordering definition is written back as "G|lp"
				// or "P|lp", so the dialog shows the definition, not the ad hoc string.
				for (int i = 0; i < zastosowanaDefinicjaUporzadkownia.Length; i++) {
					if (zastosowanaDefinicjaUporzadkownia[i] != null) {
						string rodzajDziennika = tabZakladki.TabPages[i].Tag as string;
						string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(rodzajDziennika);
						int indexParametru = parametry.FirstIndexOf(p => p.wDomSymbPar == symbolParametru);
						FKWartDomyslnePar par = parametry[indexParametru];
						par = (FKWartDomyslnePar) par.Clone();
						par.wDomWartPar = (string.IsNullOrEmpty(zastosowanaDefinicjaUporzadkownia[i].operator_) ? "G" : "P") + "|" + zastosowanaDefinicjaUporzadkownia[i].lpZestawu.Value.ToString();
						parametry[indexParametru] = par;
					}
				}
 			}
 			try {
 				CntrlZarzadzanieRaportami cntrlZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
 				if (funkcja.Kod == "FK-EWDziennik-01") {
	 				using (FrmWartosciDomyslneDziennikowDM frm = new FrmWartosciDomyslneDziennikowDM(upr, cntrlZarzadzanie, funkcja, true, okres)) {
	 					frm.DaneWprowadzone = parametry;
	 					if (frm.ShowDialog(this) == DialogResult.OK) {
	 						// An OK result runs a full pass on the edited array, including any
	 						// definition conversions.
	 						UstawParametry(frm.DaneWprowadzone, false, false);
	 					}
	 				}
 				} else {
 					using (FrmWartosciDomyslneDziennikow02DM frm = new FrmWartosciDomyslneDziennikow02DM(upr, cntrlZarzadzanie, funkcja, true, okres)) {
	 					frm.DaneWprowadzone = parametry;
	 					if (frm.ShowDialog(this) == DialogResult.OK) {
	 						UstawParametry(frm.DaneWprowadzone, false, false);
	 					}
	 				}
 				}
 			} catch (Exception ex) {
 				OknaDialogowe.ErrorSzablon("Wystapił błąd podczas zmiany wartości parametrów.", "Zmiana parametrów", ex);
 			}
 		}
 		
 		private void btnDrukujDowody_Click(object sender, EventArgs e) {
 			try {
 				using (Dzienniki.WydrukDowodow.RptDziennikiDowody rpt = new Dzienniki.WydrukDowodow.RptDziennikiDowody(upr, cntrl, okres)) {
 					string aktFiltrGrid = dgDowody.DodatkowyFiltr;
 					Dictionary<string, string> tablicaNazwWTXZNazwami = dgDowody.DajTabliceTranslacjiDoFiltra();
 					if (!rpt.PokazWyborParametrow(aktFiltrGrid, tablicaNazwWTXZNazwami, this)) {
 						return;
 					}
 					// If data is already shown, only the current orderings and selections are
 					// copied into parametry, without reloading.
 					if (!gridPokazany) {
 						gridPokazany = true;
 						OdswiezGrid(false, false);
 					} else {
 						PrzepiszUporzadkowanieDoParametrow();
 						PrzepiszWyborKontIDokumentowDoParametrow();
 					}
 					rpt.PokazWydruk(parametry, dgDowody.DataSet, dgDekrety.DajSzerokosciKolumn(), this);
 				}
 			} catch (Exception ex) {
 				OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji wydruku.", "Wydruk", this, ex);
 			}
 		}
 		
 		private void dgDowody_AkcjaNaKluczClicked(object sender, EventArgs e) {
 			// Opens the key window for the selected document row with the documents grid's
 			// dataset.
 			PokazOknoAkcjaNaKluczu("DOWODY", dgDowody.WybranyWiersz, dgDowody.DataSet);
		}
 		
 		private void dgRejestry_AkcjaNaKluczClicked(object sender, EventArgs e) {
 			// Same key window for the selected register row.
 			PokazOknoAkcjaNaKluczu("REJESTRY", dgRejestry.WybranyWiersz, dgRejestry.DataSet);
		}
 		
 		private void dgRdRejestru_AkcjaNaKluczClicked(object sender, EventArgs e) {
 			// Same key window for the selected register-kind row.
 			PokazOknoAkcjaNaKluczu("RDREJESTRU", dgRdRejestru.WybranyWiersz, dgRdRejestru.DataSet);
		}
 		
 		private void dgDzienniki_SortPrzezNaglowek(object sender, SortEventArgs e) {
 			// Only variant 01 turns a header click into an ordering. For example, column "Kwota"
 			// descending becomes "Kwota desc", applied ad hoc, and the tab's ordering method is
 			// stored as "entered".
 			if (funkcja.Kod == "FK-EWDziennik-01" && e.Kolumna != null) {
 				string nowySort = e.Kolumna + (e.CzyRosnaco ? " asc" : " desc");
 				string symbolParametru = cZarzadzanie.DajSymbolParametruUporzadkowanieDziennikow(RodzajDziennika);
 				FKWartDomyslnePar parametr = cZarzadzanie.DajSzablonParametruDoZapisu(symbolParametru, funkcja.Kod, true, parametryTab);
				parametr.wDomWartPar = UporzadkowanieMetodaEnumRozszerzenia.DajKod(UporzadkowanieMetodaEnum.Wprowadzany);
 				ZastosujUporzadkowanie(nowySort);
				UstawParametr(parametr, true, false);
				// Tells the grid the form has applied the sort, so the grid does not sort the
				// click on its own.
				e.Ustawiono = true;
 			}
		}
 		
 		/// <summary>
 		/// BeginInvoke delays the sum refresh until the grid has finished handling its own filter
 		/// change.
 		/// </summary>
 		private void dgDzienniki_FiltrChanged(object sender, EventArgs e) {
 			//Odświeżenie podstawowych sum na gridzie po zmianie filtra.
 			this.BeginInvoke(new Action(OdswiezSumyNaGridziePoZmianieFiltra));
		}
 		
 		private void dgDekrety_WybranyWierszChanged(object sender, EventArgs e) {
			// Keeps the entry and document description boxes in step with the selected entry row.
			OdswiezOpisDekretuDgDekrety();
		}
 		
 		private void dgDowody_WybranyWierszChanged(object sender, EventArgs e) {
 			// Keeps the document description box in step with the selected document row.
 			OdswiezOpisDowoduDgDowody();
 		}

 		#endregion //Obsługa zdarzeń
 	}
 }
