/*
 * Splits one payment on a decision into detail rows of a DSMDTWplatyWITD dataset, and records
 * refunds of overpayments. Pokaz opens the modal payments form and hands it this controller, so
 * the form works with the same Uprawnienia and XOkresy. DajWplatySzczegoly either allocates the
 * amount automatically, or writes rows straight from given amounts when kwotaDec is not negative.
 * The automatic order is: reminder costs first, then interest with the instalments or the main
 * decision amount, and any rest as an 'N' row. The method adds rows to a new dataset and returns
 * it. ZwrocNadplate writes a negative payment and its detail inside one database transaction.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Mandaty;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra;
using Infra.Standardy;

namespace Infra.Mandaty
{
    /// <summary>
    /// Obsługuje wpłaty i upomnienia
    /// </summary>
    public class CntrlMDTWplatyWITD
    {
        /// <summary>
        /// User context: its Login is stamped on every row created here, and its database access
        /// carries the refund transaction. It is also passed on to the form and to the interest
        /// controller.
        /// </summary>
        Uprawnienia upr;
        /// <summary>
        /// Period object, passed through to the form and to CntrlOdsetkiWITD; the code shown here
        /// does not read it directly.
        /// </summary>
        XOkresy okres;

        #region Konstruktory
        /// <summary>
        /// Both values are stored as given, with no null check. They are only used later by Pokaz,
        /// DajWplatySzczegoly and ZwrocNadplate.
        /// </summary>
        public CntrlMDTWplatyWITD(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Pokazuje formularz wpłat i upomnień jako dialog dla decyzji
        /// </summary>
        /// <param name="decyzja">Decyzja</param>
        /// <param name="owner">Formularz-właściciel</param>
        public void Pokaz(MDTDecyzjeWITD decyzja, IWin32Window owner)
        {
            // The form receives this controller, so any allocation it requests runs with the same
            // upr and okres. The using block disposes the form once the dialog closes.
            using (FrmWplatyWITD frmW = new FrmWplatyWITD(decyzja, this, upr, okres))
            {
                frmW.ShowDialog(owner);
            }
        }
        #endregion konstruktory

        #region uzgodnienie kwot do zapłaty

        /// <summary>
        /// Uzgadnia odsetki i zapłacone kwoty ze zobowiązaniem wynikającym z wystawionych dokumentów
        /// </summary>
        /// <param name="decyzja">Decyzja</param>
        /// <param name="upom">Dane wybranego upomnienia</param>
        /// <param name="wplata">Dane wpłaty</param>
        /// <param name="kwotaDec">Kwota za wpłata na poczet decyzji</param>
        /// <param name="kwotaOds">Kwota za wpłata na poczet odsetek</param>
        /// <param name="kwotaUpom">Kwota za wpłata na poczet upomnienia</param>
        /// <param name="komDec">Dodatkowa kwota (rodzaj "1") na poczet decyzji</param>
        /// <param name="komOds">Dodatkowa kwota (rodzaj "2") na poczet odsetek</param>
        /// <param name="komUpom">Dodatkowa kwota (rodzaj "3") na poczet upomnienia</param>
        /// <param name="prop">Czy uzgadniać proporcjonalnie?</param>
        /// <param name="dataOd">Od jakiej daty naliczać odsetki za raty?</param>
        /// <param name="naDzien">Na jaki dzień naliczać odsetki?</param>
        /// <param name="niePrzesuwaj">Nie przesuwaj dat przy naliczaniu odsetek</param>
        /// <param name="tylkoNaliczOdsetki">Tylko nalicza odsetki, bez zapisywania wpłaty i szczegółów</param>
        public DSMDTWplatyWITD DajWplatySzczegoly(MDTWplatyWITD wplata, MDTUpomnieniaWITD upom, MDTDecyzjeWITD decyzja, decimal kwotaDec = -1, decimal kwotaOds = -1, decimal kwotaUpom = -1, decimal komDec = -1, decimal komOds = -1, decimal komUpom = -1, bool? prop = null, DateTime? dataOd = null, DateTime? naDzien = null, bool niePrzesuwaj = false, bool pominProg = false, bool przesuwajDatePrzedDataWplaty = false, bool tylkoNaliczOdsetki = false)
        {
            //kod diagnostyczny: najpierw miejsce przerwania, potem komunikat błędu
            int d = 0;
            // Result container. Allocation rows go into its MDTWplatySzczegolyWITD table. It also
            // receives the active reminders and, on the instalment path, the decision's
            // instalments.
            DSMDTWplatyWITD dane = new DSMDTWplatyWITD();

            try
            {
                // Interest already recorded for the decision up to the payment date. This total is
                // the first argument of every NaliczOdsetki call below.
                decimal odsetkiNaliczone = MDTWplatySzczegolyWITD.DajSumeOdsetek(decyzja, wplata.data.Value);

                // This must run before the reminder loop, which walks the rows loaded here into
                // dane.MDTUpomnieniaWITD.
                MDTUpomnieniaWITD.DajWszystkoAktywne(decyzja, wplata.data.Value, dane); //pobiera aktywne upomnienia na datę wpłaty
                Infra.Mandaty.OdsetkiWITD.CntrlOdsetkiWITD cntrlO = new Infra.Mandaty.OdsetkiWITD.CntrlOdsetkiWITD(upr, okres);

                d = 38;
                // Running sequence number of detail rows. It advances even when tylkoNaliczOdsetki
                // suppresses a row, so the numbers of the rows that are written match in both
                // modes.
                int nrSzczegolu = 0;
                // Unallocated part of the payment. Each automatic step takes its share from here
                // and runs only while this is above zero.
                decimal zostaloWplaty = wplata.kwota.Value;
                d = 43;
                // Text stored as the comment of each automatic 'O' (interest) row and each manual
                // one.
                string komentarzOdsetek = MDTParGlob.DajObiekt("100Odsetki").tekstParam;

                //suma dotychczasowych wpłat na upomnienia i koszty upomnień
                decimal zaplataNaUpomnienia = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "U", "3" }, naDzien: naDzien, pobDatePrzedDataWplaty: false);

                // kwotaDec defaults to -1. Any value of zero or above selects the manual branch,
                // where 0 simply produces no decision row.
                if (kwotaDec < decimal.Zero)  //kwot nie podano ręcznie - wpłata jest rozdzielana automatycznie
                {
                    // Reminder costs are allocated only when a reminder was selected. Otherwise
                    // the whole payment goes on to the interest step.
                    if (upom != null)
                    {
                        d = 52;
                        foreach (DSMDTWplatyWITD.MDTUpomnieniaWITDRow uR in dane.MDTUpomnieniaWITD.Rows)
                        {
                            // Earlier payments are used up reminder by reminder, in table order. A
                            // reminder whose cost they fully cover takes nothing from this
                            // payment.
                            if (uR.Koszt <= zaplataNaUpomnienia)  //jeżeli ta ze spłaconych spłata całe upomnienie
                            {
                                d = 57;
                                zaplataNaUpomnienia -= uR.Koszt;
                            }
                            else if (zostaloWplaty > decimal.Zero)  //jeżeli ta część spłacona tylko część upomnienia, wpisz za upomnienie
                            {

                                d = 62;
                                // sp is the part of this reminder already covered. Example: cost
                                // 30, earlier 10, payment 100 gives sp 10, doSplaty 20, and 80
                                // left. Since sp takes all the remaining earlier money, later
                                // reminders find zaplataNaUpomnienia at 0 and are owed in full.
                                decimal sp = Math.Min(uR.Koszt, zaplataNaUpomnienia);
                                decimal doSplaty = uR.Koszt - sp;
                                doSplaty = Math.Min(doSplaty, zostaloWplaty);
                                zostaloWplaty -= doSplaty;
                                zaplataNaUpomnienia -= sp;

                                if (!tylkoNaliczOdsetki)
                                {

                                    // The row takes its number from uR, but its date and day count
                                    // from the selected upom. Without a payment date, the issue
                                    // date is used and the day count is 0.
                                    DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0,
                                        uR != null ? uR.NrUpomnienia : "", "U", doSplaty,
                                        upom.dataPlat.HasValue ? upom.dataPlat.Value : upom.dataWyst.Value, "", decimal.Zero, upom.dataPlat.HasValue ? (wplata.data.Value.Subtract(upom.dataPlat.Value).Days) : 0, DateTime.Today, DateTime.Today, decimal.Zero, upr.Login, DateTime.Now);
                                    // Instalment number, due date and period columns are cleared
                                    // for reminder rows.
                                    r.SetNrRatyNull();
                                    r.SetTerminPlatnosciNull();
                                    r.SetDataOdNull();
                                    r.SetDataDoNull();
                                    if (uR == null)
                                        r.SetNrUpomnieniaNull();
                                }

                                nrSzczegolu++;
                            }

                        }
                    }

                    //odsetki, przelew na nie należy się już za wyłączeniem upuomnień, wiec jeżeli coś jeszcze zostanie to na odsetki
                    d = 96;
                    // Only money left after the reminders reaches interest and the decision
                    // amount.
                    if (zostaloWplaty > decimal.Zero)
                    {
                        //decyzja ratalna - wpłata po dacie rozłożenia na raty
                        if (decyzja.wskRaty.Value &&
                            decyzja.kwotaRaty != null &&
                            decyzja.dataRozstRaty != null &&
                            decyzja.dataRozstRaty < wplata.data)
                        {
                            //czy dzielić wpłatę proporcjonalnie i czy naliczać odsetki przed ratami
                            bool usProp = MDTParGlob.DajObiekt("120RatyProp_").tekstParam == bool.TrueString;
                            // Both flags come from global parameters compared with
                            // bool.TrueString, so any text other than "True" turns them off. This
                            // branch serves an instalment decision whose instalments were set up
                            // before the payment date.
                            bool przedRatami = MDTParGlob.DajObiekt("130PrzedRatami_").tekstParam == bool.TrueString;
                            d = 102;

                            decimal odsetkiBezAlokacjiWplat = decimal.Zero;

                            // Start of the pre-instalment interest: the due date after changes, or
                            // dataOd when dataOd is not earlier. .Value throws if the decision has
                            // no due date.
                            DateTime dataDo2 = decyzja.TerminPlatnosciPoZmianach(wplata.data).Value;
                            if (dataOd.HasValue && dataOd >= dataDo2)
                                dataDo2 = dataOd.Value;

                            // End of that period is the earliest of dataRozstRaty, naDzien and
                            // dataKoniecOdsetek.
                            DateTime dataNaDzien2 = decyzja.dataRozstRaty.Value;

                            if (naDzien != null && naDzien < decyzja.dataRozstRaty.Value)
                                dataNaDzien2 = naDzien.Value;

                            if (decyzja.dataKoniecOdsetek != null && decyzja.dataKoniecOdsetek < dataNaDzien2)
                                dataNaDzien2 = decyzja.dataKoniecOdsetek.Value;

                            d = 118;
                            // Loads the decision's instalments into dane. Both the pre-instalment
                            // check and the instalment loop read this table.
                            MDTRatyWITD.DajWszystkoDlaDecyzji(dane, decyzja.nrDec);

                            // A zero sumawpl means no 'R' payment exists yet, which is one
                            // condition for charging pre-instalment interest.
                            decimal sumawpl = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "R" });
                            decimal sumarel = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "G" });

                            //tutaj oblicz odsetki za okres przed rozłożeniem na raty

                            if (dataDo2 < decyzja.dataRozstRaty.Value && przedRatami)
                            {

                                // Pre-instalment interest is charged only when przedRatami is set,
                                // the start lies before dataRozstRaty, the decision bears interest
                                // and nothing has yet been paid on instalments.
                                if (decyzja.wskOdsetki.Value && sumawpl == decimal.Zero)
                                {
                                    // OrderByDescending followed by First picks the instalment
                                    // with the latest DataRaty. First throws on an empty table,
                                    // and the outer catch passes that on.
                                    var pierwsza = dane.MDTRatyWITD.OrderByDescending(r => r.DataRaty).First();
                                    if (dataDo2 < pierwsza.DataRaty)
                                    {
                                        // Base amount: what was overdue on dataRozstRaty, less
                                        // reminder costs. The interest already recorded up to the
                                        // payment date is then subtracted, so only the new part
                                        // remains.
                                        decimal dozaplaty = MDTWplatySzczegolyWITD.DajKwoteZaleglaNaDzien(decyzja, decyzja.dataRozstRaty.Value) - MDTUpomnieniaWITD.DajSumeKosztowUpomnienia(decyzja.nrDec);
                                        odsetkiBezAlokacjiWplat = cntrlO.NaliczOdsetki(odsetkiNaliczone, dozaplaty, dataDo2, dataNaDzien2, "N", niePrzesuwaj, pominProg);
                                        odsetkiBezAlokacjiWplat -= MDTWplatySzczegolyWITD.DajSumeOdsetek(decyzja, wplata.data.Value);
                                    }
                                }
                            }


                            d = 125;
                            // The row holds the pre-instalment interest, capped at what is left of
                            // the payment, for the period from the due date to dataRozstRaty. It
                            // is added even when tylkoNaliczOdsetki is set.
                            if (odsetkiBezAlokacjiWplat > decimal.Zero)
                            {
                                d = 130;
                                //prosta relacja, na odsetki wchodzi odsetkaBezAlokacjiWplat
                                DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow rOds = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "O", decimal.Zero, DateTime.Now, komentarzOdsetek, MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), decyzja.dataRozstRaty.Value.Subtract(decyzja.TerminPlatnosciPoZmianach(wplata.data).Value).Days, decyzja.TerminPlatnosciPoZmianach(wplata.data).Value, decyzja.dataRozstRaty.Value, Math.Min(odsetkiBezAlokacjiWplat, zostaloWplaty), upr.Login, DateTime.Now);
                                rOds.SetNrUpomnieniaNull();
                                rOds.SetNrRatyNull();
                                nrSzczegolu++;
                                zostaloWplaty -= Math.Min(odsetkiBezAlokacjiWplat, zostaloWplaty);
                                d = 154;
                            }

                            d = 156;
                            decimal sumaWplatNaRelacje = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "G" }, naDzien: naDzien, pobDatePrzedDataWplaty: przesuwajDatePrzedDataWplaty);
                            // zaplataNaUpomnienia is reused as the earlier 'R' money available for
                            // instalments: the R sum less the part of kwotaRaty not covered by 'G'
                            // payments or by the listed instalments. Example: kwotaRaty 1000, G 0,
                            // instalments 900 and R 250 give 250 - 100 = 150.
                            decimal sumaKwotRat = dane.MDTRatyWITD.Sum(r => r.KwotaRaty);

                            //ten algorytm do tego, aby po kolei eliminować raty, tam gdzie zostaną częściowe wpłaty
                            zaplataNaUpomnienia = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "R" }, naDzien: naDzien, pobDatePrzedDataWplaty: przesuwajDatePrzedDataWplaty) - (decyzja.kwotaRaty.Value - sumaWplatNaRelacje - sumaKwotRat);

                            // odsetkiOdDluznychRat accumulates interest over all instalments
                            // reached so far. sumaOdsetek accumulates the interest this payment
                            // has already assigned, so each instalment gets only its own
                            // increment.
                            decimal odsetkiOdDluznychRat = decimal.Zero, sumaOdsetek = decimal.Zero; //musimy dokonać dosumowania w ratach, aby uniknąć błędu
                            d = 161;
                            foreach (DSMDTWplatyWITD.MDTRatyWITDRow rR in dane.MDTRatyWITD.Rows)
                            {
                                d = 164;
                                // Instalments are taken in table order. One fully covered by
                                // earlier R money is skipped and its amount deducted.
                                if (rR.KwotaRaty <= zaplataNaUpomnienia)
                                    zaplataNaUpomnienia -= rR.KwotaRaty;
                                else if (zostaloWplaty > decimal.Zero)
                                {
                                    d = 170;
                                    // sp is the already paid part of the first partly paid
                                    // instalment. After this step, zaplataNaUpomnienia is zero, so
                                    // the following instalments are owed in full. A negative
                                    // balance makes sp negative, which raises doSplaty above
                                    // KwotaRaty.
                                    decimal sp = Math.Min(rR.KwotaRaty, zaplataNaUpomnienia);
                                    decimal doSplaty = rR.KwotaRaty - sp;



                                    d = 174;
                                    // The proportional split runs when the global parameter allows
                                    // it and the caller did not pass prop = false.
                                    if (usProp != false && (prop == null || (prop != null && prop.Value == true)))
                                    {
                                        //odsetki ustawowe i dzielimy je proporcjonalnie
                                        decimal zostaloOdsetek = decimal.Zero;
                                        //dataOd2 musi być większa niż dataRaty
                                        DateTime dataOd2 = dataOd.HasValue && dataOd > rR.DataRaty ? dataOd.Value : rR.DataRaty;
                                        // Interest runs from the later of dataOd and DataRaty to
                                        // the earliest of the payment date, naDzien and
                                        // dataKoniecOdsetek.
                                        DateTime dataNa2 = wplata.data.Value;

                                        if (naDzien != null && naDzien < wplata.data)
                                            dataNa2 = naDzien.Value;

                                        if (decyzja.dataKoniecOdsetek != null && decyzja.dataKoniecOdsetek < dataNa2)
                                            dataNa2 = decyzja.dataKoniecOdsetek.Value;

                                        // Without a due decision or the interest flag,
                                        // zostaloOdsetek stays 0, which keeps proporcja at 1.
                                        if (decyzja.CzyWymagalna() && decyzja.wskOdsetki.Value)
                                            zostaloOdsetek = cntrlO.NaliczOdsetki(odsetkiNaliczone, doSplaty, dataOd2, dataNa2, "N", niePrzesuwaj, pominProg);

                                        d = 198;
                                        decimal proporcja = decimal.One;

                                        //dolicz do JUS-a
                                        if (zostaloWplaty < (doSplaty + zostaloOdsetek))
                                            proporcja = (doSplaty + zostaloOdsetek) / doSplaty;

                                        d = 205;
                                        // A payment short of doSplaty plus interest is split in
                                        // that ratio. Example: doSplaty 100, interest 20 and 60
                                        // left give proporcja 1.2, doRaty 50 and doOdsetek 10.
                                        // Only doRaty is rounded and doOdsetek takes the
                                        // difference, so the two add up exactly to what was left.
                                        decimal doRaty = proporcja != decimal.One ? Math.Round(zostaloWplaty / proporcja, 2, MidpointRounding.AwayFromZero) : Math.Min(zostaloWplaty, doSplaty);
                                        // When the payment is large enough, the full interest is
                                        // taken and the instalment gets at most doSplaty.
                                        decimal doOdsetek = proporcja != decimal.One ? zostaloWplaty - doRaty : zostaloOdsetek;

                                        if (!tylkoNaliczOdsetki)
                                        {
                                            // 'R' row for the instalment. It is skipped in
                                            // interest-only mode, though nrSzczegolu still
                                            // advances.
                                            dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, rR.NrRaty, "", "R", doRaty, rR.DataRaty, "", MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(rR.DataRaty).Days, rR.DataRaty, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now).SetNrUpomnieniaNull();
                                        }
                                        nrSzczegolu++;

                                        d = 228;
                                        // 'O' rows are added in both modes. The amount sits in the
                                        // interest column and the payment column stays zero.
                                        if (zostaloOdsetek > decimal.Zero)
                                        {
                                            dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, rR.NrRaty, "", "O", decimal.Zero, rR.DataRaty, komentarzOdsetek, MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(rR.DataRaty).Days, rR.DataRaty, wplata.data.Value, doOdsetek, upr.Login, DateTime.Now).SetNrUpomnieniaNull();
                                            nrSzczegolu++;
                                        }

                                        d = 251;
                                        // Subtracting sp clears the earlier-payment balance, so
                                        // the next instalment is owed in full.
                                        zostaloWplaty -= (doRaty + doOdsetek);
                                        zaplataNaUpomnienia -= sp;
                                    }
                                    else
                                    {
                                        //najpierw na raty - w razie częściowej wpłaty wpisz wartośc wpłaty
                                        d = 257;
                                        // Non-proportional split: interest is reserved first and
                                        // the instalment gets the rest.
                                        decimal zostOdsetek = decimal.Zero;

                                        if (decyzja.CzyWymagalna() && decyzja.wskOdsetki.Value)
                                        {
                                            //dataOd2 musi być wieksza niż dataRaty
                                            DateTime dataOd2 = dataOd.HasValue && dataOd > rR.DataRaty ? dataOd.Value : rR.DataRaty;
                                            DateTime dataNa2 = naDzien != null && naDzien < wplata.data ? naDzien.Value : wplata.data.Value;

                                            if (decyzja.dataKoniecOdsetek != null && decyzja.dataKoniecOdsetek < dataNa2)
                                                dataNa2 = decyzja.dataKoniecOdsetek.Value;

                                            d = 277;
                                            // Interest on this instalment's outstanding part is
                                            // added to the running total across instalments.
                                            odsetkiOdDluznychRat += cntrlO.NaliczOdsetki(odsetkiNaliczone, doSplaty, dataOd2, dataNa2, "N", niePrzesuwaj, pominProg);

                                            // Interest already recorded on instalments up to
                                            // dataNa2. zostOdsetek is the running total less that
                                            // sum and less interest taken earlier in this loop.
                                            // Example: a first instalment with 10 interest and 4
                                            // recorded gives 6; a second one adding 8 gives 18 -
                                            // (4 + 6) = 8.
                                            decimal sumaOdsetekRat = MDTWplatySzczegolyWITD.DajSumeOdsetekRat(decyzja, dataNa2);

                                            if ((odsetkiOdDluznychRat - sumaOdsetekRat) > decimal.Zero)
                                                zostOdsetek = odsetkiOdDluznychRat - (sumaOdsetekRat + sumaOdsetek);


                                        }

                                        d = 285;
                                        // Example: 50 left, doSplaty 100 and zostOdsetek 6 give 44
                                        // for the instalment and 6 for interest. The floor at zero
                                        // stops a negative instalment amount when interest exceeds
                                        // what is left.
                                        decimal wplataDlaRaty = Math.Min(zostaloWplaty - zostOdsetek, doSplaty);
                                        if (wplataDlaRaty < decimal.Zero) wplataDlaRaty = decimal.Zero;


                                        // Interest for one instalment is capped at that
                                        // instalment's outstanding amount and at the remaining
                                        // payment.
                                        decimal doOdsetek = Math.Min(Math.Min(zostOdsetek, doSplaty), zostaloWplaty);
                                        if (doOdsetek < decimal.Zero) doOdsetek = decimal.Zero;

                                        if (!tylkoNaliczOdsetki)
                                        {
                                            dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, rR.NrRaty, "", "R", wplataDlaRaty, rR.DataRaty, "", MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(rR.DataRaty).Days, rR.DataRaty, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now).SetNrUpomnieniaNull();
                                        }
                                        nrSzczegolu++;

                                        d = 310;
                                        if (zostOdsetek > decimal.Zero)
                                        {
                                            dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, rR.NrRaty, "", "O", decimal.Zero, rR.DataRaty, komentarzOdsetek, MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(rR.DataRaty).Days, rR.DataRaty, wplata.data.Value, doOdsetek, upr.Login, DateTime.Now).SetNrUpomnieniaNull();
                                            nrSzczegolu++;
                                            // sumaOdsetek grows only when an interest row is
                                            // written. It feeds the increment computed for later
                                            // instalments.
                                            sumaOdsetek += doOdsetek;
                                        }

                                        d = 334;
                                        // Both parts leave the payment. Subtracting sp clears the
                                        // earlier-payment balance, so the next instalment is owed
                                        // in full.
                                        zostaloWplaty -= (wplataDlaRaty + doOdsetek);
                                        zaplataNaUpomnienia -= sp;
                                    }
                                }
                            }
                        }
                        else
                        {
                            //odsetki niezapłacone do decyzji (do daty)
                            zaplataNaUpomnienia = MDTWplatySzczegolyWITD.DajSumeWplat(decyzja, new string[] { "R", "G", "1" }, naDzien: naDzien, pobDatePrzedDataWplaty: przesuwajDatePrzedDataWplaty);
                            
                            // Used for a non-instalment decision, or when the payment is not after
                            // dataRozstRaty. The amount still owed is the decision amount after
                            // changes, minus payments of kinds R, G and 1 up to naDzien;
                            // zaplataNaUpomnienia is reused to hold that sum.
                            decimal kwotaDoZaplaty = decyzja.KwotaDecyzjiPoZmianach() - zaplataNaUpomnienia;

                            d = 344;
                            decimal odsetki = decimal.Zero;
                            DateTime dataDo;

                            // Interest starts at dataOd when that is later than the due date,
                            // otherwise at the due date.
                            if (dataOd.HasValue && dataOd > decyzja.TerminPlatnosciPoZmianach(wplata.data))
                                dataDo = dataOd.Value;
                            else
                                dataDo = decyzja.TerminPlatnosciPoZmianach(wplata.data).Value;

                            d = 356;
                            DateTime naDzien2;
                            // End of the interest period is the earliest of the payment date,
                            // naDzien and dataKoniecOdsetek.
                            if (naDzien != null && naDzien < wplata.data)
                                naDzien2 = naDzien.Value;
                            else
                                naDzien2 = wplata.data.Value;

                            if (decyzja.dataKoniecOdsetek != null && decyzja.dataKoniecOdsetek < naDzien2)
                                naDzien2 = decyzja.dataKoniecOdsetek.Value;

                            d = 364;
                            // Interest is computed only for a due decision with the interest flag
                            // set; otherwise odsetki stays 0.
                            if (decyzja.CzyWymagalna() && decyzja.wskOdsetki.Value)
                            {
                                d = 366;
                                try
                                {
                                    odsetki = cntrlO.NaliczOdsetki(odsetkiNaliczone, kwotaDoZaplaty, dataDo, naDzien2, "N", niePrzesuwaj, pominProg);
                                }
                                catch (Exception dblEx)
                                {
                                    // An interest calculation error is always passed on. With
                                    // diagnostics on it is shown first.
                                    if (MDTParGlob.DajObiekt("10KomDiag").tekstParam == bool.TrueString)
                                    {
                                        OknaDialogowe.ErrorSzablon("Naliczanie odsetek", dblEx);
                                    }
                                    throw;
                                }
                            }

                            d = 370;
                            decimal proporcja = decimal.One;

                            //dolicz do JUS-a za odroczenie
                            if (zostaloWplaty < (kwotaDoZaplaty + odsetki))
                                proporcja = (kwotaDoZaplaty + odsetki) / kwotaDoZaplaty;

                            // Same split as for instalments. Example: 200 due, interest 50 and
                            // payment 100 give proporcja 1.25, doRaty2 80 and doOdsetek2 20. If
                            // kwotaDoZaplaty is 0 while the payment is short, the division raises
                            // DivideByZeroException, which the outer catch passes on.
                            decimal doRaty2 = proporcja != decimal.One ? Math.Round(zostaloWplaty / proporcja, 2, MidpointRounding.AwayFromZero) : Math.Min(zostaloWplaty, kwotaDoZaplaty);
                            decimal doOdsetek2 = proporcja != decimal.One ? zostaloWplaty - doRaty2 : odsetki;

                            // A missing due date falls back to today. The rows below take their
                            // date, and their day count up to the payment, from here.
                            DateTime? dataDlaRaty = decyzja.TerminPlatnosciPoZmianach(wplata.data);

                            if (dataDlaRaty == null)
                                dataDlaRaty = DateTime.Today;

                            d = 358;
                            if (!tylkoNaliczOdsetki)
                            {
                                // 'G' row for the decision amount. It is skipped in interest-only
                                // mode, though nrSzczegolu still advances.
                                DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow rG = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "G", doRaty2, dataDlaRaty.Value, "", decimal.Zero, wplata.data.Value.Subtract(dataDlaRaty.Value).Days, dataDlaRaty.Value, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now);
                                rG.SetNrRatyNull();
                                rG.SetNrUpomnieniaNull();
                            }
                            nrSzczegolu++;

                            d = 406;
                            // The 'O' row is added in both modes, as on the instalment path.
                            if (odsetki > decimal.Zero)
                            {
                                DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow rO = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "O", decimal.Zero, dataDlaRaty.Value, komentarzOdsetek, MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(dataDlaRaty.Value).Days, dataDlaRaty.Value, wplata.data.Value, doOdsetek2, upr.Login, DateTime.Now);
                                rO.SetNrRatyNull();
                                rO.SetNrUpomnieniaNull();
                                nrSzczegolu++;
                            }

                            // When the split was proportional, this brings the remainder to zero.
                            zostaloWplaty -= (doRaty2 + doOdsetek2);

                        }

                        d = 432;
                    }
                    //jeżeli coś jeszcze zostało, zapisujemy resztę wpłaty

                    d = 434;
                    // Whatever is left after all steps becomes an 'N' row with no period dates. If
                    // the earlier steps used everything, no row is added.
                    if (zostaloWplaty > decimal.Zero)
                    {
                        d = 437;
                        DateTime? dataDlaRaty = decyzja.TerminPlatnosciPoZmianach(wplata.data);

                        if (dataDlaRaty == null)
                            dataDlaRaty = DateTime.Today;

                        if (!tylkoNaliczOdsetki)
                        {
                            DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow rN = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "N", zostaloWplaty, dataDlaRaty.Value, "", decimal.Zero, 0, DateTime.Today, DateTime.Today, decimal.Zero, upr.Login, DateTime.Now);
                            rN.SetDataOdNull();
                            rN.SetDataDoNull();
                            rN.SetNrRatyNull();
                            rN.SetNrUpomnieniaNull();
                        }
                        nrSzczegolu++;
                        d = 465;
                    }
                }
                else
                {
                    // Manual path: each positive amount becomes one row of its own kind, in the
                    // order U, R or G, O, 1, 2, 3. The amounts are not checked against the payment
                    // total, and tylkoNaliczOdsetki has no effect here.
                    d = 470;
                    DateTime? dataDlaRaty = decyzja.TerminPlatnosciPoZmianach(wplata.data);

                    if (dataDlaRaty == null)
                        dataDlaRaty = DateTime.Today;

                    DSMDTWplatyWITD.MDTWplatySzczegolyWITDRow r = null;

                    d = 477;
                    if (kwotaUpom > decimal.Zero)
                    {
                        d = 480;
                        // With no upom, the row gets an empty number that is then nulled,
                        // DateTime.MinValue as its date and 0 days.
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0,
                            upom != null ? upom.nrUpomnienia : "", "U", kwotaUpom,
                            upom != null ? (upom.dataPlat.HasValue ? upom.dataPlat.Value : DateTime.Today) : DateTime.MinValue, "", decimal.Zero, upom != null ? (wplata.data.Value.Subtract(upom.dataPlat.HasValue ? upom.dataPlat.Value : DateTime.Today).Days) : 0, DateTime.Today, DateTime.Today, decimal.Zero, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetTerminPlatnosciNull();
                        r.SetDataOdNull();
                        r.SetDataDoNull();

                        d = 502;
                        if (upom == null)
                        {
                            r.SetNrUpomnieniaNull();
                            r.SetTerminPlatnosciNull();
                        }
                        nrSzczegolu++;
                    }

                    if (kwotaDec > decimal.Zero)
                    {
                        d = 512;
                        // The kind is 'R' for an instalment decision and 'G' otherwise. No
                        // particular instalment number is linked.
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", decyzja.wskRaty.Value ? "R" : "G", kwotaDec, dataDlaRaty.Value, "", decimal.Zero, wplata.data.Value.Subtract(dataDlaRaty.Value).Days, dataDlaRaty.Value, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetNrUpomnieniaNull();
                        nrSzczegolu++;
                        d = 533;
                    }

                    if (kwotaOds > decimal.Zero)
                    {
                        d = 537;
                        // Manual interest goes into the interest column, with a zero payment
                        // amount.
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "O", decimal.Zero, dataDlaRaty.Value, komentarzOdsetek, MDTDecyzjeWITD.DajStawkeOdsetekDlaDecyzji(decyzja.nrDec), wplata.data.Value.Subtract(dataDlaRaty.Value).Days, dataDlaRaty.Value, wplata.data.Value, kwotaOds, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetNrUpomnieniaNull();
                        nrSzczegolu++;
                    }

                    if (komDec > decimal.Zero)
                    {
                        d = 561;
                        // Extra-amount rows carry zero rate and zero days, with a period from the
                        // due date to the payment date.
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "1", komDec, dataDlaRaty.Value, "", decimal.Zero, 0, dataDlaRaty.Value, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetNrUpomnieniaNull();
                        nrSzczegolu++;
                    }

                    if (komOds > decimal.Zero)
                    {
                        d = 585;
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "2", komOds, dataDlaRaty.Value, "", decimal.Zero, 0, dataDlaRaty.Value, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetNrUpomnieniaNull();
                        nrSzczegolu++;
                    }

                    if (komUpom > decimal.Zero)
                    {
                        d = 609;
                        r = dane.MDTWplatySzczegolyWITD.AddMDTWplatySzczegolyWITDRow(decyzja.nrDec, wplata.nrKol.Value, nrSzczegolu, 0, "", "3", komUpom, dataDlaRaty.Value, "", decimal.Zero, 0, dataDlaRaty.Value, wplata.data.Value, decimal.Zero, upr.Login, DateTime.Now);
                        r.SetNrRatyNull();
                        r.SetNrUpomnieniaNull();
                        nrSzczegolu++;
                    }
                }

            }
            catch (Exception ex)
            {
                // Any error is passed on; with diagnostics on it is shown first.
                if (MDTParGlob.DajObiekt("10KomDiag").tekstParam == bool.TrueString)
                {
                    // d holds the last checkpoint passed, so the message identifies the step that
                    // failed.
                    OknaDialogowe.ErrorSzablon("Linia " + d, ex);
                }
                throw;
            }

            // The caller receives the loaded reminders, the instalments (instalment path only) and
            // the allocation rows together.
            return dane;
        }
        #endregion

        /// <summary>
        /// Records a refund of row.Nadplata as a new payment of kind 'D' with a negative amount and
        /// a single 'N' detail, both dated dataZwrotu.
        /// </summary>
        public void ZwrocNadplate(DSMDTWplatyWITD.MDTWplatyWITDRow row, DateTime dataZwrotu)
        {
            MDTDecyzjeWITD decyzja = MDTDecyzjeWITD.DajObiekt(row.NrDec);
            // The next running number comes from DajNrKol before anything is written. The detail
            // reuses that number and the payment's negative amount.
            MDTWplatyWITD wplataZwrot = new MDTWplatyWITD(row.NrDec, MDTWplatyWITD.DajNrKol(decyzja), -row.Nadplata, dataZwrotu, dataZwrotu, 0, 0, "D", upr.Login, DateTime.Now);
            MDTWplatySzczegolyWITD wplataZwrotSzcz = new MDTWplatySzczegolyWITD(row.NrDec, wplataZwrot.nrKol, 0, null, null, 'N', wplataZwrot.kwota, dataZwrotu, '\0', 0, 0, dataZwrotu, dataZwrotu, 0, upr.Login, DateTime.Today);

            // The connection and transaction are opened before both inserts, so the payment and
            // its detail commit or roll back together.
            upr.DajDostepBd().OtworzPolaczenie();
            upr.DajDostepBd().OtworzTransakcje();

            try
            {
                //wpłata
                wplataZwrot.Dopisz();
                //szczegół
                wplataZwrotSzcz.Dopisz();

                // Commit comes first, and the connection is closed afterwards. The success toast
                // is shown only after both inserts went through.
                upr.DajDostepBd().ZamknijTransakcje(true);
                upr.DajDostepBd().ZamknijPolaczenie();

                Automaty.InfraToastNotifier.Sukces("Wprowadzono informację o zwrocie nadpłaty");
            }
            catch (Exception ex)
            {
                // On failure the transaction is rolled back, the connection closed and the error
                // shown. The exception does not propagate to the caller.
                upr.DajDostepBd().ZamknijTransakcje(false);
                upr.DajDostepBd().ZamknijPolaczenie();
                Standardy.OknaDialogowe.DodawanieNiePowiodloSie(null, ex);
            }
        }
    }
}
