/*
 * Builds one posting from a header-level amount code of a posting scheme. It branches first on
 * definicja.kwotaKod and then, for most codes, on the variant character definicja.jakKwotaOpiNie:
 * 'O', 'K' or any other value. Each branch fills a VDekretKwota with WN and MA amounts in PLN, in
 * the transaction currency and in the settlement currency, reading the class field naglowekWaluta
 * and the DajSumaKwot* sum helpers. GenerujDekret is called only when a PLN side is nonzero. A
 * code matching no case produces no posting at all.
 */
using System;
using System.Windows.Forms;
using System.Collections.Concurrent;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow {
    public partial class Generator {
        /// <summary>
        /// Expects a non-null definicja. naglowekWaluta may be null; every read of it is guarded,
        /// and a null header gives zero for each amount that depends on it. The variant character
        /// is not read for the six other-cost codes.
        /// </summary>
        private void OknoDokumentITKWNAG(FKSchematyDef definicja)
        {
            // A new amount holder is made on each call, so amounts from an earlier scheme line
            // cannot carry over. In the other-cost branch only the PLN pair is assigned, and the
            // currency pairs keep whatever the constructor sets.
            VDekretKwota vDekret = new VDekretKwota();
            // Cached once and passed to every VAT and net sum helper below, so all three amount
            // pairs of one branch are summed over the same VAT register position.
            String pozEwVat = definicja.pozEwVat;
            // b is a scratch value reused for the PLN, transaction-currency and
            // settlement-currency pairs in turn. Each branch assigns it before reading it, so the
            // starting 0 matters only as a definite-assignment default.
            decimal b = 0;

            // This is an exact, case-sensitive match on the whole code string, including the
            // parenthesised suffix. A code spelled any other way falls through every case and
            // posts nothing.
            switch (definicja.kwotaKod)
            {
                case "10IT(ZOB)":
                    // The variant is read through .Value, so this code requires the variant
                    // character to be set on the scheme line.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // For this code the 'O' variant sets all six amounts to zero. The PLN
                        // check further down then skips GenerujDekret, so only the default variant
                        // ever posts.
                        case 'O':
                            vDekret.vDekretKwotaPLNWN = 0;
                            vDekret.vDekretKwotaPLNMA = 0;

                            vDekret.vDekretKwotaWalWN = 0;
                            vDekret.vDekretKwotaWalMA = 0;

                            vDekret.vDekretKwotaWalRozlWN = 0;
                            vDekret.vDekretKwotaWalRozlMA = 0;
                            break;
                        // The 'K' variant is handled the same way as 'O': everything is zeroed and
                        // no posting follows.
                        case 'K':
                            vDekret.vDekretKwotaPLNWN = 0;
                            vDekret.vDekretKwotaPLNMA = 0;

                            vDekret.vDekretKwotaWalWN = 0;
                            vDekret.vDekretKwotaWalMA = 0;

                            vDekret.vDekretKwotaWalRozlWN = 0;
                            vDekret.vDekretKwotaWalRozlMA = 0;
                            break;
                        default:
                            // All three header parts must be present before converting. A missing
                            // rate or missing units gives 0, and a PLN amount of 0 on both sides
                            // suppresses the posting.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // Converts the transaction-currency amount to PLN by multiplying
                                // by the rate and dividing by the units the rate is quoted for.
                                // For example, 100 at rate 4.30 per 1 unit gives 430, and 100 at
                                // rate 15.00 per 100 units gives 15. A zero unit count makes the
                                // decimal division throw DivideByZeroException.
                                b = (decimal)naglowekWaluta.dokKwotaWalTran * System.Convert.ToDecimal(naglowekWaluta.kursTranKsiegi) / System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                // Zero here keeps both PLN sides at zero, so this line will not be
                                // posted.
                                b = 0;
                            }
                            // Signs for each side come from the scheme. CPlusMinus.Plus is the character code
                            // of '+', so any other znakWN or znakMA value posts the negated
                            // amount.
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            // The MA sign is taken separately from the WN sign, so a scheme can
                            // post the same amount with equal or opposite signs on the two sides.
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // The transaction-currency amount is used as stored, without
                                // conversion. The same rate fields are still required, so a header
                                // without a book rate also posts no currency amount.
                                b = (decimal)naglowekWaluta.dokKwotaWalTran;
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // The settlement guard checks the settlement rate and settlement units
                            // instead of the book-rate fields. A header can therefore carry a
                            // transaction-currency amount while the settlement pair stays 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // As with the transaction currency, the stored settlement amount
                                // is copied unchanged. The settlement rate fields act only as a
                                // presence condition.
                                b = (decimal)naglowekWaluta.dokKwotaWalRozl;
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // Posting depends only on the PLN pair. A line that has currency amounts but
                    // zero PLN on both sides is dropped.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            // The filled holder and the scheme line are handed on together, so
                            // GenerujDekret receives the signed amounts already chosen for this
                            // code.
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // This code starts from a VAT amount already held in PLN. The currency amounts are
                // derived from it, which is the opposite direction to the code above.
                case "20IT(WD)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // As for the previous code, 'O' zeroes every amount so nothing is posted.
                        case 'O':
                            vDekret.vDekretKwotaPLNWN = 0;
                            vDekret.vDekretKwotaPLNMA = 0;

                            vDekret.vDekretKwotaWalWN = 0;
                            vDekret.vDekretKwotaWalMA = 0;

                            vDekret.vDekretKwotaWalRozlWN = 0;
                            vDekret.vDekretKwotaWalRozlMA = 0;
                            break;
                        // 'K' also zeroes every amount, leaving only the default variant able to
                        // produce a VAT posting for this code.
                        case 'K':
                            vDekret.vDekretKwotaPLNWN = 0;
                            vDekret.vDekretKwotaPLNMA = 0;

                            vDekret.vDekretKwotaWalWN = 0;
                            vDekret.vDekretKwotaWalMA = 0;

                            vDekret.vDekretKwotaWalRozlWN = 0;
                            vDekret.vDekretKwotaWalRozlMA = 0;
                            break;
                        default:
                            // The VAT amount for this code is already in local currency, so it
                            // needs no conversion. It is 0 when the currency header is absent.
                            b = naglowekWaluta != null ? (decimal)naglowekWaluta.dokKwotaTranVATPln : 0;
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // The PLN VAT amount is converted back to the transaction currency
                            // with the VAT rate, while the units come from the transaction-rate
                            // units field. Both fields must be present.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This divides first and then multiplies. For example, 430 PLN at
                                // a VAT rate of 4.30 per 1 unit gives 100, and 15 PLN at 15.00 per
                                // 100 units gives 100. No rounding is applied here, so an inexact
                                // quotient keeps full decimal precision.
                                b = (decimal)naglowekWaluta.dokKwotaTranVATPln / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // The settlement pair is derived from the same PLN VAT amount, using
                            // the settlement rate and its own unit count.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // A zero settlement rate is not screened by the null check, and
                                // Convert.ToDecimal of 0 makes this division throw
                                // DivideByZeroException.
                                b = (decimal)naglowekWaluta.dokKwotaTranVATPln / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // As in the other branches, only a nonzero PLN side triggers the posting.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // These six codes share one path: a single PLN sum looked up by the code itself,
                // with no variant selection and no currency conversion.
                case "30IT(KTZ)":
                case "40IT(KTK)":
                case "50IT(CLO)":
                case "90IT(OPM)":
                case "99IT(KD)":
                case "60IT(AKCYZA)":
                    // The amount code is passed through unchanged, so each of the six codes gets
                    // its own sum from the helper.
                    b = DajSumaKwotInne(definicja.kwotaKod);
                    // Only the PLN pair is signed and assigned. The four currency fields are left
                    // as the fresh holder has them.
                    vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                    vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                    // A code whose sum is 0 produces no posting, because both PLN sides stay zero.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // Chooses among three VAT totals for the register position. 'O' takes the
                // R-suffixed VAT sum, 'K' takes the full VAT sum minus that R sum, and any other
                // variant takes the full VAT sum, so the 'O' and 'K' amounts always add up to the
                // default amount.
                case "70IT(VOG)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // This is the PLN base for the 'O' variant. The same helper is called
                            // again for each currency pair, so the three pairs agree only if the
                            // helper returns the same value on every call within this branch.
                            b = DajSumaKwotVatR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This recomputes the R-suffixed VAT sum and converts it with the
                                // VAT rate and transaction units. For example, 460 at a rate of
                                // 4.60 per 1 unit gives 100 in the transaction currency.
                                b = DajSumaKwotVatR(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // The settlement pair uses the same R-suffixed sum, divided by the
                                // settlement rate and multiplied by the settlement units.
                                b = DajSumaKwotVatR(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        case 'K':
                            // This is the remainder of the VAT total after the R-suffixed part.
                            // For example, a total of 230 and an R sum of 180 give 50. If the R
                            // sum exceeds the total, b is negative, and the sign selection then
                            // flips it again on any side whose sign is not plus.
                            b = DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // Both sums are recomputed, and the difference is converted as a
                                // whole. With the example above and a rate of 5.00 per 1 unit, 50
                                // becomes 10.
                                b = (DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // In this variant, the settlement-currency pair is computed with the
                            // settlement rate and the settlement units per rate, as in the other
                            // variants.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = (DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        default:
                            // Any variant other than 'O' or 'K' posts the full VAT total for the
                            // register position.
                            b = DajSumaKwotVat(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This converts the full VAT total with the VAT rate and
                                // transaction-rate units, in the same way as the two variants
                                // above.
                                b = DajSumaKwotVat(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // The settlement pair for the full total follows the same pattern
                                // and needs the settlement rate and settlement units to be
                                // present.
                                b = DajSumaKwotVat(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // The posting is skipped when the chosen VAT amount in PLN is zero, for
                    // example when the 'K' remainder is exactly 0.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // This follows the register-position VAT code, but each sum is narrowed further by
                // the scheme line's VAT position, definicja.pozVat, passed as the first argument.
                case "75IT(V)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // This is the R-suffixed VAT sum restricted to pozVat. Several scheme
                            // lines with different pozVat values can each post their own share.
                            b = DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // The restricted sum is recomputed here and converted with the VAT
                                // rate and transaction units.
                                b = DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        case 'K':
                            // This is the remainder for this VAT position. The 'O' and 'K' amounts
                            // for the same pozVat add up to the default amount for that position.
                            b = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // The full and R-suffixed restricted sums are recomputed, and
                                // their difference is converted with the VAT rate.
                                b = (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // As in the VAT-total 'K' variant, the settlement pair here is
                            // computed from the settlement rate and settlement units per rate.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        default:
                            // The default variant takes the unsplit VAT sum for this VAT position.
                            b = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This converts the restricted total to the transaction currency.
                                // Like every VAT and net branch, it uses the VAT rate rather than
                                // the book rate.
                                b = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // The posting depends only on the PLN amounts, as in every branch.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // This mirrors the VAT-total code, but works on net amounts for the register
                // position: an R-suffixed net part for 'O', the remainder for 'K' and the full net
                // total for the default.
                case "80IT(NOG)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // The PLN base for the 'O' variant. Like the VAT branches, it is
                            // recomputed for each currency pair.
                            b = DajSumaKwotNettoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // Net amounts are also converted to the transaction currency with
                                // the VAT rate and transaction units. For example, 1000 at 4.00
                                // per 1 unit gives 250.
                                b = DajSumaKwotNettoR(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = DajSumaKwotNettoR(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            break;
                        case 'K':
                            // This is the net remainder. For example, a total of 1000 and an R
                            // part of 600 give 400, and the 'O' variant of the same line would
                            // post 600.
                            b = DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // The difference is converted as a whole. With the example above
                                // and a rate of 4.00 per 1 unit, 400 becomes 100.
                                b = (DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            // The settlement pair is again derived with the settlement rate and
                            // settlement units per rate.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = (DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        default:
                            // The default variant posts the full net total for the register
                            // position.
                            b = DajSumaKwotNetto(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // The transaction-currency amount for the full net total uses the
                                // same VAT rate and transaction-rate units.
                                b = DajSumaKwotNetto(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // The settlement amount for the full net total is divided by the
                                // settlement rate and multiplied by the settlement units.
                                b = DajSumaKwotNetto(pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // A net total of 0 leaves both PLN sides at zero, so no posting is generated.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
                // These are net amounts for the register position restricted to the scheme line's
                // VAT position, split in the same way as the VAT-position code.
                case "85IT(N)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // This is the R-suffixed net sum for pozVat, recomputed for each of
                            // the three pairs below.
                            b = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This converts the restricted R net sum with the VAT rate and
                                // transaction units. A missing rate or missing units gives 0 for
                                // this pair only.
                                b = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                        case 'K':
                            // This is the net remainder for this VAT position. It added to the 'O'
                            // amount equals the default variant's amount for the same pozVat.
                            b = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // Both restricted sums are recomputed, and their difference is
                                // converted to the transaction currency.
                                b = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;


                            // The settlement pair for this variant uses the settlement rate and
                            // settlement units per rate.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                b = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            break;
                        default:
                            // The default variant takes the full restricted net sum.
                            b = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaPLNMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                            {
                                // This converts the full restricted net sum with the VAT rate and
                                // transaction-rate units.
                                b = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranVAT) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                            {
                                // Settlement conversion for the full restricted net sum. A zero
                                // settlement rate makes this division throw DivideByZeroException.
                                b = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / System.Convert.ToDecimal(naglowekWaluta.kursTranRozl) * System.Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl);
                            }
                            else
                            {
                                b = 0;
                            }
                            vDekret.vDekretKwotaWalRozlWN = definicja.znakWN == (int)CPlusMinus.Plus ? b : -b;
                            vDekret.vDekretKwotaWalRozlMA = definicja.znakMA == (int)CPlusMinus.Plus ? b : -b;
                            break;
                    }

                    // The final branch uses the same rule as all others: post only when a PLN side
                    // is nonzero.
                    if (vDekret != null)
                    {
                        if ((vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        {
                            GenerujDekret(vDekret, definicja);
                        }
                    }
                    break;
            }

        }
    }
}
