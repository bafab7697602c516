/*
 * Works out the amounts of one posting for a document line and generates it. The schema's amount
 * code picks the net, gross or VAT amount and the currency rate, and the settlement mode picks the
 * full, settled or correction part. That PLN value is converted to transaction and settlement
 * currency, signed for the Wn and Ma sides, and passed to GenerujDekret. The conversions read the
 * shared naglowekWaluta field and give zero when it or a needed rate is missing.
 */
using System;

namespace Infra.NFK.SchematyDekretacji.WykonanieSchematow
{
    public partial class Generator
    {
        /// <summary>
        /// Wylicza kwoty dekretu dla pozycji dokumentu według kodu kwoty z definicji schematu
        /// i generuje dekret, jeżeli kwota PLN po stronie Wn lub Ma jest różna od zera.
        /// </summary>
        /// <param name="definicja">Definicja schematu dekretacji</param>
        /// <param name="pozycja">Pozycja dokumentu</param>
        private void OknoDokumentIUKWPOZ(FKSchematyDef definicja, FKDokPoz pozycja)
        {
            VDekretKwota kwota = new VDekretKwota();

            // znak '+' pozostawia kwotę, każdy inny (również brak znaku) ją odwraca
            Func<char?, decimal, decimal> zeZnakiem = (znak, wartosc) => znak == '+' ? wartosc : -wartosc;

            // The value is divided by the rate and multiplied by kursJednPrzelTran, e.g. 410 with
            // kursTranKsiegi 4.10 and kursJednPrzelTran 1 gives 100.
            Func<decimal, decimal> przeliczTranKsiegi = wartosc =>
                naglowekWaluta != null && naglowekWaluta.kursTranKsiegi.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue
                    ? wartosc / Convert.ToDecimal(naglowekWaluta.kursTranKsiegi.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)
                    : decimal.Zero;

            // Same formula as above, but with kursTranVAT as the divisor.
            Func<decimal, decimal> przeliczTranVAT = wartosc =>
                naglowekWaluta != null && naglowekWaluta.kursTranVAT.HasValue && naglowekWaluta.kursJednPrzelTran.HasValue
                    ? wartosc / Convert.ToDecimal(naglowekWaluta.kursTranVAT.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelTran.Value)
                    : decimal.Zero;

            // This check is also used directly in the VAT classification branch below.
            Func<bool> jestKursRozl = () =>
                naglowekWaluta != null && naglowekWaluta.kursTranRozl.HasValue && naglowekWaluta.kursJednPrzelRozl.HasValue;

            Func<decimal, decimal> przeliczRozl = wartosc =>
                jestKursRozl()
                    ? wartosc / Convert.ToDecimal(naglowekWaluta.kursTranRozl.Value) * Convert.ToDecimal(naglowekWaluta.kursJednPrzelRozl.Value)
                    : decimal.Zero;

            decimal kwotaPelna;
            decimal kwotaR;
            Func<decimal, decimal> przeliczTran;
            bool vatZKlasyfikacji = false;

            // Only code "10IU(B)" uses the book rate; every other handled code converts with the
            // VAT rate. Any other code ends the method without a posting.
            switch (definicja.kwotaKod)
            {
                case "10IU(B)":
                    kwotaPelna = pozycja.kwotaPozNetto.GetValueOrDefault();
                    kwotaR = pozycja.kwotaPozNettoR.GetValueOrDefault();
                    przeliczTran = przeliczTranKsiegi;
                    break;
                case "20IU(B)":
                    kwotaPelna = pozycja.kwotaPozBrutto.GetValueOrDefault();
                    kwotaR = pozycja.kwotaPozBruttoR.GetValueOrDefault();
                    przeliczTran = przeliczTranVAT;
                    break;
                case "30IU(VOG)":
                    kwotaPelna = pozycja.kwotaPozVat.GetValueOrDefault();
                    kwotaR = pozycja.kwotaPozVatR.GetValueOrDefault();
                    przeliczTran = przeliczTranVAT;
                    // This flag changes only the settlement amount in the default mode below.
                    vatZKlasyfikacji = true;
                    break;
                case "40IU(V)":
                    kwotaPelna = pozycja.kwotaPozVat.GetValueOrDefault();
                    kwotaR = pozycja.kwotaPozVatR.GetValueOrDefault();
                    przeliczTran = przeliczTranVAT;
                    break;
                case "50IU(NOG)":
                case "60IU(N)":
                    kwotaPelna = pozycja.kwotaPozNetto.GetValueOrDefault();
                    kwotaR = pozycja.kwotaPozNettoR.GetValueOrDefault();
                    przeliczTran = przeliczTranVAT;
                    break;
                default:
                    return;
            }

            decimal kwotaPLN;
            decimal kwotaWal;
            decimal kwotaWalRozl;

            // Reading Value throws InvalidOperationException when jakKwotaOpiNie is null, so the
            // schema must set it. 'O' posts only the settled part kwotaR.
            switch (definicja.jakKwotaOpiNie.Value)
            {
                case 'O':
                    kwotaPLN = kwotaR;
                    kwotaWal = przeliczTran(kwotaR);
                    kwotaWalRozl = przeliczRozl(kwotaR);
                    break;
                // A correction is the full amount minus the settled part, e.g. 1000 - 600 = 400,
                // and its settlement amount is converted with the settlement rate.
                case 'K':
                    kwotaPLN = kwotaPelna - kwotaR;
                    kwotaWal = przeliczTran(kwotaPLN);
                    kwotaWalRozl = przeliczRozl(kwotaPLN);
                    break;
                default:
                    kwotaPLN = kwotaPelna;
                    kwotaWal = przeliczTran(kwotaPelna);
                    // Here the settlement amount is not the line's VAT but the sum that
                    // DajSumaKwotVatSyKlasyfPoz returns for pozEwVat and syKlasyfPoz. That sum is
                    // only computed when a settlement rate exists.
                    if (vatZKlasyfikacji)
                        kwotaWalRozl = jestKursRozl()
                            ? przeliczRozl(DajSumaKwotVatSyKlasyfPoz(pozycja.pozEwVat, pozycja.syKlasyfPoz))
                            : decimal.Zero;
                    else
                        kwotaWalRozl = przeliczRozl(kwotaPelna);
                    break;
            }

            // Both sides get the same value and differ only in sign, e.g. 400 with znakWN '+' and
            // znakMA null gives Wn 400 and Ma -400.
            kwota.vDekretKwotaPLNWN = zeZnakiem(definicja.znakWN, kwotaPLN);
            kwota.vDekretKwotaPLNMA = zeZnakiem(definicja.znakMA, kwotaPLN);
            kwota.vDekretKwotaWalWN = zeZnakiem(definicja.znakWN, kwotaWal);
            kwota.vDekretKwotaWalMA = zeZnakiem(definicja.znakMA, kwotaWal);
            kwota.vDekretKwotaWalRozlWN = zeZnakiem(definicja.znakWN, kwotaWalRozl);
            kwota.vDekretKwotaWalRozlMA = zeZnakiem(definicja.znakMA, kwotaWalRozl);

            // Both PLN sides come from the same kwotaPLN, so a posting is generated only when that
            // amount is nonzero. Currency amounts alone never produce one.
            if (kwota.vDekretKwotaPLNWN != decimal.Zero || kwota.vDekretKwotaPLNMA != decimal.Zero)
            {
                GenerujDekret(kwota, definicja, pozycja);
            }
        }
    }
}
