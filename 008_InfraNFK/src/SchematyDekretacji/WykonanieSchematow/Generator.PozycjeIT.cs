/*
 * Turns one document item into at most one accounting entry, chosen by the posting rule's amount
 * code and, for the VAT and net codes, by its paid/unpaid mode. Control enters OknoDokumentITKWPOZ
 * and branches on definicja.kwotaKod. Header-level codes go to OknoDokumentITKWNAG. The zero codes
 * post nothing. The VAT and net codes fill a fresh VDekretKwota with a PLN amount, a
 * transaction-currency amount and a settlement-currency amount, then call GenerujDekret. The
 * currency amounts read the shared naglowekWaluta field, which must hold the current header's
 * rates before the call, or they come out as 0.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;



namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Builds and posts one accounting entry for a single document item under one posting rule.
        /// Which item amount is used depends on the rule's amount code and on jakKwotaOpiNie. The
        /// chosen amount is written in the base amount (PLN fields), the transaction currency and
        /// the settlement currency, each with its debit (WN) and credit (MA) sign applied.
        /// </summary>
        private void OknoDokumentITKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja)
        {
            // A fresh amount holder is used on each call, so values from an earlier item never
            // carry over. Amounts that a branch does not assign keep their default.
            VDekretKwota dekretKwota = new VDekretKwota();
            string definicjaEwidencjiVat = definicja.pozEwVat;
            // Reused for each currency in turn. Every step assigns it before it is read, so no
            // value leaks from the PLN step into a currency step.
            decimal wartosc = 0;
            // Holds the sign setting of one side at a time. Each sign test assigns znakWN or
            // znakMA into it inside the expression and then reads it, so it carries no meaning
            // between statements.
            int? zn;
            // The amount code is matched as an exact, case-sensitive string. A code that matches
            // no case leaves the switch at once: no amount is computed, GenerujDekret is not
            // called, no header method runs, and no exception is raised, so the item is skipped
            // without any sign.
            switch (definicja.kwotaKod)
            {
                case "10IT(ZOB)":
                    dekretKwota.vDekretKwotaPLNWN = 0;
                    dekretKwota.vDekretKwotaPLNMA = 0;
                    dekretKwota.vDekretKwotaWalWN = 0;
                    dekretKwota.vDekretKwotaWalMA = 0;
                    dekretKwota.vDekretKwotaWalRozlWN = 0;
                    dekretKwota.vDekretKwotaWalRozlMA = 0;

                    // Posting depends only on the PLN amounts. Currency amounts alone never cause
                    // an entry. Here every amount has just been set to 0, so this rule code never
                    // posts.
                    if (dekretKwota != null && (dekretKwota.vDekretKwotaPLNWN != 0 || dekretKwota.vDekretKwotaPLNMA != 0))
                        GenerujDekret(dekretKwota, definicja, pozycja);
                    // Leaving here also skips OknoDokumentITKWNAG, so this code produces neither
                    // an item entry nor a header entry from this method.
                    break;
                case "20IT(WD)":
                    dekretKwota.vDekretKwotaPLNWN = 0;
                    dekretKwota.vDekretKwotaPLNMA = 0;
                    dekretKwota.vDekretKwotaWalWN = 0;
                    dekretKwota.vDekretKwotaWalMA = 0;
                    dekretKwota.vDekretKwotaWalRozlWN = 0;
                    dekretKwota.vDekretKwotaWalRozlMA = 0;
                    // Like the rule above, every amount is set to 0, so no entry is ever posted
                    // for this code.
                    if (dekretKwota != null && (dekretKwota.vDekretKwotaPLNWN != 0 || dekretKwota.vDekretKwotaPLNMA != 0))
                        GenerujDekret(dekretKwota, definicja, pozycja);
                    // As with the code above, nothing reaches GenerujDekret or the header path
                    // from this branch.
                    break;
                // All six codes share one body. The item's amounts are never read for them, and
                // the PLN non-zero check used by the item-level rules is not applied here. Any
                // such condition is left to OknoDokumentITKWNAG.
                case "30IT(KTZ)":
                case "40IT(KTK)":
                case "50IT(CLO)":
                case "90IT(OPM)":
                case "99IT(KD)":
                case "60IT(AKCYZA)":
                    // These amount codes are taken from the document header and not from the item,
                    // so the item is not passed on.
                    OknoDokumentITKWNAG(definicja);
                    // This method posts nothing itself for these codes. Any entry comes only from
                    // OknoDokumentITKWNAG, which is called once for each item that reaches this
                    // branch.
                    break;
                // Works on the item's VAT amounts. Paid mode 'O' uses kwotaPozVatR, correction
                // mode 'K' uses kwotaPozVat minus kwotaPozVatR, and every other mode uses
                // kwotaPozVat. Each mode fills all six amount fields before the shared posting
                // check below.
                case "70IT(VOG)":
                    // Value throws InvalidOperationException when the rule has no paid/unpaid mode
                    // set. Any mode other than 'O' or 'K' falls through to the unpaid branch.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // GetValueOrDefault turns an unset kwotaPozVatR into 0. Negating 0 still
                        // compares equal to 0, so such an item leaves both PLN sides at 0 and the
                        // check after the mode switch posts nothing.
                        case 'O':
                            //oplacona pozycja - PodVatR z WKOW - POZ
                            wartosc = pozycja.kwotaPozVatR.GetValueOrDefault();
                            // The sign rule used in every branch: a sign value of CPlusMinus.Plus (43, '+') keeps the
                            // amount as it is. Any other value, including null, negates it. WN and
                            // MA are signed on their own, so one rule can post the same amount
                            // positive on one side and negative on the other.
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            // Worked case: wartosc 120, znakWN set to CPlusMinus.Plus, znakMA
                            // anything else. The result is PLN WN 120 and PLN MA -120. With both
                            // signs set to CPlusMinus.Plus, the same 120 lands on both sides.
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            // The transaction-currency amount is derived only when the header
                            // exists and both rates are set; otherwise it is 0, while the PLN
                            // amount is still posted. The division comes first: 1000 / 4.0 * 1 =
                            // 250. A stored rate of 0 makes the decimal division throw
                            // DivideByZeroException, and nothing is posted.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            // The currency amounts go through the same sign test as the PLN
                            // amounts, so the WN/MA sign pattern of all three amount pairs always
                            // matches.
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // The settlement-currency amount uses its own pair of rates and has
                            // the same fallback to 0. It can therefore be missing while the
                            // transaction-currency amount is present, or the other way round.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            // Worked case: kwotaPozVatR 500, kursTranRozl 2.5, kursJednPrzelRozl
                            // 100 gives 500 / 2.5 * 100 = 20000. A rate small enough to push the
                            // quotient past the decimal range makes the division throw
                            // OverflowException, and nothing is posted.
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Correction mode works on the difference between the full and paid VAT.
                        // For example, kwotaPozVat 230 and kwotaPozVatR 180 give 50. If the paid
                        // value is larger, the difference is negative before the sign rule is
                        // applied. An unset value counts as 0, so kwotaPozVat unset with
                        // kwotaPozVatR 100 gives -100.
                        case 'K':
                            //korekta oplaconej pozycji - roznica miedzy PodVat i PodVatR z WKOW - POZ
                            wartosc = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // The difference is computed again from the item. At this point
                            // wartosc still holds the same unsigned PLN difference, because signs
                            // are applied only when writing into dekretKwota. Since the decimal
                            // quotient is rounded to 28–29 digits before the multiplication, a
                            // rate of 3 with a multiplier of 3 turns 100 into a value just under
                            // 100 rather than exactly 100.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            // Signed with the same znakWN/znakMA test as the PLN correction above,
                            // so a negative difference with a CPlusMinus.Plus sign stays negative
                            // here too.
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            // Uses the settlement pair kursTranRozl and kursJednPrzelRozl. Either
                            // rate being unset zeroes only the settlement amounts and leaves the
                            // transaction amounts above as they are.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Unpaid mode and the catch-all share one body. Any mode letter other than
                        // 'O' or 'K', including a lowercase 'o' or 'k', takes the full kwotaPozVat
                        // as if the item were unpaid.
                        case 'R':
                        default:
                            //nieoplacona pozycja - PodVat z POZ
                            wartosc = pozycja.kwotaPozVat.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // Same conversion as in the other modes, but on the full kwotaPozVat.
                            // For example, 400 / 4 * 1 = 100 in the transaction currency, while
                            // PLN stays 400.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // The settlement amount comes from kwotaPozVat again, not from the
                            // transaction amount just computed, so the two currency amounts never
                            // depend on each other.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                    }

                    // Reached after every mode branch. A correction that works out to exactly 0 in
                    // PLN produces no entry.
                    if (dekretKwota != null && (dekretKwota.vDekretKwotaPLNWN != 0 || dekretKwota.vDekretKwotaPLNMA != 0))
                        GenerujDekret(dekretKwota, definicja, pozycja);

                    // After this break, dekretKwota is no longer used. Each call builds its own,
                    // so nothing from this item reaches the next call.
                    break;
                // Computes, branch by branch, exactly the same amounts from the same item fields
                // and rates as 70IT(VOG). The two codes differ only in the rule passed to
                // GenerujDekret. Reading jakKwotaOpiNie.Value throws here in the same way when the
                // mode is unset.
                case "75IT(V)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Paid mode: the paid VAT kwotaPozVatR drives all three amount pairs.
                        case 'O':
                            //oplacona pozycja - PodVatR z WKOW - POZ
                            wartosc = pozycja.kwotaPozVatR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;


                            // Worked case: kwotaPozVatR 300 with kursTranRozl 1.5 and
                            // kursJednPrzelRozl 1 gives 200, which is then signed per side.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozVatR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Correction mode: the difference between the full and paid VAT. Equal
                        // values give 0 on every side, and the posting check then skips the item.
                        case 'K':
                            //korekta oplaconej pozycji - roznica miedzy PodVat i PodVatR z WKOW - POZ
                            wartosc = pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;


                            // The same difference is converted with the transaction rates. An
                            // unset rate zeroes only the currency amounts, so the PLN difference
                            // can still be posted alone.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = (pozycja.kwotaPozVat.GetValueOrDefault() - pozycja.kwotaPozVatR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Any mode other than 'O' or 'K' uses the full kwotaPozVat here, as in
                        // 70IT(VOG).
                        case 'R':
                        default:
                            //nieoplacona pozycja - PodVat z POZ
                            wartosc = pozycja.kwotaPozVat.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // The settlement conversion is independent of the transaction
                            // conversion above. Each checks its own pair of rates.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozVat.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                    }
                    // Only the PLN pair decides whether this VAT entry is posted. A non-zero
                    // currency amount with a zero PLN amount is dropped.
                    if (dekretKwota != null && (dekretKwota.vDekretKwotaPLNWN != 0 || dekretKwota.vDekretKwotaPLNMA != 0))
                        GenerujDekret(dekretKwota, definicja, pozycja);

                    break;
                // Uses the net amounts kwotaPozNettoR and kwotaPozNetto instead of the VAT
                // amounts, with the same mode selection. The transaction-currency conversion still
                // divides by kursTranVAT, so net and VAT amounts share one transaction rate.
                case "80IT(NOG)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Worked case: kwotaPozNettoR 1000 with naglowekWaluta null gives PLN WN
                        // and MA of ±1000 with both currency pairs 0, and the entry is still
                        // posted because PLN is non-zero.
                        case 'O':
                            //oplacona pozycja - KwotaNettoR z WKOW - POZ
                            wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;


                            // The settlement rates must both be set here. Otherwise the settlement
                            // pair is 0 even when the transaction pair was converted above.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Worked case: kwotaPozNetto 800 and kwotaPozNettoR 800 give 0 in PLN and
                        // in both currencies, so no entry is posted for this item.
                        case 'K':
                            //korekta oplaconej pozycji - roznica miedzy KwotaNetto i KwotaNettoR z WKOW - POZ
                            wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;


                            // The net difference is recomputed from the item rather than read from
                            // wartosc, then divided by kursTranVAT and multiplied by
                            // kursJednPrzelTran.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Unpaid mode and every unrecognised mode letter take the full
                        // kwotaPozNetto.
                        case 'R':
                        default:
                            //nieoplacona pozycja - KwotaNetto z POZ
                            wartosc = pozycja.kwotaPozNetto.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // Example: kwotaPozNetto 900, kursTranVAT 4.5, kursJednPrzelTran 1
                            // gives a transaction amount of 200.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // A stored settlement rate of 0 makes this division throw
                            // DivideByZeroException. The PLN and transaction amounts already
                            // filled are then never posted.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                    }

                    // Same PLN-only posting check as for the VAT codes.
                    if (dekretKwota != null && (dekretKwota.vDekretKwotaPLNWN != 0 || dekretKwota.vDekretKwotaPLNMA != 0))
                        GenerujDekret(dekretKwota, definicja, pozycja);

                    break;
                // Computes the same net amounts from the same fields and rates as 80IT(NOG). Only
                // the rule handed to GenerujDekret differs. An unset jakKwotaOpiNie throws when
                // its Value is read, as in the other item-level codes.
                case "85IT(N)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Paid mode: the paid net amount kwotaPozNettoR feeds all three amount
                        // pairs.
                        case 'O':
                            //oplacona pozycja - KwotaNettoR z WKOW - POZ
                            wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // Settlement conversion of the paid net amount. It is 0 when
                            // naglowekWaluta is null or either settlement rate is unset.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozNettoR.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Correction mode: kwotaPozNetto minus kwotaPozNettoR, each counted as 0
                        // when unset. For example, 500 and 650 give -150 before the sign test.
                        case 'K':
                            //korekta oplaconej pozycji - roznica miedzy KwotaNetto i KwotaNettoR z WKOW - POZ
                            wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;


                            // The correction difference is converted with the transaction rates.
                            // Division comes before multiplication, as in every currency step.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = (pozycja.kwotaPozNetto.GetValueOrDefault() - pozycja.kwotaPozNettoR.GetValueOrDefault()) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                        // Every mode other than 'O' or 'K' falls back to the full kwotaPozNetto.
                        case 'R':
                        default:
                            //nieoplacona pozycja - KwotaNetto z POZ
                            wartosc = pozycja.kwotaPozNetto.GetValueOrDefault();
                            dekretKwota.vDekretKwotaPLNWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaPLNMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;

                            // The last currency step for this code. It uses kwotaPozNetto and the
                            // settlement rates, independently of the transaction amount.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                wartosc = pozycja.kwotaPozNetto.GetValueOrDefault() / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else wartosc = 0;
                            dekretKwota.vDekretKwotaWalRozlWN = (zn = definicja.znakWN) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            dekretKwota.vDekretKwotaWalRozlMA = (zn = definicja.znakMA) != null && zn.GetValueOrDefault() == (int)CPlusMinus.Plus ? wartosc : -wartosc;
                            break;
                    }

                    // Same posting condition as in the other rules. An entry is posted when either
                    // PLN side is non-zero, even if the currency amounts are 0 because rates are
                    // missing.
                    if (dekretKwota != null)
                        if (dekretKwota.vDekretKwotaPLNWN != 0 ||
                            dekretKwota.vDekretKwotaPLNMA != 0)
                            GenerujDekret(dekretKwota, definicja, pozycja);
                    // Last case of the amount-code switch. Reaching here ends the method; any
                    // other code has already fallen out of the switch without effect.
                    break;
            }
        }
    }
}
