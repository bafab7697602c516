/*
 * Builds ZUS export documents: yearly ZSWA reports of special-condition work periods, and monthly
 * RSA, RCA and RZA reports picked in selection dialogs. Each public entry point reopens its dialog
 * until it returns something other than OK. Before generating, it sets the shared wersja_Kedu
 * field from the WZOR_RCA_2014 global parameter and, for reports, from the year. The report path
 * stores a fresh DSExportZus in the shared ds field and sets kodZusUMZAK, and KPEkspZUS_Form_RSA
 * relies on both being set first. ZSWA generation also writes one registration record per person
 * through KPZUSDOK_Zglosz.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Formy;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using System.Windows.Forms;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.KP.FormularzeZUS_2_1;

namespace Infra.KP.ExportZUS
{
	partial class CntrlExpZus
	{
		/// <summary>
		/// Replaces the registration record for a form type, document date, employee and lpCzR with
		/// one built from the employee's data. It deletes any existing match first, so repeated
		/// calls with the same key leave one record. For "ZCNA" the person fields come from the
		/// family-member record instead, when one exists.
		/// </summary>
		private void KPZUSDOK_Zglosz(string parSyForm, int parNrEwid, int parlpCzR, DateTime parDataDok, XKOP xkop)
		{
			KPZUSDokZglosz el;

			el = KPZUSDokZglosz.DajObiekt(parSyForm, parDataDok, parNrEwid, parlpCzR);
			if (el != null)
				el.Usun();
			// The NIP is padded to 20 characters and then cut to its first 10 and trimmed, so a
			// shorter value never makes Substring throw.
			el = new KPZUSDokZglosz(parSyForm,parDataDok, parNrEwid,parlpCzR,xkop.pESEL, xkop.nIP.PadRight(20).Substring(0,10).Trim(), "", xkop.nazwisko,xkop.imie1,xkop.dataUrodz, "", 'N','N','0', upr.Login, DateTime.Now);
			if (parSyForm == "ZCNA")
			{
				XKOPRodzina kopRodz = XKOPRodzina.DajObiekt("XKP", parNrEwid, parlpCzR);
				if (kopRodz!=null)
				{
					el.pesel = kopRodz.pesel;
					el.nIPZUS = kopRodz.nIP;
					el.nazwiskoZUS = kopRodz.nazwisko;
					el.imie1ZUS = kopRodz.imie1;
					el.dataUrodz = kopRodz.dataUrodz;
					el.kodPokrewZUS = kopRodz.kodPokrew;
					el.czyUtrzymOsUbezp = kopRodz.czyUtrzymOsUbezp;
					el.czyWspolneGospDom = kopRodz.czyWspGospDom;
					el.kodStNiepelnospr = kopRodz.kodStNiepelnospr;
				}
			}
			// Surname and first name go through Left with limits of 30 and 22. This runs after the
			// "ZCNA" overwrite, so family-member names get the same limits.
			el.nazwiskoZUS = el.nazwiskoZUS.Left(30);
			el.imie1ZUS = el.imie1ZUS.Left(22);
			el.Dopisz();
		}

		[InfraExecutable("NKP", "Eksport dokumentów ZSWA")]
		[InfraPerm("ZUS", "EKSPORT", "ZGLOSZENIA")]
		public void KPEXPZUS_ZSWA_Wybor()
		{
			// wersja_Kedu defaults to 3 and becomes 4 only when the global parameter starts with
			// "T" in any letter case.
			wersja_Kedu = 3;
			string glob = KPParGlob.DajWartosc(0, "WZOR_RCA_2014");
			if (!String.IsNullOrEmpty(glob))
			{
				if (glob.ToUpper().StartsWith("T"))
					wersja_Kedu = 4;
			}
			nrKolejny = 0;
			FrmKPEXPZUS_ZSWA_Wybor StartMenu = new FrmKPEXPZUS_ZSWA_Wybor(upr, okres);
			while (StartMenu.OtworzKPEXPZUS_ZSWA_Wybor(null) == DialogResult.OK)
			{
				int rokRaportu = StartMenu.RokRaportu;
				string nrRaportu = StartMenu.NrRaportu;
				bool czyKorekta = StartMenu.Korekta;
				DateTime dataDok = StartMenu.DataDok;
				KPEkspZUS_Form_ZSWA(dataDok, czyKorekta, StartMenu.Xkop, rokRaportu, nrRaportu);
			}
		}

		/// <summary>
		/// Gathers special-condition periods for one employee, or for all employees when xkop is
		/// null, and packs up to four periods per employee into each ZSWA item. skladnikCount is
		/// the next slot to fill (1 to 4). 5 means the collected slots must be flushed as an item
		/// before the current period goes into slot 1.
		/// </summary>
		private void KPEkspZUS_Form_ZSWA(DateTime parDataDok, bool czyKorekta, XKOP xkop, int rok, string nrraportu)
		{
			try
			{
				int? nrEwid = null;
				if (xkop != null)
					nrEwid = xkop.nrEwid;
				// Only a null list returns early. An empty list skips the loop and goes straight
				// to the final item.
				List<KPKOPWarunkiSzczegolne> warunki = KPKOPWarunkiSzczegolne.DajObiektyWRoku(nrEwid, rok
				   );
				if (warunki == null)
				{
					MessageBox.Show("Brak danych do wygenerowania dokumentu", "Brak danych dla pracownika");
					return;
				}
				ZUS_ZSWA doc = new ZUS_ZSWA(okres);
				XKOPDokId dok = null;
				List<ZUS_ZSWA_Item> items = new List<ZUS_ZSWA_Item>();
				String kodUb = null;
				String kodUb1 = "";
				String kodUb2 = "";
				String kodUb3 = "";
				String kodUb4 = "";
				String nazwaZaklKolejna1 = "";
				String nazwaZaklKolejna2 = "";
				String nazwaZaklKolejna3 = "";
				String nazwaZaklKolejna4 = "";

				DateTime od1 = new DateTime();
				DateTime od2 = od1;
				DateTime od3 = od1;
				DateTime od4 = od1;
				DateTime do1 = new DateTime();
				DateTime do2 = do1;
				DateTime do3 = do1;
				DateTime do4 = do1;
				int skladnikCount = 1;
				KPKHP hp = null;
				// nrEwid is reused as the current employee key. Starting at 0 means the first row
				// counts as an employee change without forcing a flush.
				nrEwid = 0;
				foreach (KPKOPWarunkiSzczegolne up in warunki)
				{
					// Captures the previous employee's person, document and insurance code before
					// a change reloads them. Case 5 needs these to emit the item that belongs to
					// the earlier employee.
					XKOP xkopPoprz = xkop;
					XKOPDokId dokPoprz = dok;
					String kodUbPoprz = kodUb;
					if (nrEwid != up.nrEwid)
					{
						// A change after at least one employee has been read forces case 5, which
						// flushes the previous employee's slots.
						if (nrEwid > 0)
						{
							skladnikCount = 5;
						}
						nrEwid = up.nrEwid;
						xkop = XKOP.DajObiekt("XKP", nrEwid.Value);
						dok = DajDokument(nrEwid.Value, "XKP");
						// The effective date passed for the insurance code is odDnia only when the
						// period has an end date; open periods pass null.
						kodUb = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(up.typUmowy.Value, nrEwid.Value, up.nrUmowy, up.podstDodat.Value.ToString(), (up.doDnia == null ? (DateTime?)null : up.odDnia), "").kodUbZUS;
						hp = KPKHP.DajObiektOstatniPrzedDataTylkoUA(nrEwid.Value, up.typUmowy.Value, up.nrUmowy, up.odDnia.Value
						 );
					}
					switch(skladnikCount)
					{ 
						case 1:																			
							kodUb1 = up.kodZUS;
							od1 = up.odDnia.Value;
							do1 = up.doDnia.Value;
							nazwaZaklKolejna1 = hp.etat;
							// Slot 1 also writes the registration record with lpCzR 1. When one
							// employee's periods fill more than one item, this repeats and
							// replaces the earlier record.
							KPZUSDOK_Zglosz("ZSWA", nrEwid.Value, 1, parDataDok,xkop);
							break;
						case 2:
							kodUb2 = up.kodZUS;
							od2 = up.odDnia.Value;
							do2 = up.doDnia.Value;
							nazwaZaklKolejna2 = hp.etat;
							break;
						case 3:
							kodUb3 = up.kodZUS;
							od3 = up.odDnia.Value;
							do3 = up.doDnia.Value;
							nazwaZaklKolejna3 = hp.etat;
							break;
						case 4:
							kodUb4 = up.kodZUS;
							od4 = up.odDnia.Value;
							do4 = up.doDnia.Value;
							nazwaZaklKolejna4 = hp.etat;				
							break;
						// Reached either on an employee change or when a fifth period comes for
						// the same employee. Example: six periods for one employee give an item
						// with slots 1–4, then periods 5 and 6 fill slots 1–2 of the next item.
						case 5:
							// Exactly one of the two flags is true, depending on whether this is a
							// correction.
							ZUS_ZSWA_Item item = new ZUS_ZSWA_Item(!czyKorekta, czyKorekta, 
								xkopPoprz.pESEL, xkopPoprz.nIP, dokPoprz.typDokum, dokPoprz.nrDokum, xkopPoprz.nazwisko.ToUpper(),
							  xkopPoprz.imie1.ToUpper(), xkopPoprz.dataUrodz, kodUbPoprz, kodUb1, od1, do1,nazwaZaklKolejna1,
							  kodUb2, od2,do2,nazwaZaklKolejna2, kodUb3, od3,do3,nazwaZaklKolejna3,
							  kodUb4, od4,do4,nazwaZaklKolejna4
							  );
							items.Add(item);
							skladnikCount = 1;
							kodUb1 = "";
							kodUb2 = "";
							kodUb3 = "";
							kodUb4 = "";
							nazwaZaklKolejna1 = "";
							nazwaZaklKolejna2 = "";
							nazwaZaklKolejna3 = "";
							nazwaZaklKolejna4 = "";
							od4 = new DateTime();
								od3 = od2 = od1 = od4;
							 do3 = do2 = do1 = do4 = od4;
							// After the reset, control drops into case 1 so the current period
							// becomes slot 1 of the new item. The skladnikCount++ after the switch
							// then moves to slot 2.
							goto case 1;
					}
					skladnikCount++;
				}
				//ostatnia pozycja				
				ZUS_ZSWA_Item item1 = new ZUS_ZSWA_Item(!czyKorekta, czyKorekta, 
								xkop.pESEL, xkop.nIP, dok.typDokum, dok.nrDokum, xkop.nazwisko.ToUpper(),
							  xkop.imie1.ToUpper(), xkop.dataUrodz, kodUb, kodUb1,od1, do1,nazwaZaklKolejna1, 
							  kodUb2, od2,do2,nazwaZaklKolejna2,
							  kodUb3, od3,do3,nazwaZaklKolejna3, 
							  kodUb4, od4,do4,nazwaZaklKolejna4
							  );
				items.Add(item1);
				if (items.Count > 0)
				{
					doc.TworzFormularz(items.ToArray(), nrraportu, rok.ToString(), parDataDok);
					MessageBox.Show(String.Format("Dopisanych pozycji: {0}", items.Count), "Zakończono generowanie ZSWA");
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Runs the selected monthly report inside a progress dialog and reports the outcome.
		/// bylyFormularze is declared outside the loop, so it stays true once any report in this
		/// session produced a form.
		/// </summary>
		[InfraExecutable("NKP", "Eksport raportów ZUS")]
		[InfraPerm("ZUS", "EKSPORT", "DRA")]
		public void KPEXPZUS_Raporty_Wybor()
		{
			bool bylyFormularze = false;//true if na 1 raportze był wygenerowany jakiś formularz.

			nrKolejny = 0;
			FrmKPEXPZUS_Raporty_Wybor StartMenu = new FrmKPEXPZUS_Raporty_Wybor(upr);
			while (StartMenu.OtworzKPEXPZUS_Raporty_Wybor(null) == DialogResult.OK)
			{
				kodZusUMZAK = StartMenu.kodZusUMZAK;
				// Each selection gets a new dataset in the shared ds field, which the generation
				// methods fill and clear.
				ds = new DSExportZus();
				bool bylFormularz = false; //true if dla danego raportu był generowany jakiś formularz
				bool bylFormularzRPA = false;
				string kodformularza = StartMenu.KodFormularza;
				string nrRaportu = StartMenu.NrRaportu;
				int mcRaportu = StartMenu.McRaportu;
				int rokRaportu = StartMenu.RokRaportu;
				DateTime dataDok = StartMenu.DataDok;
				wersja_Kedu = 3;
				string glob = KPParGlob.DajWartosc(0, "WZOR_RCA_2014");
				if (!String.IsNullOrEmpty(glob))
				{
					if (glob.ToUpper().StartsWith("T"))
						wersja_Kedu = 4;
				}
				// From 2019 the year overrides the parameter: RCA uses 5 and every other form uses
				// 4. Example: RSA for 2019 gets 4 even when the parameter does not start with "T".
				if (rokRaportu >= 2019)
				{
					if (kodformularza == "RCA")
						wersja_Kedu = 5;
					else
						wersja_Kedu = 4;
				}
				RaportPostepuDialog logi = new RaportPostepuDialog();
				logi.Text = "Przetwarzanie raportów";
				logi.StylPaskaPostepu = ProgressBarStyle.Marquee;
				logi.InformacjaPoczatkowa = "Trwa przetwarzanie, proszę czekać...";
				logi.MoznaAnulowac = false;
				// The delegate runs inside the dialog. It writes the captured locals bylFormularz
				// and bylFormularzRPA, which are read after ShowDialog returns.
				logi.Logika = delegate(IRaportPostepu reporter)
				{
					switch (kodformularza)
					{
						case "RSA":
							bylFormularz = this.KPEkspZUS_Form_RSA(mcRaportu, rokRaportu, nrRaportu, dataDok);
							bylyFormularze |= bylFormularz;
							break;
						case "RCA":
							bylFormularz = this.KPEkspZUS_Form_RCA(mcRaportu, rokRaportu, nrRaportu, dataDok, StartMenu.kodZusUMZAK);
							bylyFormularze |= bylFormularz;
							// RPA is generated when bylyFormularze is true. Because that flag
							// carries over from earlier loop passes, this can happen even when
							// this RCA produced nothing.
							if (bylyFormularze)
							{
								bylFormularzRPA = this.KPEkspZUS_Form_RPA(mcRaportu, rokRaportu, nrRaportu, dataDok, StartMenu.kodZusUMZAK);
							}
							break;
						case "RZA":
							bylFormularz = this.KPEkspZUS_Form_RZA(mcRaportu, rokRaportu, nrRaportu, dataDok);
							bylyFormularze |= bylFormularz;
							break;
					}
					return null;
				};
				// Abort is how the dialog signals an exception from the delegate; the error is
				// taken from logi.Blad.
				if (logi.ShowDialog() == DialogResult.Abort)
				{
					// wystąpił wyjątek
					OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wykonywania operacji", "Błąd", logi.Blad);
				}
				else
				{
					if (bylFormularz)
					{
						if (bylFormularzRPA)
						{
							MessageBox.Show("Wygenerowano formularze " + kodformularza + " oraz RPA", "Operacja przebiegła poprawnie", MessageBoxButtons.OK);
						}
						else
						{
							MessageBox.Show("Wygenerowano formularze " + kodformularza, "Operacja przebiegła poprawnie", MessageBoxButtons.OK);
						}
					}
					else
						MessageBox.Show("Brak danych spełniających warunki dla formularza " + kodformularza, "Operacja nie powiodła się", MessageBoxButtons.OK);
				}
			}       
		}

		/// <summary>
		/// Builds the RSA items for one month in three passes. Absences come from absence records,
		/// then from payroll components tied to absences, then insurance-code periods carrying a
		/// break code. All items are written in one call. Returns true when any pass found a row.
		/// </summary>
		private bool KPEkspZUS_Form_RSA(int vMcRaportu, int vRokRaportu, string vNrRaportu, DateTime vDataDok)
		{
			bool result = false;
			ZUS_RSA doc = new ZUS_RSA( okres );
			ZUS_RSA_Item item = null;
			List<ZUS_RSA_Item> el1 = new List<ZUS_RSA_Item>();
			XKOP xkop = null;
			// pierwszyDzienMca and ostatniDzienMca are the first and last day of the report month. For example, 2019-02 gives
			// 2019-02-01 and 2019-02-28.
			DateTime pierwszyDzienMca = new DateTime(vRokRaportu, vMcRaportu, 1);
			DateTime ostatniDzienMca = new DateTime(vRokRaportu, vMcRaportu, 1).AddMonths(1).AddDays(-1);

			try
			{
				XSlSkPl skladnikPlac = new XSlSkPl();
				// Absence rows are merged in ds.RetAbsencje, keyed by employee, insurance code,
				// benefit code and absence-chain date. Overlapping pieces of the same chain
				// therefore become one line.
				ds.KPAbsenc.Clear();
				KPAbsenc.DajAbsencje_ZusPdo200_ExportZusRaport41(ds, vRokRaportu, vMcRaportu);
				foreach (DSExportZus.KPAbsencRow ab in ds.KPAbsenc)
				{
					skladnikPlac = XSlSkPl.DajObiekt(ab.KodAbsencji);
					ds.KPKUPiCUZUS.Clear();
					KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaporty411(ds, ab.NrEwid, ab.TypUmowy[0], ab.NrUmowy, ab.DCiagAbsencji
					);
					foreach (DSExportZus.KPKUPiCUZUSRow up in ds.KPKUPiCUZUS)
					{
						bool czyEdytowanyUB = false;
						// An insurance row that ended before the month is used only when it is the
						// basic one and no row exists at the month start. It is then stretched
						// over the whole month and recoded with kodZusUMZAK.
						if (!up.IsOkresDoNull() && up.OkresDo < pierwszyDzienMca)
						{
							if (up.UbPodstDodat != "P") continue;//Do not process old "podstawowy" row, which is "dodatkowy" now
							if (!KPKUPiCUZUS.CzyIstnieje(up.TypUmowy[0], up.NrEwid, up.NrUmowy, up.KodUbZUS, pierwszyDzienMca))
							{
								czyEdytowanyUB = true;
								up.OkresOd = pierwszyDzienMca;
								up.OkresDo = ostatniDzienMca;
							}
						}
						if (czyEdytowanyUB)
						{
							up.KodUbZUS = kodZusUMZAK;
						}
						DSExportZus.RetAbsencjeRow rw = ds.RetAbsencje.FindByNrEwidKodUbZUSKodZusPDCiag(up.NrEwid, up.KodUbZUS, skladnikPlac.kodZusP,ab.DCiagAbsencji.Date);
						if (rw == null)
						{
							rw = ds.RetAbsencje.NewRetAbsencjeRow();
							rw.NrEwid = up.NrEwid;
							rw.KodUbZUS = up.KodUbZUS;
							rw.KodZusP = skladnikPlac.kodZusP;
							rw.DCiag = ab.DCiagAbsencji.Date;
							rw.OdDnia = ab.DataOd;
							rw.DoDnia = ab.DataDo;
							ds.RetAbsencje.AddRetAbsencjeRow(rw);
							// New rows are clamped to the month. Example: an absence from
							// 2019-01-28 to 2019-02-03 reported for 2019-02 gives 2019-02-01 to
							// 2019-02-03.
							if (System.DateTime.Compare(pierwszyDzienMca.Date, rw.OdDnia) > 0)
							{
								rw.OdDnia = pierwszyDzienMca.Date;
							}
							if (System.DateTime.Compare(ostatniDzienMca.Date, rw.DoDnia) < 0)
                            {
                                rw.DoDnia = ostatniDzienMca.Date;
                            }
						}
						else
						{
							bool czyEdytowany = false;
							// An existing row is extended to the later end date and clamped to the
							// month again. It is committed only when something changed.
							if (System.DateTime.Compare(ab.DataDo, rw.DoDnia) > 0)
							{
								czyEdytowany = true;
								rw.DoDnia = ab.DataDo;
							}
							if (System.DateTime.Compare(pierwszyDzienMca.Date, rw.OdDnia) > 0)
							{
								czyEdytowany = true;
								rw.OdDnia = pierwszyDzienMca.Date;
							}
							if (System.DateTime.Compare(ostatniDzienMca.Date, rw.DoDnia) < 0)
							{
								czyEdytowany = true;
								rw.DoDnia = ostatniDzienMca.Date;
							}
							if (czyEdytowany)
								rw.AcceptChanges();
						}
					}
				}

				foreach (DSExportZus.RetAbsencjeRow xabs in ds.RetAbsencje)
				{
					xkop = XKOP.DajObiekt("XKP", xabs.NrEwid);
					result = true;
					string identyfikatorOsoby;
					string identyfikatorDok;
					DajIdentyfikatorOsobyDoKEDU(vMcRaportu, vRokRaportu, xkop, out identyfikatorOsoby, out identyfikatorDok);
					item = new ZUS_RSA_Item(xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(),
							identyfikatorOsoby, identyfikatorDok,
							xabs.KodUbZUS, xabs.KodZusP,
							xabs.OdDnia.Date, xabs.DoDnia.Date,
							((xabs.DoDnia - xabs.OdDnia).TotalDays + 1).ToString(), 0
						);
					el1.Add(item);
				}
				// The table is emptied before the payroll pass so those rows are merged separately
				// from the absence rows above.
				ds.RetAbsencje.Clear();
				ds.AcceptChanges();

				KPWyplatyRejestr.DajWyplatyZaRokMiesiac_ExportZusRaportRSA2(ds, vRokRaportu, vMcRaportu);
				foreach (DSExportZus.KPWyplatyRejestrRow wyp in ds.KPWyplatyRejestr)
				{
					ds.KpWyplatySkladniki.Clear();
					ds.AcceptChanges();
					KPWyplatySkladniki.DajWierszeDlaAbsencji_ExportZusRaportRSA5(ds, wyp.OkresO, wyp.RejestrLP[0], wyp.RokObrach, wyp.McObrach, wyp.NrListy);
					foreach (DSExportZus.KpWyplatySkladnikiRow s in ds.KpWyplatySkladniki)
					{
						if (s.IsNrAbsencjiNull())
						{
							MessageBox.Show("Lista nr " + s.NrListy.ToString() + " pracownik nr " + s.NrEwid.ToString() + " składnik " + s.KodSkPl + " pusty numer absencji", "Popraw dane", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						int xNrAbs = s.NrAbsencji;
						skladnikPlac = XSlSkPl.DajObiekt(s.KodSkPl);

						string kodZusP = skladnikPlac.kodZusP;
						// Payroll lines whose description contains "KOREKTA" in any letter case
						// report the component's correction benefit code instead of the normal
						// one.
						if (s.OpisPzycji.ToUpper().Contains("KOREKTA"))
						{
							kodZusP = skladnikPlac.kodZusPKorekta;
						}
						ds.KPKUPiCUZUS.Clear();
						ds.AcceptChanges();
						KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaporty521(ds, s.NrEwid, s.TypUmowy[0], s.NrUmowy, pierwszyDzienMca, ostatniDzienMca);
						foreach (DSExportZus.KPKUPiCUZUSRow up in ds.KPKUPiCUZUS)
						{
							bool czyEdytowanyUB = false;
							if (!up.IsOkresDoNull() && up.OkresDo < pierwszyDzienMca)
							{
								if (up.UbPodstDodat != "P") continue;//Do not process old "podstawowy" row, which is "dodatkowy" now
								// Unlike the first pass, the check at the month start uses the
								// payroll line's contract number, not the insurance row's.
								if (!KPKUPiCUZUS.CzyIstniejeObowiazujacaWDacie(up.TypUmowy[0], up.NrEwid, s.NrUmowyWyplaty, up.KodUbZUS, pierwszyDzienMca))
								{
									czyEdytowanyUB = true;
									up.OkresOd = pierwszyDzienMca;
									up.OkresDo = ostatniDzienMca;
								}
							}
							if (czyEdytowanyUB)
							{
								up.KodUbZUS = kodZusUMZAK;
							}
							KPAbsenc ab = null;
							if ((ab = KPAbsenc.DajObiekt(up.TypUmowy[0], up.NrEwid, s.NrAbsencji)) != null)
							{
								// Cancelled absences are skipped.
								if (!ab.anulowanie.Value)
								{
									int kodZusPLiczbowo = 0;
									// If the code is not numeric, kodZusPLiczbowo stays 0. Amounts are
									// carried only for codes above 200 and are summed over merged
									// lines.
									int.TryParse(kodZusP, out kodZusPLiczbowo);
									DSExportZus.RetAbsencjeRow rw = ds.RetAbsencje.FindByNrEwidKodUbZUSKodZusPDCiag(up.NrEwid, up.KodUbZUS, kodZusP,ab.dCiagAbsencji.Value.Date);
									if (rw == null)
									{
										rw = ds.RetAbsencje.NewRetAbsencjeRow();
										rw.NrEwid = up.NrEwid;
										rw.KodUbZUS = up.KodUbZUS;
										rw.KodZusP = kodZusP;
										rw.DCiag = ab.dCiagAbsencji.Value.Date;
										rw.OdDnia = s.OkresAbsOd.Date;
										rw.DoDnia = s.OkresAbsDo.Date;
										if (kodZusPLiczbowo > 200)
											rw.Kwota = s.WartoscBilansowa;
										ds.RetAbsencje.AddRetAbsencjeRow(rw);
									}
									else
									{
										// Merging keeps the earliest start and the latest end of
										// the payroll periods. This pass does not clamp them to
										// the month.
										if (System.DateTime.Compare(s.OkresAbsOd.Date, rw.OdDnia) < 0)
											rw.OdDnia = s.OkresAbsOd.Date;
										if (System.DateTime.Compare(s.OkresAbsDo.Date, rw.DoDnia) > 0)
											rw.DoDnia= s.OkresAbsDo.Date;
										if (kodZusPLiczbowo > 200)
											rw.Kwota += s.WartoscBilansowa;
										rw.AcceptChanges();
									}
								}
							}
						}
					}
				}

				foreach (DSExportZus.RetAbsencjeRow xabs in ds.RetAbsencje)
				{
					xkop = XKOP.DajObiekt("XKP", xabs.NrEwid);
					result = true;
					double dni = 1;
					// Codes 321 to 324 always report one day. Other codes count the inclusive
					// span.
					if (xabs.KodZusP == "321" || xabs.KodZusP == "322" || xabs.KodZusP == "323" || xabs.KodZusP == "324") dni = 1;
					else
						dni = (xabs.DoDnia - xabs.OdDnia).TotalDays + 1;
					string identyfikatorOsoby;
					string identyfikatorDok;
					DajIdentyfikatorOsobyDoKEDU(vMcRaportu, vRokRaportu, xkop, out identyfikatorOsoby, out identyfikatorDok);
					item = new ZUS_RSA_Item(xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(),
							identyfikatorOsoby, identyfikatorDok,
							xabs.KodUbZUS, xabs.KodZusP,
							xabs.OdDnia.Date, xabs.DoDnia.Date,
							 dni.ToString(), xabs.Kwota
						);
					el1.Add(item);
				}
				ds.RetAbsencje.Clear();
				ds.AcceptChanges();

				ds.KPKUPiCUZUS.Clear();
				ds.AcceptChanges();
				// Third pass: insurance rows in effect during the month that carry a break code.
				KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZusRaporty61(ds, pierwszyDzienMca, ostatniDzienMca);
				foreach (DSExportZus.KPKUPiCUZUSRow up in ds.KPKUPiCUZUS)
				{
					bool czyEdytowanyUB = false;
					if (!up.IsOkresDoNull() && up.OkresDo < pierwszyDzienMca)
					{
						if (up.UbPodstDodat != "P") continue;//Do not process old "podstawowy" row, which is "dodatkowy" now
						if (!KPKUPiCUZUS.CzyIstnieje(up.TypUmowy[0], up.NrEwid, up.NrUmowy, up.KodUbZUS, pierwszyDzienMca))
						{
							czyEdytowanyUB = true;
							up.OkresOd = pierwszyDzienMca;
							up.OkresDo = ostatniDzienMca;
						}
					}
					if (czyEdytowanyUB)
					{
						up.KodUbZUS = kodZusUMZAK;
					}
					xkop = XKOP.DajObiekt("XKP", up.NrEwid);
					result = true;
					DateTime vDataOd = pierwszyDzienMca;
					DateTime vDataDo = ostatniDzienMca;
					// The period is the overlap of the row with the month. Example: a row from
					// 2019-02-11 with no end, reported for 2019-02, gives 2019-02-11 to
					// 2019-02-28, which is 18 days.
					if (System.DateTime.Compare(pierwszyDzienMca, up.OkresOd) < 0) vDataOd = up.OkresOd.Date;
					if (!up.IsOkresDoNull() && System.DateTime.Compare(ostatniDzienMca.Date, up.OkresDo) > 0) vDataDo = up.OkresDo.Date;
					double dni = 1;
					if (up.KodZUSPrzerwy == "321" || up.KodZUSPrzerwy == "322" || up.KodZUSPrzerwy == "323" || up.KodZUSPrzerwy == "324") dni = 1;					
					else
						dni = (vDataDo - vDataOd).TotalDays + 1;
					string identyfikatorOsoby;
					string identyfikatorDok;
					DajIdentyfikatorOsobyDoKEDU(vMcRaportu, vRokRaportu, xkop, out identyfikatorOsoby, out identyfikatorDok);
					item = new ZUS_RSA_Item(xkop.nazwisko.ToUpper(), xkop.imie1.ToUpper(),
							identyfikatorOsoby, identyfikatorDok,
							up.KodUbZUS, up.KodZUSPrzerwy,
							vDataOd,
							vDataDo,
							dni.ToString(), 0
						);						
					el1.Add(item);
				}
				if (result)
				{
					foreach (ZUS_RSA_Item ite in el1)
					{
						try
						{
							// Items with a code of 300 or more and a zero amount report "0" days.
							// A code that does not parse throws, and the catch leaves that item
							// unchanged.
							if (int.Parse(ite.kodSwiadczeniaPrzerwy_B_P2) >= 300 && ite.kwota_B_P6 == 0)
								ite.liczbaDni_B_P5 = "0";
						}
						catch
						{
							;
						}
					}
					doc.TworzFormularz(el1.ToArray(), vNrRaportu, vMcRaportu.ToString(), vRokRaportu.ToString(),vDataDok);
				}
			}
			catch
			{
				throw;
			}

			return result;
		}
	}
}
