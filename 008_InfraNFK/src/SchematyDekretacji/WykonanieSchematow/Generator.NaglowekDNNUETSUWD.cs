/*
 * Computes one header-level ledger entry for the DN, NU, ET, SU and WD document kinds from one
 * posting-scheme line; the document-kind dispatcher reaches it when the amount mode is header
 * amount. The amount code picks a group of item sums: net, gross, VAT total, or VAT or net for one
 * VAT position. jakKwotaOpiNie then picks the settled part, the remainder or the full amount of
 * that group. The PLN amount is converted into a book-currency and a settlement-currency amount
 * with the rates in the shared naglowekWaluta field, which is read directly and never filled here.
 * Each side is signed by the scheme, and GenerujDekret is called only for a non-zero PLN amount.
 */
using System;
using Infra;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using C1.Win.C1FlexGrid;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Turns one posting-scheme line into at most one ledger entry. The scheme line supplies
        /// the amount code, the sign for each side and the amount mode; the rates come from
        /// naglowekWaluta. An unlisted kwotaKod posts nothing.
        /// </summary>
        private void OknoDokumentDNNUETSUWDKWNAG(FKSchematyDef definicja)
        {
            #region Wersja X.2015
            // One entry object serves the whole call. Only one kwotaKod case runs, so at most one
            // GenerujDekret call is made per invocation.
            VDekretKwota vDekret = new VDekretKwota();
            // pozEwVat is read once and passed to every sum helper below, so all amounts of one
            // invocation use the same register selection. For DajSumaKwotVatR, a null or empty
            // value sums the VAT of every item of the header.
            string pozEwVat = definicja.pozEwVat;
            // This holds the PLN amount first and is then overwritten with each foreign amount in
            // turn. Each branch recomputes it from the sums and does not carry it over.
            decimal kwotaPLN = 0;
            // The switch compares kwotaKod with exact, case-sensitive strings. A code with
            // different letter case or extra spacing falls to the default branch and posts
            // nothing.
            switch (definicja.kwotaKod)
            {
                // Net codes from several document kinds share one computation. In this group the
                // foreign book amount uses kursTranKsiegi, whereas group 50 uses kursTranVAT for
                // the same net sums.
                case "10DN(ZOB)":
                // 10NU(ZOB) takes the DN net computation unchanged. The ET, SU and WD labels that
                // follow join the same branch.
                case "10NU(ZOB)":
                case "10ET(NAL)":
                case "10SU(NAL)":
                // Any code listed in this group gets the book-rate conversion, kursTranKsiegi,
                // rather than the VAT-rate conversion used by group 50.
                case "10WD(NAL)":
                    // definicja.jakKwotaOpiNie is read through .Value, so a null mode throws
                    // InvalidOperationException before any amount is computed. The same applies to
                    // every group below.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Mode 'O' posts only the settled part, using the R-suffixed sums.
                        case 'O':
                            // If the settled net sum is negative, a '+' sign keeps it negative.
                            // For example, -50 with znakWN '+' posts -50 on the debit side rather
                            // than moving the amount to the other side.
                            kwotaPLN = DajSumaKwotNettoR(pozEwVat);
                            // The value is kept only when the sign equals CPlusMinus.Plus. Any
                            // other stored value negates it. The debit and credit sides are signed
                            // independently, so one entry can carry the same amount on both sides
                            // with different signs.
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // Casting CPlusMinus.Plus to int gives the character code of '+'. This
                            // comparison therefore matches the same '+' test written with a char
                            // literal elsewhere in the class.
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The foreign amount equals the PLN amount divided by the rate,
                            // multiplied by the unit multiplier. For example, 4000 / 4.0000 * 1 =
                            // 1000. With a multiplier of 100 and a rate of 400, 4000 / 400 * 100
                            // also gives 1000. A rate of zero makes the decimal division throw
                            // DivideByZeroException. The rates are converted with
                            // Convert.ToDecimal, so a fractional rate may carry conversion
                            // rounding into the result.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            // kwotaPLN is reused here to hold the foreign amount. From this point
                            // it no longer holds the PLN value written above.
                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // With a positive rate and multiplier, the foreign amount on each side
                            // has the same sign as the PLN amount on that side, because both use
                            // the same scheme sign.
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The settlement amount uses the settlement rate pair, kursTranRozl
                            // and kursJednPrzelRozl, not the book pair. If either is missing, the
                            // settlement fields become 0, while the book-currency fields keep
                            // their value.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            // The settlement-currency fields are signed with the same scheme signs
                            // as the PLN fields.
                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // All six amount fields have now been written in this branch, each
                            // with a computed value or with 0.
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // Leaving the inner switch goes to the shared posting check after it,
                            // not straight to the end of the method.
                            break;
                        // Mode 'K' posts the remainder, which is the full sum minus the settled
                        // part. For example, 1000 - 600 = 400. The remainder is negative when the
                        // settled part exceeds the full sum. It is posted as is, with only the
                        // scheme sign applied.
                        case 'K':
                            // The full and the settled net sums come from separate calls with the
                            // same pozEwVat filter, so both parts of the subtraction cover the
                            // same register selection.
                            kwotaPLN = DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat);
                            // A remainder of 0, as on a fully settled document, leaves both PLN
                            // fields at 0, and the posting check below then skips the entry.
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The remainder is divided as a whole. For 1000 - 600 at rate 4.0 and
                            // multiplier 1, the foreign amount is 400 / 4 * 1 = 100.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value)) * Convert.ToDecimal((naglowekWaluta.kursJednPrzelTran.Value));
                            else kwotaPLN = 0;

                            // No rounding is applied to the quotient. For example, 1000 / 3 at
                            // multiplier 1 is stored with its full decimal fraction.
                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // A multiplier of 0 makes the foreign amount 0, while the PLN amount
                            // above is still posted.
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The settlement remainder is recomputed from fresh sum calls instead
                            // of from kwotaPLN, because kwotaPLN now holds the foreign book amount
                            // and no longer the PLN remainder.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal((naglowekWaluta.kursJednPrzelRozl.Value));
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN); 
                            break;
                        // 'R' and any unrecognised mode character both post the full amount.
                        case 'R':
                        // Because default shares this body with 'R', a mistyped mode character
                        // cannot switch the entry off. It still produces the full amount.
                        default:
                            // This plain net sum stays in use for a PLN document, or when
                            // naglowekWaluta or either book rate field is missing. The override
                            // below replaces it only for another transaction currency.
                            kwotaPLN = DajSumaKwotNetto(pozEwVat);
                            // For a transaction currency other than PLN, with both book rate
                            // fields present, the PLN amount is taken from DajSumaKwotNettoKsiegi
                            // instead of DajSumaKwotNetto. This happens only in the full-amount
                            // branch of the net group 10. The foreign amount at line 97 follows
                            // the same choice.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null && naglowekWaluta.syWalTran != "PLN")
                                kwotaPLN = DajSumaKwotNettoKsiegi(pozEwVat);

                            // The PLN fields are written after the override, so they receive
                            // DajSumaKwotNettoKsiegi for a foreign document and DajSumaKwotNetto
                            // otherwise. The currency test compares syWalTran with "PLN" exactly,
                            // so any other spelling counts as foreign.
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The nested if binds to the outer condition, and the else at the
                            // bottom belongs to the outer if. A PLN document with rates is still
                            // converted, using DajSumaKwotNetto. Only missing rates give 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null)
                                if (naglowekWaluta.syWalTran != "PLN")
                                    kwotaPLN = DajSumaKwotNettoKsiegi(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else kwotaPLN = DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwotaPLN = 0;

                            // For a foreign document the foreign amount is derived from the book
                            // sum. A book sum of 4300 at rate 4.3 and multiplier 1 gives 1000.
                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);


                            // Unlike the book amount above, the settlement amount always starts
                            // from DajSumaKwotNetto. This holds even when the transaction currency
                            // is not PLN and the book sum was used for the PLN fields.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // Posting depends only on the PLN amounts. A line whose PLN amount is zero is
                    // never posted, even when a foreign amount came out non-zero. When rates are
                    // missing, the PLN amount is still posted and its foreign fields stay 0.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);

                    break;
                // Gross group. It follows the same three modes as the net group, but reads the
                // Brutto sums.
                case "20DN(B)":
                // 20NU(B) shares the gross computation with 20DN(B). No ET, SU or WD code reaches
                // this group; those kinds use the 20 prefix for their net codes, which belong to
                // group 50.
                case "20NU(B)":
                    // As in the net group, the mode character selects which gross sum feeds all
                    // three amount pairs.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // DajSumaKwotBruttoR supplies the settled gross part for the pozEwVat
                            // selection. This branch calls it three times, once for each amount
                            // pair.
                            kwotaPLN = DajSumaKwotBruttoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            // Gross entries follow the same per-side sign rule. A gross sum of
                            // 1230 with znakMA '-' posts -1230 on the credit side.
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The gross book amount divides by kursTranVAT, not kursTranKsiegi. A
                            // header whose VAT rate is null but whose book rate is set gets
                            // foreign gross amounts of 0 while the PLN amount is still posted.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = DajSumaKwotBruttoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // In settled mode, the gross settlement amount divides by kursTranRozl
                            // while multiplying by kursJednPrzelRozl. Both fields must be present,
                            // or the amount is 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = DajSumaKwotBruttoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'K':
                            // For a gross sum of 1230 of which 1230 is settled, the remainder is 0
                            // and no entry is posted.
                            kwotaPLN = DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // In every gross branch, 'O' included, the foreign book amount uses
                            // kursTranVAT together with kursJednPrzelTran.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The settlement remainder divides by kursTranRozl. A remainder of 615
                            // at rate 4.1 and multiplier 1 becomes 150.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'R':
                        default:
                            // Full gross mode has no PLN-versus-foreign override like the full
                            // branch of net group 10. The PLN amount here is always
                            // DajSumaKwotBrutto.
                            kwotaPLN = DajSumaKwotBrutto(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // When kursTranVAT is present, the full gross sum is converted at the
                            // VAT rate. For example, 2460 / 4.1 * 1 = 600.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = DajSumaKwotBrutto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = DajSumaKwotBrutto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // As for the net group, only a non-zero PLN gross amount on either side
                    // produces an entry.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);
                    break;
                // VAT total group. The amounts come from the Vat sums across the whole pozEwVat
                // selection, and the foreign book amount is converted at kursTranVAT.
                case "30DN(VOG)":
                // 30NU(VOG) is the NU counterpart of the VAT total code. No ET, SU or WD code
                // reaches this group.
                case "30NU(VOG)":
                    // The three modes here use the Vat sums and their R-suffixed settled
                    // counterparts in the same pattern as the net and gross groups.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // DajSumaKwotVatR finds the header by naglowek's period, document
                            // number and dokLp. It then adds KwotaPozVatR for each of that
                            // header's items that passes the pozEwVat filter.
                            kwotaPLN = DajSumaKwotVatR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The VAT total is converted at kursTranVAT with the transaction
                            // multiplier. A VAT of 920 at rate 4.6 and multiplier 1 gives 200.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotVatR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // Each call to DajSumaKwotVatR repeats the full item scan, so this
                            // branch scans the header's items three times.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotVatR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'K':
                            // The VAT remainder subtracts the settled VAT from the total VAT, both
                            // summed over the same pozEwVat selection.
                            kwotaPLN = DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'R':
                        default:
                            // Full VAT mode sums the VAT within the pozEwVat selection without
                            // regard to VAT position. Group 40 is the one that also narrows by
                            // pozVat.
                            kwotaPLN = DajSumaKwotVat(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = DajSumaKwotVat(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);


                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = DajSumaKwotVat(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // An entry is produced only when the VAT amount in PLN is non-zero on at least
                    // one side.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);
                    // definicja.pozVat is never read in this group, so a pozVat set on a 30-group
                    // scheme line has no effect on the amounts.
                    break;
                // VAT group restricted to one VAT item. definicja.pozVat narrows the sums within
                // pozEwVat, so the item and the register selection both apply.
                case "40DN(V)":
                // 40NU(V) is the NU counterpart. pozVat comes from the scheme line and is passed
                // as the first argument to every helper in this group.
                case "40NU(V)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // A zero result leaves both PLN fields at 0, so nothing is posted for
                            // this VAT position in settled mode.
                            kwotaPLN = DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The VAT for one position is converted at kursTranVAT, the same rate
                            // as the VAT total group.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'K':
                            // Both helpers receive pozVat first and pozEwVat second, the same pair
                            // used in the other modes of this group. The remainder therefore
                            // subtracts like from like.
                            kwotaPLN = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = ((DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = ((DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'R':
                        default:
                            // Full mode uses DajSumaKwotVatDlaPozVat with both the VAT position
                            // and the register filter. The settled sum is not involved.
                            kwotaPLN = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // An item-level VAT entry is posted only when the selected item yields a
                    // non-zero PLN amount.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);

                    break;
                // Net codes converted at the VAT rate. The DN and NU codes share this computation
                // with the ET, SU and WD codes of the same kind.
                case "50DN(NOG)":
                // The DN and NU net codes of this group use the 50 prefix, while the ET, SU and WD
                // codes use 20 for the same computation.
                case "50NU(NOG)":
                case "20ET(NOG)":
                case "20SU(NOG)":
                case "20WD(NOG)":
                    // The three modes mirror group 10. Only the rate for the foreign book amount
                    // differs, and full mode has no book-sum override.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            // This is the same settled net sum as in the 'O' mode of group 10.
                            // Only the conversion below differs.
                            kwotaPLN = DajSumaKwotNettoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // For the same net sum, the foreign book amount here differs from
                            // group 10 whenever kursTranVAT differs from kursTranKsiegi. For
                            // example, 4000 at VAT rate 4.0 gives 1000, while at book rate 4.1 it
                            // would give about 975.61.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'K':
                            kwotaPLN = DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'R':
                        default:
                            // The PLN amount is DajSumaKwotNetto whatever the transaction
                            // currency. definicja.pozVat is not read in this group, so a pozVat on
                            // a 50-group scheme line has no effect.
                            kwotaPLN = DajSumaKwotNetto(pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The settlement conversion matches the full mode of group 10:
                            // DajSumaKwotNetto divided by kursTranRozl and multiplied by
                            // kursJednPrzelRozl.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // A net entry at the VAT rate is posted only when the PLN amount is non-zero.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);
                    break;
                // Net group restricted to one VAT item. The sums are limited by both
                // definicja.pozVat and pozEwVat.
                case "60DN(N)":
                // 60NU(N) is the NU counterpart of the net code for one VAT position. No ET, SU or
                // WD code reaches this group.
                case "60NU(N)":
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O':
                            kwotaPLN = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // The amount is converted at kursTranVAT, as in group 40. A settled
                            // net amount of 500 at rate 5.0 and multiplier 1 gives 100.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'K':
                            // If the settled part for this position exceeds the full part, for
                            // example 300 - 350 = -50, a '+' side carries -50.
                            kwotaPLN = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = ((DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = ((DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                        case 'R':
                        default:
                            kwotaPLN = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat);
                            vDekret.vDekretKwotaPLNWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaPLNMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            // For a document with no usable VAT rate, the foreign fields stay 0,
                            // but the PLN net amount for the position is still posted when it is
                            // non-zero.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null)
                                kwotaPLN = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);

                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null)
                                kwotaPLN = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value)) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else kwotaPLN = 0;

                            vDekret.vDekretKwotaWalRozlWN = (definicja.znakWN == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            vDekret.vDekretKwotaWalRozlMA = (definicja.znakMA == (int)CPlusMinus.Plus ? kwotaPLN : -kwotaPLN);
                            break;
                    }

                    // An item-level net entry is posted only when the PLN amount is non-zero.
                    if (vDekret != null && (vDekret.vDekretKwotaPLNWN != 0 || vDekret.vDekretKwotaPLNMA != 0))
                        GenerujDekret(vDekret, definicja, null);

                    break;
                // An amount code not listed above is ignored without error and produces no entry.
                default:
                    break;
            }
            #endregion
        }
    }
}
