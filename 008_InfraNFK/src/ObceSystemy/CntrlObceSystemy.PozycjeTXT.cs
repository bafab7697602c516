/*
 * Reads a text file of document positions and turns each line into a row of the XIPozDoD table in
 * the supplied dataset, matching it to header rows already loaded into XIDokDoD. Each row gets its
 * amounts scaled from grosze, a position number within its document, and a VAT rate taken from the
 * line, from the header or computed from net and VAT. After all lines are added, a position with
 * no header fails the import, foreign-currency net amounts are filled from header rates and, for
 * one licence identifier, four extra passes adjust rates, append balancing positions and correct
 * rounding. Error messages go into the supplied list, and a false result means the import stopped.
 */
#region using
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Infra.NFK.Pomocnicze;
using Infra.Standardy;
using Infra.XInfra;
#endregion

namespace Infra.NFK.ObceSystemy
{
	#region class CntrlObceSystemy

	public partial class CntrlObceSystemy
	{
		#region void Wczytaj_i_Dopisz_DS(string plik, DSObceSystemy ds, List<string> listBledneLinie)
		bool Wczytaj_i_Dopisz_DS_XIPOZDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
		{
			bool ok = true;
			string[] wiersze = null;
			try
			{
				var fs = new FileStream(plik, FileMode.Open, FileAccess.Read);
				// The format parameter defaults to "Mazovia" and is lower-cased. "windows-1250"
				// selects code page 1250 and "latin" selects LatinEncoding. Any other value,
				// including "mazovia", falls to MazoviaEncoding.
				var enc_key = FKParGlob.DajWartoscParametru(okres.okresO, "021ImpKthFormat", "Mazovia").ToLower();
				Encoding enc;
				switch (enc_key)
				{
					case "windows-1250":
						enc = Encoding.GetEncoding(1250);
						break;
					case "latin":
						enc = new Infra.Konwersje.LatinEncoding();
						break;
					default:
						enc = new Infra.Konwersje.MazoviaEncoding();
						break;
				}
				var sr = new StreamReader(fs, enc);
				// Splitting on both CRLF and LF handles either line ending, and RemoveEmptyEntries
				// drops blank lines, so they are neither counted in the report below nor flagged
				// as too short.
				wiersze = sr.ReadToEnd().Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);
				sr.Close();
				fs.Close();
			}
			catch (Exception ex)
			{
				// A file that cannot be opened or decoded ends the method here, before any row is
				// added to the dataset.
				listBledneLinie.Add(ex.Message);
				ok = false;
				return ok;
			}
			reporter.RaportWiadomosc("Zapis danych z pliku " + plik.ToUpper() + Environment.NewLine + " Ilość wczytanych wierszy: " + (wiersze.Length).ToString());
			try
			{
				foreach (var w in wiersze)
				{
					string[] dane;
					// A line containing a pipe is read as pipe-delimited. Any other line goes to
					// DajWierszIPOZDODBezPipy. In both cases every field is trimmed.
					if (w.Contains("|"))
					{
						dane = (from poz in w.Split('|') select poz.Trim()).ToArray(); 
					}
					else
					{
						dane = (from poz in DajWierszIPOZDODBezPipy(w) select poz.Trim()).ToArray();
					}
					
					// Index 19 holds the year, so at least 20 fields are needed. A shorter line is
					// logged and skipped, and the remaining lines are still imported. Extra fields
					// are ignored.
					if (dane.Length < 20)
					{
						listBledneLinie.Add("Wiersz jest za krótki (POZ) " + w);
						continue;
					}
					var pozrw = ds.XIPozDoD.NewXIPozDoDRow();
					// A year that is not a valid short throws here. The outer catch then stops the
					// whole import, and rows added from earlier lines stay in the dataset.
					pozrw.Rok = short.Parse(dane[19]);
					pozrw.RodzajDokumentow = dane[0];
					pozrw.NrSystemu = dane[1];
					pozrw.CzyZaksFK = false;
					pozrw.NrDokumentu = dane[3];
					pozrw.Info1 = dane[4];
					pozrw.Info2 = dane[5];
					pozrw.Info3 = dane[6];
					pozrw.Indeks = dane[7];
					// ParseDecimalDoGroszy returns grosze, so dividing by 100 gives the amount.
					// For example, "12,34" becomes 1234 and then 12.34, and "1234" without a
					// separator is also read as 12.34.
					pozrw.Kwota1 = ParseDecimalDoGroszy(dane[8]) / 100;
					pozrw.Kwota2 = ParseDecimalDoGroszy(dane[9]) / 100;
					pozrw.Kwota3 = ParseDecimalDoGroszy(dane[10]) / 100;
					pozrw.Kwota4 = ParseDecimalDoGroszy(dane[11]) / 100;
					pozrw.Kwota5 = ParseDecimalDoGroszy(dane[12]) / 100;
					pozrw.Kwota6 = ParseDecimalDoGroszy(dane[13]) / 100;
					pozrw.Kwota7 = ParseDecimalDoGroszy(dane[14]) / 100;
					pozrw.Kwota8 = ParseDecimalDoGroszy(dane[15]) / 100;
					pozrw.Kwota9 = ParseDecimalDoGroszy(dane[16]) / 100;
					pozrw.Kwota10 = ParseDecimalDoGroszy(dane[17]) / 100;
					pozrw.Kwota11 = ParseDecimalDoGroszy(dane[18]) / 100;

					//Proc VAT
					var daneV = from d in ds.XIDokDoD where d.RodzajDokumentow == pozrw.RodzajDokumentow && d.NrSystemu == pozrw.NrSystemu && d.NrDokumentu == pozrw.NrDokumentu && d.Info1 == pozrw.Info1 select d;

					// The header is matched only on kind, system number, document number and
					// Info1, not on year, Info2 or Info3. If several headers match, the first one
					// is used.
					DSObceSystemy.XIDokDoDRow dane_VAT_Wiersz = null;

					if (daneV.Count() > 0)
					{
						dane_VAT_Wiersz = daneV.FirstOrDefault();
					}
					// Numbers positions 1, 2, 3… per document in file order. The count also
					// includes rows already in the table before this call.
					var LpPozDok = (from p in ds.XIPozDoD where p.RodzajDokumentow == pozrw.RodzajDokumentow && p.NrSystemu == pozrw.NrSystemu && p.NrDokumentu == pozrw.NrDokumentu && p.Info1 == pozrw.Info1 select p).Count() + 1;
					pozrw.LpPozDok = LpPozDok;
					// A fallback rate taken from the header. It is -2 for a header whose currency
					// is set and is not PLN. Otherwise it is the single active rate if exactly one
					// of the nine net/VAT slots is non-zero, otherwise ProcVAT1 when that is zero
					// or negative. In every other case it stays null. For example, Netto1=100 with
					// Vat1=23 and the other slots empty gives a list of [23], so the fallback is
					// 23.
					float? procVAT_jesliAllPoz_zero_nadGload = null;
					if (dane_VAT_Wiersz != null)
					{
						if (!dane_VAT_Wiersz.IsSyWalNull() && dane_VAT_Wiersz.SyWal != "PLN")
						{
							procVAT_jesliAllPoz_zero_nadGload = -2;
						}
						else
						{
							List<short> ListaAtywnychProcentów = new List<short>();
							if ((!dane_VAT_Wiersz.IsNetto1Null() && dane_VAT_Wiersz.Netto1 != 0) || (!dane_VAT_Wiersz.IsVat1Null() && dane_VAT_Wiersz.Vat1 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT1);
							}

							if ((!dane_VAT_Wiersz.IsNetto2Null() && dane_VAT_Wiersz.Netto2 != 0) || (!dane_VAT_Wiersz.IsVat2Null() && dane_VAT_Wiersz.Vat2 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT2);
							}

							if ((!dane_VAT_Wiersz.IsNetto3Null() && dane_VAT_Wiersz.Netto3 != 0) || (!dane_VAT_Wiersz.IsVat3Null() && dane_VAT_Wiersz.Vat3 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT3);
							}

							if ((!dane_VAT_Wiersz.IsNetto4Null() && dane_VAT_Wiersz.Netto4 != 0) || (!dane_VAT_Wiersz.IsVat4Null() && dane_VAT_Wiersz.Vat4 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT4);
							}

							if ((!dane_VAT_Wiersz.IsNetto5Null() && dane_VAT_Wiersz.Netto5 != 0) || (!dane_VAT_Wiersz.IsVat5Null() && dane_VAT_Wiersz.Vat5 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT5);
							}

							if ((!dane_VAT_Wiersz.IsNetto6Null() && dane_VAT_Wiersz.Netto6 != 0) || (!dane_VAT_Wiersz.IsVat6Null() && dane_VAT_Wiersz.Vat6 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT6);
							}

							if ((!dane_VAT_Wiersz.IsNetto7Null() && dane_VAT_Wiersz.Netto7 != 0) || (!dane_VAT_Wiersz.IsVat7Null() && dane_VAT_Wiersz.Vat7 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT7);
							}

							if ((!dane_VAT_Wiersz.IsNetto8Null() && dane_VAT_Wiersz.Netto8 != 0) || (!dane_VAT_Wiersz.IsVat8Null() && dane_VAT_Wiersz.Vat8 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT8);
							}

							if ((!dane_VAT_Wiersz.IsNetto9Null() && dane_VAT_Wiersz.Netto9 != 0) || (!dane_VAT_Wiersz.IsVat9Null() && dane_VAT_Wiersz.Vat9 != 0))
							{
								ListaAtywnychProcentów.Add(dane_VAT_Wiersz.ProcVAT9);
							}

							if (ListaAtywnychProcentów.Count == 1)
							{
								procVAT_jesliAllPoz_zero_nadGload = ListaAtywnychProcentów[0];
							}
							else if (dane_VAT_Wiersz.ProcVAT1 <= 0)
							{
								procVAT_jesliAllPoz_zero_nadGload = dane_VAT_Wiersz.ProcVAT1;
							}
						}
					}
					float procvatPoz = 0;
					// Kwota2 is the VAT amount. A non-zero Kwota3 means the line states the rate
					// itself, so the raw text of field 10 is parsed as the percent.
					if (pozrw.Kwota2 != 0)
					{
						if (pozrw.Kwota3 != 0)
						{
							procvatPoz = float.Parse(dane[10]);
						}
						else if (procVAT_jesliAllPoz_zero_nadGload.HasValue)
						{
							procvatPoz = procVAT_jesliAllPoz_zero_nadGload.Value;
						}
						else
						{
							if (pozrw.IsKwota1Null() || pozrw.Kwota1 == 0)
							{
								throw new ApplicationException(string.Format("Plik z danymi zawieraja błedy: Nie można wyliczyć procenut VAT dla pozycji {0} {1} {2} {3} {4} {5} {6}, poniważ wartość NETTO jest równa 0 a wartość VAT jest niezerowa, oraz nie podano wprost procentu VAT", pozrw.Rok, pozrw.RodzajDokumentow, pozrw.NrSystemu, pozrw.Info1, pozrw.Info2, pozrw.Info3, pozrw.NrDokumentu));
							}
							// The rate is rounded to a whole percent through the "F0" format. For
							// example, Kwota1=100 and Kwota2=8.10 give 8. Any result above 24 is
							// set to 23, so Kwota1=100 and Kwota2=25 gives 23.
							int ff = int.Parse((pozrw.Kwota2 / pozrw.Kwota1 * 100).ToString("F0"));
							procvatPoz = ff;
							if (procvatPoz > 24.0f)
							{
								procvatPoz = 23.0f; // wymuszenie stawek podstawowych
							}
						}
					}
					else if (dane_VAT_Wiersz != null)
					{
						// With no VAT on the line, the rate stays 0 and only the header's pair
						// number is copied.
						pozrw.NrPary = dane_VAT_Wiersz.NrPary;
					}
					// Looks up the first XTabVat code for this rate that is active for purchases
					// when the kind is "Z" and for sales otherwise. If no code matches, PozVat is
					// set to an empty string.
					var liczbaWierszyXTabVat = from xv in ds.XTabVat where xv.ProcVat == procvatPoz && (pozrw.RodzajDokumentow == "Z" ? xv.PozAktywnaZakup : xv.PozAktywnaSprzedaz) select xv.PozVat;
					pozrw.ProcVat = procvatPoz;
					pozrw.PozVat = liczbaWierszyXTabVat.Count() > 0 ? liczbaWierszyXTabVat.FirstOrDefault() : "";
					if (pozrw.IsKwota2Null() || (pozrw.Kwota2 == 0 && procvatPoz > 0))
					{
						// The cast to int truncates the rate before dividing, so 8.5 is treated as
						// 8. For example, Kwota1=10.05 at 23 gives 2.3115, which rounds to 2.31.
						decimal procent = Math.Max(0, (int)procvatPoz) / 100m;
						pozrw.Kwota2 = Math.Round(pozrw.Kwota1 * procent, 2, MidpointRounding.AwayFromZero);
					}
					pozrw.DataCzas = DateTime.Now;
					ds.XIPozDoD.AddXIPozDoDRow(pozrw);
				}
				// Runs after all lines are added. Each position is paired with the header found by
				// the full eight-part key, including CzyZaksFK, which is always false for imported
				// rows. The first position without a header fails the import, and this check
				// guarantees headers exist for the passes below.
				var wierszDodZbledem = (from a in ds.XIPozDoD.Select(poz => new cr<DSObceSystemy.XIPozDoDRow, DSObceSystemy.XIDokDoDRow>(poz, ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(poz.Rok, poz.RodzajDokumentow, poz.NrSystemu, poz.CzyZaksFK, poz.Info1, poz.Info2, poz.Info3, poz.NrDokumentu))).Where(a => a.nag == null) select a.poz).FirstOrDefault();
				if (wierszDodZbledem != null)
				{
					throw new ApplicationException(string.Format("Pliki z danymi zawierają błedy - istnieją pozycje bez danych nagłówkowych (pozycja: {0} {1} {2} {3} {4} {5})", wierszDodZbledem.Rok, wierszDodZbledem.RodzajDokumentow, wierszDodZbledem.NrSystemu, wierszDodZbledem.Info1, wierszDodZbledem.Info2, wierszDodZbledem.Info3));
				}
				// Runs before the licence-specific passes, so they see the currency amounts it
				// fills in. The four passes run in the order written.
				WyliczKwotaPozNettoWaluta(ds);
				if (CntrlXOkresy.licencjaIdLicencji == "A-0000151-1")
				{
					ValvolinZmienStawkePozycji(ds);
					ValvolinFakturyZakupoweDopiszPozycje(ds);
					ValvolinFakturyPoprawKwotyIProcentVAT(ds);
					ValvolinZaokraglenieNettoWPozycjach(ds);
				}
			}
			catch (Exception ex)
			{
				// Any exception from parsing or from the passes ends the import with its message
				// in the list. Rows added so far are not removed from the dataset.
				listBledneLinie.Add(ex.Message);
				ok = false;
				return ok;
			}
			return ok;
		}

