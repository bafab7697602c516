/*
 * Fills per-employee RobRCZA rows of a ZUS contribution summary and prints a DRA contribution
 * report from them. UzupelnijRobRCZA picks a contribution type from the employee's record or the
 * slot definition, then gathers matching payroll records from the register rows already in
 * ds.KPWyplatyRejestr. It sums three amounts through CntrlListaPlac and writes them into that
 * type's columns, and for KEDU versions above 3 it splits them into budget or PFRON columns.
 * UzupelnijRobRCZA_wariant2 handles one register row and one payroll record and adds to existing
 * values, so repeated calls accumulate. KPEXPZUS_DRUK_DRA_Warunki loops over a conditions dialog,
 * rebuilds the shared ds, then sorts and prints.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using C1.C1Preview;
using C1.Win.C1FlexGrid;
using CsvHelper;
using Infra.Narzedzia;
using Infra.Standardy;
using Infra.Formy;
using Infra.Typy;
using Infra.KP.ListaPlac;
using Infra.XInfra;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.XInfra.XKPSlowniki;
using Infra.Bezpieczenstwo;
using Infra.KP.Slowniki;
using Infra.KP.Dziedzinowa;
using Infra.XInfra.XKP;

namespace Infra.KP.ExportZUS
{
	partial class CntrlExpZus
	{
		/// <summary>
		/// Returns false only when both obligations are 'N': on the employee's record when not
		/// printing, or on the slot definition. Every other outcome returns true, including
		/// outcomes that write nothing.
		/// </summary>
		private bool UzupelnijRobRCZA(KPSlSklZUS parKpslsklzus, DSExportZus.RobRCZARow parRowRobRCZA, int parNrEwid, string parTypUmowy, string parNrUmowy,
			string parKodUbZus, string parStatusUb, DateTime parOkresOdRaportuWczytany, KPKUPiCUZUS parKpKupicuZUS, bool parRZA, bool parwydruk, bool parPfron, bool parZPCHR,bool parWar1,bool parWar2,int parWersjaKedu)
		{
			// A missing slot definition means nothing to fill, but the employee is not rejected.
			if (parKpslsklzus == null) return true;

			DateTime dataOd = (DateTime)parKpKupicuZUS.okresOd;
			// Last day of the loaded report month: the 17th of a 30-day month becomes the 1st,
			// then the 1st of the next month, then minus one day gives the 30th.
			DateTime parOkresDo = new DateTime(parOkresOdRaportuWczytany.Year, parOkresOdRaportuWczytany.Month, 1).AddMonths(1).AddDays(-1);
			string typSkladki = "";
			// With RZA the type is fixed to "OZ" and both obligation lookups are skipped.
			if (!parRZA)
			{
				KPKUPiCSklZUS kpkupiczus = KPKUPiCSklZUS.DajObiekt_EksportZus(parNrEwid, parTypUmowy[0], parNrUmowy, parKodUbZus, dataOd, parKpslsklzus.typSkladki, parOkresDo);
				if (kpkupiczus != null)
				{
					// The employee's own record takes precedence. If both of its obligations are
					// 'N', the employee is rejected unless printing, in which case the slot
					// definition is tried next.
					if (kpkupiczus.obowUbezp != 'N' || kpkupiczus.obowPlatnik != 'N')
						typSkladki = kpkupiczus.typSkladki;
					else if (!parwydruk)
						return false;
				}
				if (typSkladki == "")
				{
					if (parKpslsklzus.obowUbezp != 'N' || parKpslsklzus.obowPlatnik != 'N')	// schemat nie rozni sie dla typow skls
						typSkladki = parKpslsklzus.typSkladki;
				}
				// The type can still be empty only when the slot has both obligations 'N'
				// (rejected) or when the slot's own type is empty (accepted with nothing written).
				if (typSkladki == "")	// rozliczenie zerowe
				{
					if (parKpslsklzus.obowUbezp == 'N' && parKpslsklzus.obowPlatnik == 'N')
						return false;
					return true;
				}
			}
			else
				typSkladki = "OZ";
			// The ZUS title definition valid at the report date supplies the three keys used for
			// summing. Without it the row is left untouched.
			KPSlTytUZUSDef kPSlTytUZUSDef = KPSlTytUZUSDef.DajObiektDoDaty(parKodUbZus, typSkladki, parOkresOdRaportuWczytany);
			if (kPSlTytUZUSDef == null) return true;

			var cntrlListaPlac = new CntrlListaPlac(upr,okres);

			var kluczPodstawy = kPSlTytUZUSDef.kluczPodstawy;
			var kodSklUbezp = kPSlTytUZUSDef.kodSklUbezp;
			var kodSklPlatnik = kPSlTytUZUSDef.kodSklPlatnik;

			RokMiesiac rokMiesOkr = new RokMiesiac(parOkresOdRaportuWczytany);

			KPWyplatyOsoby kpwos = null;

			KPWyplatyOsoby[] kpwoss = null;

			// Collects the payroll records whose amounts are summed below.
			List<KPWyplatyOsoby> ListyW= new List<KPWyplatyOsoby>();
			// Reads the register rows already loaded into the shared ds, so ds must be filled
			// before this is called.
			foreach (DSExportZus.KPWyplatyRejestrRow dr in ds.KPWyplatyRejestr)
			{
				var kpWyplatyRejestr = KPWyplatyRejestr.DataRow2KPWyplatyRejestr(dr);
				kpwoss = KPWyplatyOsoby.
					DajObiektBezTypuUmowyiNrUmowyWyplaty(kpWyplatyRejestr.okresO, kpWyplatyRejestr.rejestrLP.Value, kpWyplatyRejestr.rokObrach, kpWyplatyRejestr.mcObrach, kpWyplatyRejestr.nrListy, parNrEwid);
				if (kpwoss != null)
				{

					// If any record of this employee on the list has podsDodat 'D', every record
					// is checked separately. Otherwise only the first record is considered.
					if (kpwoss.ToList().Where(r => r.podsDodat == (int)'D').Count() > 0)
					{
						kpwoss.ToList().ForEach(r =>
						{
							// A record qualifies when the newest insurance record for its
							// contract, looked up with "P" and then with "D", has the slot's ZUS
							// code. A slot code of "300000" accepts any record that is found.
							var stylPrac = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(r.typUmowy, r.nrEwid, r.nrUmowyWyplaty, "P", parOkresDo, parKpslsklzus.kodUbZUS);
							if (stylPrac != null
							&& (stylPrac.kodUbZUS == parKpslsklzus.kodUbZUS || parKpslsklzus.kodUbZUS == "300000"))
								ListyW.Add(r);
							else
							{
								stylPrac= KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(r.typUmowy, r.nrEwid, r.nrUmowyWyplaty, "D", parOkresDo, parKpslsklzus.kodUbZUS);
								if (stylPrac != null
							&& (stylPrac.kodUbZUS == parKpslsklzus.kodUbZUS || parKpslsklzus.kodUbZUS == "300000"))
									ListyW.Add(r);
							}
						});
					}
					else
					{
						// With one record considered, the register row is skipped through continue
						// when neither the "P" nor the "D" lookup matches.
						kpwos = kpwoss[0];
						KPKUPiCUZUS stylPrac = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(kpwoss[0].typUmowy, kpwoss[0].nrEwid, kpwoss[0].nrUmowyWyplaty, "P", parOkresDo, parKpslsklzus.kodUbZUS);
						if (stylPrac == null || (stylPrac.kodUbZUS != parKpslsklzus.kodUbZUS && parKpslsklzus.kodUbZUS != "300000"))
						{
							stylPrac = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(kpwoss[0].typUmowy, kpwoss[0].nrEwid, kpwoss[0].nrUmowyWyplaty, "D", parOkresDo, parKpslsklzus.kodUbZUS);
							if (stylPrac == null || (stylPrac.kodUbZUS != parKpslsklzus.kodUbZUS && parKpslsklzus.kodUbZUS != "300000"))
								continue;
						}
						//Zamiast tego daję typ z umowy przekazanej w raporcie ekspo zus
						if (kpwos.nrUmowyWyplaty != parKpKupicuZUS.nrUmowy)
						{
							// When the first record belongs to another contract, it is replaced by
							// the record for the reported contract on the same register, month and
							// list, if one exists.
							using (DataTable dt = KPWyplatyOsoby.DajWierszeRejestrRokMcNrEwidNrUmowyNrListy(kpWyplatyRejestr.rejestrLP.Value, kpWyplatyRejestr.rokObrach, kpWyplatyRejestr.mcObrach, parNrEwid, parKpKupicuZUS.nrUmowy, kpWyplatyRejestr.nrListy.Value))
							{
								if (dt != null && dt.Rows.Count > 0)
									kpwos = KPWyplatyOsoby.DataRow2KPWyplatyOsoby(dt.Rows[0]);
							}
						}
						// The record is added only if an insurance record exists for its contract
						// and ZUS code, or if the code equals kodZusUMZAK.
						var kodubzUMdoAnalizy = parKodUbZus;
						//Przykrywka artystów
						if (KPKUPiCUZUS.DajWierszeNrEwidTytUbZUS(kpwos.typUmowy.Value, parNrEwid, kpwos.nrUmowyWyplaty, kodubzUMdoAnalizy) != null || kodubzUMdoAnalizy == kodZusUMZAK)
							ListyW.Add(kpwos);


					}
				}

			}

			// The totals are accumulated over all collected records. SK comes from SK_LP with
			// kluczPodstawy, SS from SS_LP with kodSklUbezp, and SSP from SS_LP with
			// kodSklPlatnik.
			decimal SK = 0;
			decimal SS = 0;
			decimal SSP = 0;
			RokMiesiac rokmiesWyp = rokMiesOkr;
			foreach (var kpwos1 in ListyW)
			{
				// Each record is summed for its own accounting month, not the report month.
				rokmiesWyp = new RokMiesiac((int)kpwos1.rokObrach, (int)kpwos1.mcObrach);
				{
					SK += cntrlListaPlac.SK_LP(parNrEwid, kpwos1.rejestrLP.Value, rokmiesWyp, kpwos1.nrListy.Value, kluczPodstawy, 'B',kpwos1.nrUmowyWyplaty);
					SS += cntrlListaPlac.SS_LP(parNrEwid, kpwos1.rejestrLP.Value, rokmiesWyp, kpwos1.nrListy.Value, kodSklUbezp, 'B', kpwos1.podsDodat.Value,kpwos1.nrUmowyWyplaty);
					SSP += cntrlListaPlac.SS_LP(parNrEwid, kpwos1.rejestrLP.Value, rokmiesWyp, kpwos1.nrListy.Value, kodSklPlatnik, 'B', kpwos1.podsDodat.Value,kpwos1.nrUmowyWyplaty);
				}
			}
			// When both contribution sums are zero, SK is cleared except for OZ. For example,
			// SK=3000 with SS=SSP=0 and type OW gives OW_Podst=0.
			if (typSkladki != "OZ" && (Math.Abs(SS) + Math.Abs(SSP)) == 0)
				SK = 0;
			bool emerytBDL = false;
			bool F_cheminowy = false;
			bool F_Fep = false;
			// For KEDU version 3 or lower all three flags stay false. A code starting "12" cannot
			// start "01", so emerytBDL excludes the other two. The other two need opposite PFRON
			// and ZPCHR settings, so they also exclude each other. For example, "0111" with PFRON
			// on and ZPCHR off gives F_cheminowy, while "0110" gives neither.
			if (parWersjaKedu > 3)
			{
				emerytBDL = parKodUbZus.StartsWith("12") ? true : false;
				F_cheminowy = (parKodUbZus.StartsWith("01") && !parKodUbZus.EndsWith("0")) && parPfron && !parZPCHR ? true : false;
				F_Fep = (parKodUbZus.StartsWith("01") && !parKodUbZus.EndsWith("0") && !parPfron) && parZPCHR ? true : false;
			}

			{
				// Only the resolved type's columns are assigned, overwriting earlier values. An
				// unrecognised type writes nothing.
				switch (typSkladki)
				{
					case "OE": // OE - uczeń lub student
						// Only version 3 uses the plain three-column layout; every other version
						// takes the DRA branch.
						if (parWersjaKedu == 3)
						{
							parRowRobRCZA.OE_Podst = SK;
							parRowRobRCZA.OE_Ub = SS;
							parRowRobRCZA.OE_Pl = SSP;
						}
						else	// DRA
						{
							bool daneDoTabDRA = false;
							if (emerytBDL)	// emeryt BDL - zaliczka na PFRON
							{
								daneDoTabDRA = true;
								parRowRobRCZA.OE_Podst = SK;
								parRowRobRCZA.OE_Ub = SS;
								parRowRobRCZA.OE_Budzet = SSP;
							}
							if (F_cheminowy)	// Pracownik Fundusz Cheminowy
							{
								daneDoTabDRA = true;
								parRowRobRCZA.OE_Podst = SK;
								// Trace: with parWar1 and parWar2 both false, SS goes to OE_Ub and
								// nothing else is set. With parWar1 true, SS goes to OE_Pfron and
								// SSP goes to OE_Budzet. With parWar2 true and a code ending "1",
								// SS goes to OE_Ub and SSP is added to OE_Pfron.
								parRowRobRCZA.OE_Ub = parWar1 == false && (parWar2 == false || parKodUbZus.EndsWith("1") == true) ? SS : 0;	// 0-zUbez;1-Pfron
								parRowRobRCZA.OE_Pfron = parWar1 == true || (parWar2 == true && parKodUbZus.EndsWith("1") == false) ? SS : 0;
								parRowRobRCZA.OE_Budzet = parWar1 == true ? SSP : 0;	// 0-zPl;1-Bud
								parRowRobRCZA.OE_Pfron += parWar2 == true ? SSP : 0;	// 0-zPl;1-Pfron
							}
							if (F_Fep)	// Zlecenio-biorca FEP
							{
								daneDoTabDRA = true;
								parRowRobRCZA.OE_Podst = SK;
								parRowRobRCZA.OE_Pfron = SS;
								parRowRobRCZA.OE_Budzet = SSP;
							}
							// default:
							if (!daneDoTabDRA)
							{
								parRowRobRCZA.OE_Podst = SK;
								parRowRobRCZA.OE_Ub = SS;
								parRowRobRCZA.OE_Pl = SSP;
							}
						}
						break;
					case "OR": // OR - emeryt BDL, rencista
						if (parWersjaKedu == 3)
						{
							parRowRobRCZA.OR_Podst = SK;
							parRowRobRCZA.OR_Ub = SS;
							parRowRobRCZA.OR_Pl = SSP;
						}
						else
						{
							parRowRobRCZA.OR_Podst = SK;
							parRowRobRCZA.OR_Ub = SS;
							// In the DRA branch, SSP goes to the budget column for emerytBDL or
							// FEP and to the payer column otherwise.
							if (emerytBDL || F_Fep)
								parRowRobRCZA.OR_Budzet = SSP;	// 0-zPl;1-Bud
							else
								parRowRobRCZA.OR_Pl = SSP;
						}
						break;
					case "OC": // OC - osoba kontynuująca działalność, w stosunku do której obowiązki płatnika składek wykonuje ONFE
						if (parWersjaKedu == 3)
						{
							parRowRobRCZA.OC_Podst = SK;
							parRowRobRCZA.OC_Ub = SS;
							parRowRobRCZA.OC_Pl = SSP;
						}
						else
						{
							parRowRobRCZA.OC_Podst = SK;
							// FEP moves SS from OC_Ub to OC_Pfron. For all three flags, OC_Pl is
							// left unwritten by the early break.
							if (!F_Fep)
								parRowRobRCZA.OC_Ub = SS;
							if (emerytBDL)
								parRowRobRCZA.OC_Budzet = SSP;	// 0-zPl;1-Bud
							if (F_Fep)
								parRowRobRCZA.OC_Pfron = SS;	// 0-zUb;1-Pfron
							if (emerytBDL || F_cheminowy || F_Fep)
								break;
							parRowRobRCZA.OC_Pl = SSP;
						}
						break;
					case "OW": // OW - zleceniobiorca
						if (parWersjaKedu == 3)
						{
							parRowRobRCZA.OW_Podst = SK;
							parRowRobRCZA.OW_Ub = SS;
							parRowRobRCZA.OW_Pl = SSP;
						}
						else
						{
							parRowRobRCZA.OW_Podst = SK;
							// SS is written to OW_Ub only when neither F_cheminowy nor F_Fep is
							// set.
							if (!(F_cheminowy || F_Fep))
								parRowRobRCZA.OW_Ub = SS;
							if (emerytBDL)
								parRowRobRCZA.OW_Budzet = SSP;	// 0-zPl;1-Bud
							if (F_Fep)
								parRowRobRCZA.OW_Pfron = SSP;	// 0-zPl;1-Pfron
							if (F_cheminowy)
							{
								// For F_cheminowy, a code ending "1" sends SSP to PFRON when
								// parWar2 is set and to OW_Pl otherwise. Any other ending leaves
								// both at zero.
								parRowRobRCZA.OW_Pfron = parWar2 && parKodUbZus.EndsWith("1") ? SSP : 0;	// 0-zPl;1-Pfron
								parRowRobRCZA.OW_Pl = !parWar2 && parKodUbZus.EndsWith("1") ? SSP : 0;	// 0-zPl;1-Pfron
							}
							if (emerytBDL || F_cheminowy || F_Fep)
								break;
							parRowRobRCZA.OW_Pl = SSP;
						}
						break;
					// Base and insured amounts are always written. Under RZA the payer column is
					// not written.
					case "OZ": // OZ - rozliczenie roczne ZUS RZA
						parRowRobRCZA.OZ_Podst = SK;
						parRowRobRCZA.OZ_Ub = SS;
						if (!parRZA)
						{
							if (parWersjaKedu == 3)
							{
								parRowRobRCZA.OZ_Pl = SSP;
							}
							else
							{
								if (emerytBDL)
									parRowRobRCZA.OZ_Budzet = SSP;	// 0-zPl;1-Bud
								if (emerytBDL || F_Fep)
									break;
								parRowRobRCZA.OZ_Pl = SSP;
							}
						}
						break;
					// O1 and O2 receive only SK and SSP; SS is not written.
					case "O1":
						parRowRobRCZA.O1_Podst = SK;
						parRowRobRCZA.O1_Pl = SSP;
						break;
					case "O2":
						parRowRobRCZA.O2_Podst = SK;
						parRowRobRCZA.O2_Pl = SSP;
						break;
				}
			}
			return true;
		}
		/// <summary>
		/// Adds to existing column values instead of overwriting them, so calling it per register
		/// row accumulates totals in one row. It has no KEDU-dependent split.
		/// </summary>
		private void UzupelnijRobRCZA_wariant2(KPSlSklZUS parKpslsklzus, DSExportZus.RobRCZARow parRowRobRCZA, int parNrEwid, string parTypUmowy, string parNrUmowy,
			string parKodUbZus, string parStatusUb, DateTime parOkresOdRaportuWczytany,KPKUPiCUZUS kpkuzus, DSExportZus.KPWyplatyRejestrRow parKPwyprej,
			CntrlListaPlac cntrlListaPlac,KPWyplatyOsoby kpwos)
		{
			if (parKpslsklzus == null) return;
			// Contract type "1" skips registers starting 'C', and any other type skips registers
			// starting 'P'.
			if (parTypUmowy == "1" && parKPwyprej.RejestrLP[0] == 'C')
			{
				return;
			}
			if (parTypUmowy != "1" && parKPwyprej.RejestrLP[0] == 'P')
			{
				return;
			}
			string typSkladki="";
			{
				DateTime dataOd = kpkuzus.okresOd.Value;
				// The upper date bound is the loaded report date itself, not the month's last day.
				// Both obligations 'N' here only fall back to the slot definition, without
				// rejecting.
				KPKUPiCSklZUS kpkupiczus = KPKUPiCSklZUS.DajObiekt_EksportZus(parNrEwid, parTypUmowy[0], parNrUmowy, parKodUbZus, dataOd, parKpslsklzus.typSkladki, parOkresOdRaportuWczytany);
				if (kpkupiczus != null)
				{
					if (kpkupiczus.obowUbezp != 'N' || kpkupiczus.obowPlatnik != 'N')	// schemat nie rozni sie dla typow skls
						typSkladki = kpkupiczus.typSkladki;
				}
				if (typSkladki == "")
				{
					if (parKpslsklzus.obowUbezp != 'N' || parKpslsklzus.obowPlatnik != 'N')	// schemat nie rozni sie dla typow skls
						typSkladki = parKpslsklzus.typSkladki;
				}
			}
			if (typSkladki == "")	// rozliczenie zerowe
				return;
			KPSlTytUZUSDef kPSlTytUZUSDef = KPSlTytUZUSDef.DajObiektDoDaty(parKodUbZus, typSkladki, parOkresOdRaportuWczytany);
			if (kPSlTytUZUSDef == null) return;

			string kluczPodstawy = kPSlTytUZUSDef.kluczPodstawy;
			string kodSklUbezp = kPSlTytUZUSDef.kodSklUbezp;
			string kodSklPlatnik = kPSlTytUZUSDef.kodSklPlatnik;

			RokMiesiac rokMiesOkr = new RokMiesiac(parKPwyprej.RokObrach, parKPwyprej.McObrach);
			var SK = cntrlListaPlac.SK_LP(parNrEwid, parKPwyprej.RejestrLP[0], rokMiesOkr, parKPwyprej.NrListy, kluczPodstawy,
				'B',kpwos.nrUmowyWyplaty);
			if (SK == 0)
				SK = cntrlListaPlac.SK_LP(parNrEwid, parKPwyprej.RejestrLP[0], rokMiesOkr, parKPwyprej.NrListy, kluczPodstawy,
					'B', kpwos.nrUmowyWyplaty);
			var SS = cntrlListaPlac.SS_LP(parNrEwid, parKPwyprej.RejestrLP[0], rokMiesOkr, parKPwyprej.NrListy, kodSklUbezp,
				'B', kpwos.podsDodat.Value, kpwos.nrUmowyWyplaty);
			var SSP = cntrlListaPlac.SS_LP(parNrEwid, parKPwyprej.RejestrLP[0], rokMiesOkr, parKPwyprej.NrListy, kodSklPlatnik,
				'B', kpwos.podsDodat.Value, kpwos.nrUmowyWyplaty);
			// Same rule as in UzupelnijRobRCZA: with zero contributions SK is cleared except for
			// OZ.
			if (typSkladki != "OZ" && (Math.Abs(SSP) + Math.Abs(SS)) == 0)
				SK = 0;
			switch (typSkladki)
			{
				case "OE":
					parRowRobRCZA.OE_Podst += SK;
					parRowRobRCZA.OE_Ub += SS;
					parRowRobRCZA.OE_Pl += SSP;
					break;
				case "OR":
					parRowRobRCZA.OR_Podst += SK;
					parRowRobRCZA.OR_Ub += SS;
					parRowRobRCZA.OR_Pl += SSP;
					break;
				case "OC":
					parRowRobRCZA.OC_Podst += SK;
					parRowRobRCZA.OC_Ub += SS;
					parRowRobRCZA.OC_Pl += SSP;
					break;
				case "OW":
					parRowRobRCZA.OW_Podst += SK;
					parRowRobRCZA.OW_Ub += SS;
					parRowRobRCZA.OW_Pl += SSP;
					break;
				case "OZ": // OZ - rozliczenie roczne ZUS RZA
					{
						parRowRobRCZA.OZ_Podst += SK;
						parRowRobRCZA.OZ_Ub += SS;
						parRowRobRCZA.OZ_Pl += SSP;
					}
					break;
				case "O1":
					parRowRobRCZA.O1_Podst += SK;
					parRowRobRCZA.O1_Pl += SSP;
					break;
				case "O2":
					parRowRobRCZA.O2_Podst += SK;
					parRowRobRCZA.O2_Pl += SSP;
					break;
			}

		}
		#region FrmKPEXPZUS_DRUK_Warunki

		/// <summary>
		/// Menu entry guarded by the ZUS print permission for contributions.
		/// </summary>
		[InfraExecutable("NKP", "ZUS - Zestawienie składek do DRA")]
		[InfraPerm("ZUS", "WYDRUK", "SKLADKI")]
		public void KPEXPZUS_DRUK_DRA_Warunki()
		{
			// Split by plants only when the "XFZ" firm feature is active in the period.
			bool czyPodzialNaZaklady = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFZ") != null ? true : false;
			XZaklady parZaklad = XZaklady.PierwszyZakladWOkresie(okres.okresO, "XSZ");
			string syzak = "";

			string FP = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "Oblicz_FP");
			string FGSP = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "Oblicz_FGSP");
			// A missing parameter is created with its default "0" and its choice list. The local
			// value is then set to "0" so this run matches what was stored.
			if (string.IsNullOrEmpty(FP))
			{
				new XInfra.XKP.Dziedzinowa.KPParGlob(0, "Oblicz_FP", 'W', "Sposób obliczenia składki na F-sz Pracy do DRA", "CF2ZUS", "Połączenie z programem ZUS", "0", "",
				"0|jako sumę składek pracowników|1|od sumy podstaw pracowników",
				"1", true, upr.Login, DateTime.Now).Dopisz();
				FP = "0";
			}
			if (string.IsNullOrEmpty(FGSP))
			{
				new XInfra.XKP.Dziedzinowa.KPParGlob(0, "Oblicz_FGSP", 'W', "Sposób obliczenia składki na F-sz Gwar.Świad.Prac. do DRA", "CF2ZUS", "Połączenie z programem ZUS", "0", "",
				"0|jako sumę składek pracowników|1|od sumy podstaw pracowników",
				"1", true, upr.Login, DateTime.Now).Dopisz();
				FGSP = "0";
			}

			FrmKPEXPZUS_DRUK_Warunki frm = new FrmKPEXPZUS_DRUK_Warunki(upr);
			frm.podzialNaZakl = czyPodzialNaZaklady;
			frm.DataOd = okres.dataOd;
			frm.Zaklad = parZaklad;
			frm.Text = "Zestawienie składek do DRA";
			frm.Pozycja3 = true;
			// Only the value "1" ticks the checkbox; any other value leaves it clear.
			frm.SklFP = FP == "1";
			frm.SklFGSP = FGSP == "1";
			// The conditions dialog reopens after each run until the user leaves it with anything
			// other than OK.
			while (frm.OtworzKPEXPZUS_DRUK_Warunki(null) == DialogResult.OK)
			{
				bool czyFEP = false;
				RaportPostepuDialog raport = new RaportPostepuDialog();
				raport.Text = "Przetwarzanie danych";
				//Wprowadź wstępne informacje na temat postępu animacji.  Ustaw wartości w polach, StylPaskaPostepu, 
				//InformacjaPoczatkowa oraz MoznaAnulowac.  Jeżeli pasek nie jest Marquee, ustaw również 
				//Minimum i Wartość min i maks.
				raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
				raport.InformacjaPoczatkowa = "Trwa przetwarzanie, proszę czekać...";
				raport.MoznaAnulowac = false;
				raport.Logika = (IRaportPostepu reporter) =>
				{
					// ds is replaced on every run, so each print uses only the data built by this
					// run.
					ds = new DSExportZus();
					if (czyPodzialNaZaklady)
					{
						syzak = frm.Zaklad.syZak;
					}
					KPEXPZUS_DRUK_DRA(syzak, frm.DataOd, frm.DataDo, frm.Wariant, frm.MiesiacObr, frm.WynNal, out czyFEP);

					return null;
				};
				//Uruchom raport
				DialogResult dr = raport.ShowDialog();
				// Abort carries the error raised inside the progress logic in raport.Blad.
				if (dr == DialogResult.Abort)
				{
					OknaDialogowe.ErrorSzablon("Wystąpił błąd podczas wykonywania operacji", "Błąd", raport.Blad);
				}
				else
				{
					if (ds.RobRCZA.Rows.Count > 0)
					{
						BindingSource bs = new BindingSource(ds, ds.RobRCZA.TableName);
						// Variants '2' and '3' share one sort order; any other variant is left
						// unsorted.
						switch (frm.Wariant)
						{
							case '1':
								bs.Sort = "Zaklad,  Nazwisko, Imie1, KodUbZUS";
								break;
							case '2':
								bs.Sort = "Zaklad, RejestrLP, RokObrach, McObrach, NrListy, Nazwisko, Imie1";
								break;
							case '3':
								bs.Sort = "Zaklad, RejestrLP, RokObrach, McObrach, NrListy, Nazwisko, Imie1";
								break;
						};
						decimal SkladkaMinP = 0;
						decimal SkladkaMinGSP = 0;
						// For variant 3, the minimum amounts come from monthly limit positions 12
						// and 13, read as of the last day of the start month. They stay 0 when no
						// limit is found.
						if (frm.Wariant == '3' && frm.SklFP)
						{
							int LposL = 12;	// SkladkaMinP
							var arHelper = XInfra.XKPSlowniki.KPLimityMc.DajObiektNajstarszyDoDatyMinLp(LposL, frm.DataOd.AddMonths(1).AddDays(-1));
							if (arHelper != null) SkladkaMinP = arHelper.minMc;
						}
						if (frm.Wariant == '3' && frm.SklFGSP)
						{
							int LposL = 13;	// SkladkaMin
							var arHelper = XInfra.XKPSlowniki.KPLimityMc.DajObiektNajstarszyDoDatyMinLp(LposL, frm.DataOd.AddMonths(1).AddDays(-1));
							if (arHelper != null) SkladkaMinGSP = arHelper.minMc;
						}
						FrmKPZUSDRA01 frmZusDra = new FrmKPZUSDRA01(upr, okres);
						// The month is not zero-padded, so March appears as "3".
						string parOkresRozliczenia = "Za okres od " + frm.DataOd.Month + "/" + frm.DataOd.Year + " do " + frm.DataDo.Month + "/" + frm.DataDo.Year;
						if (frm.MiesiacObr)
							parOkresRozliczenia = "Za miesiąc obrachunkowy " + frm.DataOd.Month + "/" + frm.DataOd.Year;
						frmZusDra.DrukujZPodgladem(bs, syzak, frm.Wariant, frm.MiesiacObr, parOkresRozliczenia, frm.WynNal, frm.SklFP, frm.SklFGSP, czyFEP, SkladkaMinP, SkladkaMinGSP, null);
					}
					else
					{
						MessageBox.Show("Brak danych spełniających warunki dla wydruku.", " Operacja nie powiodła się", MessageBoxButtons.OK);
					}
				}
			}
		}
		#endregion

	}
}
