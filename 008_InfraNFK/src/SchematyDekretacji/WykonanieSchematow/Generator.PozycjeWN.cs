/*
 * Computes the amounts of at most one posting for one document position under one scheme
 * definition. The definition's kwotaKod picks a net, gross or VAT amount family and the rate used
 * for the foreign level. jakKwotaOpiNie picks the taxable part, the remainder or the whole, and
 * znakWN and znakMA sign each side. Every branch fills the same six fields of a fresh VDekretKwota
 * at the PLN, foreign and settlement levels, reading rates from the shared naglowekWaluta field,
 * which this code reads but never writes. A non-zero PLN result is handed to GenerujDekret
 * together with the definition and the position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Caching;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        #region OknoDokumentWPOZ

        /// <summary>
        /// Tworzenie parametrów i przpisanie wartości, a także wywołanie metody
        /// tworzącej dekrety dla pozycji przekazana w argumencie.
        /// Parametry: WNK, WPOZ
        /// </summary>
        /// <param name="definicja">Obiekt definicji, dla którego mają być wykonane obliczenia</param>
        /// <param name="pozycja">Pozycja, dla której mają być wykonane obliczenia</param>
        private void OknoDokumentWNKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja)
        {
            //Parametry i ich wartości
            VDekretKwota dekretObliczeniowy = new VDekretKwota();
            // kwota is reused for each currency level in turn. Each WN/MA pair must be assigned
            // before the next conversion overwrites kwota, because reordering those steps would
            // post a converted figure as PLN.
            decimal kwota = 0.0M;

            // kwotaKod selects the amount type and jakKwotaOpiNie selects which part of it is
            // booked. After the switch, a posting is created only when the PLN debit or the PLN
            // credit is non-zero. Non-zero foreign or settlement amounts alone never produce a
            // posting.
            switch (definicja.kwotaKod)
            {
                // 10WN(ZOB) books net amounts. It is the only code here that converts the foreign
                // level with kursTranKsiegi; every other code uses kursTranVAT.
                case "10WN(ZOB)":
                    // .Value throws InvalidOperationException when jakKwotaOpiNie is null, so
                    // every definition with a recognised kwotaKod must have it set. An
                    // unrecognised kwotaKod returns before this line is reached, so it never
                    // throws in that case.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // The match is on a char and is case-sensitive. A lowercase 'o' misses
                        // this case and falls to the default section, so it books the whole
                        // kwotaPozNetto instead of the taxable part.
                        case 'O': //opodatkowana
                            // 'O' books only the R-suffixed part of the amount. For example, with
                            // kwotaPozNetto 1000 and kwotaPozNettoR 600, 'O' gives 600, 'K' gives
                            // 400 and 'R' gives 1000.
                            kwota = pozycja.kwotaPozNettoR.GetValueOrDefault();

                            // The sign rule used on every amount line: the amount keeps its sign
                            // only when znakWN equals CPlusMinus.Plus (43, '+'). A null znakWN makes the lifted ==
                            // comparison false, so null, like any other value, negates the amount.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // The credit side is signed by znakMA, independently of znakWN. WN and
                            // MA always receive the same magnitude, so they differ at most in
                            // sign.
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // Foreign amount = position amount / kursTranKsiegi *
                            // kursJednPrzelTran. For example, 400 / 4.00 * 1 = 100. If the header
                            // is missing or either value is null, the amount is 0, and the later
                            // if only looks at the PLN fields, so a posting is still made. A rate
                            // of zero throws DivideByZeroException.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            // The sign rule is applied after conversion, so a negative position
                            // amount together with a negating sign comes out positive.
                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // For example, with a converted kwota of 100, znakWN equal to Plus and
                            // znakMA anything else, the foreign fields become WN 100 and MA -100.
                            // With neither sign equal to Plus, both become -100.
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement level uses its own pair, kursTranRozl and
                            // kursJednPrzelRozl. For example, 400 / 5.00 * 1 = 80. It is zeroed
                            // independently of the foreign level, so one level can be filled while
                            // the other is 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            // The settlement pair reads the same znakWN and znakMA as the PLN and
                            // foreign pairs, so all three levels always share one sign pattern.
                            // With kursTranRozl 460 and kursJednPrzelRozl 100, a 400 amount gives
                            // 400 / 460 * 100, about 86.96, and it is kept unrounded.
                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // At this point all six amount fields have been assigned in this
                            // branch. Whatever VDekretKwota holds on construction therefore never
                            // reaches the posting test for 'O'.
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // This break leaves only the inner switch on jakKwotaOpiNie. The outer
                            // break after the inner switch is what skips the remaining kwotaKod
                            // cases and reaches the posting test.
                            break;

                        // 'K' is the cash-paid remainder: whatever part of kwotaPozNetto is not in
                        // kwotaPozNettoR. Both values pass through GetValueOrDefault first, so a
                        // null kwotaPozNetto with kwotaPozNettoR 600 gives -600.
                        case 'K': //opłacona kasowo
                            // 'K' books the total minus the taxable part. With 1000 and 600 that
                            // is 400. When the R part exceeds the total, the result is negative
                            // before the sign rule is even applied.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();

                            // Trace for 'K' with kwotaPozNetto 1000 and kwotaPozNettoR 1000: kwota
                            // is 0, both PLN fields are 0 whatever the signs, and the final test
                            // skips GenerujDekret.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // MA is signed on its own. The two PLN fields come out with opposite
                            // signs only when exactly one of znakWN and znakMA equals Plus.
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The remainder is recomputed from the position fields rather than
                            // read from kwota. Changing the PLN expression above without changing
                            // this one would make the levels disagree. Example: (1000 - 600) /
                            // 4.00 * 1 = 100 on the foreign level.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            // A negative remainder passes through unchanged when the sign is Plus.
                            // For example, -200 divided by a rate of 4.00 gives -50 on the debit
                            // side with znakWN equal to Plus.
                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // If kursJednPrzelTran is 0 while kursTranKsiegi is set, the division
                            // succeeds and the product is 0. The foreign fields then read 0
                            // without any exception.
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // This test is independent of the foreign test above. A header with
                            // kursTranKsiegi and kursJednPrzelTran set but no kursTranRozl gives a
                            // filled foreign level and a zero settlement level.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            // Decimal arithmetic throws OverflowException instead of wrapping. A
                            // settlement rate small enough to push the quotient past decimal's
                            // range therefore ends the method before any posting is created.
                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // C# forbids falling through from a case section that contains
                            // statements, so each branch must end here. Without the break this
                            // would not compile.
                            break;

                        // The 'R' label shares its section with default. Removing the label would
                        // not change any result, but a new case placed before default would take
                        // that character away from the full-amount path.
                        case 'R': //księgi rachunkowe
                        // 'R' and any other character not listed share this branch, so an
                        // unexpected code books the full amount.
                        default:
                            // The full amount is booked whatever part of it is taxable. For
                            // example, 1000 stays 1000 even when kwotaPozNettoR is 600.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault();

                            // Trace for 'R' with kwotaPozNetto 1000 and both signs Plus: both PLN
                            // fields are 1000. With kursTranKsiegi 4.00 and kursJednPrzelTran 1,
                            // the foreign pair then becomes 250 each.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // Unlike 'O' and 'K', this branch converts kwotaPozNetto itself. The
                            // foreign level follows the whole amount and takes no account of
                            // kwotaPozNettoR.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            // The foreign pair is signed from the converted value, not from the
                            // PLN field. Changing the PLN sign logic alone would leave the foreign
                            // fields with the old signs.
                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // A kursTranRozl of 0 throws DivideByZeroException here after the PLN
                            // and foreign fields are already set. The partly filled local object
                            // is abandoned, and no posting is made.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            // With kwotaPozNetto 1000, kursTranRozl 5.00 and kursJednPrzelRozl 1,
                            // the settlement pair is 200. It is negated on each side whose sign is
                            // not Plus.
                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    // Every path into 10WN(ZOB) reaches this break with all six fields assigned by
                    // one of its three inner sections, and then goes on to the shared posting
                    // test.
                    break;

                // 20WN(B) books gross amounts and converts the foreign level with kursTranVAT.
                case "20WN(B)":
                    // The gross code reads only kwotaPozBrutto and kwotaPozBruttoR. A position
                    // with gross 0 and a non-zero net amount therefore posts nothing under
                    // 20WN(B).
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Gross 'O' books the taxable gross part. For example, with kwotaPozBrutto
                        // 1230 and kwotaPozBruttoR 615, it yields 615.
                        case 'O': //opodatkowana
                            // For gross the same split applies: 'O' uses kwotaPozBruttoR, 'K' uses
                            // kwotaPozBrutto minus kwotaPozBruttoR, and 'R' uses kwotaPozBrutto.
                            kwota = pozycja.kwotaPozBruttoR.GetValueOrDefault();

                            // With neither sign equal to Plus, 615 becomes -615 on both PLN sides.
                            // This is still non-zero, so it passes the final test and is posted.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            // The division is done before the multiplication, and nothing is
                            // rounded here. For example, 100 / 3 * 3 gives
                            // 99.999999999999999999999999999 in decimal, not 100.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            // Gross 'O' foreign trace: 615 / 4.10 (kursTranVAT) * 1 = 150, then
                            // signed like the PLN pair.
                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement level never uses kursTranVAT. For gross, as for every
                            // other code, it always uses kursTranRozl with kursJednPrzelRozl.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // From here control goes to the outer break below; no other gross
                            // section runs after 'O'.
                            break;

                        case 'K': //opłacona kasowo
                            // Gross 'K' example: 1230 - 615 = 615. If kwotaPozBruttoR is null, the
                            // whole 1230 is treated as the remainder.
                            kwota = pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The foreign rate here is kursTranVAT, as in gross 'O' and 'R' but
                            // not in the 10WN(ZOB) sections. One header can therefore convert the
                            // net and gross amounts of the same position at different rates.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement remainder is taken before dividing. For example,
                            // (1230 - 615) / 5.00 * 1 = 123, with no rounding applied.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;

                        case 'R': //księgi rachunkowe
                        default:
                            // Gross books-basis: kwotaPozBrutto taken as is, with null counted as
                            // 0.
                            kwota = pozycja.kwotaPozBrutto.GetValueOrDefault();

                            // Gross 'R' with kwotaPozBrutto 1230, znakWN equal to Plus and znakMA
                            // not Plus posts 1230 on WN and -1230 on MA.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // Example: 1230 / 4.10 * 1 = 300 on the foreign level. A header
                            // without kursTranVAT leaves the foreign level at 0, while the
                            // settlement level below may still be set.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // naglowekWaluta is read again at each conversion, so its value at the
                            // time of the call fixes the rates for every level of this position.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            // The settlement pair is the last assignment before the break. It
                            // depends on kwota holding the settlement figure just computed above.
                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    // The gross code ends here. The outer default, which returns early, is never
                    // reached from a matched case.
                    break;
                // 30WN(VOG) books VAT amounts. Its computation is line for line the same as
                // 40WN(V), so a change to one must be copied to the other to keep them equal.
                case "30WN(VOG)":
                    // Both VAT codes read only kwotaPozVat and kwotaPozVatR. A position whose VAT
                    // fields are null posts nothing under either code, whatever its net or gross
                    // amounts.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //opodatkowana
                            // Taxable VAT comes from kwotaPozVatR. A null field counts as 0
                            // through GetValueOrDefault, so it yields no PLN amount and no
                            // posting.
                            kwota = pozycja.kwotaPozVatR.GetValueOrDefault();

                            // VAT 'O' trace: kwotaPozVatR 230 with both signs equal to Plus gives
                            // 230 on both PLN sides.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // 230 / 4.60 * 1 = 50 on the foreign level. With kursTranVAT 460 and
                            // kursJednPrzelTran 100, the result is 230 / 460 * 100 = 50 as well.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // With kursTranRozl 4.00 and kursJednPrzelRozl 1, the settlement pair
                            // for 230 is 57.5. It is signed by the same rule as the other levels.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            break;

                        case 'K': //opłacona kasowo
                            // Cash-paid VAT is kwotaPozVat minus kwotaPozVatR. If both are null,
                            // the result is 0.
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();

                            // VAT 'K' with kwotaPozVat 230 and kwotaPozVatR 230 gives 0. No
                            // posting is made, whatever the signs are.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The difference is taken before dividing. This can differ in the last
                            // decimal places from converting each amount separately and then
                            // subtracting.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement remainder has the same sign as the PLN remainder
                            // before signing, because the division and multiplication are by the
                            // header rates only.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;

                        case 'R': //księgi rachunkowe
                        default:
                            // VAT books-basis: the full kwotaPozVat, with the foreign level
                            // converted by kursTranVAT and the settlement level by kursTranRozl.
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault();

                            // VAT 'R' books the whole VAT. For example, kwotaPozVat 230 with
                            // kwotaPozVatR 100 still gives 230, not 130.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The whole-VAT foreign figure, for example 230 / 4.60 * 1 = 50,
                            // ignores kwotaPozVatR in the same way as the PLN figure.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // A missing kursJednPrzelRozl alone is enough to set the settlement
                            // level to 0, even when kursTranRozl is present.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    // After the 30WN(VOG) sections, control leaves the outer switch here and
                    // reaches the shared posting test.
                    break;

                // 40WN(V) is the same as 30WN(VOG): VAT amounts converted with kursTranVAT for the
                // foreign level and kursTranRozl for the settlement level.
                case "40WN(V)":
                    // 40WN(V) reaches the same three sections with the same fields and rates.
                    // Moving a definition between 30WN(VOG) and 40WN(V) never changes its amounts.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //opodatkowana
                            // Taxable VAT part only: for example, 230 from kwotaPozVatR, whatever
                            // kwotaPozVat holds.
                            kwota = pozycja.kwotaPozVatR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // kursTranVAT must be present here; a header that sets only
                            // kursTranKsiegi leaves the foreign level at 0 for this code.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            break;

                        case 'K': //opłacona kasowo
                            // A negative remainder is possible. kwotaPozVat 100 with kwotaPozVatR
                            // 150 gives -50 before signing, and -50 with znakWN equal to Plus
                            // stays -50 on WN.
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The same remainder, converted with kursTranVAT: -50 / 5.00 * 1 = -10
                            // before signing.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;

                        case 'R': //księgi rachunkowe
                        default:
                            // With kwotaPozVat null, kwota is 0 and every level ends at 0. This
                            // path reaches the test below and posts nothing.
                            kwota = pozycja.kwotaPozVat.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement conversion is the last use of kwota in this section.
                            // Its result goes only into the settlement pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    // Control joins the other recognised codes at the posting test.
                    break;

                // 50WN(NOG) books net amounts like 10WN(ZOB), but converts the foreign level with
                // kursTranVAT. It matches 60WN(N) line for line.
                case "50WN(NOG)":
                    // 50WN(NOG) reads the same fields as 10WN(ZOB); only the foreign rate differs.
                    // With kwotaPozNetto 1000, kursTranKsiegi 4.00 and kursTranVAT 5.00, 'R' books
                    // 250 on the foreign level under 10WN(ZOB) and 200 under this code.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //opodatkowana
                            // The same net split as 10WN(ZOB): kwotaPozNettoR for 'O', the
                            // difference for 'K', and kwotaPozNetto for 'R'.
                            kwota = pozycja.kwotaPozNettoR.GetValueOrDefault();

                            // The PLN and settlement figures match those of 10WN(ZOB) for the same
                            // position and header, so only the foreign pair tells the two codes
                            // apart.
                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // kursTranVAT is tested here, not kursTranKsiegi. A header with only
                            // kursTranKsiegi set gives 0 on the foreign level for this code.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            break;

                        case 'K': //opłacona kasowo
                            // Net remainder example: 1000 - 600 = 400, the same value 10WN(ZOB)
                            // 'K' produces for the PLN level.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;

                        case 'R': //księgi rachunkowe
                        default:
                            // Net books basis for 50WN(NOG): kwotaPozNetto as it stands, for
                            // example 1000, whatever kwotaPozNettoR holds.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement level uses the same rates as in 10WN(ZOB), so 1000 /
                            // 5.00 * 1 = 200 here too.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    break;

                // 60WN(N) repeats 50WN(NOG): net amounts, with kursTranVAT for the foreign level.
                case "60WN(N)":
                    // Identical to 50WN(NOG), including the use of kursTranVAT. The trace 1000 /
                    // 5.00 * 1 = 200 for 'R' holds here as well.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //opodatkowana
                            // The taxable net part, for example 600 out of 1000.
                            kwota = pozycja.kwotaPozNettoR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // 600 / 5.00 * 1 = 120 on the foreign level when kursTranVAT is 5.00.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            break;

                        case 'K': //opłacona kasowo
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The remainder 400 converts to 80 at kursTranVAT 5.00.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;

                        case 'R': //księgi rachunkowe
                        default:
                            // The full net amount, null counted as 0, feeds the PLN pair and both
                            // conversions below.
                            kwota = pozycja.kwotaPozNetto.GetValueOrDefault();

                            dekretObliczeniowy.vDekretKwotaPLNWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaPLNMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // A kursTranVAT of 0 throws DivideByZeroException before the foreign
                            // pair is assigned, so this position produces no posting.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;

                            // The settlement level depends only on kursTranRozl and
                            // kursJednPrzelRozl, and not on whether the foreign conversion above
                            // ran.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                kwota = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                kwota = 0;

                            dekretObliczeniowy.vDekretKwotaWalRozlWN = ((definicja.znakWN.HasValue ? definicja.znakWN : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            dekretObliczeniowy.vDekretKwotaWalRozlMA = ((definicja.znakMA.HasValue ? definicja.znakMA : (int?)null) == (int)CPlusMinus.Plus) ? kwota : -kwota;
                            break;
                    }
                    // Every recognised code leaves through a break like this to the single posting
                    // test, so one call produces at most one GenerujDekret call.
                    break;

                // Any other kwotaKod leaves the method with no posting. The zero-filled
                // dekretObliczeniowy is dropped and GenerujDekret is not called.
                default:
                    // Returning here also skips the posting test, so an unknown code gives no
                    // GenerujDekret call even when the position carries amounts. The string switch
                    // compares kwotaKod ordinally and case-sensitively, so a lowercase variant or
                    // a trailing space is treated as unknown. A null kwotaKod also reaches this
                    // default without an exception.
                    return;
            }
            //tworzenie dekretu
            if (dekretObliczeniowy != null && (dekretObliczeniowy.vDekretKwotaPLNWN != 0.00M || dekretObliczeniowy.vDekretKwotaPLNMA != 0.00M))
                GenerujDekret(dekretObliczeniowy, definicja, pozycja);
        }
        #endregion
    }
}
