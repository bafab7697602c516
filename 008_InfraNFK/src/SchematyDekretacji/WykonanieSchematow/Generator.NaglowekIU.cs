/*
 * Computes signed amounts for one scheme definition and hands them to GenerujDekret.
 * definicja.kwotaKod picks the kind of sum: net, gross or VAT, either for the whole document or
 * for one pozVat. definicja.pozEwVat names the column the sum helpers read. The sum fills a single
 * VDekretKwota with PLN, transaction-currency and settlement-currency values for the WN and MA
 * sides. Both currency values are derived from the same sum using rates held in the shared
 * naglowekWaluta field, and they fall back to zero when that header or a rate is absent.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Infra.NFK.SchematyDekretacji;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Handles one definition per call and writes nothing back to definicja. jakKwotaOpiNie
        /// picks how the amount is built: 'O' takes the R sum alone, 'K' takes the full sum minus
        /// the R sum, and any other character takes the full sum. naglowekWaluta must already hold
        /// the rates for the current document, because it is read here rather than passed in. When
        /// kwotaKod matches none of the six codes, no branch runs and GenerujDekret is not called.
        /// </summary>
        private void OknoDokumentIUKWNAG(FKSchematyDef definicja)
        {
            // A new object on each call. Every branch sets all six amount fields before the object
            // reaches GenerujDekret, so values computed for an earlier definition cannot carry
            // over into this one.
            VDekretKwota vDekretKwota = new VDekretKwota();

            // Passed unchanged to every sum helper as the column selector. How the column is
            // interpreted is decided inside those helpers, not here.
            string columnData = definicja.pozEwVat;

            // An ordinal string comparison, so the codes must match exactly, including case and
            // the bracketed suffix. A code outside the six cases leaves the method without
            // producing any amounts.
            switch (definicja.kwotaKod)
            {
                // Net sums over the whole document. This is the only code that converts the
                // transaction-currency amount with kursTranKsiegi. The other five codes use
                // kursTranVAT for that step.
                case "10IU(ZOB)":
                    {
                        decimal kwota;
                        // Any value other than 'O' or 'K' drops into default, which uses the full,
                        // unreduced sum.
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // The 'O' variant takes only the R net sum. The same helper is
                                // called again for each currency conversion below, so the PLN and
                                // currency columns agree only if it returns the same value on
                                // every call.
                                kwota = DajSumaKwotNettoR(columnData);
                                // Only a sign equal to '+' keeps the amount as it is; any other
                                // value negates it. Example: kwota 250, znakWN '+' and znakMA '-'
                                // give PLN WN 250 and PLN MA -250.
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Both the book rate and its unit count must be present, otherwise
                                // the transaction-currency amount is zero. The division runs
                                // before the multiplication. Example: sum 400, kursTranKsiegi 4,
                                // kursJednPrzelTran 1 gives 400 / 4 * 1 = 100; with a unit count
                                // of 100 it gives 10000.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNettoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) *
                                    Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                // The converted amount is signed by the same znakWN and znakMA
                                // rule as the PLN pair, so each currency column carries the PLN
                                // column's sign.
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                 // The settlement conversion checks its own pair of rates,
                                 // independently of the transaction-currency pair. One currency
                                 // column can therefore be filled while the other is zero.
                                 // Example: sum 400, kursTranRozl 5, kursJednPrzelRozl 1 gives 80.
                                 if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                     kwota = DajSumaKwotNettoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                     Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                     kwota = 0;
                                // These two fields are the last written by this branch. Every one
                                // of the six fields is now set for this variant.
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                 vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            // The 'K' variant reduces the full net sum by the R net sum.
                            case 'K':
                                // Example: full sum 1000 and R sum 300 give 700. If the R sum is
                                // larger the result is negative, and the znak rule then flips that
                                // sign once more.
                                kwota = DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The difference is recomputed from both helpers instead of
                                // reusing the PLN kwota, then converted with the book rate exactly
                                // as in the 'O' variant. Example: 700 / 4 * 1 = 175.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The same recomputed difference, converted with the settlement
                                // rate pair. Missing rates give zero.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            default:
                                // Covers every character other than 'O' and 'K'. The full net sum
                                // is taken with no reduction.
                                kwota = DajSumaKwotNetto(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Conversion of the full net sum with the book rate pair. Example:
                                // 1000 / 4 * 1 = 250.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNetto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Conversion of the full net sum with the settlement rate pair,
                                // with zero when either settlement rate is absent.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotNetto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                        }
                        // The PLN WN and MA values come from the same kwota with only their signs
                        // differing, so they are either both zero or both nonzero. A zero PLN sum
                        // suppresses the call even when a currency amount would have been nonzero.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    break;
                // Gross sums over the whole document. The transaction-currency amount uses
                // kursTranVAT, and the settlement amount uses kursTranRozl.
                case "20IU(B)":
                    {
                        decimal kwota;
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // The 'O' variant converts the transaction-currency amount with
                                // kursTranVAT and kursJednPrzelTran, as the 'K' and default variants do.
                                kwota = DajSumaKwotBruttoR(columnData);
                                // The R gross sum is signed by the same znak rule used for the net
                                // codes.
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Example: R gross sum 1230, kursTranVAT 4.1, kursJednPrzelTran 1
                                // gives 1230 / 4.1 = 300.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotBruttoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The settlement conversion of the R gross sum, independent of
                                // whether the VAT rate pair was present.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotBruttoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            case 'K':
                                // Full gross sum minus R gross sum. Example: 1230 - 492 = 738.
                                kwota = DajSumaKwotBrutto(columnData) - DajSumaKwotBruttoR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the recomputed gross difference with the VAT rate pair.
                                // Example: 738 / 4.1 * 1 = 180.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotBrutto(columnData) - DajSumaKwotBruttoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the same gross difference with the settlement rate
                                // pair, giving zero when either rate is missing.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotBrutto(columnData) - DajSumaKwotBruttoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            default:
                                // The full gross sum, used for every character other than 'O' or
                                // 'K'.
                                kwota = DajSumaKwotBrutto(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the full gross sum with the VAT rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotBrutto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the full gross sum with the settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotBrutto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                        }
                        // Same gate as for the other codes: only a nonzero PLN amount leads to
                        // GenerujDekret.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    break;
                // VAT sums over the whole document, with no pozVat filter. Compare this with
                // 40IU(V), which restricts the same kind of sum to one pozVat.
                case "30IU(VOG)":
                    {
                        decimal kwota;
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // The R VAT sum alone, called again below for each conversion.
                                kwota = DajSumaKwotVatR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Example: R VAT sum 82, kursTranVAT 4.1, kursJednPrzelTran 1
                                // gives 20.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotVatR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The settlement-rate conversion of the R VAT sum.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotVatR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            case 'K':
                                // Full VAT sum minus R VAT sum. Example: 230 - 92 = 138.
                                kwota = DajSumaKwotVat(columnData) - DajSumaKwotVatR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The VAT difference, recomputed and converted with the VAT rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotVat(columnData) - DajSumaKwotVatR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The VAT difference, recomputed and converted with the settlement
                                // rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotVat(columnData) - DajSumaKwotVatR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                            default:
                                // The unreduced VAT sum for the whole document.
                                kwota = DajSumaKwotVat(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the full VAT sum with the VAT rate pair. Example: 230 /
                                // 4.6 * 1 = 50.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotVat(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Converts the full VAT sum with the settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotVat(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                        }
                        // No call is made when the PLN VAT amount is zero.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    break;
                // Like 30IU(VOG), but the VAT sums are restricted by definicja.pozVat through the
                // DlaPozVat helpers.
                case "40IU(V)":
                    {
                        // Read once and passed, together with the same column selector, to every
                        // helper in this branch.
                        var pozVat = definicja.pozVat;

                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // This kwota is declared inside the 'O' section, but C# gives all
                                // sections of one switch a shared scope. The 'K' and default
                                // sections assign and use this same variable, so moving or
                                // removing this declaration stops them from compiling.
                                var kwota = DajSumaKwotVatRDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The R VAT sum for this pozVat, converted with the VAT rate pair,
                                // or zero when that pair is incomplete.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotVatRDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The same per-pozVat R sum, converted with the settlement rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotVatRDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            case 'K':
                                // The per-pozVat VAT sum minus its R part. Example: 46 - 18.4 =
                                // 27.6.
                                kwota = DajSumaKwotVatDlaPozVat(pozVat, columnData) - DajSumaKwotVatRDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat difference, recomputed and converted with the VAT
                                // rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotVatDlaPozVat(pozVat, columnData) - DajSumaKwotVatRDlaPozVat(pozVat, columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat difference, recomputed and converted with the
                                // settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotVatDlaPozVat(pozVat, columnData) - DajSumaKwotVatRDlaPozVat(pozVat, columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            default:
                                // The full VAT sum for this pozVat, used for any character other
                                // than 'O' or 'K'.
                                kwota = DajSumaKwotVatDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // Example: 46 / 4.6 * 1 = 10.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotVatDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The full per-pozVat VAT sum, converted with the settlement rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotVatDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                             Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                break;
                        }
                        // If the PLN VAT for this pozVat is zero, nothing is generated.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    break;
                // Uses the same whole-document net helpers as 10IU(ZOB), but converts the
                // transaction-currency amount with kursTranVAT instead of kursTranKsiegi. Example:
                // net 400 with kursTranKsiegi 4 gives 100 under 10IU(ZOB), but with kursTranVAT 5
                // gives 80 here.
                case "50IU(NOG)":
                    {
                        decimal kwota;
                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // The R net sum alone, as in the 'O' variant of 10IU(ZOB).
                                kwota = DajSumaKwotNettoR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The R net sum, converted with the VAT rate pair rather than the
                                // book rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNettoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The R net sum, converted with the settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotNettoR(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            case 'K':
                                // Full net sum minus R net sum, the same value that 10IU(ZOB)
                                // computes for 'K'.
                                kwota = DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The net difference, recomputed and converted with the VAT rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The net difference, recomputed and converted with the settlement
                                // rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotNetto(columnData) - DajSumaKwotNettoR(columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            default:
                                // The full net sum for every character other than 'O' or 'K'.
                                kwota = DajSumaKwotNetto(columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The full net sum, converted with the VAT rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNetto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The full net sum, converted with the settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotNetto(columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                        }
                        // The same nonzero-PLN gate as the other codes.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    break;
                // Net sums restricted to definicja.pozVat. This is the per-pozVat counterpart of
                // 50IU(NOG) and also uses kursTranVAT.
                case "60IU(N)":
                    {
                        // This pozVat value is passed as the first argument of every helper in
                        // this branch.
                        var pozVat = definicja.pozVat;

                        switch (definicja.jakKwotaOpiNie.Value)
                        {
                            case 'O':
                                // As in 40IU(V), this declaration inside the 'O' section is the
                                // one the 'K' and default sections use.
                                var kwota = DajSumaKwotNettoRDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat R net sum, converted with the VAT rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNettoRDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat R net sum, converted with the settlement rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotNettoRDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                            Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            case 'K':
                                // The per-pozVat net sum minus its R part. Example: 200 - 80 =
                                // 120.
                                kwota = DajSumaKwotNettoDlaPozVat(pozVat, columnData) - DajSumaKwotNettoRDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat net difference, recomputed and converted with the
                                // VAT rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = (DajSumaKwotNettoDlaPozVat(pozVat, columnData) - DajSumaKwotNettoRDlaPozVat(pozVat, columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The per-pozVat net difference, recomputed and converted with the
                                // settlement rate pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = (DajSumaKwotNettoDlaPozVat(pozVat, columnData) - DajSumaKwotNettoRDlaPozVat(pozVat, columnData)) /
                                        Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *
                                        Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                            default:
                                // The full net sum for this pozVat.
                                kwota = DajSumaKwotNettoDlaPozVat(pozVat, columnData);
                                vDekretKwota.vDekretKwotaPLNWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaPLNMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The full per-pozVat net sum, converted with the VAT rate pair.
                                // Example: 200 / 4 * 1 = 50.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                    kwota = DajSumaKwotNettoDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalMA = definicja.znakMA == (int)'+' ? kwota : -kwota;

                                // The full per-pozVat net sum, converted with the settlement rate
                                // pair.
                                if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                    kwota = DajSumaKwotNettoDlaPozVat(pozVat, columnData) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) *Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                                else
                                    kwota = 0;
                                vDekretKwota.vDekretKwotaWalRozlWN = definicja.znakWN == (int)'+' ? kwota : -kwota;
                                vDekretKwota.vDekretKwotaWalRozlMA = definicja.znakMA == (int)'+' ? kwota : -kwota;
                                break;
                        }
                        // The last gate. Whichever code matched, at most one GenerujDekret call
                        // happens per invocation.
                        if (vDekretKwota != null)
                            if (vDekretKwota.vDekretKwotaPLNWN != 0 || vDekretKwota.vDekretKwotaPLNMA != 0)
                                GenerujDekret(vDekretKwota, definicja);
                    }
                    // After any matched code the method returns. No further processing follows the
                    // switch.
                    break;
            }
        }
    }
}