		/// <summary>
		/// Turns the -2 marker set for foreign-currency headers into rate 0 with PozVat "0%". Rows
		/// given -2 by a later pass keep the marker.
		/// </summary>
		void ValvolinZmienStawkePozycji(DSObceSystemy ds)
		{
			foreach (var pozycja in ds.XIPozDoD)
			{
				if (!pozycja.IsProcVatNull() && pozycja.ProcVat == -2)
				{
					pozycja.ProcVat = 0;
					pozycja.PozVat = "0%";
				}
			}
		}

		void ValvolinZaokraglenieNettoWPozycjach(DSObceSystemy ds)
		{
			// Selects only sales headers ("S") with Info1 FDT or FDTK and a non-null Kwota1.
			var daneV = from d in ds.XIDokDoD where (d.Info1 == "FDT" || d.Info1 == "FDTK") && d.RodzajDokumentow == "S" && !d.IsKwota1Null() select d;
			foreach (var dokDodRow in daneV)
			{
				var pozy = (from d in ds.XIPozDoD where d.Rok == dokDodRow.Rok && d.RodzajDokumentow == dokDodRow.RodzajDokumentow && d.NrSystemu == dokDodRow.NrSystemu && d.CzyZaksFK == dokDodRow.CzyZaksFK && d.Info1 == dokDodRow.Info1 && d.Info2 == dokDodRow.Info2 && d.Info3 == dokDodRow.Info3 && d.NrDokumentu == dokDodRow.NrDokumentu select d);
				// For each rate returned for the header, the rounding routine is called with all
				// of the header's positions, using the full key, and the flags false, true.
				Dictionary<short, NettoVatBrutto> dodajZaokraglenia = DajProcVatIKwotyNettoVat(dokDodRow);
				foreach (short procVat in dodajZaokraglenia.Keys)
				{
					var kwoty = dodajZaokraglenia[procVat];
					WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(procVat, kwoty.Netto, kwoty.Vat, pozy.ToList(), false, true);
				}
			}
		}
		
