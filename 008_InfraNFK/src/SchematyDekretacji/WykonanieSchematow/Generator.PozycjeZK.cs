/*
 * Turns one line of a correction document into at most one posting under a single posting rule.
 * The rule's kwotaKod picks which amount pair of the line feeds the posting: gross, VAT or net,
 * each with its R part. jakKwotaOpiNie then picks the R part, the difference or the full value.
 * The chosen amount goes into a fresh VDekretKwota with the rule's debit and credit signs, first
 * in PLN and then converted to the book currency and the settlement currency. The conversion uses
 * rates from the naglowekWaluta field, which must hold the header's rates when the method runs for
 * those amounts to be non-zero. If both PLN amounts are zero the posting is dropped; otherwise the
 * filled object goes to GenerujDekret together with the same rule and line.
 */
using System;
using System.Collections.Generic;
using Infra.Narzedzia;


using Wydruki;






using Infra.NFK.SchematyDekretacji;



namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Builds at most one ledger posting for one line of a purchase-correction document under
        /// one posting rule. kwotaKod picks gross, VAT or net. jakKwotaOpiNie picks the R part, the
        /// difference or the full amount. znakWN and znakMA set the signs of the debit and credit
        /// sides. Rates are read from the naglowekWaluta field rather than from the parameters.
        /// </summary>
        private void OknoDokumentZKKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja)
        {
            // A new object is made on every call, so amounts left over from an earlier line or
            // rule can never carry over into this posting.
            VDekretKwota generujDekret = null;
            // Every branch below assigns all six amounts, so no default from this object reaches a
            // posting.
            generujDekret = new VDekretKwota();
            // kwota is overwritten three times in each branch: first the PLN amount, then the
            // book-currency amount, then the settlement-currency amount. Both sides of each pair
            // must be assigned before the next overwrite, or they pick up the wrong value.
            decimal kwota = 0;

            // A kwotaKod that matches none of the cases, including null, falls through and creates
            // no posting. The match is exact and case-sensitive.
            switch (definicja.kwotaKod)
            {
                // Gross case: every branch here reads only kwotaPozBrutto and kwotaPozBruttoR from
                // the line, and converts them with the header rates chosen per branch.
                case "10ZK(B)":
                    // jakKwotaOpiNie must hold a value once kwotaKod has matched, because .Value
                    // on a null throws InvalidOperationException before any posting is made. 'O'
                    // takes the R field, 'K' takes the full amount minus R, and any other
                    // character takes the full amount.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // 'O' posts the R part alone. Trace with R 820, znakWN '+', znakMA '-',
                        // kursTranKsiegi 4.10, kursJednPrzelTran 1, kursTranRozl 4.00 and
                        // kursJednPrzelRozl 1: PLN WN 820 and MA -820, book currency WN 200 and MA
                        // -200, settlement WN 205 and MA -205.
                        case 'O':
                            // A missing R amount counts as 0, and that makes the whole posting
                            // zero, so it is skipped.
                            kwota = pozycja.kwotaPozBruttoR.GetValueOrDefault();
                            // Only '+' keeps the amount as it is. A null znakWN negates it, just
                            // as '-' or any other character would, so a rule with no sign set
                            // still posts with the amount flipped. Example: kwota 120 with znakWN
                            // '+' and znakMA null gives WN 120 and MA -120.
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            // The credit side reads znakMA alone, so both signs '+' give WN and MA
                            // equal and of the same sign, and both '-' negate both. The null test
                            // comes first, so the cast is only reached when a sign is set.
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The book-currency amount is the PLN amount divided by
                            // kursTranKsiegi, then multiplied by kursJednPrzelTran. Example:
                            // 820.00 / 4.10 * 1 = 200.00, and with kursTranKsiegi 410 and
                            // kursJednPrzelTran 100, 820.00 / 410 * 100 = 200.00. The division
                            // comes first and nothing is rounded, so 100 / 3 * 3 gives
                            // 99.999999999999999999999999999. A kursTranKsiegi of zero throws
                            // DivideByZeroException. With no header or a missing rate, the
                            // currency amounts are 0 while the PLN posting still goes out.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            // The currency pair reuses znakWN and znakMA exactly as the PLN pair
                            // did, so with positive rates each currency amount has the same sign
                            // pattern as its PLN counterpart.
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The settlement pair, kursTranRozl and kursJednPrzelRozl, is checked
                            // separately from the book pair. One side can therefore come out as 0
                            // while the other is converted.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            // Settlement trace: an R part of 820 at kursTranRozl 4.00 and
                            // kursJednPrzelRozl 1 gives 205 before the signs are applied.
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Leaves only the inner switch. Control then reaches the zero test
                            // below, which is shared by all three jakKwotaOpiNie branches of this
                            // kwotaKod.
                            break;
                        // 'K' posts what is left after the R part. Its book-currency conversion
                        // draws on a different header rate than 'O' and default do, so the same
                        // line can yield different currency amounts depending on jakKwotaOpiNie.
                        case 'K':
                            // A missing full or R value counts as 0, so with no R amount the whole
                            // amount is posted. Example: gross 1230 and R 984 give 246. If the
                            // full amount is below R, the difference is negative and the sign rule
                            // then flips it again.
                            kwota = pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault();
                            // Trace: gross 1230, R 984, znakWN '-' and znakMA '+' give kwota 246,
                            // then WN -246 and MA 246.
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The book-currency amount of the difference is converted with
                            // kursTranVAT and kursJednPrzelTran; kursTranKsiegi plays no part in
                            // this branch. Example: a difference of 246 at kursTranVAT 4.10 and
                            // kursJednPrzelTran 1 gives 60.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ?
                        (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)
                        : 0;
                            // Only kursTranVAT and kursJednPrzelTran are tested for this pair, so
                            // a header with kursTranKsiegi set but no kursTranVAT leaves these two
                            // amounts at 0.
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The settlement-currency amount uses the settlement pair.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ?
        (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)
        : 0;
                            // Settlement trace for the same line: 246 at kursTranRozl 4.00 and
                            // kursJednPrzelRozl 1 gives 61.5, so WN -61.5 and MA 61.5 under the
                            // signs above.
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Any value other than 'O' or 'K' posts the full amount.
                        default:
                            // Only the full gross is read and the R field is ignored. A null gross
                            // counts as 0, which zeroes every amount and suppresses the posting.
                            kwota = pozycja.kwotaPozBrutto.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Example: a full gross of 1230 at kursTranKsiegi 4.10 and
                            // kursJednPrzelTran 1 gives 300.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Settlement trace: a full gross of 1230 at kursTranRozl 4.00 and
                            // kursJednPrzelRozl 1 gives 307.5.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                    }
                    // Both sides are signed from the same kwota, so either both PLN amounts are
                    // zero or neither is, and the test amounts to kwota != 0. The currency amounts
                    // are that same value divided by a rate, so they are zero whenever the PLN
                    // amounts are. Checking PLN alone therefore never drops a line that has a
                    // non-zero currency amount.
                    if (generujDekret != null && (generujDekret.vDekretKwotaPLNWN != 0 || generujDekret.vDekretKwotaPLNMA != 0))
                    {
                        // Called at most once per invocation, with the same rule and line that
                        // were passed in. When both PLN amounts are zero, this method posts
                        // nothing for this rule and line.
                        GenerujDekret(generujDekret, definicja, pozycja);
                    }
                    // Ends the gross case. Each kwotaKod case has its own zero test and call, so
                    // editing one case's test leaves the others unchanged.
                    break;
                // Computes exactly as 30ZK(V) does: both take kwotaPozVat and kwotaPozVatR.
                case "20ZK(VOG)":
                    // VAT case: only kwotaPozVat and kwotaPozVatR are read, and the line's gross
                    // and net fields play no part here.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Trace: VAT R 189, znakWN '+', znakMA null, kursTranKsiegi 4.20 and
                        // kursJednPrzelTran 1 give PLN WN 189 and MA -189, then book currency WN
                        // 45 and MA -45.
                        case 'O':
                            // The R part of VAT is taken as it stands. A null counts as 0 and
                            // leads to no posting.
                            kwota = pozycja.kwotaPozVatR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // A very small rate makes the quotient large. A result beyond the
                            // decimal range throws OverflowException, and then no posting is made.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Settlement trace: 189 at kursTranRozl 4.50 and kursJednPrzelRozl 1
                            // gives 42.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // 'K' posts the VAT change. Trace: VAT 230 and R 276 give kwota -46, and
                        // with znakWN '+' and znakMA '-' that becomes WN -46 and MA 46.
                        case 'K':
                            // The VAT difference can be negative when the corrected VAT is lower
                            // than before, and the sign rule is applied on top of that.
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The book-currency figure for the VAT difference goes through
                            // kursTranVAT: -46 at kursTranVAT 4.60 and kursJednPrzelTran 1 gives
                            // -10.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // The difference is recomputed from the line fields rather than taken
                            // from kwota, because kwota now holds the book-currency value of the
                            // difference.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Posts the full VAT without reading the R field, so a line that has VAT
                        // but no R part still gives a posting.
                        default:
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Trace: VAT 230 at kursTranKsiegi 4.60 and kursJednPrzelTran 1 gives
                            // 50.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                    }
                    // Same zero test as the gross case. A VAT line whose chosen amount is 0, such
                    // as an 'O' rule on a line with no VAT R part, produces no call.
                    if (generujDekret != null && (generujDekret.vDekretKwotaPLNWN != 0 || generujDekret.vDekretKwotaPLNMA != 0))
                    {
                        GenerujDekret(generujDekret, definicja, pozycja);
                    }
                    break;
                // The same VAT amounts and conversions as 20ZK(VOG).
                case "30ZK(V)":
                    // This case mirrors 20ZK(VOG) branch by branch. An edit here that is not
                    // repeated there makes the two codes post differently for the same line.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // The method keeps no record of other rules, so nothing here stops two
                        // rules, one with each VAT code, from producing the same amounts for one
                        // line.
                        case 'O':
                            kwota = pozycja.kwotaPozVatR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Takes the same kursTranKsiegi path as 20ZK(VOG): 189 at 4.20 and 1
                            // gives 45.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // The VAT difference here is also converted to the book currency through
                        // kursTranVAT, not kursTranKsiegi.
                        case 'K':
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Full VAT from kwotaPozVat. A null counts as 0 and suppresses the
                        // posting.
                        default:
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                    }
                    // Zero test for the second VAT code. It behaves exactly like the one in
                    // 20ZK(VOG).
                    if (generujDekret != null && (generujDekret.vDekretKwotaPLNWN != 0 || generujDekret.vDekretKwotaPLNMA != 0))
                    {
                        GenerujDekret(generujDekret, definicja, pozycja);
                    }
                    break;
                // Computes exactly as 50ZK(N) does: both take kwotaPozNetto and kwotaPozNettoR.
                case "40ZK(NOG)":
                    // Net case: only kwotaPozNetto and kwotaPozNettoR are read, and the rate used
                    // in each branch matches the gross and VAT cases.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // The R part of net is taken as it stands. A null counts as 0 and
                            // leads to no posting.
                            kwota = pozycja.kwotaPozNettoR.GetValueOrDefault();
                            // Trace: net R 800, znakWN '-', znakMA '+', kursTranKsiegi 4.00 and
                            // kursJednPrzelTran 1 give PLN WN -800 and MA 800, then book currency
                            // WN -200 and MA 200.
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Settlement trace: 800 at kursTranRozl 4.00 and kursJednPrzelRozl 1
                            // gives 200, signed as WN -200 and MA 200 as above.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        case 'K':
                            // Example: net 1000 and R 800 give 200, and net 800 and R 1000 give
                            // -200.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
                            // The signs apply to the difference as it stands. With the -200
                            // example above and both signs '+', WN and MA are both -200.
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Trace: a difference of 200 at kursTranVAT 4.00 and kursJednPrzelTran
                            // 1 gives 50. The VAT rate is used here even though the amount is net.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Full net from kwotaPozNetto, with the R part ignored.
                        default:
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Trace: net 1000 at kursTranKsiegi 4.00 and kursJednPrzelTran 1 gives
                            // 250.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                    }
                    // A zero net gives no posting, even when the header carries every rate.
                    if (generujDekret != null && (generujDekret.vDekretKwotaPLNWN != 0 || generujDekret.vDekretKwotaPLNMA != 0))
                    {
                        GenerujDekret(generujDekret, definicja, pozycja);
                    }
                    break;
                // The same net amounts and conversions as 40ZK(NOG).
                case "50ZK(N)":
                    // Matches 40ZK(NOG) in every branch, so keeping the two in step is up to
                    // whoever edits either one.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // R part of net, as in the 'O' branch of 40ZK(NOG): a null counts as 0 and
                        // no posting follows.
                        case 'O':
                            kwota = pozycja.kwotaPozNettoR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Both kursTranKsiegi and kursJednPrzelTran must hold values. If
                            // either is missing, this pair is 0.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Net difference. Its book-currency figure uses kursTranVAT, not
                        // kursTranKsiegi.
                        case 'K':
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            // Settlement trace: a difference of 200 at kursTranRozl 5.00 and
                            // kursJednPrzelRozl 1 gives 40.
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                        // Full net amount, signed and converted exactly as in the other default
                        // branches.
                        default:
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault();
                            generujDekret.vDekretKwotaPLNWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaPLNMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue ? pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value) : 0;
                            generujDekret.vDekretKwotaWalWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            kwota = naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue ? pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value) : 0;
                            generujDekret.vDekretKwotaWalRozlWN = definicja.znakWN == null ? -kwota : (int)definicja.znakWN == '+' ? kwota : -kwota;
                            generujDekret.vDekretKwotaWalRozlMA = definicja.znakMA == null ? -kwota : (int)definicja.znakMA == '+' ? kwota : -kwota;
                            break;
                    }
                    // Last zero test. After it the method returns, having made at most one
                    // GenerujDekret call.
                    if (generujDekret != null && (generujDekret.vDekretKwotaPLNWN != 0 || generujDekret.vDekretKwotaPLNMA != 0))
                    {
                        GenerujDekret(generujDekret, definicja, pozycja);
                    }
                    // Ends the last case. A kwotaKod outside the five codes never reaches any of
                    // these tests, and the object built at the start is discarded.
                    break;
            }
        }
    }
}
