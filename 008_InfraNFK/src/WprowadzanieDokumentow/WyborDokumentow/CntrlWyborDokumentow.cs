/*
 * Gathers open settlement entries into the FKRDekrety table of a DSWyborDokumentowRD, lets the
 * user pick from them in FrmWyborDokumentow, and returns what was picked. The table can be filled
 * from two sources: rows of an in-memory DSDekrety, filtered by DodajRDekretyZDataSetaDoWyboru,
 * and stored entries loaded by the FKRDekrety query methods. DajDaneDokumenty runs both sources
 * and then numbers the rows. The Lp number is the key that ties the form's WybraneDokumenty rows
 * back to FKRDekrety rows, so rows are numbered before any form is shown. The static permission
 * object set through SetUprawnienia is shared by all instances and handed to every form and report
 * controller.
 */
namespace Infra.NFK.WprowadzanieDokumentow.WyborDokumentow
{
	using System;
	using System.Data;
	using System.Windows.Forms;

	using System.Linq;

	using Infra.Bezpieczenstwo;
	using Infra.Formy;
	using Infra.NFK.Pomocnicze;
	using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
	using Infra.NFK.ZarzadzanieRaportami;
	using Infra.Typy;
	using Infra.XInfra;

	/// <summary>
	/// Each call to the static WybierzDokumenty creates a new instance, so the only per-instance
	/// state is the period given to the constructor.
	/// </summary>
	[InitUpr]
	public class CntrlWyborDokumentow
	{
		/// <summary>
		/// Period whose dataOd decides which in-memory entries count as still open; it is also
		/// passed to every form opened.
		/// </summary>
		private XOkresy okres;

		/// <summary>
		/// Shared by all instances and null until SetUprawnienia runs; it is passed to the forms
		/// and report controllers, and its Login is read for private account definitions.
		/// </summary>
		private static Uprawnienia upr;

		public CntrlWyborDokumentow(XOkresy okres)
		{
			this.okres = okres;
		}

		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}

		/// <summary>
		/// Fills ds.FKRDekrety with the entries to choose from and numbers them; dsDekrety is
		/// optional, and without it only the stored entries are loaded.
		/// </summary>
		public void DajDaneDokumenty(DSWyborDokumentowRD ds, int okresO, string syWaluty, string syDokRozrach, string pSySlow, string pSyKth, bool roznicaKursowa = false, bool dekretDodatni = true, DSDekrety dsDekrety = null, string dekretDokNr = "", string dekretTresc = "", string dowodTresc = "", string tylkoStrona = "", int nrDek = 0, int nrPoz = 0, string waluta = "")
		{
			char rodzajRozrach = '\0';
			// "%" is a wildcard that accepts every settlement type; any other symbol is resolved
			// for the period to its single type character.
			if (syDokRozrach != "%")
			{
				rodzajRozrach = FKRozrachTran.DajObiekt(okresO, syDokRozrach).rozrachTran;
			}
			else
			{
				rodzajRozrach = '%';
			}
			// In-memory rows are added before the stored query runs, so they come first in the
			// table.
			if (dsDekrety != null)
			{
				DodajRDekretyZDataSetaDoWyboru(syWaluty, okresO, pSySlow, pSyKth, dsDekrety, dekretDokNr, dekretTresc, dowodTresc, tylkoStrona, nrDek, nrPoz, dekretDodatni, waluta, roznicaKursowa, rodzajRozrach, ds, okres);
			}
			FKRDekrety.DajRDekretyDoWyboruKasa_HB(okresO, pSySlow, pSyKth, syWaluty, rodzajRozrach, ds.FKRDekrety, dekretDodatni, roznicaKursowa);
			// Numbering runs after both sources so that Lp values 1..n cover every row, whichever
			// source it came from.
			NadajLPWierszyRDekretow(ds);
		}

