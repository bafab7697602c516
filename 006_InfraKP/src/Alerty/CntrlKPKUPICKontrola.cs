/*
 * Scans personnel data for each person in XKOP who has an open employment contract and writes
 * alert records to KPKUPiCKontrola for problems it finds: incomplete contract data, a missing
 * leave limit, contract end, medical exams, safety courses, qualifications, seniority changes, age
 * thresholds, insurance codes, and annex and pay-component validity. Alert and the parameterless
 * KPKUPIC_Kontrola_View start a scan. KPKUPIC_Kontrola decides whether the scan runs today,
 * reloads the shared DSKPAlerty set ds through OdswiezDS, and calls KPKUPIC_Kontrola_NrEwid twice
 * per person. It then offers a report window. PobierzDaneView, WykonajAkcjeDlaProcedury, Drukuj
 * and WyslijEmail read the stored alerts filtered by rights, edit the data behind one alert and
 * rescan that person, print a grid, and mail employees. The static upr and baza must be set before
 * a scan, because the checks and the daily marker read them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;
using static Infra.Standardy.OknaDialogowe;
using Infra.XInfra.EInfra;

using Wydruki.Generic;
using Infra.Bezpieczenstwo;
using Infra.KP.Slowniki;
using Infra.Konwersje;

using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.XInfra.EInfra.Uzytkowe;
using Infra.KP.Kadry.KPZATR;
using Infra.KP.Kadry.KPEWOS;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Alerty
{
    [InfraAlert()] //sprawdzana metoda
    [InitDb()]
    [InitUpr()]
    [InfraExecutable("Infra", "Alerty KP")]
    public class CntrlKPKUPICKontrola
    {
        /// <summary>
        /// Static, so every instance and the static Alert share one permission object. The
        /// constructor, DajUchwyt and SetUprawnienia all overwrite it.
        /// </summary>
        private static Uprawnienia upr;
        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Typed dataset holding both the source tables the checks read and the stored alert table.
        /// Each DajWszystko helper returns a set that is assigned back here, so the field may be
        /// replaced on every reload.
        /// </summary>
        private DSKPAlerty ds = new DSKPAlerty();
        /// <summary>
        /// Besides storing the period, this replaces the static permission object used by every
        /// other instance and by Alert.
        /// </summary>
        public CntrlKPKUPICKontrola(Uprawnienia upr, XOkresy okres)
        {
            CntrlKPKUPICKontrola.upr = upr;
            this.okres = okres;
        }
        /// <summary>
        /// Static factory. Like the constructor, it replaces the shared permission object before
        /// returning the new instance.
        /// </summary>
        public static CntrlKPKUPICKontrola DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            return new CntrlKPKUPICKontrola(upr, okres);
        }

        /// <summary>
        /// Static connection that KPKUPIC_Kontrola hands to XWersjaDb before reading the daily
        /// marker, so SetBaza must run before any scan.
        /// </summary>
        private static Infra.Bazy.DostepBd baza;
        private XOkresy okres;

        public static void SetBaza(Infra.Bazy.DostepBd baza1)
        {
            baza = baza1;
        }
        /// <summary>
        /// Automatic start. It needs both the ADMIN and the ZATR alert right, and the
        /// START_ALERT_KP_ALERT flag set to "T" in any letter case both globally and for the
        /// logged-in operator. Otherwise it returns without a message. The scan uses the company
        /// period and a modal window with no owner.
        /// </summary>
        public static void Alert()
        {
            if (upr.CzyUprawniony("KP", "ADMIN", "ALERT") == false || upr.CzyUprawniony("KP", "ZATR", "ALERT") == false) return;

            string parGlob = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc("START_ALERT_KP_ALERT");
            string parOper = Infra.KP.Dziedzinowa.KPParOper.DajWartoscParametru("START_ALERT_KP_ALERT", upr.Login);
            if (!String.Equals(parGlob, "T", StringComparison.CurrentCultureIgnoreCase)) return;
            if (!String.Equals(parOper, "T", StringComparison.CurrentCultureIgnoreCase)) return;

            // The start does not force the scan, so it runs at most once a day.
            DajUchwyt(upr, CntrlXOkresy.DajOkresFirmy()).KPKUPIC_Kontrola_View(true, null, false);
        }

        #region KPKUPIC_Kontrola_View() - obsługiwanie widoku Raport błędów
        /// <summary>
        /// Menu entry for the error report. It forces a fresh scan even if one already ran today,
        /// then offers the modal report window.
        /// </summary>
        [InfraPerm("KP", "ADMIN", "ALERT")]
        [InfraExecutable("NKP", "Raport błędów")]
        public void KPKUPIC_Kontrola_View()
        {
            try
            {
                KPKUPIC_Kontrola_View(true, null, true);
            }
            catch (Exception ex)
            {
                // A failure here is shown to the user as a warning.
                Infra.Standardy.OknaDialogowe.WarningSzablon(ex.Message);
            }
        }

        /// <summary>
        /// Unlike Alert, this refuses only when the operator lacks both alert rights, and it tells
        /// the user with a message instead of returning silently.
        /// </summary>
        private void KPKUPIC_Kontrola_View(bool modal, IWin32Window oknoRodzica, bool wymus)
        {
            if (upr.CzyUprawniony("KP", "ADMIN", "ALERT") == false && upr.CzyUprawniony("KP", "ZATR", "ALERT") == false) {Infra.Standardy.OknaDialogowe.BrakUprawnieniaDoFunkcji(); return;}

            // The prompt is shown only when the scan ran now (forced, or the first of the day) and
            // produced at least one alert.
            if (KPKUPIC_Kontrola(wymus) && ds.KPKUPiCKontrola.Count > 0)
            {
                if (QuestionSzablon("Raport weryfikacji danych kadrowych utworzony. Chcesz przeglądać teraz?") == DialogResult.Yes) 
                {
                    var widok= new Widok.FrmKPKUPiCKontrola(this, 0, upr);

                    // A modal window is disposed here after it closes. A modeless one is shown
                    // with the given owner and is not disposed here.
                    if (modal)
                    {
                        widok.ShowDialog(oknoRodzica);
                        widok.Dispose();
                    }
                    else
                        widok.Show(oknoRodzica);
                }
            }
        }

        #endregion

        /// <summary>
        /// Empties each source table and refills it from the database, so the checks see current
        /// data. The alert table KPKUPiCKontrola is not cleared here.
        /// </summary>
        public void OdswiezDS()
        {
            ds.KPStazTWymiary.Clear();
            ds.KPUPStaz.Clear();
            ds.KPKOPUprZawod.Clear();
            ds.KPSlUmowy.Clear();
            ds.KPKOPKursBHP.Clear();
            ds.KPKOPBadania.Clear();
            ds.KPLimityAbsPrac.Clear();
            ds.XSlSkPl.Clear();
            ds.KPKHP.Clear();
            ds.KPKUPiC.Clear();
            ds.XKOP.Clear();
            ds.KPKUPlace.Clear();

            // Each loader fills its table in the passed set and returns a set that replaces ds.
            // The cast expects a DSKPAlerty back.
            ds = (DSKPAlerty)XInfra.XKP.XKOPBase.DajWszystko(ds);
            ds = (DSKPAlerty)KP.Dziedzinowa.KPKUPiC.DajWszystko(ds);
            ds = (DSKPAlerty)KP.Dziedzinowa.KPKHP.DajWszystko(ds);
            ds = (DSKPAlerty)XInfra.XSlSkPl.DajWszystko(ds);

            ds = (DSKPAlerty)KP.Dziedzinowa.KPLimityAbsPrac.DajWszystko(ds);
            ds = (DSKPAlerty)KP.Dziedzinowa.KPKOPBadania.DajWszystko(ds);

            ds = (DSKPAlerty)KP.Dziedzinowa.KPKOPKursBHP.DajWszystko(ds);

            ds = (DSKPAlerty)KP.Slowniki.KPSlUmowy.DajWszystko(ds);
            ds = (DSKPAlerty)KP.Dziedzinowa.KPKOPUprZawod.DajWszystko(ds);
            ds = (DSKPAlerty)KP.Dziedzinowa.KPUPStaz.DajWszystko(ds);
            ds = (DSKPAlerty)XInfra.XKPSlowniki.KPStazTWymiary.DajWszystko(ds);

            ds = (DSKPAlerty)KP.Dziedzinowa.KPKUPlace.DajWszystko(ds);
        }

        /// <summary>
        /// Runs the full scan when forced, when no KPALERT marker exists, or when the marker date
        /// is before today; otherwise it does nothing and returns false. A scan deletes every
        /// stored alert, runs both passes for each person in XKOP, stamps the marker with today and
        /// the operator, runs the PPK new-person alert and reloads the alert table. An exception
        /// from the scan propagates after the splash closes.
        /// </summary>
        public bool KPKUPIC_Kontrola(bool wymus)
        {
            bool blad = false;
            XWersjaDb.SetBaza(baza);
            XWersjaDb.SetUprawnienia(upr);
            // The marker is looked up by the name KPALERT only, so a scan by any operator today
            // suppresses the unforced scan for every other operator.
            var wDb = XWersjaDb.DajObiekt("KPALERT");

            // The alert window is the SPRUMOWY_ILEDNI parameter plus one day. A value that does
            // not parse leaves 7. For example "14" gives 15, while an empty or non-numeric value
            // gives 7, not 8.
            string sIleDni=XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "SPRUMOWY_ILEDNI");
            int ileDni=7;
            try{ ileDni=int.Parse(sIleDni)+1;}catch{}

            if (wymus || wDb == null || wDb.dataAktual < DateTime.Today)
            {
                var splash = new SplashDialog("Proszę czekać", "Trwa weryfikacja danych kadrowych");
                splash.Show();

                try
                {
                    // Missing KPKHP rows for pay components are written first, and only then are
                    // the tables reloaded. This lets the annex and pay-component check at the end
                    // of KPKUPIC_Kontrola_NrEwid match each component to a change record.
                    DopiszKHPDlaKPKUPlace();
                    OdswiezDS();

                    // Old alerts are removed before any new ones are written, so a rerun does not
                    // pile up copies. The removal stands even if the loop below later throws.
                    KP.Dziedzinowa.KPKUPiCKontrola.UsunWszystkieZapisy();

                    // Set once the old alerts are gone, so the result reports a scan even when no
                    // person produced an alert.
                    blad = true;
                    // Each person gets the 'P' pass and then the 'D' pass. The letter goes into
                    // the contract filter and is stored on every alert the pass writes.
                    foreach (DSKPAlerty.XKOPRow rXKOP in ds.XKOP.Rows)
                    {
                        KPKUPIC_Kontrola_NrEwid(upr.Login, rXKOP.NrEwid, 
                            'P' //'P' wszystkie, 'U' tylko podstawowe, 'D' tylko dodatkowe ;)
                            , ileDni);  
                        KPKUPIC_Kontrola_NrEwid(upr.Login, rXKOP.NrEwid,
                            'D' //'P' wszystkie, 'U' tylko podstawowe, 'D' tylko dodatkowe ;)
                            , ileDni);  
                    }

                    // The marker is written only after every person was checked. A scan that
                    // throws part way leaves the old date, so the next start scans again.
                    if (wDb == null)
                    {
                        wDb = new XWersjaDb("KPALERT", 0, 0, upr.Login, DateTime.Today);
                        wDb.Dopisz();
                    }
                    else
                    {
                        wDb.dataAktual = DateTime.Today;
                        wDb.oper = upr.Login;
                        wDb.Modyfikuj();
                    }

                    // The PPK new-person alert reuses the freshly loaded set and the period.
                    var cntrlAlert = new AlertPPKNoweOsoby(upr, ds, okres);
                    cntrlAlert.Uruchom();
                    
                    // Loads the alerts just written. The caller counts them to decide whether to
                    // offer the report.
                    ds = (DSKPAlerty)KP.Dziedzinowa.KPKUPiCKontrola.DajWszystko(ds);
                }
                finally
                {
                    splash.Close();
                }
            }

            return blad;
        }

        /// <summary>
        /// Checks one person for one pass letter and writes an alert row per finding. Each row
        /// carries a procedure number that WykonajAkcjeDlaProcedury maps to an editor: 1 and 2
        /// contract data, 3 leave limit, 4 contract end, 5 exams, 6 safety course, 7 fixed-term
        /// chain, 8 qualifications, 90 plus seniority kind, 10 age, 11 insurance, 14 annex and pay
        /// components. Only the newest open employment contract (TypUmowy '1', no DataZakoncz) is
        /// checked. Source data comes from ds, so OdswiezDS must have run.
        /// </summary>
        public void KPKUPIC_Kontrola_NrEwid(string oper, int nrEwid, char podsDodat, int ileDniAlert)  //'P' wszystkie, 'U' tylko podstawowe, 'D' tylko dodatkowe ;)
        {
            DSKPAlerty.KPKHPRow kpkhp_AP_przedLogowniem;
            var nrEwid_nullable=nrEwid;
            
            KP.Dziedzinowa.KPKUPiCKontrola elem = null;

            //************* kpkupic_kontrola_poumowaoprace
            string filter =
                "NrEwid = " + nrEwid_nullable + 
                " AND PodstDodat = '" + podsDodat + "'" +
                " AND TypUmowy='1'" + 
                " AND DataZakoncz IS NULL"
                ;
            // Sorted by start date, so the last row is the newest open contract. Its number keys
            // all the later filters.
            DataRow[] rowKPKUPiC = ds.KPKUPiC.Select(filter, "DataUmowyOd");
            DSKPAlerty.KPKUPiCRow rKPKUPiC = null;            
            if (rowKPKUPiC.Length == 0) return; //brak umow o pracę
            rKPKUPiC = (DSKPAlerty.KPKUPiCRow)rowKPKUPiC[rowKPKUPiC.Length - 1];
            string nrUmowy = rKPKUPiC.NrUmowy;

            double dniTermin = 0.0;
            bool czyKompletneDaneWeUmowie = false;
            bool czyWskazanoKalendarzEtat = false;
            DateTime allDaty = DateTime.Today;
            //umowy o pracę		
            filter =
                "NrEwid = " + nrEwid_nullable +
                " AND NrUmowy = '" + nrUmowy +
                "' AND TypUmowy = '1'" +
                " AND TypZmiany IN('U','A')"
                ;
            // Only the contract ('U') and annex ('A') records of that contract are checked for
            // completeness.
            DataRow[] rowKPKHP = ds.KPKHP.Select(filter);
            DateTime promDataUmowy = DateTime.Today;
            if (rowKPKHP.Length != 0)
            {
                // Both flags are overwritten on each record, so the result reflects the last
                // record returned. promDataUmowy keeps the date of the last incomplete record
                // seen. With no records both flags stay false, and alerts 1 and 2 are both
                // written, with today's date in the text.
                for (int i = 0; i < rowKPKHP.Length; i++)
                {
                    DSKPAlerty.KPKHPRow rKPKHP = (DSKPAlerty.KPKHPRow)rowKPKHP[i];
                    // Kalendarz is numeric and must be non-zero. The other fields must be
                    // non-empty strings.
                    czyKompletneDaneWeUmowie = 
                        rKPKHP.KodUmowy != "" &&
                        rKPKHP.Zaklad != "" &&
                        rKPKHP.Komorka != "" &&
                        rKPKHP.StanowPr != "" &&
                        rKPKHP.SysWynagr != "" &&
                        rKPKHP.MiejscePracy != "" &&
                        rKPKHP.Kalendarz != 0 &&
                        rKPKHP.Etat != "";
                    if (!czyKompletneDaneWeUmowie)
                        promDataUmowy = rKPKHP.DataUmowy;

                    czyWskazanoKalendarzEtat =
                        rKPKHP.Kalendarz != 0 &&
                        rKPKHP.Etat != "";
                }
            }
            if (!czyKompletneDaneWeUmowie)
            {
                // Contract numbers longer than 10 characters are cut to 10 in the text, so
                // "ABCDEFGHIJKL" becomes "ABCDEFGHIJ".
                elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 1,
                    podsDodat,
                    "Niekompletne dane w umowie:" +
                    (nrUmowy.Length > 10 ? nrUmowy.Substring(0, 10) : nrUmowy) +
                   " w dniu " + promDataUmowy.ToString("yyyy-MM-dd"),
                    0, oper, oper, oper, DateTime.Today);
                // A failed insert is swallowed so the remaining checks for this person still run.
                // The same pattern follows each later insert.
                try { elem.Dopisz(); }
                catch { }
            }

            if (!czyWskazanoKalendarzEtat)
            {
                elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 2,
                    podsDodat,
                    "Brak wskazania kalendarza lub etatu w umowie o pracę",
                    0, oper, oper, oper, DateTime.Today);
                try
                {
                    elem.Dopisz();
                }
                catch { }
            }

            // Only the year of DataBOY for the current year is compared. A contract started in an
            // earlier year is therefore checked against the current year's leave limit.
            DateTime dtOd = rKPKUPiC.DataUmowyOd;
            var dtTmp = XInfra.XKP.XKPConst.DataBOY(DateTime.Today.Year);
            if (dtOd.Year < dtTmp.Year)
                dtOd = dtTmp;

            //********** KPKUPIC_Kontrola_ZbyslyLimUrlopu 
            filter = "SySlowSkPl = 'A' AND TypSkPl = 'W'";
            // The first component with SySlowSkPl 'A' and TypSkPl 'W' is taken as the leave code.
            // If none exists, the whole leave-limit check is skipped.
            DataRow[] rowXSlSkPl = ds.XSlSkPl.Select(filter);
            bool czynalazlo = false;
            if (rowXSlSkPl.Length != 0)
            {
                string kodSkl = ((DSKPAlerty.XSlSkPlRow)rowXSlSkPl[0]).KodSkl;

                filter =
                    "NrEwid = " + nrEwid_nullable +
                    " AND NrUmowy = '" + nrUmowy +
                    "' AND TypUmowy = '1'" +
                    " AND KodSkl = '" + kodSkl + "'"
                    ;
                // The newest entitlement by DataUprawn must fall in the checked year or later.
                // Otherwise, including when there is no entitlement at all, alert 3 names the
                // year.
                DataRow[] rowKPLimityAbsPrac = ds.KPLimityAbsPrac.Select(filter, "DataUprawn");
                if (rowKPLimityAbsPrac.Length != 0)
                {
                    allDaty = ((DSKPAlerty.KPLimityAbsPracRow)rowKPLimityAbsPrac[rowKPLimityAbsPrac.Length - 1]).DataUprawn;
                    czynalazlo = (allDaty.Year >= dtOd.Year);
                }
                if (czynalazlo == false)
                {
                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 3,
                        podsDodat,
                        "Brak limitu urlopu do umowy o pracę w roku " + dtOd.Year.ToString(),
                        0, oper, oper, oper, DateTime.Today);
                    try { elem.Dopisz(); }
                    catch { }
                }
            }

            //***************KPKUPIC_Kontrola_UmowaKoniecZatr
            allDaty = DateTime.Today;
            // Alert 4 fires only when the contract has an end date earlier than today plus the
            // window. With window 8 and the end 5 days ahead, dniTermin is 3, between 0 and 8, so
            // the text says it ends in 5 days. With the end 2 days ago, dniTermin is 10 and the
            // text says it has ended. An end of today gives dniTermin 8 and also the ended text.
            if (!rKPKUPiC.IsDataUmowyDoNull() && rKPKUPiC.DataUmowyDo < DateTime.Today.AddDays(ileDniAlert))
            {
                dniTermin = (DateTime.Today.AddDays(ileDniAlert) - rKPKUPiC.DataUmowyDo).TotalDays;
                double iloscdni = (rKPKUPiC.DataUmowyDo - DateTime.Today).TotalDays;
                string odd = (dniTermin > 0 && dniTermin < ileDniAlert) ?
                    "Termin umowy upływa za " + iloscdni  + " dni" :
                    "Termin umowy upłynął w dniu " + rKPKUPiC.DataUmowyDo.ToShortDateString()
                    ;
                elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 4,
                    podsDodat,
                    odd,
                    (int)dniTermin, 
                    oper, oper, oper, DateTime.Today);
                try { elem.Dopisz(); }
                catch { }
            }

            //**************** KPKUPIC_Kontrola_TerminLPZY 
            var qry =
                from rw in ds.KPKOPBadania
                where rw.NrEwid == nrEwid
                    && !rw.IsDataNastBadNull()
                orderby rw.DataBadania
                select rw
                ;
            // Reads only exams that have a next-exam date, sorted oldest first; the loop below
            // walks them from the newest back.
            DSKPAlerty.KPKOPBadaniaRow[] rowKPKOPBadania = qry.ToArray();
            if (rowKPKOPBadania.Length > 0)
            {
                List<string> listaOpracowanychBadan = new List<string>();
                List<string> listaBadanObowiazujacych = new List<string>();

                // For each next-exam code, only the newest exam counts. An exam whose next date is
                // still beyond the window (dniTermin <= 0) marks its own exam code as current. An
                // older row whose next-exam code is already current is then skipped, so a renewed
                // exam raises no alert for the one before it.
                for (int i = rowKPKOPBadania.Length - 1; i >= 0; i--)
                {
                    var rBadania = rowKPKOPBadania[i];
                    if (listaOpracowanychBadan.Contains(rBadania.KodNastBad)) continue;
                    listaOpracowanychBadan.Add(rBadania.KodNastBad);

                    // Same arithmetic as the contract end. With window 8 and the next date 3 days
                    // ahead, dniTermin is 5 and the text says 3 days remain.
                    dniTermin = (DateTime.Today.AddDays(ileDniAlert) - rBadania.DataNastBad).TotalDays;
                    double iloscdni = (rBadania.DataNastBad - DateTime.Today).TotalDays;
                    if (dniTermin <= 0)
                    {
                        if (!listaBadanObowiazujacych.Contains(rBadania.KodBadania))
                            listaBadanObowiazujacych.Add(rBadania.KodBadania);

                        continue;
                    }
                    if (listaBadanObowiazujacych.Contains(rBadania.KodNastBad)) continue;

                    //pobranie danych umowy
                    string nrUmowySprwB = rowKPKOPBadania[i].TypUmowy == "1" ? nrUmowy : rowKPKOPBadania[i].NrUmowy;
                     
                    
                    
                    string odd = (dniTermin > 0 && dniTermin < ileDniAlert) ?
                        "Termin badania " + rBadania.KodBadania + " upływa za " + iloscdni.ToString() + " dni" :
                        "Termin badania " + rBadania.KodBadania + " upłynął w dniu " + rBadania.DataNastBad.ToShortDateString()
                        ;
                    // Exams tied to an employment contract are stored under the checked contract
                    // number; others keep their own contract type and number.
                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, rowKPKOPBadania[i].TypUmowy[0], nrUmowySprwB, 5,
                        podsDodat,
                        odd,
                        (int)dniTermin, 
                        oper, oper, oper, DateTime.Today);
                    // The alert is written only if no row with the same date, person, contract
                    // type, number and procedure exists. The exam query ignores the pass letter,
                    // so this stops the 'D' pass from repeating an exam alert already written for
                    // the same contract.
                    if (KP.Dziedzinowa.KPKUPiCKontrola.CzyIstnieje(elem.dataZapisu, elem.nrEwid, elem.typUmowy, elem.nrUmowy, elem.nrProcedury) == false)
                    {
                        try
                        {
                            elem.Dopisz();
                        }
                        catch { }
                    }
                }
            }

            //***************** KPKUPIC_Kontrola_KursBHP_Przycz
            
            filter = String.Format("NrEwid = {0} AND TypUmowy = '1' AND DataNastKursu IS NOT NULL", nrEwid_nullable);
            // Only the newest safety course with a next date counts. Alert 6 uses the same window
            // rule as exams, but without the existence check.
            DataRow[] rowKPKOPKursBHP = ds.KPKOPKursBHP.Select(filter, "DataKursu");
            if (rowKPKOPKursBHP.Length != 0)
            {
                DSKPAlerty.KPKOPKursBHPRow rKOPKursBHP = ((DSKPAlerty.KPKOPKursBHPRow)rowKPKOPKursBHP[rowKPKOPKursBHP.Length - 1]);
                dniTermin = (DateTime.Today.AddDays(ileDniAlert) - rKOPKursBHP.DataNastKursu).TotalDays;
                double iloscdni = (rKOPKursBHP.DataNastKursu - DateTime.Today).TotalDays;
                if (dniTermin > 0)
                {
                    string odd = (dniTermin > 0 && dniTermin < ileDniAlert) ?
                        "Termin kursu bhp/ppoz " + rKOPKursBHP.KodKursu + " upływa za " + iloscdni.ToString() + " dni" :
                        "Termin kursu bhp/ppoz " + rKOPKursBHP.KodKursu + " upłynął w dniu " + rKOPKursBHP.DataNastKursu.ToShortDateString()
                        ;
                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 6,
                        podsDodat,
                        odd,
                        (int)dniTermin, 
                        oper, oper, oper, DateTime.Today);
                    try
                    {
                        elem.Dopisz();
                    }
                    catch { }
                }
            }

            //************************ KPKUPIC_Kontrola_UmowaTerm
            bool blad = false;
            dniTermin = 0.0;
            int iloscUmow = 0;

            allDaty = DateTime.Today;
            // Without an end date, dniTermin stays 0 and the chain check below is skipped. It is
            // also skipped when the end date lies beyond the window.
            if (!rKPKUPiC.IsDataUmowyDoNull())
            {
                allDaty = rKPKUPiC.DataUmowyDo;
                dniTermin = (DateTime.Today.AddDays(ileDniAlert) - rKPKUPiC.DataUmowyDo).TotalDays;
            }
            blad = dniTermin <= 0;
            if (!blad)
            {
                // limitIlosc from the contract-type dictionary is the count of chained fixed-term
                // contracts that triggers the alert. A limit of 0 sets blad and turns the check
                // off.
                var rKPSlUmowy = KP.Slowniki.KPSlUmowy.DajObiekt('1', rKPKUPiC.KodUmowy);
                if (rKPSlUmowy.limitIlosc > 0)
                {
                    iloscUmow = 1;
                    //wyznaczenie podpodanej umowy o pracę, wstępne sprawdzenie, jeśli to nie to period i ciągłościowa, to sdzukamy dalej
                    allDaty = rKPKUPiC.DataUmowyDo;
                    DateTime dataOdPodanejUmowy = rKPKUPiC.DataUmowyOd;
                    DateTime tmpData = dataOdPodanejUmowy.AddDays(-1);
                    var data = tmpData.ToShortDateString();
                    if (DateTime.TryParse(data, out tmpData))
                    {
                        // Walking the person's employment contracts from the last row back,
                        // iloscUmow grows while each contract start minus one day equals the end
                        // date of some listed contract; the first gap stops the walk. With three
                        // contracts back to back, the two later ones each find a predecessor,
                        // taking the count from 1 to 3 before the first finds none.
                        var tabWykaz = Infra.KP.Dziedzinowa.KPKUPiC.DajWykazUmowOPraceWOkresie(podsDodat, nrEwid, '1', allDaty);
                        for (int i1 = tabWykaz.Rows.Count - 1; blad == false && i1 >= 0; i1--)
                        {
                            dataOdPodanejUmowy = (DateTime)tabWykaz.Rows[i1]["DataUmowyOd"];
                            tmpData = dataOdPodanejUmowy.AddDays(-1);
                            if (tabWykaz.Rows.Cast<DataRow>().FirstOrDefault(row => !row.IsNull("DataUmowyDo") && (DateTime)row["DataUmowyDo"] == tmpData) != null)
                                iloscUmow++;
                            else
                            {
                                blad = true;
                                break;
                            }
                        }
                    }
                    else
                        MessageBox.Show(" Problem z datą - " + data);
                }
                else
                    blad = true;


                // Alert 7 is written when the walk finished without a gap, or when the count
                // reached the limit. With limit 3 and the three contracts above, the gap at the
                // first contract sets blad, but 3 >= 3 still writes the alert.
                if (!blad || (iloscUmow > 0 && iloscUmow >= rKPSlUmowy.limitIlosc))
                {
                    var odd =
                        (dniTermin > 0 && dniTermin < ileDniAlert) ?
                        "Kończy się" + iloscUmow + " umowa na czas określony za " + (allDaty - DateTime.Today).TotalDays + " dni" :
                        "Skończyła się " + iloscUmow + " umowa  na czas określony w dniu " + allDaty.ToShortDateString();

                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 7, podsDodat,
                        odd,
                        (int)dniTermin,
                        oper, oper, oper, DateTime.Today);
                    try { elem.Dopisz(); }
                    catch { }
                }
            }

            //******************* KPKUPIC_Kontrola_UprawZaw
            filter =
                String.Format("NrEwid = {0}", nrEwid_nullable)
                ;
            // Qualifications are grouped by code, and only the latest acquisition for each code is
            // judged. Rows without an expiry date are ignored.
            DSKPAlerty.KPKOPUprZawodRow[] rowXKOPUprZawod = (DSKPAlerty.KPKOPUprZawodRow[])ds.KPKOPUprZawod.Select(filter, "DataNabycia");
            if (rowXKOPUprZawod.Length != 0)
            {
                var grupa = from row in rowXKOPUprZawod
                            group row by row.KodUprZawod
                            into grp
                            select new
                            {
                                kodUpr = grp.Key,
                                ostatniWiersz = (from g in grp orderby g.DataNabycia descending select g).First()
                            }
                    ;
                foreach (var rg in grupa)
                {
                    if (rg.ostatniWiersz.IsDataWaznosciNull()) continue;

                    // Alert 8 uses the same window rule: dniTermin <= 0 means the expiry is still
                    // more than the window away.
                    dniTermin = (DateTime.Today.AddDays(ileDniAlert) - rg.ostatniWiersz.DataWaznosci).TotalDays;
                    double iloscdni = (rg.ostatniWiersz.DataWaznosci - DateTime.Today).TotalDays;
                    if (dniTermin <= 0) continue;

                    var odd = dniTermin > 0 && dniTermin < ileDniAlert ?
                        "Ważność uprawnienia " + rg.kodUpr + " kończy się za " + iloscdni + " dni" :
                        "Ważność uprawnienia " + rg.kodUpr + " skończyła się w dniu " + rg.ostatniWiersz.DataWaznosci.ToShortDateString()
                        ;

                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 8, podsDodat,
                        odd,
                        (int)dniTermin, oper, oper, oper, DateTime.Today);
                    try { elem.Dopisz(); }
                    catch { }
                }
            }

            //*************** KPKUPIC_Kontrola_UPStaz_PoUmOPraceNr_PrzyncZm
            filter =
                String.Format("NrEwid = {0} AND TypUmowy = '1' AND NrUmowy = '{1}' AND NrTablicySt > 0 AND DataCiagl IS NOT NULL", 
                    nrEwid_nullable, nrUmowy)
                ;
            // Seniority entries of this contract that have a table number and a continuity date.
            // Each is matched to the rows of its seniority table.
            DSKPAlerty.KPUPStazRow[] rowKPUPStaz = (DSKPAlerty.KPUPStazRow[])ds.KPUPStaz.Select(filter);
            if (rowKPUPStaz.Length != 0)
            {
                foreach (var rKPUPStaz in rowKPUPStaz)
                {
                    filter = String.Format("RodzStazu = {0} AND NrTablicySt = {1}", rKPUPStaz.RodzStazu, rKPUPStaz.NrTablicySt);
                    DSKPAlerty.KPStazTWymiaryRow[] rowKPStazTWymiary = (DSKPAlerty.KPStazTWymiaryRow[])ds.KPStazTWymiary.Select(filter);
                    if (rowKPStazTWymiary.Length != 0)
                    {
                        // The table version in force is the latest DataZmiany not after today.
                        // When every version lies in the future, MinValue results and the entry is
                        // skipped.
                        var obowiazujacaDataZmianyTabeli = rowKPStazTWymiary.Where(rWymiar => rWymiar.DataZmiany <= DateTime.Today).Select(rWymiar => rWymiar.DataZmiany).DefaultIfEmpty(DateTime.MinValue).Max();
                        
                        if (obowiazujacaDataZmianyTabeli != DateTime.MinValue)
                        {
                            DateTime tmpDataZmiany;
                            var dataZmianyStazu = rKPUPStaz.DataCiagl;
                            foreach (var rWymiar in rowKPStazTWymiary.Where(rWymiar => rWymiar.DataZmiany == obowiazujacaDataZmianyTabeli).OrderBy(rWymiar => rWymiar.StazMin).ToArray())
                            {
                                // StazMin holds years in its integer part and months in the first
                                // two decimals. For example, 10.0 adds 10 years and 0 months to
                                // DataCiagl.
                                int iLat = (int)Math.Floor(rWymiar.StazMin);
                                int iMiesiecy = (int)((rWymiar.StazMin - iLat) * 100);
                                tmpDataZmiany = dataZmianyStazu.AddYears(iLat);
                                DateTime dataZmiany = tmpDataZmiany.AddMonths(iMiesiecy);
                                // A threshold is reported when its date falls within the window
                                // before or after today, so a change that has just passed is still
                                // shown.
                                DateTime d1 = DateTime.Today.AddDays(-ileDniAlert);
                                DateTime d2 = DateTime.Today.AddDays(+ileDniAlert);
                                if (!(d1 <= dataZmiany && dataZmiany <= d2)) continue;

                                var odd = "Zmiana stażu numer " + rKPUPStaz.RodzStazu + " w dniu " + dataZmiany.ToShortDateString();

                                // The procedure number is 90 plus the seniority kind, so kind 2
                                // gives 92, which WykonajAkcjeDlaProcedury sends to the seniority
                                // editor.
                                elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 90 + rKPUPStaz.RodzStazu, podsDodat,
                                    odd,
                                    0, oper, oper, oper, DateTime.Today);
                                try { elem.Dopisz(); }
                                catch { }
                            }
                        }
                    }
                }
            }

            //***************** KPKUPIC_Kontrola_Wiek 
            var rKPKOP = ds.XKOP.FindBySySlowNrEwid("XKP", nrEwid);
            // The person is looked up under "XKP". Without a birth date, no age check is made.
            if (!rKPKOP.IsDataUrodzNull())
            {
                int zmienwiek = 0;
                var dtUrodziny = rKPKOP.DataUrodz;
                // The tolerance here is the alert window on either side of the birthday. The
                // checks run in order 26, then 55 for 'K', then 60 for 'M', and only the first
                // match is used.
                if (dtUrodziny.AddYears(26).AddDays(-ileDniAlert) <= DateTime.Today && DateTime.Today <= dtUrodziny.AddYears(26).AddDays(ileDniAlert))
                {
                    zmienwiek = 26;
                }
                else if( zmienwiek==0 && rKPKOP.Plec == "K" && dtUrodziny.AddYears(55).AddDays(-ileDniAlert) <= DateTime.Today && DateTime.Today <= dtUrodziny.AddYears(55).AddDays(ileDniAlert))
                {
                    zmienwiek = 55;
                }
                else if (zmienwiek == 0 && rKPKOP.Plec == "M" && dtUrodziny.AddYears(60).AddDays(-ileDniAlert) <= DateTime.Today && DateTime.Today <= dtUrodziny.AddYears(60).AddDays(ileDniAlert))
                {
                    zmienwiek = 60;
                }
                // The age is padded to two digits. Age 26 adds the PIT note, and 55 or 60 add the
                // FP and FGSP note. This alert is stamped with DateTime.Now rather than today.
                if (zmienwiek > 0)
                {
                    string odd = "Osiągnięcie wieku " + zmienwiek.ToString().PadLeft(2, '0') + " w dniu " + dtUrodziny.AddYears(zmienwiek).ToShortDateString() + ".";
                    if (zmienwiek == 26)
                    {
                        odd = odd + " Wygasa zwolnienie z PIT";
                    }
                    if (zmienwiek > 50)
                    {
                        odd = odd + " Wprowadź zwolnienie ze skłądek na FP i FGSP";
                    }
                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Now, nrEwid_nullable, '1', nrUmowy, 10, podsDodat,
                        odd,
                        0, oper, oper, oper, DateTime.Now);
                    try { elem.Dopisz(); }
                    catch { }
                }
            }

            //***************KPKUPIC_Kontrola_ZUS_PoUmOPraceNr_BrakKoduZUS
            try
            {
                // Alert 11 is either one missing-code alert or, when a code exists, one alert per
                // absence row returned by KPAbsenc.KPKUPIC_Kontrola_NrEwid. The suggested code is
                // 1211xx for absence components of type "Y" and 1240xx otherwise.
                if (!KP.Dziedzinowa.KPKUPiCUZUS.CzyIstniejeDowolnyKodUb('1', nrEwid_nullable, nrUmowy))
                {
                    elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 11, podsDodat,
                        "Brak kodu ubezpieczenia ZUS",
                        0, oper, oper, oper, DateTime.Today);
                    try { elem.Dopisz(); }
                    catch { }
                }
                else
                {
                    DataSet absencjeWieluDni = KP.Dziedzinowa.KPAbsenc.KPKUPIC_Kontrola_NrEwid(nrEwid, '1', nrUmowy);
                    if (absencjeWieluDni != null && absencjeWieluDni.Tables.Count > 0 && absencjeWieluDni.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in absencjeWieluDni.Tables[0].Rows)
                        {
                            var kpAbsenc = KP.Dziedzinowa.KPAbsenc.DataRow2KPAbsenc(row);
                            var xSlSkPl = XInfra.XSlSkPl.DajObiekt(kpAbsenc.kodAbsencji);
                            string opis = "Absencja " + kpAbsenc.kodAbsencji + " od " + kpAbsenc.dataOd.Value.ToShortDateString() + " - dopisz dodatkowe ubezpieczenie ZUS. Kod " +
                                (xSlSkPl.typSkPl == "Y" ? "1211xx" : "1240xx");

                            elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 11, podsDodat,
                            opis, 0, oper, oper, oper, DateTime.Today);
                            try { elem.Dopisz(); }
                            catch { }
                        }
                    }
                }
            }
            catch(Exception ex){
                throw ex;
            }

            //******************KPKUPIC_Kontrola_HP
            filter = "NrEwid = " + nrEwid_nullable + " AND NrUmowy = '" + nrUmowy + "' AND TypUmowy = '1' AND TypZmiany IN('P','A')";
            // Pay ('P') and annex ('A') changes of the contract, sorted by date. The newest one
            // dated today or earlier is the change in force.
            var rowKPKHPZmiany = ds.KPKHP.Select(filter, "DataZmiany");
            kpkhp_AP_przedLogowniem = null;
            for (int i2 = rowKPKHPZmiany.Length - 1; i2 >= 0; i2--)
            {
                var rKPKHP = (DSKPAlerty.KPKHPRow)rowKPKHPZmiany[i2];
                if ((DateTime)rKPKHP["DataZmiany"] <= DateTime.Today)
                {
                    kpkhp_AP_przedLogowniem = rKPKHP;
                    break;
                }
            }

            if (kpkhp_AP_przedLogowniem != null)
            {
                if (!kpkhp_AP_przedLogowniem.IsDataWaznNull())
                {
                    // Alert 14 fires when the change's validity date lies within the window on
                    // either side of today. ileDn is positive after expiry and negative before it,
                    // so an expiry 3 days ahead stores -3 and the text says 3 days remain.
                    if (Math.Abs((int)(kpkhp_AP_przedLogowniem.DataWazn - DateTime.Today).TotalDays) <= ileDniAlert)
                    {
                        int ileDn = (int)(DateTime.Today - kpkhp_AP_przedLogowniem.DataWazn).TotalDays;
                        string opisowo;
                        if (kpkhp_AP_przedLogowniem.DataWazn >= DateTime.Today)
                        {
                            int ileDni = (int)(kpkhp_AP_przedLogowniem.DataWazn - DateTime.Today).TotalDays;
                            opisowo = string.Format("Termin aneksu do umowy upływa za {0} {1}", ileDni, Strings.OdmienSlowoWgLiczebnika(ileDni, "", "dzień", "dni", "dni"));

                        }
                        else
                            opisowo = "Termin aneksu do umowy upłynął w dniu " + kpkhp_AP_przedLogowniem.DataWazn.ToShortDateString();

                        elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 14, podsDodat,
                            opisowo,
                            ileDn, 
                            oper, oper, oper, DateTime.Today);
                        try { elem.Dopisz(); }
                        catch { }
                    }
                }
                // Pay components linked to that same change (same person, contract type, number
                // and change date) are checked with the same rule, also under procedure 14.
                foreach (var krp in ds.KPKUPlace.Where(p =>
                    p.NrEwid == kpkhp_AP_przedLogowniem.NrEwid &&
                    p.TypUmowy == kpkhp_AP_przedLogowniem.TypUmowy &&
                    p.NrUmowy == kpkhp_AP_przedLogowniem.NrUmowy &&
                    p.DataZmiany == kpkhp_AP_przedLogowniem.DataZmiany).ToArray())
                {
                    if (!krp.IsDataWaznNull())
                    {
                        if (Math.Abs((int)(krp.DataWazn - DateTime.Today).TotalDays) <= ileDniAlert)
                        {
                            int ileDn = (int)(DateTime.Today - krp.DataWazn).TotalDays;
                            string opisowo;
                            if (krp.DataWazn >= DateTime.Today)
                            {
                                int ileDni = (int)(krp.DataWazn - DateTime.Today).TotalDays;
                                opisowo = string.Format("Ważność składnika {0} upływa za {1} {2}", krp.KodSkladn, ileDni, Strings.OdmienSlowoWgLiczebnika(ileDni, "", "dzień", "dni", "dni"));
                            }
                            else
                                opisowo = "Ważność składnika " + krp.KodSkladn + " skończyła się w dniu " + krp.DataWazn.ToShortDateString();

                            elem = new KP.Dziedzinowa.KPKUPiCKontrola(DateTime.Today, nrEwid_nullable, '1', nrUmowy, 14, podsDodat,
                                opisowo,
                                ileDn, 
                                oper, oper, oper, DateTime.Today);
                            try { elem.Dopisz(); }
                            catch { }
                        }
                    }
                }

            }
        }

        /// <summary>
        /// For each pay component without a matching KPKHP row, takes the record that
        /// DajObiektOstatniPrzedDataTylkoPUA returns for that person, contract and date. It copies
        /// the wage system and payment place fields into a new 'P' record on the component's change
        /// date, stamped with the operator and current time. Components for which no record is
        /// returned are left alone.
        /// </summary>
        private void DopiszKHPDlaKPKUPlace()
        {
            ds.KPKUPlaceBezKHP.Clear();
            ds = (DSKPAlerty)Dziedzinowa.KPKUPlace.DajKPKUPlaceBezKPKHP(ds.KPKUPlaceBezKHP);
            foreach (DSKPAlerty.KPKUPlaceBezKHPRow rw in ds.KPKUPlaceBezKHP)
            {
                var oKHP = Dziedzinowa.KPKHP.DajObiektOstatniPrzedDataTylkoPUA(rw.NrEwid, rw.TypUmowy[0], rw.NrUmowy, rw.DataZmiany);
                if (oKHP != null)
                {
                    var kKHP = new Dziedzinowa.KPKHP(rw.NrEwid, rw.TypUmowy[0], rw.NrUmowy, rw.DataZmiany)
                    {
                        typZmiany = 'P',
                        sysWynagr = oKHP.sysWynagr,
                        miejsceWypl = oKHP.miejsceWypl,
                        nzSysWynagr = oKHP.nzSysWynagr,
                        nzMiejsceWypl = oKHP.nzMiejsceWypl,
                        oper = upr.Login,
                        dataCzas = DateTime.Now
                    };
                    kKHP.Dopisz();
                }
            }
        }

        #region PobierzDaneView
        /// <summary>
        /// A positive nr loads the alerts of that one person, while zero or a negative value loads
        /// all alerts. Either way the rows are then filtered by the operator's rights.
        /// </summary>
        public DataSet PobierzDaneView(DataSet ds, int nr)
        {
            if (nr > 0)
                ds = KP.Dziedzinowa.KPKUPiCKontrola.DajNrEwidView(ds, nr);
            else
                ds = KP.Dziedzinowa.KPKUPiCKontrola.DajWszystkoView(ds);

            ds = SprawdzUprawnienia(ds);

            return ds;
        
        }
		 #endregion

        #region SprawdzUprawnienia
        /// <summary>
        /// Rows are kept only when the operator has edit rights to the person on the check date, or
        /// is the person's personnel or payroll operator. Other rows are deleted, and AcceptChanges
        /// then drops them so the set carries no pending deletions. The check date is today, capped
        /// at XOkresy.DajOstatniaDate().
        /// </summary>
        private DataSet SprawdzUprawnienia(DataSet ds)
        {
            var cntrl = new CntrlXSlowOperator(upr, okres);
            DateTime dzis = DateTime.Today;
            DateTime ostatnia = Infra.XInfra.XOkresy.DajOstatniaDate();
            if (DateTime.Compare(dzis, ostatnia) > 0)
                dzis = ostatnia;

            var dsx = (DSKPAlerty)ds;

            bool czyUpr;
            // DajUnikalneNrEwid(false) lists the people. Only those with rows in the view are
            // checked, with one rights query per person.
            foreach (DataRow row in KP.Dziedzinowa.KPKUPiCKontrola.DajUnikalneNrEwid(false).Rows)
            {
                DSKPAlerty.KPKUPiCKontrolaViewRow[] rows=(DSKPAlerty.KPKUPiCKontrolaViewRow[])dsx.KPKUPiCKontrolaView.Select("NrEwid = " + row[0].ToString());

                if (rows.Length >= 1)
                {
                    czyUpr = cntrl.CzyUprawniony("XKOP", "XKP", upr.Login, "Edycja", row[0].ToString(), dzis);

                    if(!czyUpr)
                    {
                        var xKop=XInfra.XKP.KPKOP.DajObiekt("XKP",(int)row[0]);
                        if(xKop.operKadr==upr.Login || xKop.operPlac==upr.Login)
                            czyUpr=true;
                    }

                    if (!czyUpr)
                        foreach (var rw in rows)
                            rw.Delete();
                }
            }

            dsx.AcceptChanges();

            return dsx;
        }
        #endregion

        #region funcjonalności po "klinięciu"

        /// <summary>
        /// Opens the editor matching the alert's procedure for that person and contract, then
        /// reloads the source tables, deletes all the person's stored alerts and rescans both
        /// passes, so the report reflects the edit. A missing right shows a message and returns
        /// before the rescan. Procedure 7 only checks the right, and 10, 11 and 14 open nothing;
        /// all of these still rescan.
        /// </summary>
        public void WykonajAkcjeDlaProcedury(DSKPAlerty.KPKUPiCKontrolaViewRow drKPKKV, Form frm)
        {
            // The static permission object is saved here and put back after the editor closes,
            // before the rescan reads it.
            var uprZacho = upr;
            
            var cntrlKPZATR = CtrlKPZATR.DajUchwyt(upr, okres);
            cntrlKPZATR.WybierzOsoby(new int[] { drKPKKV.NrEwid });

            var u = new UmowaIdentyfikator();
            u.NrEwid = drKPKKV.NrEwid;
            u.NrUmowy = drKPKKV.NrUmowy;
            u.TypUmowy = TypUmowyEnum.UmowaOPrace;

            var cntrlKPEWOS = CtrlKPEWOS.DajUchwyt(upr, okres);
            cntrlKPEWOS.WybierzOsoby(new int[] { drKPKKV.NrEwid });


            // Both controllers are pointed at the person first. Only the employment controller
            // also gets the contract, which the contract, leave, exam, course and seniority
            // editors then work on.
            cntrlKPZATR.UstawWybranaUmowe(u);

            switch (drKPKKV.NrProcedury)
            {
                case 1:
                    if (upr.CzyUprawniony("KP", "ZATR", "UP", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_UP(frm, false, true, true);
                    break;
                case 2:
                    if (upr.CzyUprawniony("KP", "ZATR", "UP", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_UP(frm, false, true, true);
                    break;
                case 3:
                    if (upr.CzyUprawniony("KP", "ZATR", "URLOP", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_LIMITYABS(frm, false, true, true);
                    break;
                case 4:
                    if (upr.CzyUprawniony("KP", "ZATR", "UP", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_UP(frm, false, true, true);
                    break;
                case 5:
                    if (upr.CzyUprawniony("KP", "ZATR", "BADANIA", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_BADANIA(frm, false, true, true);
                    break;
                case 6:
                    if (upr.CzyUprawniony("KP", "ZATR", "BHP", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPZATR.WywolanieKPZATR_KURSYBHP(frm, false, true, true);
                    break;
                case 7:
                    if (upr.CzyUprawniony("KP", "EKP", "CZAS", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    break;
                case 8:
                    if (upr.CzyUprawniony("KP", "EWOSOB", "UPRZAW", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                    cntrlKPEWOS.WywolanieXKOPEWOS_UPRZAWOD(frm);
                    break;
                default:
                    if (drKPKKV.NrProcedury == 9 || drKPKKV.NrProcedury >= 90)
                    {
                        if (upr.CzyUprawniony("KP", "ZATR", "STAZ", "ZMIANA") == false) { BrakUprawnieniaDoFunkcji(); return; }
                        cntrlKPZATR.WywolanieKPZATR_STAZ(frm);
                    }
                    break;
            }
            upr = uprZacho;
            OdswiezDS();

            KP.Dziedzinowa.KPKUPiCKontrola.UsunNrEwidencyjny(drKPKKV.NrEwid);
            // The window is derived exactly as in KPKUPIC_Kontrola. Keep both derivations in step
            // so a rescan gives the same alerts as a full scan.
            string sIleDni = XInfra.XKP.Dziedzinowa.KPParGlob.DajWartosc(0, "SPRUMOWY_ILEDNI");
            int ileDni = 7;
            try { ileDni = int.Parse(sIleDni) + 1; }
            catch { }
            KPKUPIC_Kontrola_NrEwid(upr.Login, drKPKKV.NrEwid,
                    'P' //'P' wszystkie, 'U' tylko podstawowe, 'D' tylko dodatkowe ;)
                    , ileDni);
            KPKUPIC_Kontrola_NrEwid(upr.Login, drKPKKV.NrEwid,
                    'D' //'P' wszystkie, 'U' tylko podstawowe, 'D' tylko dodatkowe ;)
                    , ileDni);
        }

        /// <summary>
        /// Needs the ADMIN ALERT DRUK right. Shows a print preview of the given grid, with the
        /// company short name when default company data exists and without a name otherwise.
        /// </summary>
        public void Drukuj(InfraFlexGrid grid, BindingSource dane, string tytul, IWin32Window oknoRodzica)
        {
            if (upr.CzyUprawniony("KP", "ADMIN", "ALERT", "DRUK") == false) {BrakUprawnieniaDoFunkcji(); return;}
            
            var firma = XInfra.DaneFirmy.CntrlDaneFirmy.DajDomyslneXFirmaCechy(okres);
            var drukowanieGridaInf = new DrukowanieGrida((C1FlexGrid)grid, dane);
            drukowanieGridaInf.Tytul = tytul;
            drukowanieGridaInf.Podtytul = "Raport zgodny z uprawnieniami operatora";
            drukowanieGridaInf.NazwaFirmy = firma !=null ? firma.naSkrFirmy : null;
            drukowanieGridaInf.PokazPodgladWydruku(oknoRodzica);
        }

        /// <summary>
        /// Sends one mail per report row of the given procedure to that row's employee, quoting the
        /// scan date and the comment. Any failure stops the remaining mails and shows one warning
        /// with the exception text.
        /// </summary>
        public void WyslijEmail(DataSet ds, int nrProcedury)
        {
            string filter = "NrProcedury = " + nrProcedury.ToString();
            var rows = (DSKPAlerty.KPKUPiCKontrolaViewRow[])((DSKPAlerty)ds).KPKUPiCKontrolaView.Select(filter);

            try
            {
                var cntrlEMail = new CntrlEInfraUzytkowe();
                foreach (var r in rows)
                {
                    int nrEwid = r.NrEwid;
                    string subject = "Należy skontaktować się z działem kadr";
                    string treść = "Sprawdzenie z dnia " + r.DataZapisu.ToShortDateString() + " : " + r.Komentarz256 + ". Proszę o pilny kontakt z działem kadr";
                    cntrlEMail.KPWyslijEMail(nrEwid, subject, treść);
                }
            }
            catch (Exception ex)
            {
                Infra.Standardy.OknaDialogowe.WarningSzablon("Wysłanie poczty nie powiodło się - " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns true only when every contract or annex record of the given contract carries all
        /// required fields, with the contract code required on 'U' rows only. It stops at the first
        /// incomplete record, and no records at all give true. Unlike check 1, it also requires the
        /// payment place and a calendar above zero.
        /// </summary>
        public bool KPKUPIC_Kontrola_Umowa(string oper, int nrEwid, string nrUmowy)
        {
            //Sprawdzenie czy umowa ma wszystkie dane

            bool wszystkieDane = true;
            var tabHP = KP.Dziedzinowa.KPKHP.DajUmowyDlaNrEwidTypUmowyNrUmowyUA(nrEwid, "1", nrUmowy);
            foreach (DataRow rhp in tabHP.Rows)
            {
                var krow=KP.Dziedzinowa.KPKHP.DataRow2KPKHP(rhp);
                if ("UA".Contains(krow.typZmiany))
                {
                    if (krow.typZmiany == 'U') wszystkieDane &= !String.IsNullOrEmpty(krow.kodUmowy);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.zaklad);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.komorka);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.stanowPr);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.sysWynagr);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.miejsceWypl);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.miejscePracy);
                    wszystkieDane &= !String.IsNullOrEmpty(krow.etat);
                    wszystkieDane &= krow.kalendarz > 0;
                    if (!wszystkieDane)
                        break;
                }
            }
            return wszystkieDane;
        }
        #endregion
    }
}
