/*
 * Turns one document item into posting amounts according to one scheme definition. The amount code
 * and jakKwotaOpiNie pick the base value: the settled R part, the remainder, or the full net,
 * gross or VAT amount. That value is signed separately for the WN and MA sides and converted to
 * the transaction currency and the settlement currency with rates read from naglowekWaluta, header
 * state the class shares across calls. The filled amount object goes to GenerujDekret only when a
 * PLN side is non-zero. Each call builds its own amount object, so separate items or definitions
 * do not affect one another.
 */
using System;
using System.Collections.Generic;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        #region DNNUETSUWDKWPOZ
        // --------------------------------------------------------

        private void OknoDokumentDNNUETSUWDKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja, FKDokPozWaluta pozWal)
        {
            // The amount object is created fresh on every call, so values from an earlier item or
            // definition never carry over. Every handled branch writes all six fields (PLN,
            // transaction currency and settlement currency, each for WN and MA) before
            // GenerujDekret sees them, so nothing relies on default field values.
            VDekretKwota vDekretKwota = null;
            vDekretKwota = new VDekretKwota();
            // kw is reused for three amounts in turn: PLN, then transaction currency, then
            // settlement currency. Each pair of WN/MA assignments must come right after its own
            // computation, because the next step overwrites kw.
            decimal kw = 0;
            // The amount code picks which item amount is posted and which header rate converts it.
            // A code not listed below posts nothing for this item.
            switch (definicja.kwotaKod)
            {
                // Net amounts for these codes are converted to the transaction currency with
                // kursTranKsiegi. The other groups use kursTranVAT for that step.
                case "10DN(ZOB)":
                // A switch on a string uses exact ordinal equality. A code that differs only in
                // letter case or spacing matches no label and posts nothing, and so does a null
                // kwotaKod.
                case "10NU(ZOB)":
                case "10ET(NAL)":
                case "10SU(NAL)":
                case "10WD(NAL)":
                    {
                        // jakKwotaOpiNie must have a value for every code handled in this method,
                        // since .Value throws on null. 'O' takes the R part of the amount, 'K'
                        // takes the full amount minus the R part, and any other character takes
                        // the full amount.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            // The char comparison is case-sensitive, so a lowercase 'o' or 'k'
                            // falls to the default branch and posts the full amount.
                            case 'O':
                                // The 'O' branch posts only the R part of the net amount.
                                kw = pozycja.kwotaPozNettoR.GetValueOrDefault();
                                // A sign code of CPlusMinus.Plus (43, '+') keeps the amount as it is, and any other code
                                // negates it. A null code is coalesced to 0 and also negates. The
                                // WN and MA sides are signed separately. For example, with kw =
                                // 250, znakWN = 43 and znakMA = null, WN gets 250 and MA gets
                                // -250.
                                vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                // Both sides are always filled from the same magnitude, and only
                                // the sign differs. For example, with kw = 250 and both sign codes
                                // equal to CPlusMinus.Plus, WN and MA each get 250.
                                vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // The currency amount is the PLN base divided by the rate, then
                                // multiplied by the conversion unit. For example, 430.00 / 4.30 *
                                // 1 = 100.00, and 430.00 / 430 * 100 also gives 100.00. A missing
                                // header or a missing rate gives 0, and a rate of zero throws
                                // DivideByZeroException. Because division comes first, a quotient
                                // like 100 / 3 is carried at full decimal precision; nothing here
                                // rounds to cents.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue) 
                                {
                                    // Example: R part 860.00, kursTranKsiegi 4.30 and
                                    // kursJednPrzelTran 1 give 860.00 / 4.30 * 1 = 200.00. Each
                                    // rate is passed through Convert.ToDecimal first, so the whole
                                    // calculation runs in decimal arithmetic.
                                    kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    // A zero here does not stop the posting. When the PLN amount
                                    // is non-zero, the posting still goes out with zero currency
                                    // amounts.
                                    kw = 0; 
                                }
 
									// The currency sides use the same sign codes as the PLN sides,
									// so a side that was negated in PLN is also negated in the
									// transaction currency.
									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // The settlement-currency amount uses its own rate pair,
                                // kursTranRozl and kursJednPrzelRozl, and is zero when either is
                                // missing, independently of the transaction-currency amount.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: R part 860.00, kursTranRozl 4.00 and
                                    // kursJednPrzelRozl 1 give 215.00. Because each rate pair is
                                    // tested on its own, the settlement amount can be filled while
                                    // the transaction-currency amount is zero, or the other way
                                    // round.
                                    kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									// This is the last write of the 'O' branch. After it, kw is
									// not read again until the next call.
									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            // Reached only for codes of the first group. The 'K' branches of the
                            // other groups follow the same three-step pattern with their own base
                            // amounts and rates.
                            case 'K':
                                // The 'K' branch posts what is left after the R part. For example,
                                // net 1000.00 with R part 600.00 gives 400.00. If the R part
                                // exceeds the net, kw is negative and the signs below flip again.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
                                // A negative remainder, where the R part exceeds the full amount,
                                // reaches these lines unchanged, so a Plus side posts a negative
                                // value and the other side a positive one.
                                vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // The difference is computed again from the item fields here, not
                                // taken from kw. At this point kw still holds the same value, but
                                // the settlement step further down cannot reuse it.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: net 1000.00, R part 600.00, kursTranKsiegi 4.00 and
                                    // unit 1 give (1000.00 - 600.00) / 4.00 * 1 = 100.00.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else
                                {
									        // With no header or a missing rate, both
									        // transaction-currency sides become zero while the PLN
									        // sides keep the remainder.
									        kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // The remainder must be computed again from the item, because
                                    // kw now holds the transaction-currency value. Converting kw
                                    // itself would apply a second rate to an amount that was
                                    // already converted.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else
                                {
									        // A missing settlement rate zeroes only the settlement
									        // sides. The PLN and transaction-currency values
									        // written above stay as they are.
									        kw = 0;
                                }

									// These writes complete all six fields for the 'K' branch
									// before the posting check that follows the switch.
									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            // Covers every character other than 'O' and 'K'. A null jakKwotaOpiNie
                            // never gets here, because .Value has already thrown.
                            default:
                                // Any other choice posts the full net amount.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault();
								// Example: net 500.00 with znakWN equal to CPlusMinus.Plus and
								// znakMA equal to any other code gives WN 500.00 and MA -500.00.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
						        
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: net 500.00, kursTranKsiegi 5.00 and unit 1 give
                                    // 100.00. With a unit of 100 and a rate quoted per 100 units,
                                    // such as 500, the result is the same 100.00.
                                    kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else
                                {
									        // The transaction-currency sides become zero here, but
									        // the PLN sides written above are kept.
									        kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                
                                // Uses the settlement rate pair, never the booking rate, so the
                                // two currency amounts can differ even when the item net is the
                                // same.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: net 500.00, kursTranRozl 2.50 and unit 1 give
                                    // 200.00.
                                    kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									// Last write for the default branch. All six fields are now
									// set, and control goes on to the posting check.
									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // A posting is generated only when at least one PLN side is non-zero, so
                        // non-zero currency amounts are dropped when the PLN amount is zero. The
                        // sign only flips the amount, so both PLN sides are zero exactly when the
                        // base amount is zero. vDekretKwota is created at the top of the method
                        // and is never null here.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            // Called at most once per call of this method, and only with the fully
                            // filled amount object, together with the same definition and item
                            // that produced it.
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        // Ends the first group. Without this break C# would reject the
                        // fall-through into the next case label.
                        break;
                    }
                // Gross amounts, converted to the transaction currency with kursTranVAT.
                case "20DN(B)":
                // Gross group. Its branches read kwotaPozBrutto and kwotaPozBruttoR instead of the
                // net fields, and otherwise follow the same steps as the first group.
                case "20NU(B)":
                    {
                        // The same three-way choice as above, and again .Value throws when
                        // jakKwotaOpiNie is null.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // Settled part of the gross amount.
                                kw = pozycja.kwotaPozBruttoR.GetValueOrDefault();
								// PLN sides take the settled gross exactly as stored, with no
								// rounding or conversion.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // Example: settled gross 1230.00, kursTranVAT 4.10 and unit 1 give
                                // 300.00. The test checks kursTranVAT, so a missing kursTranVAT
                                // zeroes this amount even when kursTranKsiegi is present.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    kw = pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // Example: settled gross 1230.00 with kursTranRozl 4.00 gives
                                // 307.50.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    kw = pozycja.kwotaPozBruttoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									// Completes the 'O' branch for gross amounts. The posting
									// check after the switch decides whether any of these values
									// is used.
									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            case 'K':
                                // Remaining gross. For example, gross 1230.00 with R part 1230.00
                                // gives 0, and then no posting is generated.
                                kw = pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault();
								// A zero remainder leaves both PLN sides at zero, which later
								// suppresses the posting even if the currency amounts are
								// non-zero.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: gross 1230.00, R part 410.00, kursTranVAT 4.10 and
                                    // unit 1 give 820.00 / 4.10 = 200.00.
                                    kw = (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                // This test is independent of the kursTranVAT test above, so a
                                // header with only settlement rates still yields a settlement
                                // amount for the remainder.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // The remainder is recomputed here because kw holds the
                                    // converted transaction amount at this point.
                                    kw = (pozycja.kwotaPozBrutto.GetValueOrDefault() - pozycja.kwotaPozBruttoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else
                                {
									kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            // Full gross amount for any character other than 'O' and 'K'.
                            default:
                                // Full gross amount.
                                kw = pozycja.kwotaPozBrutto.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: gross 2460.00, kursTranVAT 4.10 and unit 1 give
                                    // 600.00.
                                    kw = pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: gross 2460.00 with kursTranRozl 4.00 and unit 1
                                    // gives 615.00.
                                    kw = pozycja.kwotaPozBrutto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // The same gating as in the first group: if both PLN sides are zero,
                        // nothing is posted for this item and definition.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        break;
                    }
                // VAT amounts, converted with kursTranVAT. The amounts taken match the "40" group
                // except in the full-amount branch.
                case "30DN(VOG)":
                // Reads kwotaPozVat and kwotaPozVatR, and converts with kursTranVAT for the
                // transaction currency.
                case "30NU(VOG)":
                    {
                        // The branch choice again depends on jakKwotaOpiNie having a value.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
								// Settled part of the VAT amount.
								kw = pozycja.kwotaPozVatR.GetValueOrDefault();
								// The settled VAT is posted in PLN as stored, signed per side.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: settled VAT 230.00, kursTranVAT 4.60 and unit 1
                                    // give 50.00.
                                    kw = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: settled VAT 230.00 with kursTranRozl 4.00 gives
                                    // 57.50.
                                    kw = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            case 'K':
                                // Remaining VAT, full minus R part. For example, 230.00 - 100.00 =
                                // 130.00.
                                kw = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
						     
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: VAT 230.00, R part 100.00 and kursTranVAT 4.00 give
                                    // 130.00 / 4.00 = 32.50.
                                    kw = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Recomputed from the item fields, because kw now holds the
                                    // transaction-currency value.
                                    kw = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            default:
                                // Full VAT amount.
                                kw = pozycja.kwotaPozVat.GetValueOrDefault();
								// A VAT-free item has a zero VAT amount, so this branch leaves
								// both PLN sides at zero and no posting is generated.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
	
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: VAT 460.00, kursTranVAT 4.60 and unit 1 give
                                    // 100.00.
                                    kw = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: VAT 460.00 with kursTranRozl 4.00 gives 115.00.
                                    kw = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // VAT postings are gated the same way, so a zero PLN VAT amount produces
                        // no posting.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        break;
                    }
                // VAT amounts, taken the same way as the "30" group.
                case "40DN(V)":
                // This group shares the VAT fields and rate choices of the group above, so a
                // change to one usually needs the same change in the other.
                case "40NU(V)":
                    {
                        // The branch choice again needs a non-null jakKwotaOpiNie.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // Settled part of the VAT amount.
                                kw = pozycja.kwotaPozVatR.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: settled VAT 92.00, kursTranVAT 4.60 and unit 1 give
                                    // 20.00.
                                    kw = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: settled VAT 92.00 with kursTranRozl 4.00 gives
                                    // 23.00.
                                    kw = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            case 'K':
                                // Remaining VAT, full minus R part.
                                kw = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Converts the VAT remainder with kursTranVAT and
                                    // kursJednPrzelTran, the same rate pair as the settled branch.
                                    kw = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Recomputed from the item, because kw was overwritten with
                                    // the transaction-currency value.
                                    kw = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            default:
                                // Full VAT amount.
                                kw = pozycja.kwotaPozVat.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: VAT 46.00, kursTranVAT 4.60 and unit 1 give 10.00.
                                    kw = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: VAT 46.00 with kursTranRozl 4.00 gives 11.50.
                                    kw = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // A single posting at most per call, and only when the PLN VAT amount is
                        // non-zero.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        break;
                    }
                // Net amounts converted with kursTranVAT. This group's full-amount branch is the
                // only one that reads pozWal.
                case "50DN(NOG)":
                // These labels share one block, so every code listed here gets exactly the same
                // amounts.
                case "50NU(NOG)":
                case "20ET(NOG)":
                case "20SU(NOG)":
                case "20WD(NOG)":
                    {
                        // The branch choice needs a non-null jakKwotaOpiNie, as in every group.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // Settled part of the net amount.
                                kw = pozycja.kwotaPozNettoR.GetValueOrDefault();
                                // The 'O' branch of this group does not read pozWal, even for a
                                // foreign transaction currency, so the PLN amount is always the
                                // item's settled net.
                                vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: settled net 800.00, kursTranVAT 4.00 and unit 1
                                    // give 200.00.
                                    kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
	                                // Example: settled net 800.00 with kursTranRozl 3.20 and unit
	                                // 1 gives 250.00.
	                                kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            case 'K':
                                // Remaining net, full minus R part.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: net 1000.00, R part 200.00 and kursTranVAT 4.00
                                    // give 200.00.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Recomputed from the item net, because kw holds the converted
                                    // transaction value here.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else
                                {
									kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            default:
                                // Starts as the item's net. It is replaced only in the
                                // foreign-currency case below.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault();  
 
                                // In the full-amount branch of this group, a transaction currency
                                // other than "PLN" with both book rates present makes the PLN
                                // amount pozWal.kwotaPozNettoPlnKsiegi rather than the item's own
                                // net. .Value throws when that amount is null, so pozWal and its
                                // booked PLN net must be filled whenever this condition holds. The
                                // comparison is case-sensitive, and a null currency symbol counts
                                // as foreign.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue && naglowekWaluta.syWalTran != "PLN")
                                {
                                    // Example: item net 1000.00 and a booked PLN net of 1012.50
                                    // give PLN sides of 1012.50 instead of 1000.00. With no header
                                    // or a missing booking rate this line is skipped, and the
                                    // item's own net stays.
                                    kw = pozWal.kwotaPozNettoPlnKsiegi.Value;  
                                } 
                            
                                // The PLN sides use whichever base was chosen above, so the
                                // posting check after the switch tests that base and not always
                                // the item's own net.
                                vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								

                                // This test checks kursTranVAT, while the PLN override above
                                // checked kursTranKsiegi, so the two can apply under different
                                // conditions. For a foreign currency the base is pozWal's booked
                                // PLN net, read with GetValueOrDefault, so a null value gives 0
                                // here, unlike the .Value read above. For "PLN" the base is the
                                // item's own net.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: booked PLN net 1012.50, kursTranVAT 4.05 and unit 1
                                    // give 250.00. With a null booked value the result is 0, and
                                    // the posting can still go out when the PLN sides are
                                    // non-zero.
                                    if (naglowekWaluta.syWalTran != "PLN")
                                    {
                                        kw = pozWal.kwotaPozNettoPlnKsiegi.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);  
                                    } else 
                                    {
                                        // A transaction currency of exactly "PLN" converts the
                                        // item's own net with kursTranVAT and the unit. For
                                        // example, net 1000.00 with rate 1 and unit 1 stays
                                        // 1000.00.
                                        kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);  
                                    }
                                }
                                else {
                                    // With no header or a missing VAT rate, both
                                    // transaction-currency sides are zero whatever base was used
                                    // for the PLN amount.
                                    kw = 0;
                                }
						        
                                vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                
                                // The settlement-currency amount always starts from the item's own
                                // net, even when the PLN and transaction amounts above were based
                                // on pozWal's booked value.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: item net 1000.00, kursTranRozl 4.00 and unit 1 give
                                    // 250.00, even when the PLN sides above show a booked value
                                    // such as 1012.50.
                                    kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // The gating tests the PLN sides, which in this group's full-amount branch
                        // may hold pozWal's booked net rather than the item net.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        break;
                    }
                // Net amounts converted with kursTranVAT. The branches match the "50" group except
                // that the full-amount branch always uses the item's net and never reads pozWal.
                case "60DN(N)":
                // Net amounts again, with kursTranVAT for the transaction currency and the
                // settlement pair for settlement.
                case "60NU(N)":
                    {
                        // The branch choice needs a non-null jakKwotaOpiNie here too.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // Settled part of the net amount.
                                kw = pozycja.kwotaPozNettoR.GetValueOrDefault();
								// Settled net in PLN as stored, signed per side.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: settled net 600.00, kursTranVAT 4.00 and unit 1
                                    // give 150.00.
                                    kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: settled net 600.00 with kursTranRozl 3.00 and unit
                                    // 1 gives 200.00.
                                    kw = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else
                                {
									        kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            case 'K':
                                // Remaining net, full minus R part. For example, 1000.00 - 250.00
                                // = 750.00.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: the remainder 750.00 with kursTranVAT 3.75 and unit
                                    // 1 gives 200.00.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Recomputed from the item fields, because kw now holds the
                                    // transaction-currency value.
                                    kw = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else
                                {
									kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                            default:
                                // Full net amount, converted with the same rates as the settled
                                // branch.
                                kw = pozycja.kwotaPozNetto.GetValueOrDefault();
								// The PLN sides are the item's own net, whatever the transaction
								// currency is.
								vDekretKwota.vDekretKwotaPLNWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
								vDekretKwota.vDekretKwotaPLNMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                {
                                    // Example: net 1000.00, kursTranVAT 4.00 and unit 1 give
                                    // 250.00.
                                    kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                }
                                else {
                                    kw = 0; 
                                }

									vDekretKwota.vDekretKwotaWalWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);

                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                {
                                    // Example: net 1000.00 with kursTranRozl 5.00 and unit 1 gives
                                    // 200.00.
                                    kw = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                }
                                else { 
                                    kw = 0;
                                }

									vDekretKwota.vDekretKwotaWalRozlWN = ((definicja.znakWN ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
									vDekretKwota.vDekretKwotaWalRozlMA = ((definicja.znakMA ?? 0) == (int)CPlusMinus.Plus ? kw : -kw);
                                break;
                        }
                        // The last group is gated like the others: a zero PLN net means no
                        // posting.
                        if ((vDekretKwota != null) && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        {
                            GenerujDekret(vDekretKwota, definicja, pozycja);
                        }
                        // After this group the outer switch ends. Codes not listed above never
                        // create a posting and leave the amount object unused.
                        break;
                    }
            }
        }

        #endregion

    }
}