		/// <summary>
		/// Picks the plain or the transfer variant; the two return different tables
		/// (WybraneDokumenty from the form, or the filtered FKRDekrety), so callers must know which
		/// one they asked for.
		/// </summary>
		public static DataTable WybierzDokumenty(string syWaluty, int okresO, string syDokRozrach, string pSySlow, string pSyKth, IWin32Window oknoRodzica, string tytul, XOkresy okres, bool czyPrzelewy = false, bool wyborWielokrotny = true, DSDekrety dsDekrety = null, string dekretDokNr = "", string dekretTresc = "", string dowodTresc = "", string tylkoStrona = "", int nrDek = 0, int nrPoz = 0, bool dekretDodatni = true, decimal? kwotaCalkowita = null, string waluta = "", bool roznicaKursowa = false)
		{
			CntrlWyborDokumentow cntrlWyborDokumentow = new CntrlWyborDokumentow(okres);
			if (!czyPrzelewy)
			{
				return cntrlWyborDokumentow.WybierzDokumenty(syWaluty, okresO, syDokRozrach, pSySlow, pSyKth, oknoRodzica, tytul, wyborWielokrotny, dsDekrety, dekretDokNr, dekretTresc, dowodTresc, tylkoStrona, nrDek, nrPoz, dekretDodatni, kwotaCalkowita, waluta, roznicaKursowa);
			}
			return cntrlWyborDokumentow.WybierzDokumentyPrzelewy(syWaluty, okresO, syDokRozrach, pSySlow, pSyKth, oknoRodzica, tytul, wyborWielokrotny, dsDekrety, dekretDokNr, dekretTresc, dowodTresc, tylkoStrona, nrDek, nrPoz, dekretDodatni, kwotaCalkowita, waluta, roznicaKursowa);
		}

		/// <summary>
		/// Returns null when there is nothing to choose, the form's selection on OK, and an empty
		/// WybraneDokumenty table on any other dialog result, so null and empty mean different
		/// things.
		/// </summary>
		public DSWyborDokumentowRD.WybraneDokumentyDataTable WybierzDokumenty(string syWaluty, int okresO, string syDokRozrach, string pSySlow, string pSyKth, IWin32Window oknoRodzica, string tytul, bool wyborWielokrotny = true, DSDekrety dsDekrety = null, string dekretDokNr = "", string dekretTresc = "", string dowodTresc = "", string tylkoStrona = "", int nrDek = 0, int nrPoz = 0, bool dekretDodatni = true, decimal? kwotaCalkowita = null, string waluta = "", bool roznicaKursowa = false)
		{
			DSWyborDokumentowRD dSWyborDokumentowRD = new DSWyborDokumentowRD();
			DajDaneDokumenty(dSWyborDokumentowRD, okresO, syWaluty, syDokRozrach, pSySlow, pSyKth, roznicaKursowa, dekretDodatni, dsDekrety, dekretDokNr, dekretTresc, dowodTresc, tylkoStrona, nrDek, nrPoz, waluta);
			if (dSWyborDokumentowRD.FKRDekrety.Rows.Count <= 0)
			{
				return null;
			}
			using (FrmWyborDokumentow frmWyborDokumentow = new FrmWyborDokumentow(upr, dSWyborDokumentowRD.FKRDekrety, syWaluty, okres))
			{
				frmWyborDokumentow.Text = tytul;
				frmWyborDokumentow.WyborWielokrotny = wyborWielokrotny;
				frmWyborDokumentow.RK = roznicaKursowa;
				// With a total amount given, the form also shows how much of it is still left to
				// allocate.
				if (kwotaCalkowita.HasValue)
				{
					frmWyborDokumentow.PokazKwotePozostala = true;
					frmWyborDokumentow.KwotaCalkowita = kwotaCalkowita;
				}
				if (frmWyborDokumentow.ShowDialog(oknoRodzica) == DialogResult.OK)
				{
					return frmWyborDokumentow.DaneWprowadzone;
				}
				return new DSWyborDokumentowRD().WybraneDokumenty;
			}
		}

