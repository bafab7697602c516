/*
 * Builds the signed amounts for one posting-scheme definition of a ZKKW or NAG document and passes
 * them to GenerujDekret. The outer switch on kwotaKod picks which total is used: gross, VAT, VAT
 * for one pozVat, net, or net for one pozVat. The inner switch on jakKwotaOpiNie picks the
 * R-variant sum, the full sum minus the R sum, or the full sum. Every branch fills the same six
 * fields of one VDekretKwota in a fixed order: PLN first, then converted with the
 * kursTranKsiegi/kursJednPrzelTran pair, then with the kursTranRozl/kursJednPrzelRozl pair. All
 * inputs come from the shared naglowekWaluta field and the DajSumaKwot* helpers, so their state at
 * call time decides the result.
 */
using System;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using System.Runtime.Caching;
using Infra.Narzedzia;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{   
    public partial class Generator
    {
        /// <summary>
        /// Okno definicji schematu księgowania dla dokumentów ZKKW i NAG
        /// </summary>
        /// <param name="definicja">Definicja schematu</param>
        private void OknoDokumentZKKWNAG(FKSchematyDef definicja)
        {
            // Working value reused for all three stages of every branch. It is overwritten with
            // the PLN amount, then the first converted amount, then the second, so each stage must
            // write its fields before the next assignment.
            decimal deKwota = 0;
            // A single VDekretKwota collects all six amounts (PLN, Wal and WalRozl, each for WN
            // and MA) and is handed whole to GenerujDekret.
            VDekretKwota vdkwota = new VDekretKwota();
            // The same pozEwVat value is passed to every sum helper below. Codes 30 and 50 also
            // pass definicja.pozVat to narrow the sum further.
            string sPozycja = definicja.pozEwVat;

            // Only the five codes below produce anything. There is no default case, so a
            // definition with any other kwotaKod leaves the method without generating a dekret.
            switch (definicja.kwotaKod)
            {
                // OkreÅlonej stacji ZAKUP WYBRANA ze wszystkich pozycji				
                case "10ZK(B)":
                    // The mode is read through .Value, so it must be set before this runs. 'O'
                    // uses the R-variant sum, 'K' uses the full sum minus the R sum, and 'R' or
                    // any other character falls to the full sum.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // brutto opodatkowane
                        case 'O':
                            // 'O' mode takes only the gross total from the R-variant helper.
                            deKwota = DajSumaKwotBruttoR(sPozycja);
                            // WN gets the amount as is when znakWN is '+', and any other value
                            // negates it. Example: a sum of 1230.00 with znakWN '+' gives 1230.00,
                            // and with znakWN '-' gives -1230.00.
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            // MA is signed independently by znakMA, so WN and MA can carry the
                            // same sign or opposite signs depending on the definition.
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // Conversion happens only when naglowekWaluta exists and both values
                            // of this pair are present. Otherwise both Wal fields become 0 while
                            // the PLN fields keep their values. The sum is divided before it is
                            // multiplied. Example: 1230.00 / 4.10 * 1 = 300.00. A kursTranKsiegi
                            // of zero would make the decimal division throw.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotBruttoR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else 
                                deKwota = 0;

                            // Same sign rule as the PLN fields, applied to the amount converted
                            // with the first rate pair.
                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // Second conversion, using the kursTranRozl/kursJednPrzelRozl pair,
                            // with the same null and missing-value fallback to 0. Example: 1230.00
                            // / 4.00 * 1 = 307.50.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotBruttoR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else 
                                deKwota = 0;

                            // The WalRozl fields take the sign rule last. After this, all six
                            // fields of vdkwota are filled for this mode.
                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // brutto opodatkowane-dekret korygujący	
                        case 'K':
                            // 'K' posts the gap between the full gross sum and the R-variant gross
                            // sum. Example: full 1000.00 and R 800.00 give 200.00. If R exceeds
                            // the full sum, the amount is negative before the sign rule is
                            // applied.
                            deKwota = DajSumaKwotBrutto(sPozycja) - DajSumaKwotBruttoR(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The helpers are called again to rebuild the same difference before
                            // it is divided by kursTranKsiegi and multiplied by kursJednPrzelTran.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = (DajSumaKwotBrutto(sPozycja) - DajSumaKwotBruttoR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            // Converted difference, signed by znakWN and znakMA like the PLN
                            // amounts.
                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // Same difference converted with the second rate pair. It falls back
                            // to 0 when that pair or the header is missing.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = (DajSumaKwotBrutto(sPozycja) - DajSumaKwotBruttoR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            // Completes the six fields for the 'K' gross case.
                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // brutto-wybrana		
                        case 'R':
                        default:
                            // Both 'R' and any unlisted mode character use the full gross sum from
                            // DajSumaKwotBrutto, with no subtraction.
                            deKwota = DajSumaKwotBrutto(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full gross sum is converted with the first rate pair, or 0 when
                            // that pair is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotBrutto(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full gross sum is converted with the second rate pair, or 0 when
                            // that pair is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotBrutto(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                    }
                    // WN and MA are both ±deKwota of the same PLN value, so this check passes
                    // exactly when the PLN sum is nonzero. A zero PLN sum skips the dekret, even
                    // though the currency fields were already filled.
                    if (vdkwota != null)
                    {
                        if (vdkwota.vDekretKwotaPLNWN != 0 || vdkwota.vDekretKwotaPLNMA != 0)
                        {
                            // The completed amounts and the definition go to GenerujDekret
                            // together. The definition still carries the sign and position
                            // settings used above.
                            GenerujDekret(vdkwota, definicja);
                            // Nothing follows the outer switch, so this return and the break below
                            // both end the method. The only difference is whether GenerujDekret
                            // was called.
                            return;
                        }
                    }
                    break;

                // Podatek VAT	
                case "20ZK(VOG)":
                    // Same three modes as the gross code, applied to VAT totals.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // opodatkowane
                        case 'O':
                            // 'O' takes only the VAT from the R-variant helper.
                            deKwota = DajSumaKwotVatR(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The first rate pair converts the R-variant VAT. A missing header or
                            // missing rate gives 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotVatR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else 
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The second rate pair converts the same VAT, with the same fallback
                            // to 0.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotVatR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // decięcia		
                        case 'K':
                            // Difference between the full VAT and the R-variant VAT. Example:
                            // 230.00 - 184.00 = 46.00, before the sign rule is applied.
                            deKwota = DajSumaKwotVat(sPozycja) - DajSumaKwotVatR(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The VAT difference is recomputed and converted with the first rate
                            // pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = (DajSumaKwotVat(sPozycja) - DajSumaKwotVatR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The VAT difference is recomputed and converted with the second rate
                            // pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = (DajSumaKwotVat(sPozycja) - DajSumaKwotVatR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // wybrane		
                        case 'R':
                        default:
                            // 'R' and every unlisted mode use the full VAT sum.
                            deKwota = DajSumaKwotVat(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full VAT is divided by kursTranKsiegi and multiplied by
                            // kursJednPrzelTran, or 0 when either is missing.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotVat(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full VAT is converted with the second rate pair, or 0 when it is
                            // missing.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotVat(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else 
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                    }
                    // The dekret is generated only for a nonzero PLN VAT amount. Otherwise
                    // execution reaches the break and no dekret is created.
                    if (vdkwota != null)
                    {
                        if (vdkwota.vDekretKwotaPLNWN != 0 || vdkwota.vDekretKwotaPLNMA != 0)
                        {
                            GenerujDekret(vdkwota, definicja);
                            return;
                        }
                    }
                    break;

                // VAT dlaOkreÅlonej pozycji	
                case "30ZK(V)":
                    // Like 20ZK(VOG), but every helper also receives definicja.pozVat, so the
                    // amount covers only that position.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // opodatkowane
                        case 'O':
                            // 'O' takes the R-variant VAT restricted to definicja.pozVat and
                            // sPozycja.
                            deKwota = DajSumaKwotVatRDlaPozVat(definicja.pozVat, sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted R-variant VAT is converted with the first rate pair,
                            // or 0 when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotVatRDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The same restricted amount is converted with the second rate pair,
                            // or 0 when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotVatRDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // decięcia
                        case 'K':
                            // Full restricted VAT minus R-variant restricted VAT. Both calls must
                            // use the same pozVat and sPozycja so the two sums cover the same
                            // rows.
                            deKwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotVatRDlaPozVat(definicja.pozVat,  sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted difference is rebuilt and converted with the first
                            // rate pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = (DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted difference is rebuilt and converted with the second
                            // rate pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = (DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // wybrane
                        case 'R':
                        default:
                            // 'R' and every unlisted mode use the full VAT for definicja.pozVat.
                            deKwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full restricted VAT is converted with the first rate pair, or 0
                            // when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full restricted VAT is converted with the second rate pair, or 0
                            // when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                    }
                    // The per-position VAT is posted only when nonzero. A pozVat with no matching
                    // amount therefore produces no dekret.
                    if (vdkwota != null)
                    {
                        if (vdkwota.vDekretKwotaPLNWN != 0 || vdkwota.vDekretKwotaPLNMA != 0)
                        {
                            GenerujDekret(vdkwota, definicja);
                            return;
                        }
                    }
                    break;
                    
                // NETTO
                case "40ZK(NOG)":
                    // Net totals, using the same three-mode structure as the gross and VAT codes.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // opodatkowane		
                        case 'O':
                            // 'O' takes only the net total from the R-variant helper.
                            deKwota = DajSumaKwotNettoR(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The R-variant net is converted with the first rate pair, or 0 when
                            // it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotNettoR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The R-variant net is converted with the second rate pair, or 0 when
                            // it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotNettoR(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // decięcia		
                        case 'K' :
                            // Full net minus R-variant net. Example: 1000.00 - 1000.00 = 0, which
                            // leaves all six fields at zero and skips the dekret.
                            deKwota = DajSumaKwotNetto(sPozycja) - DajSumaKwotNettoR(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The net difference is rebuilt and converted with the first rate
                            // pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = (DajSumaKwotNetto(sPozycja) - DajSumaKwotNettoR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The net difference is rebuilt and converted with the second rate
                            // pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = (DajSumaKwotNetto(sPozycja) - DajSumaKwotNettoR(sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // wybrane		
                        case 'R':
                        default:
                            // 'R' and every unlisted mode use the full net sum.
                            deKwota = DajSumaKwotNetto(sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full net is converted with the first rate pair, or 0 when it is
                            // unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotNetto(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;
                                    
                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full net is converted with the second rate pair, or 0 when it is
                            // unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotNetto(sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                    }
                    // The net dekret is generated only when the PLN net amount is nonzero.
                    if (vdkwota != null)
                    {
                        if (vdkwota.vDekretKwotaPLNWN != 0 || vdkwota.vDekretKwotaPLNMA != 0)
                        {
                            GenerujDekret(vdkwota, definicja);
                            return;
                        }
                    }
                    break;

                // Netto dla okreÅlonej pozycji	
                case "50ZK(N)":
                    // Net restricted to definicja.pozVat, mirroring how 30ZK(V) restricts VAT.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // opodatkowane
                        case 'O':
                            // 'O' takes the R-variant net for the given pozVat and sPozycja.
                            deKwota = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            
                            // The restricted R-variant net is converted with the first rate pair,
                            // or 0 when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted R-variant net is converted with the second rate pair,
                            // or 0 when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // decięcia
                        case 'K' :
                            // Full restricted net minus R-variant restricted net, both taken for
                            // the same pozVat and sPozycja.
                            deKwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted net difference is rebuilt and converted with the
                            // first rate pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The restricted net difference is rebuilt and converted with the
                            // second rate pair.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = (DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, sPozycja)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                        // wybrane
                        case 'R':
                        default:
                            // 'R' and every unlisted mode use the full net for definicja.pozVat.
                            deKwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja);
                            vdkwota.vDekretKwotaPLNWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaPLNMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full restricted net is converted with the first rate pair, or 0
                            // when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue)
                                deKwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;

                            // The full restricted net is converted with the second rate pair, or 0
                            // when it is unavailable.
                            if (naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue)
                                deKwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, sPozycja) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value);
                            else
                                deKwota = 0;

                            vdkwota.vDekretKwotaWalRozlWN = (int?)(definicja.znakWN) == (int)('+') ? deKwota : -deKwota;
                            vdkwota.vDekretKwotaWalRozlMA = (int?)(definicja.znakMA) == (int)('+') ? deKwota : -deKwota;
                            break;
                    }
                    // The last code follows the same rule: only a nonzero PLN amount reaches
                    // GenerujDekret.
                    if (vdkwota != null)
                    {
                        if (vdkwota.vDekretKwotaPLNWN != 0 || vdkwota.vDekretKwotaPLNMA != 0)
                        {
                            GenerujDekret(vdkwota, definicja);
                            return;
                        }
                    }
                    // Reached when the restricted net is zero. The method then ends without
                    // creating a dekret.
                    break;
            }
        }
    }
}
