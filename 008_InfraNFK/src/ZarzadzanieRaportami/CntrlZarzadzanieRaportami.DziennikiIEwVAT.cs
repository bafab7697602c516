/*
 * Loads, decodes and describes stored default parameters for journal reports, and manages VAT
 * register print templates for the report-management control. Default parameter rows are read for
 * the current period (okres.okresO), either for the operator or globally. DajParametryDziennikow
 * decodes each '|'-separated value by its parameter symbol into a ParametryDziennikow object,
 * while DajOpisWartosciDomyslnejDziennikaGrid turns the same encoded values into readable text for
 * the grid. Both decoders share the symbol codes that the two mapping methods return for a journal
 * kind. The template methods open selection dialogs and write a template with its per-function
 * entries inside one database transaction, using an empty operator for global data and the login
 * for operator-owned data.
 */
using C1.Win.C1FlexGrid;
using C1.Win.C1FlexGrid.Util;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Windows.Forms;

namespace Infra.NFK.ZarzadzanieRaportami
{
	public partial class CntrlZarzadzanieRaportami
	{
		/// <summary>
		/// Fills the data set through the two-argument overload. When a function symbol is given,
		/// it then removes every sort row and pattern-kind row that belongs to a different
		/// function. A null or empty symbol keeps all rows.
		/// </summary>
		internal void DajUporzadkowanieDziennikowGrid(DSUporzadkowanieDziennikow ds, Boolean parametryOperatora, string funkcja)
		{
			DajUporzadkowanieDziennikowGrid(ds, parametryOperatora);
			if (!String.IsNullOrEmpty(funkcja))
			{
				// Rows are copied into arrays first, because removing rows while enumerating the
				// table itself would break the enumeration.
				DSUporzadkowanieDziennikow.XRaportySortRow[] xRaportySortRow;
				xRaportySortRow = ds.XRaportySort.Cast<DSUporzadkowanieDziennikow.XRaportySortRow>().ToArray();

				DSUporzadkowanieDziennikow.FKDziennikiWzorceRodzajeRow[] fKDziennikiWzorceRodzajeRow;
				fKDziennikiWzorceRodzajeRow = ds.FKDziennikiWzorceRodzaje.Cast<DSUporzadkowanieDziennikow.FKDziennikiWzorceRodzajeRow>().ToArray();

				foreach (DSUporzadkowanieDziennikow.XRaportySortRow row in xRaportySortRow)
				{
					if (row.WDomSymbFun != funkcja)
					{
						ds.XRaportySort.RemoveXRaportySortRow(row);
					}
				}
				foreach (DSUporzadkowanieDziennikow.FKDziennikiWzorceRodzajeRow row in fKDziennikiWzorceRodzajeRow)
				{
					if (row.CustWDomSymbFunIWzr != funkcja)
					{
						ds.FKDziennikiWzorceRodzaje.RemoveFKDziennikiWzorceRodzajeRow(row);
					}
				}
			}
		}

