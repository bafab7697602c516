/*
 * Imports goods-receipt (PW) header lines from a tab-separated file into the DSObceSystemy dataset
 * as accounting documents. Each line is parsed into a PWHead, and the heads are grouped by year
 * and month. Each month yields a pair of documents: one holding debit (WN) positions and one
 * holding credit (MA) positions. Each position sums the amounts of the heads that resolve to the
 * same account. Document numbers continue a per-year sequence taken from the database and from
 * rows already in the dataset, and errors are reported as messages in the caller's list with a
 * false return instead of being thrown.
 */
using Infra.Bezpieczenstwo;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.NFK.GeneratorPK;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Infra.NFK.ObceSystemy.FEPA
{
	public class ImporterPW
	{
		private Uprawnienia upr;
		private readonly CntrlObceSystemy cntrl;

		public ImporterPW(Uprawnienia upr, CntrlObceSystemy cntrl)
		{
			this.upr = upr;
			this.cntrl = cntrl;
		}

		/// <summary>
		/// Returns true on success. On any failure it appends the exception message to
		/// listBledneLinie and returns false. A failure while resolving accounts stops the whole
		/// loop, but rows for months already processed stay in ds.
		/// </summary>
		public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPW(string plikHead, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
		{
			bool wynik = true;

			PlikLinia[] wierszeHead;

			try
			{
				// A file that cannot be read ends the import at once, before anything is reported
				// or added to the dataset.
				wierszeHead = Wspolne.Narzedzia.WczytajLiniePliku(plikHead);
			}
			catch (Exception e)
			{
				listBledneLinie.Add(e.Message);
				wynik = false;
				return wynik;
			}

			reporter.RaportWiadomosc(string.Format("Zapis danych z pliku {0} {1} Ilość wczytanych wierszy: {2}", new System.IO.FileInfo(plikHead).Name.ToUpper(), Environment.NewLine, wierszeHead.Length.ToString()));
			// These four values identify PW documents of this system; the same values select the
			// rows scanned when looking for the highest existing number.
			string rodzajSystemu = "M";
			string info1 = "PW";
			string nrSystemu = "4";
			string trescWN = $"Dokumenty{info1}";
			string trescMA = $"Dokumenty{info1}";
			string trescDok = $"Dokumenty {info1}";

			try
			{
				// ToList parses every line before any row is added, so one bad line aborts the
				// import with an empty result.
				var pwHeads = wierszeHead.Select(l => PWHead.WczytajLinie(l)).ToList();

				// Caches, per calendar year, the last number handed out in this call, so months of
				// the same year keep counting up instead of re-reading the database.
				Dictionary<int, int> rok2maxInfo6 = new Dictionary<int, int>();

				DefinicjaPlanuKont defPlanKont = new DefinicjaPlanuKont(xokres.okresO, FKParGlob.DajZnakiSpecjalneKonta(xokres.okresO));

                //Grupuj po Rok+Miesiąc
                foreach (var grupaPoRokuMies in pwHeads.GroupBy(h => h.RokMiesiac).Select(grupa => new { RokMiesiac = grupa.Key, Dane = grupa.ToList() }))
                {
                    int maxInfo6;

                    // The sequence is kept per year of the month's last day, not per month.
                    var rokPwDok = grupaPoRokuMies.RokMiesiac.KoniecMiesiaca.Year;

                    //pobierz/inicjuj max Info6
                    if (!rok2maxInfo6.TryGetValue(rokPwDok, out maxInfo6))
                    {
                        //nastepny nr : oblicz jako (max info6 z XIDokDod, max info6 z sesji)
                        int maxZBazy = XIDokDoD.DajMaxNumerInfo6(rokPwDok, rodzajSystemu, info1, nrSystemu);
                        // Rows already in the dataset (for example from an earlier import in the
                        // same session) may not be in the database yet, so their Info6 values are
                        // scanned too; values that are not integers are ignored.
                        var wsp = ds.XIDokDoD.Where(d => d.Rok == rokPwDok && d.RodzajDokumentow == rodzajSystemu && d.Info1 == info1 && d.NrSystemu == nrSystemu).Select(d => d.Info6);
                        int maxZWsp = 0; int wspOut;
                        foreach (var _wsp in wsp)
                            if (int.TryParse(_wsp, out wspOut))
                                maxZWsp = Math.Max(wspOut, maxZWsp);

                        // Example: database max 3 and dataset holds "05", so the stored max is 5
                        // and this month gets 6; a later month of the same year gets 7.
                        maxInfo6 = Math.Max(maxZWsp, maxZBazy);
                        rok2maxInfo6[rokPwDok] = maxInfo6;
                    }
                    maxInfo6++;
                    rok2maxInfo6[rokPwDok] = maxInfo6;

                    //Dokument
                    {
                        DSObceSystemy.XIDokDoDRow xDokument = ds.XIDokDoD.NewXIDokDoDRow();
                        // Both dates passed are the last day of the month, so the whole month is
                        // booked on one date.
                        Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIDokDod(xDokument, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca);

                        xDokument.Rok = (short)grupaPoRokuMies.RokMiesiac.KoniecMiesiaca.Year;
                        xDokument.RodzajDokumentow = rodzajSystemu;
                        xDokument.NrSystemu = nrSystemu;
                        xDokument.Info1 = info1;
                        // The "00" format pads to two digits, so 6 becomes "06" while 100 stays
                        // "100".
                        xDokument.Info6 = maxInfo6.ToString("00");

                        // Gives e.g. MAG/PW/06/ followed by the year; the MA document below reuses
                        // the same Info6 but drops the MAG/ prefix.
                        xDokument.NrDokumentu = String.Format("MAG/{0}/{1}/{2}", xDokument.Info1, xDokument.Info6, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca.Year);
                        xDokument.Analityka = "00000";
                        xDokument.Tresc = trescDok;

                        ds.XIDokDoD.AddXIDokDoDRow(xDokument);

                        //WN : pogrupuj wg analityk konta
                        var wgKontWN = grupaPoRokuMies.Dane.Select(h => new { h = h, kontoWN = DajKontoWN_StronaWN(h, defPlanKont) }).GroupBy(a => a.kontoWN, a => a.h);

                        //Poz WN
                        {
                            //numer kolejny pozycji
                            int lpDok = 1;

                            //pozycje wn
                            foreach (var poKontoWN in wgKontWN.Select(grupa => new { KontoWN = grupa.Key, Dane = grupa.ToList() }))
                            {
                                DSObceSystemy.XIPozDoDRow xPWN = ds.XIPozDoD.NewXIPozDoDRow();
                                Wspolne.Narzedzia.WyczyscWierszXIPozDod(xPWN, xDokument);

                                // Position numbers restart at 1 in each document and follow the
                                // order in which accounts first appear among the month's heads.
                                xPWN.LpPozDok = lpDok++;
                                // WN positions carry their amount in Kwota1, MA positions in
                                // Kwota2.
                                xPWN.Kwota1 = poKontoWN.Dane.Sum(h => h.Kwota);
                                xPWN.Tresc1 = trescWN;
                                xPWN.KontoWN = poKontoWN.KontoWN;
                                xPWN.PozVat = "0%";
                                xPWN.KwotaPozNettoWal = xPWN.Kwota1;
                                ds.XIPozDoD.AddXIPozDoDRow(xPWN);

                                // The document total grows by each position, so after the loop it
                                // equals the sum of all the month's head amounts.
                                xDokument.KwotaBrutto += xPWN.Kwota1;
                            }

                            xDokument.KwotaBruttoWal = xDokument.KwotaBrutto;
                            xDokument.Netto1 = xDokument.KwotaBrutto;
                        }

                        // The MA document mirrors the WN one, with the same date, year, system and
                        // Info6, so each month's pair shares one number.
                        DSObceSystemy.XIDokDoDRow xDokumentMA = ds.XIDokDoD.NewXIDokDoDRow();
                        Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIDokDod(xDokumentMA, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca, grupaPoRokuMies.RokMiesiac.KoniecMiesiaca);

                        xDokumentMA.Rok = (short)grupaPoRokuMies.RokMiesiac.KoniecMiesiaca.Year;
                        xDokumentMA.RodzajDokumentow = rodzajSystemu;
                        xDokumentMA.NrSystemu = nrSystemu;
                        xDokumentMA.Info1 = info1;
                        xDokumentMA.Info6 = maxInfo6.ToString("00");

                        // Example: PW/06/ followed by the year, built from the row's own Rok
                        // field.
                        xDokumentMA.NrDokumentu = String.Format("{0}/{1}/{2}", xDokumentMA.Info1, xDokumentMA.Info6, xDokumentMA.Rok);
                        xDokumentMA.Analityka = "00000";
                        xDokumentMA.Tresc = trescDok;

                        ds.XIDokDoD.AddXIDokDoDRow(xDokumentMA);

                        //MA : pogrupuj wg analityk konta
                        var wgKontMA = grupaPoRokuMies.Dane.Select(h => new { h = h, kontoMA = DajKontoMA(h, defPlanKont) }).GroupBy(a => a.kontoMA, a => a.h);

                        //Poz MA
                        {
                            //numer kolejny pozycji
                            int lpDok = 1;

                            //pozycje MA
                            foreach (var poKontoMA in wgKontMA.Select(grupa => new { KontoMA = grupa.Key, Dane = grupa.ToList() }))
                            {
                                DSObceSystemy.XIPozDoDRow xPMA = ds.XIPozDoD.NewXIPozDoDRow();
                                Wspolne.Narzedzia.WyczyscWierszXIPozDod(xPMA, xDokumentMA);

                                xPMA.LpPozDok = lpDok++;
                                // Heads are regrouped by MA account, which can split them
                                // differently from the WN grouping, but the totals of both
                                // documents are the same sum.
                                xPMA.Kwota2 = poKontoMA.Dane.Sum(h => h.Kwota);
                                xPMA.Tresc1 = trescMA;
                                xPMA.KontoMA = poKontoMA.KontoMA;
                                xPMA.PozVat = "0%";
                                xPMA.KwotaPozNettoWal = xPMA.Kwota2;
                                ds.XIPozDoD.AddXIPozDoDRow(xPMA);

                                xDokumentMA.KwotaBrutto += xPMA.Kwota2;
                            }

                            xDokumentMA.KwotaBruttoWal = xDokumentMA.KwotaBrutto;
                            xDokumentMA.Netto1 = xDokumentMA.KwotaBrutto;
                        }
                    }
                }
            }
			catch (Exception e)
			{
				// Messages from ApplicationException name the source file and line of the head
				// that failed.
				listBledneLinie.Add(e.Message);
				wynik = false;
			}

			return wynik;
		}

		/// <summary>
		/// The warehouse code MWP maps to the fixed account 600-001; any other code becomes a
		/// segment under 311-001, built from the result of Left(3) on the code. Errors from the
		/// plan of accounts are rethrown with the line's file and number.
		/// </summary>
		private string DajKontoWN_StronaWN(PWHead head, DefinicjaPlanuKont defPlanKont)
		{
			try
			{
				if (head.Magazyn == "MWP")
					return "600-001";
				else
					return defPlanKont.DodajCzlonDoKonta("311-001", head.Magazyn.Left(3));
			}
			catch (Exception e)
			{
				throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta WN (strona WN); " + head.DajOpisLinii(), e);
			}
		}

		/// <summary>
		/// The credit account is always 580 with the line's AnalitykaMA column added as a segment.
		/// </summary>
		private string DajKontoMA(PWHead head, DefinicjaPlanuKont defPlanKont)
		{
			try
			{
				return defPlanKont.DodajCzlonDoKonta("580", head.AnalitykaMA);
			}
			catch (Exception e)
			{
				throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta MA; " + head.DajOpisLinii(), e);
			}
		}



		/// <summary>
		/// Returns null when the text does not parse. A dot means invariant culture, so "12.50"
		/// gives 12.50. Without a dot Polish culture is used, where the comma is the decimal
		/// separator, so "12,50" also gives 12.50.
		/// </summary>
		private static decimal? StrToDecimal(string str)
		{
			decimal? tmp = null;
			decimal result;
			if (str.Contains('.'))
			{
				if (decimal.TryParse(str, NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out result))
					tmp = result;
			}
			else
				if (decimal.TryParse(str, NumberStyles.Number, PLCultureInfo.Value, out result))
				tmp = result;

			return tmp;
		}

		/// <summary>
		/// Accepts only day.month.four-digit-year with two-digit day and month; any other form
		/// returns null.
		/// </summary>
		private static DateTime? StrToDateTime(string str)
		{
			DateTime? tmp = null;
			DateTime result;
			if (DateTime.TryParseExact(str, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
				tmp = result;
			return tmp;
		}


		/// <summary>
		/// Created once, on the first amount without a dot, and shared by all calls.
		/// </summary>
		private static Lazy<System.Globalization.CultureInfo> PLCultureInfo = new Lazy<CultureInfo>(() => CultureInfo.GetCultureInfo("pl-pl"));


		/// <summary>
		/// One parsed header line with its source file and line number, kept for error messages.
		/// </summary>
		private class PWHead
		{
			public string RodzajDokumentu { get; set; }
			public string NumerDokumentu { get; set; }
			public string AnalitykaMA { get; set; }
			public string Magazyn { get; set; }
			public DateTime DataDokumentu { get; set; }
			public decimal Kwota { get; set; }

			public int NrLinii { get; set; }
			public string Plik { get; set; }

            /// <summary>
            /// A new value is built on each read from DataDokumentu, and the import groups heads by
            /// it.
            /// </summary>
            public RokMiesiac RokMiesiac { get { return new RokMiesiac(this.DataDokumentu); } }
            public string DajOpisLinii()
			{
				return String.Format("Nagłowek PW, plik: {0}, linia: {1}", this.Plik, this.NrLinii);
			}

			/// <summary>
			/// Throws ApplicationException naming file and line if there are fewer than nine
			/// columns or if the amount or date does not parse, since Value on a null result
			/// throws.
			/// </summary>
			public static PWHead WczytajLinie(PlikLinia linia)
			{
				try
				{
					// The text is uppercased before splitting, so Magazyn comparisons and account
					// segments see uppercase codes; columns 1, 5, 6 and 7 are not read.
					var s = linia.Linia.ToUpper().Split('\t').Select(s1 => s1?.Trim()).ToArray();
					return new PWHead()
					{
						NrLinii = linia.NrLinii,
						Plik = linia.Plik,
						RodzajDokumentu = s[0],
						Magazyn = s[3],
						Kwota = StrToDecimal(s[4]).Value,
						DataDokumentu = StrToDateTime(s[2]).Value,
						AnalitykaMA = s[8],
					};
				}
				catch (Exception e)
				{
					throw new ApplicationException(String.Format("Nieprawidłowa linia nagłowka PW; plik: {0}, linia: {1}", linia.Plik, linia.NrLinii), e);
				}
			}
		}
	}
}