		/// <summary>
		/// Fills the currency net amount only for positions that have no rate of their own and no
		/// currency amount yet. The header's rate is used, and a missing or zero PrzelicznikKursu
		/// is treated as 1. For example, Kwota1=430.00 with Kurs 4.30 and a multiplier of 1 gives
		/// 100.00.
		/// </summary>
		void WyliczKwotaPozNettoWaluta(DSObceSystemy ds)
		{
			foreach (var pozycja in ds.XIPozDoD)
			{
				if (pozycja.IsKursNull() || pozycja.Kurs == 0)
				{
					if (pozycja.IsKwotaPozNettoWalNull() || pozycja.KwotaPozNettoWal == 0)
					{
						var dokument = ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(pozycja.Rok, pozycja.RodzajDokumentow, pozycja.NrSystemu, pozycja.CzyZaksFK, pozycja.Info1, pozycja.Info2, pozycja.Info3, pozycja.NrDokumentu);
						if (!dokument.IsKursNull() && dokument.Kurs != 0 && !pozycja.IsKwota1Null())
						{
							pozycja.Kurs = dokument.Kurs;
							int przelicznikKursu = !dokument.IsPrzelicznikKursuNull() && dokument.PrzelicznikKursu != 0 ? dokument.PrzelicznikKursu : 1;
							pozycja.KwotaPozNettoWal = Math.Round(pozycja.Kwota1 / dokument.Kurs * przelicznikKursu, 2, MidpointRounding.AwayFromZero);
						}
					}
				}
			}
		}

