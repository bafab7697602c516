/*
 * Turns one imported bank statement (a header and its detail rows) into a ledger document with
 * entries and settlement rows, saves it, and marks the statement as posted. DekretujWyciag makes
 * sure the period's data source and "IB" document type exist, then loads the statement details,
 * identification parameters and settlements into ds. Each detail row that has no entries yet is
 * posted either straight to an account or through a posting scheme. Straight postings add an entry
 * row, then a settlement row, then split that settlement row across the row's statement
 * settlements. The fields ds and dsObsDowodu are shared by all methods here, and dsObsDowodu is
 * replaced at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;
using Infra.Standardy;
using Infra.NFK.WprowadzanieDokumentow;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.Wyciagi
{
	public partial class CntrlWyciagi
	{
		public void DekretujWyciag(
			 HBWBImpNag hbwbNag,
			 FKDowNag fkDowNag,
			IRaportPostepu reporter)
		{
			// The data source record is created only when it is missing for this period and
			// loginWyc, so posting a second statement adds no duplicate.
			if (!FKZrodloDanych.CzyIstnieje(fkDowNag.okresO.Value, loginWyc))
			{
				var xrd = new FKZrodloDanych(
					fkDowNag.okresO.Value,
					loginWyc,
					"Wyciągi",
					"Wyciągi bankowe",
					false,
					upr.Login, DateTime.Now, upr.Login, DateTime.Now);
				xrd.Dopisz();
			}
			// Same rule for the "IB" document type in the period.
			if (!FKDokumenty.CzyIstnieje(fkDowNag.okresO.Value, "IB"))
			{
				var fkd = new FKDokumenty(
					fkDowNag.okresO.Value,
					"IB",
					"Wyciągi bankowe",
					false, true,
					loginWyc,
					DateTime.Now, loginWyc, DateTime.Now);
				fkd.Dopisz();
			}
			// A new dataset per call and a cleared ds keep rows from a previously posted statement
			// out of this document.
			dsObsDowodu = new DSFKObslugaDowodu();
			this.ds.Clear();
			DopiszFKDowNag(fkDowNag);
			// Index 0 relies on DopiszFKDowNag having added this header as the first row of the
			// new dataset.
			var rwDowNag = this.dsObsDowodu.FKDowNag[0];

			#region  przygotowanie do dekretowania
			HBWBImpDet.DajWszystkoDlaNaglowka(hbwbNag.rok.Value, hbwbNag.kontoKlucz, hbwbNag.impNrWb.Value, ds);
			//parametry identyfikacji
			DajParametryIdentyfikacjiKonta(ds);
			//rozrachunki
			HBWBImpDetRozrachunki.DajWszystkoDlaNaglowka(hbwbNag.rok.Value, hbwbNag.kontoKlucz, hbwbNag.impNrWb.Value, ds);

			var wbDetTabela = ds.HBWBImpDet.Where(rw => rw.ImpNrWB == hbwbNag.impNrWb).ToList();
			var wbDetRozrTabela = ds.HBWBImpDetRozrachunki.Where(rw => rw.ImpNrWB == hbwbNag.impNrWb).ToList();

			#endregion

			#region petla po hbwbDet
			reporter.RaportWiadomosc("Tworzenie dekretów, proszę czekać...");
			reporter.RaportPoczatekPracy(wbDetTabela.Count);
			foreach (var rwWBDet in wbDetTabela)
			{
				reporter.RaportPostep(1);

				// Entry rows carry the detail's InfraLpWB as text in DekretDokNr, so a detail that
				// already has entry lines in this document is skipped.
				var tmpWBDetRozr = rwWBDet.InfraLpWB.ToString();
				var cntLinii = dsObsDowodu.FKDekrety.Where(rw => rw.DekretDokNr == tmpWBDetRozr).ToList().Count;
				if (cntLinii == 0) //nie ma linii dekretów dla danej pozycji wyciągu
				{
					#region podpięte rozrachunki wyciągu bankowego i wybrano rozliczenie w obrębie wyciągu
					var r = wbDetRozrTabela.Where(rw => rw.InfraLpWB == rwWBDet.InfraLpWB).Select(rw => HBWBImpDetRozrachunki.DataRow2HBWBImpDetRozrachunki(rw)).ToList();
					// When pairing goes by settlements, the detail is posted once per ledger
					// account of its settlements. For example, a 1000 detail with settlements of
					// 600 on account A and 400 on account B gives a 600 posting to A and a 400
					// posting to B. The row's amounts and account are overwritten in place before
					// each posting, so afterwards the row holds the last group's values.
					if (rwWBDet.InfraAlgPary == InfraAlgParaWgRozrachunkow)
					{
						var rPodzielone = r.GroupBy(g => g.kontoKsiegowe).Select(
						 grupa => new { KontoKsiegowe = grupa.Key, Rozrachunki = grupa.ToArray() });
						//jesli najpierw rozliczenie, a potem dekretacja
						//aktualizacja kwot dekretów do stanu po rozlizeniu- pozostalych niedekretow
						var kwotaPLN1 = rwWBDet.ImpKwotaPLN;
						var kwotaWAL1 = rwWBDet.ImpKwotaWAL;

						foreach (var d in rPodzielone)
						{
							var tmpKonto = d.KontoKsiegowe;
							var tmp = d.Rozrachunki;
							// Sum skips null amounts, and GetValueOrDefault turns an all-null
							// group into 0.
							var kwR = tmp.Sum(r1 => r1.kwotaRozlWyciagu).GetValueOrDefault() ;
							var walR = tmp.Sum(r1 => r1.kwotaRozlWyciaguWal).GetValueOrDefault();

							var kwotaPLN2 = kwR;
							var kwotaWAL2 = walR;

							kwotaPLN1 -= kwotaPLN2;
							kwotaWAL1 -= kwotaWAL2;

							rwWBDet.ImpKwotaPLN = kwotaPLN2;
							rwWBDet.ImpKwotaWAL = kwotaWAL2;
							rwWBDet.KontoKsiegowe = tmpKonto;
							HBWyciagBankowy_DekretujKonto(hbwbNag, rwDowNag, rwWBDet, tmp);
						}
						// Skips the plain-account and scheme branches for this detail.
						continue;//nastepny wiersz wyciagu
					}
					#endregion


					// An empty InfraSchemat means a direct account posting; any other value is
					// used as the scheme code.
					if (string.IsNullOrEmpty(rwWBDet.InfraSchemat)) //dla kont zwykłych
						HBWyciagBankowy_DekretujKonto(hbwbNag, rwDowNag, rwWBDet, r);
					else //dla kont ze schematem
						HBWyciagBankowy_DekretujSchemat(dsObsDowodu, hbwbNag, rwWBDet, r);
				}
			}
			#endregion

			#region tworzenie rekordu FKDekrety do filtrowania dekretow
			// This entry row is appended after the loop, so it never becomes the last row that
			// HBWyciagBankowy_DekretujKonto reads right after its own append. It is also included
			// in the totals below.
			DopiszFKDekret(null, rwDowNag, hbwbNag, null);
			#endregion

			#region zapis dekretów do BD
			var cntrlObsDowod = new CntrlObslugaDowodow(upr, okres);
			//sumowanie Obrotów WN, MA
			try
			{
				// Running totals of both sides over every entry row; they decide the document
				// status.
				decimal dekretObWN = 0;
				decimal dekretObMA = 0;

				reporter.RaportWiadomosc("Zapis dekretów do bazy, proszę czekać......");
				reporter.RaportPoczatekPracy(dsObsDowodu.FKDekrety.Rows.Count);
				foreach (DSFKObslugaDowodu.FKDekretyRow xrDekret in dsObsDowodu.FKDekrety.Rows)
				{
					reporter.RaportPostep(1);
					dekretObWN += xrDekret.DekretKwotaWN;
					dekretObMA += xrDekret.DekretKwotaMA;
					xrDekret.FKDekretKlucz = "";

					var okresSprawozdawczy = FKOkresySprawozdawcze.DajObiekt(xrDekret.OkresO, xrDekret.Rok, xrDekret.Mies);
					// Turnover is updated only for a side that has an account, using that side's
					// amount.
					if (!xrDekret.IsKontoWNNull())
					{
						var tpkGrupaKonta = XTPKOpis.DajObiekt((int)xrDekret.OkresO, xrDekret.KontoWN);
						ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okresSprawozdawczy, tpkGrupaKonta, xrDekret.DekretKwotaWN, "WN");
					}
					if (!xrDekret.IsKontoMANull())
					{
						var tpkGrupaKonta = XTPKOpis.DajObiekt((int)xrDekret.OkresO, xrDekret.KontoMA);
						ObsDokFunkcje.FUNAktualizacjaTPKObrotyBiezace(okresSprawozdawczy, tpkGrupaKonta, xrDekret.DekretKwotaMA, "MA");
					}
				}

				// Balanced totals take the status from the parameters; for example, WN 1000.00
				// against MA 999.99 gives "N".
				if (dekretObWN == dekretObMA)
				{
					rwDowNag.DowodStatus = CntrlObslugaDowodow.DajStatusZbilansowanyWgParametrow(upr, okres);
				}
				else
				{
					rwDowNag.DowodStatus = "N";
				}
				rwDowNag.DowodObWN = dekretObWN;
				rwDowNag.DowodObMA = dekretObMA;

				// AcceptChanges leaves every row Unchanged before the dataset is handed to
				// ZapiszDowod.
				this.dsObsDowodu.AcceptChanges();
				cntrlObsDowod.ZapiszDowod(dsObsDowodu, false, null, null);

				// Runs only if the save did not throw. It links the statement header to the saved
				// document number, register and period, and sets fKStatus to '1'.
				hbwbNag.fKNrDowodu = fkDowNag.dowodNr;
				hbwbNag.fKRejestr = fkDowNag.syRejestru;
				hbwbNag.fKRok = fkDowNag.rok;
				hbwbNag.fKMc = fkDowNag.mies;
				hbwbNag.fKOperator = upr.Login;
				hbwbNag.fKStatus = '1';
				hbwbNag.fKData = DateTime.Now;

				hbwbNag.Modyfikuj();
			}
			catch (Exception)
			{
				throw;
			}
			#endregion

		}




		#region Dekretowanie

		/// <summary>
		/// Dodajemy na koniec wiersz FKDekrety
		/// </summary>
		/// <param name="rwWBNag"></param>
		/// <param name="rwDekNag"></param>
		/// <param name="rwWBDet"></param>
		/// <param name="lstHBWBDRozr"></param>
		void HBWyciagBankowy_DekretujKonto(
			 HBWBImpNag rwWBNag,
		DSFKObslugaDowodu.FKDowNagRow rwDekNag,
		 DSDysponowanieWyciagow.HBWBImpDetRow rwWBDet,
		IList<HBWBImpDetRozrachunki> lstHBWBDRozr)
		{
			// Adds the entry row, then its settlement row, then spreads that settlement row over
			// the statement settlements when there are any.
			DopiszFKDekret(rwWBDet, rwDekNag, rwWBNag, null);

			// Relies on DopiszFKDekret appending at the end of FKDekrety.
			var rDekret = dsObsDowodu.FKDekrety[dsObsDowodu.FKDekrety.Count - 1];
			if (rDekret.DekretDokNr != rwWBDet.InfraLpWB.ToString())//bezpiecznik
				Debugger.Break();
			DopiszFKRDekret(rwWBDet, rDekret);

			if (lstHBWBDRozr.Count > 0)
				ZmienRDekretWgRozliczeniaWieluRDekretow(dsObsDowodu, rwWBDet, lstHBWBDRozr);
		}

		/// <summary>
		/// If no scheme with this code exists in the period, nothing is posted for the detail and
		/// no message is shown.
		/// </summary>
		void HBWyciagBankowy_DekretujSchemat(
			 DSFKObslugaDowodu dsDowod,
			HBWBImpNag rwWBNag,
			DSDysponowanieWyciagow.HBWBImpDetRow rwWBDet,
			List<HBWBImpDetRozrachunki> lstHBWBDRozr)
		{
			var schemat = rwWBDet.InfraSchemat;

			var kmplSchemat = FKSchematyWykaz.DajObiekt(okres.okresO, schemat);
			if (kmplSchemat != null)
			{
				var generator = new Generator(schemat, upr, okres);

				VDaneWalutowe daneWalutowe;
				// Empty or PLN currency uses rate 1 with today's date. Otherwise the detail's
				// value date and rate are used, with a conversion unit of 1 when the currency is
				// not listed.
				if (string.IsNullOrEmpty(rwWBNag.impWaluta) || string.Equals(rwWBNag.impWaluta, "PLN", StringComparison.OrdinalIgnoreCase))
				{
					daneWalutowe = new VDaneWalutowe("PLN", DateTime.Today, 1, 1, "PLN", 1, 1);
				}
				else
				{
					var jednPrzelicz = XWykazWalut.DajObiekt(rwWBNag.impWaluta)?.jePrzelicz ?? 1;
					daneWalutowe = new VDaneWalutowe(rwWBNag.impWaluta, rwWBDet.ImpDataWaluty, rwWBDet.ImpKurs, jednPrzelicz, "PLN", 1, 1);
				}

				//analityki i kwoty "do ręki"
				var daneSchematu = new DSWykonanieSchematow();
				if (!rwWBDet.IsSySlowNull() && !rwWBDet.IsSyKthNull())
					daneSchematu.Analityki.AddAnalitykiRow(rwWBDet.SySlow, "", rwWBDet.SyKth, "");
				// The amount key joins the operation code and side, e.g. code "K1" and side "C"
				// give "K1_C".
				daneSchematu.Kwoty.AddKwotyRow(string.Format("{0}_{1}", rwWBDet.ImpKodOperacjiKlucz, rwWBDet.ImpStrona), rwWBDet.ImpKwotaWAL, rwWBDet.ImpKwotaPLN);

				// The description is both text fields joined, padded to 40 characters and cut at
				// 40, then trimmed. InfraLpWB as the document number matches the duplicate check
				// in DekretujWyciag.
				generator.GeneratorBezOkna(
					dsDowod,
					daneSchematu,
					kmplSchemat,
					true, // notuj propozycję
					false, // uzupełnij ręcznie
					(rwWBDet.ImpTresc1 + rwWBDet.ImpTresc2).PadRight(40).Substring(0, 40).Trim(),
					0,
					rwWBDet.InfraNrPary,
					new DateTime(1, 1, 1),
					daneWalutowe,
					rwWBDet.InfraLpWB.ToString(),
					rwWBDet.ImpDataWaluty,
					rwWBDet.ImpDataWaluty,
					true,
					'R',
					rwWBDet.ImpKwotaPLN, rwWBDet.ImpKwotaPLN, rwWBDet.ImpKwotaPLN, ""
					);

				// Errors and remarks only show message boxes; posting continues and the
				// settlements are still split.
				var bledy = generator.BledyWykonaniaSchematu;
				if (bledy.Length != 0)
				{
					MessageBox.Show("Wystąpiły błędy przy dekretacji: " + Environment.NewLine + string.Join(Environment.NewLine, bledy),
						"Błędy dekretacji", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
				var uwagi = generator.UwagiWykonaniaSchematu;
				if (uwagi.Length != 0)
				{
					MessageBox.Show("Wystąpiły uwagi przy dekretacji: " + Environment.NewLine + string.Join(Environment.NewLine, uwagi),
						"Uwagi przy dekretacji", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}

				//dopisanie rozrachunkow wyciagu
				ZmienRDekretWgRozliczeniaWieluRDekretow(dsDowod, rwWBDet, lstHBWBDRozr);
			}
		}

		/// <summary>
		/// Splits the last settlement row into one row per statement settlement and keeps the split
		/// amounts equal to the original balance.
		/// </summary>
		private static void ZmienRDekretWgRozliczeniaWieluRDekretow(
		 DSFKObslugaDowodu dsDowod,
		DSDysponowanieWyciagow.HBWBImpDetRow rwWBDet,
		IList<HBWBImpDetRozrachunki> lstHBWBDRozr)
		{
			if (lstHBWBDRozr.Count > 0)
			{
				// Acts only when the last row carries the detail's pair number, that is, when the
				// row was just added for this detail.
				var rDekret = dsDowod.FKRDekrety[dsDowod.FKRDekrety.Count - 1];
				if (rDekret != null && rDekret.NrPary == rwWBDet.InfraNrPary)
				{
					var saldoRozlWN = rDekret.SaldoRozlWN;
					var saldoRozlMA = rDekret.SaldoRozlMA;
					decimal saldoRozlWNSum = 0;
					decimal saldoRozlMASum = 0;

					decimal kursRozl;
					// Rate per unit, e.g. KursRozl 420 with unit 100 gives 4.20; a zero unit
					// leaves the raw rate.
					if (rDekret.KursJednPrzelRozl != 0)
						kursRozl = rDekret.KursRozl / rDekret.KursJednPrzelRozl;
					else
						kursRozl = rDekret.KursRozl;

					for (int i = 0; i < lstHBWBDRozr.Count; i++)
					{
						var hbwbimdRozr = lstHBWBDRozr[i];
						DSFKObslugaDowodu.FKRDekretyRow rwRDekretNowy;
						// The first settlement reuses the existing row. Each later one is a copy
						// with its own position and pair number and is appended at the end.
						if (i == 0)
							rwRDekretNowy = rDekret;
						else
						{
							rwRDekretNowy = dsDowod.FKRDekrety.NewFKRDekretyRow();
							Bazy.Narzedzia.KopiujWiersz(rDekret, rwRDekretNowy);
						}
						rwRDekretNowy.NrPozycjiRozr = (short)(i + 1);
						rwRDekretNowy.NrPary = hbwbimdRozr.nrPary;
						if (rDekret.ZStrony == "WN")
						{
							rwRDekretNowy.SaldoRozlWalWN = hbwbimdRozr.kwotaRozlWyciaguWal.GetValueOrDefault();
							// The PLN value is the foreign amount times the rate, rounded to 2
							// places away from zero; e.g. 33.335 at rate 1 gives 33.34.
							rwRDekretNowy.SaldoRozlWN = Math.Round(hbwbimdRozr.kwotaRozlWyciaguWal.GetValueOrDefault() * kursRozl, 2, MidpointRounding.AwayFromZero);
							saldoRozlWNSum += rwRDekretNowy.SaldoRozlWN;
						}
						else
						{
							rwRDekretNowy.SaldoRozlWalMA = hbwbimdRozr.kwotaRozlWyciaguWal.GetValueOrDefault();
							rwRDekretNowy.SaldoRozlMA = Math.Round(hbwbimdRozr.kwotaRozlWyciaguWal.GetValueOrDefault() * kursRozl, 2, MidpointRounding.AwayFromZero);
							saldoRozlMASum += rwRDekretNowy.SaldoRozlMA;
						}
						if (i != 0)
							dsDowod.FKRDekrety.AddFKRDekretyRow(rwRDekretNowy);
					}
					//dopasowanie rozliczeń do dekretu
					if (saldoRozlWN != saldoRozlWNSum)
					{
						// The rounding difference goes to the last row of the table, i.e. the last
						// split row. For example, 100.00 split into three settlements of 33.33
						// sums to 99.99, so the last row gets +0.01. saldoRozlWN was read before
						// the first row was overwritten.
						var roznica = saldoRozlWN - saldoRozlWNSum;
						dsDowod.FKRDekrety[dsDowod.FKRDekrety.Count - 1].SaldoRozlWN += roznica;
					}
					if (saldoRozlMA != saldoRozlMASum)
					{
						var roznica = saldoRozlMA - saldoRozlMASum;
						dsDowod.FKRDekrety[dsDowod.FKRDekrety.Count - 1].SaldoRozlMA += roznica;
					}

				}
			}
		}
		#endregion

		#region schemat dekrtetacji rozrachunków bieżących - TPK wyciągów

		/// <summary>
		/// Dodanie wiersza rozrachunkowego TPK wyciągów bankowych
		/// pomiędzy obsługą rozliczeń zatwierdzonych a dopisywanych dokumentem
		/// </summary>
		/// <param name="rWBDet">wiersz szczegółowy wyciągu bankowego</param>
		/// <param name="rwDek">wiersz dekretu</param>
		private void DopiszFKRDekret(
			 DSDysponowanieWyciagow.HBWBImpDetRow rWBDet,
			 DSFKObslugaDowodu.FKDekretyRow rwDek
			)
		{
			//Sprawdzenie czy konto z pozycji wyciagu jest w TPKGrupa
			string tmpKonto = rWBDet.KontoKsiegowe;
			// When the account is not in the TPK list, it is saved through KontrolkaKonto and
			// looked up again.
			var xtpk = XTPKOpis.DajObiekt((int)rWBDet.OkresO, tmpKonto);
			if (xtpk == null)
			{
				var tpkCont = new KontrolkaKonto()
				{
					Konto = tmpKonto,
				};
				tpkCont.ZapiszKonta();
				xtpk = XTPKOpis.DajObiekt((int)rWBDet.OkresO, tmpKonto);
			}
			if (xtpk == null) //jeśli nie dodano od razu du TPK to koniec obsługi FKRDekret, to jest tworzenie tego rekordu
				return;

			// Only settlement-type, postable accounts get a settlement row.
			if (!xtpk.rozrachunkowe || !xtpk.ksiegowalny)
				return;

			string symbolDokParyRozrachunkowej = null;//symbol dokumentu rozrachunków bieżących utworzony na potrzeby tej dekretacji
			// Parameters are matched by account key and period, and the first match is used. Side
			// "C" takes the receivables symbol, and any other side takes the payables symbol.
			var tmp = ds.HBWBKontoParametr.Where(r => r.KontoKlucz == rWBDet.KontoKlucz && r.OkresO == rWBDet.OkresO).ToList();
			var rozrachWbDet = tmp.FirstOrDefault();
			symbolDokParyRozrachunkowej =
				rWBDet.ImpStrona == "C" ? rozrachWbDet.SymbolDokParyOdb : rozrachWbDet.SymbolDokParyDost;

			// The exception is not caught in DekretujWyciag, so it stops the whole posting before
			// anything is saved.
			if (string.IsNullOrEmpty(symbolDokParyRozrachunkowej))
			{
				throw new
				 BrakParametruException(
				"Nie określono symbolu dla dokumentu pary w parametrach identyfikacji danych z wyciągu bankowego (SyRozrachTran). Proszę określić ten parametr. Dekretacja niemożliwa.",
				BladBrakPrametrowRozrachTran);
			}

			// The settlement row takes its period, document, position and entry number from the
			// entry row, which ties it to that entry.
			var rwDekRozrachTran = dsObsDowodu.FKRDekrety.NewFKRDekretyRow();
			rwDekRozrachTran.OkresO = rwDek.OkresO;
			rwDekRozrachTran.Rok = rwDek.Rok;
			rwDekRozrachTran.Mies = rwDek.Mies;
			rwDekRozrachTran.DowodNr = rwDek.DowodNr;

			rwDekRozrachTran.NrPozycjiKs = rwDek.NrPozycjiKs;
			rwDekRozrachTran.NrDekretu = rwDek.NrDekretu;

			// Side "C" puts the PLN amount on MA, and any other side puts it on WN. The
			// foreign-currency balance repeats the PLN amount with rate 1.
			rwDekRozrachTran.ZStrony = rWBDet.ImpStrona == "C" ? "MA" : "WN";
			rwDekRozrachTran.NrPozycjiRozr = 1;
			rwDekRozrachTran.RodzOperRozr = "";
			rwDekRozrachTran.StatusR = "N";
			if (rWBDet.ImpStrona == "C")
			{
				rwDekRozrachTran.SaldoRozlWN = 0;
				rwDekRozrachTran.SaldoRozlWalWN = 0;
				rwDekRozrachTran.SaldoRozlMA = rWBDet.ImpKwotaPLN;
				rwDekRozrachTran.SaldoRozlWalMA = rWBDet.ImpKwotaPLN;
			}
			else
			{
				rwDekRozrachTran.SaldoRozlWN = rWBDet.ImpKwotaPLN;
				rwDekRozrachTran.SaldoRozlWalWN = rWBDet.ImpKwotaPLN;

				rwDekRozrachTran.SaldoRozlMA = 0;
				rwDekRozrachTran.SaldoRozlWalMA = 0;
			}
			rwDekRozrachTran.StatusWalR = "N";
			rwDekRozrachTran.SyWalRozl = "PLN";
			rwDekRozrachTran.KursRozl = 1; //ImpKurs - w przypadku wyciągu nie stosuję kursu
			rwDekRozrachTran.KursJednPrzelRozl = 1;
			rwDekRozrachTran.SetDataKursuRozlNull();
			rwDekRozrachTran.SetTKursuOkresONull();
			rwDekRozrachTran.SetTKursuBankNull();
			rwDekRozrachTran.TKursuNz = "";
			rwDekRozrachTran.SyRozrachTran = symbolDokParyRozrachunkowej;
			rwDekRozrachTran.NrPary = rWBDet.InfraNrPary;
			rwDekRozrachTran.NrParyArchiwum = 0;
			rwDekRozrachTran.RozlZatwierdzone = false;
			rwDekRozrachTran.SetDekretTermZaplNull();
			rwDekRozrachTran.DekretIloscDniZapl = 0;
			rwDekRozrachTran.DekretDtZaplaty = rwDek.DekretDokDtWys;
			rwDekRozrachTran.RKursowa = "";
			rwDekRozrachTran.WskNotyOds = false;
			rwDekRozrachTran.NrNoty = "";
			rwDekRozrachTran.WskPrzelewu = false;
			rwDekRozrachTran.NrPrzelewu = "";
			rwDekRozrachTran.Archiwum = false;
			rwDekRozrachTran.OstatnieKonto = rWBDet.KontoKsiegowe;
			rwDekRozrachTran.SetArchiwumDataOdNull();
			rwDekRozrachTran.OstatniOkresO = rwDekRozrachTran.OkresO;
			// The account validity date is 31 December of the row's year.
			rwDekRozrachTran.KontoDataDo = new DateTime(rwDekRozrachTran.Rok, 12, 31);
			rwDekRozrachTran.OperZaloz = upr.Login;
			rwDekRozrachTran.DataCzasZaloz = DateTime.Now;
			rwDekRozrachTran.Oper = upr.Login;
			rwDekRozrachTran.DataCzas = DateTime.Now;

			try
			{
				// The row is appended at the end of FKRDekrety, so it is the row that
				// ZmienRDekretWgRozliczeniaWieluRDekretow splits next.
				dsObsDowodu.FKRDekrety.AddFKRDekretyRow(rwDekRozrachTran);
			}
			catch (Exception)
			{
				throw;
			}
		}

		#endregion
	}
}
