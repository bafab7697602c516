/*
 * Bridges the report-management forms and the persistence objects. It loads account-selection
 * definitions and print templates into typed datasets and fills their display columns, and it
 * opens template-picking dialogs. It saves templates together with their function rows inside one
 * transaction, and it turns stored default-parameter rows into a ParametryRaportu object. Most
 * queries are keyed by the period okres.okresO and by an operator string, which is upr.Login or
 * String.Empty depending on a boolean flag. AktualizujWartosciDomyslneFunkcji runs
 * DajParametryRaportu before it writes anything, because the parse tells it which presentation
 * template's periods to replace.
 */
using System;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Typy;
using System.Windows.Forms;
using Infra.XInfra;

namespace Infra.NFK.ZarzadzanieRaportami {

	public partial class CntrlZarzadzanieRaportami {

		/// <summary>
		/// Reloads both tables of ds for the current period: the selection lists (Wyk) and their
		/// definition rows (Def). It then adds display text to each definition row. The operator
		/// filter is upr.Login when parametryOperatora is true, otherwise the empty string.
		/// </summary>
		public void DajWyborKontWykazIDef(DSWybKont ds, bool parametryOperatora) {
			string prefixSymboluWyborKont;
			if (parametryOperatora)
				prefixSymboluWyborKont = upr.Login;
			else
				prefixSymboluWyborKont = String.Empty;
			// Both tables are cleared before loading, so rows from an earlier load are not kept
			// next to the new ones.
			ds.FKWyborKontDef.Clear();
			ds.FKWyborKontWyk.Clear();
			int okresO = okres.okresO;
			FKWyborKontWyk.DajWszystkoOkresO(okresO, prefixSymboluWyborKont, ds);
			FKWyborKontDef.DajWszystkoOkresO(okresO, prefixSymboluWyborKont, ds);
			// Descriptions are filled only after both loads, so every loaded definition row gets
			// CustRodzDefOpis and CustKluczOpis.
			foreach (DSWybKont.FKWyborKontDefRow defRow in ds.FKWyborKontDef) {
				WybKontDefUzupelnijKolumnyOpisowe(defRow);
			}
		}

		/// <summary>
		/// Derives two display-only columns from the definition kind code. M shows the mask, P
		/// shows the range as "Od - Do" (bounds 100 and 199 give "100 - 199"), and L shows the
		/// account picked from the list. Any other code writes an error text into both columns
		/// instead of throwing.
		/// </summary>
		public void WybKontDefUzupelnijKolumnyOpisowe(DSWybKont.FKWyborKontDefRow defRow) {
			string rodzajDef;
			string kluczDef;
			switch (defRow.WyborKontRodzDef) {
				case "M":
					rodzajDef = "M - Maska";
					kluczDef = defRow.WyborKontKluczMaska;
					break;
				case "P":
					rodzajDef = "P - Przedział";
					kluczDef = String.Format("{0} - {1}", defRow.WyborKontPrzedzOd, defRow.WyborKontPrzedzDo);
					break;
				case "L":
					rodzajDef = "L - Wybór z listy kont";
					kluczDef = defRow.WyborKontKontoZTpk;
					break;
				default:
					rodzajDef = "BŁĄD rodzaju definicji";
					kluczDef = "BŁĄD rodzaju definicji";
					break;
			}
			defRow.CustRodzDefOpis = rodzajDef;
			defRow.CustKluczOpis = kluczDef;
		}

		/// <summary>
		/// Builds an in-memory selection list owned by the current login, using a random numeric
		/// symbol from 0 to 9999998. Each given definition is copied into a new row under that
		/// symbol, in array order. Nothing is saved here; both objects reach the caller only
		/// through the out parameters.
		/// </summary>
		private void TworzTymczasowaDefinicjeWyborKont(int okresO, FKWyborKontDef[] definicje, out FKWyborKontWyk wykaz, out FKWyborKontDef[] def) {
			Random rnd = new Random();
			int symbDef = rnd.Next(9999999);
			string symDef = symbDef.ToString();
			wykaz = new FKWyborKontWyk(okresO, upr.Login, symDef, "tymczasowa definicja", "tymczasowa definicja", 0, false, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);
			def = new FKWyborKontDef[definicje.Length];
			for (int i = 0; i < definicje.Length; i++) {
				FKWyborKontDef d = definicje[i];
				// Item numbers start at 1, so definicje[0] becomes item 1 and definicje[n-1]
				// becomes item n.
				def[i] = new FKWyborKontDef(okresO, upr.Login, symDef, i + 1, d.wyborKontRodzDef, d.wyborKontDzialanie, d.wyborKontKluczMaska, d.wyborKontPrzedzOd, d.wyborKontPrzedzDo, d.wyborKontKontoZTPK, this.upr.Login, DateTime.Now, this.upr.Login, DateTime.Now);
			}
		}