		/// <summary>
		/// For sales headers with system "1" and Info1 FK or FKZ, every position is given the
		/// header's ProcVAT1 and the matching sales VAT code. Its VAT is then recomputed from net,
		/// and rounding is corrected against the header totals.
		/// </summary>
		void ValvolinFakturyPoprawKwotyIProcentVAT(DSObceSystemy ds)
		{
			var daneV = from dok in ds.XIDokDoD where dok.RodzajDokumentow == "S" && dok.NrSystemu == "1" && (dok.Info1 == "FK" || dok.Info1 == "FKZ") select dok;
			foreach (var dokDodRow in daneV)
			{
				var proc = dokDodRow.ProcVAT1;
				var info = Infra.XInfra.XTabVat.DajObiektSprzedaz(okres.okresO, proc);

				var procDec = (decimal)proc / 100;

				var pozy = (from p in ds.XIPozDoD 
							where p.Rok == dokDodRow.Rok && 
								  p.RodzajDokumentow == dokDodRow.RodzajDokumentow && 
								  p.NrSystemu == dokDodRow.NrSystemu && 
								  p.CzyZaksFK == dokDodRow.CzyZaksFK && 
								  p.Info1 == dokDodRow.Info1 && 
								  p.Info2 == dokDodRow.Info2 && 
								  p.Info3 == dokDodRow.Info3 && 
								  p.NrDokumentu == dokDodRow.NrDokumentu 
							select p);

				foreach (var poz in pozy)
				{
					poz.ProcVat = proc;
					poz.PozVat = info.pozVat;
					// For example, Kwota1=99.99 at 23 gives 22.9977, which rounds to 23.00.
					// Because the query is deferred, the ToList calls below see these updated
					// rows.
					poz.Kwota2 = Math.Round(poz.Kwota1 * procDec, 2, MidpointRounding.AwayFromZero);
				}
				//korekta zaokrągleń
				Dictionary<short, NettoVatBrutto> dodajZaokraglenia = DajProcVatIKwotyNettoVat(dokDodRow);
				foreach (short procVat in dodajZaokraglenia.Keys)
				{
					var kwoty = dodajZaokraglenia[procVat];
					WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(procVat, kwoty.Netto, kwoty.Vat, pozy.ToList(), true, false);
				}
			}
		}

