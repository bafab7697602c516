/*
 * Runs the 'Ważenie' reminder dictionary. It gates template editing behind a global parameter,
 * opens the dictionary and add-reminder forms after a permission check, works out the principal
 * and interest rows a reminder lists, and fills the print markers of the reminder document. The
 * permissions and period controller given to the constructor are passed on to every form and
 * interest controller the class creates. DajUpomnieniaOdsetki builds the rows in a new in-memory
 * dataset. GenerujZnacznikiUpomnienie reads stored reminder rows back by decision and reminder
 * number, and if that read fails the printed amounts stay "0".
 */
using C1.Win.C1Report;
using Infra.Automaty;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Mandaty.OdsetkiW;
using Infra.Standardy;
using Infra.XInfra;
using ObInfDOK;
using System;


using System.Windows.Forms;

namespace Infra.Mandaty
{
    /// <summary>
    /// Kontroler słownika upomnień.
    /// </summary>
    [InfraExecutable("MDT", "Słownik upomnień - Ważenie")]
    public class CntrlMDTUpomnieniaW
    {
        /// <summary>
        /// Uprawnienia.
        /// </summary>
        private Uprawnienia upr;

        /// <summary>
        /// Kontroler okresu.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Konstruktor dla uchwytu.
        /// </summary>
        /// <param name="upr">Uprawnienia.</param>
        /// <param name="okres">Kontroler okresu.</param>
        public CntrlMDTUpomnieniaW(Uprawnienia upr, XOkresy okres)
        {
            // Both fields are set only here and never reassigned, so every method works with the
            // permissions and period passed at creation.
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Tworzy uchwyt kontrolera upomnień.
        /// </summary>
        /// <param name="upr">Uprawnienia.</param>
        /// <param name="okres">Kontroler okresu.</param>
        /// <returns>Uchwyt na kontroler upomnień.</returns>
        public static CntrlMDTUpomnieniaW DajUchwyt(Uprawnienia upr, XOkresy okres)
        {
            // Returns a fresh controller on each call; no instance is cached or shared.
            return new CntrlMDTUpomnieniaW(upr, okres);
        }

        /// <summary>
        /// Edycja wzorca upomnienia.
        /// </summary>
        [InfraExecutable("MDT", "Edycja wzorca upomnień - Ważenie")]
        [InfraPerm("MDT", "SLOW", "UPOMNIENIAW")]
        public void EdytujWzorzec()
        {
            // Template editing is allowed only when the global parameter "01MagicWord" holds
            // exactly Boolean.TrueString ("True"); any other text, in any other letter case,
            // blocks it.
            if (MDTParGlob.DajObiekt("01MagicWord").tekstParam != Boolean.TrueString)
            {
                // The user gets an informational dialog and the method ends before any environment
                // setup or template editor runs.
                OknaDialogowe.AsteriskSzablon("Funkcja edytowalnych upomnień zablokowana. By odblokować, proszę skontaktować się z firmą INFRA", "Funkcja zablokowana");
                return;
            }

            // InstallDok runs only after the same parameter is confirmed to be present.
            var parGlob = XParGlob.DajObiekt(okres.okresO, "10ConStr");
            // The "10ConStr" parameter is looked up for the current period taken from the period
            // controller.
            if (parGlob == null)
            {
                // Only an error dialog is shown here; the method does not return, so the template
                // editor below still opens.
                OknaDialogowe.ErrorSzablon("Proszę zainstalować parametry domyślne systemu INFRA");
            }
            else
            {
                // Installation runs first and the environment is set up afterwards, both with the
                // same parameter text and the application's startup folder.
                CntrlMandaty.InstallDok(parGlob.tekstParam);
                Start.UstawSrodowisko(parGlob.tekstParam, Application.StartupPath);
            }

            // Reached on both branches above, whether or not the "10ConStr" parameter was found.
            var cw = new WzorceCntrl();
            // Opens the template editor with the fixed codes "MDT", "UPOM" and "UPW", the title
            // "Upomnienie Ważenie", 0 and null; the method has no way to choose a different
            // template.
            cw.EdytujNowyLubIstniejacyWzorzec("MDT",
                "UPOM",
                "UPW",
                "Upomnienie Ważenie", 0, null);
        }

        /// <summary>
        /// Pokazuje słownik upomnień.
        /// </summary>
        [InfraExecutable("MDT", "Słownik upomnień - Ważenie")]
        [InfraPerm("MDT", "SLOW", "UPOMNIENIAW")]
        public void PokazSlownik()
        {

            // Any exception from the insert is swallowed, so the dictionary opens below whether or
            // not the row was written.
            try
            {
            // Inserts the global parameter "60OstrzUpO" with a fixed warning text;
            // GenerujZnacznikiUpomnienie prints this text as OSTRZUP for decisions whose interest
            // flag is set.
            upr.DajDostepBd().PolBezW("INSERT INTO [dbo].[MDTParGlob]\r\n           " +
           @"([SyParam]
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
              catch
            {

            }

            // Delegates with no owner window; the permission check happens inside that overload,
            // so the insert above runs even for a user without permission.
            PokazSlownik(null);
        }

        /// <summary>
        /// Pokazuje słownik upomnień.
        /// </summary>
        /// <param name="parent">Okno - rodzic.</param>
        public void PokazSlownik(IWin32Window parent)
        {
            // The dictionary needs the same "MDT"/"SLOW"/"UPOMNIENIAW" permission that the
            // attributes on the parameterless methods declare.
            if (!upr.CzyUprawniony("MDT", "SLOW", "UPOMNIENIAW"))
            {
                OknaDialogowe.BrakUprawnieniaDoFunkcji();
                return;
            }

            // Okno słownika
            using (FrmMDTUpomnieniaW okno = new FrmMDTUpomnieniaW(this, upr, okres))
            {
                // Modal; the using block disposes the form only after the dialog closes.
                okno.ShowDialog(parent);
            }
        }

        /// <summary>
        /// Dodanie upomnienia!
        /// </summary>
        /// <param name="decyzja">Decyzja.</param>
        /// <param name="parent">Formularz rodzic.</param>
        public void DodajUpomnienie(MDTDecyzjeW decyzja, Form parent)
        {
            // The add form gets this controller, so it can call back into DajUpomnieniaOdsetki or
            // GenerujZnacznikiUpomnienie.
            using (FrmMDTUpomnieniaWDM fDodajUp = new FrmMDTUpomnieniaWDM(this, upr, okres))
            {
                // Dopisz runs inside the using block, and the form is disposed as soon as it
                // returns.
                fDodajUp.Dopisz(decyzja, parent);
            }
        }

        /// <summary>
        /// Liczy odsetki do upomnienia.
        /// </summary>
        /// <param name="upom">Upomnienie.</param>
        /// <param name="decyzja">Decyzja.</param>
        /// <returns>Odsetki do upomnienia.</returns>
        public DSUpomnieniaW DajUpomnieniaOdsetki(MDTUpomnieniaW upom, MDTDecyzjeW decyzja)
        {
            // A new dataset on each call, so rows from earlier calls never mix with this result.
            DSUpomnieniaW dsUpomnienia = new DSUpomnieniaW();

            // Fills the dataset with existing data for the decision before any interest rows are
            // added here.
            MDTUpomnieniaW.DajWszystko(decyzja, dsUpomnienia);

            CntrlOdsetkiW cntrlOdsetki = new CntrlOdsetkiW(upr, okres);
            int i = 0;
            // Amount still owed on the decision after changes; the instalment loop lowers it as
            // unpaid amounts are assigned, and once it reaches 0 later instalments add no rows.
            decimal naleznosc = decyzja.KwotaDecyzjiPoZmianach();
            decimal wplaty = 0;

            // Wyliczenie odsetek
            string opisOdsetkiRaty = MDTParGlob.DajObiekt("100Odsetki").tekstParam;
            // With a zero or negative amount owed no rows are added and the dataset is returned as
            // loaded.
            if (naleznosc > 0)
            {
                if (decyzja.wskRaty.Value)
                {
                    // For instalment decisions, payments of kinds "R" and "G" are summed and then
                    // spent on instalments in dataset order.
                    wplaty = MDTWplatySzczegolyW.DajSumeWplat(decyzja, new string[] { "R", "G" });
                    MDTRatyW.DajWszystkoDlaDecyzji(dsUpomnienia, decyzja.nrDec);
                    // One interest figure for the whole decision, accrued up to the reminder issue
                    // date.
                    decimal odsetkiNaliczone = cntrlOdsetki.DajNaliczoneOdsetki(decyzja, false, true, upom.dataWyst.Value);

                    foreach (DSUpomnieniaW.MDTRatyWRow rata in dsUpomnienia.MDTRatyW.Rows)
                    {
                        // Payments are spent on instalments in order. Example: instalments 100,
                        // 100, 100 and payments 150; the first is covered (150 becomes 50), the
                        // second gets a row for 50, and the third a row for 100.
                        if (rata.KwotaRaty <= wplaty)
                        {
                            // Rata jest spłacona.
                            wplaty -= rata.KwotaRaty;
                        }
                        else
                        {
                            // Rata wymaga dopłaty
                            if (naleznosc > 0)
                            {
                                // The unpaid part of this instalment: its amount less whatever
                                // payments are left over from earlier instalments.
                                decimal odsetkiOdRaty = rata.KwotaRaty - wplaty;
                                // The interest figure covers the whole decision, so it is added
                                // only with the first unpaid instalment.
                                // Each unpaid instalment gets a principal row with zero rate and
                                // zero interest; the day count runs from the payment date derived
                                // from the instalment date up to the reminder issue date.
                                dsUpomnienia.MDTUpomnieniaOdsetkiW.AddMDTUpomnieniaOdsetkiWRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                    odsetkiOdRaty, rata.DataRaty,
                                    "", 0, upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(rata.DataRaty, false)).Days,
                                    rata.DataRaty, upom.dataWyst.Value, 0, upr.Login, DateTime.Now);
                                // i is the running row number within this reminder, raised after
                                // each added row so principal and interest rows never share a
                                // number.
                                i++;

                                // Setting odsetkiNaliczone to 0 after the first use keeps the
                                // interest row from repeating for later unpaid instalments.
                                if (odsetkiNaliczone > 0)
                                {
                                    dsUpomnienia.MDTUpomnieniaOdsetkiW.AddMDTUpomnieniaOdsetkiWRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                        0, rata.DataRaty,
                                        opisOdsetkiRaty, MDTDecyzjeW.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(rata.DataRaty, false)).Days,
                                        rata.DataRaty, upom.dataWyst.Value, odsetkiNaliczone, upr.Login, DateTime.Now);
                                    i++;
                                    odsetkiNaliczone = 0;
                                }

                                // Continuing the example with a decision amount of 300: the owed
                                // amount goes 300, 250, 150 across the two unpaid instalments.
                                naleznosc -= odsetkiOdRaty;
                                // The leftover payments have been used up on this instalment;
                                // without the reset they would be subtracted again from the next
                                // one.
                                wplaty = 0;
                            }
                        }
                    }
                }
                else
                {
                    // Without instalments the whole amount falls due on the payment deadline after
                    // changes, or today when no deadline is set.
                    DateTime? termin = decyzja.TerminPlatnosciPoZmianach();
                    if (!termin.HasValue)
                        termin = DateTime.Today;
                    // Only "G" payments count here, unlike the instalment path, which also counts
                    // "R".
                    wplaty = MDTWplatySzczegolyW.DajSumeWplat(decyzja, new string[] { "G" });

                    // The amount is not clamped at zero, so payments above the decision amount
                    // give a negative principal row.
                    decimal odsetkiOdRaty = decyzja.KwotaDecyzjiPoZmianach() - wplaty;
                    decimal odsetkiNaliczone = cntrlOdsetki.DajNaliczoneOdsetki(decyzja, false, true, upom.dataWyst.Value);
                    // A single principal row; its day count runs from the payment date derived
                    // from the deadline to the issue date, and it is negative when that date falls
                    // after the issue date.
                    dsUpomnienia.MDTUpomnieniaOdsetkiW.AddMDTUpomnieniaOdsetkiWRow(decyzja.nrDec, upom.nrUpomnienia, i,
                                    odsetkiOdRaty, termin.Value,
                                    "", 0, upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(termin.Value, false)).Days,
                                    termin.Value, upom.dataWyst.Value, 0, upr.Login, DateTime.Now);
                    i++;

                    // The interest row is added only when interest accrued; otherwise the reminder
                    // has just the principal row.
                    if (odsetkiNaliczone > 0)
                    {
                        dsUpomnienia.MDTUpomnieniaOdsetkiW.AddMDTUpomnieniaOdsetkiWRow(decyzja.nrDec, upom.nrUpomnienia, i,
                            0, termin.Value,
                            opisOdsetkiRaty, MDTDecyzjeW.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), upom.dataWyst.Value.Subtract(cntrlOdsetki.DajDatePlatnosci(termin.Value, false)).Days,
                            termin.Value, upom.dataWyst.Value, odsetkiNaliczone, upr.Login, DateTime.Now);
                        i++;
                    }