		/// <summary>
		/// Loads the operator's own default parameters for the function in the current period and
		/// converts each DataRow into an FKWartDomyslnePar. If nothing is stored, the array is
		/// empty.
		/// </summary>
		public FKWartDomyslnePar[] DajWartosciDomyslneDziennikowOper(string funkcja)
		{
			var poz = new DSWartosciDomyslne();

			FKWartDomyslnePar.DajWszystkoOkresOFunkcjaOper(this.okres.okresO, funkcja, poz);
			FKWartDomyslnePar[] r = new FKWartDomyslnePar[poz.FKWartDomyslnePar.Count];
			for (int i = 0; i < poz.FKWartDomyslnePar.Count; i++)
			{
				r[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(poz.FKWartDomyslnePar[i]);
			}
			return r;
		}
		/// <summary>
		/// Same as the operator variant, but reads the global parameters through
		/// DajWszystkoOkresOFunkcjaGlobal.
		/// </summary>
		public FKWartDomyslnePar[] DajWartosciDomyslneDziennikowGlobal(string funkcja)
		{
			var poz = new DSWartosciDomyslne();

			FKWartDomyslnePar.DajWszystkoOkresOFunkcjaGlobal(this.okres.okresO, funkcja, poz);
			FKWartDomyslnePar[] r = new FKWartDomyslnePar[poz.FKWartDomyslnePar.Count];
			for (int i = 0; i < poz.FKWartDomyslnePar.Count; i++)
			{
				r[i] = FKWartDomyslnePar.DataRow2FKWartDomyslnePar(poz.FKWartDomyslnePar[i]);
			}
			return r;
		}

		/// <summary>
		/// Starts from a fresh ParametryDziennikow and overwrites its fields from each stored
		/// parameter, chosen by the parameter symbol. An empty array returns the object unchanged.
		/// Parameters with symbols not listed in the switch are skipped. When two rows share a
		/// symbol, the later one wins.
		/// </summary>
		public ParametryDziennikow DajParametryDziennikow(FKWartDomyslnePar[] parametryZBazy)
		{
			ParametryDziennikow r = new ParametryDziennikow();
			//	Ustawienie domysnych wartości
			if (parametryZBazy.Length > 0)
			{
				// Only the first parameter's function is checked. For "FK-EWDziennik-02" these
				// defaults are set before the loop, so later rows such as "300EwDz01" can still
				// replace them.
				if (parametryZBazy[0].wDomSymbFun == "FK-EWDziennik-02")
				{
					r.StatusDokumentow = new StatusDokumentowEnum[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety };
					r.UporzadkowanieDekretyMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
					r.UporzadkowanieDowodyMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
				}

				for (int i = 0; i < parametryZBazy.Length; i++)
				{
					FKWartDomyslnePar par = parametryZBazy[i];

					// The function symbol comes from the first parameter that has one, and is
					// never replaced afterwards.
					if (String.IsNullOrEmpty(r.FunkcjaSymbol)) { r.FunkcjaSymbol = par.wDomSymbFun; }
					string[] wart;
					const char separator = '|';
					Boolean czyPrywatny;
					string wydruk;
					WyborDokumentowMetodaEnum wyborMetoda;
					WyborKontMetodaEnum wyborKontMetoda;
					UporzadkowanieMetodaEnum uporzadkowanieMetoda;
					Boolean prywatnyUporzadkowanie;
					int numerUporzadkowanie;

					switch (par.wDomSymbPar)
					{
						case "100EwDz01":
						case "105EwDz01":
						case "110EwDz01":
						case "120EwDz01":
						case "100EwDz02":
						case "105EwDz02":
							// Value is either "flag|pattern" or just "pattern". "P|ABC" gives
							// pattern ABC marked private. "ABC" gives pattern ABC, not private.
							// With any part count other than two, the whole first part is taken as
							// the pattern.
							wart = par.wDomWartPar.Split(separator);
							czyPrywatny = false;
							if (wart.Length == 2)
							{
								// Oddzielenie flagi prywatności
								if (wart[0] == "P") { czyPrywatny = true; }
								wydruk = wart[1];
							}
							else
								{ wydruk = wart[0]; }

							// The "02" symbols fill the same properties as their "01"
							// counterparts.
							if (par.wDomSymbPar == "100EwDz01" || par.wDomSymbPar == "100EwDz02")
							{
								r.WzorzecPrezentacjiDekrety = wydruk;
								r.WzorzecPrezentacjiDekretyPrywatny = czyPrywatny;
							}
							else if (par.wDomSymbPar == "105EwDz01" || par.wDomSymbPar == "105EwDz02")
							{
								r.WzorzecPrezentacjiDowody = wydruk;
								r.WzorzecPrezentacjiDowodyPrywatny = czyPrywatny;
							}
							else if (par.wDomSymbPar == "110EwDz01")
							{
								r.WzorzecPrezentacjiRejestry = wydruk;
								r.WzorzecPrezentacjiRejestryPrywatny = czyPrywatny;
							}
							else if (par.wDomSymbPar == "120EwDz01")
							{
								r.WzorzecPrezentacjiRdRejestru = wydruk;
								r.WzorzecPrezentacjiRdRejestruPrywatny = czyPrywatny;
							}
							break;
						case "200EwDz01":
						case "200EwDz02":
							// Okres
							wart = par.wDomWartPar.Split(separator);
							int indeksOkresOd, indeksOkresDo;
							// The first part is passed as the constructor's second argument and
							// the second part as its first. The second part must lie in 1..9999.
							// For example "3|2024" yields new RokMiesiac(2024, 3). A value that
							// fails to parse leaves OkresOd unset.
							if (wart.Length >= 2 && int.TryParse(wart[0], out indeksOkresOd) && int.TryParse(wart[1], out indeksOkresDo))
							{
								if (indeksOkresDo >= 1 && indeksOkresDo <= 9999)
									r.OkresOd = new RokMiesiac(indeksOkresDo, indeksOkresOd);
							}

							// OkresDo is read only when the value has exactly four parts, using
							// the same field order and range as parts one and two.
							if (wart.Length == 4)
							{
								int indeksOkresOdWyswietlenia, indeksOkresDoWyswietlenia;
								if (
										int.TryParse(wart[2], out indeksOkresOdWyswietlenia)
											&& int.TryParse(wart[3], out indeksOkresDoWyswietlenia)
											&& indeksOkresDoWyswietlenia >= 1
											&& indeksOkresDoWyswietlenia <= 9999)
								{
									r.OkresDo = new RokMiesiac(indeksOkresDoWyswietlenia, indeksOkresOdWyswietlenia);
								}
							}
							break;
						case "300EwDz01":
							// Status dokumentów
							wart = par.wDomWartPar.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
							r.StatusDokumentow = wart.Select<string, StatusDokumentowEnum>((wartosc) => { return StatusDokumentowEnumParser.Parse(wartosc); }).ToArray();
							break;
						case "310EwDz01":
							// Wybór dokumentów
							wart = (string.IsNullOrEmpty(par.wDomWartPar) ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) : par.wDomWartPar).Split(separator);
							wyborMetoda = WyborDokumentowMetodaEnumParser.Parse(wart[0]);
							r.WyborDokMetoda = wyborMetoda;
							if (wyborMetoda == WyborDokumentowMetodaEnum.WgDefinicji)
							{
								r.WyborDokSymbolPrywatny = wart[1] == "P";
								r.WyborDokSymbol = wart[2];
							}
							break;
						case "320EwDz01":
							// Wybór kontrahentów
							wart = (string.IsNullOrEmpty(par.wDomWartPar) ? WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany) : par.wDomWartPar).Split(separator);
							wyborKontMetoda = WyborKontMetodaEnumParser.Parse(wart[0]);
							r.WyborKontMetoda = wyborKontMetoda;
							if (wyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
							{
								r.WyborKontSymbolPrywatny = wart[1] == "P";
								r.WyborKontSymbol = wart[2];
							}
							break;
						case "400EwDz01":
							// An empty value leaves both issue dates unset.
							if (string.IsNullOrEmpty(par.wDomWartPar))
								break;
							// Data dokumentu
							wart = par.wDomWartPar.Split(separator);
							if (wart[0] != string.Empty)
							{
								DateTime dt;
								if (DateTime.TryParse(wart[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									r.DataWystawieniaOd = dt;
								}
							}
							// The value must contain the separator, because the second part is
							// read directly.
							if (wart[1] != string.Empty)
							{
								DateTime dt;
								if (DateTime.TryParse(wart[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									r.DataWystawieniaDo = dt;
								}
							}
							break;
						case "410EwDz01":
							if (string.IsNullOrEmpty(par.wDomWartPar))
								break;
							// Data księgowania
							wart = par.wDomWartPar.Split(separator);
							if (wart[0] != string.Empty)
							{
								DateTime dt;
								if (DateTime.TryParse(wart[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									r.DataKsiegowaniaOd = dt;
								}
							}
							if (wart[1] != string.Empty)
							{
								DateTime dt;
								if (DateTime.TryParse(wart[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
								{
									r.DataKsiegowaniaDo = dt;
								}
							}
							break;
						case "420EwDz01":
							// Operatorzy
							wart = par.wDomWartPar.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
							if (wart.Length == 0)
								break;
							r.WybraniOperatorzySymbole = wart;
							break;
						case "425EwDz01":
							r.KontaPrzeciwstawneSymbol = par.wDomWartPar;
							break;
						case "600EwDz01":
							// A blank value means "up to level 0". Otherwise the value is
							// "kind|level". A level that is not a number makes Int32.Parse throw,
							// and this method does not catch it.
							if (!String.IsNullOrWhiteSpace(par.wDomWartPar))
							{
								wart = par.wDomWartPar.Split(separator);
								r.PoziomKontRodzaj = PoziomKontEnumParser.Parse(wart[0]);
								r.PoziomKontPoziom = Int32.Parse(wart[1]);
							}
							else
							{
								r.PoziomKontRodzaj = PoziomKontEnum.KontaDoPoziomu;
								r.PoziomKontPoziom = 0;
							}
							break;

						case "700EwDz01":
						case "705EwDz01":
						case "710EwDz01":
						case "720EwDz01":
							wart = par.wDomWartPar.Split(new Char[] { '|' });
							// Uporządkowanie dekretów
							uporzadkowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
							prywatnyUporzadkowanie = false;
							numerUporzadkowanie = 0;
							if (wart.Length == 1)
							{
								uporzadkowanieMetoda = UporzadkowanieMetodaEnum.Wprowadzany;
							}
							else if (wart.Length == 2)
							{
								uporzadkowanieMetoda = UporzadkowanieMetodaEnum.WgDefinicji;
								prywatnyUporzadkowanie = wart[0] == "P";
								int nr;
								if (int.TryParse(wart[1], out nr))
								{
									numerUporzadkowanie = nr;
								}
								else
									numerUporzadkowanie = -1;
							}

							// The inner switch sends the decoded ordering to the journal kind
							// encoded in the symbol: entries, documents, registers, or register
							// kinds.
							switch (par.wDomSymbPar)
							{
								case "700EwDz01":
									r.UporzadkowanieDekretyMetoda = uporzadkowanieMetoda;
									r.UporzadkowanieDekretySymbol = numerUporzadkowanie;
									r.UporzadkowanieDekretySymbolPrywatny = prywatnyUporzadkowanie;
									break;
								case "705EwDz01":
									r.UporzadkowanieDowodyMetoda = uporzadkowanieMetoda;
									r.UporzadkowanieDowodySymbol = numerUporzadkowanie;
									r.UporzadkowanieDowodySymbolPrywatny = prywatnyUporzadkowanie;
									break;
								case "710EwDz01":
									r.UporzadkowanieRejestryMetoda = uporzadkowanieMetoda;
									r.UporzadkowanieRejestrySymbol = numerUporzadkowanie;
									r.UporzadkowanieRejestrySymbolPrywatny = prywatnyUporzadkowanie;
									break;
								case "720EwDz01":
									r.UporzadkowanieRdRejestruMetoda = uporzadkowanieMetoda;
									r.UporzadkowanieRdRejestruSymbol = numerUporzadkowanie;
									r.UporzadkowanieRdRejestruSymbolPrywatny = prywatnyUporzadkowanie;
									break;
							}
							break;
					}
				}
			}
			return r;
		}

		/// <summary>
		/// Maps a journal kind to the presentation-pattern parameter symbol that
		/// DajParametryDziennikow reads. Any other kind throws ArgumentException.
		/// </summary>
		internal string DajSymbolParametruWzorzecPrezentacjiDziennikow(string rodzajDziennika)
		{
			switch (rodzajDziennika)
			{
				case "DEKRETY": return "100EwDz01";
				case "DOWODY": return "105EwDz01";
				case "REJESTRY": return "110EwDz01";
				case "RDREJESTRU": return "120EwDz01";
				default:
					throw new ArgumentException("rodzajDziennika");
			}
		}

		/// <summary>
		/// Maps a journal kind to its ordering parameter symbol, which is handled by the
		/// "700"–"720" cases. Any other kind throws ArgumentException.
		/// </summary>
		internal string DajSymbolParametruUporzadkowanieDziennikow(string rodzajDziennika)
		{
			switch (rodzajDziennika)
			{
				case "DEKRETY": return "700EwDz01";
				case "DOWODY": return "705EwDz01";
				case "REJESTRY": return "710EwDz01";
				case "RDREJESTRU": return "720EwDz01";
				default:
					throw new ArgumentException("rodzajDziennika");
			}
		}

		/// <summary>
		/// Rebuilds both tables for the "FK-EW-Dziennik" group in the current period. It loads
		/// functions first, then operator or global parameters, then fills each parameter row's
		/// readable description column.
		/// </summary>
		internal void DajWartosciDomyslneDziennikowGrid(DSWartosciDomyslneDziennikow ds, Boolean parametryOperatora)
		{
			ds.FKWartDomyslnePar.Clear();
			ds.FKWartDomyslneFun.Clear();

			Int32 okres = this.okres.okresO;

			FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okres, "FK-EW-Dziennik", ds);
			// In operator mode, functions without their own operator values get a note saying the
			// global parameters apply, before the operator parameters are loaded.
			if (parametryOperatora)
			{
				foreach (DSWartosciDomyslneDziennikow.FKWartDomyslneFunRow wierszFunkcji in ds.FKWartDomyslneFun)
				{
					if (!wierszFunkcji.SaParametryOper)
					{
						wierszFunkcji.CustSaParametryOperKomentarz = "Brak indywidualnych wartości domyślnych - wykonanie według parametrow globalnych";
					}
				}
				FKWartDomyslnePar.DajWszystkoOkresOGrupaOper(okres, "FK-EW-Dziennik", ds);
			}
			else
			{
				FKWartDomyslnePar.DajWszystkoOkresOGrupa(okres, "FK-EW-Dziennik", ds);
			}

			foreach (DSWartosciDomyslneDziennikow.FKWartDomyslneParRow wiersz in ds.FKWartDomyslnePar)
			{
				wiersz.CustWartoscDomyslna = DajOpisWartosciDomyslnejDziennikaGrid(wiersz.WDomSymbPar, wiersz.WDomWartPar, wiersz.WDomSymbFun);
			}
		}

		/// <summary>
		/// Reloads the reporting periods and fills the computed period and description columns for
		/// each row.
		/// </summary>
		internal void DajOkresySprawDlaWartosciDomyslnychDziennikow(DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeDataTable dt)
		{
			dt.Clear();
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(this.okres.okresO, dt);
			foreach (DSWartosciDomyslneDziennikow.FKOkresySprawozdawczeRow wiersz in dt)
			{
				wiersz.CustRokMies = ObsDokFunkcje.FUNOkresyOperatoraOkres(wiersz.Rok, wiersz.Mies);
				wiersz.CustOpis = ObsDokFunkcje.FUNOkresyOperatoraOpis(wiersz.Mies);
			}
			// AcceptChanges marks the computed columns as unchanged, so the table does not show
			// the rows as user edits.
			dt.AcceptChanges();
		}

		internal KodOpis[] DajOperatorowDoWyboruDlaDziennikow()
		{
			// Lista operatorów
			return FKDowNag.DajOperatorowRejestrujacych().Select(oper => new { oper = oper, opis = upr.DajOpisUzytkownika(oper) }).OrderBy(a => a.opis).Select(a => new KodOpis(a.oper, a.opis)).ToArray();
		}

		/// <summary>
		/// Produces the grid text for one stored parameter value. The decoding matches
		/// DajParametryDziennikow. An unknown symbol, or any exception during decoding, yields
		/// "BŁĄD".
		/// </summary>
		internal String DajOpisWartosciDomyslnejDziennikaGrid(string symbPar, string wartPar, string symbolFunkcji)
		{
			const char separator = '|';
			String[] wart = null;

			try
			{
				const String TEXT_BLAD = "BŁĄD";
				String r = string.Empty;

				switch (symbPar)
				{
					case "100EwDz01":
					case "105EwDz01":
					case "110EwDz01":
					case "120EwDz01":
					case "100EwDz02":
					case "105EwDz02":
						// Pattern values are shown as stored, including any "P|" prefix.
						r = wartPar;
						break;
					case "200EwDz01":
					case "200EwDz02":

						wart = wartPar.Split(separator);

						RokMiesiac? okresOd = null;
						RokMiesiac? okresDo = null;

						// Okres
						if (wart.Length >= 2)
						{
							int okresOdIndeks, okresOdRok;
							if (int.TryParse(wart[0], out okresOdRok) && int.TryParse(wart[1], out okresOdIndeks) && okresOdIndeks >= 1 && okresOdIndeks <= 9999)
							{
								okresOd = new RokMiesiac(okresOdIndeks, okresOdRok);
							}
						}

						if (wart.Length == 4)
						{
							int okresDoIndeks, okresDoRok;
							if (int.TryParse(wart[2], out okresDoRok) && int.TryParse(wart[3], out okresDoIndeks) && okresDoIndeks >= 1 && okresDoIndeks <= 9999)
							{
								okresDo = new RokMiesiac(okresDoIndeks, okresDoRok);
							}

						}
						// Builds "od X", "do Y" or "od X do Y", with the space added only when
						// both periods are present. If neither parses, the text stays empty.
						if (okresOd.HasValue || okresDo.HasValue)
						{
							if (okresOd.HasValue)
							{
								r = "od " + ObsDokFunkcje.FUNOkresyOperatoraOkres(okresOd.Value.Rok, okresOd.Value.Miesiac);
							}
							if (okresDo.HasValue)
							{
								if (okresOd.HasValue)
								{
									r += " ";
								}
								r += "do " + ObsDokFunkcje.FUNOkresyOperatoraOkres(okresDo.Value.Rok, okresDo.Value.Miesiac);
							}
						}
						break;
					case "300EwDz01":
						wart = wartPar.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);

						// Status dokumentów
						wart = wart.Select<string, string>((wartosc) => { return StatusDokumentowEnumRozszerzenia.DajOpis(StatusDokumentowEnumParser.Parse(wartosc)); }).ToArray();
						r = String.Join(Environment.NewLine, wart);
						break;
					case "310EwDz01":
						// Wybór dokumentów
						wart = (string.IsNullOrEmpty(wartPar) ? WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) : wartPar).Split(separator);
						WyborDokumentowMetodaEnum wyborMetoda = WyborDokumentowMetodaEnumParser.Parse(wart[0]);
						r = WyborDokumentowMetodaEnumRozszerzenia.DajOpis(wyborMetoda);
						if (wyborMetoda == WyborDokumentowMetodaEnum.WgDefinicji)
						{
							// For a definition-based selection, the raw flag and symbol are
							// appended after the method description, e.g. ": P|SYM".
							r += ": " + wart[1] + "|" + wart[2];
						}
						break;
					case "320EwDz01":
						// wybór kontrahentów
						wart = (string.IsNullOrEmpty(wartPar) ? WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany) : wartPar).Split(separator);
						WyborKontMetodaEnum wyborKontMetoda = WyborKontMetodaEnumParser.Parse(wart[0]);
						r = WyborKontMetodaEnumRozszerzenia.DajOpis(wyborKontMetoda);
						if (wyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
						{
							r += ": " + wart[1] + "|" + wart[2];
						}
						break;
					case "400EwDz01":
					case "410EwDz01":
						// Daty dokumentów
						if (string.IsNullOrEmpty(wartPar))
							break;
						wart = wartPar.Split(separator);

						if (wart[0] != string.Empty)
						{
							DateTime dt;
							if (DateTime.TryParse(wart[0], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
							{
								r = "od " + dt.ToShortDateString();
							}
						}
						if (wart[1] != string.Empty)
						{
							DateTime dt;
							if (DateTime.TryParse(wart[1], CultureInfo.InvariantCulture, DateTimeStyles.None, out dt))
							{
								// The space is added only when a "from" date was written, so a
								// value with only an end date reads "do …".
								if (!string.IsNullOrEmpty(r))
								{
									r += " ";
								}
								r += "do " + dt.ToShortDateString();
							}
						}
						break;
					case "420EwDz01":
						// Operatorzy
						wart = wartPar.Split(new char[] { separator }, StringSplitOptions.RemoveEmptyEntries);
						if (wart.Length == 0)
							break;
						// Each operator code is replaced by its user description, and the results
						// are joined with commas.
						r = string.Join(", ", wart.Select(s => upr.DajOpisUzytkownika(s)));
						break;
					case "425EwDz01":
						// Konta przeciwstawne
						try
						{
							r = FKParGlob.DajNazweParametru(this.okres.okresO, wartPar);
						}
						catch
						{
							r = wartPar;
						}
						break;
					case "600EwDz01":
						{
							// Unlike the decoder, there is no blank check here. An empty value has
							// no second part, and the outer catch turns it into "BŁĄD".
							wart = wartPar.Split(separator);
							PoziomKontEnum rodzaj = PoziomKontEnumParser.Parse(wart[0]);
							int poziom = Int32.Parse(wart[1]);

							switch (rodzaj)
							{
								case PoziomKontEnum.KontaDoPoziomu:
									r = "Do poziomu: " + DajOpisPoziomKont(poziom);
									break;
								case PoziomKontEnum.KontaTylkoZPoziomu:
									r = "Tylko z poziomu: " + DajOpisPoziomKont(poziom);
									break;
								default:
									r = TEXT_BLAD;
									break;
							}
						}
						break;
					case "700EwDz01":
					case "700EwDz02":
						// The key of the sort definition is the function symbol followed by the
						// journal kind, e.g. "FK-EW-Dziennik-01/DEKRETY" for an entries ordering.
						r = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/DEKRETY");
						break;
					case "705EwDz01":
					case "705EwDz02":
						r = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/DOWODY");
						break;
					case "710EwDz01":
						r = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/REJESTRY");
						break;
					case "720EwDz01":
						r = DajOpisWartosciDomyslnejUporzadkowania(wartPar, symbolFunkcji + "/RDREJESTRU");
						break;
					
					default:
						r = TEXT_BLAD;
						break;
				}
				return r;
			}
			catch
			{
				return "BŁĄD";
			}
		}

		/// <summary>
		/// Returns the stored value unchanged unless it is "flag|number" and a matching sort
		/// definition exists. A match returns the flag, the sort name, a line break and the key
		/// presentation. A private flag looks the definition up under the current login, otherwise
		/// under an empty operator.
		/// </summary>
		private String DajOpisWartosciDomyslnejUporzadkowania(string wartPar, string symbolFunkcjiUporzadkowanie)
		{
			String wynik = wartPar;
			if (!String.IsNullOrEmpty(wartPar) && !String.IsNullOrEmpty(symbolFunkcjiUporzadkowanie))
			{
				String[] wart = wynik.Split(new Char[] { '|' });
				if (wart.Length == 2)
				{
					bool czyPrywatny = wart[0] == "P";
					int nrStrony;
					if (int.TryParse(wart[1], out nrStrony))
					{
						string oper = czyPrywatny ? this.upr.Login : "";
						try
						{
							var uporzadkowanie = XInfra.XRaportySort.DajObiekt(this.okres.okresO, symbolFunkcjiUporzadkowanie, nrStrony, oper);
							if (uporzadkowanie != null)
							{
								wynik = wart[0] + "|" + uporzadkowanie.wNzSortu + Environment.NewLine + uporzadkowanie.keyPrezentacja;
							}
						}
						catch{} // W razie wyjątku w DajObiekt nie należy traktować tego jako błąd, zwracany opis jest wtedy w formacie symbol|numer, co wskazuje że jest to niepoprawne
					}
				}
			}
			return wynik;
		}

		#region Opcje na Zbiorczo + EwVAT
		/// <summary>
		/// Opens either the operator-template dialog or the general template dialog, filtered to
		/// the given VAT kind and allowing selection. Returns the chosen template on OK, or null
		/// when the dialog is closed otherwise.
		/// </summary>
		public FKVATWzorce WyszukajWzorzecWydrukowEwVAT(FKVATWzorce wzorzecPoczatkowy, bool uwzlednicWzorceOperatora, string wzrVatRodz, IWin32Window oknoRodzica)
		{
			FKVATWzorce r = null; 
			if (uwzlednicWzorceOperatora)
			{
				FrmWzorceWydrukowEwVATOper f = new FrmWzorceWydrukowEwVATOper(this, this.upr, okres);
				f.WybranyWzorzec = wzorzecPoczatkowy;
				f.FiltrRozdajEwVAT = wzrVatRodz;
				f.PozwolNaWybor = true;
				f.ShowInTaskbar = false;
				f.StartPosition = FormStartPosition.CenterParent;
				if (f.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
				{
					r = f.WybranyWzorzec;
				}
			}
			else
			{
				FrmWzorceWydrukowEwVAT frm = new FrmWzorceWydrukowEwVAT(this, this.upr, false, okres);
				frm.FiltrRozdajEwVAT = wzrVatRodz;
				frm.PozwolNaObsluge = true;
				frm.PozwolNaWybor = true;
				frm.ShowInTaskbar = false;
				frm.StartPosition = FormStartPosition.CenterParent; 
				// In the general dialog, the initial template is assigned in the Shown handler,
				// after the form has appeared, rather than before ShowDialog.
				frm.Shown += (sender, args) =>
					{
						// Inicjacja wybranego wzorca
						frm.WybranyWzorzecWydruku = wzorzecPoczatkowy;
					};
				if (frm.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
				{
					r = frm.WybranyWzorzecWydruku;
				}
			}
			return r;
		}
		public void DajEwVATFunkcjeDoWyboru(string wzrVatRodz, DSWzorceWydrukowEwVAT.FKVatFunkcjeWyborDataTable dt)
		{
			FKVatFunkcje.DajFunkcjeDoWyboru(wzrVatRodz, dt);
		}
		public bool CzyIstniejeSymbolWzorcaWydrukowEwVAT(string symbol, string rodzaj, bool daneOperatora)
		{
			// An empty operator addresses global templates, and the login addresses the current
			// operator's own templates.
			string oper = daneOperatora ? upr.Login : String.Empty;
			return FKVATWzorce.CzyIstnieje(okres.okresO, oper, symbol, rodzaj);
		}
		public FKVATWzorce DajWzorzecWydrukowEwVAT(string symbol, string rodzaj, bool daneOperatora)
		{
			string oper = daneOperatora ? upr.Login : String.Empty;
			return FKVATWzorce.DajObiekt(okres.okresO, oper, symbol, rodzaj);
		}
		public KodOpis[] DajRodzajeEwVAT()
		{
			// Uses the VAT register function as the default.
			return DajRodzajeEwVAT("FK-VATRejestry-01");
		}
		public KodOpis[] DajRodzajeEwVAT(string funkcja)
		{
			// Only "FK-VATRejestry-01" has report kinds, namely invoice list, register summary and
			// register kinds. Any other function gets an empty array.
			if (funkcja == "FK-VATRejestry-01")
				return new KodOpis[] { new KodOpis("VatFaktury", "Rejestry Vat - wykaz faktur"), new KodOpis("VatRej", "Rejestry Vat - zbiorówka"), new KodOpis("VatRdRej", "Rodzaje rejestrów - rodzaje rejestrów") };
			else
				return new KodOpis[] { };
		}
		public void DopiszWzorzecWydrukowEwVAT(FKVATWzorce wzorzec, FKVatWzorceSzablony[] funkcje)
		{
			// The template and all of its per-function entries are written in one transaction. An
			// exception in any write skips ZatwierdzPrzyDispose.
			using (Infra.XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				wzorzec.Dopisz();
				foreach (FKVatWzorceSzablony f in funkcje)
				{
					f.Dopisz();
				}
				t.ZatwierdzPrzyDispose();
			}
		}
		public void ZmienWzorzecWydrukowEwVAT(FKVATWzorce wzorzec, FKVatWzorceSzablony[] funkcje)
		{
			int okres = this.okres.okresO;
			using (Infra.XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				// Existing entries for the template's symbol, kind and operator in the current
				// period are deleted, and the passed set is inserted again. The call therefore
				// replaces the whole set instead of merging it.
				FKVatWzorceSzablony.UsunSzablonyDlaWzorca(okres, wzorzec.wzrVatSymb, wzorzec.wzrVatRodz, wzorzec.operat);
				wzorzec.Modyfikuj();
				foreach (FKVatWzorceSzablony f in funkcje)
				{
					f.Dopisz();
				}
				t.ZatwierdzPrzyDispose();
			}
		}
		public void UsunWzorzecWydrukowEwVAT(FKVATWzorce wzorzec)
		{ 
			// Deletes only the template row, outside any transaction opened here.
			wzorzec.Usun();
		}
		public void KopiujWzorzecWydrukowEwVat(FKVATWzorce zrodloKopii, FKVATWzorce nowyWzorzec)
		{
			using (Infra.XInfra.Wspolne.ITransakcjaBD t = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				// The new template is inserted first. Then the source's entries are copied from
				// the source key (period, symbol, kind, operator) to the new template's key, and
				// both steps are committed together.
				nowyWzorzec.Dopisz();
				FKVatWzorceSzablony.KopiujSzablony(zrodloKopii.okresO.Value, zrodloKopii.wzrVatSymb, zrodloKopii.wzrVatRodz, zrodloKopii.operat,
					nowyWzorzec.okresO.Value, nowyWzorzec.wzrVatSymb, nowyWzorzec.wzrVatRodz, nowyWzorzec.operat);
				t.ZatwierdzPrzyDispose();
			}
		}
		/// <summary>
		/// Loads the template's entries into the data set, from global data or from the operator's
		/// data depending on the flag.
		/// </summary>
		public void DajDefinicjeWzorcaWydrukowEwVAT(String symbol, Boolean daneOperatora, String rodzajEwVat, DSWzorceWydrukowEwVAT ds)
		{
			String oper = daneOperatora ? upr.Login : String.Empty;
			FKVatWzorceSzablony.DajWszystkoOkresOWzorzec(okres.okresO, symbol, oper, rodzajEwVat, ds);
		}
		#endregion

	}
}