		/// <summary>
		/// For the selected headers that have positions with VAT, one extra position with Indeks
		/// "ZAL" is appended. Its net is the negated header Kwota1, and its VAT is the sum of the
		/// header's Vat1–Vat9 minus the VAT already on the positions. All other amounts are zero.
		/// </summary>
		void ValvolinFakturyZakupoweDopiszPozycje(DSObceSystemy ds)
		{
			var daneV = from d in ds.XIDokDoD where ((d.Info1 == "FZR" || d.Info1 == "FZRK" || d.Info1 == "FZRI") && (d.RodzajDokumentow == "S" && !d.IsKwota1Null())) || (d.RodzajDokumentow == "I" && d.NrSystemu == "1" && !d.IsKwota1Null()) select d;
			foreach (var dokDodRow in daneV)
			{
				var doRozliczenia = (from p in ds.XIPozDoD where p.Rok == dokDodRow.Rok && p.RodzajDokumentow == dokDodRow.RodzajDokumentow && p.NrSystemu == dokDodRow.NrSystemu && p.CzyZaksFK == dokDodRow.CzyZaksFK && p.Info1 == dokDodRow.Info1 && p.Info2 == dokDodRow.Info2 && p.Info3 == dokDodRow.Info3 && p.NrDokumentu == dokDodRow.NrDokumentu && !p.IsKwota2Null() select p.Kwota2);
				if (doRozliczenia.Any())
				{
					decimal rozliczono = dokDodRow.Kwota1;
					// Sums the header's nine Vat fields, counting a null field as 0.
					decimal nettoNaPozycjach = (dokDodRow.IsVat1Null() ? 0 : dokDodRow.Vat1) + (dokDodRow.IsVat2Null() ? 0 : dokDodRow.Vat2) + (dokDodRow.IsVat3Null() ? 0 : dokDodRow.Vat3) + (dokDodRow.IsVat4Null() ? 0 : dokDodRow.Vat4) + (dokDodRow.IsVat5Null() ? 0 : dokDodRow.Vat5) + (dokDodRow.IsVat6Null() ? 0 : dokDodRow.Vat6) + (dokDodRow.IsVat7Null() ? 0 : dokDodRow.Vat7) + (dokDodRow.IsVat8Null() ? 0 : dokDodRow.Vat8) + (dokDodRow.IsVat9Null() ? 0 : dokDodRow.Vat9);
					// Evaluated before the new row is added, so only the existing positions are
					// summed.
					decimal vatNaPozycjach = doRozliczenia.Sum();
					var pozrw = ds.XIPozDoD.NewXIPozDoDRow();
					pozrw.Rok = dokDodRow.Rok;
					pozrw.RodzajDokumentow = dokDodRow.RodzajDokumentow;
					pozrw.NrSystemu = dokDodRow.NrSystemu;
					pozrw.CzyZaksFK = dokDodRow.CzyZaksFK;
					pozrw.NrDokumentu = dokDodRow.NrDokumentu;
					pozrw.Info1 = dokDodRow.Info1;
					pozrw.Info2 = dokDodRow.Info2;
					pozrw.Info3 = dokDodRow.Info3;
					pozrw.Indeks = "ZAL";
					pozrw.Kwota1 = -rozliczono;
					pozrw.Kwota2 = nettoNaPozycjach - vatNaPozycjach;
					pozrw.Kwota3 = 0;
					pozrw.Kwota4 = 0;
					pozrw.Kwota5 = 0;
					pozrw.Kwota6 = 0;
					pozrw.Kwota7 = 0;
					pozrw.Kwota8 = 0;
					pozrw.Kwota9 = 0;
					pozrw.Kwota10 = 0;
					pozrw.Kwota11 = 0;
					var wierszeDodatkowe = from d in ds.XIDokDoD where d.RodzajDokumentow == pozrw.RodzajDokumentow && d.NrSystemu == pozrw.NrSystemu && d.NrDokumentu == pozrw.NrDokumentu && d.Info1 == pozrw.Info1 select d;
					var daneV_k = dokDodRow;
					var LpPozDok = (from p in ds.XIPozDoD where p.RodzajDokumentow == pozrw.RodzajDokumentow && p.NrSystemu == pozrw.NrSystemu && p.NrDokumentu == pozrw.NrDokumentu && p.Info1 == pozrw.Info1 select p).Count() + 1;
					pozrw.LpPozDok = LpPozDok;
					float procvatPoz = 0;
					if (pozrw.Kwota2 != 0)
					{
						// No 23 cap applies here. For example, header Kwota1=100, Vat sum 46 and
						// position VAT 23 give Kwota1=-100 and Kwota2=23, so the rate is -23. A
						// zero header Kwota1 with a non-zero Kwota2 throws on division, and the
						// outer catch ends the import.
						int ff = int.Parse((pozrw.Kwota2 / pozrw.Kwota1 * 100).ToString("F0"));
						procvatPoz = ff;
					}
					else if (daneV_k != null)
					{
						if (!daneV_k.IsSyWalNull() && daneV_k.SyWal != "PLN")
						{
							procvatPoz = -2;
						}
						else if (daneV_k.ProcVAT1 <= 0)
						{
							procvatPoz = daneV_k.ProcVAT1;
						}
						// The pair number is copied only when the computed VAT is zero.
						pozrw.NrPary = daneV_k.NrPary;
					}
					var liczbaWierszyXTabVat = from xv in ds.XTabVat where xv.ProcVat == procvatPoz && (pozrw.RodzajDokumentow == "Z" ? xv.PozAktywnaZakup : xv.PozAktywnaSprzedaz) select xv.PozVat;
					pozrw.ProcVat = procvatPoz;
					pozrw.PozVat = liczbaWierszyXTabVat.Count() > 0 ? liczbaWierszyXTabVat.FirstOrDefault() : "";
					if (liczbaWierszyXTabVat.Count() <= 0)
					{
						pozrw.ProcVat = procvatPoz;
					}
					pozrw.DataCzas = DateTime.Now;
					ds.XIPozDoD.AddXIPozDoDRow(pozrw);
				}
			}
		}

		#endregion

		#region decimal ParseDecimalDoGroszy(string s)
		decimal ParseDecimalDoGroszy(string s)
		{
			decimal wynik = 0;
			try
			{
				if (!String.IsNullOrWhiteSpace(s))
				{
					// Commas are turned into dots and the text is parsed with the invariant
					// culture. Text that cannot be parsed leaves the result at 0 without any
					// report.
					wynik = decimal.Parse(s.Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);
					// Only text with a decimal separator is scaled to grosze. Text without one is
					// taken as grosze already, so "5" returns 5 and "5.00" returns 500.
					if (s.Contains('.') || s.Contains(","))
						wynik *= 100.0M;
				}
				else wynik = 0;
			}
			catch
			{

			}
			return wynik;
		}
		#endregion

		#region decimal ParseDecimal(string s)
		decimal ParseDecimal(string s)
		{
			// Adding ".0" forces the scaling in ParseDecimalDoGroszy, so the value comes back in
			// units. For example, "5" becomes "5.0", then 500, then 5.
			s = s.Replace(',', '.');
			if (!s.Contains('.'))
				s += ".0";
			return ParseDecimalDoGroszy(s) / 100m;
		}
		#endregion
	}

	#endregion
}
