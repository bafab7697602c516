/*
 * Builds the default-value grid for the turnover reports, and manages document-selection lists
 * (FKWyborDokWyk headers with their FKWyborDokDef definitions) for the current period
 * okres.okresO. DajWartosciDomyslneGrid loads function and parameter rows and merges in parameters
 * taken from a selection definition. It then renders every raw pipe-separated value through
 * DajOpisWartosciDomysnejGrid and, for column/row period templates, through the
 * DajOpisWartDomOkresOd/Do helpers. Template and selection lists come back as KodOpis codes
 * prefixed "P|" for the operator's own entries and "G|" for global ones, the same prefix the
 * parsing code reads back. The operator key is upr.Login when operator data is wanted and an empty
 * string for global data, and the add, change, delete and copy methods write inside an
 * ITransakcjaBD confirmed by ZatwierdzPrzyDispose.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Infra.XInfra;

using System.Data;

namespace Infra.NFK.ZarzadzanieRaportami
{
	public partial class CntrlZarzadzanieRaportami
	{
		/// <summary>
		/// Fills ds for the grid. Both tables are emptied first, so a repeat call replaces rather
		/// than appends. Afterwards every parameter row carries CustWartoscDomyslna text, and the
		/// selection-definition merge runs before that text is built so that merged values are
		/// described too.
		/// </summary>
		internal void DajWartosciDomyslneGrid(
			DSWartosciDomyslne ds,
			bool parametryOperatora,
			RaportDlaEnum raportDla)
		{
			ds.FKWartDomyslnePar.Clear();
			ds.FKWartDomyslneFun.Clear();

			int okresO = okres.okresO;
			// Report target picks the group: Konta gives "EWObrotyK", Obiekty gives "EWObrotyO",
			// and any other value falls back to "EWObrotyK".
			string grupa =
				raportDla == RaportDlaEnum.Konta ? "EWObrotyK" :
				raportDla == RaportDlaEnum.Obiekty ? "EWObrotyO" :
				"EWObrotyK";

			FKWartDomyslneFun.DajWszystkoOkresOGrupaMod(okresO, grupa, ds);
			// With operator parameters, functions lacking any (SaParametryOper false) get a note
			// that global values apply, and the parameter rows are then read in the operator
			// variant.
			if (parametryOperatora)
			{
				foreach (DSWartosciDomyslne.FKWartDomyslneFunRow fknRow in ds.FKWartDomyslneFun)
				{
					if (!fknRow.SaParametryOper)
						fknRow.CustSaParametryOperKomentarz = "Brak indywidualnych wartości domyślnych - wykonanie według parametrow globalnych";
				}

				FKWartDomyslnePar.DajWszystkoOkresOGrupaOper(
					okresO, grupa,
					ds);
			}
			else
				FKWartDomyslnePar.DajWszystkoOkresOGrupa(
					okresO, grupa,
					ds);

			// For each distinct function, a "23EwObr01" value names a selection definition whose
			// parameter rows override or extend the loaded ones.
			foreach (string funkcja in
				(from par in ds.FKWartDomyslnePar.Cast<DSWartosciDomyslne.FKWartDomyslneParRow>()
				 select par.WDomSymbFun).Distinct())
			{
				var WyborKontBstSymbPar =
					(from par in ds.FKWartDomyslnePar.Cast<DSWartosciDomyslne.FKWartDomyslneParRow>()
					 where par.WDomSymbFun == funkcja && par.WDomSymbPar == "23EwObr01"
					 select par).FirstOrDefault();

				if (WyborKontBstSymbPar != null && !string.IsNullOrEmpty(WyborKontBstSymbPar.WDomWartPar))
				{
					bool czyParOper = false;
					string wyborKontSymb = null;

					// Value is either "symbol" or "P|symbol"/"G|symbol": "P|ABC" gives czyParOper
					// true and "ABC", and "ABC" alone gives false and "ABC". Three or more parts
					// leave wyborKontSymb null, and the function is skipped.
					string[] tab = WyborKontBstSymbPar.WDomWartPar.Split('|');
					if (tab.Length == 2)
					{
						czyParOper = tab[0] == "P";
						wyborKontSymb = tab[1];
					}
					else if (tab.Length == 1)
						wyborKontSymb = tab[0];

					if (wyborKontSymb != null)
					{
						var dsDef = new DSWzorceSelekcji();
						DajDefinicjeWzorcaSelekcji(funkcja, wyborKontSymb, czyParOper, dsDef);

						// Matching uses the definition's own function and parameter symbols, not
						// funkcja. An existing row only gets the new value; otherwise a row is
						// added with an empty ReadOnly and comment and no row error.
						foreach (var defRow in dsDef.FKObrotySaldaSelekcjaDef)
						{
							var parRow = (from p in ds.FKWartDomyslnePar.Cast<DSWartosciDomyslne.FKWartDomyslneParRow>()
										  where p.WDomSymbFun == defRow.SelekcjaSymbFun && p.WDomSymbPar == defRow.SelekcjaObrSymbPar
										  select p).FirstOrDefault();
							if (parRow != null)
								parRow.WDomWartPar = defRow.SelekcjaObrWartPar;
							else
							{
								ds.FKWartDomyslnePar.AddFKWartDomyslneParRow(
									defRow.OkresO,
									defRow.SelekcjaSymbFun,
									defRow.Operator,
									defRow.SelekcjaObrSymbPar,
									defRow.SelekcjaObrWartPar,
									string.Empty, // ReadOnly
									string.Empty, // komentarz
									defRow.Oper,
									defRow.DataCzas,
									null // rowError
									);
							}
						}
					}
				}
			}

			// Runs after the merge so that added and overwritten rows are described as well.
			foreach (var parRow in ds.FKWartDomyslnePar)
			{
				parRow.CustWartoscDomyslna = DajOpisWartosciDomysnejGrid(parRow.WDomSymbPar, parRow.WDomWartPar);
			}

			// For each function whose "10EwObr01" names a template, the "20EwObr01" row of the
			// same function gets extra lines describing the per-column periods. Functions without
			// a "20EwObr01" row are skipped.
			foreach (var wzorzecPar in ds.FKWartDomyslnePar.Cast<DSWartosciDomyslne.FKWartDomyslneParRow>().Where(p => p.WDomSymbPar == "10EwObr01" && !string.IsNullOrEmpty(p.WDomWartPar)))
			{
				var parPerOkresy = (from p in ds.FKWartDomyslnePar.Cast<DSWartosciDomyslne.FKWartDomyslneParRow>()
									where p.WDomSymbPar == "20EwObr01" && p.WDomSymbFun == wzorzecPar.WDomSymbFun
									select p).FirstOrDefault();

				if (parPerOkresy != null)
				{
					// Same prefix rule as above, but tab[0] is the default symbol: "G|X" gives X
					// with global data, "P|X" gives X with operator data, and "X" gives X with
					// global data.
					string[] tab = wzorzecPar.WDomWartPar.Split('|');
					string wzrObrSaldaSymb = tab[0];
					bool czyParametryOperatora = false;
					if (tab.Length == 2)
					{
						czyParametryOperatora = tab[0] == "P";
						wzrObrSaldaSymb = tab[1];
					}

					var wzorzecRow = DajWzorzecWydrukow(wzrObrSaldaSymb, czyParametryOperatora);
					if (wzorzecRow != null)
					{
						// Only templates whose period mode parses to DlaKolumnyWiersza get the
						// extra lines; wzrObrSaldaJakOkres must hold a value here.
						if (OkresRaportuEnumParser.Parse(wzorzecRow.wzrObrSaldaJakOkres.Value.ToString()) == OkresRaportuEnum.DlaKolumnyWiersza)
						{
							// wyciągnij coś w rodzaju definicji wzorca, tylko teraz dla 10EwObr01
							var dsOrigin = new DSWartosciDomyslne();
							DajWartosciDomyslneObrotyOkresy(wzrObrSaldaSymb, czyParametryOperatora, dsOrigin);

							tab = parPerOkresy.WDomWartPar.Split('|');
							if (tab.Length >= 0)
							{
								// The first part of the "20EwObr01" value decides whether the
								// bounds are described as months or as days.
								OkresRodzajEnum okresRodzaj = OkresRodzajEnumParser.Parse(tab[0]);
								List<string> customOpis = new List<string>();

								foreach (var wartoscRow in dsOrigin.FKWartDomObrotyOkresy)
								{
									// The label is FKObrotySaldaFunkcjeFunObrSaldaNz, or
									// FunObrSaldaSymb when that is null. For example, label F with
									// both bounds gives "F: a - b", with only one bound "F: a",
									// and with none just "F".
									string funkcjaSymbol = wartoscRow.IsFKObrotySaldaFunkcjeFunObrSaldaNzNull() ?
										wartoscRow.FunObrSaldaSymb : wartoscRow.FKObrotySaldaFunkcjeFunObrSaldaNz;
									string wartOd = DajOpisWartDomOkresOd(wartoscRow, okresRodzaj);
									string wartDo = DajOpisWartDomOkresDo(wartoscRow, okresRodzaj);

									string nOpis = funkcjaSymbol;
									if (!string.IsNullOrEmpty(wartOd) && !string.IsNullOrEmpty(wartDo))
										nOpis += ": " + wartOd + " - " + wartDo;
									else if (!string.IsNullOrEmpty(wartOd))
										nOpis += ": " + wartOd;
									else if (!string.IsNullOrEmpty(wartDo))
										nOpis += ": " + wartDo;

									customOpis.Add(nOpis);
								}

								// Lines are appended, one per period row, under the text already
								// built by the describing loop above.
								if (customOpis.Count > 0)
									parPerOkresy.CustWartoscDomyslna = parPerOkresy.CustWartoscDomyslna + Environment.NewLine + string.Join(Environment.NewLine, customOpis.ToArray());
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Turns a stored pipe-separated parameter value into display text, chosen by parameter
		/// symbol. Any unknown symbol or unhandled enum kind yields "BŁĄD".
		/// </summary>
		internal string DajOpisWartosciDomysnejGrid(string symbPar, string wartPar)
		{
			const char c = '|';
			string[] tab = null;
			string error = "BŁĄD";
			string ret = string.Empty;

			switch (symbPar)
			{
				case "10EwObr01":
					ret = wartPar;
					break;

				case "15EwObr01":
					ret = wartPar;
					break;

				// Value is kind|month/year for months or kind|date for days. A part that fails
				// with FormatException leaves the date text empty, and TrimEnd drops the trailing
				// space, leaving only the leading sentence.
				case "20EwObr01":
					tab = wartPar.Split(c);
					OkresRodzajEnum tok = OkresRodzajEnumParser.Parse(tab[0]);
					switch (tok)
					{
						case OkresRodzajEnum.Miesiac:
							string mc = string.Empty;
							if (tab.Length > 1 && !string.IsNullOrEmpty(tab[1]))
							{
								string[] mcRok = tab[1].Split('/');
								try
								{
									// The month comes before the year in the text, while
									// FUNOkresyOperatoraOkres takes the year first.
									int miesiac = int.Parse(mcRok[0]);
									mc = WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOkres(int.Parse(mcRok[1]), miesiac);
								}
								catch (FormatException) { }
							}
							ret = ("Według stanu na mc " + mc).TrimEnd();
							break;
						case OkresRodzajEnum.Dzien:
							string data = string.Empty;
							if (tab.Length > 1 && !string.IsNullOrEmpty(tab[1]))
							{
								try
								{
									// Parsed with invariant culture, then shown as a short date in
									// the current culture.
									DateTime dataObr = DateTime.Parse(tab[1], System.Globalization.DateTimeFormatInfo.InvariantInfo);
									data = dataObr.ToShortDateString();
								}
								catch (FormatException) { }

							}
							ret = ("Według stanu na dzień " + data).TrimEnd();
							break;
						default:
							ret = error;
							break;
					}
					break;

				case "23EwObr01":
					ret = wartPar;
					break;

				// An empty value is treated as the code of WyborKontMetodaEnum.Wprowadzany. For
				// WgDefinicji, the second and third parts are shown after the description,
				// re-joined with '|'.
				case "26EwObr01":
					tab = (string.IsNullOrEmpty(wartPar) ? 
						WyborKontMetodaEnumRozszerzenia.DajKod(WyborKontMetodaEnum.Wprowadzany) :
						wartPar).Split(c);
					WyborKontMetodaEnum wkm = WyborKontMetodaEnumParser.Parse(tab[0]);
					ret = wkm.DajOpis();
					if (wkm == WyborKontMetodaEnum.WgDefinicji)
						ret = ret + ": " + tab[1] + "|" + tab[2];
					break;

				// Each part is a document status code, and the descriptions are listed one per
				// line.
				case "30EwObr01":
					tab = wartPar.Split(c);
					tab = (from wartosc in tab select StatusDokumentowEnumParser.Parse(wartosc).DajOpis()).ToArray();
					ret = string.Join(Environment.NewLine, tab);
					break;

				// Same pattern as "26EwObr01", using the document-selection method enum and
				// Wprowadzany as the empty default.
				case "33EwObr01":
					tab = (string.IsNullOrEmpty(wartPar) ?
						WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany) :
						wartPar).Split(c);
					WyborDokumentowMetodaEnum wdm = WyborDokumentowMetodaEnumParser.Parse(tab[0]);
					ret = WyborDokumentowMetodaEnumRozszerzenia.DajOpis(wdm);
					if (wdm == WyborDokumentowMetodaEnum.WgDefinicji)
						ret = ret + ": " + tab[1] + "|" + tab[2];
					break;

				// Value is kind|level; the level must parse as an integer, and only the two level
				// kinds get text.
				case "40EwObr01":
					tab = wartPar.Split(c);
					PoziomKontEnum poz = PoziomKontEnumParser.Parse(tab[0]);
					int poziomKonta = int.Parse(tab[1]);
					switch (poz)
					{
						case PoziomKontEnum.KontaDoPoziomu:
							ret = "Do poziomu: " + DajOpisPoziomKont(poziomKonta);
							break;
						case PoziomKontEnum.KontaTylkoZPoziomu:
							ret = "Tylko z poziomu: " + DajOpisPoziomKont(poziomKonta);
							break;
						default:
							ret = error;
							break;
					}
					break;

				// Each part is an account kind, and the descriptions are listed one per line.
				case "50EwObr01":
					tab = wartPar.Split(c);
					tab = (from wartosc in tab select RodzajKontEnumParser.Parse(wartosc).DajOpis()).ToArray();
					ret = string.Join(Environment.NewLine, tab);
					break;

				// Value is currency|presentation|conversion level, with the last two parts
				// optional. For example, two parts give "description presentation", and the
				// trailing newline is trimmed away when there is no conversion level.
				case "60EwObr01":
					tab = wartPar.Split(c);
					string isoWaluta = WalutaEnumParser.Parse(tab[0]).DajOpis();
					string isoPrezentacji = string.Empty;
					string przelicz = string.Empty;
					if (tab.Length == 2 || tab.Length == 3)
					{
						isoPrezentacji = " " + tab[1];
						if (tab.Length == 3 && !string.IsNullOrEmpty(tab[2]))
						{
							przelicz = WalutaPozionPrezentacjiEnumParser.Parse(tab[2]).DajOpis();
						}
					}
					ret = (isoWaluta + isoPrezentacji + Environment.NewLine + przelicz).TrimEnd();
					break;

				case "70EwObr01":
					tab = wartPar.Split(c);
					string opisRodzaj = RozrachunkoweEnumParser.Parse(tab[0]).DajOpis();
					if (tab.Length == 2)
						ret = (opisRodzaj + " " + tab[1]).TrimEnd();
					else
						ret = opisRodzaj;
					break;

				// The first part is the object type; any further parts follow a space, one per
				// line.
				case "80EwObr01":
					tab = wartPar.Split(c);
					string opisObiekt = ObiektyEwidencyjneEnumParser.Parse(tab[0]).DajOpis();
					if (tab.Length >= 2)
						ret = opisObiekt + " " + string.Join(Environment.NewLine, tab, 1, tab.Length - 1);
					else
						ret = opisObiekt;
					break;

				case "90EwObr01":
					ret = SaldaEnumParser.Parse(wartPar).DajOpis();
					break;

				case "100EwObr01":
					ret = BezZerowychKontEnumParser.Parse(wartPar).DajOpis();
					break;

				case "110EwObr01":
					ret = BezZerowychOkresowEnumParser.Parse(wartPar).DajOpis();
					break;
				default:
					ret = error;
					break;
			}
			return ret;
		}

		/// <summary>
		/// Builds the lower-bound text for a period row. Months need a non-null, non-zero year and
		/// days need a non-null date. Otherwise, and for a null row or another period kind, null is
		/// returned so that the caller leaves the bound out.
		/// </summary>
		internal string DajOpisWartDomOkresOd(DSWartosciDomyslne.FKWartDomObrotyOkresyRow wartoscRow, OkresRodzajEnum rodzajOkresu)
		{
			string ret = null;
			if (wartoscRow != null)
			{
				switch (rodzajOkresu)
				{
					case OkresRodzajEnum.Miesiac:
						if (!wartoscRow.IsWzrObrSaldaOkresDomRokOdNull() && wartoscRow.WzrObrSaldaOkresDomRokOd != 0)
						{
							ret = WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOkres(wartoscRow.WzrObrSaldaOkresDomRokOd, wartoscRow.WzrObrSaldaOkresDomMcOd);
						}
						break;
					case OkresRodzajEnum.Dzien:
						if (!wartoscRow.IsWzrObrSaldaDomDataOdNull())
						{
							ret = wartoscRow.WzrObrSaldaDomDataOd.ToShortDateString();
						}
						break;
				}
			}

			return ret;
		}

		/// <summary>
		/// Upper-bound counterpart of DajOpisWartDomOkresOd, reading the Do columns under the same
		/// rules.
		/// </summary>
		internal string DajOpisWartDomOkresDo(DSWartosciDomyslne.FKWartDomObrotyOkresyRow wartoscRow, OkresRodzajEnum rodzajOkresu)
		{
			string ret = null;

			switch (rodzajOkresu)
			{
				case OkresRodzajEnum.Miesiac:
					if (!wartoscRow.IsWzrObrSaldaOkresDomRokDoNull() && wartoscRow.WzrObrSaldaOkresDomRokDo != 0)
					{
						ret = WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOkres(wartoscRow.WzrObrSaldaOkresDomRokDo, wartoscRow.WzrObrSaldaOkresDomMcDo);
					}
					break;
				case OkresRodzajEnum.Dzien:
					if (!wartoscRow.IsWzrObrSaldaDomDataDoNull())
					{
						ret = wartoscRow.WzrObrSaldaDomDataDo.ToShortDateString();
					}
					break;
			}

			return ret;
		}


		/// <summary>
		/// Reads global parameter "04MaxPozA" for the current period; a non-numeric value makes
		/// int.Parse throw.
		/// </summary>
		internal int DajOstatniPoziomAnalityki()
		{
			return int.Parse(FKParGlob.DajWartoscParametru(okres.okresO, "04MaxPozA"));
		}
		
		
		/// <summary>
		/// Returns the operator's templates first, then the global ones, with "P|" or "G|" prefixed
		/// in place on the objects DajWzorceSkrot returned. For example, private A and global B
		/// give P|A, G|B. Without operator parameters, the private list is empty.
		/// </summary>
		internal Typy.KodOpis[] DajWzorceWydrukowDlaFunkcji(string funkcjaSymbol, bool uwzglednicParametryOperatora)
		{
			Infra.Typy.KodOpis[] ret = null;
			// Function "FK-EWObroty-01" asks for "K" templates limited to column reports with
			// period mode DlaRaportu. Other functions use "K" for the two named functions and "O"
			// for any other, without those filters.
			if (funkcjaSymbol == "FK-EWObroty-01")
			{
				Infra.Typy.KodOpis[] wzorcePrywatne;
				if (uwzglednicParametryOperatora)
				{
					wzorcePrywatne =
						FKObrotySaldaWzorce.DajWzorceSkrot(okres.okresO, upr.Login, "K",
							RodzajRaportuEnum.Kolumny, OkresRaportuEnum.DlaRaportu);
				}
				else
				{
					wzorcePrywatne = new Typy.KodOpis[] { };
				}

				Infra.Typy.KodOpis[] wzorceGlobalne =
					FKObrotySaldaWzorce.DajWzorceSkrot(okres.okresO, string.Empty, "K", RodzajRaportuEnum.Kolumny, OkresRaportuEnum.DlaRaportu);


				foreach (Infra.Typy.KodOpis x in wzorceGlobalne) x.Kod = "G|" + x.Kod;
				foreach (Infra.Typy.KodOpis x in wzorcePrywatne) x.Kod = "P|" + x.Kod;
				ret = new Typy.KodOpis[wzorcePrywatne.Length + wzorceGlobalne.Length];
				Array.Copy(wzorcePrywatne, ret, wzorcePrywatne.Length);
				Array.Copy(wzorceGlobalne, 0, ret, wzorcePrywatne.Length, wzorceGlobalne.Length);
			}
			else
			{
				string rodzaj;
				if (funkcjaSymbol == "FK-EWObrotyK-02" || funkcjaSymbol == "FK-EWObrotyKD-03")
				{
					rodzaj = "K";
				}
				else
				{
					rodzaj = "O";
				}

				Infra.Typy.KodOpis[] wzorcePrywatne;
				if (uwzglednicParametryOperatora)
				{
					wzorcePrywatne = FKObrotySaldaWzorce.DajWzorceSkrot(okres.okresO, upr.Login, rodzaj);
				}
				else
				{
					wzorcePrywatne = new Typy.KodOpis[] { };
				}
				Infra.Typy.KodOpis[] wzorceGlobalne = FKObrotySaldaWzorce.DajWzorceSkrot(okres.okresO, string.Empty, rodzaj);

				foreach (Infra.Typy.KodOpis x in wzorceGlobalne) x.Kod = "G|" + x.Kod;
				foreach (Infra.Typy.KodOpis x in wzorcePrywatne) x.Kod = "P|" + x.Kod;
				ret = new Typy.KodOpis[wzorcePrywatne.Length + wzorceGlobalne.Length];
				Array.Copy(wzorcePrywatne, ret, wzorcePrywatne.Length);
				Array.Copy(wzorceGlobalne, 0, ret, wzorcePrywatne.Length, wzorceGlobalne.Length);
			}
			return ret;
		}

		internal void DajWalutyDlaWartosciDomyslnych(
			DSWartosciDomyslne.XWykazWalutDataTable dt)
		{
			XWykazWalut.DajWszystkoAktywneBezPLN(
				dt.DataSet);
		}

		/// <summary>
		/// Overload that uses the current period.
		/// </summary>
		public void DajOkresySprawDlaWartosciDomyslnych(
			DSWartosciDomyslne.FKOkresySprawozdawczeDataTable dt)
		{
			DajOkresySprawDlaWartosciDomyslnych(dt, okres.okresO);
		}

		/// <summary>
		/// Loads the reporting periods and fills the display columns CustRokMies and CustOpis.
		/// AcceptChanges then clears the row states these assignments set, so the table reads as
		/// unchanged.
		/// </summary>
		public void DajOkresySprawDlaWartosciDomyslnych(
			DSWartosciDomyslne.FKOkresySprawozdawczeDataTable dt, int okresO)
		{
			FKOkresySprawozdawcze.DajWszystkoOkresOSkrot(okresO, dt);
			foreach (DSWartosciDomyslne.FKOkresySprawozdawczeRow r in dt)
			{
				r.CustRokMies = WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOkres(r.Rok, r.Mies);
				r.CustOpis = WprowadzanieDokumentow.Funkcje.ObsDokFunkcje.FUNOkresyOperatoraOpis(r.Mies);
			}
			dt.AcceptChanges();
		}

		/// <summary>
		/// Opens a modal picker centred on oknoRodzica and returns the chosen list, or null when
		/// the dialog ends with anything but OK. The operator form takes the initial choice before
		/// it is shown; the other form receives it in its Shown handler, once the window is
		/// displayed.
		/// </summary>
		public FKWyborDokWyk WyszukajWyborDok(FKWyborDokWyk wyborPoczatkowy, bool uwzlednicWzorceOperatora, System.Windows.Forms.IWin32Window oknoRodzica)
		{
			FKWyborDokWyk ret = null;

			if (uwzlednicWzorceOperatora)
			{
				var frmOper = new FrmWybDokOper(this, upr, this.okres);
				frmOper.WybranaDefinicja = wyborPoczatkowy;
				frmOper.PozwolNaWybor = true;
				frmOper.ShowInTaskbar = false;
				frmOper.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				if (frmOper.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
				{
					ret = frmOper.WybranaDefinicja;
				}
			}
			else
			{
				FrmWybDok frm = new FrmWybDok(this, upr, false, this.okres);
				frm.PozwolNaObsluge = true;
				frm.PozwolNaWybor = true;
				frm.ShowInTaskbar = false;
				frm.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				frm.Shown += (sender, args) => { frm.WybranyWyborDok = wyborPoczatkowy; };
				if (frm.ShowDialog(oknoRodzica) == System.Windows.Forms.DialogResult.OK)
				{
					ret = frm.WybranyWyborDok;
				}
			}

			return ret;
		}

		/// <summary>
		/// The operator key is the login for operator data and empty for global data, the same
		/// convention the methods below use.
		/// </summary>
		public FKWyborDokWyk DajWybDokWykaz(string syDef, bool daneOperatora)
		{
			int okresO = okres.okresO;
			string oper = daneOperatora ? upr.Login : string.Empty;

			return FKWyborDokWyk.DajObiekt(okresO, oper, syDef);
		}

		public bool CzyIstniejeSymbolWykazuDefinicjiWybDok(string syDef, bool daneOperatora)
		{
			int okresO = okres.okresO;
			string oper = daneOperatora ? upr.Login : string.Empty;

			return FKWyborDokWyk.CzyIstnieje(okresO, oper, syDef);
		}

		/// <summary>
		/// Writes the first header row and then all definition rows in one transaction;
		/// ZatwierdzPrzyDispose is reached only after every write returns.
		/// </summary>
		public void DopiszWybDokWykazIDef(DSWybDok ds)
		{
			using (XInfra.Wspolne.ITransakcjaBD tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				FKWyborDokWyk.DataRow2FKWyborDokWyk(ds.FKWyborDokWyk[0]).Dopisz();
				foreach (DSWybDok.FKWyborDokDefRow r in ds.FKWyborDokDef)
				{
					FKWyborDokDef.DataRow2FKWyborDokDef(r).Dopisz();
				}
				tran.ZatwierdzPrzyDispose();
			}
		}


		/// <summary>
		/// Replaces a list's definitions. The old ones for the header's period, symbol and operator
		/// are deleted, the header is modified, and the rows in ds are inserted again, all in one
		/// transaction.
		/// </summary>
		public void ZmienWybDokWykazIDef(DSWybDok ds)
		{
			using (XInfra.Wspolne.ITransakcjaBD tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				DSWybDok.FKWyborDokWykRow dw = ds.FKWyborDokWyk[0];
				FKWyborDokDef.UsunWszystkoDlaWykazu(dw.OkresO, dw.WyborDokSymbDef, dw.Operator);
				FKWyborDokWyk.DataRow2FKWyborDokWyk(dw).Modyfikuj();
				foreach (DSWybDok.FKWyborDokDefRow r in ds.FKWyborDokDef)
				{
					FKWyborDokDef.DataRow2FKWyborDokDef(r).Dopisz();
				}
				tran.ZatwierdzPrzyDispose();
			}
		}

		/// <summary>
		/// The definitions are removed before the header itself, inside one transaction.
		/// </summary>
		public void UsunWybDokWykaz(FKWyborDokWyk dane)
		{
			using (XInfra.Wspolne.ITransakcjaBD tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				FKWyborDokDef.UsunWszystkoDlaWykazu(dane.okresO.Value, dane.wyborDokSymbDef, dane.operator_);
				dane.Usun();
				tran.ZatwierdzPrzyDispose();
			}
		}

		/// <summary>
		/// The new header is inserted first, then the definitions are copied from the source's key
		/// to the new one.
		/// </summary>
		public void KopiujWybDokWykaz(FKWyborDokWyk zrodloKopii, FKWyborDokWyk nowySymbol)
		{
			using (XInfra.Wspolne.ITransakcjaBD tran = Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				nowySymbol.Dopisz();
				FKWyborDokDef.KopiujDefinicje(zrodloKopii.okresO.Value, zrodloKopii.wyborDokSymbDef, zrodloKopii.operator_, nowySymbol.okresO.Value, nowySymbol.wyborDokSymbDef, nowySymbol.operator_);
				tran.ZatwierdzPrzyDispose();
			}
		}

		/// <summary>
		/// Same P|/G| ordering and prefixing as the template lists, here applied to
		/// document-selection lists.
		/// </summary>
		public Typy.KodOpis[] DajSymboleWyboruDokumentow(bool daneOperatora)
		{
			Infra.Typy.KodOpis[] wzorcePrywatne;
			if (daneOperatora)
			{
				wzorcePrywatne = FKWyborDokWyk.DajWszystkoSkrot(okres.okresO, upr.Login);
			}
			else
			{
				wzorcePrywatne = new Typy.KodOpis[] { };
			}


			Infra.Typy.KodOpis[] wzorceGlobalne = FKWyborDokWyk.DajWszystkoSkrot(okres.okresO, string.Empty);


			foreach (Infra.Typy.KodOpis x in wzorcePrywatne) x.Kod = "P|" + x.Kod;
			foreach (Infra.Typy.KodOpis x in wzorceGlobalne) x.Kod = "G|" + x.Kod;
			var ret = new Typy.KodOpis[wzorceGlobalne.Length + wzorcePrywatne.Length];
			Array.Copy(wzorcePrywatne, ret, wzorcePrywatne.Length);
			Array.Copy(wzorceGlobalne, 0, ret, wzorcePrywatne.Length, wzorceGlobalne.Length);
			return ret;
		}

		/// <summary>
		/// Both tables are cleared before reading, and then each definition row gets its
		/// descriptive columns filled.
		/// </summary>
		public void DajWyborDokWykazIDef(DSWybDok ds, bool parametryOperatora)
		{
			string oper;
			if (parametryOperatora)
				oper = upr.Login;
			else
				oper = string.Empty;

			ds.FKWyborDokDef.Clear();
			ds.FKWyborDokWyk.Clear();

			int okresO = okres.okresO;
			FKWyborDokWyk.DajWszystkoOkresOMod(okresO, oper, ds);
			FKWyborDokDef.DajWszystkoOkresO(okresO, oper, ds);
			foreach (DSWybDok.FKWyborDokDefRow r in ds.FKWyborDokDef)
			{
				WybDokDefUzupelnijKolumnyOpisowe(r);
			}
		}

		/// <summary>
		/// Unlike DajWyborDokWykazIDef, this does not clear ds first, so the read rows join
		/// whatever it already holds.
		/// </summary>
		public void DajWyborDokDefinicje(DSWybDok ds, string symbWybDok, bool parametryOperatora)
		{
			string oper = parametryOperatora ? upr.Login : string.Empty;

			FKWyborDokDef.DajWszystkoSymbolDefOkresO(okres.okresO, symbWybDok, oper, ds);
			foreach (DSWybDok.FKWyborDokDefRow r in ds.FKWyborDokDef)
			{
				WybDokDefUzupelnijKolumnyOpisowe(r);
			}
		}

		public void WyborDokumentowTworzTabeleTymczasowa()
		{
			FKDowNag.WyborDokumentowTworzTabeleTymczasowa();
		}

		public void WyborDokumentowUsunTabeleTymczasowa()
		{
			FKDowNag.WyborDokumentowUsunTabeleTymczasowa();
		}

		/// <summary>
		/// Builds a temporary list from definicje, writes it and runs the query with
		/// parametryOperatora true, so the lookup uses upr.Login. This outer ITransakcjaBD block
		/// makes no ZatwierdzPrzyDispose call of its own.
		/// </summary>
		public void DajDokumentyWgDefinicji(int okresO, FKWyborDokDef[] definicje, bool dokumentyZeWszystkichOkresow, DSWybDok.WyborDokDataTable dt)
		{
			var ds = TworzTymczasowaDefinicjeWyborDok(okresO, definicje);
			DSWybDok.FKWyborDokWykRow dw = ds.FKWyborDokWyk[0];

			using (Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
			{
				DopiszWybDokWykazIDef(ds);

				DajDokumentyWgDefinicji(okresO, dw.WyborDokSymbDef, true, dokumentyZeWszystkichOkresow, dt);
			}
		}

		/// <summary>
		/// Clears dt, then fills it with the documents that match the stored list.
		/// </summary>
		public void DajDokumentyWgDefinicji(int okresO, string symbWybDok, bool parametryOperatora, bool dokumentyZeWszystkichOkresow, DSWybDok.WyborDokDataTable dt)
		{
			dt.Clear();

			string oper = parametryOperatora ? upr.Login : "";

			FKDowNag.WyborDokumentowWybierzDoDataTable(okresO, oper, symbWybDok, dokumentyZeWszystkichOkresow, dt);
		}

		public void DajDokumentyWgDefinicjiDoTabeliTymczasowej(int okresO, string symbWybDok, bool parametryOperatora, bool dokumentyZeWszystkichOkresow)
		{
			string oper = parametryOperatora ? upr.Login : "";
			FKDowNag.WyborDokumentowWybierzDoTabeliTymczasowej(okresO, oper, symbWybDok, dokumentyZeWszystkichOkresow);
		}

		/// <summary>
		/// Uses the same temporary-list approach, but the results go to the temporary table. The
		/// list is deleted in finally, even when the query throws.
		/// </summary>
		public void DajDokumentyWgDefinicjiDoTabeliTymczasowej(int okresO, FKWyborDokDef[] definicje, bool dokumentyZeWszystkichOkresow)
		{
			var ds = TworzTymczasowaDefinicjeWyborDok(okresO, definicje);
			DSWybDok.FKWyborDokWykRow dw = ds.FKWyborDokWyk[0];

			DopiszWybDokWykazIDef(ds);
			try
			{
				DajDokumentyWgDefinicjiDoTabeliTymczasowej(okresO, dw.WyborDokSymbDef, true, dokumentyZeWszystkichOkresow);
			}
			finally
			{
				UsunWybDokWykaz(FKWyborDokWyk.DataRow2FKWyborDokWyk(ds.FKWyborDokWyk[0]));
			}

		}
	}
}
