/*
 * Serves the reminder dictionary for WITD decisions: it gates and opens the reminder template
 * editor, opens the dictionary and add-reminder forms, computes the principal and interest rows of
 * one reminder, and fills the print markers of a reminder document. The user's permissions and the
 * operating period are held from construction and passed on to each form and to each interest
 * controller the class creates. DajUpomnieniaOdsetki returns a dataset built from the decision's
 * instalments, payments and computed interest. GenerujZnacznikiUpomnienie reads the reminder's
 * principal and interest back through MDTUpomnieniaOdsetkiWITD lookups, adds debtor, creditor and
 * parameter data, and stores each value on a Druk object under a fixed marker name.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Mandaty.OdsetkiWITD;
using Infra.Standardy;
using Infra.XInfra;
using ObInfDOK;

namespace Infra.Mandaty
{
    /// <summary>
    /// Kontroler odpowiedzialny za tryb upomnień wedle wytycznych WITD
    /// </summary>
    [InfraExecutable("MDT", "Słownik upomnień WITD")]
    public class CntrlMDTUpomnieniaWITD
    {
        #region Słownik upomnień

        /// <summary>
        /// Uprawnienia bieżącego użytkownika
        /// </summary>
        private Uprawnienia upr;
        /// <summary>
        /// Okres operacyjny
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Tworzy kontroler udostepniający funkcjonalności odnośnie upomnień WITD
        /// </summary>
        /// <param name="upr">Uprawnienia bieżącego użytkownika</param>
        /// <param name="okres">Okres operacyjny</param>
        public CntrlMDTUpomnieniaWITD(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Tworzy kontroler udostepniający funkcjonalności odnośnie upomnień WITD
        /// </summary>
        /// <param name="upr">Uprawnienia bieżącego użytkownika</param>
        /// <param name="okres">Okres operacyjny</param>
        public static CntrlMDTUpomnieniaWITD DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Factory with the same effect as the constructor; callers that need a controller for
            // the forms use it instead of calling new directly.
            CntrlMDTUpomnieniaWITD cntrlMDTUpomnieniaWITD = new CntrlMDTUpomnieniaWITD(upr, okres);
            return cntrlMDTUpomnieniaWITD;
        }
        /// <summary>
        /// Edycja wzorca upomnień
        /// </summary>
        [InfraExecutable("MDT", "Edycja wzorca upomnień WITD")]
        [InfraPerm("MDT", "SLOW", "UPOMNIENIAWITD")]
        public void EdytujWzorzec()
        {
            // Pozwolenie na dalsze wyświetlanie
            if (MDTParGlob.DajObiekt("01MagicWord").tekstParam != bool.TrueString)
            {
                // The editor opens only when the global parameter holds exactly bool.TrueString
                // ("True"). Any other text, including "true" in lower case, blocks the function.
                OknaDialogowe.AsteriskSzablon("Funkcja edytowalnych upomnień zablokowana. By odblokować, proszę skontaktować się z firmą INFRA", "Funkcja zablokowana");

                return;
            }

            // The connection string is looked up for the operating period's okresO. When it is
            // missing, only an error is shown and the method still goes on to open the template
            // editor below.
            XParGlob connectionStringDok = XParGlob.DajObiekt(okres.okresO, "10ConStr");
            if (connectionStringDok == null)
            {
                OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
            }
            else
            {
                // The document module is installed and its environment set up before the template
                // editor is used, and InstallDok runs before UstawSrodowisko. Both receive the
                // same connection string, and the environment also gets the application startup
                // folder.
                CntrlMandaty.InstallDok(
                    connectionStringDok.tekstParam);
                ObInfDOK.Start.UstawSrodowisko(connectionStringDok.tekstParam, Application.StartupPath);
            }
            // Sterowanie

            WzorceCntrl wzorceCntrl = new WzorceCntrl();
            // Opens the template under the fixed module, group and template codes, either for a
            // new template or for the one that already exists, with the given display title.
            wzorceCntrl.EdytujNowyLubIstniejacyWzorzec("MDT", "UPOM", "UPWITD", "Upomnienie WITD");
        }
        /// <summary>
        /// Funkcja tworzy i pokazuje słownik upomnień WITD
        /// </summary>
        [InfraExecutable("MDT", "Słownik upomnień WITD")]
        [InfraPerm("MDT", "SLOW", "UPOMNIENIAWITD")]
        public void PokazSlownik()
        {
            try
            {
                // Before the dictionary opens, an attempt is made to write the default
                // interest-warning parameter row. Any exception from this insert is swallowed by
                // the empty catch, so a failed or repeated insert never stops the dictionary from
                // opening.
                upr.DajDostepBd().PolBezW(
            @"INSERT INTO [dbo].[MDTParGlob]
           ([SyParam]
           ,[Typ]
           ,[NaParam]
           ,[SyGrupy]
           ,[NaGrupy]
           ,[TekstParam]
           ,[DodOpisParam]
           ,[Status]
           ,[Aktywna]
           ,[Oper]
           ,[DataCzas])
     VALUES
           ('60OstrzUpO'
           ,'T'
           ,'Ostrzeżenie odsetkowe'
           ,'200Upom'
           ,'Upomnienie'
           ,'W przypadku niewpłacenia należności wraz z odsetkami we wskazanym terminie, zostanie wszczęte postepowanie egzekucyjne w celu ściągnięcia ww. należności w trybie egzekucji administracyjnej, co spowoduje dodatkowe obciążenie kosztami egzekucji.'
           ,''
           ,''
           ,1
           ,'INSTALACJA'
           ,'01-01-2018')");
            }
            catch { }

            // Delegates to the overload with no owner window. The permission check is repeated
            // there, so a caller that bypasses the attribute is still checked.
            PokazSlownik(null);
        }
        /// <summary>
        /// Funkcja tworzy i pokazuje słownik upomnień WITD
        /// </summary>
        /// <param name="parent">Formularz macierzysty</param>
        public void PokazSlownik(IWin32Window parent)
        {
            // The same module, group and function codes as the InfraPerm attribute. Without the
            // permission a standard message is shown and no form is created.
            if (!upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAWITD"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }
            // The form gets this controller so that it can call back into it, for example to add
            // reminders or compute amounts. The using block disposes the form as soon as the modal
            // dialog closes.
            using (FrmMDTUpomnieniaWITD frmSlownikUpomnieniaWITD = new FrmMDTUpomnieniaWITD(
                this,
                upr, okres))
            {
                frmSlownikUpomnieniaWITD.ShowDialog(parent);
            }
        }
        /// <summary>
        /// Funckja wyświetla infromację o dodaniu nowego upomnienia
        /// </summary>
        /// <param name="decyzja">Decyzja, na którą nalicza się upomnienie</param>
        /// <param name="parent">Formularz macierzysty</param>
        public void DodajUpomnienie(
            MDTDecyzjeWITD decyzja,
            Form parent)
        {
            // A new detail form is created only to run Dopisz for the given decision with the
            // caller's form as owner, and it is disposed right afterwards. Any saving is done
            // inside Dopisz.
            using (FrmMDTUpomnieniaWITDDM frmSlownikUpomnieniaWITDDM = new FrmMDTUpomnieniaWITDDM(
                this,
                upr, okres))
            {
                frmSlownikUpomnieniaWITDDM.Dopisz(
                    decyzja,
                    parent);
            }
        }
        #region Wygeneruj upomnienie 
        /// <summary>
        /// Funkcja generuje zestaw odsetek dla wskazanego upomonienia
        /// </summary>
        /// <param name="upom">Upomnienie</param>
        /// <param name="decyzja">decyzja</param>
        public DSUpomnieniaWITD DajUpomnieniaOdsetki(MDTUpomnieniaWITD upom, MDTDecyzjeWITD decyzja)
        {
            // A fresh dataset is filled with all data related to the decision. The instalment
            // table is loaded into it below, and the reminder rows added here stay in memory;
            // nothing in this method writes them to the database.
            DSUpomnieniaWITD ds = new DSUpomnieniaWITD();
            MDTUpomnieniaWITD.DajWszystko(decyzja, ds);
            OdsetkiWITD.CntrlOdsetkiWITD cntrlOdsetkiWITD = new CntrlOdsetkiWITD(
                upr, okres);
            // Running row index within this reminder, raised by one after each added row, so the
            // principal and interest rows get consecutive numbers starting at 0.
            int wierszPod = 0;
            // Amount of the decision after changes. When it is zero or negative, no rows are added
            // and an empty-rowed dataset comes back.
            decimal kwotaAktualna = decyzja.KwotaDecyzjiPoZmianach();
            // Amount already paid that can still be set against instalments. It is consumed
            // instalment by instalment in the multi-payment branch.
            decimal kwotaDrugiego = 0;
            // The warning text is put only on interest rows; principal rows get an empty string.
            string tekstOstrzezenie = MDTParGlob.DajObiekt("100Odsetki").tekstParam;

            if (kwotaAktualna > 0)
            {
                // wskRaty.Value throws when the flag is null, so the flag must be set on every
                // decision that reaches this point.
                if (decyzja.wskRaty.Value == true)
                {
                    #region Decyzja wielowpłatowa
                    // Payments of kinds "R" and "G" count towards instalments here. The
                    // single-payment branch counts only "G".
                    kwotaDrugiego = MDTWplatySzczegolyWITD.DajSumeWplat(
                        decyzja,
                        new string[] { "R", "G" });

                    // The instalments are loaded into the dataset and copied to an array in the
                    // dataset's row order. The settlement loop depends on that order, because
                    // payments are applied to the earliest rows first.
                    MDTRatyWITD.DajWszystkoDlaDecyzji(ds, decyzja.nrDec);
                    DSUpomnieniaWITD.MDTRatyWITDRow[] ratyTab = ds.MDTRatyWITD.ToArray();
                    // Interest is computed once for the whole decision as of the reminder issue
                    // date, not per instalment.
                    decimal odsetki = cntrlOdsetkiWITD.DajNaliczoneOdsetki(
                        decyzja,
                        false,
                        true,
                        upom.dataWyst,
                        null,
                        false,
                        false);

                    // Example with three instalments of 100, paid amount 150 and kwotaAktualna
                    // 300. The first instalment is covered, leaving 50 of payment. The second gets
                    // a principal row of 50, and kwotaAktualna falls to 250 while the payment
                    // drops to 0. The third gets a row of 100, and kwotaAktualna falls to 150.
                    foreach (var rata in ratyTab)
                    {
                        // A fully covered instalment produces no row, and its amount is taken off
                        // the paid sum that remains.
                        if (rata.KwotaRaty <= kwotaDrugiego)
                        {
                            kwotaDrugiego -= rata.KwotaRaty;
                        }
                        else
                        {
                            // Naliczanie nowego upomnienia
                            if (kwotaAktualna > 0)
                            {
                                // The first unpaid instalment is reduced by whatever payment is
                                // left over. Every later instalment is charged in full, because
                                // the leftover payment is reset to 0 after use.
                                decimal naleznosc = rata.KwotaRaty - kwotaDrugiego;
                                // The interest figure covers the whole decision as of the
                                // reminder issue date, so it is added only with the first unpaid
                                // instalment.

                                // Rata
                                ds.MDTUpomnieniaOdsetkiWITD.AddMDTUpomnieniaOdsetkiWITDRow(
                                decyzja.nrDec,
                                upom.nrUpomnienia,
                                wierszPod,
                                naleznosc,
                                rata.DataRaty,
                                string.Empty,
                                0,
                                (int)upom.dataWyst.Value.Subtract(cntrlOdsetkiWITD.DajDatePlatnosci(rata.DataRaty, false)).TotalDays,
                                rata.DataRaty,
                                upom.dataWyst.Value,
                                0,
                                upr.Login,
                                DateTime.Now
                                );
                                // The overdue days are the issue date minus the payment date
                                // returned by DajDatePlatnosci for the instalment, truncated by
                                // the int cast. For example, 10.5 days gives 10, and an issue date
                                // before the due date gives a negative number.
                                wierszPod++;

                                // Tryb no-zero
                                if (odsetki > 0)
                                {
                                    // Odsetki
                                    ds.MDTUpomnieniaOdsetkiWITD.AddMDTUpomnieniaOdsetkiWITDRow(
                                        decyzja.nrDec,
                                        upom.nrUpomnienia,
                                        wierszPod,
                                        0,
                                        rata.DataRaty,
                                        tekstOstrzezenie,
                                        MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec),
                                        (int)upom.dataWyst.Value.Subtract(cntrlOdsetkiWITD.DajDatePlatnosci(rata.DataRaty, false)).TotalDays,
                                        rata.DataRaty,
                                        upom.dataWyst.Value,
                                        odsetki,
                                        upr.Login,
                                        DateTime.Now
                                        );
                                    // Setting odsetki to zero makes the interest row appear once,
                                    // on the first instalment that gets a principal row.
                                    wierszPod++;
                                    odsetki = 0;
                                }

                                // Aktualizacja parametrów
                                kwotaAktualna -= naleznosc;
                                // Once kwotaAktualna has dropped to zero or below, the check above
                                // skips the remaining uncovered instalments.
                                kwotaDrugiego = 0;
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    #region Decyzja jednopłatowa
                    // When the decision has no payment date after changes, today's date is used as
                    // both the due date and the date shown on the rows.
                    DateTime? terminJednorazowy = decyzja.TerminPlatnosciPoZmianach();
                    if(terminJednorazowy == null)
                    {
                        terminJednorazowy = DateTime.Today;
                    }

                    // Only "G" payments are subtracted for a single-payment decision.
                    kwotaDrugiego = MDTWplatySzczegolyWITD.DajSumeWplat(
                    decyzja,
                    new string[] { "G" });

                    // The principal row is written whatever the sign of this difference, so a
                    // decision paid in full or overpaid still gets a row, with 0 or a negative
                    // amount.
                    decimal naleznosc = decyzja.KwotaDecyzjiPoZmianach() - kwotaDrugiego;
                    // Same interest call and arguments as in the instalment branch, as of the
                    // reminder issue date.
                    decimal odsetki = cntrlOdsetkiWITD.DajNaliczoneOdsetki(
                        decyzja,
                        false,
                        true,
                        upom.dataWyst,
                        null,
                        false,
                        false);

                    // Rata
                    ds.MDTUpomnieniaOdsetkiWITD.AddMDTUpomnieniaOdsetkiWITDRow(
                    decyzja.nrDec,
                    upom.nrUpomnienia,
                    wierszPod,
                    naleznosc,
                    terminJednorazowy.Value,
                    string.Empty,
                    0,
                    (int)upom.dataWyst.Value.Subtract(cntrlOdsetkiWITD.DajDatePlatnosci(terminJednorazowy.Value, false)).TotalDays,
                    terminJednorazowy.Value,
                    upom.dataWyst.Value,
                    0,
                    upr.Login,
                    DateTime.Now
                    );
                    // Unlike the instalment branch, at most one principal row and one interest row
                    // can be added here, so the interest does not need to be reset.
                    wierszPod++;

                    // Tryb no-zero
                    if (odsetki > 0)
                    {
                        // Odsetki
                        ds.MDTUpomnieniaOdsetkiWITD.AddMDTUpomnieniaOdsetkiWITDRow(
                            decyzja.nrDec,
                            upom.nrUpomnienia,
                            wierszPod,
                            0,
                            terminJednorazowy.Value,
                            tekstOstrzezenie,
                            MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec),
                            (int)upom.dataWyst.Value.Subtract(cntrlOdsetkiWITD.DajDatePlatnosci(terminJednorazowy.Value, false)).TotalDays,
                            terminJednorazowy.Value,
                            upom.dataWyst.Value,
                            odsetki,
                            upr.Login,
                            DateTime.Now);
                        wierszPod++;
                    }
                    // Aktualizacja parametrów
                    kwotaAktualna -= Math.Min(kwotaAktualna, naleznosc);
                    #endregion
                }
            }

            // The dataset holds the decision data that DajWszystko loaded and the instalments if
            // the decision has them, plus the new rows in MDTUpomnieniaOdsetkiWITD.
            return ds;
        }

        /// <summary>
        /// Funkcja generuje znaczniki dla wskazanego upomnienia
        /// </summary>
        /// <param name="up">Upomnienie</param>
        public void GenerujZnacznikiUpomnienie(Druk obDruk,
            MDTUpomnieniaWITD up)
        {
            // These lookups and the ones that follow run outside any try block. When the decision,
            // debtor or company lookup returns null, or the interest type parameter is empty, the
            // method throws before any marker is stored.
            MDTDecyzjeWITD dec = MDTDecyzjeWITD.DajObiekt(up.nrDec);
            MDTParGlob parN = MDTParGlob.DajObiekt("05NumDec_");
            MDTParGlob parWL1 = MDTParGlob.DajObiekt("10Wierz1_");
            MDTParGlob parWL2 = MDTParGlob.DajObiekt("20Wierz2_");
            MDTParGlob parNumDec = MDTParGlob.DajObiekt("10NumWITD_");
            MDTParGlob parTelefon = MDTParGlob.DajObiekt("20NumTel_");
            MDTParGlob parOstrzUp = MDTParGlob.DajObiekt("50OstrzUp_");
            MDTParGlob parOstrzUpO = MDTParGlob.DajObiekt("60OstrzUpO_");
            MDTParGlob parTypOds = MDTParGlob.DajObiekt("100Odsetki");
            MDTParGlob parTrescUp = MDTParGlob.DajObiekt("30Tresc_");
            MDTParGlob parNrKonto = MDTParGlob.DajObiekt("40BankUpom_");
            MDTParGlob parTerminPlatn = MDTParGlob.DajObiekt("50TermPlatUp_");

            // The interest rate table entry is chosen by the first character of the interest type
            // parameter and by the reminder issue date. The same parameter picks the TYPODS label
            // below.
            XSlOdsetek slOds = XSlOdsetek.DajObiekt(parTypOds.tekstParam[0], up.dataWyst.Value);
            MDTDluznicyWITD dlu = MDTDluznicyWITD.DajObiekt(dec.dluznik);
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            XSlMiast miastoDluznika = null;
            // The debtor's city is optional, and when it is missing the MIASTODL marker falls back
            // to an empty string. The creditor's city id is cast without a check, so the company
            // record must have one.
            if (dlu.nrMiasta != null)
            {
                miastoDluznika = XSlMiast.DajObiekt((int)dlu.nrMiasta);
            }
            XSlMiast miastoWierzyciela = XSlMiast.DajObiekt((int)firma.idMiejscowosc);

            string nrDecyzji = dec.nrDec;
            string odsetki, decyzja;
            // A GITD number replaces the decision number unless the GITD outcome is exactly the
            // "Utrzymanie dec. w mocy" string. The date marker DTWYSDEC uses a narrower test: it
            // takes the GITD resolution date whenever a GITD number exists.
            if (dec.nrDecGITD != null && dec.nrDecGITD != "" && dec.wynikGITD != "Utrzymanie dec. w mocy")
            {
                nrDecyzji = dec.nrDecGITD;
            }
            else if (parN.tekstParam == bool.TrueString)
            {
                // When the numbering flag is on, the number gets a fixed prefix and the configured
                // segment. A decision number whose fourth character is '/' is first given a
                // leading "0", so "123/A" becomes "0123/A".
                nrDecyzji = "WITD.DI.0152." + parNumDec.tekstParam +
                    (dec.nrDec[3] == '/' ? "0" + dec.nrDec : dec.nrDec);
            }
            // The defaults of "0" let the sums below parse even when a lookup fails. A missing
            // principal or interest row therefore counts as 0.00 instead of blanking every total.
            decyzja = "0";
            odsetki = "0";
            try
            {
                // The stored amounts are formatted with "f2" and parsed back with decimal.Parse
                // later, under the same current culture, so the round trip keeps the value.
                decimal kwota = (decimal)MDTUpomnieniaOdsetkiWITD.DajObiektNaleznosc(dec.nrDec, up.nrUpomnienia).naleznosc;
                decyzja = kwota.ToString("f2");
            }
            catch
            {
            }
            try
            {
                decimal kwota = (decimal)MDTUpomnieniaOdsetkiWITD.DajObiektOdsetki(dec.nrDec, up.nrUpomnienia).odsetki;
                odsetki = kwota.ToString("f2");
            }
            catch
            {
            }

            #region Zapelnienie znaczników

            // Typ odsetek
            string typOdsetek = "";
            // Maps the one-letter interest type to its label. An unknown code gives an empty
            // label.
            switch (parTypOds.tekstParam)
            {
                case "P":
                    typOdsetek = "P - Podatkowe";
                    break;
                case "O":
                    typOdsetek = "O - Obniżone podatkowe";
                    break;
                case "U":
                    typOdsetek = "U - Ustawowe";
                    break;
                case "M":
                    typOdsetek = "M - Maksymalne";
                    break;
                case "W":
                    typOdsetek = "W - Wewnętrzne";
                    break;
                case "H":
                    typOdsetek = "H - Handlowe";
                    break;
                default:
                    typOdsetek = "";
                    break;
            }
            // Dat wystawienia upomnienia
            try
            {
                // Each marker is stored in its own try block. A null source or a failed conversion
                // stores an empty string for that marker only, and the remaining markers are still
                // filled.
                obDruk.ZapamietajZnacznik("DATAWYST",
                    up.dataWyst.Value.ToShortDateString());
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DATAWYST", "");
            }
            // Data wystawienia decyzji
            try
            {
                obDruk.ZapamietajZnacznik("DTWYSDEC",
                    (dec.nrDecGITD != null && dec.nrDecGITD != "" ?
                        dec.dataRozstGITD.Value.ToShortDateString() :
                        dec.dataWystawienia.Value.ToShortDateString()));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DTWYSDEC", "");
            }
            // Kod dłużnika
            try
            {
                obDruk.ZapamietajZnacznik("KODDL",
                    dlu.kod);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KODDL", "");
            }
            // Kod pocztowy  wierzyciela
            try
            {
                obDruk.ZapamietajZnacznik("KODWIERZ",
                    firma.kodPoczt);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KODWIERZ", "");
            }
            // Koszt upomnienia
            try
            {
                // A null cost throws on Value, which stores an empty marker in the catch. A zero
                // cost is printed as 0.00. Both cases show the same informational toast.
                obDruk.ZapamietajZnacznik("KOSZTUP",
                    up.koszt.Value.ToString("f2"));
                if (!up.koszt.HasValue ||
                    (up.koszt.HasValue && up.koszt.Value == 0))
                    InfraToastNotifier.Informacja("Brak kosztów upomnienia", "");
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KOSZTUP", "");
                InfraToastNotifier.Informacja("Brak kosztów upomnienia", "");
            }
            // Kwota decyzji
            try
            {
                obDruk.ZapamietajZnacznik("KWOTADEC",
                    decyzja);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADEC", "");
            }
            // Kwota do zapłaty
            try
            {
                // The amount to pay is principal plus interest, for example 250.00 + 12.34 =
                // 262.34. KWOTADOU adds the reminder cost to this, and it comes out empty when the
                // cost is null.
                obDruk.ZapamietajZnacznik("KWOTADO",
                    (decimal.Parse(decyzja) +
                    decimal.Parse(odsetki)).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADO", "");
            }
            // Kwota do zapłaty + upomnienie
            try
            {
                // Same sum as KWOTADO plus the reminder cost. With the numbers above and a cost of
                // 16.00, this gives 278.34.
                obDruk.ZapamietajZnacznik("KWOTADOU",
                    (decimal.Parse(decyzja) +
                    decimal.Parse(odsetki) +
                    up.koszt.Value).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADOU", "");
            }
            // Kwota decyzji + upomnienie
            try
            {
                obDruk.ZapamietajZnacznik("KWOTADU",
                    (decimal.Parse(decyzja) +
                    up.koszt.Value).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADU", "");
            }
            // Miasto dłużnika
            try
            {
                obDruk.ZapamietajZnacznik("MIASTODL",
                    miastoDluznika.nMiasta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("MIASTODL", "");
            }
            // Miasto wierzyciela
            try
            {
                obDruk.ZapamietajZnacznik("MIASTWIERZ",
                    miastoWierzyciela.nMiasta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("MIASTWIERZ", "");
            }
            // Numer decyzji
            try
            {
                obDruk.ZapamietajZnacznik("NRDECYZJI",
                    nrDecyzji);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRDECYZJI", "");
            }
            // Numer domu wierzyciela
            try
            {
                obDruk.ZapamietajZnacznik("NRDWIERZ",
                    firma.nrDomu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRDWIERZ", "");
            }
            // Numer konta
            try
            {
                obDruk.ZapamietajZnacznik("NRKONTA",
                    dec.nrKonta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRKONTA", "");
            }
            // Numer lokalu wierzyciela
            try
            {
                obDruk.ZapamietajZnacznik("NRLOKWIERZ",
                    firma.nrLokalu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRLOKWIERZ", "");
            }
            // Numer telefonu
            try
            {
                obDruk.ZapamietajZnacznik("NRTEL",
                    parTelefon.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRTEL", "");
            }
            // Numer upomnienia
            try
            {
                obDruk.ZapamietajZnacznik("NRUPOM",
                    up.nrUpomnienia);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRUPOM", "");
            }
            // Nazwa skrócona dłużnika
            try
            {
                obDruk.ZapamietajZnacznik("NZSKRDL",
                    dlu.nzSkr);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NZSKRDL", "");
            }
            // Odsetki na upomnieniu
            try
            {
                obDruk.ZapamietajZnacznik("ODSETKIUP",
                    odsetki);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ODSETKIUP", "");
            }
            // Tekst ostrzeżenia
            try
            {
                // Decisions flagged for interest get the interest warning text, and all others get
                // the plain one. A null flag throws, so the marker is left empty.
                obDruk.ZapamietajZnacznik("OSTRZUP",
                    dec.wskOdsetki.Value ? parOstrzUpO.tekstParam : parOstrzUp.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("OSTRZUP", "");
            }
            // Poczta dłużnika
            try
            {
                obDruk.ZapamietajZnacznik("POCZTADL",
                    dlu.poczta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("POCZTADL", "");
            }
            // Stawka odsetek
            try
            {
                obDruk.ZapamietajZnacznik("STAWKAOD",
                    slOds.stawka.Value.ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("STAWKAOD", "");
            }
            // Termin płatności przelewu
            try
            {
                obDruk.ZapamietajZnacznik("TERMPLUP",
                    parTerminPlatn.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TERMPLUP", "");
            }
            // Tekst upomnienia
            try
            {
                obDruk.ZapamietajZnacznik("TRESCUP",
                    parTrescUp.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TRESCUP", "");
            }
            // Typ odsetek
            try
            {
                obDruk.ZapamietajZnacznik("TYPODS",
                    typOdsetek);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TYPODS", "");
            }
            // Ulica dłużnika
            try
            {
                obDruk.ZapamietajZnacznik("ULICADL",
                    dlu.ulica);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ULICADL", "");
            }
            // Ulica wierzyciela
            try
            {
                obDruk.ZapamietajZnacznik("ULICAWIERZ",
                    firma.ulica);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ULICAWIERZ", "");
            }
            // Wierzyciel linia 1
            try
            {
                obDruk.ZapamietajZnacznik("WIERZL1",
                    parWL1.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("WIERZL1", "");
            }
            // Wierzyciel linia 2
            try
            {
                obDruk.ZapamietajZnacznik("WIERZL2",
                    parWL2.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("WIERZL2", "");
            }
            // Miesiąc i rok decyzji (dla numeracji OKRMC)
            try
            {
                // Month and year have no zero padding, so month 3 prints as "3/" followed by the
                // year.
                obDruk.ZapamietajZnacznik("OKRMCROK",
                    dec.dataWystawienia.Value.Month.ToString() + "/" +
                    dec.dataWystawienia.Value.Year.ToString());
            }
            catch
            {
                obDruk.ZapamietajZnacznik("OKRMCROK", "");
            }
            // Dłużnik nazwa 1
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA1",
                    dlu.nz1);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA1", "");
            }
            // Dłużnik nazwa 2
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA2",
                    dlu.nz2);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA2", "");
            }
            // Dłużnik nazwa 3
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA3",
                    dlu.nz3);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA3", "");
            }
            // Dłużnik nr domu
            try
            {
                obDruk.ZapamietajZnacznik("DLNRDOMU",
                    dlu.nrDomu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLNRDOMU", "");
            }
            // Dłużnik nr lokalu 
            try
            {
                // An empty lot number stays empty, and any other value is printed after " / " so
                // that it joins the house number.
                obDruk.ZapamietajZnacznik("DLNRLOK",
                    dlu.nrLokalu == "" ? dlu.nrLokalu : " / " +
                    dlu.nrLokalu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLNRLOK", "");
            }
            // Odsetki do upomnienia
            try
            {
                // This interest figure is computed separately from the ODSETKIUP amount, with
                // different flags and with an end date one day before the reminder issue date.
                CntrlOdsetkiWITD cntOds = new CntrlOdsetkiWITD(upr, okres);
                decimal odsetkiDoUpomnienia = cntOds.DajNaliczoneOdsetki(
                    dec,
                    true,
                    true,
                    up.dataWyst,
                    up.dataWyst.Value.AddDays(-1),
                    false,
                    true);
                obDruk.ZapamietajZnacznik("ODSETKIDZ",
                    odsetkiDoUpomnienia.ToString("F2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ODSETKIDZ", "");
            }
            // Wyświetlenie z przedrostkiem nip lub pesel
            try
            {
                // Tax ids of five characters or fewer print nothing. An 11-character id is
                // labelled as PESEL, and any other longer id is labelled as NIP.
                if (dlu.nIP.Length > 5)
                {
                    obDruk.ZapamietajZnacznik("WNIPPESEL",
                        (dlu.nIP.Length == 11 ? "PESEL: " : "NIP: ") + dlu.nIP);
                }
                else
                {
                    obDruk.ZapamietajZnacznik("WNIPPESEL", "");
                }
            }
            catch
            {
                obDruk.ZapamietajZnacznik("WNIPPESEL", "");
            }
            #endregion
        }
        #endregion
        #endregion
    }
}