                    naleznosc -= Math.Min(naleznosc, odsetkiOdRaty);
                }
            }

            // The caller gets the dataset with the rows loaded at the start plus the rows added
            // here.
            return dsUpomnienia;
        }

        /// <summary>
        /// Przygotowuje wzorzec z danymi.
        /// </summary>
        /// <param name="obDruk">Kontroler drukowania.</param>
        /// <param name="up">Upomnienie.</param>
        public void GenerujZnacznikiUpomnienie(Druk obDruk, MDTUpomnieniaW up)
        {
            // The decision is loaded by the reminder's decision number, and every marker below
            // uses it.
            MDTDecyzjeW decyzja = MDTDecyzjeW.DajObiekt(up.nrDec);

            MDTParGlob parNrDecyzji = MDTParGlob.DajObiekt("05NumDec");
            MDTParGlob parW1 = MDTParGlob.DajObiekt("10Wierz1");
            MDTParGlob parW2 = MDTParGlob.DajObiekt("20Wierz2");
            MDTParGlob parNrWitd = MDTParGlob.DajObiekt("10NumWITD");
            MDTParGlob parTel = MDTParGlob.DajObiekt("20NumTel");
            MDTParGlob parOstrzUp = MDTParGlob.DajObiekt("50OstrzUp");
            MDTParGlob parOstrzUpO = MDTParGlob.DajObiekt("60OstrzUpO");
            MDTParGlob pOdsetki = MDTParGlob.DajObiekt("100Odsetki");
            MDTParGlob pTresc = MDTParGlob.DajObiekt("30Tresc");
            MDTParGlob pBank = MDTParGlob.DajObiekt("40BankUpom");
            MDTParGlob pTerm = MDTParGlob.DajObiekt("50TermPlatUp");
            // The interest table is chosen by the first character of the "100Odsetki" text and the
            // issue date. This and the lookups below sit outside any try, so an exception here
            // ends the method before any marker is stored.
            XSlOdsetek xSl = XSlOdsetek.DajObiekt(pOdsetki.tekstParam[0], up.dataWyst.Value);
            MDTDluznicyW dluznik = MDTDluznicyW.DajObiekt(decyzja.dluznik);
            XFirmaCechy firma = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC");
            XSlMiast slDluznika = XSlMiast.DajObiekt(dluznik.nrMiasta.Value);
            XSlMiast slWierzyciela = XSlMiast.DajObiekt(firma.idMiejscowosc.Value);

            // Numery początkowe
            string nrDecyzji = decyzja.nrDec;
            // Both amounts default to "0" and keep it when reading the stored reminder rows
            // throws.
            string odsetki = "0";
            string naleznosc = "0";

            try
            {
                // Principal and interest are read from the stored reminder rows, not from
                // DajUpomnieniaOdsetki, and formatted with two decimals in the current culture.
                naleznosc = MDTUpomnieniaOdsetkiW.DajObiektNaleznosc(decyzja.nrDec, up.nrUpomnienia).naleznosc.Value.ToString("f2");
            }
            catch
            { }

            try
            {
                odsetki = MDTUpomnieniaOdsetkiW.DajObiektOdsetki(decyzja.nrDec, up.nrUpomnienia).odsetki.Value.ToString("f2");
            }
            catch
            { }

            // Numer GITD
            if ((decyzja.nrDecGITD != null) && (decyzja.nrDecGITD != "") && (decyzja.wynikGITD != "Utrzymanie dec. w mocy"))
            {
                nrDecyzji = decyzja.nrDecGITD;
            }
            else
            {
                // When "05NumDec" is "True", a prefix is added and a "0" is put in front when the
                // fourth character is '/'. Example: "123/..." becomes "0123/...".
                if (parNrDecyzji.tekstParam == Boolean.TrueString)
                    nrDecyzji = "WITD.DI.0152." + parNrWitd.tekstParam + (decyzja.nrDec[3] == '/' ? "0" + decyzja.nrDec : decyzja.nrDec);
            }

            string typODS = "";
            // The switch compares the whole parameter text, so only a one-letter value gets a
            // label; anything longer prints an empty TYPODS.
            switch (pOdsetki.tekstParam)
            {
                case "P":
                    typODS = "P - Podatkowe";
                    break;
                case "O":
                    typODS = "O - Obniżone podatkowe";
                    break;
                case "U":
                    typODS = "U - Ustawowe";
                    break;
                case "M":
                    typODS = "M - Maksymalne";
                    break;
                case "W":
                    typODS = "W - Wewnętrzne";
                    break;
                case "H":
                    typODS = "H - Handlowe";
                    break;
                default:
                    typODS = "";
                    break;
            }

            // Datawyst
            try
            {
                obDruk.ZapamietajZnacznik("DATAWYST", up.dataWyst.Value.ToShortDateString());
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DATAWYST", "");
            }

            // DtWysDec
            try
            {
                // This test checks only that an appeal number exists, not the outcome text, so the
                // appeal date can print next to the plain decision number.
                obDruk.ZapamietajZnacznik("DTWYSDEC", (decyzja.nrDecGITD != null) && (decyzja.nrDecGITD != "") ? decyzja.dataRozstGITD.Value.ToShortDateString() : decyzja.dataWystawienia.Value.ToShortDateString());
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DTWYSDEC", "");
            }

            // KodDL
            try
            {
                obDruk.ZapamietajZnacznik("KODDL", dluznik.kod);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KODDL", "");
            }

            // KodWierZ
            try
            {
                obDruk.ZapamietajZnacznik("KODWIERZ", firma.kodPoczt);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KODWIERZ", "");
            }

            // KosztUp
            try
            {
                // Without a cost, Value throws and the catch stores an empty marker and raises the
                // same notice; a cost of exactly 0 prints "0.00" and also raises the notice.
                obDruk.ZapamietajZnacznik("KOSZTUP", up.koszt.Value.ToString("f2"));

                if (!up.koszt.HasValue || (up.koszt.HasValue && up.koszt.Value == 0))
                {
                    InfraToastNotifier.Informacja("Brak kosztów upomnienia", "");
                }
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KOSZTUP", "");
                InfraToastNotifier.Informacja("Brak kosztów upomnienia", "");
            }

            // KwotaDec
            try
            {
                obDruk.ZapamietajZnacznik("KWOTADEC", naleznosc);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADEC", "");
            }

            // KwotaDO
            try
            {
                // Sum of principal and interest. Example: "200.00" and "12.50" give 212.50; Parse
                // and ToString("f2") both use the current culture, so the text parses back.
                obDruk.ZapamietajZnacznik("KWOTADO", (decimal.Parse(naleznosc) + decimal.Parse(odsetki)).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADO", "");
            }

            // KwotaDOU
            try
            {
                // Adds the reminder cost as well; with cost 11.60 the example gives 224.10, and
                // with no cost the marker is empty.
                obDruk.ZapamietajZnacznik("KWOTADOU", (decimal.Parse(naleznosc) + decimal.Parse(odsetki) + up.koszt.Value).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADOU", "");
            }

            // KwotaDU
            try
            {
                // Principal plus cost with no interest; the example gives 211.60.
                obDruk.ZapamietajZnacznik("KWOTADU", (decimal.Parse(naleznosc) + up.koszt.Value).ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("KWOTADU", "");
            }

            // MiastoDL
            try
            {
                obDruk.ZapamietajZnacznik("MIASTODL", slDluznika.nMiasta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("MIASTODL", "");
            }

            // MiastoWierZ
            try
            {
                obDruk.ZapamietajZnacznik("MIASTWIERZ", slWierzyciela.nMiasta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("MIASTWIERZ", "");
            }

            // NrDecyzji
            try
            {
                obDruk.ZapamietajZnacznik("NRDECYZJI", nrDecyzji);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRDECYZJI", "");
            }

            // NrDWierZ
            try
            {
                obDruk.ZapamietajZnacznik("NRDWIERZ", firma.nrDomu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRDWIERZ", "");
            }

            // NrKonta
            try
            {
                obDruk.ZapamietajZnacznik("NRKONTA", decyzja.nrKonta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRKONTA", "");
            }

            // NrLokWierZ
            try
            {
                obDruk.ZapamietajZnacznik("NRLOKWIERZ", firma.nrLokalu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRLOKWIERZ", "");
            }

            // NrTel
            try
            {
                obDruk.ZapamietajZnacznik("NRTEL", parTel.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRTEL", "");
            }

            // NrUpom
            try
            {
                obDruk.ZapamietajZnacznik("NRUPOM", up.nrUpomnienia);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NRUPOM", "");
            }

            // NzSkrDL
            try
            {
                obDruk.ZapamietajZnacznik("NZSKRDL", dluznik.nzSkr);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("NZSKRDL", "");
            }

            // OdsetkiUp
            try
            {
                obDruk.ZapamietajZnacznik("ODSETKIUP", odsetki);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ODSETKIUP", "");
            }

            // OstrzUp
            try
            {
                // Decisions with the interest flag set print the text of "60OstrzUpO" (the
                // parameter PokazSlownik inserts); others print "50OstrzUp".
                obDruk.ZapamietajZnacznik("OSTRZUP", decyzja.wskOdsetki.Value ? parOstrzUpO.tekstParam : parOstrzUp.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("OSTRZUP", "");
            }

            // PocztaDl
            try
            {
                obDruk.ZapamietajZnacznik("POCZTADL", dluznik.poczta);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("POCZTADL", "");
            }

            // StawkaOd
            try
            {
                // Rate of the interest table found above, with two decimals.
                obDruk.ZapamietajZnacznik("STAWKAOD", xSl.stawka.Value.ToString("f2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("STAWKAOD", "");
            }

            // TermPlUp
            try
            {
                obDruk.ZapamietajZnacznik("TERMPLUP", pTerm.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TERMPLUP", "");
            }

            // TrescUp
            try
            {
                obDruk.ZapamietajZnacznik("TRESCUP", pTresc.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TRESCUP", "");
            }

            // TypODS
            try
            {
                obDruk.ZapamietajZnacznik("TYPODS", typODS);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("TYPODS", "");
            }

            // UlicaDL
            try
            {
                obDruk.ZapamietajZnacznik("ULICADL", dluznik.ulica);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ULICADL", "");
            }

            // UlicaWierZ
            try
            {
                obDruk.ZapamietajZnacznik("ULICAWIERZ", firma.ulica);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ULICAWIERZ", "");
            }

            // WierzL1
            try
            {
                obDruk.ZapamietajZnacznik("WIERZL1", parW1.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("WIERZL1", "");
            }

            // WierzL2
            try
            {
                obDruk.ZapamietajZnacznik("WIERZL2", parW2.tekstParam);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("WIERZL2", "");
            }

            // OkrMcRok
            try
            {
                // Month and year without zero padding, so month 3 prints as "3/" followed by the
                // year.
                obDruk.ZapamietajZnacznik("OKRMCROK", decyzja.dataWystawienia.Value.Month.ToString() + "/" + decyzja.dataWystawienia.Value.Year.ToString());
            }
            catch
            {
                obDruk.ZapamietajZnacznik("OKRMCROK", "");
            }

            // DLLinia1
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA1", dluznik.nz1);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA1", "");
            }

            // DLLinia2
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA2", dluznik.nz2);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA2", "");
            }

            // DLLinia3
            try
            {
                obDruk.ZapamietajZnacznik("DLLINIA3", dluznik.nz3);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLLINIA3", "");
            }

            // DLNrDomu
            try
            {
                obDruk.ZapamietajZnacznik("DLNRDOMU", dluznik.nrDomu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLNRDOMU", "");
            }

            // DLNrLok
            try
            {
                // An empty flat number stays empty; otherwise it gets " / " in front so it reads
                // after the house number.
                obDruk.ZapamietajZnacznik("DLNRLOK", dluznik.nrLokalu == "" ? dluznik.nrLokalu : " / " + dluznik.nrLokalu);
            }
            catch
            {
                obDruk.ZapamietajZnacznik("DLNRLOK", "");
            }

            // Odsetki dzisaj
            try
            {
                CntrlOdsetkiW cntrlOdsetki = new CntrlOdsetkiW(upr, okres);
                // Uses the longer overload with the issue date and the day before it; any failure
                // prints an empty ODSETKIDZ.
                decimal odsetkiDzisiaj = cntrlOdsetki.DajNaliczoneOdsetki(decyzja, true, true, up.dataWyst, up.dataWyst.Value.AddDays(-1), false, true);
                obDruk.ZapamietajZnacznik("ODSETKIDZ", odsetkiDzisiaj.ToString("F2"));
            }
            catch
            {
                obDruk.ZapamietajZnacznik("ODSETKIDZ", "");
            }

            try
            {
                // Identifiers of five characters or fewer print nothing; a null identifier throws
                // and the catch also prints nothing.
                if (dluznik.nIP.Length > 5) // Jeżeli to pesel lub nip z prawdziwego zdarzenia
                {
                    // Exactly 11 characters gets the "PESEL: " label; every other length above
                    // five gets "NIP: ".
                    obDruk.ZapamietajZnacznik("WNIPPESEL", (dluznik.nIP.Length == 11 ? "PESEL: " : "NIP: ") + dluznik.nIP);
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
        }
    }
}
