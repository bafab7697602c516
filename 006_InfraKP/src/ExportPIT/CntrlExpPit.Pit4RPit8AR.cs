/*
 * Turns a return's header and per-month tax rows into a flat dictionary keyed "P" plus a
 * three-digit field number, with one builder for each PIT-4R or PIT-8AR form layout. Each builder
 * first copies the PIT_Naglowek header strings into fixed keys. It then wraps every row in a
 * PIT_Wartosci_Platnik and walks that list. Each amount is placed at its field-plus-month key and
 * also added into monthly total blocks. The builders share this shape but differ in header keys,
 * total-block start fields and settlement handling. The filled dictionary is returned to the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

using CsvHelper;
using CsvHelper.Configuration;

using C1.C1Excel;

using Ms=System.Xml.Serialization;

namespace Infra.KP.ExportPIT {
	public partial class CntrlExpPit {
		#region PIT-4R
		/// <summary>
		/// Builds the PIT-4R layout that splits the payer data into P008_1..P008_3 and handles
		/// settlement rows. Each entry's amount lands at nrPola+month-1. It also feeds the month's
		/// totals at 45, 133 and 157, and its FRON value goes to the block at 97. The 45, 133 and
		/// 97 blocks take only entries whose own field number lies below the block's start. With no
		/// rows the result holds just the header keys.
		/// </summary>
		private Dictionary<string, string> Pit4R_4(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			// pRok must parse as an integer, so the default empty string throws FormatException
			// before any key is added.
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT = new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn);
				//W pitNag.pDanePl przechowywane są te wartość w formacie:
				//wartość,wartość,wartość
				string[] tab=pitNag.pDanePl.Split(',');
				// Reading tab[1] and tab[2] throws IndexOutOfRangeException unless pDanePl holds
				// at least two commas; an empty part just leaves its key out.
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P008_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P008_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P008_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					decimal zstDoWpl=rekZS.Podatek;
					int nrPola=rekZS.NrPolaPrzych;
					//nadpłata/dopłata
					bool czyRR=false;
					// A nonzero dopłata or nadpłata replaces the row's Podatek: each nonzero side
					// becomes its own entry flagged czyRR, so a row with both yields two entries.
					if(Math.Abs(rekZS.RozliczenieDoplata)+Math.Abs(rekZS.RozliczenieNadplata)>0) {
						czyRR=true;
						if(Math.Abs(rekZS.RozliczenieDoplata)>0) {
							zstDoWpl=rekZS.RozliczenieDoplata;
							dane.AktualizujWartosci(nrPola, rekZS.Mc, rekZS.IloscOsob, zstDoWpl, rekZS.FRON, czyRR);
							dlZbiorczyPIT.Add(dane);
							// A new object is taken so the nadpłata entry below is not written
							// into the one already listed.
							dane=new PIT_Wartosci_Platnik();
						}
						if(Math.Abs(rekZS.RozliczenieNadplata)>0) {
							// The nadpłata goes in negated and four fields further on: a row at
							// field 9 with nadpłata 120 in month 2 becomes field 13, amount -120,
							// and later key P014.
							zstDoWpl=-rekZS.RozliczenieNadplata;
							nrPola+=4;
							dane.AktualizujWartosci(nrPola, rekZS.Mc, rekZS.IloscOsob, zstDoWpl, rekZS.FRON, czyRR);
							dlZbiorczyPIT.Add(dane);
						}
					} else {
						dane.AktualizujWartosci(nrPola, rekZS.Mc, rekZS.IloscOsob, zstDoWpl, rekZS.FRON, czyRR);
						dlZbiorczyPIT.Add(dane);
					}
				}
				string klucz="";
				// Per-field amounts are written with Add, so two entries with the same field and
				// month throw ArgumentException; the totals go through DodajDecDoDict instead.
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					// Field 15 uses the same head-count and amount layout as field 9, so both map
					// through one block. nrPola is a copy, so the threshold tests below still see
					// the original field number.
					if(nrPola==15) nrPola=9;
					int iMc=rekZbPit.mc;
					// Months run 1..12 and each field reserves twelve consecutive numbers: field
					// 33 in March gives 33+3-1=35, key P035.
					int Numer=nrPola+iMc-1;
					// Field 9 holds six head counts, then six amounts, per half-year, so months
					// 7..12 skip past the first half's amounts: July gives 9+7-1+6=21.
					if(nrPola==9) Numer=Numer+(iMc>6 ? 6 : 0);
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					// The head count goes to the computed key and the amount six fields on: March
					// puts people at P011 and tax at P017, July at P021 and P027.
					if(nrPola==9) {
						xmlPIT.Add(klucz, rekZbPit.ileOsob.ToString(""));
						Numer=Numer+6;
						klucz="P"+Numer.ToString().PadLeft(3, '0');
					}
					// The field itself gets the absolute amount, so a nadpłata shows positive
					// there, while the totals below receive the signed value and are reduced by
					// it.
					if(rekZbPit.czyRR) DodajDecDoDict(xmlPIT, klucz, Math.Abs(rekZbPit.podatek));
					else DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					// 45 Razem zaliczki pobrane i wpłacone ( wiersz 09+ wiersz 11
					// oraz dodać zaliczki bezpośrednie (wiersz 05+ wiersz 06+ wiersz 07)
					if(rekZbPit.nrPolaPrzych<45) {
						// Only entries with a field number below 45 reach this total; December
						// lands on 45+12-1=56, key P056.
						Numer=45+iMc-1;
						klucz="P"+Numer.ToString().PadLeft(3, '0');
						DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					}
					// 133 Razem do pobrania lub do wpłaty
					if(rekZbPit.nrPolaPrzych<133) {
						// Same threshold rule at 133; December lands on P144.
						Numer=133+iMc-1;
						klucz="P"+Numer.ToString().PadLeft(3, '0');
						DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					}
					// 157 WARTOŚĆ podatku / zaliczki wiersz 45 albo 11
					Numer=157+iMc-1;
					// This total has no threshold, so every entry, settlements included, reaches
					// P157..P168.
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					// 97 FRoŚP
					if(rekZbPit.nrPolaPrzych<97) {
						// FRON values, not tax, feed this block; December gives P108.
						Numer=97+iMc-1;
						klucz="P"+Numer.ToString().PadLeft(3, '0');
						DodajDecDoDict(xmlPIT, klucz, rekZbPit.fron);
					}
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-4R WZT
		#region PIT-4R
		/// <summary>
		/// Builds the PIT-4R layout that keeps the payer data whole in P008 and fills the address
		/// into P009..P018. Rows carry only Podatek, with no settlement handling. Every row feeds
		/// the totals at 55, 143 and 167, and its FRON value the block at 107, with no field-number
		/// threshold.
		/// </summary>
		private Dictionary<string, string> Pit4R_3(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn);
				xmlPIT.Add("P008", pitNag.pDanePl);
				xmlPIT.Add("P009", pitNag.pKraj);
				xmlPIT.Add("P010", pitNag.pWojew);
				xmlPIT.Add("P011", pitNag.pPowiat);
				xmlPIT.Add("P012", pitNag.pGmina);
				xmlPIT.Add("P013", pitNag.pUlica);
				xmlPIT.Add("P014", pitNag.pNrDom);
				xmlPIT.Add("P015", pitNag.pNrLokal);
				xmlPIT.Add("P016", pitNag.pMiasto);
				xmlPIT.Add("P017", pitNag.pKodPoczt);
				xmlPIT.Add("P018", pitNag.pPoczta);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					// Field 25 shares field 19's head-count and amount layout, so it is remapped
					// before the key is computed.
					if(nrPola==25) nrPola=19;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					// Months 1..6 put head counts at 19..24 and amounts at 25..30; July gives
					// 19+7-1+6=31, so its amount lands at P037.
					if(nrPola==19) Numer=Numer+(iMc>6 ? 6 : 0);
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					if(nrPola==19) {
						xmlPIT.Add(klucz, rekZbPit.ileOsob.ToString(""));
						Numer=Numer+6;
						klucz="P"+Numer.ToString().PadLeft(3, '0');
					}
					// Add throws ArgumentException if two rows share field and month;
					// decimal.ToString("") formats like the default, in the current culture.
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					// Every row, whatever its field, is added into the month's slot of the block
					// at 55; May gives 55+5-1=59, P059.
					Numer=55+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					//143 Razem zaliczki pobrane i wpłacone ( wiersz 09+ wiersz 10)
					//oraz dodać zaliczki bezpośrednie (wiersz 05 + wiersz 06 + wiersz 07)
					Numer=143+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					// 167 Razem do pobrania lub do wpłaty
					Numer=167+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					// 107 FRoŚP
					Numer=107+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.fron);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-4R MPG...
		#region PIT-8AR
		/// <summary>
		/// Builds the PIT-8AR layout with P007 fixed to 1, the prevailing income type in P008 and
		/// the payer data split into P009_1..P009_3. Each row's amount is placed at its
		/// field-plus-month key and added into two twelve-month total blocks starting at 430 and
		/// 454. P466 is then set to 2.
		/// </summary>
		private Dictionary<string, string> Pit8AR_14(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", "1"); // tu "1" rodzaj dokumentu
				xmlPIT.Add("P008", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P009_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P009_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P009_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				//do dlZbiorczyPIT trafiają wszystkie osp (taka struktura przeszłą), a następnie
				//poszczególne wartości są przypisywane poniżej do klucza
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {

					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					// A row whose key falls on a header key, such as field 1 in April giving P004,
					// throws here because Add does not overwrite.
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					// January goes to P430 and P454, December to P441 and P465, so the second
					// block ends just before P466.
					Numer=430+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=454+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);

				}
				// A constant 2, written whatever the rows hold, even when there are none.
				xmlPIT.Add("P466", "2");
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od15
		#region PIT-8AR
		/// <summary>
		/// Fills the same keys as Pit8AR_14 in the same way, with total blocks at 430 and 454 and
		/// P466 set to 2.
		/// </summary>
		private Dictionary<string, string> Pit8AR_13(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", "1"); // tu "1" rodzaj dokumentu
				xmlPIT.Add("P008", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P009_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P009_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P009_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				//do dlZbiorczyPIT trafiają wszystkie osp (taka struktura przeszłą), a następnie
				//poszczególne wartości są przypisywane poniżej do klucza
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					Numer=430+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=454+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);

				}
				xmlPIT.Add("P466", "2");
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od14 SŁużby MW
		#region PIT-8AR
		/// <summary>
		/// Same header layout as Pit8AR_14, but the totals go to the blocks at 394 and 454's place
		/// is taken by 418, and no P466 is written.
		/// </summary>
		private Dictionary<string, string> Pit8AR_10(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", "1"); // tu "1" rodzaj dokumentu
				xmlPIT.Add("P008", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P009_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P009_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P009_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				//do dlZbiorczyPIT trafiają wszystkie osp (taka struktura przeszłą), a następnie
				//poszczególne wartości są przypisywane poniżej do klucza
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					// December reaches P405 here and P429 in the next block.
					Numer=394+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=418+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od11
		#region PIT-8AR
		/// <summary>
		/// Same keys and total blocks at 394 and 418 as Pit8AR_10.
		/// </summary>
		private Dictionary<string, string> Pit8AR_9(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", "1"); // tu "1" rodzaj dokumentu
				xmlPIT.Add("P008", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P009_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P009_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P009_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				//do dlZbiorczyPIT trafiają wszystkie osp (taka struktura przeszłą), a następnie
				//poszczególne wartości są przypisywane poniżej do klucza
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					Numer=394+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=418+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od10 p8 - SŁużby MW
		#region PIT-8AR
		/// <summary>
		/// Same header layout as Pit8AR_10, with the two total blocks moved to 322 and 346.
		/// </summary>
		private Dictionary<string, string> Pit8AR_8(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", "1"); // tu "1" rodzaj dokumentu
				xmlPIT.Add("P008", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P009_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P009_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P009_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				//do dlZbiorczyPIT trafiają wszystkie osp (taka struktura przeszłą), a następnie
				//poszczególne wartości są przypisywane poniżej do klucza
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					// Months 1..12 fill P322..P333; the block at 346 covers P346..P357.
					Numer=322+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=346+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od10 = SŁużby MW
		#region PIT-8AR
		/// <summary>
		/// Builds a PIT-8AR layout with no fixed document type, so the prevailing income type takes
		/// P007 and the payer data P008_1..P008_3. The totals go to the blocks at 321 and 345.
		/// </summary>
		private Dictionary<string, string> Pit8AR_7(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				// As in the other splits, pDanePl needs at least two commas or tab[1] throws
				// IndexOutOfRangeException.
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P008_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P008_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P008_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					Numer=321+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=345+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od10
		#region PIT-8AR
		/// <summary>
		/// Same header layout as Pit8AR_7, with total blocks at 177 and 201.
		/// </summary>
		private Dictionary<string, string> Pit8AR_5(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P008_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P008_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P008_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					// March gives 177+3-1=179 here and 201+3-1=203 below.
					Numer=177+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=201+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od8
		#region PIT-8AR
		/// <summary>
		/// Same header layout as Pit8AR_7, with total blocks at 165 and 189.
		/// </summary>
		private Dictionary<string, string> Pit8AR_3(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				string[] tab=pitNag.pDanePl.Split(',');
				if(!string.IsNullOrEmpty(tab[0])) xmlPIT.Add("P008_1", tab[0]);
				if(!string.IsNullOrEmpty(tab[1])) xmlPIT.Add("P008_2", tab[1]);
				if(!string.IsNullOrEmpty(tab[2])) xmlPIT.Add("P008_3", tab[2]);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT;
				dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					Numer=165+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=189+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od7-
		#region PIT-8AR
		/// <summary>
		/// Builds the PIT-8AR layout that stores the payer data whole in P008 and the address in
		/// P009..P018, with totals at 175 and 199. pDanePl is not split here, so it needs no
		/// commas.
		/// </summary>
		private Dictionary<string, string> Pit8AR_2(PIT_Naglowek pitNag, DSExportPit.RobPIT03Row[] rekordyDoPitu) {
			int PRok=int.Parse(pitNag.pRok);
			Dictionary<string, string> xmlPIT=new Dictionary<string, string>();
			try {
				xmlPIT.Add("P001", pitNag.pNIP);
				xmlPIT.Add("P004", pitNag.pRok);
				xmlPIT.Add("P005", pitNag.pUS);
				xmlPIT.Add("P006", pitNag.pCel);
				xmlPIT.Add("Nazwa", pitNag.pNazwaS);
				xmlPIT.Add("P007", pitNag.pRodzajPlatn); // Przeważający rodzaj przychodu
				xmlPIT.Add("P008", pitNag.pDanePl);
				xmlPIT.Add("P009", pitNag.pKraj);
				xmlPIT.Add("P010", pitNag.pWojew);
				xmlPIT.Add("P011", pitNag.pPowiat);
				xmlPIT.Add("P012", pitNag.pGmina);
				xmlPIT.Add("P013", pitNag.pUlica);
				xmlPIT.Add("P014", pitNag.pNrDom);
				xmlPIT.Add("P015", pitNag.pNrLokal);
				xmlPIT.Add("P016", pitNag.pMiasto);
				xmlPIT.Add("P017", pitNag.pKodPoczt);
				xmlPIT.Add("P018", pitNag.pPoczta);
				List<PIT_Wartosci_Platnik> dlZbiorczyPIT=new List<PIT_Wartosci_Platnik>();
				foreach(DSExportPit.RobPIT03Row rekZS in rekordyDoPitu) {
					PIT_Wartosci_Platnik dane=new PIT_Wartosci_Platnik();
					dane.AktualizujWartosci((int)rekZS.NrPolaPrzych, rekZS.Mc, rekZS.IloscOsob, rekZS.Podatek, rekZS.FRON);
					dlZbiorczyPIT.Add(dane);
				}
				string klucz="";
				foreach(PIT_Wartosci_Platnik rekZbPit in dlZbiorczyPIT) {
					int nrPola=rekZbPit.nrPolaPrzych;
					int iMc=rekZbPit.mc;
					int Numer=nrPola+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					xmlPIT.Add(klucz, rekZbPit.podatek.ToString(""));
					Numer=175+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
					Numer=199+iMc-1;
					klucz="P"+Numer.ToString().PadLeft(3, '0');
					DodajDecDoDict(xmlPIT, klucz, rekZbPit.podatek);
				}
			} catch {
				throw;
			}
			return xmlPIT;
		}
		#endregion PIT-8AR od7-
	}
}