		/// <summary>
		/// Transfer variant: it offers only entries not yet assigned to a transfer, opens the form
		/// with every row pre-checked, and returns the FKRDekrety rows that remain checked.
		/// </summary>
		public DSWyborDokumentowRD.FKRDekretyDataTable WybierzDokumentyPrzelewy(string syWaluty, int okresO, string syDokRozrach, string pSySlow, string pSyKth, IWin32Window oknoRodzica, string tytul, bool wyborWielokrotny = true, DSDekrety dsDekrety = null, string dekretDokNr = "", string dekretTresc = "", string dowodTresc = "", string tylkoStrona = "", int nrDek = 0, int nrPoz = 0, bool dekretDodatni = true, decimal? kwotaCalkowita = null, string waluta = "", bool roznicaKursowa = false)
		{
			DSWyborDokumentowRD dSWyborDokumentowRD = new DSWyborDokumentowRD();
			DajDaneDokumenty(dSWyborDokumentowRD, okresO, syWaluty, syDokRozrach, pSySlow, pSyKth, roznicaKursowa, dekretDodatni, dsDekrety, dekretDokNr, dekretTresc, dowodTresc, tylkoStrona, nrDek, nrPoz, waluta);
			if (dSWyborDokumentowRD.FKRDekrety.Rows.Count <= 0)
			{
				return null;
			}
			// Rows whose NrPrzelewu is neither empty nor "0" already belong to a transfer and are
			// dropped; they are collected into a list before Delete is called, so the table is not
			// changed while the query is enumerated.
			if (dSWyborDokumentowRD.FKRDekrety.Count > 0)
			{
				(from rw in dSWyborDokumentowRD.FKRDekrety.AsEnumerable()
				 where rw.RowState != DataRowState.Deleted
					&& rw.NrPrzelewu.ToString() != ""
					&& rw.NrPrzelewu.ToString() != "0"
				 select rw).ToList().ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
				 {
					 r.Delete();
				 });
				// AcceptChanges removes the deleted rows for good, so the Count check below and
				// the form see only the kept rows; Lp values may now have gaps, which matching by
				// Lp tolerates.
				dSWyborDokumentowRD.FKRDekrety.AcceptChanges();
			}
			// If every row was filtered out, no form is shown and an empty table is returned
			// instead of null.
			if (dSWyborDokumentowRD.FKRDekrety.Rows.Count > 0)
			{
				using (FrmWyborDokumentow frmWyborDokumentow = new FrmWyborDokumentow(upr, dSWyborDokumentowRD.FKRDekrety, syWaluty, okres))
				{
					frmWyborDokumentow.Text = tytul;
					frmWyborDokumentow.WyborWielokrotny = wyborWielokrotny;
					frmWyborDokumentow.RK = roznicaKursowa;
					if (kwotaCalkowita.HasValue)
					{
						frmWyborDokumentow.PokazKwotePozostala = true;
						frmWyborDokumentow.KwotaCalkowita = kwotaCalkowita;
					}
					frmWyborDokumentow.CzyDomyslnieZaznaczone = true;
					// Cancel returns null; any other result keeps the rows that stayed checked.
					if (frmWyborDokumentow.ShowDialog(oknoRodzica) == DialogResult.Cancel)
					{
						return null;
					}
					(from rw in frmWyborDokumentow.DaneWprowadzone.AsEnumerable()
					 where !rw.DoRaportu
					 select rw.Lp).ToList().ForEach(delegate (int lp)
					 {
						 (from rw in dSWyborDokumentowRD.FKRDekrety.AsEnumerable()
						  where rw.RowState != DataRowState.Deleted
							 && rw.Lp == lp
						  select rw).ToList().ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
						  {
							  r.Delete();
						  });
					 });
					// Each form row with DoRaportu unset is matched to FKRDekrety by Lp and
					// deleted; the deletions take effect here, so the returned table holds only
					// the checked rows.
					dSWyborDokumentowRD.FKRDekrety.AcceptChanges();
				}
			}
			return dSWyborDokumentowRD.FKRDekrety;
		}

		/// <summary>
		/// Gives rows 1-based Lp in table order; for example, three rows get 1, 2 and 3. Reruns
		/// overwrite earlier numbers.
		/// </summary>
		public static void NadajLPWierszyRDekretow(DSWyborDokumentowRD dsIN)
		{
			for (int i = 0; i < dsIN.FKRDekrety.Count; i++)
			{
				dsIN.FKRDekrety[i].Lp = i + 1;
			}
		}

		/// <summary>
		/// Loads entries for a contractor range and due-date range, drops those without a positive
		/// balance, then optionally narrows them by an account definition and a registry-object
		/// definition. The selection form is shown only when pokazOknoWyboru is set.
		/// </summary>
		public static DSWyborDokumentowRD.FKRDekretyDataTable WybierzDokumentyPrzedzial(string pSyWaluty, int pOkresO, string pSySlow, string pSyKthOd, string pSyKthDo, DateTime pTerminOd, DateTime pTerminDo, IWin32Window oknoRodzica, XOkresy okres, WyborKontParametry wyborKontParam = null, WyborObEwParametry wyborObEwParam = null, bool pokazOknoWyboru = false, bool roznicaKursowa = false)
		{
			DSWyborDokumentowRD dSWyborDokumentowRD = new DSWyborDokumentowRD();
			// The two null arguments leave those query criteria unset.
			FKRDekrety.DajRDekretyPrzedzial_HB(dSWyborDokumentowRD.FKRDekrety, pOkresO, null, null, pTerminOd, pTerminDo, pSySlow, pSyKthOd, pSyKthDo, pSyWaluty);
			(from rw in dSWyborDokumentowRD.FKRDekrety
			 where rw.Saldo <= 0m
			 select rw).ToList().ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
			 {
				 r.Delete();
			 });
			// Rows with Saldo 0 or negative are removed before the definition filters run.
			dSWyborDokumentowRD.FKRDekrety.AcceptChanges();
			string[] kontaWybrane = null;
			// The account filter applies for the WgDefinicji method, or for Wprowadzany only when
			// a definition was typed; otherwise kontaWybrane stays null and no row is removed for
			// its account.
			if (wyborKontParam != null && wyborKontParam.WyborKontMetoda != null && (wyborKontParam.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji || (wyborKontParam.WyborKontMetoda == WyborKontMetodaEnum.Wprowadzany && wyborKontParam.WyborKontWprowadzanyDefinicja != null && wyborKontParam.WyborKontWprowadzanyDefinicja.Length != 0)))
			{
				CntrlZarzadzanieRaportami cntrlZarzadzanieRaportami = new CntrlZarzadzanieRaportami(upr, okres);
				DSWybKont dSWybKont = new DSWybKont();
				if (wyborKontParam.WyborKontMetoda == WyborKontMetodaEnum.WgDefinicji)
				{
					// A private definition symbol is looked up under the current user's login, and
					// a shared one under an empty string.
					cntrlZarzadzanieRaportami.DajKontaWgDefinicji(pOkresO, wyborKontParam.WyborKontSymbol, wyborKontParam.WyborKontSymbolPrywatny ? upr.Login : string.Empty, null, dSWybKont.FKWyborKontRozwiniecie);
				}
				else
				{
					cntrlZarzadzanieRaportami.DajKontaWgDefinicji(pOkresO, wyborKontParam.WyborKontWprowadzanyDefinicja, null, dSWybKont.FKWyborKontRozwiniecie);
				}
				// Only expanded accounts marked ZDefinicji, with non-null KontoTPK, are kept, and
				// duplicates are removed.
				kontaWybrane = (from k in dSWybKont.FKWyborKontRozwiniecie
						 where !k.IsKontoTPKNull() && !k.IsZDefinicjiNull() && k.ZDefinicji
						 select k.KontoTPK).Distinct().ToArray();
				// The sort is needed because the loop below uses Array.BinarySearch, which gives
				// correct results only on an array sorted with the same comparer.
				Array.Sort(kontaWybrane);
			}
			DSWyborObEw dSWyborObEw = null;
			// Same enabling rule as for accounts; when it does not apply, dSWyborObEw stays null
			// and the object filter is skipped.
			if (wyborObEwParam != null && wyborObEwParam.WyborObEwMetoda != null && (wyborObEwParam.WyborObEwMetoda == WyborObEwMetodaEnum.WgDefinicji || (wyborObEwParam.WyborObEwMetoda == WyborObEwMetodaEnum.Wprowadzany && wyborObEwParam.WyborObEwWprowadzanyDefinicja != null && wyborObEwParam.WyborObEwWprowadzanyDefinicja.Length != 0)))
			{
				dSWyborObEw = new DSWyborObEw();
				CntrlZarzadzanieRaportami cntrlRaportyObEw = new CntrlZarzadzanieRaportami(upr, okres);
				if (wyborObEwParam.WyborObEwMetoda == WyborObEwMetodaEnum.WgDefinicji)
				{
					cntrlRaportyObEw.DajObEwWgDefinicji(wyborObEwParam.WyborObEwSymbol, wyborObEwParam.WyborObEwSymbolPrywatny, dSWyborObEw.WyborObEw);
				}
				else
				{
					cntrlRaportyObEw.DajObEwWgDefinicji(wyborObEwParam.WyborObEwWprowadzanyDefinicja, dSWyborObEw.WyborObEw);
				}
			}
			// The loop runs backwards because RemoveAt shifts later rows down; going forward would
			// skip the row after each removal.
			for (int idx = dSWyborDokumentowRD.FKRDekrety.Count - 1; idx >= 0; idx--)
			{
				DSWyborDokumentowRD.FKRDekretyRow fKRDekretyRow = dSWyborDokumentowRD.FKRDekrety[idx];
				string konto = (fKRDekretyRow.IsKontoNull() ? null : fKRDekretyRow.Konto);
				string sySlow = (fKRDekretyRow.IsSySlowNull() ? null : fKRDekretyRow.SySlow);
				string analityka = (fKRDekretyRow.IsAnalitykaNull() ? null : fKRDekretyRow.Analityka);
				// A row is removed if its non-null account is missing from the chosen list;
				// otherwise, when the object filter is active, it is removed if its dictionary or
				// analytic code is null or that pair is not in WyborObEw. A row with a null
				// account passes the account test.
				bool zostaw = true;
				if (kontaWybrane != null && konto != null && Array.BinarySearch(kontaWybrane, konto) < 0)
				{
					zostaw = false;
				}
				else if (dSWyborObEw != null && (sySlow == null || analityka == null || dSWyborObEw.WyborObEw.FindBySySlowAnalityka(sySlow, analityka) == null))
				{
					zostaw = false;
				}
				if (!zostaw)
				{
					dSWyborDokumentowRD.FKRDekrety.Rows.RemoveAt(idx);
				}
			}
			// Without a dialog, the filtered rows are returned without renumbering.
			dSWyborDokumentowRD.FKRDekrety.AcceptChanges();
			if (pokazOknoWyboru && dSWyborDokumentowRD.FKRDekrety.Count > 0)
			{
				NadajLPWierszyRDekretow(dSWyborDokumentowRD);
				using (FrmWyborDokumentow frmWyborDokumentow = new FrmWyborDokumentow(upr, dSWyborDokumentowRD.FKRDekrety, pSyWaluty, okres))
				{
					frmWyborDokumentow.Text = "Wybór dokumentów przelewów";
					frmWyborDokumentow.WyborWielokrotny = true;
					frmWyborDokumentow.RK = roznicaKursowa;
					// Sorting by analytic code and then bank account groups each contractor's
					// entries together in the form.
					frmWyborDokumentow.SortString = dSWyborDokumentowRD.FKRDekrety.AnalitykaColumn.ColumnName + ", " + dSWyborDokumentowRD.FKRDekrety.NrKontaBankuColumn.ColumnName;
					frmWyborDokumentow.CzyDomyslnieZaznaczone = true;
					frmWyborDokumentow.CzyWieleKontrahentow = true;
					// Cancel returns null, which differs from the empty table returned when no
					// rows pass the filters.
					if (frmWyborDokumentow.ShowDialog(oknoRodzica) == DialogResult.Cancel)
					{
						return null;
					}
					(from rw in frmWyborDokumentow.DaneWprowadzone.AsEnumerable()
					 where !rw.DoRaportu
					 select rw.Lp).ToList().ForEach(delegate (int lp)
					 {
						 (from rw in dSWyborDokumentowRD.FKRDekrety.AsEnumerable()
						  where rw.RowState != DataRowState.Deleted
							 && rw.Lp == lp
						  select rw).ToList().ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
						  {
							  r.Delete();
						  });
					 });
					dSWyborDokumentowRD.FKRDekrety.AcceptChanges();
					dSWyborDokumentowRD.FKRDekrety.ToList().ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
					{
						// Copies the amount the user entered for the same Lp into DoPotracenia on
						// each remaining row.
						r.DoPotracenia = frmWyborDokumentow.DaneWprowadzone.FirstOrDefault((DSWyborDokumentowRD.WybraneDokumentyRow rw) => rw.Lp == r.Lp).Kwota;
					});
					// A null bank account number is replaced by an empty string.
					dSWyborDokumentowRD.FKRDekrety.Where((DSWyborDokumentowRD.FKRDekretyRow r) => r.IsNrKontaBankuNull()).ForEach(delegate (DSWyborDokumentowRD.FKRDekretyRow r)
					{
						r.NrKontaBanku = "";
					});
				}
			}
			return dSWyborDokumentowRD.FKRDekrety;
		}

		/// <summary>
		/// Copies open settlement entries from the edited DSDekrety that belong to the given
		/// contractor and settlement type into dsIN.FKRDekrety. It computes per-side balances,
		/// sign-flipped when dekretDodatni is false, and chooses an interest kind.
		/// </summary>
		private static void DodajRDekretyZDataSetaDoWyboru(string syWaluty, int okresO, string pSySlow, string pSyKth, DSDekrety dsDekrety, string dekretDokNr, string dekretTresc, string dowodTresc, string tylkoStrona, int nrDek, int nrPoz, bool dekretDodatni, string waluta, bool roznicaKursowa, char rozrachTran, DSWyborDokumentowRD dsIN, XOkresy okres)
		{
			if (dsDekrety != null)
			{
				// Global parameter used as the third choice for the interest kind.
				FKParGlob fKParGlob = FKParGlob.DajObiekt(okresO, "100Odsetki");
				// Caches keyed by dictionary, analytic code and info code, and by settlement
				// symbol, so each lookup runs once per distinct key instead of once per row.
				CacheObiektow<XSlKthInfo, Tuple<string, string, string>> cacheInfo = new CacheObiektow<XSlKthInfo, Tuple<string, string, string>>();
				CacheObiektow<FKRozrachTran, string> cacheRozrachTran = new CacheObiektow<FKRozrachTran, string>();
				PlanKontSzukanie planKontSzukanie = new PlanKontSzukanie(okresO);
				// Source rows are walked from last to first, so they are added in reverse order.
				for (int idx = dsDekrety.FKRDekrety.Rows.Count - 1; idx >= 0; idx--)
				{
					DSDekrety.FKRDekretyRow fKRDekretyRow = dsDekrety.FKRDekrety[idx];
					// For the position being edited (nrDek, nrPoz), only the side equal to
					// tylkoStrona is offered.
					if (fKRDekretyRow.NrDekretu == nrDek && fKRDekretyRow.NrPozycjiKs == nrPoz && fKRDekretyRow.ZStrony != tylkoStrona)
					{
						continue;
					}
					// In exchange-difference mode, rows settled in PLN are skipped unless the
					// target currency is PLN.
					if (waluta != "PLN" && roznicaKursowa && fKRDekretyRow.SyWalRozl == "PLN")
					{
						continue;
					}
					// A row counts only if its account is still valid at the period start, it is
					// not archived (or was archived before that start), and its PLN balance WN
					// minus MA is non-zero.
					if (fKRDekretyRow.KontoDataDo >= okres.dataOd && (!fKRDekretyRow.Archiwum || fKRDekretyRow.ArchiwumDataOd < okres.dataOd) && !(fKRDekretyRow.SaldoRozlWN - fKRDekretyRow.SaldoRozlMA == 0m))
					{
						// The settlement currency must match syWaluty, ignoring case, unless
						// exchange-difference mode is on, in which case any currency passes.
						if (!(fKRDekretyRow.SyWalRozl.ToUpper() != syWaluty.ToUpper()) && !roznicaKursowa || roznicaKursowa)
						{
							XTPKOpisSkrot xTPKOpisSkrot = planKontSzukanie.DajKonto(fKRDekretyRow.OstatnieKonto);
							// Accounts without both a dictionary and an analytic code are skipped;
							// the three info records are fetched before the contractor check
							// below.
							if (!string.IsNullOrEmpty(xTPKOpisSkrot.SySlow) && !string.IsNullOrEmpty(xTPKOpisSkrot.Analityka))
							{
								XSlKthInfo infoOdsetkiDomyslne = cacheInfo.DajObiekt(new Tuple<string, string, string>(xTPKOpisSkrot.SySlow, xTPKOpisSkrot.Analityka, "300OdsetkiDomys"), (Tuple<string, string, string> klucz) => XSlKthInfo.DajObiekt(klucz.Item1, klucz.Item2, klucz.Item3));
								XSlKthInfo infoOdsetkiUmowne = cacheInfo.DajObiekt(new Tuple<string, string, string>(xTPKOpisSkrot.SySlow, xTPKOpisSkrot.Analityka, "301OdsetkiUmown"), (Tuple<string, string, string> klucz) => XSlKthInfo.DajObiekt(klucz.Item1, klucz.Item2, klucz.Item3));
								XSlKthInfo infoLimitKredytu = cacheInfo.DajObiekt(new Tuple<string, string, string>(xTPKOpisSkrot.SySlow, xTPKOpisSkrot.Analityka, "200LimitKredytu"), (Tuple<string, string, string> klucz) => XSlKthInfo.DajObiekt(klucz.Item1, klucz.Item2, klucz.Item3));
								// Only accounts of the requested contractor, compared
								// case-insensitively, are used.
								if (!(xTPKOpisSkrot.SySlow.ToUpper() != pSySlow.ToUpper()) && !(xTPKOpisSkrot.Analityka.ToUpper() != pSyKth.ToUpper()))
								{
									FKRozrachTran fKRozrachTran = cacheRozrachTran.DajObiekt(fKRDekretyRow.SyRozrachTran, (string syRozrachTran) => FKRozrachTran.DajObiekt(okresO, syRozrachTran));
									// The type matches in exchange-difference mode, with the
									// wildcard, with an equal type, or when 'N' was asked for and
									// the currency balance leans to WN, or 'Z' was asked for and
									// it leans to MA.
									if ((roznicaKursowa || rozrachTran == '%' || fKRozrachTran.rozrachTran == rozrachTran || (rozrachTran == 'N' && fKRDekretyRow.SaldoRozlWalWN - fKRDekretyRow.SaldoRozlWalMA > 0m) || (rozrachTran == 'Z' && fKRDekretyRow.SaldoRozlWalMA - fKRDekretyRow.SaldoRozlWalWN > 0m)))
									{
										decimal saldoWN = 0m;
										decimal saldoMA = 0m;
										decimal saldoWalWN = 0m;
										decimal saldoWalMA = 0m;
										string rodzajOdsetek = "";
										// Example: requested 'Z', row type 'Z', WN 30, MA 100
										// gives saldoWN 0 and saldoMA 70. With the wildcard and a
										// type 'N' row with WN 100 and MA 30, saldoWN becomes 70
										// and saldoMA becomes -70, because type 'N' fills both
										// sides.
										if (rozrachTran != 'Z' && fKRozrachTran.rozrachTran == 'N')
										{
											saldoWN = fKRDekretyRow.SaldoRozlWN - fKRDekretyRow.SaldoRozlMA;
										}
										if (rozrachTran != 'Z' && fKRDekretyRow.SaldoRozlWN - fKRDekretyRow.SaldoRozlMA > 0m)
										{
											saldoWN = fKRDekretyRow.SaldoRozlWN - fKRDekretyRow.SaldoRozlMA;
										}
										if (rozrachTran != 'N' && fKRozrachTran.rozrachTran == 'N')
										{
											saldoMA = fKRDekretyRow.SaldoRozlMA - fKRDekretyRow.SaldoRozlWN;
										}
										if (rozrachTran != 'N' && fKRDekretyRow.SaldoRozlMA - fKRDekretyRow.SaldoRozlWN > 0m)
										{
											saldoMA = fKRDekretyRow.SaldoRozlMA - fKRDekretyRow.SaldoRozlWN;
										}
										if (rozrachTran != 'Z' && fKRozrachTran.rozrachTran == 'N')
										{
											saldoWalWN = fKRDekretyRow.SaldoRozlWalWN - fKRDekretyRow.SaldoRozlWalMA;
										}
										if (rozrachTran != 'Z' && fKRDekretyRow.SaldoRozlWalWN - fKRDekretyRow.SaldoRozlWalMA > 0m)
										{
											saldoWalWN = fKRDekretyRow.SaldoRozlWalWN - fKRDekretyRow.SaldoRozlWalMA;
										}
										if (rozrachTran != 'N' && fKRozrachTran.rozrachTran == 'N')
										{
											saldoWalMA = fKRDekretyRow.SaldoRozlWalMA - fKRDekretyRow.SaldoRozlWalWN;
										}
										if (rozrachTran != 'N' && fKRDekretyRow.SaldoRozlWalMA - fKRDekretyRow.SaldoRozlWalWN > 0m)
										{
											saldoWalMA = fKRDekretyRow.SaldoRozlWalMA - fKRDekretyRow.SaldoRozlWalWN;
										}
										// The interest kind is chosen in order: "W" when a
										// contract rate above zero exists and the default kind is
										// empty or "W"; then a default kind that has rates; then
										// the active global parameter; and finally "P".
										if (infoOdsetkiDomyslne != null && infoOdsetkiUmowne != null && (infoOdsetkiDomyslne.info1War == null || infoOdsetkiDomyslne.info1War == "" || infoOdsetkiDomyslne.info1War == "W") && !string.IsNullOrEmpty(infoOdsetkiUmowne.info1War) && decimal.Parse(infoOdsetkiUmowne.info1War) > 0m)
										{
											rodzajOdsetek = "W";
										}
										else if (infoOdsetkiDomyslne != null && infoOdsetkiDomyslne.info1War != null && infoOdsetkiDomyslne.info1War != "" && XSlOdsetek.IleStawekDlaRodzajuStawek(infoOdsetkiDomyslne.info1War) > 0m)
										{
											rodzajOdsetek = infoOdsetkiDomyslne.info1War;
										}
										else if (fKParGlob != null && fKParGlob.aktywna && fKParGlob.tekstParam != "")
										{
											rodzajOdsetek = fKParGlob.tekstParam;
										}
										else
										{
											rodzajOdsetek = "P";
										}
										// For a negative entry all four computed balances are
										// negated.
										if (!dekretDodatni)
										{
											saldoMA = (0m - saldoMA);
											saldoWalMA = (0m - saldoWalMA);
											saldoWN = (0m - saldoWN);
											saldoWalWN = (0m - saldoWalWN);
										}
										// If there is no parent account, empty strings are stored
										// for the parent number and name.
										XTPKOpisSkrot kontoNadrzedne = planKontSzukanie.DajKontoParent(xTPKOpisSkrot.Konto);
										// The rate defaults to 1 when reading KursRozl throws,
										// which a typed row does when that column is null.
										decimal kurs = decimal.One;
										try
										{
											kurs = fKRDekretyRow.KursRozl;
										}
										catch
										{
										}
										int kursJedn = 1;
										kursJedn = fKRDekretyRow.KursJednPrzelRozl;
										// The two Math.Max values are the currency balances per
										// side, clamped at zero and left unsigned by
										// dekretDodatni; the settlement type is stored as "symbol
										// - name".
										dsIN.FKRDekrety.AddFKRDekretyRow(fKRDekretyRow.OkresO, fKRDekretyRow.Rok, fKRDekretyRow.Mies, fKRDekretyRow.DowodNr, fKRDekretyRow.NrPozycjiKs, fKRDekretyRow.NrDekretu, fKRDekretyRow.ZStrony, fKRDekretyRow.NrPozycjiRozr, xTPKOpisSkrot.SySlow, xTPKOpisSkrot.Analityka, xTPKOpisSkrot.NzKonta, xTPKOpisSkrot.Konto, kontoNadrzedne?.Konto ?? "", kontoNadrzedne?.NzKonta ?? "", fKRozrachTran.syRozrachTran + " - " + fKRozrachTran.nzRozrachTran, dekretDokNr, fKRDekretyRow.NrPary, fKRDekretyRow.NrPrzelewu, Math.Max(0m, fKRDekretyRow.SaldoRozlWalMA - fKRDekretyRow.SaldoRozlWalWN), Math.Max(0m, fKRDekretyRow.SaldoRozlWalWN - fKRDekretyRow.SaldoRozlWalMA), saldoWN, saldoMA, fKRDekretyRow.SyWalRozl, saldoWalWN, saldoWalMA, dowodTresc, dekretTresc, fKRDekretyRow.DekretTermZapl, fKRDekretyRow.DekretDtZaplaty, rodzajOdsetek, infoOdsetkiDomyslne?.info1War, infoOdsetkiUmowne?.info1War, infoOdsetkiUmowne?.info2War, infoLimitKredytu?.info1War, infoLimitKredytu?.info2War, 0, kurs, kursJedn, "", "", "", 0);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