		/// <summary>
		/// Shows a modal picker centred on oknoRodzica and returns the chosen template. It returns
		/// null when the dialog closes with any result other than OK. With uwzlednicWzorceOperatora
		/// the operator form is used; otherwise the general form opens with management of templates
		/// allowed.
		/// </summary>
		public FKObrotySaldaWzorce WyszukajWzorzecWydrukow(FKObrotySaldaWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, RaportDlaEnum raportDla, IWin32Window oknoRodzica) {
			FKObrotySaldaWzorce wzorzec = null;
			FrmWzorceWydrukow frm;
			if (uwzlednicWzorceOperatora) {
				FrmWzorceWydrukowOper frmOper = new FrmWzorceWydrukowOper(this, upr, raportDla, okres);
				frmOper.WybranyWzorzec = wzorzecPoczatkowy;
				frmOper.PozwolNaWybor = true;
				frmOper.ShowInTaskbar = false;
				frmOper.StartPosition = FormStartPosition.CenterParent;
				if (frmOper.ShowDialog(oknoRodzica) == DialogResult.OK)
					wzorzec = frmOper.WybranyWzorzec;
			}
			else {
				frm = new FrmWzorceWydrukow(this, upr, false, raportDla, okres);
				frm.PozwolNaObsluge = true;
				frm.PozwolNaWybor = true;
				frm.ShowInTaskbar = false;
				frm.StartPosition = FormStartPosition.CenterParent;
				// In this branch the starting selection is applied in the Shown handler, once the
				// form is displayed, not before ShowDialog as in the operator branch.
				frm.Shown += (object sender, EventArgs args) => {
					frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
				};
				if (frm.ShowDialog(oknoRodzica) == DialogResult.OK)
					wzorzec = frm.WybranyWzorzecWydruku;
			}
			return wzorzec;
		}

		/// <summary>
		/// Pure delegation: fills dt with the functions offered for this report kind and period
		/// mode.
		/// </summary>
		public void DajObrotySaldaFunkcjeDoWyboru(RodzajRaportuEnum rodzajRaportu, OkresRaportuEnum okresRaportu, DSWzorceWydrukow.FKObrotySaldaFunkcjeWyborDataTable dt) {
			FKObrotySaldaFunkcje.DajFunkcjeDoWyboru(rodzajRaportu, okresRaportu, dt);
		}

		/// <summary>
		/// Checks whether the symbol exists in the current period, under the login when
		/// daneOperatora is true, otherwise under the empty operator.
		/// </summary>
		public bool CzyIstniejeSymbolWzorcaWydrukow(string symbol, bool daneOperatora) {
			string operatorZapisuParametrow;
			operatorZapisuParametrow = daneOperatora ? upr.Login : String.Empty;
			return FKObrotySaldaWzorce.CzyIstnieje(okres.okresO, operatorZapisuParametrow, symbol);
		}

		/// <summary>
		/// Uses the same key as CzyIstniejeSymbolWzorcaWydrukow. DajParametryRaportu checks this
		/// result for null before using it.
		/// </summary>
		public FKObrotySaldaWzorce DajWzorzecWydrukow(string symbol, bool daneOperatora) {
			string operatorZapisuParametrow = daneOperatora ? upr.Login : String.Empty;
			return FKObrotySaldaWzorce.DajObiekt(okres.okresO, operatorZapisuParametrow, symbol);
		}

		/// <summary>
		/// Inserts the template and then each function row in one transaction. ZatwierdzPrzyDispose
		/// is reached only after every Dopisz returns, so an exception in any insert skips the
		/// commit request.
		/// </summary>
		public void DopiszWzorzecWydrukow(FKObrotySaldaWzorce wzorzec, FKObrotySaldaWzorceSzablony[] funkcje) {
			using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
				wzorzec.Dopisz();
				foreach (FKObrotySaldaWzorceSzablony funkcja in funkcje)
					funkcja.Dopisz();
				transakcja.ZatwierdzPrzyDispose();
			}
		}

