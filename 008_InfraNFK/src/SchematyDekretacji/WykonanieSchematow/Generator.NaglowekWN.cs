/*
 * Builds posting amounts for one decreeing-scheme definition from the document's summed net, gross
 * or VAT amounts and, where the amount is not zero in PLN, hands them to GenerujDekret to create
 * one entry. The method reads the amount code (kwotaKod) to pick which family of sums to use: net,
 * gross or VAT, either over the whole document or filtered to one VAT position. It reads
 * jakKwotaOpiNie to pick original sums, settled sums or the difference between them. Every path
 * fills one shared VDekretKwota with PLN, transaction-currency and settlement-currency values,
 * each signed separately for the debit (WN) and credit (MA) side. The currency values come from
 * the class-level naglowekWaluta rates, and each of them is zero when its rates are absent.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;

using Infra;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    /// <summary>
    /// Klasa obsługująca dekretację do konta głównego nieradonego
    /// </summary>
    public partial class Generator
    {
        /// <summary>
        /// Works only through side effects: it either calls GenerujDekret once or does nothing.
        /// definicja must carry kwotaKod, jakKwotaOpiNie, znakWN, znakMA, pozEwVat and, for the
        /// per-position codes, pozVat. naglowekWaluta may be null, and then only the PLN amounts
        /// are non-zero. The six kwotaKod cases differ only in which sum methods and which
        /// transaction rate they use. A change to the sign, rounding or conversion rule has to be
        /// repeated in all eighteen inner branches, or the cases will drift apart.
        /// </summary>
        private void OknoDokumentWNKWNAG(FKSchematyDef definicja)
        {
            //-----------wartości wspólne dla PLN i WAL i główne dekretowane do konta ---------
            VDekretKwota vDekretKwota = new VDekretKwota();
            // The VAT-register filter is read once and passed unchanged to every sum call below,
            // so all amounts in one entry describe the same set of register rows.
            string pozEwVat = definicja.pozEwVat;
            // The variable is reused three times in each branch: first for PLN, then for the
            // transaction currency, then for the settlement currency. Each step overwrites the
            // previous value only after it has been copied into vDekretKwota.
            decimal kwota = 0;
            // Only the six listed codes produce an entry. Any other code matches no case, skips
            // every GenerujDekret call and leaves the method with no effect and no error. A null
            // kwotaKod behaves the same way, because a string switch treats null as unmatched.
            switch (definicja.kwotaKod)
            {
                // ----------- WN NETTO ----------
                case "10WN(ZOB)": // WN netto - zobowiązanie
                    // jakKwotaOpiNie is a nullable char read through .Value, so a definition
                    // without this setting throws InvalidOperationException here before any amount
                    // is computed. 'O' takes the original sums and 'K' takes the
                    // settled-minus-original difference. Every other character, including
                    // lower-case letters, falls to the default branch and takes the settled sums.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        // Original amounts come from the sum methods ending in R. The other
                        // branches use the methods without R, or the difference between the two.
                        case 'O': //kwoty oryginalne
                            // The PLN amount is the raw sum with no conversion. It is also the
                            // base that the two currency amounts below are divided from.
                            kwota = DajSumaKwotNettoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            // Each side is signed on its own: a '+' keeps the amount and any other
                            // character negates it. Example: kwota 500 with znakWN '+' and znakMA
                            // '-' gives WN 500 and MA -500. With both set to '+', both sides hold
                            // 500.
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The transaction-currency amount is the PLN sum divided by
                            // kursTranKsiegi and multiplied by kursJednPrzelTran, the number of
                            // currency units the rate is quoted for. Example: 1000 PLN at a rate
                            // of 4.00 per 1 unit gives 1000 / 4 * 1 = 250. At 400.00 per 100 units
                            // it gives 1000 / 400 * 100 = 250. The guard tests only for null, so a
                            // present rate must not be zero, or the decimal division throws
                            // DivideByZeroException.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            // The settlement currency uses its own pair of rates, kursTranRozl and
                            // kursJednPrzelRozl, with a separate null guard. When only one pair is
                            // present, that currency gets a value and the other stays zero. The
                            // PLN amounts stay as they were in either case.
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // The adjustment is the settled sum minus the original sum. Example:
                            // settled net 1200 and original net 1000 give 200. Settled 900 and
                            // original 1000 give -100, and the sign rule below then negates that
                            // already negative value when the sign is not '+'.
                            kwota = DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The difference is converted as a whole at the current rates, by
                            // calling both sum methods again. It is not the difference of two
                            // separately converted amounts, so rounding or rate changes between
                            // the original and the settled figures are not reflected.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //wykorzystquj kwoty rozliczone do końca/bieżącego
                            // The default branch takes the settled net sum as it stands, with no
                            // subtraction.
                            kwota = DajSumaKwotNetto(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranKsiegi != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }

                    // Only the PLN sides decide whether an entry is made. If both PLN values are
                    // zero, no entry is generated even when a currency amount is non-zero, and the
                    // amounts computed above are dropped. The third argument passed to
                    // GenerujDekret is always null in this method.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                       this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
                // ----------- WN BRUTTO ----------
                case "20WN(B)": // WN brutto - bilansowanie sprzedazy
                    // The gross case is built the same way as the net case above, but with the
                    // Brutto sum methods. It converts the transaction currency at kursTranVAT
                    // instead of kursTranKsiegi. The settlement currency still uses kursTranRozl.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //kwoty oryginalne
                            // The original gross total, which is the starting figure for all three
                            // currency values of this branch.
                            kwota = DajSumaKwotBruttoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotBruttoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The transaction amount here is the gross sum divided by kursTranVAT
                            // times kursJednPrzelTran. Example: 1230 PLN at 4.10 per 1 unit gives
                            // 300.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotBruttoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            // A missing settlement rate zeroes only these two fields. The
                            // transaction-currency values set just above are kept.
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // The gross adjustment follows the same pattern as net: settled gross
                            // minus original gross. Example: 2460 minus 2460 gives 0, so both PLN
                            // sides are 0 and the guard after the switch suppresses the entry.
                            kwota = DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The gross difference is converted at the VAT-date rate, matching the
                            // rate used by the other two gross branches.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotBrutto(pozEwVat) - DajSumaKwotBruttoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //kwoty rozliczone
                            // Every jakKwotaOpiNie value other than 'O' or 'K' lands here and uses
                            // the settled gross total.
                            kwota = DajSumaKwotBrutto(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotBrutto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // A rate of exactly zero is not caught by the null check, so it would
                            // make the decimal division throw rather than give a zero amount.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotBrutto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }

                    // The same PLN-only test as in the net case decides whether this gross entry
                    // is posted.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                       this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
                // ----------- WN VAT ----------
                case "30WN(VOG)": // WN VAT ogólny
                    // VAT over the whole document uses the Vat sum methods, filtered only by
                    // pozEwVat. The transaction currency is converted at kursTranVAT.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //kwoty oryginalne
                            // The original VAT total. Example: original VAT 230 with znakWN '+'
                            // gives a PLN WN value of 230.
                            kwota = DajSumaKwotVatR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotVatR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The signed values are taken from the converted amount computed just
                            // above. For example, 230 PLN at 4.60 per 1 unit gives 50 on both
                            // sides before signing.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotVatR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // The VAT adjustment is settled VAT minus original VAT. Example:
                            // settled 276 and original 230 give 46.
                            kwota = DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The same difference of 46 is converted in the transaction currency.
                            // With kursTranVAT 4.60 per 1 unit it gives 10.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotVat(pozEwVat) - DajSumaKwotVatR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //kwoty rozliczone
                            // The settled VAT total, used whenever jakKwotaOpiNie is neither 'O'
                            // nor 'K'.
                            kwota = DajSumaKwotVat(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotVat(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // When naglowekWaluta is null, this and the settlement pair below are
                            // set to zero, which may negate to zero and stays zero.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotVat(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }

                    // A VAT entry is produced only when its PLN amount on one side or the other is
                    // non-zero.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                       this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
                // ----------- WN VAT PER POZYCJA ----------
                case "40WN(V)": // WN VAT per pozycja
                    // The per-position VAT case passes definicja.pozVat together with pozEwVat to
                    // the DlaPozVat sum methods, so the amounts cover only the rows of that VAT
                    // position. The currency handling is the same as in the document-wide VAT
                    // case.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //kwoty oryginalne
                            // The original VAT for the one selected position is the base of all
                            // three amounts in this branch.
                            kwota = DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The transaction-currency value for the position is its PLN VAT
                            // divided by kursTranVAT and scaled by kursJednPrzelTran.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // For the position, the adjustment is its settled VAT minus its
                            // original VAT. Both calls receive the same pozVat, so the difference
                            // stays within one position.
                            kwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The position's VAT difference is converted as one figure at
                            // kursTranVAT.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotVatRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //kwoty rozliczone
                            // The settled VAT of the selected position.
                            kwota = DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // Conversion to the transaction currency, signed per side, follows the
                            // same pattern as the other default branches.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotVatDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }
                    // With no rows for the selected position, the sums would presumably be zero,
                    // and then this test suppresses the entry.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                        this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
                // ----------- WN NETTO ----------
                case "50WN(NOG)": // WN Netto ogólny
                    // The document-wide net case uses the same sum methods as the "10WN(ZOB)"
                    // case. It differs only in converting the transaction currency at kursTranVAT
                    // instead of kursTranKsiegi, so the PLN and settlement amounts of the two
                    // cases match for the same data.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //kwoty oryginalne
                            // The original net total, the same value the first case reads for 'O'.
                            kwota = DajSumaKwotNettoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // Example: net 1000 PLN at kursTranVAT 4.00 per 1 unit gives 250,
                            // while the first case would use kursTranKsiegi for the same figure.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNettoR(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // The net adjustment is settled net minus original net, computed again
                            // here and not shared with the first case.
                            kwota = DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The net difference is converted at the VAT-date rate.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotNetto(pozEwVat) - DajSumaKwotNettoR(pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //kwoty rozliczone
                            // The settled net total for every jakKwotaOpiNie value other than 'O'
                            // or 'K'.
                            kwota = DajSumaKwotNetto(pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // Conversion here relies on kursTranVAT and kursJednPrzelTran both
                            // being present. Otherwise the value is zero.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNetto(pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }

                    // Posting again depends on the PLN sides alone.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                       this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
                // ----------- WN NETTO PER POZYCJA ----------

                case "60WN(N)": // WN Netto per pozycja
                    // The per-position net case mirrors the per-position VAT case. Its DlaPozVat
                    // sum methods take definicja.pozVat to limit the net amounts to one VAT
                    // position, and the transaction rate is kursTranVAT.
                    switch (definicja.jakKwotaOpiNie.Value)
                    {
                        case 'O': //kwoty oryginalne
                            // The original net amount of the selected position.
                            kwota = DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            // walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // Example: 400 PLN net for the position at kursTranVAT 4.00 per 1 unit
                            // gives 100 in the transaction currency.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        case 'K': //wyrównanie
                            // The position's net adjustment is its settled net minus its original
                            // net, both filtered by the same pozVat and pozEwVat.
                            kwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? ((DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // The difference is converted once, using the same rates as the
                            // original and settled branches of this case.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? ((DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) - DajSumaKwotNettoRDlaPozVat(definicja.pozVat, pozEwVat)) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                        default: //kwoty rozliczone
                            // The settled net amount of the selected position.
                            kwota = DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat);
                            // PLN
                            vDekretKwota.vDekretKwotaPLNWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaPLNMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie transakcji
                            kwota =  (naglowekWaluta != null && naglowekWaluta.kursTranVAT != null && naglowekWaluta.kursJednPrzelTran != null) ? (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)) : 0;
                            // A missing kursTranVAT or kursJednPrzelTran leaves these
                            // transaction-currency values at zero, while the PLN values set above
                            // are kept.
                            vDekretKwota.vDekretKwotaWalWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            //walucie rozrachunku
                            kwota = (naglowekWaluta != null && naglowekWaluta.kursTranRozl != null && naglowekWaluta.kursJednPrzelRozl != null) ? (DajSumaKwotNettoDlaPozVat(definicja.pozVat, pozEwVat) / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)) : 0;
                            // The settlement-currency values are filled last and complete the
                            // amounts passed to GenerujDekret.
                            vDekretKwota.vDekretKwotaWalRozlWN = (definicja.znakWN == '+') ? kwota : -kwota;
                            vDekretKwota.vDekretKwotaWalRozlMA = (definicja.znakMA == '+') ? kwota : -kwota;
                            break;
                    }

                    // This is the last of six identical posting checks, one per kwotaKod case, and
                    // no more than one of them runs in a call. So the method creates at most one
                    // entry per definition.
                    if (vDekretKwota != null && ((vDekretKwota.vDekretKwotaPLNWN != 0) || (vDekretKwota.vDekretKwotaPLNMA != 0)))
                       this.GenerujDekret(vDekretKwota, definicja, null);
                    break;
            }
        }
    }
}
