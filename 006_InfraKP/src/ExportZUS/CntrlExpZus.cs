/*
 * Runs the ZUS registration export. A dialog loop lets the user pick a form type, purpose and date
 * range, loads matching people into a DSExportZus dataset, and filters rows by insurance
 * obligations and contract continuity. After the user ticks people in a second dialog, it writes
 * one form per ticked person. KPEXPZUS_Zgloszenia_Wybor owns the loop: each OK replaces the ds
 * field, which the per-form generators later read, so generation always works on the rows filtered
 * in the same pass. GenerujFormularzeZgloszeniowe picks the generator by form code, and every
 * generator shares the running nrKolejny counter and records each submission through
 * KPZUSDOK_Zglosz.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.KP;
using Infra.KP.FormularzeZUS_2_1;
using Infra.KP.FormularzeZUS_2_10;
using Infra.XInfra.XKP;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Slowniki;
using Infra.Konwersje;
using Infra.XInfra.XKP.Dziedzinowa;
using Infra.XInfra;
using Infra.XInfra.Wspolne;

namespace Infra.KP.ExportZUS
{
    [InfraExecutable("Infra", "Eksport dokumentów ZUS")]
    internal partial class CntrlExpZus
    {
        /// <summary>
        /// Permissions passed to both dialogs and used to configure the KPSlRozne dictionary before
        /// generation.
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Static, so one handle is shared by all instances and set through SetBaza rather than per
        /// object.
        /// </summary>
        private static DostepBd baza;

        /// <summary>
        /// Result set of the latest confirmed selection; rebuilt on every pass of the loop and read
        /// by every generator, which exports only rows whose Zaznaczenie flag was set in the person
        /// list.
        /// </summary>
        private DSExportZus ds;
        /// <summary>
        /// Running form number, reset to zero once per KPEXPZUS_Zgloszenia_Wybor call and
        /// pre-incremented per form, so numbering continues across passes: two people exported in
        /// the first pass and one in the second get 1, 2 and 3.
        /// </summary>
        private int nrKolejny;
        /// <summary>
        /// KEDU version; set to 3 or 4 in KPEXPZUS_Zgloszenia_Wybor, then overwritten in
        /// GenerujFormularzeZgloszeniowe from the document year.
        /// </summary>
        private int wersja_Kedu;
        private string kodZusUMZAK;

        /// <summary>
        /// Period handed to the constructor of every form object.
        /// </summary>
        XOkresy okres;

        /// <summary>
        /// Private so that instances are created only through DajUchwyt.
        /// </summary>
        private CntrlExpZus(Uprawnienia upr, int wersjaKEDU, XOkresy okres)
        {
            this.okres = okres;
            this.upr = upr;
            wersja_Kedu = wersjaKEDU;
            kodZusUMZAK = "300000";
        }

        public static CntrlExpZus DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Starting KEDU version is fixed at 3; KPEXPZUS_Zgloszenia_Wybor may raise it later.
            return new CntrlExpZus(upr, 3, okres);
        }

        public static void SetBaza(DostepBd baza1)
        {
            // Static assignment, so it affects every instance, including ones already created.
            baza = baza1;
        }

        [InfraExecutable("NKP", "Eksport dokumentów zgłoszeniowych ZUS")]
        [InfraPerm("ZUS", "EKSPORT", "ZGLOSZENIA")]
        public void KPEXPZUS_Zgloszenia_Wybor()
        {
            // Version defaults to 3 and becomes 4 only when the global parameter WZOR_RCA_2014
            // begins with T or t, since ToUpper makes the test case-insensitive; a null or empty
            // value keeps 3.
            wersja_Kedu = 3;
            var wzorRca2014 = Infra.XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "WZOR_RCA_2014");
            if (!string.IsNullOrEmpty(wzorRca2014) && wzorRca2014.ToUpper().StartsWith("T"))
                wersja_Kedu = 4;


            // Reset once before the loop, not inside it, so form numbers keep growing across
            // repeated exports in the same call.
            nrKolejny = 0;
            FrmKPEXPZUS_Zgloszenia_Wybor frm = new FrmKPEXPZUS_Zgloszenia_Wybor(upr);
            // Each OK starts a new selection and export; any other dialog result ends the method.
            while (frm.OtworzKPEXPZUS_Zgloszenia_Wybor(null) == System.Windows.Forms.DialogResult.OK)
            {
                // Fresh dataset per pass, so rows from an earlier selection never reach the
                // generators.
                ds = new DSExportZus();

                string parKodFormularza = frm.KodFormularza;
                char parTypUmowy = frm.TypUmowy;
                string parCelZlozenia = frm.CelZlozenia;
                string parCelZlozeniaTxt = frm.CelZlozeniaOpis;
                // Int16.MinValue marks that no insurance kind was chosen; only the ZUA form
                // supplies a real value.
                Int16 parRodzajUbez = Int16.MinValue;
                if (parKodFormularza == "ZUA")
                {
                    parRodzajUbez = frm.RodzajUbezpieczen;
                }

                // Out-parameter buffers reused by all JakiObUb calls; each call overwrites both.
                char obowOE1;
                char obowOR1;

                DateTime parDataDok1 = frm.DataDok;

                bool isOE = false;
                bool isOR = false;
                bool isOC = false;
                bool isOW = false;
                bool isOZ = false;


                // ZUA, ZZA, ZIUA and any other code that is neither ZCNA nor ZWUA take this
                // contract-based branch.
                if (parKodFormularza != "ZCNA" && parKodFormularza != "ZWUA")
                {
                    if (parCelZlozenia == "0")  //wyszukanie osób z umowami w okresie
                    {
                        DateTime parDataUmOd = frm.DataUmOd;
                        // Date drops the time part of the start date; the end date is passed
                        // unchanged.
                        DateTime parDataUmOdDate = parDataUmOd.Date;
                        DateTime parDataUmDo = frm.DataUmDo;

                        // The end date is passed before the start date.
                        ds = KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZus111(ds, parDataUmDo, parDataUmOdDate, parTypUmowy);
                        foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob)
                        {
                            // The five calls differ only in the insurance code, and the contract
                            // start date is the reference date. Each call stores the first out
                            // char unless it is 'N', in which case the second is stored. For
                            // example, 'N' and 'D' give "D", while 'O' and 'N' give "O".
                            isOE = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb, "OE", retRow.OkresOd, out obowOE1, out obowOR1);
                            retRow.ObowOE = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOR = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb, "OR", retRow.OkresOd, out obowOE1, out obowOR1);
                            retRow.ObowOR = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOC = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb, "OC", retRow.OkresOd, out obowOE1, out obowOR1);
                            retRow.ObowOC = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOW = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb, "OW", retRow.OkresOd, out obowOE1, out obowOR1);
                            retRow.ObowOW = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOZ = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb, "OZ", retRow.OkresOd, out obowOE1, out obowOR1);
                            retRow.ObowOZ = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            // Health insurance (OZ) is left out, so a person with only OZ counts
                            // as having no obligation here.
                            bool obowUb = isOE | isOR | isOC | isOW;

                            // ZUA keeps only people with at least one of the four social
                            // insurances. Of those, a row is dropped when another contract of the
                            // same kind ends exactly the day before this one starts (backward
                            // continuity).
                            if (parKodFormularza == "ZUA")
                            {
                                if (!obowUb)
                                {
                                    retRow.Delete();
                                }
                                else
								{
									// rozpoczęcie ubezpieczenia - ciągłość wstecz
									if (this.SprawdzCzyCiaglosc(retRow, true))
									{
										// jeżeli dane są w bazie lub z innych względów - pomijamy rekord
										retRow.Delete();
									}

								}
                            }

							// ZZA is the opposite set: rows with any of the four obligations are
							// dropped, leaving people with none of them.
							if (parKodFormularza == "ZZA")
							{
								if (obowUb)
								{
									retRow.Delete();
								}
							}

                        }
                    }
                    // Any purpose other than "0" uses a single end date and skips the obligation
                    // filtering.
                    if (parCelZlozenia != "0")
                    {
                        DateTime parDataUmDo = frm.DataUmDo;
                        ds = KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZus112(ds, parDataUmDo, parTypUmowy);
                    }
                }

                // ZCNA selects family members rather than contracts. Purpose "1" uses the contract
                // date range, and any other purpose uses the termination range.
                if (parKodFormularza == "ZCNA")
                {
                    if (parCelZlozenia == "1")  //osoby niezarejestrowane z umową w okresie
                    {
                        DateTime parDataUmOd = frm.DataUmOd;
                        // Same time stripping as above: only the start of the range is reduced to
                        // its date.
                        DateTime parDataUmOdDate = parDataUmOd.Date;
                        DateTime parDataUmDo = frm.DataUmDo;
                        ds = XKOPRodzina.DajRodzineDoZarejestrowania_ExportZus121(ds, parDataUmOdDate, parDataUmDo);
                    }
                    else
                    {
                        DateTime parDataZakOd = frm.DataZakOd;
                        DateTime parDataZakOdDate = parDataZakOd.Date;
                        DateTime parDataZakDo = frm.DataZakDo;
                        ds = XKOPRodzina.DajRodzineDoWyrejestrowania_ExportZus122(ds, parDataZakOdDate, parDataZakDo);
                    }
                }

                // ZWUA works on the termination range DataZakOd to DataZakDo; purpose "2" uses a
                // separate query with no filtering.
                if (parKodFormularza == "ZWUA")
                {
                    DateTime parDataZakOd = frm.DataZakOd;
                    // Only the start of the termination range loses its time part.
                    DateTime parDataZakOdDate = parDataZakOd.Date;
                    DateTime parDataZakDo = frm.DataZakDo;

                    if (parCelZlozenia != "2")
                    {
                        ds = KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZus131(ds, parDataZakOdDate, parDataZakDo, parTypUmowy);
                        foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob)
                        {
                            // Obligations are checked at the contract end; when OkresDo is empty,
                            // the dialog's range end stands in for it.
                            isOE = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb
                                            , "OE", retRow.IsOkresDoNull() ? parDataZakDo : retRow.OkresDo, out obowOE1, out obowOR1);
                            retRow.ObowOE = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOR = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb
                                            , "OR", retRow.IsOkresDoNull() ? parDataZakDo : retRow.OkresDo, out obowOE1, out obowOR1);
                            retRow.ObowOR = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOC = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb
                                            , "OC", retRow.IsOkresDoNull() ? parDataZakDo : retRow.OkresDo, out obowOE1, out obowOR1);
                            retRow.ObowOC = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOW = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb
                                            , "OW", retRow.IsOkresDoNull() ? parDataZakDo : retRow.OkresDo, out obowOE1, out obowOR1);
                            retRow.ObowOW = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            isOZ = CntrlKPSlSklZUS.KPSLSklZUS_JakiObUb(retRow.NrEwid, retRow.TypUmowy, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd, retRow.StatusUb
                                            , "OZ", retRow.IsOkresDoNull() ? parDataZakDo : retRow.OkresDo, out obowOE1, out obowOR1);
                            retRow.ObowOZ = (obowOE1 != 'N' ? obowOE1 : obowOR1).ToString();

                            // Rows survive only for purpose "1" with at least one of the five
                            // obligations, OZ included; any other purpose reaching this loop
                            // deletes every row. Survivors are then also dropped when a contract
                            // of the same kind starts the day after this one ends (forward
                            // continuity).
                            if (!(parCelZlozenia == "1" && (isOE || isOR || isOC || isOW || isOZ)))
                            {
                                retRow.Delete();
                                continue;
                            }

							// zakończenie ubezpieczenia - ciągłość w przód

							if (SprawdzCzyCiaglosc(retRow, false))
							{
								// jeżeli dane są w bazie lub z innych względów - nie kontunuuję ubezpieczenia
								retRow.Delete();
								continue;
							}

						}
                    }
                    if (parCelZlozenia == "2")
                    {
                        ds = KPKUPiCUZUS.DajUmowyZaOkresDo_ExportZus132(ds, parDataZakOdDate, parDataZakDo, parTypUmowy);
                    }
                }


                // Commits the Delete calls made above, so Count and the person list see only the
                // rows that were kept.
                ds.RetListaOsob.AcceptChanges();

                // An empty result shows a message and returns to the selection dialog instead of
                // ending the method.
                if (ds.RetListaOsob.Count > 0)
                {
                    FrmKPEXPZUS_Zgloszenia_Osoby frm2 = new FrmKPEXPZUS_Zgloszenia_Osoby(upr);
                    frm2.KodFormularza = parKodFormularza;
                    frm2.CelZlozeniaTxt = parCelZlozeniaTxt;
                    frm2.DsExportZUS = ds;
                    DialogResult dlgResult = frm2.OtworzKPEXPZUS_Zgloszenia_Osoby(null);
                    if (dlgResult == DialogResult.OK)
                    {
                        // Runs only after the person list is confirmed; the generators then export
                        // the rows ticked there.
                        GenerujFormularzeZgloszeniowe(parKodFormularza, parDataDok1, parCelZlozenia, parTypUmowy);
                    }
                }
                else
                {
                    MessageBox.Show("Brak osób spełniających warunki");
                }
            }
        }

		/// <summary>
		/// Returns true when the contract directly adjoins another contract of the same type and
		/// ZUS insurance code, meaning the row should be dropped. Only contract type "1" is
		/// checked; any other type returns false. With wstecz set, the day before the newest
		/// contract's start is matched against other contracts' end dates. Otherwise, the day after
		/// its end is matched against their start dates. Example: a contract starting on the 1st is
		/// backward-continuous if another ended on the last day of the previous month.
		/// </summary>
		private bool SprawdzCzyCiaglosc(DSExportZus.RetListaOsobRow retRow, bool wstecz)
		{
			if (retRow.TypUmowy != "1")
				return false;

			bool should_remove = false;
			// Newest matching contract record, looked up with "P"; it supplies both the insurance
			// code and the boundary date.
			KPKUPiCUZUS kupicu = KPKUPiCUZUS.DajObiektNajmłodszyDlaUmowy(retRow.TypUmowy[0], retRow.NrEwid, retRow.NrUmowy, "P");
			string kodUbezZUS = "";
			// zmienna na datę w przód lub wstecz
			DateTime data_ubezp_clone = new DateTime(1900, 1, 1);
			// sprawdzam okres umowy od kóry dzień liczyć - w przód czy wstecz
			if (kupicu != null)
			{
				kodUbezZUS = kupicu.kodUbZUS;
				if (!wstecz)
				{
					if (kupicu.okresDo.HasValue)
						data_ubezp_clone = kupicu.okresDo.Value.AddDays(1);
				}
				if (wstecz)
				{
					if (kupicu.okresOd.HasValue)
						data_ubezp_clone = kupicu.okresOd.Value.AddDays(-1);
				}
			}
			// Candidates for continuity: this person's contracts under the same insurance code.
			KPKUPiCUZUS[] models = KPKUPiCUZUS.DajUmowyNrEwidTytUbZUS(retRow.NrEwid, kodUbezZUS);

			// Sprawdzanie czy jest rekord z tym samym TypUmowy
			foreach (KPKUPiCUZUS obj in models)
			{
				// Only contracts of the same type as the newest one count. One match sets the
				// flag, and later contracts cannot clear it.
				if (obj.typUmowy == kupicu.typUmowy)
				{
					if (!wstecz)
					{
						// pobierając umowę w przód natrafiam na taką datę okresuOd
						if (obj.okresOd.Value == data_ubezp_clone)
							should_remove = true;
					}

					if (wstecz)
					{
						// pobierając umowę wstecz natrafiam na taką datę okresuDo
						if (obj.okresDo.HasValue && obj.okresDo.Value == data_ubezp_clone)
							should_remove = true;
					}

				}
			}
			return should_remove;
		}

		/// <summary>
		/// Prepares the KPSlRozne dictionary with the user's permissions and database, then
		/// dispatches to one generator by form code; a code outside the five cases produces
		/// nothing.
		/// </summary>
		private void GenerujFormularzeZgloszeniowe(string parKodFormularza, DateTime parDataDok, string parCelDokumentu, char parTypUmowy)
        {
            KPSlRozne.SetUprawnienia(upr);
            KPSlRozne.SetBaza(upr.DajDostepBd());

            // Replaces the version chosen from WZOR_RCA_2014: a document dated after 2013 gives
            // version 4, and an earlier one gives 3.
            this.wersja_Kedu = (parDataDok.Year > 2013 ? 4 : 3);

            switch (parKodFormularza)
            {
                case "ZUA":
                    KPEkspZUS_Form_ZUA(parDataDok, parCelDokumentu, parTypUmowy);
                    break;
                case "ZZA":
                    KPEkspZUS_Form_ZZA(parDataDok, parCelDokumentu);
                    break;
                case "ZIUA":
                    KPEkspZUS_Form_ZIUA(parDataDok, parCelDokumentu);
                    break;
                case "ZWUA":
                    KPEkspZUS_Form_ZWUA(parDataDok, parCelDokumentu, parTypUmowy);
                    break;
                case "ZCNA":
                    KPEkspZUS_Form_ZCNA(parDataDok, parCelDokumentu);
                    break;
            }
        }

        #region Metody z modułu KPEXP::ZUS_ZUA_111

        /// <summary>
        /// Builds one ZUA per ticked row. The person record, identity document and KPKOP data are
        /// loaded by NrEwid. The contract record, keyed by type, number, insurance code and start
        /// date, must exist or the person is skipped with a message. Names are cut to 30 and 22
        /// characters and upper-cased, and three addresses are resolved through the city
        /// dictionary. For purpose "0", the contract's dataDokZglosz is updated after the form is
        /// written.
        /// </summary>
        private void KPEkspZUS_Form_ZUA(DateTime parDataDok,
                string parCelDokumentu, char parTypUmowy)
        {
            try
            {
                ZUS_ZUA_Item zus_ZUAItem = null;
                Infra.XInfra.XKP.XKOP objXKOP = null;
                Infra.XInfra.XKP.Dziedzinowa.XKOPDokId objXKOPDokId = null;
                Infra.XInfra.XKP.KPKOP objKPKOP = null;
                KPKUPiCUZUS objKUPiCU = null;

                // One dictionary instance serves all rows of the export.
                SlownikMiastGminPowWoj slWMGP = new SlownikMiastGminPowWoj();

                foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob)
                {
                    // Only rows ticked in the person list are exported.
                    if (retRow.Zaznaczenie)
                    {
                        objXKOP = Infra.XInfra.XKP.XKOP.DajObiekt("XKP", retRow.NrEwid);
                        objXKOPDokId = DajDokument(retRow.NrEwid, "XKP");
                        objKPKOP = Infra.XInfra.XKP.KPKOP.DajObiekt("XKP", retRow.NrEwid);

                        string strObywat = "";
                        string gmina_stala = "";
                        string gmina_zamieszkania = "";
                        string miasto_stale = "";
                        string miasto_zamieszkania = "";
                        string pow_miasto_kraj = "";

                        objKUPiCU = KPKUPiCUZUS.DajObiekt(retRow.TypUmowy[0],
                            retRow.NrEwid, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd);

                        // When no record was found, the message is shown and the person is skipped.
                        if (objKUPiCU == null) { MessageBox.Show(" zly rekord..... "); continue; }

                        // Citizenship name comes from dictionary "101" and stays empty when the
                        // country code has no entry.
                        KPSlRozne objTmp = KPSlRozne.DajObiekt("101", objKPKOP.obywKraj);
                        if (objTmp != null) strObywat = objTmp.nazwa;

                        // City numbers are cast to short before lookup; a missing entry leaves the
                        // city and gmina strings empty.
                        MiastoGminaPowiatWoj miGmPow = slWMGP.DajDaneDlaMiasta((short)objXKOP.adStNrMiasta);
                        if (miGmPow != null) { miasto_stale = miGmPow.NzMiasta; gmina_stala = miGmPow.NzGmina; }

                        MiastoGminaPowiatWoj miGmPow1 = slWMGP.DajDaneDlaMiasta((short)objXKOP.adTNrMiasta);
                        if (miGmPow1 != null) { miasto_zamieszkania = miGmPow1.NzMiasta; gmina_zamieszkania = miGmPow1.NzGmina; }

                        MiastoGminaPowiatWoj miGmPow2 = slWMGP.DajDaneDlaMiasta((short)objXKOP.adKNrMiasta);
						// The adK address takes only the city name, no gmina.
						if (miGmPow2 != null) { pow_miasto_kraj = miGmPow2.NzMiasta;  }

                        string kodZawodu = null;
						

						// Occupation code: the GUS code from dictionary "103" must have at least
						// six characters after trimming. Its first six are kept, and "000000"
						// counts as no code, leaving null.
						KPSlRozne sl = KPSlRozne.DajObiekt("103", objKPKOP.kodZawoduWykon);
						if (sl != null && !String.IsNullOrWhiteSpace(sl.kodGUS) && sl.kodGUS.Trim().Length >= 6)
						{
							kodZawodu = sl.kodGUS.Trim().LimitLength(6);
							if (kodZawodu == "000000")  //wartosc domyslna
								kodZawodu = null;
						}



						ZUS_ZUA zus_ZUA = new ZUS_ZUA(this.okres);
                        // The adSt address carries the home phone and the adK address the e-mail;
                        // zz2 is passed before zz1 in the item constructor.
                        ZusAdres zz2 = new ZusAdres() { KodPocztowy = objXKOP.adStKod, Miejscowosc = miasto_stale, Gmina = gmina_stala, Ulica = objXKOP.adStUlica, NrDomu = objXKOP.adStNrDomu, NrLokalu = objXKOP.adStNrMiesz, NrTelefonu = XMedia.DajNumerTelefonuDom("XKP", retRow.NrEwid), SymbolPanstwa = objXKOP.adStKraj };
                        ZusAdres zz1 = new ZusAdres() { KodPocztowy = objXKOP.adTKod, Miejscowosc = miasto_zamieszkania, Gmina = gmina_zamieszkania, Ulica = objXKOP.adTUlica, NrDomu = objXKOP.adTNrDomu, NrLokalu = objXKOP.adTNrMiesz, NrTelefonu = "", SymbolPanstwa = objXKOP.adTKraj };
                        ZusAdres zz3 = new ZusAdres() { KodPocztowy = objXKOP.adKKod, Miejscowosc = pow_miasto_kraj, Ulica = objXKOP.adKUlica, NrDomu = objXKOP.adKNrDomu, NrLokalu = objXKOP.adKNrMiesz, NrTelefonu = "", SymbolPanstwa = objXKOP.adKKraj, AdresEmail = XMedia.DajAdresEmail("XKP", retRow.NrEwid) };

                        // For contract type 'P', all four social insurances are flagged whatever
                        // the row holds; otherwise each flag needs obligation "O". "D" values set
                        // the voluntary flags, each paired with the contract start date or null.
                        // Example: ObowOE "D" gives a false OE flag (unless 'P'), a true voluntary
                        // OE flag with OkresOd, and null for the obligatory OE date.
                        zus_ZUAItem = new ZUS_ZUA_Item(objXKOP.pESEL, objXKOP.nIP,
                            objXKOPDokId.typDokum, objXKOPDokId.nrDokum,
                            (objXKOP.nazwisko.Length > 30 ? objXKOP.nazwisko.Left(30).ToUpper() : objXKOP.nazwisko.ToUpper()),
                            (objXKOP.imie1.Length > 22 ? objXKOP.imie1.Left(22).ToUpper() : objXKOP.imie1.ToUpper()), objXKOP.dataUrodz,
                            (objXKOP.imie2.Length > 22 ? objXKOP.imie2.Left(22).ToUpper() : objXKOP.imie2.ToUpper()),
                            objKPKOP.nazRodowe, strObywat, objXKOP.plec, retRow.KodUbZUS, retRow.OkresOd,
                            (parTypUmowy == 'P' || retRow.ObowOE == "O"),
                            (parTypUmowy == 'P' || retRow.ObowOR == "O"),
                            (parTypUmowy == 'P' || retRow.ObowOC == "O"),
                            (parTypUmowy == 'P' || retRow.ObowOW == "O"),
                            (retRow.ObowOE == "O" ? (DateTime?)retRow.OkresOd : null), objKUPiCU.kodNFZ,
                            (retRow.ObowOE == "D"),
                            (retRow.ObowOE == "D" ? (DateTime?)retRow.OkresOd : null),
                            (retRow.ObowOR == "D"),
                            (retRow.ObowOR == "D" ? (DateTime?)retRow.OkresOd : null),
                            (retRow.ObowOC == "D"),
                            (retRow.ObowOC == "D" ? (DateTime?)retRow.OkresOd : null),
                            (retRow.ObowOZ == "D" ? (DateTime?)retRow.OkresOd : null),
                            objKUPiCU.kodNFZ, kodZawodu, "", null, null,
                            zz2, zz1, zz3);

                        // The evidence number as text is the form's unique key.
                        string uniq = retRow.NrEwid.ToString();

                        // Purpose "0" is passed as a flag with no purpose code, and any other
                        // purpose is passed as its code. Because of the pre-increment, the first
                        // form in a call gets number 1.
                        zus_ZUA.TworzFormularz(zus_ZUAItem, uniq, (parCelDokumentu == "0"), (parCelDokumentu == "0" ? null : parCelDokumentu), ++nrKolejny, parDataDok);

                        // Records the submission for this person after the form is created.
                        KPZUSDOK_Zglosz("ZUA", retRow.NrEwid, 0, parDataDok, objXKOP);

                        // Only purpose "0" stamps the contract with the document date and saves
                        // it.
                        if (parCelDokumentu == "0")
                        {
                            objKUPiCU.dataDokZglosz = parDataDok;
                            objKUPiCU.Modyfikuj();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Metody z modułu KPEXP::ZUS_ZZA_114

        /// <summary>
        /// Follows the ZUA flow, but names are only upper-cased, not shortened, and addresses go to
        /// the item as flat arguments in adSt, adT, adK order. The health insurance date is the
        /// contract start when ObowOZ is "O" and default(DateTime) otherwise, and it is passed
        /// twice, each time with the NFZ code.
        /// </summary>
        private void KPEkspZUS_Form_ZZA(DateTime parDataDok,
                string parCelDokumentu)
        {
            try
            {
                FormularzeZUS_2_10.ZUS_ZZA_Item zus_ZZAItem = null;
                Infra.XInfra.XKP.XKOP objXKOP = null;
                Infra.XInfra.XKP.Dziedzinowa.XKOPDokId objXKOPDokId = null;
                Infra.XInfra.XKP.KPKOP objKPKOP = null;
                KPKUPiCUZUS objKUPiCU = null;

                SlownikMiastGminPowWoj slWMGP = new SlownikMiastGminPowWoj();

                foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob)
                {
                    if (retRow.Zaznaczenie)
                    {
                        objXKOP = Infra.XInfra.XKP.XKOP.DajObiekt("XKP", retRow.NrEwid);
                        objXKOPDokId = DajDokument(retRow.NrEwid, "XKP");
                        objKPKOP = Infra.XInfra.XKP.KPKOP.DajObiekt("XKP", retRow.NrEwid);

                        string strObywat = "";
                        string gmina_stala = "";
                        string gmina_zamieszkania = "";
                        string miasto_stale = "";
                        string miasto_zamieszkania = "";
                        string pow_miasto_kraj = "";
                        // Stays null unless dictionary "103" yields a usable GUS code.
                        string wykonawca_pkd = null;

                        objKUPiCU = KPKUPiCUZUS.DajObiekt(retRow.TypUmowy[0],
                            retRow.NrEwid, retRow.NrUmowy, retRow.KodUbZUS, retRow.OkresOd);

                        // The contract record must exist; otherwise a message is shown and the
                        // person is skipped.
                        if (objKUPiCU == null) { MessageBox.Show(" zly rekord..... "); continue; }

                        KPSlRozne objTmp = KPSlRozne.DajObiekt("101", objKPKOP.obywKraj);
                        if (objTmp != null) strObywat = objTmp.nazwa;

                        MiastoGminaPowiatWoj miGmPow = slWMGP.DajDaneDlaMiasta((short)objXKOP.adStNrMiasta);
                        if (miGmPow != null) { miasto_stale = miGmPow.NzMiasta; gmina_stala = miGmPow.NzGmina; }

                        MiastoGminaPowiatWoj miGmPow1 = slWMGP.DajDaneDlaMiasta((short)objXKOP.adTNrMiasta);
                        if (miGmPow1 != null) { miasto_zamieszkania = miGmPow1.NzMiasta; gmina_zamieszkania = miGmPow1.NzGmina; }

                        MiastoGminaPowiatWoj miGmPow2 = slWMGP.DajDaneDlaMiasta((short)objXKOP.adKNrMiasta);
                        if (miGmPow2 != null) { pow_miasto_kraj = miGmPow2.NzMiasta; }


						// Same rule as the ZUA occupation code: at least six characters after
						// trimming, the first six kept, and "000000" turned into null.
						KPSlRozne sl = KPSlRozne.DajObiekt("103", objKPKOP.kodZawoduWykon);
						if (sl != null && !String.IsNullOrWhiteSpace(sl.kodGUS) && sl.kodGUS.Trim().Length >= 6)
						{
							wykonawca_pkd = sl.kodGUS.Trim().LimitLength(6);
							if (wykonawca_pkd == "000000")  //wartosc domyslna
								wykonawca_pkd = null;
						}
						

						ZUS_ZZA zus_ZZA = new ZUS_ZZA(this.okres);

						// The item is built from the same person, document, dictionary and address
						// values as the ZUA item, with no voluntary-insurance flags.
						zus_ZZAItem = new FormularzeZUS_2_10.ZUS_ZZA_Item(objXKOP.pESEL, objXKOP.nIP,
                            objXKOPDokId.typDokum, objXKOPDokId.nrDokum,
                            objXKOP.nazwisko.ToUpper(), objXKOP.imie1.ToUpper(), objXKOP.dataUrodz,
                            objXKOP.imie2.ToUpper(), objKPKOP.nazRodowe, strObywat, objXKOP.plec,
                            retRow.KodUbZUS, wykonawca_pkd,
                            (retRow.ObowOZ == "O" ? retRow.OkresOd : default(DateTime)),
                            objKUPiCU.kodNFZ, (retRow.ObowOZ == "O" ? retRow.OkresOd : default(DateTime)), objKUPiCU.kodNFZ,
                            objXKOP.adStKod, miasto_stale, gmina_stala, objXKOP.adStUlica, objXKOP.adStNrDomu, objXKOP.adStNrMiesz, XMedia.DajNumerTelefonuDom("XKP", retRow.NrEwid), objXKOP.adStKraj,
                            objXKOP.adTKod, miasto_zamieszkania, gmina_zamieszkania, objXKOP.adTUlica, objXKOP.adTNrDomu, objXKOP.adTNrMiesz, "", objXKOP.adTKraj,
                            objXKOP.adKKod, pow_miasto_kraj, objXKOP.adKUlica, objXKOP.adKNrDomu, objXKOP.adKNrMiesz, "", objXKOP.adKKraj, XMedia.DajAdresEmail("XKP", retRow.NrEwid));

                        string uniq = retRow.NrEwid.ToString();

                        // Same purpose handling and numbering as in the ZUA generator.
                        zus_ZZA.TworzFormularz(zus_ZZAItem, uniq, (parCelDokumentu == "0"), (parCelDokumentu == "0" ? null : parCelDokumentu), ++nrKolejny, parDataDok);

                        KPZUSDOK_Zglosz("ZZA", retRow.NrEwid, 0, parDataDok, objXKOP);

                        // Only purpose "0" updates the contract's dataDokZglosz.
                        if (parCelDokumentu == "0")
                        {
                            objKUPiCU.dataDokZglosz = parDataDok;
                            objKUPiCU.Modyfikuj();
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region Metody z modułu KPEXP::ZUS_ZIUA_115

        /// <summary>
        /// Builds a ZIUA per ticked row from two sets of identity data. The first half comes from
        /// the stored registration found by DajObiektMaxDataBezZCNA, and the second half from the
        /// current person record and identity document. No contract record is needed and none is
        /// updated.
        /// </summary>
        private void KPEkspZUS_Form_ZIUA(DateTime parDataDok,
                string parCelDokumentu)
        {
            try
            {
                ZUS_ZIUA zus_ZIUA = null;
                ZUS_ZIUA_Item zus_ZIUAItem = null;
                Infra.XInfra.XKP.XKOP objXKOP = null;
                Infra.XInfra.XKP.Dziedzinowa.XKOPDokId objXKOPDokId = null;

                foreach (DSExportZus.RetListaOsobRow retRow in ds.RetListaOsob)
                {
                    if (retRow.Zaznaczenie)
                    {
                        objXKOP = Infra.XInfra.XKP.XKOP.DajObiekt("XKP", retRow.NrEwid);
                        objXKOPDokId = DajDokument(retRow.NrEwid, "XKP");

                        // A new form object is created for each person.
                        zus_ZIUA = new ZUS_ZIUA(this.okres);

                        Infra.KP.Dziedzinowa.KPZUSDokZglosz objKPZUS_ZGLOSZ_DOK = Infra.KP.Dziedzinowa.KPZUSDokZglosz.DajObiektMaxDataBezZCNA(retRow.NrEwid);
                        // With no stored registration, one is recorded first and looked up again
                        // so the first half of the item can still be filled. If the second lookup
                        // also fails, the person is skipped without a message.
                        if (objKPZUS_ZGLOSZ_DOK == null)
                        {
                            KPZUSDOK_Zglosz("ZIUA", retRow.NrEwid, 0, parDataDok, objXKOP);
                            objKPZUS_ZGLOSZ_DOK = Infra.KP.Dziedzinowa.KPZUSDokZglosz.DajObiektMaxDataBezZCNA(retRow.NrEwid);
                        }
                        if (objKPZUS_ZGLOSZ_DOK != null)
                        {
                            // The stored side passes empty document type and number, and its birth
                            // date is read from a nullable value by cast.
                            zus_ZIUAItem = new ZUS_ZIUA_Item(objKPZUS_ZGLOSZ_DOK.pesel, objKPZUS_ZGLOSZ_DOK.nIPZUS, "", "", objKPZUS_ZGLOSZ_DOK.nazwiskoZUS.ToUpper(),
                                            objKPZUS_ZGLOSZ_DOK.imie1ZUS.ToUpper(), (DateTime)objKPZUS_ZGLOSZ_DOK.dataUrodz, objXKOP.pESEL, objXKOP.nIP,
                                            objXKOPDokId.typDokum, objXKOPDokId.nrDokum, objXKOP.nazwisko.ToUpper(), objXKOP.imie1.ToUpper(), objXKOP.dataUrodz);

                            // Unlike ZUA and ZZA, the purpose code is passed unchanged, with no
                            // first-registration flag.
                            zus_ZIUA.TworzFormularz(zus_ZIUAItem, parCelDokumentu, ++nrKolejny, parDataDok);

                            // For a person who had no stored registration, KPZUSDOK_Zglosz is
                            // called twice in this pass: once before and once after the form is
                            // written.
                            KPZUSDOK_Zglosz("ZIUA", retRow.NrEwid, 0, parDataDok, objXKOP);
                        }
                    }
                }
            }
            catch 
            { 
                throw; 
            }
        }

        #endregion
    }
}
