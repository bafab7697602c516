using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow.Wydruk;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.NFK.ZarzadzanieRaportami.WartosciDomyslne;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
	/// <summary>
	/// Formatka służąca do prezentowania i generowania dokumentów WiekowanieRozrachunkow
	/// </summary>
	public partial class FrmWplywyIWydatki : Form
	{
		/// <summary>
		/// Uprawnienia użytkownika - wykorzystywane do szybkiego dostępu
		/// </summary>
		Uprawnienia upr;

		/// <summary>
		/// Kontroler dokumentu WiekowanieRozrachunkow
		/// </summary>
		CntrlWiekowanieRozrachunkow cntrl;

		/// <summary>
		/// Kontroler obsługujący wspólne fragmenty składni SQL dotyczące definiowania wybórów, wiekowań i zestawień 
		/// </summary>
		CntrlZarzadzanieRaportami cZarzadzanie;

		/// <summary>
		/// Wybrana funkcja WplywyWydatki
		/// </summary>
		KodOpis funkcja;

		/// <summary>
		/// Dataset prezentowanych danych w formie datarow (odświeżany np. po zmianie waluty)
		/// </summary>
		DSWiekowanieRozrachunkow ds;

		/// <summary>
		/// Informacje wyliczone na podstawie wybranego sposobu wiekowania rozrachunków
		/// </summary>
		ParametryWiekowanieRozr parametryWiekowania;

		/// <summary>
		/// Okres obrachunkowy, w ramach którego uruchamiany jest program
		/// </summary>
		XOkresy okres;

		/// <summary>
		/// Czy jest pokazany grid
		/// </summary>
		bool gridPokazany;




		/// <summary>
		/// Zapamiętany wykaz definicji "Wyboru rozliczeń"
		/// </summary>
		FKWyborDokWyk wyborDokWykaz;

		/// <summary>
		/// Zastosowana definicja wyboru rozliczeń
		/// </summary>
		string zastosowanyWyborDok;




		/// <summary>
		/// Zapamiętany wykaz definicji "Wyboru obiektów ewidencyjnych"
		/// </summary>
		FKWyborObEwWyk wyborObEwWykaz;

		/// <summary>
		/// Zastosowana definicja wyboru obiektów ewidencyjnych
		/// </summary>
		string zastosowanyWyborObEw;

		/// <summary>
		/// Wymagany konstruktor
		/// </summary>
		/// <param name="upr">Uprawnienia użytkownika</param>
		/// <param name="cntrl">Kontroler dokumentu WiekowanieRozrachunkow</param>
		/// <param name="funkcja">Wybrana funkcja WplywyWydatki</param>
		/// <param name="okres">Okres obrachunkowy w ramach którego uruchamiany jest program</param>
		public FrmWplywyIWydatki(Uprawnienia upr, CntrlWiekowanieRozrachunkow cntrl, KodOpis funkcja, XOkresy okres)
		{
			InitializeComponent();
			// Scrolling stays off until Load ends. Otherwise the panel shows a scrollbar before
			// the controls have their final sizes. Load turns it back on.
			tableLayoutPanel2.AutoScroll = false;
			this.okres = okres;
			this.upr = upr;
			this.cntrl = cntrl;
			this.funkcja = funkcja;

			cZarzadzanie = new CntrlZarzadzanieRaportami(upr, okres);
			ucWyborKontPanel1.Init(upr, okres);
			wyborDokWykaz = new FKWyborDokWyk(okres.okresO, upr.Login, "", "Wybór kont", "Wybór kont", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
			wyborObEwWykaz = new FKWyborObEwWyk(okres.okresO, upr.Login, "", "Wybór ob. ewid.", "Wybór ob. ewid.", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
            // Adds the single header row to the document selection. ZastosujWyborDok writes to
            // FKWyborDokWyk[0], so that row must exist before any selection is applied.
            dsWybDok.FKWyborDokWyk.AddFKWyborDokWykRow((Int16)okres.okresO, upr.Login, funkcja.Kod, funkcja.Opis, "", "", false, upr.Login, DateTime.Now, upr.Login, DateTime.Now);
			CntrlXOkresy.ExtendForm(this, okres, false);
		}

		/// <summary>
		/// Przepisuje definicję do DataRow
		/// </summary>
		/// <param name="def"></param>
		/// <param name="defRow"></param>
		void PrzepiszFKWyborObEwDefDoDataRow(FKWyborObEwDef def, DSWyborObEw.FKWyborObEwDefRow defRow)
		{
			// First throws when the question number is not in FKWyborObEwPytania. That table is
			// filled in Load, so this method must not be called before Load. The callers catch the
			// exception and report it as a failed add.
			var p = dsWybObEw.FKWyborObEwPytania.First(f => f.NrPytania == (short)def.nrPytania.Value);

			defRow.OkresO = (short)def.okresO.Value;
			defRow.OperDef = def.operDef;
			defRow.WyborObEwSymbDef = def.wyborObEwSymbDef;
			defRow.WyborObEwLpGrupy = (short)def.wyborObEwLpGrupy.Value;
			defRow.NrPytania = (short)def.nrPytania.Value;
			defRow.WyborObEwLpDef = (short)def.wyborObEwLpDef.Value;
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
			defRow.FKWyborObEwPytaniaWyborWg1 = p.WyborWg1;
			defRow.FKWyborObEwPytaniaWyborWg2 = p.WyborWg2;
			cZarzadzanie.WybObEwUzupelnijKolumnyOpisowe(defRow);
		}

		/// <summary>
		/// Zastosuj wybór rozliczeń z parametrów w kluczu login'a
		/// </summary>
		/// <param name="wyborDokKod"></param>
		void ZastosujWyborDok(string wyborDokKod)
		{
			// The key has the form "P|symbol" for a private definition or "G|symbol" for a general
			// one. For example, "P|ABC" gives symbol ABC, private. A key without '|' makes p[1]
			// throw.
			var p = wyborDokKod.Split('|');
			ZastosujWyborDok(p[1], p[0] == "P");
		}

		/// <summary>
		/// Zastosuj wybór rozliczeń
		/// </summary>
		/// <param name="wyborDokSymbol"></param>
        void ZastosujWyborDok(string wyborDokSymbol, bool symbolPrywatny)
		{
            // Builds the key in the same "P|" or "G|" form, so the popup can show this selection
            // as the current one next time.
            string kluczLogin = (symbolPrywatny? "P":"G") + "|" + wyborDokSymbol;
			zastosowanyWyborDok = kluczLogin;
			// Old rows are cleared before loading. If the load fails, the selection is left empty,
			// which means all documents.
			dsWybDok.FKWyborDokDef.Clear();
			try
			{
                cZarzadzanie.DajWyborDokDefinicje(dsWybDok, wyborDokSymbol, symbolPrywatny);
				wyborDokWykaz = cZarzadzanie.DajWybDokWykaz(wyborDokSymbol, symbolPrywatny);
				dsWybDok.FKWyborDokWyk[0].WyborDokWgJakie = wyborDokWykaz.wyborDokWgJakie;
			}
			catch
			{
				// Błąd jest ignorowany, w razie błędu nie jest ustawione wyborDokWykaz.wyborDokSymbol
				// i sprawdzenie zgodności się nie powiedzie, a tego tylko potrzeba
			}
			PokazStatusWyborDokumentow();
		}

		/// <summary>
		/// Zastosuj wybór obiektów ewidencyjnych z parametrów w kluczu login'a
		/// </summary>
		/// <param name="wyborObEwKod"></param>
		void ZastosujWyborObEw(string wyborObEwKod)
		{
			// Same "P|symbol" or "G|symbol" key format as for the document selection.
			var p = wyborObEwKod.Split('|');
			ZastosujWyborObEw(p[1], p[0] == "P");
		}

		/// <summary>
		/// Zastosuj wybór obiektów ewidencyjnych
		/// </summary>
		/// <param name="wyborObEwSymbol"></param>
        void ZastosujWyborObEw(string wyborObEwSymbol, bool symbolPrywatny)
		{
            string kluczLogin = (symbolPrywatny ? "P" : "G") + "|" + wyborObEwSymbol;
			zastosowanyWyborObEw = kluczLogin;
			// Cleared before loading, so a failed load leaves no object filter.
			dsWybObEw.FKWyborObEwDef.Clear();
			try
			{
				cZarzadzanie.DajWyborObEwDefinicje(dsWybObEw, wyborObEwSymbol, symbolPrywatny);
				wyborObEwWykaz = cZarzadzanie.DajWyborObEwWykaz(wyborObEwSymbol, symbolPrywatny);
			}
			catch
			{
				// Błąd jest ignorowany, w razie błędu nie jest ustawione zastosowanyWyborObEwKluczLogin
				// i sprawdzenie zgodności się nie powiedzie, a tego tylko potrzeba
			}
			PokazStatusWyborObEw();
		}

		/// <summary>
		/// Pokaż informację o stanie definicji dla wyboru dokumentów
		/// </summary>
		void PokazStatusWyborDokumentow()
		{
			// An empty selection means no filter, so there is no saved definition to compare
			// against.
			if (bdsWybDok.Count == 0)
			{
				lblWyborDokStatus.Text = "Brak definicji (wszystkie dokumenty)";
				return;
			}
			// The label shows the saved definition's name only when the current rows match it
			// exactly. Any edit falls back to "(robocza definicja)".
			string statusWyboruDokumnetow = "(robocza definicja)";
			if (!string.IsNullOrEmpty(wyborDokWykaz.wyborDokSymbDef))
			{
				try
				{
					DSWybDok robocza = new DSWybDok();
                    // A non-empty operator_ marks the saved definition as private, which is the
                    // same rule used in the key.
                    cZarzadzanie.DajWyborDokDefinicje(robocza, wyborDokWykaz.wyborDokSymbDef, wyborDokWykaz.operator_ != "");
					// Row counts must match first. Both sides are then sorted by WyborDokLpDef, so
					// the order of rows in the table does not affect the result.
					if (robocza.FKWyborDokDef.Count == dsWybDok.FKWyborDokDef.Count)
					{
						var rgr = robocza.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						var dsp = dsWybDok.FKWyborDokDef.OrderBy(k => k.WyborDokLpDef).ToArray();
						bool zgodnyWybór = true;
						for (int i = 0; i < rgr.Length; i++)
						{
							var wr1 = rgr[i];
							var wr2 = dsp[i];
							if (wr1.WyborDokWg != wr2.WyborDokWg 
								|| wr1.WyborDokDzialanie != wr2.WyborDokDzialanie
								|| wr1.WyborDokRodzDef != wr2.WyborDokRodzDef
								|| wr1.WyborDokKluczMaska != wr2.WyborDokKluczMaska
								|| wr1.WyborDokKlucz != wr2.WyborDokKlucz
								|| wr1.WyborDokKluczDo != wr2.WyborDokKluczDo
								|| wr1.WyborDokKluczOd != wr2.WyborDokKluczOd)
							{
								zgodnyWybór = false;
								break;
							}
						}
						if (zgodnyWybór)
							statusWyboruDokumnetow = wyborDokWykaz.wyborDokNzDef;
					}
				}
				catch // osłona na wypadek problemów z definicją
				{
				}
			}
			lblWyborDokStatus.Text = statusWyboruDokumnetow;
		}

		/// <summary>
		/// Pokaż informację o stanie definicji dla wyboru obiektów ewidencyjnych
		/// </summary>
		void PokazStatusWyborObEw()
		{
			// An empty selection means all objects.
			if (bdsWybObEw.Count == 0)
			{
				lblWyborObEwStatus.Text = "Brak definicji (wszystkie obiekty)";
				return;
			}
			string statusWyboruObEw = "(robocza definicja)";
			if (!string.IsNullOrEmpty(wyborObEwWykaz.wyborObEwSymbDef))
			{
				try
				{
					DSWyborObEw robocza = new DSWyborObEw();
					// A non-empty operDef marks the saved definition as private.
					cZarzadzanie.DajWyborObEwDefinicje(robocza, wyborObEwWykaz.wyborObEwSymbDef, wyborObEwWykaz.operDef != "");
					if (robocza.FKWyborObEwDef.Count == dsWybObEw.FKWyborObEwDef.Count)
					{
						// Rows are compared in group order, then definition order within the
						// group. Both lists are sorted the same way, so rows are compared by
						// position.
						var rgr = robocza.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
						var dsp = dsWybObEw.FKWyborObEwDef.OrderBy(k => k.WyborObEwLpGrupy).ThenBy(k => k.WyborObEwLpDef).ToArray();
						bool zgodnyWybór = true;
						for (int i = 0; i < rgr.Length; i++)
						{
							var wr1 = rgr[i];
							var wr2 = dsp[i];
							if (wr1.FKWyborObEwPytaniaWyborWg1 != wr2.FKWyborObEwPytaniaWyborWg1
								|| wr1.FKWyborObEwPytaniaWyborWg2 != wr2.FKWyborObEwPytaniaWyborWg2
								|| wr1.WyborObEwDzialanie != wr2.WyborObEwDzialanie
								|| wr1.WyborObEwRodzDef != wr2.WyborObEwRodzDef
								|| wr1.WyborObEwKluczMaska != wr2.WyborObEwKluczMaska
								|| wr1.WyborObEwKlucz != wr2.WyborObEwKlucz
								|| wr1.WyborObEwKluczDo != wr2.WyborObEwKluczDo
								|| wr1.WyborObEwKluczOd != wr2.WyborObEwKluczOd
								)
							{
								zgodnyWybór = false;
								break;
							}
						}
						if (zgodnyWybór)
							statusWyboruObEw = wyborObEwWykaz.wyborObEwNzDef;
					}
				}
				catch // osłona na wypadek problemów z definicją
				{
				}
			}
			lblWyborObEwStatus.Text = statusWyboruObEw;
		}

		/// <summary>
		/// Wylicza parametry wiekowania i ewentualnie pobiera dane z bazy
		/// </summary>
		/// <param name="wymusOdswiezenieDanych">Czy dane mają być pobrane z bazy danych</param>
		/// <returns>True jeżeli wykonano pobranie danych z bazy</returns>
		bool OdswiezGrid(bool wymusOdswiezenieDanych)
		{
			bool wykonanoPobranieZBazy = false;
			// Nothing happens until the first print sets gridPokazany. Until then, filter edits
			// only change the definition tables.
			if (gridPokazany)
			{
				// 'W' selects inflows and 'Y' selects outflows.
				char wplywyWydatki = rbRdZestWplywy.Checked ? 'W' : 'Y';
				bool czyFaktury = chkDrukowacFaktury.Checked;
				// Recomputed on every call, so the date range and currency are read at the moment
				// of the refresh.
				parametryWiekowania = cntrl.DajParametryWiekowanieWplywyIWydatki(wplywyWydatki, ideZakresOd.Value, ideZakresDo.Value, (string)cmbWalutaRozliczeniowa.SelectedValue);
				
				// Z parametrów bierzemy parametry rozrachunków
				var parametry = parametryWiekowania.ParametryRozr;

				// Konta wybrane w panelu wyboru kont
				var wk = ucWyborKontPanel1.WybraneKonta;
				// Each filter is passed as the rows currently entered on the form, not as a
				// reference to a saved definition. That way, unsaved edits are applied.
				var rgfwk = new FKWyborKontDef[wk.FKWyborKontDef.Count];
				int iWyb = 0;
				foreach (var w in wk.FKWyborKontDef)
				{
					rgfwk[iWyb] = FKWyborKontDef.DataRow2FKWyborKontDef(w);
					iWyb++;
				}
				// Wprowadzany tells the controller to use the definitions set in
				// WyborKontWprowadzanyDefinicja.
				parametry.WyborKontMetoda = WyborKontMetodaEnum.Wprowadzany;
				parametry.WyborKontWprowadzanyDefinicja = rgfwk;


				var rgf = new FKWyborDokDef[dsWybDok.FKWyborDokDef.Count];
				iWyb = 0;
				foreach (var w in dsWybDok.FKWyborDokDef)
				{
					rgf[iWyb] = FKWyborDokDef.DataRow2FKWyborDokDef(w);
					iWyb++;
				}
				parametry.WyborDokMetoda = WyborDokumentowMetodaEnum.Wprowadzany;
				parametry.WyborDokWprowadzanyDefinicja = rgf;


				var rgo = new FKWyborObEwDef[dsWybObEw.FKWyborObEwDef.Count];
				iWyb = 0;
				foreach (var w in dsWybObEw.FKWyborObEwDef)
				{
					rgo[iWyb] = FKWyborObEwDef.DataRow2FKWyborObEwDef(w);
					iWyb++;
				}
				parametry.WyborObEwMetoda = WyborObEwMetodaEnum.Wprowadzany;
				parametry.WyborObEwWprowadzanyDefinicja = rgo;






				// A new, empty dataset replaces the old one on every call. It is filled only when
				// wymusOdswiezenieDanych is true; otherwise it stays empty.
				ds = new DSWiekowanieRozrachunkow();
				if (wymusOdswiezenieDanych)
				{
					using (RaportPostepuDialog dialog = new RaportPostepuDialog())
					{
						dialog.InformacjaFormat = "Pobieranie danych, proszę czekać...";
						dialog.Text = "Wpływy i wydatki";
						dialog.InformacjaPoczatkowa = "Pobieranie danych, proszę czekać...";
						dialog.StylPaskaPostepu = ProgressBarStyle.Marquee;
						dialog.MoznaAnulowac = false;
						// Runs inside the progress dialog. The fetch cannot be cancelled, and the
						// returned value is not used.
						dialog.Logika = reporter =>
						{
							var temp = new Infra.NFK.Rozrachunki.Kartoteki.DSKartotekiRozr();

							using (var tw = cntrl.StworzTymczasowyWzorzecWplywyWydatki(wplywyWydatki, czyFaktury))
							{
								// The period columns and the template columns must exist in ds
								// before OdswiezWartosciZDanych fills values into them.
								cntrl.UtworzKolumnyFunkcji(ds, 
									parametryWiekowania.PodzialNaOkresy, 
									parametryWiekowania.OkresyNieterminowe, 
									parametryWiekowania.OkresyTerminowe);
								// Uses a temporary template built for the chosen direction and the
								// invoice option. The using block disposes it once the columns and
								// data are ready.
								cntrl.UtworzKolumnyWiekowaniaWgWzorca(tw.Symbol,
									tw.CzyWzorzecPrywatny,
									ds,
									parametryWiekowania.PodzialNaOkresy,
									parametryWiekowania.OkresyNieterminowe,
									parametryWiekowania.OkresyTerminowe);
								// Renames the presentation columns after they have been created.
								cntrl.PodmienNazwyKolumnPrezentacjiWplywyWydatki(ds);

								// Przy przeliczaniu wszystkich walut na PLN nie jest przekazywana waluta rozliczeniowa
								string syWalRozl = parametryWiekowania.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa ? null : parametryWiekowania.SyWalRozl;
								// The raw settlement data is loaded into temp first.
								// OdswiezWartosciZDanych then moves it into ds.
								cntrl.DajDaneWiekowanieRozrachunkow(parametry, syWalRozl, parametryWiekowania.RodzajeRozrach, temp);
								cntrl.OdswiezWartosciZDanych(
									parametry,
									null,
									parametryWiekowania.WiekowanieNaDzien,
									parametryWiekowania.PodzialNaOkresy,
									parametryWiekowania.OkresyNieterminowe,
									parametryWiekowania.OkresyTerminowe, 
									temp, ds, parametryWiekowania.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa, true);

								return null;
							}
						};

						dialog.ShowDialog(FindForm());
						// Abort means the logic threw an exception. The method returns false, and
						// the caller then stops the printout.
						if (dialog.DialogResult == DialogResult.Abort)
						{
							Infra.Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji", dialog.Blad);
							return wykonanoPobranieZBazy;
						}

						wykonanoPobranieZBazy = true;
					}
				}
			}
			return wykonanoPobranieZBazy;
		}

		/// <summary>
		/// Odśwież listę walut
		/// </summary>
		void OdswiezWaluty()
		{
			// Only currencies that occur in RD entries are offered.
			var wal = new ObjectBindingList<KodOpis>(XWykazWalut.DajWalutyWykorzystaneWRDekretach());
			bdsWaluta.DataSource = wal;
		}

		/// <summary>
		/// Wołane po uruchomieniu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void FrmWplywyIWydatki_Load(object sender, EventArgs e)
		{
			// The design-time title holds {0} and {1}, which are replaced here with the start and
			// end of the accounting period.
			Text = String.Format(Text, okres.dataOd.ToShortDateString(), okres.dataDo.ToShortDateString());
			// Questions must be loaded before any object definition row is built, because
			// PrzepiszFKWyborObEwDefDoDataRow looks them up.
			cZarzadzanie.DajWyborObEwPytania(dsWybObEw);

			// Początkowe wczytanie dostępnych walut
			OdswiezWaluty();

			// Ustawienie na walucie PLN
			try
			{
				// If PLN is not in the list, the failure is ignored and no currency is selected.
				// walWaluta__WymaganeValidation then blocks printing until the user picks one.
				int idx = bdsWaluta.Cast<KodOpis>().FirstIndexOf(w => String.Equals(w.Kod, "PLN", StringComparison.CurrentCultureIgnoreCase));
				cmbWalutaRozliczeniowa.SelectedIndex = idx;
			}
			catch
			{
			}

			// Koniec sztuczek z AutoScroll zapobiegających przedwczesnemu pojawieniu się scrolla
			tableLayoutPanel2.AutoScroll = true;
		}




		/// <summary>
		/// Zmień wybór rozliczeń
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnWybDokDopisz_Click(object sender, EventArgs e)
		{
            using (var f = new FrmWybDokDM(upr, cZarzadzanie, true, okres))
			{
				// Opens directly in definition editing mode, without the list of saved
				// definitions.
				f.DefinicjaAdHoc = true; // Nie pokazucjemy wykazu tylko wprowadzenie definicji
				f.Dane = dsWybDok;
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						// Skasowanie definicji wyborów
						dsWybDok.FKWyborDokDef.Clear();
						dsWybDok.FKWyborDokWyk.Clear();

						// Import DataRow'a
						dsWybDok.FKWyborDokWyk.ImportRow(f.Dane.FKWyborDokWyk[0]);
						foreach (var rekDef in f.Dane.FKWyborDokDef)
						{
							// Descriptive columns are filled in before the import, so the imported
							// rows carry them.
							cZarzadzanie.WybDokDefUzupelnijKolumnyOpisowe(rekDef);
							dsWybDok.FKWyborDokDef.ImportRow(rekDef);
						}

						// Odświeżenie danych
						OdswiezGrid(false);
					}
					catch (Exception ex)
					{
						Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
				}
			}
		}

		/// <summary>
		/// Wołane po zmianach po wyborze dokumentów
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void bdsWybDok_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) 
		{
			PokazStatusWyborDokumentow();
		}




		/// <summary>
		/// Wołane po naciśnięciu przycisku dopisania grupy obiektów 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnWybObEwDopiszGrupe_Click(object sender, EventArgs e)
		{
			int numerGrupy;
			// The new group number is the highest existing number plus one. For example, groups 1
			// and 3 give 4, and an empty table gives 1.
			if (dsWybObEw.FKWyborObEwDef.Count > 0)
				numerGrupy = dsWybObEw.FKWyborObEwDef.Select(d => d.WyborObEwLpGrupy).Max() + 1;
			else
				numerGrupy = 1;
			using (FrmWyborObEwDefDM f = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, numerGrupy, false, okres))
			{
				if (f.ShowDialog(this) == DialogResult.OK)
				{
					try
					{
						// Import dodanych definicji kontrolowany bindingsource (wymaga ustawienia)

						foreach (var regDef in f.DaneWprowadzone)
						{
							var defRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
							PrzepiszFKWyborObEwDefDoDataRow(regDef, defRow);
							dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRow);
						}

						// Odświeżenie danych
						OdswiezGrid(false);

					}
					catch (Exception ex)
					{
						Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
					}
				}
			}
		}

		/// <summary>
		/// Wołane po naciśnięciu przycisku dopisania obiektów definicji pojedynczego obiektu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void btnWybObEwDopiszDefinicje_Click(object sender, EventArgs e)
		{
			if (bdsWybObEw.Current != null)
			{
				// The definition is added to the group of the selected row, so the group always
				// exists here.
				var wybrany = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
				var kryteria = wybrany.FKWyborObEwPytaniaRow;
				using (FrmWyborObEwDefDM f = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, wybrany.WyborObEwLpGrupy, false, okres))
				{
					// Passes the question of the group, so that only one question is edited within
					// the group.
					f.DaneWprowadzoneKateria = kryteria.Grupa1Pytania; // Do zachowania tam gdzie wprowadzane jest tylko jedno pytanie
					if (f.ShowDialog(this) == DialogResult.OK)
					{
						try
						{
							// Import dodanych definicji kontrolowany bindingsource (wymaga ustawienia)

							foreach (var regDef in f.DaneWprowadzone)
							{
								var defRow = dsWybObEw.FKWyborObEwDef.NewFKWyborObEwDefRow();
								PrzepiszFKWyborObEwDefDoDataRow(regDef, defRow);

								// Numer ostatniego parametru na liście + 1
								int numerDef = dsWybObEw.FKWyborObEwDef.Where(d => d.WyborObEwLpGrupy == defRow.WyborObEwLpGrupy).Select(d => d.WyborObEwLpDef).Max() + 1;
								defRow.WyborObEwLpDef = (short)numerDef;
								dsWybObEw.FKWyborObEwDef.AddFKWyborObEwDefRow(defRow);
							}

							// Odświeżenie danych
							OdswiezGrid(false);

						}
						catch (Exception ex)
						{
							Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
						}
					}

				}
			}
			else
			{
				MessageBox.Show("Proszę wskazać lub dopisać grupę", "Dopisywanie definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Wołane po naciśnięciu przycisku zmiany danych w definicji obiektu
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnWybObEwZmien_Click(object sender, EventArgs e)
		{
			if (bdsWybObEw.Current != null)
			{
				var wybrany = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
				// The dialog edits a copy. The row changes only after OK, when the result is
				// copied back into the same row.
				var baza = FKWyborObEwDef.DataRow2FKWyborObEwDef(wybrany);
				using (FrmWyborObEwDefDM f = new FrmWyborObEwDefDM(upr, cZarzadzanie, wyborObEwWykaz, wybrany.WyborObEwLpGrupy, false, okres))
				{
					f.DaneWprowadzone = new[] { baza };
					if (f.ShowDialog(this) == DialogResult.OK)
					{
						try
						{
							// Import dodanych definicji kontrolowany bindingsource (wymaga ustawienia)

							PrzepiszFKWyborObEwDefDoDataRow(f.DaneWprowadzone[0], wybrany);

							// Odświeżenie danych
							OdswiezGrid(false);

						}
						catch (Exception ex)
						{
							Standardy.OknaDialogowe.DodawanieNiePowiodloSie(this, ex);
						}
					}

				}
			}
			else
			{
				MessageBox.Show("Proszę wskazać definicję", "Zmiana definicji", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Wołane po naciśnięciu przycisku skasowania obiektów definicji 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="args"></param>
        private void btnWybObEwUsun_CommandClick(object sender, DropDownClickEventArgs args)
		{
			// args.Akcja == 0 -> użycie pierwszego przycisku
            if (args.Akcja == 0)
			{
				if (bdsWybObEw.Current != null)
				{
					var wybrany = (DSWyborObEw.FKWyborObEwDefRow)((DataRowView)bdsWybObEw.Current).Row;
					int grupa = wybrany.WyborObEwLpGrupy;
					dsWybObEw.FKWyborObEwDef.RemoveFKWyborObEwDefRow(wybrany);
					// The remaining definitions of the group are renumbered 1..n in table order.
					// For example, removing 2 from 1, 2, 3 leaves 1, 2. Other groups keep their
					// numbers.
					short nrdef = 1;
					foreach (var r in dsWybObEw.FKWyborObEwDef)
						if (r.WyborObEwLpGrupy == grupa)
						{
							r.WyborObEwLpDef = nrdef;
							nrdef++;
						}
					OdswiezGrid(false);
				}
			}
			else
			{
				dsWybObEw.FKWyborObEwDef.Clear();
				OdswiezGrid(false);
			}
		}

		/// <summary>
		/// Wołane po zmianach na liście obiektów ewidencyjnych
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void bdsWybObEw_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e) 
		{
			PokazStatusWyborObEw();
		}

		/// <summary>
		/// Wołane po zmianie kont
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void ucWyborKontPanel1_ZmianaWyboruKont(object sender, EventArgs e)
        {
			OdswiezGrid(false);
        }




		/// <summary>
		/// Kliknięcie na linku dot. wyboru dokumentów
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void lnkWyborDok_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var popWyborDok = new PopWyborDok(okres);
            popWyborDok.WyborDok = zastosowanyWyborDok;
			popWyborDok.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
                    ZastosujWyborDok(popWyborDok.WyborDok);
					OdswiezGrid(false);
				}
			});
		}

		/// <summary>
		/// Kliknięcie na linku dot. wyboru obiektów ewidencyjnych
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        private void lnkWyborObEw_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var popWyborObEw = new PopWyborObEw(okres);
            popWyborObEw.WyborObEw = zastosowanyWyborObEw;
			popWyborObEw.PokazPopup(upr, (Control)sender, (object s, PopupEventArgs args) =>
			{
				if (!args.CzyAnulowano && args.Blad == null)
				{
                    ZastosujWyborObEw(popWyborObEw.WyborObEw);
					OdswiezGrid(false);
				}
			});
		}




		/// <summary>
		/// Sprawdzenia poprawności daty zakresu DO
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void ideZakresDo__CustomValidation(object sender, CustomValidationEventArgs e)
		{
			// The check runs only when both dates are set, and it compares days only, not times.
			// An equal start and end date is accepted.
			if (!ideZakresOd.ValueIsDbNull && !ideZakresDo.ValueIsDbNull)
			{
				if (ideZakresOd.Value.Date > ideZakresDo.Value.Date)
				{
					e.CriticalError = true;
					e.ErrorMessage = "Nieprawidłowy okres";
				}
			}
		}

		/// <summary>
		/// Sprawdzenie poprawności waluty
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void walWaluta__WymaganeValidation(object sender, CustomValidationEventArgs e)
		{
			// Fails when no currency is selected, for example when PLN was missing at load.
			if (cmbWalutaRozliczeniowa.SelectedIndex < 0)
			{
				// Brak wybranej waluty
				e.CriticalError = true;
			}
		}

		/// <summary>
		/// Zmiana rozwinięcia panelu wyboru
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        void pnlWybor_RozwinietyChaged(object sender, EventArgs e)
		{
			// Wymuszone odświeżenie - anulowanie błędnego pojawienia się scroll'a
			tableLayoutPanel2.AutoScroll = false;
			tableLayoutPanel2.AutoScroll = true;
		}

		/// <summary>
		/// Kliknięcie na przycisk pokaż
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        void btnPokaz_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Kliknięcie na przycisk drukuj
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void btnDrukuj_Click(object sender, EventArgs e)
		{
			// The date range and the currency must pass validation before anything is fetched.
			if (!InfraFormExtender.Validate(this))
				return;

			try
			{
				using (RptWiekowanieRozrachunkow wiekRozr = new RptWiekowanieRozrachunkow(upr, cntrl, okres))
				{
					char wplywyWydatki = rbRdZestWplywy.Checked ? 'W' : 'Y';
					// 'K' groups by counterparty and 'T' groups by payment due date.
					char terminyKontrah = rbRodzGrupKontrah.Checked ? 'K' : 'T';

					if (wiekRozr.PokazWyborParametrowWplywyWydatki(wplywyWydatki, this))
					{
						// Must be set before OdswiezGrid(true). Otherwise the method skips the
						// fetch and returns false.
						gridPokazany = true;
						// False means the fetch failed, so no printout is built from an empty or
						// partly filled dataset.
						if (!OdswiezGrid(true))
						{
							MessageBox.Show("Wydruk przerwany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}

						// Only the date part is passed, which matches the day-only check in
						// ideZakresDo__CustomValidation.
						DateTime zakupOd = ideZakresOd.Value.Date;
						DateTime zakupDo = ideZakresDo.Value.Date;
						wiekRozr.PokazWydrukWplywyWydatki(
							wplywyWydatki,
							terminyKontrah,
							zakupOd,
							zakupDo,
							parametryWiekowania.ParametryRozr,
							parametryWiekowania.SyWalRozl,
							parametryWiekowania.WszystkieWalutyJakoWalutaPLNPrzeliczeniowa,
							parametryWiekowania.WiekowanieNaDzien,
							parametryWiekowania.RodzajeRozrach,
							parametryWiekowania.OkresyNieterminowe,
							parametryWiekowania.OkresyTerminowe,
							ds,
							this);
					}
				}
			}
			catch (Exception ex)
			{
				Standardy.OknaDialogowe.ErrorSzablon("Wystąpił błąd przy wydruku wiekowania rozrachunków", "Błąd", this, ex);
			}
		}
	}
}