		/// <summary>
		/// Replaces a template's function rows wholesale. First it deletes all stored rows for the
		/// template's symbol and operator in the current period, then it updates the template and
		/// inserts funkcje. Any row left out of funkcje is therefore gone afterwards.
		/// </summary>
		public void ZmienWzorzecWydrukow(FKObrotySaldaWzorce wzorzec, FKObrotySaldaWzorceSzablony[] funkcje) {
			int okresO = okres.okresO;
			using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
				FKObrotySaldaWzorceSzablony.UsunSzablonyDlaWzorca(okresO, wzorzec.wzrObrSaldaSymb, wzorzec.operator_);
				wzorzec.Modyfikuj();
				foreach (FKObrotySaldaWzorceSzablony funkcja in funkcje)
					funkcja.Dopisz();
				transakcja.ZatwierdzPrzyDispose();
			}
		}

		public void UsunWzorzecWydrukow(FKObrotySaldaWzorce wzorzec) {
			wzorzec.Usun();
		}

		/// <summary>
		/// The new template is inserted before its rows are copied from the source key (period,
		/// symbol, operator) to the new key, in one transaction. okresO.Value throws
		/// InvalidOperationException if either template has no period set.
		/// </summary>
		public void KopiujWzorzecWydrukow(FKObrotySaldaWzorce zrodloKopii, FKObrotySaldaWzorce nowyWzorzec) {
			using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
				nowyWzorzec.Dopisz();
				FKObrotySaldaWzorceSzablony.KopiujSzablony(zrodloKopii.okresO.Value, zrodloKopii.wzrObrSaldaSymb, zrodloKopii.operator_, nowyWzorzec.okresO.Value, nowyWzorzec.wzrObrSaldaSymb, nowyWzorzec.operator_);
				transakcja.ZatwierdzPrzyDispose();
			}
		}

		/// <summary>
		/// Converts the stored report-kind value of the template to text and parses it into
		/// RodzajRaportuEnum.
		/// </summary>
		public RodzajRaportuEnum DajRodzajWzorcaPrezentacji(string wzorzecPrezentacji, bool daneOperatora) {
			string operatorZapisuParametrow;
			operatorZapisuParametrow = daneOperatora ? upr.Login : String.Empty;
			return RodzajRaportuEnumParser.Parse(FKObrotySaldaWzorce.DajObiekt(okres.okresO, operatorZapisuParametrow, wzorzecPrezentacji).wzrObrSaldaRodzRap.Value.ToString());
		}

		/// <summary>
		/// Fills ds with the function rows of one template for the current period and operator.
		/// </summary>
		public void DajDefinicjeWzorcaWydrukow(string symbol, bool daneOperatora, DSWzorceWydrukow ds) {
			string operatorP;
			operatorP = daneOperatora ? upr.Login : String.Empty;
			FKObrotySaldaWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, operatorP, ds);
		}

		/// <summary>
		/// Reloads templates and their function rows, filtered by period, operator and report
		/// target. It then writes Polish labels into display columns from the one-letter codes;
		/// unknown codes get an error label rather than an exception.
		/// </summary>
		internal void DajWzorceWydrukow(DSWzorceWydrukow ds, bool daneOperatora, RaportDlaEnum raportDla) {
			string operatorP;
			operatorP = daneOperatora ? upr.Login : String.Empty;
			ds.FKObrotySaldaWzorceSzablony.Clear();
			ds.FKObrotySaldaWzorce.Clear();
			int okresO = this.okres.okresO;
			FKObrotySaldaWzorce.DajWszystkoOkresO(okresO, operatorP, raportDla, ds);
			FKObrotySaldaWzorceSzablony.DajWszystkoOkresOMod(okresO, operatorP, raportDla, ds);
			foreach (DSWzorceWydrukow.FKObrotySaldaWzorceRow wzorzecRow in ds.FKObrotySaldaWzorce) {
				switch (wzorzecRow.WzrObrSaldaRodzRap) {
					case "K": wzorzecRow.CustRodzajRaportu = "Wartości w kolumnach"; break;
					case "W": wzorzecRow.CustRodzajRaportu = "Wartości w wierszach"; break;
					default: wzorzecRow.CustRodzajRaportu = "Błąd rodzaju raportu"; break;
				}
				switch (wzorzecRow.WzrObrSaldaJakOkres) {
					case "R": wzorzecRow.CustOkres = "Okres definiowany dla raportu"; break;
					case "K": wzorzecRow.CustOkres = "Okres definiowany dla każdej funkcji"; break;
					default: wzorzecRow.CustOkres = "Błąd definicji okresu"; break;
				}
			}
		}

		/// <summary>
		/// Only four combinations of target and report kind have a prefix. Any other combination
		/// returns null, not a default value.
		/// </summary>
		internal string DajPrefixSymboluWzorcaWydrukow(RodzajRaportuEnum rodzajRaportu, RaportDlaEnum raportDla) {
			string prefixSymboluWzorca = null;
			switch (raportDla) {
				case RaportDlaEnum.Konta:
					switch (rodzajRaportu) {
						case RodzajRaportuEnum.Kolumny: prefixSymboluWzorca = "FK-ObrotyKolumny"; break;
						case RodzajRaportuEnum.Wiersze: prefixSymboluWzorca = "FK-ObrotyWiersze"; break;
					}
					break;
				case RaportDlaEnum.Obiekty:
					switch (rodzajRaportu) {
						case RodzajRaportuEnum.Kolumny: prefixSymboluWzorca = "FK-ObiektyKolumny"; break;
						case RodzajRaportuEnum.Wiersze: prefixSymboluWzorca = "FK-ObiektyWiersze"; break;
					}
					break;
			}
			return prefixSymboluWzorca;
		}

		/// <summary>
		/// Loads the operator-query defaults of one function for the current period into a new
		/// dataset and converts each row, keeping row order. An empty result gives an empty array,
		/// not null.
		/// </summary>
		public FKWartDomyslnePar[] DajWartosciDomyslneOper(string funkcja) {
			DSWartosciDomyslne ds = new DSWartosciDomyslne();
			FKWartDomyslnePar.DajWszystkoOkresOFunkcjaOper(this.okres.okresO, funkcja, ds);
			FKWartDomyslnePar[] rezultat = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
			for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
				rezultat[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
			return rezultat;
		}

		/// <summary>
		/// Same as DajWartosciDomyslneOper except that the rows come from the Global query.
		/// </summary>
		public FKWartDomyslnePar[] DajWartosciDomyslneGlobal(string funkcja) {
			DSWartosciDomyslne ds = new DSWartosciDomyslne();
			FKWartDomyslnePar.DajWszystkoOkresOFunkcjaGlobal(this.okres.okresO, funkcja, ds);
			FKWartDomyslnePar[] rezultat = new FKWartDomyslnePar[ds.FKWartDomyslnePar.Count];
			for (int i = 0; i < ds.FKWartDomyslnePar.Count; i++)
				rezultat[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(ds.FKWartDomyslnePar[i]);
			return rezultat;
		}

		/// <summary>
		/// Folds stored parameter rows into one ParametryRaportu. Each row is dispatched on its
		/// parameter symbol, and most values are pipe-separated fields; rows with an unlisted
		/// symbol are ignored. Rows are read in array order, so a later row with the same symbol
		/// overwrites an earlier one. After the loop, the report period mode comes from the named
		/// presentation template and the selection template is applied.
		/// </summary>
		public ParametryRaportu DajParametryRaportu(FKWartDomyslnePar[] parametryZBazy) {
			ParametryRaportu parametry = new ParametryRaportu();
			for (int i = 0; i < parametryZBazy.Length; i++) {
				FKWartDomyslnePar parametr = parametryZBazy[i];
				// Takes the function symbol from the first row that supplies a non-empty one,
				// since the check repeats until FunkcjaSymbol is set.
				if (String.IsNullOrEmpty(parametry.FunkcjaSymbol))
					parametry.FunkcjaSymbol = parametr.wDomSymbFun;
				char[] delimiter = new char[] { '|' };
				string[] wartosci;
				switch (parametr.wDomSymbPar) {
					// "P|ABC" sets the private flag and the symbol ABC. "X|ABC" sets ABC and
					// leaves the flag as it was. "ABC", or a value with three or more fields,
					// takes field 0 as the symbol.
					case "10EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						if (wartosci.Length == 2) {
							if (wartosci[0] == "P")
								parametry.WzorzecPrezentacjiPrywatny = true;
							parametry.WzorzecPrezentacji = wartosci[1];
						}
						else {
							parametry.WzorzecPrezentacji = wartosci[0];
						}
						break;
					case "15EwObr01":
						parametry.SySlowObiektow = parametr.wDomWartPar;
						break;
					case "16EwObr01":
						int nrZnacznika;
						// Only whole numbers 1 to 3 are accepted; any other text leaves
						// NrZnacznikaCIT unchanged.
						if (int.TryParse(parametr.wDomWartPar, out nrZnacznika) && nrZnacznika >= 1 && nrZnacznika <= 3)
							parametry.NrZnacznikaCIT = nrZnacznika;
						break;
					// Field 0 is the period kind. For Miesiac, field 1 holds "month/year" split on
					// '/', and the month comes first even though RokMiesiac takes the year first.
					// For Dzien, field 1 is a date. Non-numeric text is dropped by the
					// FormatException catches, leaving the period fields unset.
					case "20EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						OkresRodzajEnum okresRodzaj = OkresRodzajEnumParser.Parse(wartosci[0]);
						parametry.OkresRodzaj = okresRodzaj;
						switch (okresRodzaj) {
							case OkresRodzajEnum.Miesiac:
								if (wartosci.Length > 1) {
									if (!String.IsNullOrEmpty(wartosci[1])) {
										string[] mcRok = wartosci[1].Split('/');
										try {
											int mc = int.Parse(mcRok[0]);
											int rok = int.Parse(mcRok[1]);
											parametry.OkresMc = new RokMiesiac(rok, mc);
										}
										catch (FormatException) { }
									}
								}
								break;
							case OkresRodzajEnum.Dzien:
								if (wartosci.Length > 1) {
									if (!String.IsNullOrEmpty(wartosci[1])) {
										try {
											// Invariant culture makes the stored text parse the
											// same way whatever the machine's regional settings.
											DateTime data = DateTime.Parse(wartosci[1], System.Globalization.DateTimeFormatInfo.InvariantInfo);
											parametry.OkresDzien = data;
										}
										catch (FormatException) { }
									}
								}
								break;
						}
						break;
					// Same "P|symbol" layout as the presentation template, but here the flag is
					// set to false for any other first field. An empty value splits into one empty
					// field, so the symbol becomes "" and the IsNullOrEmpty check after the loop
					// skips the selection template.
					case "23EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						if (wartosci.Length == 2) {
							parametry.WzorzecSeleckjiSymbolPrywatny = wartosci[0] == "P";
							parametry.WzorzecSelekcjiSymbol = wartosci[1];
						}
						else if (wartosci.Length == 1) {
							parametry.WzorzecSelekcjiSymbol = wartosci[0];
						}
						break;
					case "26EwObr01":
						// A blank value falls back to the code of Wprowadzany, and a parse failure
						// also leaves Wprowadzany through the empty catch. Only WgDefinicji reads
						// fields 1 and 2, as "method|P|symbol".
						String metodaWyboruSkompresowany = String.IsNullOrEmpty(parametr.wDomWartPar) ? WyborKontMetodaEnum.Wprowadzany.DajKod() : parametr.wDomWartPar;
						wartosci = metodaWyboruSkompresowany.Split(delimiter);
						WyborKontMetodaEnum metodaWyboru = WyborKontMetodaEnum.Wprowadzany;
						try {
							metodaWyboru = WyborKontMetodaEnumParser.Parse(wartosci[0]);
						}
						catch { }
						parametry.WyborKontMetoda = metodaWyboru;
						if (metodaWyboru == WyborKontMetodaEnum.WgDefinicji) {
							parametry.WyborKontSymbolPrywatny = wartosci[1] == "P";
							parametry.WyborKontSymbol = wartosci[2];
						}
						break;
					case "30EwObr01":
						// RemoveEmptyEntries makes "A||B" give two statuses and an empty value
						// give an empty array.
						wartosci = parametr.wDomWartPar.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
						parametry.StatusDokumentow = wartosci.Select(wartosc => StatusDokumentowEnumParser.Parse(wartosc)).ToArray();
						break;
					// Expects "kind|level", and the level is read with int.Parse.
					case "40EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						parametry.PoziomKontRodzaj = PoziomKontEnumParser.Parse(wartosci[0]);
						parametry.PoziomKontPoziom = int.Parse(wartosci[1]);
						break;
					// Both fields are optional. An empty first field leaves the kind unchanged.
					// The level is kept only for integers 1 to 8 or 99, the value
					// DajOpisPoziomKont labels separately. For example, "|5" sets level 5 only,
					// while "|9" changes nothing.
					case "45EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						if (wartosci.Length > 0) {
							if (!String.IsNullOrEmpty(wartosci[0])) {
								parametry.PoziomZnacznikaRodzaj = PoziomZnacznikaEnumParser.Parse(wartosci[0]);
							}
						}
						int poziom;
						if (wartosci.Length > 1 && int.TryParse(wartosci[1], out poziom) &&
							((poziom >= 1 && poziom <= 8) || poziom == 99)) {
							parametry.PoziomZnacznikaPoziom = poziom;
						}
						break;
					case "33EwObr01":
						// Same layout as the account-selection method, but the parse here has no
						// catch around it.
						String metodaWyboruDokSkompresowany = String.IsNullOrEmpty(parametr.wDomWartPar) ? WyborDokumentowMetodaEnum.Wprowadzany.DajKod() : parametr.wDomWartPar;
						wartosci = metodaWyboruDokSkompresowany.Split(delimiter);
						WyborDokumentowMetodaEnum metodaWyboruDok = WyborDokumentowMetodaEnumParser.Parse(wartosci[0]);
						parametry.WyborDokMetoda = metodaWyboruDok;
						if (metodaWyboruDok == WyborDokumentowMetodaEnum.WgDefinicji) {
							parametry.WyborDokSymbolPrywatny = wartosci[1] == "P";
							parametry.WyborDokSymbol = wartosci[2];
						}
						break;
					case "50EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						// Unlike the status list, empty fields are not removed, so every field,
						// including an empty one, goes to the parser.
						parametry.RodzajKont = wartosci.Select(wartosc => RodzajKontEnumParser.Parse(wartosc)).ToArray();
						break;
					case "60EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						// Field 0 is the currency mode. With two or three fields, a non-empty
						// field 1 is the currency symbol and a non-empty field 2 is the
						// presentation level. Fields beyond the third are ignored, and with four
						// or more neither optional field is read.
						parametry.Waluta = WalutaEnumParser.Parse(wartosci[0]);
						if (wartosci.Length == 2 || wartosci.Length == 3) {
							if (!String.IsNullOrEmpty(wartosci[1]))
								parametry.WalutaSymbol = wartosci[1];
							if (wartosci.Length == 3 && !String.IsNullOrEmpty(wartosci[2]))
								parametry.WalutaPoziomPrezentacji = WalutaPozionPrezentacjiEnumParser.Parse(wartosci[2]);
						}
						break;
					case "70EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						// The object is set only when there are exactly two fields and the second
						// is non-empty.
						parametry.Rozrachunkowe = RozrachunkoweEnumParser.Parse(wartosci[0]);
						if (wartosci.Length != 2 || String.IsNullOrEmpty(wartosci[1]))
							break;
						parametry.RozrachunkoweObiekt = wartosci[1];
						break;
					case "80EwObr01":
						wartosci = parametr.wDomWartPar.Split(delimiter);
						// Field 0 is the kind and the remaining fields are kept as symbols:
						// "K|A|B" yields A and B, and a single field yields an empty array.
						parametry.ObiektyEwidencyjne = ObiektyEwidencyjneEnumParser.Parse(wartosci[0]);
						parametry.ObiektyEwidencyjneSymbole = wartosci.Skip(1).ToArray();
						break;
					case "90EwObr01":
						parametry.Salda = SaldaEnumParser.Parse(parametr.wDomWartPar);
						break;
					case "100EwObr01":
						parametry.BezZerowychKont = BezZerowychKontEnumParser.Parse(parametr.wDomWartPar);
						break;
					// An empty value maps straight to NiezdefiniowanyWybor instead of going to the
					// parser.
					case "110EwObr01":
						if (String.IsNullOrEmpty(parametr.wDomWartPar))
							parametry.BezZerowychOkresow = BezZerowychOkresowEnum.NiezdefiniowanyWybor;
						else
							parametry.BezZerowychOkresow = BezZerowychOkresowEnumParser.Parse(parametr.wDomWartPar);
						break;
				}
			}
			// DlaRaportu stays only when no presentation template is named or found. If the
			// template says DlaKolumnyWiersza, its stored per-column periods, for the same privacy
			// flag, are loaded into OkresyKolumny in dataset row order.
			parametry.OkresRaportu = OkresRaportuEnum.DlaRaportu;
			if (parametry.WzorzecPrezentacji != null) {
				FKObrotySaldaWzorce wzorzecPrezentacji = DajWzorzecWydrukow(parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny);
				if (wzorzecPrezentacji != null) {
					parametry.OkresRaportu = OkresRaportuEnumParser.Parse(wzorzecPrezentacji.wzrObrSaldaJakOkres.Value.ToString());
					if (parametry.OkresRaportu == OkresRaportuEnum.DlaKolumnyWiersza) {
						DSWartosciDomyslne ds = new DSWartosciDomyslne();
						this.DajWartosciDomyslneObrotyOkresy(parametry.WzorzecPrezentacji, parametry.WzorzecPrezentacjiPrywatny, ds);
						FKWartDomObrotyOkresy[] parTab = new FKWartDomObrotyOkresy[ds.FKWartDomObrotyOkresy.Count];
						for (int iRow = 0; iRow < parTab.Length; iRow++)
							parTab[iRow] = FKWartDomObrotyOkresy.DataRow2FKWartDomObrotyOkresy(ds.FKWartDomObrotyOkresy[iRow]);
						parametry.OkresyKolumny = parTab;
					}
				}
			}
			// Runs after every row is parsed and the period mode is set, so the selection template
			// is applied to the fully parsed object.
			if (!String.IsNullOrEmpty(parametry.WzorzecSelekcjiSymbol)) {
				WzorzecSelekcjiRaportu wzorzecSelekcji = DajWzorzecSelekcjiRaportu(parametry.FunkcjaSymbol, parametry.WzorzecSelekcjiSymbol, parametry.WzorzecSeleckjiSymbolPrywatny);
				parametry.AktualizujWgWzorcaSelekcji(wzorzecSelekcji);
			}
			return parametry;
		}

		public KodOpis[] DajObiektyEwidencyjneSkrot() {
			return DajObiektyEwidencyjneSkrot(okres.okresO);
		}

		public KodOpis[] DajObiektyEwidencyjneSkrot(int okresO) {
			return FKObEw.DajWszystkoSkrot(okresO);
		}

		/// <summary>
		/// Builds an unsaved row for one parameter with an empty value. Name and description come
		/// from the first entry in daneZrodlowe with the same symbol, otherwise from the stored
		/// default with the empty operator. If neither exists, both are empty. The owner is the
		/// login when parametryOperatora is true.
		/// </summary>
		public FKWartDomyslnePar DajSzablonParametruDoZapisu(string parametr, string funkcja, bool parametryOperatora, FKWartDomyslnePar[] daneZrodlowe) {
			FKWartDomyslnePar parametrDaneZrodlowe = null;
			if (daneZrodlowe != null)
				parametrDaneZrodlowe = daneZrodlowe.FirstOrDefault(par => par.wDomSymbPar == parametr);
			if (parametrDaneZrodlowe == null)
				parametrDaneZrodlowe = DajWartoscDomyslnaParametru(funkcja, parametr, true);
			return new FKWartDomyslnePar(okres.okresO, funkcja, parametryOperatora ? upr.Login : String.Empty, parametr, string.Empty, parametrDaneZrodlowe != null ? parametrDaneZrodlowe.wDomNzPar : string.Empty, parametrDaneZrodlowe != null ? parametrDaneZrodlowe.wDomOpisPar : string.Empty, this.upr.Login, DateTime.Now);
		}

		/// <summary>
		/// The flag is inverted relative to the other methods: czyGlobalne true selects the empty
		/// operator, false selects the login.
		/// </summary>
		public FKWartDomyslnePar DajWartoscDomyslnaParametru(string funkcja, string parametr, bool czyGlobalne) {
			string operatorP;
			operatorP = czyGlobalne ? String.Empty : upr.Login;
			return FKWartDomyslnePar.DajObiekt(okres.okresO, funkcja, operatorP, parametr);
		}

		/// <summary>
		/// Parses the parameters first to learn the presentation template, then deletes that
		/// template's stored column periods for the matching operator. It updates or inserts each
		/// parameter depending on whether its key exists and inserts okresy when given, committing
		/// once. Passing null okresy leaves the template with no stored periods.
		/// </summary>
		public void AktualizujWartosciDomyslneFunkcji(FKWartDomyslnePar[] parametry, FKWartDomObrotyOkresy[] okresy) {
			ParametryRaportu parametryRaportu = DajParametryRaportu(parametry);
			using (var transakcja = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>()) {
				if (parametryRaportu.WzorzecPrezentacji != null) {
					string operatorP = parametryRaportu.WzorzecPrezentacjiPrywatny ? upr.Login : String.Empty;
					FKWartDomObrotyOkresy.UsunWszystkoWzorzecOper(okres.okresO, operatorP, parametryRaportu.WzorzecPrezentacji);
				}
				foreach (FKWartDomyslnePar parametr in parametry) {
					if (FKWartDomyslnePar.CzyIstnieje(parametr.okresO, parametr.wDomSymbFun, parametr.wDomOperator, parametr.wDomSymbPar))
						parametr.Modyfikuj();
					else
						parametr.Dopisz();
				}
				if (okresy != null) {
					// Inside this loop okres is the loop variable, not the class's period field.
					foreach (FKWartDomObrotyOkresy okres in okresy)
						okres.Dopisz();
				}
				transakcja.ZatwierdzPrzyDispose();
			}
		}

		public KodOpis[] DajSlownikiObiektowObrSalda() {
			return FKObEw.DajWszystkoSkrot(okres.okresO);
		}

		/// <summary>
		/// 0 gives "Syntetyka", 99 gives "Ostatnia analityka", and any other n gives "n analityka",
		/// so 2 becomes "2 analityka".
		/// </summary>
		public string DajOpisPoziomKont(int poziom) {
			string rezultat;
			switch (poziom) {
				case 0:
					rezultat = "Syntetyka";
					break;
				case 99:
					rezultat = "Ostatnia analityka";
					break;
				default:
					rezultat = poziom + " analityka";
					break;
			}
			return rezultat;
		}

		/// <summary>
		/// Despite its name, prefixSymboluWzorca is the operator argument: the login or the empty
		/// string.
		/// </summary>
		public void DajWartosciDomyslneObrotyOkresy(string symbolWzorca, bool parametryOperatora, DSWartosciDomyslne ds) {
			string prefixSymboluWzorca;
			prefixSymboluWzorca = parametryOperatora ? upr.Login : String.Empty;
			FKWartDomObrotyOkresy.DajWszystkoWzorzecOper(okres.okresO, prefixSymboluWzorca, symbolWzorca, ds);
		}

		/// <summary>
		/// Compares two column-period sets regardless of their order. Null against non-null, or
		/// different lengths, give false, and two nulls give true. Sorted copies by column number
		/// leave the inputs untouched. The first pass compares keys and the second compares
		/// periods: month and year for Miesiac, dates for any other kind.
		/// </summary>
		public bool CzyOkresyKolumnTakieSame(OkresRodzajEnum rodzajOkresu, FKWartDomObrotyOkresy[] kolumny1, FKWartDomObrotyOkresy[] kolumny2) {
			if ((kolumny1 == null && kolumny2 != null) || (kolumny1 != null && kolumny2 == null) || (kolumny1 != null && kolumny2 != null && kolumny1.Length != kolumny2.Length))
				return false;
			if (kolumny1 == null)
				return true;
			// sortowanie kolekcji po numerach wierszy obrotów
			FKWartDomObrotyOkresy[] sortKol1 = new FKWartDomObrotyOkresy[kolumny1.Length];
			Array.Copy(kolumny1, sortKol1, sortKol1.Length);
			// Every element needs a column number, because .Value on a missing one throws.
			Array.Sort(sortKol1, (k1, k2) => k1.wzrObrSaldaNrKolWiersza.Value.CompareTo(k2.wzrObrSaldaNrKolWiersza.Value));

			FKWartDomObrotyOkresy[] sortKol2 = new FKWartDomObrotyOkresy[kolumny2.Length];
			Array.Copy(kolumny2, sortKol2, kolumny2.Length);
			Array.Sort(sortKol2, (k1, k2) => k1.wzrObrSaldaNrKolWiersza.Value.CompareTo(k2.wzrObrSaldaNrKolWiersza.Value));

			for (int i = 0; i < sortKol1.Length; i++) {
				FKWartDomObrotyOkresy elementKol1 = sortKol1[i];
				FKWartDomObrotyOkresy elementKol2 = sortKol2[i];
				if (
					elementKol1.wzrObrSaldaNrKolWiersza.Value != elementKol2.wzrObrSaldaNrKolWiersza.Value ||
					elementKol1.wzrObrSaldaSymb != elementKol2.wzrObrSaldaSymb ||
					elementKol1.operator_ != elementKol2.operator_ ||
					elementKol1.funObrSaldaSymb != elementKol2.funObrSaldaSymb)
					return false;
			}

			for (int i = 0; i < sortKol1.Length; i++) {
				FKWartDomObrotyOkresy elementKol1 = sortKol1[i];
				FKWartDomObrotyOkresy elementKol2 = sortKol2[i];
				if (rodzajOkresu == OkresRodzajEnum.Miesiac) {
					// GetValueOrDefault maps a missing value to Int32.MinValue, so two missing
					// months compare equal while a missing month and a set month differ.
					int mc_kol1_od = elementKol1.wzrObrSaldaOkresDomMcOd.GetValueOrDefault(Int32.MinValue);
					int mc_kol2_od = elementKol2.wzrObrSaldaOkresDomMcOd.GetValueOrDefault(Int32.MinValue);
					int rok_kol1_od = elementKol1.wzrObrSaldaOkresDomRokOd.GetValueOrDefault(Int32.MinValue);
					int rok_kol2_od = elementKol2.wzrObrSaldaOkresDomRokOd.GetValueOrDefault(Int32.MinValue);

					int mc_kol1_do = elementKol1.wzrObrSaldaOkresDomMcDo.GetValueOrDefault(Int32.MinValue);
					int mc_kol2_do = elementKol2.wzrObrSaldaOkresDomMcDo.GetValueOrDefault(Int32.MinValue);
					int rok_kol1_do = elementKol1.wzrObrSaldaOkresDomRokDo.GetValueOrDefault(Int32.MinValue);
					int rok_kol2_do = elementKol2.wzrObrSaldaOkresDomRokDo.GetValueOrDefault(Int32.MinValue);
					if (
						mc_kol1_od != mc_kol2_od ||
						rok_kol1_od != rok_kol2_od ||
						mc_kol1_do != mc_kol2_do ||
						rok_kol1_do != rok_kol2_do)
						return false;
				}
				else { // Okres.Dzien
					// Any kind other than Miesiac compares the from and to dates, with a missing
					// date mapped to DateTime.MinValue.
					DateTime kol1_data_od = elementKol1.wzrObrSaldaDomDataOd.GetValueOrDefault(DateTime.MinValue);
					DateTime kol2_data_od = elementKol2.wzrObrSaldaDomDataOd.GetValueOrDefault(DateTime.MinValue);

					DateTime kol1_data_do = elementKol1.wzrObrSaldaDomDataDo.GetValueOrDefault(DateTime.MinValue);
					DateTime kol2_data_do = elementKol2.wzrObrSaldaDomDataDo.GetValueOrDefault(DateTime.MinValue);
					if (
						kol1_data_od != kol2_data_od ||
						kol1_data_do != kol2_data_do)
						return false;
				}
			}
			return true;
		}
	}
}
