/*
 * Turns one KSeF FA invoice XML into an XIDokDoD header, its XIPozDoD rows, GTU_S markers and an
 * XSlKthObcy counterparty record, all seen from the side of the company whose NIP is passed in.
 * ExtractFromXml parses the text and hands over to ExtractFromXmlDocument. That method reads
 * Podmiot1, Podmiot2 and every Podmiot3, works out its own role and the counterparty, and converts
 * amounts to PLN with the invoice rate. It then builds the counterparty (with a BIR lookup) and
 * the header, and only after that the rows and markers, which copy the header's key fields. The
 * null-tolerant XPath and parse helpers at the bottom let missing elements become null or zero
 * instead of throwing.
 */
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Infra.NFK.KSeF
{
    /// <summary>
    /// Every method here is static and no state is kept between calls; each extraction works only
    /// on the document and arguments it is given.
    /// </summary>
    public class KSeFExtractorFA3
    {
        /// <summary>
        /// Output of one extraction. When a foreign-currency invoice has no usable rate, DokDoD,
        /// PozDoD, DokDoDZnaczniki and KthObcy are left null and Uwagi holds the reason.
        /// </summary>
        public class ExtractionResult
        {
            public string MojNip { get; set; }
            /// <summary>
            /// One of SPRZEDAWCA, PLATNIK, ODBIORCA or NABYWCA, as chosen by UstalMojaRole.
            /// </summary>
            public string MojaRolaPodmiotu { get; set; }
            public XIDokDoD DokDoD { get; set; }
            public List<XIPozDoD> PozDoD { get; set; }
            public List<XIDokDoDZnaczniki> DokDoDZnaczniki { get; set; }
            /// <summary>
            /// Built from the invoice's counterparty element. When the BIR lookup finds an entry,
            /// it is overwritten with that registry data.
            /// </summary>
            public XSlKthObcy KthObcy { get; set; }
            /// <summary>
            /// Non-null in every returned result. It is empty unless the currency rate is missing
            /// or the gross total had to be rebuilt from the slots.
            /// </summary>
            public List<string> Uwagi { get; set; }
        }

        /// <summary>
        /// Returns null for null or blank text and otherwise parses and delegates. Malformed XML
        /// makes LoadXml throw, and that exception is not caught here.
        /// </summary>
        public static ExtractionResult ExtractFromXml(
            string xml,
            string ksefId,
            string mojNip,
            int okresO,
            Uprawnienia upr)
        {
            if (string.IsNullOrWhiteSpace(xml))
                return null;

            var doc = new XmlDocument();
            // With no resolver, the parser does not fetch external DTDs or entities that the
            // invoice text might reference.
            doc.XmlResolver = null;
            doc.LoadXml(xml);

            return ExtractFromXmlDocument(doc, ksefId, mojNip, okresO, upr);
        }

        /// <summary>
        /// Returns null when the document, its Fa element or mojNip is missing, when mojNip matches
        /// no party, or when the needed counterparty element is absent. A foreign currency with no
        /// rate gives a result that carries only warnings.
        /// </summary>
        public static ExtractionResult ExtractFromXmlDocument(
            XmlDocument doc,
            string ksefid,
            string mojNip,
            int okresO,
            Uprawnienia upr)
        {
            if (doc == null || doc.DocumentElement == null)
                return null;

            List<string> uwagi = new List<string>();

            var root = doc.DocumentElement;
            // The prefix tns is bound to the root element's own namespace. Every tns: path below
            // therefore matches children in that same namespace, whatever its URI is.
            var ns = root.NamespaceURI;
            var nsMgr = new XmlNamespaceManager(doc.NameTable);
            nsMgr.AddNamespace("tns", ns);

            // --- EXTRACT BASIC FA
            var fa = root.SelectSingleNode("tns:Fa", nsMgr);
            if (fa == null)
                return null;

            // --- EXTRACT PODMIOTY
            if (string.IsNullOrWhiteSpace(mojNip))
                return null;

            var podmiot1 = GetPodmiot1(root, nsMgr);
            var podmiot2 = GetPodmiot2(root, nsMgr);
            var podmioty3 = GetPodmiot3(root, nsMgr);

            // The role drives much of what follows: nrSystemu, info1, which party becomes the
            // counterparty, and whether row Indeks values are read at all.
            var mojaRola = UstalMojaRole(mojNip, podmiot1, podmiot2, podmioty3);
            if (string.IsNullOrWhiteSpace(mojaRola))
                return null;

            // For SPRZEDAWCA this is a Podmiot3 with Rola 6 or else Podmiot2; every other role
            // takes Podmiot1. A null here means that element is missing from the XML.
            var kontrahent = UstalKontrahenta(mojaRola, podmiot1, podmiot2, podmioty3);
            if (kontrahent == null)
                return null;

            // --- PRZELICZANIE
            var waluta = GetElementValue(fa, "tns:KodWaluty", nsMgr);
            // A missing or blank KodWaluty counts as PLN, so the rate stays 1 and no conversion
            // happens.
            if (string.IsNullOrWhiteSpace(waluta))
                waluta = "PLN";

            decimal kurswaluty = 1m;
            if (!string.Equals(waluta, "PLN", StringComparison.OrdinalIgnoreCase))
            {
                // The rate comes from KursWalutyZ on Fa. Failing that, it is taken from KursWaluty
                // on the first FaWiersz only, and later rows are never consulted. A parsed value
                // of zero counts as missing.
                kurswaluty = GetDecimal(SelectSingleNode(fa, "tns:KursWalutyZ", nsMgr)) ?? 0m;
                if (kurswaluty == 0m)
                {
                    var firstRow = SelectNodes(fa, "tns:FaWiersz", nsMgr).FirstOrDefault();
                    if (firstRow != null)
                        kurswaluty = GetDecimal(SelectSingleNode(firstRow, "tns:KursWaluty", nsMgr)) ?? 0m;
                }
                if (kurswaluty == 0m)
                {
                    // No rate means amounts cannot be converted, so the result carries the warning
                    // and no document, rows or counterparty.
                    uwagi.Add("Błędna faktura. Brak kursu waluty dla faktury " + ksefid + ". Faktura jest w walucie " + waluta + ". Faktura nie będzie pobrana");
                    return new ExtractionResult
                    {
                        MojNip = mojNip,
                        MojaRolaPodmiotu = mojaRola,
                        DokDoD = null,
                        PozDoD = null,
                        KthObcy = null,
                        Uwagi = uwagi
                    };
                }
            }

            // --- EXTRACT NAGLOWEK (Header)
            var dataWystawienia = GetDateTime(SelectSingleNode(fa, "tns:P_1", nsMgr));
            // The sale date P_6 falls back to the end of OkresFa (P_6_Do) and then its start
            // (P_6_Od). It stays null if none of these parse.
            var dataSprzedazy = GetDateTime(SelectSingleNode(fa, "tns:P_6", nsMgr));
            if (!dataSprzedazy.HasValue)
            {
                var okresFa = SelectSingleNode(fa, "tns:OkresFa", nsMgr);
                if (okresFa != null)
                    dataSprzedazy = GetDateTime(SelectSingleNode(okresFa, "tns:P_6_Do", nsMgr))
                        ?? GetDateTime(SelectSingleNode(okresFa, "tns:P_6_Od", nsMgr));
            }
            // Follows Fa/Platnosc/TerminPlatnosci/Termin, taking the first match at each level, so
            // only the first payment term is used.
            var terminPlatnosci = GetDateTime(GetFirstElement(fa, nsMgr, "tns:Platnosc", "tns:TerminPlatnosci", "tns:Termin"));
            var rodzajFaktury = GetElementValue(fa, "tns:RodzajFaktury", nsMgr);
            var nrDok = GetElementValue(fa, "tns:P_2", nsMgr);
            var trescDodFaktura = ksefid;

            // The seller side gets 2 and every other role gets 1. wyp turns this into the
            // character '2' or '1' by adding it to '0'.
            int nrSystemu = string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase) ? 2 : 1;	// Sprzedaż dla sprzedawcy, zakup dla nabywcy
            var wyp = (char)('0' + nrSystemu);

            // --- Extract kwoty
            decimal kwotaNalezna = GetDecimal(SelectSingleNode(fa, "tns:P_15", nsMgr)) ?? 0m;

            // The P_13_x and P_14_x pairs hold net and VAT per rate group in invoice currency;
            // conversion to PLN happens when the document is built.
            decimal great1Net = GetDecimal(SelectSingleNode(fa, "tns:P_13_1", nsMgr)) ?? 0m;
            decimal great1Vat = GetDecimal(SelectSingleNode(fa, "tns:P_14_1", nsMgr)) ?? 0m;
            decimal great2Net = GetDecimal(SelectSingleNode(fa, "tns:P_13_2", nsMgr)) ?? 0m;
            decimal great2Vat = GetDecimal(SelectSingleNode(fa, "tns:P_14_2", nsMgr)) ?? 0m;
            decimal great3Net = GetDecimal(SelectSingleNode(fa, "tns:P_13_3", nsMgr)) ?? 0m;
            decimal great3Vat = GetDecimal(SelectSingleNode(fa, "tns:P_14_3", nsMgr)) ?? 0m;

            // The match is exact text after trimming, so a row P_12 of "8" sets the flag but "8%"
            // does not.
            bool hasReducedVat = HasVatRate(fa, nsMgr, "5");
            bool hasSpecialVat = HasVatRate(fa, nsMgr, "8");

            // Slots 2 and 3 stay zero unless some row carries rate 8 or 5 respectively. Without
            // such a row, the totals in P_13_2 and P_13_3 are not carried into the document.
            decimal card2Net = 0m;
            int card2Rate = 0;
            decimal card2Vat = 0m;
            decimal card3Net = 0m;
            int card3Rate = 0;
            decimal card3Vat = 0m;

            // Defaults to the sale date. It is replaced when the KSeF id's second hyphen-separated
            // segment parses as eight digits in yyyyMMdd form. If that segment does not parse, the
            // sale date, possibly null, is kept.
            var dataksiegowa2 = dataSprzedazy;

            // Data wpływu jest brana z daty zawartej w numerze KSeF (drugi segment, yyyyMMdd)
            var parts = (trescDodFaktura ?? "").Split('-');
            DateTime dd;
            if (parts != null && parts.Length > 1 &&
                DateTime.TryParseExact(parts[1], "yyyyMMdd", null, DateTimeStyles.None, out dd))
            {
                dataksiegowa2 = dd;
            }

            // Rate-5 totals go to slot 3 and rate-8 totals go to slot 2, each with its rate
            // written as an int.
            if (hasReducedVat)
            {
                card3Net = great3Net;
                card3Rate = 5;
                card3Vat = great3Vat;
            }
            if (hasSpecialVat)
            {
                card2Net = great2Net;
                card2Rate = 8;
                card2Vat = great2Vat;
            }

            // --- Extract kwoty z Podsumowanie
            var podsumowanie = SelectSingleNode(fa, "tns:Podsumowanie", nsMgr);
            // Each of these three buckets prefers the matching Podsumowanie subtotal. A missing
            // Podsumowanie yields null through GetFirstElement, and the code then falls back to
            // the P_13_6_x parts. SumDecimals skips absent parts, so all absent gives 0.
            decimal kartaNetNP = GetDecimal(GetFirstElement(podsumowanie, nsMgr, "tns:StawkaZero", "tns:PodstawaOpodatkowania")) ?? SumDecimals(
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_1", nsMgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_2", nsMgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_3", nsMgr))
            );
            // Falls back to P_13_7 and then to 0.
            decimal kartaNetWN = GetDecimal(GetFirstElement(podsumowanie, nsMgr, "tns:StawkaZwolniona", "tns:PodstawaOpodatkowania"))
                ?? GetDecimal(SelectSingleNode(fa, "tns:P_13_7", nsMgr)) ?? 0m;
            // Falls back to the sum of P_13_8 to P_13_11, with absent parts skipped.
            decimal kartaNetPE = GetDecimal(GetFirstElement(podsumowanie, nsMgr, "tns:StawkaNP", "tns:PodstawaOpodatkowania"))
                ?? SumDecimals(
                    GetDecimal(SelectSingleNode(fa, "tns:P_13_8", nsMgr)),
                    GetDecimal(SelectSingleNode(fa, "tns:P_13_9", nsMgr)),
                    GetDecimal(SelectSingleNode(fa, "tns:P_13_10", nsMgr)),
                    GetDecimal(SelectSingleNode(fa, "tns:P_13_11", nsMgr))
                );

            // --- CHECK KONTRAHENTA IN XInfra
            var kthobcy = BuildKontrahent(kontrahent, fa, nsMgr, nrSystemu, okresO);
            // The returned text becomes the document's trescDod. It depends on whether the
            // counterparty is found in XSlKth and on the account that KontaBankoweKontrahenta
            // returns for it.
            var trescDodKonta = UstalTrescDodKonta(kthobcy, upr);

            // --- NUMER REJESTRU FAKTUR
            var rejestrFaktur = "";
            // The register is resolved only when mojNip is the exact string NipKlucz of the active
            // XFC object for okresO. There is no digit normalization here, unlike NipEquals.
            if (mojNip == XFirmaCechy.DajObiektAktywny(okresO, "XFC").NipKlucz)
            {
                // Rows are tried in table order and the first match wins; with no match, info3
                // stays empty.
                var dr = Faktura.FARejFakt.DajWszystko(new System.Data.DataSet());
                if (dr.Tables.Count > 0)
                {
                    foreach (System.Data.DataRow d in dr.Tables[0].Rows)
                    {
                        if (d["ZnakRozdzielenia"].ToString().Length > 0)
                        {
                            // With a separator, nrDok is split on its first character. The
                            // position of the digit '2' in FormatNumeruFaktury picks the segment,
                            // and that segment must equal RejestrFaktur. Example: separator '/',
                            // format "123", nrDok "15/FV/7" gives segments 15, FV and 7; index 1
                            // picks "FV", which is taken if RejestrFaktur is "FV".
                            var dzielonafaktura = nrDok.Split(d["ZnakRozdzielenia"].ToString()[0]);
                            int indexWyc = d["FormatNumeruFaktury"].ToString().IndexOf('2');
                            if (indexWyc < 0 || indexWyc >= dzielonafaktura.Length || dzielonafaktura[indexWyc] == null ||
                                dzielonafaktura[indexWyc] != d["RejestrFaktur"].ToString())
                                continue;
                            rejestrFaktur = dzielonafaktura[indexWyc];
                            break;
                        }
                        else
                        {
                            // Without a separator, a row matches when its format starts with '2'
                            // and nrDok starts with its RejestrFaktur.
                            if (d["FormatNumeruFaktury"].ToString().Length > 0 && d["FormatNumeruFaktury"].ToString()[0] == '2'
                                && nrDok.StartsWith(d["RejestrFaktur"].ToString()))
                            {
                                rejestrFaktur = d["RejestrFaktur"].ToString();
                                break;
                            }
                        }
                    }
                }
            }

            // --- BUILD DOKUMENT
            var dokument = new XIDokDoD
            {
                rok = dataWystawienia?.Year,
                rodzajDokumentow = 'K',
                nrSystemu = wyp,	// Sprzedaż dla sprzedawcy, zakup dla nabywcy
                czyZaksFK = false,
                info1 = (string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase) ? "" : mojaRola),
                info2 = (rodzajFaktury ?? "") + (waluta != "PLN" ? "-" + waluta : ""),
                info3 = rejestrFaktur,
                info4 = "",
                info5 = "",
                info6 = "",
                nrDokumentu = (nrDok ?? "").Left(30),
                dataWystawienia = dataWystawienia,
                dataSprzedazyWplywu = dataSprzedazy ?? dataWystawienia,
                terminZaplaty = terminPlatnosci ?? dataWystawienia,
                analityka = "",
                kluczGlowny = kontrahent.Nip ?? "",
                nrPary = nrDok.Left(30) ?? "",
                tresc = string.IsNullOrWhiteSpace(ksefid) ? "" : ksefid,

                kwotaBrutto = kwotaNalezna * kurswaluty,
                wyekspDoTekstu = 0,

                netto1 = great1Net * kurswaluty,
                procVAT1 = 23,
                vat1 = great1Vat * kurswaluty,

                netto2 = card2Net * kurswaluty,
                procVAT2 = card2Rate,
                vat2 = card2Vat * kurswaluty,

                netto3 = card3Net * kurswaluty,
                procVAT3 = card3Rate,
                vat3 = card3Vat * kurswaluty,

                netto4 = kartaNetNP * kurswaluty,
                procVAT4 = 0,
                vat4 = 0,

                netto5 = kartaNetWN * kurswaluty,
                procVAT5 = -1,
                vat5 = 0,

                netto6 = kartaNetPE * kurswaluty,
                procVAT6 = -2,
                vat6 = 0,

                netto7 = 0,
                procVAT7 = 0,
                vat7 = 0,

                netto8 = 0,
                procVAT8 = 0,
                vat8 = 0,

                netto9 = 0,
                procVAT9 = 0,
                vat9 = 0,

                kwota1 = 0,
                kwota2 = 0,
                kwota3 = 0,
                kwota4 = 0,
                kwota5 = 0,
                kwota6 = 0,
                kwota7 = 0,
                kwota8 = 0,
                kwota9 = 0,

                nrDowodu = "",
                nrPartiiFK = 0,
                syRejestru = "",
                kontoWN = "",
                kontoMA = "",

                syWal = waluta,
                kurs = kurswaluty,
                dataKursu = null,
                bankKursu = "",
                przelicznikKursu = 1,

                kwotaBruttoWal = kwotaNalezna,

                dataPrzekroczGranicy = null,
                dataWplywu = dataksiegowa2,
                trescDod = trescDodKonta,
                dataKsiegowa = ((dataSprzedazy ?? dataWystawienia) > dataksiegowa2 ?
                    (dataSprzedazy ?? dataWystawienia) : dataksiegowa2),
                dataObVATNalezny = null,
                dataObVATNaliczony = null,
                syFunKwVAT = "",
                typDokumentuVat = "",
                nrKsef = string.IsNullOrWhiteSpace(ksefid) ? "" : ksefid,
                rodzajKsef = string.IsNullOrWhiteSpace(ksefid) ? "OFF" : "NrKSeF"
            };

            // Gdy kwota netto i VAT są zerowe, stawka VAT jest zerowana
            if (dokument.netto1 == 0 && dokument.vat1 == 0)
                dokument.procVAT1 = 0;
            // The document was filled above as follows. Amounts are multiplied by the rate, slot 1
            // is fixed at 23, slot 4 at 0, and slots 5 and 6 are set to -1 and -2. dataKsiegowa is
            // the later of the sale (or issue) date and dataksiegowa2. Here, as for slot 1 just
            // before, any slot whose net and VAT are both zero gets rate 0.
            if (dokument.netto2 == 0 && dokument.vat2 == 0)
                dokument.procVAT2 = 0;
            if (dokument.netto3 == 0 && dokument.vat3 == 0)
                dokument.procVAT3 = 0;
            if (dokument.netto5 == 0 && dokument.vat5 == 0)
                dokument.procVAT5 = 0;
            if (dokument.netto6 == 0 && dokument.vat6 == 0)
                dokument.procVAT6 = 0;

            // --- CHECK or CREATE POSITIONS
            var pozycje = BuildPozycje(fa, nsMgr, dokument, kurswaluty, mojaRola);
            // Markers copy the same key fields from the document, so the order relative to the
            // header matters just as for the rows.
            var dokDoDZnaczniki = BuildDokDoDZnaczniki(fa, nsMgr, dokument);

            // --- CHECK SUMY:
            // Gdy kwota należna jest zerowa, kwota brutto jest wyliczana z sumy netto i VAT dokumentu
            if (kwotaNalezna == 0m)
            {
                // Reached only when P_15 is absent or zero. It adds all nine net and VAT slots,
                // which are already in PLN.
                decimal? roznicaNetto = dokument.netto1 + dokument.vat1;
                roznicaNetto += dokument.netto2;
                roznicaNetto += dokument.vat2;
                roznicaNetto += dokument.netto3;
                roznicaNetto += dokument.vat3;
                roznicaNetto += dokument.netto4;
                roznicaNetto += dokument.vat4;
                roznicaNetto += dokument.netto5;
                roznicaNetto += dokument.vat5;
                roznicaNetto += dokument.netto6;
                roznicaNetto += dokument.vat6;
                roznicaNetto += dokument.netto7;
                roznicaNetto += dokument.vat7;
                roznicaNetto += dokument.netto8;
                roznicaNetto += dokument.vat8;
                roznicaNetto += dokument.netto9;
                roznicaNetto += dokument.vat9;
                // A nonzero slot sum replaces the gross, and the currency gross is that sum
                // divided by the rate. Example: slots totalling 246 at rate 4 give kwotaBrutto 246
                // and kwotaBruttoWal 61.5, plus a warning in Uwagi.
                if (roznicaNetto != 0)
                {
                    // A missing kurs is treated as 1, so the division leaves the sum unchanged.
                    decimal? fksuma = dokument.kurs.HasValue ? dokument.kurs.Value : 1m;
                    fksuma = roznicaNetto / fksuma;
                    uwagi.Add($"Błędna faktura {dokument.nrKsef}. Suma brutto faktury {kwotaNalezna} nie zgadza się z sumą brutto pozycji {fksuma}. Faktura zostanie zaksięgowana na podstawie sumy pozycji, nie kwoty faktury.");
                    dokument.kwotaBrutto = roznicaNetto.Value;
                    dokument.kwotaBruttoWal = fksuma.Value;
                }
            }

            return new ExtractionResult
            {
                MojNip = mojNip,
                MojaRolaPodmiotu = mojaRola,
                DokDoD = dokument,
                PozDoD = pozycje,
                DokDoDZnaczniki = dokDoDZnaczniki,
                KthObcy = kthobcy,
                Uwagi = uwagi
            };
        }

        /// <summary>
        /// Gives one GTU_S marker per distinct row GTU value, compared case-insensitively after
        /// trimming, in first-seen order. Example: rows with X, x and Y give markers X and Y. A
        /// null fa or dok, or rows without GTU, give an empty list.
        /// </summary>
        static List<XIDokDoDZnaczniki> BuildDokDoDZnaczniki(XmlNode fa, XmlNamespaceManager nsmgr, XIDokDoD dok)
        {
            var wynik = new List<XIDokDoDZnaczniki>();
            if (fa == null || dok == null)
                return wynik;

            // Znaczniki GTU_S są na poziomie dokumentu (unikatowe), więc agregujemy je
            // przy analizie pozycji (FaWiersz/GTU), zamiast brać pojedynczy node GTU z Fa root.
            var seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var wiersz in SelectNodes(fa, "tns:FaWiersz", nsmgr))
            {
                var gtu = GetElementValue(wiersz, "tns:GTU", nsmgr);
                if (string.IsNullOrWhiteSpace(gtu))
                    continue;

                gtu = gtu.Trim();
                // HashSet.Add returns false for a value already seen, which skips repeats.
                if (!seen.Add(gtu))
                    continue;

                var zn = new XIDokDoDZnaczniki
                {
                    rok = dok.rok,
                    rodzajDokumentow = dok.rodzajDokumentow,
                    nrSystemu = dok.nrSystemu,
                    czyZaksFK = dok.czyZaksFK,
                    info1 = dok.info1,
                    info2 = dok.info2,
                    info3 = dok.info3,
                    nrDokumentu = dok.nrDokumentu,
                    analityka = dok.analityka,
                    kluczGlowny = dok.kluczGlowny,
                    znacznikiGrupa = "GTU_S",
                    znacznikiSymb = gtu
                };

                wynik.Add(zn);
            }

            return wynik;
        }

        /// <summary>
        /// Builds one XIPozDoD per FaWiersz in document order, converting amounts to PLN with kurs
        /// and rounding them to two decimals.
        /// </summary>
        static List<XIPozDoD> BuildPozycje(
            XmlNode fa,
            XmlNamespaceManager nsmgr,
            XIDokDoD dok,
            decimal kurs,
            string mojaRola)
        {
            var pozycje = new List<XIPozDoD>();
            bool czyPrzenumerowacIndeksy = false;

            foreach (var wiersz in SelectNodes(fa, "tns:FaWiersz", nsmgr))
            {
                var lp = GetInt(SelectSingleNode(wiersz, "tns:NrWierszaFa", nsmgr));
                // Indeks is read only on the seller side; every other role stores an empty Indeks.
                var indeks = string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase)
                    ? GetElementValue(wiersz, "tns:Indeks", nsmgr)
                    : "";
                if (!string.IsNullOrWhiteSpace(indeks))
                {
                    int dummy;
                    // A single Indeks longer than 15 characters or not parsing as int triggers
                    // renumbering of all rows at the end. "A1" triggers it and "0042" does not.
                    if (indeks.Length > 15 || !int.TryParse(indeks, out dummy))
                    {
                        czyPrzenumerowacIndeksy = true;
                    }
                }
                var opis = GetElementValue(wiersz, "tns:P_7", nsmgr);
                var procVat = GetElementValue(wiersz, "tns:P_12", nsmgr);
                // GetProcVat gives the numeric rate, which is 0 for the special codes and null
                // when the text is not understood. GetPozVat gives the text label stored in
                // pozVat.
                var pozVatProc = GetProcVat(procVat);
                var pozVat = GetPozVat(procVat);
                // P_11Vat and P_11 are in invoice currency and are converted here; a missing value
                // becomes 0.
                var pozKwota = (GetDecimal(SelectSingleNode(wiersz, "tns:P_11Vat", nsmgr)) ?? 0m) * kurs;
                var pozKwotaNetto = (GetDecimal(SelectSingleNode(wiersz, "tns:P_11", nsmgr)) ?? 0m) * kurs;

                // When the row has no VAT amount but a positive rate, VAT is computed from the
                // converted net. Example: net 100 at rate 4.3 is 430, and at rate 23 that gives
                // 98.9.
                if (pozKwota == 0m && pozVatProc > 0)
                {
                    pozKwota = (pozKwotaNetto * (decimal)(pozVatProc ?? 0) / 100m);
                }

                // Rounding happens after conversion, with halves away from zero, so 12.345 becomes
                // 12.35 and -12.345 becomes -12.35.
                pozKwota = Math.Round(pozKwota, 2, MidpointRounding.AwayFromZero);
                pozKwotaNetto = Math.Round(pozKwotaNetto, 2, MidpointRounding.AwayFromZero);

                // P_7 fills two 40-character text fields, so text beyond 80 characters is dropped.
                // kwotaPozNettoWal keeps the raw unrounded currency P_11, and lpPozDok is null
                // when NrWierszaFa is missing or not an int.
                var poz = new XIPozDoD
                {
                    rok = dok.rok,
                    rodzajDokumentow = dok.rodzajDokumentow,
                    nrSystemu = dok.nrSystemu,
                    czyZaksFK = dok.czyZaksFK,
                    info1 = dok.info1,
                    info2 = dok.info2,
                    info3 = dok.info3,
                    nrDokumentu = dok.nrDokumentu,
                    indeks = indeks ?? "",
                    lpPozDok = lp,

                    kwota1 = pozKwotaNetto,
                    kwota2 = pozKwota,
                    kwota3 = 0,
                    kwota4 = 0,
                    kwota5 = 0,
                    kwota6 = 0,
                    kwota7 = 0,
                    kwota8 = 0,
                    kwota9 = 0,
                    kwota10 = 0,
                    kwota11 = 0,

                    nrPartii = 0,
                    nrPary = dok.nrPary,

                    tresc1 = SubstringSafe(opis, 0, 40),
                    tresc2 = SubstringSafe(opis, 40, 40),

                    syRejestru = "",
                    kontoWN = "",
                    kontoMA = "",

                    procVat = pozVatProc,
                    pozVat = pozVat,

                    dataDostawy = GetDateTime(SelectSingleNode(wiersz, "tns:P_6A", nsmgr)),

                    dataKursu = dok.dataKursu,
                    kurs = kurs,
                    kwotaPozNettoWal = GetDecimal(SelectSingleNode(wiersz, "tns:P_11", nsmgr)) ?? 0,

                    dataObVATNalezny = null,
                    dataObVATNaliczony = null,
                    syFunKwVAT = "",
                    kluczGlowny = dok.kluczGlowny,
                    analityka = dok.analityka
                };

                pozycje.Add(poz);
            }

            // Renumbering overwrites every row's Indeks with 1, 2, 3 and so on in row order,
            // including rows whose own Indeks was valid or empty.
            if (czyPrzenumerowacIndeksy)
            {
                int ilucyfr = 1;
                foreach (XIPozDoD pozDoD in pozycje)
                {
                    pozDoD.indeks = ilucyfr.ToString();
                    ilucyfr++;
                }
            }

            return pozycje;
        }

        /// <summary>
        /// The name is cut into 35-character pieces: nazwaSkr takes characters 0 to 34, nazwa1
        /// takes 35 to 69, and so on up to 175. A 50-character name fills nazwaSkr and puts 15
        /// characters in nazwa1.
        /// </summary>
        static XSlKthObcy BuildKontrahent(PodmiotInfo kontrahent, XmlNode fa, XmlNamespaceManager nsmgr, int nrSystemu, int okresO)
        {
            var kth = new XSlKthObcy();
            // Can be null when no XIDokObceGrupy row matches okresO and nrSystemu.
            string grupaNumerKth = GetSySlowKth(okresO, nrSystemu);

            var nazwa = kontrahent.Nazwa ?? string.Empty;
            kth.rdAnalityk = grupaNumerKth;
            kth.analitykaKlucz = kontrahent.Nip ?? "";
            kth.nazwaSkr = SubstringSafe(nazwa, 0, 35);
            kth.nazwa1 = SubstringSafe(nazwa, 35, 35);
            kth.nazwa2 = SubstringSafe(nazwa, 70, 35);
            kth.nazwa3 = SubstringSafe(nazwa, 105, 35);
            kth.nazwa4 = SubstringSafe(nazwa, 140, 35);
            // AdresL2 goes to miejscowosc, cut to 35, and AdresL1 goes whole to ulica. The postal
            // code starts empty and is filled only from BIR.
            kth.miejscowosc = kontrahent.AdresL2.Left(35) ?? "";
            kth.kodPocztowy = "";
            kth.ulica = kontrahent.AdresL1 ?? "";
            FillRachunekBankowy(kth, fa, nsmgr);
            kth.nIP = kontrahent.Nip ?? "";
            kth.regon = kontrahent.Regon ?? "";
            kth.pesel = kontrahent.Pesel ?? "";
            kth.telefon = kontrahent.Telefon ?? "";
            kth.email = kontrahent.Email ?? "";
            // A missing country code defaults to PL.
            kth.syKraj = string.IsNullOrWhiteSpace(kontrahent.KodKraju) ? "PL" : kontrahent.KodKraju;
            kth.grupaNumeracjiKth = "";

            // Blocks on the asynchronous BIR search by NIP. When it returns at least one entry,
            // the first entry overwrites email, postcode, locality, all name fields, REGON, phone
            // and street, even with empty values. NIP, country and bank data are kept.
            var bir = Infralib.WebAPI.SvcBIR.AsyncWyszukajPodmiot(kth.nIP, "", "").Result;
            if (bir != null && bir.Length > 0)
            {
                var eBIR = bir[0];

                kth.email = eBIR.AdresEmail;
                kth.kodPocztowy = eBIR.KodPocztowy;
                kth.miejscowosc = eBIR.Miejscowosc;
                // The full registry name is cut by SplitWordWise at width 35 into up to four
                // lines. nazwaSkr prefers NazwaSkrocona and is cut to 35.
                var czesciNazwy = eBIR.Nazwa.SplitWordWise(35);
                kth.nazwa1 = czesciNazwy.Length > 0 ? czesciNazwy[0] : "";
                kth.nazwa2 = czesciNazwy.Length > 1 ? czesciNazwy[1] : "";
                kth.nazwa3 = czesciNazwy.Length > 2 ? czesciNazwy[2] : "";
                kth.nazwa4 = czesciNazwy.Length > 3 ? czesciNazwy[3] : "";
                kth.nazwaSkr = string.IsNullOrWhiteSpace(eBIR.NazwaSkrocona) ? eBIR.Nazwa.Left(35) :
                    eBIR.NazwaSkrocona.Left(35);
                kth.regon = eBIR.Regon;
                kth.telefon = eBIR.NumerTelefonu;
                // The street is composed from the street, building number and unit number.
                // Example: Polna, 5 and 2 give "Polna 5/2", and without a unit number the result
                // is "Polna 5".
                kth.ulica = eBIR.Ulica + (!string.IsNullOrWhiteSpace(eBIR.NrNieruchomosci) ?
                    " " + eBIR.NrNieruchomosci :
                       "") + (!string.IsNullOrWhiteSpace(eBIR.NrLokalu) ?
                                                                "/" + eBIR.NrLokalu :
                                                                    "");
            }

            return kth;
        }

        /// <summary>
        /// Produces the NIP-based text when the counterparty is not found in XSlKth or no account
        /// record comes back. Otherwise it builds key-based text from the returned account's
        /// fields.
        /// </summary>
        static string UstalTrescDodKonta(XSlKthObcy kth, Uprawnienia upr)
        {
            string nip = kth?.nIP;
            XSlKth kontrahent = ZnajdzKontrahenta(kth);
            if (kontrahent == null)
            {
                return KontaBankoweKontrahenta.FormatTrescDodNip(nip);
            }

            // A null upr gives an empty login.
            var kontaBankowe = new KontaBankoweKontrahenta(upr != null ? upr.Login : "");
            XKontaBankowe kontoBankowe = kontaBankowe.DopiszKontoBankoweJesliBrak(
                kontrahent.sySlow,
                kontrahent.syKth,
                kth.kontoBankowe,
                kth.bank1);
            if (kontoBankowe == null)
            {
                return KontaBankoweKontrahenta.FormatTrescDodNip(nip);
            }

            return KontaBankoweKontrahenta.FormatTrescDodKlucz(
                kontoBankowe.sySlow,
                kontoBankowe.syKlucz,
                kontoBankowe.syKraj,
                kontoBankowe.nrBanku,
                kontoBankowe.nrKonta);
        }

        /// <summary>
        /// Searches XSlKth in two attempts: first with the trimmed NIP as given, then with its
        /// digits only. The second attempt runs only when stripping changes the value. Both
        /// attempts are filtered by the trimmed rdAnalityk when that is set.
        /// </summary>
        private static XSlKth ZnajdzKontrahenta(XSlKthObcy kth)
        {
            if (kth == null || string.IsNullOrWhiteSpace(kth.nIP))
                return null;

            string nrAnalitykaFiltr = null;
            if (!string.IsNullOrWhiteSpace(kth.rdAnalityk))
            {
                nrAnalitykaFiltr = kth.rdAnalityk.Trim();
            }

            string nipSurowy = kth.nIP.Trim();
            var dataTable = XSlKth.DajXSlKthZNIPLubNIPKluczLubNIPUE(nipSurowy, nrAnalitykaFiltr);
            var eKth = PierwszyKth(dataTable);
            if (eKth != null)
            {
                return eKth;
            }

            // Example: "AB-12 34" is first searched as is, then as "1234". A NIP that is already
            // all digits gets no second attempt.
            string nipZnormalizowany = NormalizeNip(nipSurowy);
            if (string.IsNullOrEmpty(nipZnormalizowany) ||
                string.Equals(nipZnormalizowany, nipSurowy, StringComparison.Ordinal))
            {
                return null;
            }

            var drugiStrzal = XSlKth.DajXSlKthZNIPLubNIPKluczLubNIPUE(nipZnormalizowany, nrAnalitykaFiltr);
            return PierwszyKth(drugiStrzal);
        }

        /// <summary>
        /// Takes only the first row, so when several counterparties match, the query's row order
        /// decides which one is used.
        /// </summary>
        private static XSlKth PierwszyKth(System.Data.DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
                return null;

            return XSlKth.DataRow2XSlKth(dt.Rows[0]);
        }

        /// <summary>
        /// Reads only the first Platnosc/RachunekBankowy. bank1 takes the bank name cut to 50
        /// characters. An IBAN-shaped number is kept whole in bank2, and kontoBankowe gets the
        /// number without its country prefix.
        /// </summary>
        static void FillRachunekBankowy(XSlKthObcy kth, XmlNode fa, XmlNamespaceManager nsmgr)
        {
            var platnosc = GetFirstElement(fa, nsmgr, "tns:Platnosc", "tns:RachunekBankowy");
            var nazwaBanku = GetElementValue(platnosc, "tns:NazwaBanku", nsmgr);
            var nrRb = NormalizeRachunek(GetElementValue(platnosc, "tns:NrRB", nsmgr));

            kth.bank1 = SubstringSafe(nazwaBanku, 0, 50);
            kth.bank2 = "";
            kth.kontoBankowe = nrRb;

            if (!IsIban(nrRb))
                return;

            kth.bank2 = SubstringSafe(nrRb, 0, 50);
            kth.kontoBankowe = AccountNumberFromIban(nrRb);
        }

        /// <summary>
        /// Keeps letters and digits only, upper-cased, and cuts the result to 60 characters.
        /// Example: "pl12 34-56" becomes "PL123456"; blank input gives "".
        /// </summary>
        private static string NormalizeRachunek(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return "";

            var sb = new StringBuilder(value.Length);
            foreach (var ch in value)
            {
                if (char.IsLetterOrDigit(ch))
                    sb.Append(char.ToUpperInvariant(ch));
            }

            return SubstringSafe(sb.ToString(), 0, 60);
        }

        /// <summary>
        /// Checks shape only: 15 to 34 characters, two letters, two digits, then letters or digits.
        /// The check digits themselves are not verified.
        /// </summary>
        private static bool IsIban(string value)
        {
            if (string.IsNullOrEmpty(value) || value.Length < 15 || value.Length > 34)
                return false;

            if (!char.IsLetter(value[0]) || !char.IsLetter(value[1]) ||
                !char.IsDigit(value[2]) || !char.IsDigit(value[3]))
                return false;

            for (int i = 4; i < value.Length; i++)
            {
                if (!char.IsLetterOrDigit(value[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// A 28-character PL IBAN loses just "PL", keeping its check digits and the domestic
        /// number. Any other IBAN loses its first four characters, so a 22-character one gives 18.
        /// </summary>
        private static string AccountNumberFromIban(string iban)
        {
            if (iban.StartsWith("PL", StringComparison.Ordinal) && iban.Length == 28)
                return iban.Substring(2);

            if (iban.Length <= 4)
                return iban;

            return iban.Substring(4);
        }

        /// <summary>
        /// Holds party data read from one Podmiot element. For Podmiot2 and Podmiot3, Nip may be
        /// KodUE plus NrVatUE when no NIP is present.
        /// </summary>
        private class PodmiotInfo
        {
            public string Nip { get; set; }
            public string Nazwa { get; set; }
            public string KodKraju { get; set; }
            public string AdresL1 { get; set; }
            public string AdresL2 { get; set; }
            public string Regon { get; set; }
            public string Pesel { get; set; }
            public string Telefon { get; set; }
            public string Email { get; set; }
        }

        /// <summary>
        /// Rola is null when the element is missing or not an int, and such a party matches no role
        /// in UstalMojaRole.
        /// </summary>
        private class Podmiot3Info : PodmiotInfo
        {
            public int? Rola { get; set; }
        }

        /// <summary>
        /// The order of checks decides ties, and the first match wins: Podmiot1, then Podmiot3 with
        /// Rola 5, 7 or 9 as SPRZEDAWCA, Rola 6 as PLATNIK, Rola 2, 8 or 10 as ODBIORCA, and
        /// finally Podmiot2 as NABYWCA. A NIP found as both Podmiot1 and Podmiot2 yields
        /// SPRZEDAWCA. No match gives null.
        /// </summary>
        static string UstalMojaRole(
            string mojNip,
            PodmiotInfo podmiot1,
            PodmiotInfo podmiot2,
            List<Podmiot3Info> podmioty3)
        {
            if (NipEquals(mojNip, podmiot1?.Nip))
                return "SPRZEDAWCA";

            if (podmioty3 != null && podmioty3.Count > 0 &&
                podmioty3.Any(p => (p.Rola == 5 || p.Rola == 7 || p.Rola == 9)
                                && NipEquals(mojNip, p.Nip)))
                return "SPRZEDAWCA";

            if (podmioty3 != null &&
                podmioty3.Any(p => p.Rola == 6 && NipEquals(mojNip, p.Nip)))
                return "PLATNIK";

            if (podmioty3 != null &&
                podmioty3.Any(p => (p.Rola == 2 || p.Rola == 8 || p.Rola == 10)
                                && NipEquals(mojNip, p.Nip)))
                return "ODBIORCA";

            if (NipEquals(mojNip, podmiot2?.Nip))
                return "NABYWCA";

            return null;
        }

        /// <summary>
        /// On the seller side, the first Podmiot3 with Rola 6 is chosen whatever its NIP, otherwise
        /// Podmiot2. PLATNIK, ODBIORCA and NABYWCA all get Podmiot1.
        /// </summary>
        static PodmiotInfo UstalKontrahenta(
            string mojaRola,
            PodmiotInfo podmiot1,
            PodmiotInfo podmiot2,
            List<Podmiot3Info> podmioty3)
        {
            if (string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase))
            {
                PodmiotInfo wsp = null;
                if (podmioty3 != null)
                {
                    var p3 = podmioty3.FirstOrDefault(p => p.Rola == 6);
                    if (p3 != null)
                        wsp = p3;
                }
                return wsp ?? podmiot2;
            }

            return podmiot1;
        }

        /// <summary>
        /// Loads every XIDokObceGrupy row and keeps those for okresO, group 'K' and this nrSystemu.
        /// It returns SySlowKth of the row with the latest OdDnia, or null when no row matches.
        /// </summary>
        static string GetSySlowKth(int okresO, int nrSystemu)
        {
            var dr = new System.Data.DataSet();
            XIDokObceGrupy.DajWszystko(dr);
            if (dr.Tables.Count == 0 || dr.Tables[0].Rows.Count == 0)
                return null;
            var dt = dr.Tables[0];
            var filter = "OkresO = " + okresO.ToString() + " AND GrupaDokRodzSystemu = 'K' AND PodgrupaNrSystemu = '" + nrSystemu.ToString() + "'";
            var rows = dt.Select(filter, "OdDnia DESC");
            if (rows.Length == 0)
                return null;
            return rows[0]["SySlowKth"].ToString();
        }

        /// <summary>
        /// Unlike Podmiot2 and Podmiot3, there is no KodUE fallback here, so a missing NIP stays
        /// null.
        /// </summary>
        static PodmiotInfo GetPodmiot1(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var podmiot = SelectSingleNode(root, "tns:Podmiot1", nsmgr);
            if (podmiot == null)
                return null;

            var info = new PodmiotInfo();
            var dane = SelectSingleNode(podmiot, "tns:DaneIdentyfikacyjne", nsmgr);
            info.Nip = GetElementValue(dane, "tns:NIP", nsmgr);
            info.Nazwa = GetElementValue(dane, "tns:Nazwa", nsmgr);

            var adres = SelectSingleNode(podmiot, "tns:Adres", nsmgr);
            FillAdres(info, adres, nsmgr);

            FillKontakt(info, podmiot, nsmgr);

            return info;
        }

        /// <summary>
        /// When NIP is blank, the EU prefix and number are joined. Example: KodUE "DE" and NrVatUE
        /// "123" give "DE123".
        /// </summary>
        static PodmiotInfo GetPodmiot2(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var podmiot = SelectSingleNode(root, "tns:Podmiot2", nsmgr);
            if (podmiot == null)
                return null;

            var info = new PodmiotInfo();
            var dane = SelectSingleNode(podmiot, "tns:DaneIdentyfikacyjne", nsmgr);
            if (dane != null)
            {
                info.Nip = GetElementValue(dane, "tns:NIP", nsmgr);
                if (string.IsNullOrWhiteSpace(info.Nip))
                {
                    var kodUe = GetElementValue(dane, "tns:KodUE", nsmgr);
                    var nrVatUe = GetElementValue(dane, "tns:NrVatUE", nsmgr);
                    if (!string.IsNullOrWhiteSpace(kodUe) || !string.IsNullOrWhiteSpace(nrVatUe))
                        info.Nip = (kodUe ?? string.Empty) + (nrVatUe ?? string.Empty);
                }

                info.Nazwa = GetElementValue(dane, "tns:Nazwa", nsmgr);
            }

            var adres = SelectSingleNode(podmiot, "tns:Adres", nsmgr);
            FillAdres(info, adres, nsmgr);

            FillKontakt(info, podmiot, nsmgr);

            return info;
        }

        /// <summary>
        /// Reads every Podmiot3 in document order and returns an empty list when there are none.
        /// </summary>
        static List<Podmiot3Info> GetPodmiot3(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var result = new List<Podmiot3Info>();
            foreach (var node in SelectNodes(root, "tns:Podmiot3", nsmgr))
            {
                var info = new Podmiot3Info();
                var dane = SelectSingleNode(node, "tns:DaneIdentyfikacyjne", nsmgr);
                info.Nip = GetElementValue(dane, "tns:NIP", nsmgr);
                if (string.IsNullOrWhiteSpace(info.Nip))
                {
                    var kodUe = GetElementValue(dane, "tns:KodUE", nsmgr);
                    var nrVatUe = GetElementValue(dane, "tns:NrVatUE", nsmgr);
                    if (!string.IsNullOrWhiteSpace(kodUe) || !string.IsNullOrWhiteSpace(nrVatUe))
                        info.Nip = (kodUe ?? string.Empty) + (nrVatUe ?? string.Empty);
                }

                info.Nazwa = GetElementValue(dane, "tns:Nazwa", nsmgr);
                info.Rola = GetInt(SelectSingleNode(node, "tns:Rola", nsmgr));

                var adres = SelectSingleNode(node, "tns:Adres", nsmgr);
                FillAdres(info, adres, nsmgr);

                FillKontakt(info, node, nsmgr);

                result.Add(info);
            }
            return result;
        }

        /// <summary>
        /// Leaves the address fields untouched when the Adres element is missing.
        /// </summary>
        static void FillAdres(PodmiotInfo podmiot, XmlNode adres, XmlNamespaceManager nsmgr)
        {
            if (podmiot == null || adres == null)
                return;

            podmiot.KodKraju = GetElementValue(adres, "tns:KodKraju", nsmgr);
            podmiot.AdresL1 = GetElementValue(adres, "tns:AdresL1", nsmgr);
            podmiot.AdresL2 = GetElementValue(adres, "tns:AdresL2", nsmgr);
        }

        /// <summary>
        /// Reads only the first DaneKontaktowe. Email falls back to EmailPU and Telefon to
        /// TelefonPU.
        /// </summary>
        static void FillKontakt(PodmiotInfo podmiot, XmlNode parent, XmlNamespaceManager nsmgr)
        {
            if (podmiot == null || parent == null)
                return;

            var dane = SelectSingleNode(parent, "tns:DaneKontaktowe", nsmgr);
            if (dane == null)
                return;

            podmiot.Email = GetElementValue(dane, "tns:Email", nsmgr) ?? GetElementValue(dane, "tns:EmailPU", nsmgr);
            podmiot.Telefon = GetElementValue(dane, "tns:Telefon", nsmgr) ?? GetElementValue(dane, "tns:TelefonPU", nsmgr);
        }

        /// <summary>
        /// Returns the trimmed InnerText, which includes text of descendants, or null when the node
        /// is missing or blank.
        /// </summary>
        static string GetElementValue(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
                return null;

            var node = SelectSingleNode(parent, xpath, nsmgr);
            if (node == null)
                return null;

            return string.IsNullOrWhiteSpace(node.InnerText) ? null : node.InnerText.Trim();
        }

        /// <summary>
        /// Walks a chain of child steps, taking the first match at each one, and returns null as
        /// soon as a step misses. With no names, it returns parent itself.
        /// </summary>
        static XmlNode GetFirstElement(XmlNode parent, XmlNamespaceManager nsmgr, params string[] names)
        {
            XmlNode current = parent;
            foreach (var name in names)
            {
                if (current == null)
                    return null;
                current = SelectSingleNode(current, name, nsmgr);
            }
            return current;
        }

        /// <summary>
        /// Like GetElementValue, but ".//" finds the first match at any depth under root.
        /// </summary>
        static string GetFirstDescendantValue(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
        {
            if (root == null)
                return null;

            var node = SelectSingleNode(root, ".//" + xpath, nsmgr);
            if (node == null)
                return null;

            return string.IsNullOrWhiteSpace(node.InnerText) ? null : node.InnerText.Trim();
        }

        /// <summary>
        /// Null-tolerant wrapper that lets callers chain lookups without checking each parent.
        /// </summary>
        static XmlNode SelectSingleNode(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
                return null;

            return parent.SelectSingleNode(xpath, nsmgr);
        }

        /// <summary>
        /// Never returns null; a missing parent or no match gives an empty sequence.
        /// </summary>
        static IEnumerable<XmlNode> SelectNodes(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
                return Enumerable.Empty<XmlNode>();

            var nodes = parent.SelectNodes(xpath, nsmgr);
            if (nodes == null || nodes.Count == 0)
                return Enumerable.Empty<XmlNode>();

            return nodes.Cast<XmlNode>();
        }

        /// <summary>
        /// Tries the invariant culture with AssumeLocal first, then the current culture. A value
        /// carrying an offset is converted to local time by DateTime.TryParse. Blank or unparsable
        /// text gives null.
        /// </summary>
        static DateTime? GetDateTime(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
                return null;

            DateTime parsed;
            if (DateTime.TryParse(element.InnerText, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out parsed))
                return parsed;
            if (DateTime.TryParse(element.InnerText, out parsed))
                return parsed;

            return null;
        }

        /// <summary>
        /// NumberStyles.Any with the invariant culture reads "12.50" as 12.50. The current culture
        /// is tried only when that fails, and null is returned when both fail.
        /// </summary>
        static decimal? GetDecimal(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
                return null;

            decimal parsed;
            if (decimal.TryParse(element.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
                return parsed;
            if (decimal.TryParse(element.InnerText, out parsed))
                return parsed;

            return null;
        }

        /// <summary>
        /// Same two-step parse as GetDecimal, for integers such as NrWierszaFa and Rola.
        /// </summary>
        static int? GetInt(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
                return null;

            int parsed;
            if (int.TryParse(element.InnerText, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
                return parsed;
            if (int.TryParse(element.InnerText, out parsed))
                return parsed;

            return null;
        }

        /// <summary>
        /// Null entries are skipped, so all-null input gives 0 and never null.
        /// </summary>
        static decimal SumDecimals(params decimal?[] values)
        {
            decimal sum = 0m;
            foreach (var v in values)
            {
                if (v.HasValue)
                    sum += v.Value;
            }
            return sum;
        }

        /// <summary>
        /// True as soon as one row's trimmed P_12 equals the rate text.
        /// </summary>
        static bool HasVatRate(XmlNode fa, XmlNamespaceManager nsmgr, string rate)
        {
            foreach (var wiersz in SelectNodes(fa, "tns:FaWiersz", nsmgr))
            {
                var value = GetElementValue(wiersz, "tns:P_12", nsmgr);
                if (string.Equals(value, rate, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Listed non-numeric codes map to 0. Other text is parsed with "%" removed, so "23" and
        /// "8%" give 23 and 8. Anything else gives null, which also stops BuildPozycje from
        /// computing VAT from the net amount.
        /// </summary>
        static double? GetProcVat(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            var v = value.Trim();
            if (v == "0 KR" || v == "0 WDT" || v == "0 EX" || v == "zw" || v == "oo" || v == "np I" || v == "np II" || v == "np. II")
                return 0;

            double parsed;
            var normalized = v.Replace("%", "");
            if (double.TryParse(normalized, NumberStyles.Any, CultureInfo.InvariantCulture, out parsed))
                return parsed;
            if (double.TryParse(normalized, out parsed))
                return parsed;

            return null;
        }

        /// <summary>
        /// Maps known codes to labels. Unknown text comes back trimmed as it is, so "23%" stays
        /// "23%"; blank gives "".
        /// </summary>
        static string GetPozVat(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return "";

            var v = value.Trim();
            switch (v)
            {
                case "23": return "23%";
                case "22": return "22%";
                case "8": return "8%";
                case "7": return "7%";
                case "5": return "5%";
                case "4": return "4%";
                case "3": return "3%";
                case "0 KR":
                case "0 WDT": return "0%";
                case "0 EX": return "NPT";
                case "zw": return "ZW";
                case "oo":
                case "np I":
                case "np II":
                case "np. II":
                    return "NO-S";
                default:
                    return v;
            }
        }

        /// <summary>
        /// Clamps the length to what remains. Example: "abcdef" from index 4 for 40 characters
        /// gives "ef", and a start at or past the end gives "".
        /// </summary>
        static string SubstringSafe(string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value) || startIndex >= value.Length)
                return string.Empty;

            var safeLength = Math.Min(length, value.Length - startIndex);
            return value.Substring(startIndex, safeLength);
        }

        /// <summary>
        /// False when either side is blank. Otherwise both sides are compared after NormalizeNip,
        /// so "PL 123-45" equals "12345".
        /// </summary>
        static bool NipEquals(string nip1, string nip2)
        {
            if (string.IsNullOrWhiteSpace(nip1) || string.IsNullOrWhiteSpace(nip2))
                return false;

            var normalized1 = NormalizeNip(nip1);
            var normalized2 = NormalizeNip(nip2);

            return string.Equals(normalized1, normalized2, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps digits only; text with no digits is returned trimmed as it is, and blank input
        /// gives null.
        /// </summary>
        static string NormalizeNip(string nip)
        {
            if (string.IsNullOrWhiteSpace(nip))
                return null;

            var sb = new StringBuilder();
            foreach (var ch in nip)
            {
                if (char.IsDigit(ch))
                    sb.Append(ch);
            }

            return sb.Length == 0 ? nip.Trim() : sb.ToString();
        }

    }
}
