/*
 * Turns a KSeF FA(3) invoice XML into three records: a document header (XIDokDoD), one line record
 * (XIPozDoD) per FaWiersz, and a counterparty record (XSlKthObcy). ExtractFromXmlDocument binds
 * the prefix "tns" to the root namespace and reads Podmiot1, Podmiot2 and every Podmiot3. It then
 * matches the caller's NIP against them to find the caller's role, picks the counterparty from
 * that role, and reads the currency, rate, dates and per-rate VAT totals into the header.
 * BuildPozycje copies the header's key fields into each line. BuildKontrahent fills the
 * counterparty record and looks up its dictionary code through XIDokObceGrupy. Any failed step
 * before the header is built returns null instead of a partial result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

namespace Infra.XInfra.KSeF
{
    /// <summary>
    /// Ekstrakcja danych z faktury FA(3) (KSeF) do XDokDoD / XKthKth / XPozDoD
    /// </summary>
    public class KSeFExtractorFA3
    {
        /// <summary>
        /// Everything one extraction produces: the caller's NIP and resolved role, the header, its
        /// lines and the counterparty.
        /// </summary>
        public class ExtractionResult
        {
            public string MojNip { get; set; }
            /// <summary>
            /// Holds one of the role strings returned by UstalMojaRole: SPRZEDAWCA, PLATNIK,
            /// ODBIORCA or NABYWCA.
            /// </summary>
            public string MojaRolaPodmiotu { get; set; }
            public XIDokDoD DokDoD { get; set; }
            public List<XIPozDoD> PozDoD { get; set; }
            public XSlKthObcy KthObcy { get; set; }
        }

        /// <summary>
        /// Party data gathered from a Podmiot1, Podmiot2 or Podmiot3 element. For Podmiot2 and
        /// Podmiot3, Nip may hold KodUE joined to NrVatUE when no NIP element is present.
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
        /// Rola is the integer parsed from the Podmiot3 Rola element; it is null when the element
        /// is missing or not an integer.
        /// </summary>
        private class Podmiot3Info : PodmiotInfo
        {
            public int? Rola { get; set; }
        }

        /// <summary>
        /// Returns null for blank input. Malformed XML is not caught here, so the exception from
        /// LoadXml reaches the caller.
        /// </summary>
        public static ExtractionResult ExtractFromXml(string xml, string ksefId, string mojNip, int okresO)
        {
            if (string.IsNullOrWhiteSpace(xml))
            {
                return null;
            }
            var doc = new XmlDocument();
            doc.LoadXml(xml);
            return ExtractFromXmlDocument(doc, ksefId, mojNip, okresO);
        }

        /// <summary>
        /// Returns null when the document has no root or no Fa element under the root, when mojNip
        /// is blank, when mojNip matches no party, or when no counterparty can be chosen for the
        /// role.
        /// </summary>
        public static ExtractionResult ExtractFromXmlDocument(XmlDocument doc, string ksefid, string mojNip, int okresO)
        {
            if (doc == null || doc.DocumentElement == null)
            {
                return null;
            }
            var root = doc.DocumentElement;
            // The namespace is taken from the root element itself, so the same tns-prefixed XPath
            // works whatever namespace URI the file declares. An XPath without a prefix would only
            // match elements that have no namespace.
            string ns = root.NamespaceURI;
            var nsmgr = new XmlNamespaceManager(doc.NameTable);
            nsmgr.AddNamespace("tns", ns);

            var fa = root.SelectSingleNode("tns:Fa", nsmgr);
            if (fa == null)
            {
                return null;
            }

            // Without the caller's NIP no role can be matched, so extraction stops here.
            if (string.IsNullOrWhiteSpace(mojNip))
            {
                return null;
            }

            var podmiot1 = GetPodmiot1(root, nsmgr); // sprzedawca
            var podmiot2 = GetPodmiot2(root, nsmgr); // nabywca
            var podmioty3 = GetPodmiot3(root, nsmgr); // opcjonalny platnik/odbiorca

            // A role is needed before the counterparty, the system number and the seller-only line
            // index can be decided.
            var mojaRola = UstalMojaRole(mojNip, podmiot1, podmiot2, podmioty3);
            if (string.IsNullOrWhiteSpace(mojaRola))
            {
                return null;
            }
            // Yields null for a seller when there is neither a payer Podmiot3 nor a Podmiot2, and
            // for any other role when Podmiot1 is missing.
            var kontrahent = UstalKontrahenta(mojaRola, podmiot1, podmiot2, podmioty3);
            if (kontrahent == null)
            {
                return null;
            }

            // A missing or blank KodWaluty is treated as PLN, which keeps fxRate at 1.
            string currencyCode = GetElementValue(fa, "tns:KodWaluty", nsmgr);
            if (string.IsNullOrWhiteSpace(currencyCode))
            {
                currencyCode = "PLN";
            }
            decimal fxRate = 1m;
            if (!string.Equals(currencyCode, "PLN", StringComparison.OrdinalIgnoreCase))
            {
                // KursWalutyZ is read only for non-PLN invoices; when it is missing, the first
                // line item's KursWaluty is used. A missing, unparsable or zero rate falls back
                // to 1, so the document amounts then stay in the invoice currency while still
                // being labelled with it.
                fxRate = GetDecimal(SelectSingleNode(fa, "tns:KursWalutyZ", nsmgr))
                    ?? GetDecimal(SelectSingleNode(fa, "tns:FaWiersz/tns:KursWaluty", nsmgr)) ?? 1m;
                // A zero rate would zero every converted amount below, so it is replaced by 1.
                if (fxRate == 0m)
                {
                    fxRate = 1m;
                }
            }

            // Daty z XML
            DateTime? dataWystawienia = GetDateTime(SelectSingleNode(fa, "tns:P_1", nsmgr));
            // The sale date falls back in order: P_6, then OkresFa/P_6_Do, then OkresFa/P_6_Od. If
            // all are missing it stays null, and so does dataWplywu.
            DateTime? dataSprzedazy = GetDateTime(SelectSingleNode(fa, "tns:P_6", nsmgr));
            if (!dataSprzedazy.HasValue)
            {
                var okres = SelectSingleNode(fa, "tns:OkresFa", nsmgr);
                if (okres != null)
                {
                    dataSprzedazy = GetDateTime(SelectSingleNode(okres, "tns:P_6_Do", nsmgr)) ??
                                    GetDateTime(SelectSingleNode(okres, "tns:P_6_Od", nsmgr));
                }
            }
            // GetFirstElement follows Platnosc, then TerminPlatnosci, then Termin, taking the
            // first match at each step. Only the first payment term is used.
            DateTime? terminZaplaty = GetDateTime(GetFirstElement(fa, nsmgr,
                "tns:Platnosc",
                "tns:TerminPlatnosci",
                "tns:Termin"));

            string rodzajFaktury = GetElementValue(fa, "tns:RodzajFaktury", nsmgr);
            string nrDokumentu = GetElementValue(fa, "tns:P_2", nsmgr);
            // The header's tresc carries the KSeF identifier passed in by the caller, not any text
            // from the XML.
            string tresc = ksefid;

            // The seller role gives system 2 and every other role gives 1. The char form ('2' or
            // '1') goes into the header, and the int form goes to the counterparty dictionary
            // lookup.
            int nrSystemuKth = string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase) ? 2 : 1;
            char nrSystemu = (char)('0' + nrSystemuKth);
            // This is P_15 exactly as written in the invoice currency; it is multiplied by fxRate
            // only when the header is filled. Every missing total in this block counts as 0.
            decimal kwotaBruttoPLN = GetDecimal(SelectSingleNode(fa, "tns:P_15", nsmgr)) ?? 0m;
            decimal netto23 = GetDecimal(SelectSingleNode(fa, "tns:P_13_1", nsmgr)) ?? 0m;
            decimal vat23 = GetDecimal(SelectSingleNode(fa, "tns:P_14_1", nsmgr)) ?? 0m;
            decimal net8 = GetDecimal(SelectSingleNode(fa, "tns:P_13_2", nsmgr)) ?? 0m;
            decimal vat8 = GetDecimal(SelectSingleNode(fa, "tns:P_14_2", nsmgr)) ?? 0m;
            decimal net5 = GetDecimal(SelectSingleNode(fa, "tns:P_13_3", nsmgr)) ?? 0m;
            decimal vat5 = GetDecimal(SelectSingleNode(fa, "tns:P_14_3", nsmgr)) ?? 0m;

            // These checks compare line-level P_12 values with the exact texts "5" and "8". They
            // decide which of the 8% and 5% totals reach header slots 2 and 3.
            bool hasVat5 = HasVatRate(fa, nsmgr, "5");
            bool hasVat8 = HasVatRate(fa, nsmgr, "8");

            decimal netto2 = 0m;
            int procVat2 = 0;
            decimal vat2 = 0m;
            decimal netto3 = 0m;
            int procVat3 = 0;
            decimal vat3 = 0m;

            // With both rates present, 8% goes to slot 2 and 5% to slot 3. With no "5" line
            // (including invoices with neither rate), only the 8% totals go to slot 2. With only
            // "5" lines, the 5% totals go to slot 3 and slot 2 stays zero. Example: lines with
            // P_12 "5" only, P_13_3 = 100 and P_14_3 = 5 give netto3 = 100, procVat3 = 5 and
            // netto2 = 0.
            if (hasVat5 && hasVat8)
            {
                netto2 = net8;
                procVat2 = 8;
                vat2 = vat8;
                netto3 = net5;
                procVat3 = 5;
                vat3 = vat5;
            }
            else if (!hasVat5) // tylko 8%
            {
                netto2 = net8;
                procVat2 = 8;
                vat2 = vat8;
            }
            else if (!hasVat8) // tylko 5%
            {
                netto3 = net5;
                procVat3 = 5;
                vat3 = vat5;
            }

            // Slot 4 gets the sum of the three P_13_6_x net bases; missing ones are skipped by
            // SumDecimals.
            decimal netto4 = SumDecimals(
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_1", nsmgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_2", nsmgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_6_3", nsmgr)));
            // P_13_7 goes to slot 5 on its own.
            decimal netto5d = GetDecimal(SelectSingleNode(fa, "tns:P_13_7", nsmgr)) ?? 0m;
            // Slot 6 gets the sum of the four net bases P_13_8 to P_13_11.
            decimal netto6 = SumDecimals(
                GetDecimal(SelectSingleNode(fa, "tns:P_13_8", nsmgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_9", nsmgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_10", nsmgr)),
                GetDecimal(SelectSingleNode(fa, "tns:P_13_11", nsmgr)));

            // Monetary fields are converted with fxRate, while kwotaBruttoWal keeps the
            // unconverted P_15. Example: an EUR invoice with P_15 = 100 and KursWalutyZ = 4.30
            // gets kwotaBrutto 430, kwotaBruttoWal 100 and kurs 4.30. kluczGlowny is the
            // counterparty's NIP, and info1 is empty for a seller and the role name otherwise.
            var dok = new XIDokDoD
            {
                rok = dataWystawienia?.Year,
                rodzajDokumentow = 'K',
                nrSystemu = nrSystemu,
                czyZaksFK = false,
                info1 = string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase) ? "" : mojaRola,
                info2 = rodzajFaktury ?? "",
                info3 = "",
                info4 = "",
                info5 = "",
                info6 = "",
                nrDokumentu = nrDokumentu ?? "",
                dataWystawienia = dataWystawienia,
                dataSprzedazyWplywu = dataSprzedazy,
                terminZaplaty = terminZaplaty,
                analityka = "",
                kluczGlowny = kontrahent.Nip ?? "",
                nrPary = nrDokumentu ?? "",
                tresc = tresc ?? "",
                kwotaBrutto = kwotaBruttoPLN * fxRate,
                wyekspDoTekstu = 0,
                netto1 = netto23 * fxRate,
                procVAT1 = 23,
                vat1 = vat23 * fxRate,
                netto2 = netto2 * fxRate,
                procVAT2 = procVat2,
                vat2 = vat2 * fxRate,
                netto3 = netto3 * fxRate,
                procVAT3 = procVat3,
                vat3 = vat3 * fxRate,
                netto4 = netto4 * fxRate,
                procVAT4 = 0,
                vat4 = 0m,
                netto5 = netto5d * fxRate,
                procVAT5 = -1,
                vat5 = 0m,
                netto6 = netto6 * fxRate,
                procVAT6 = -2,
                vat6 = 0m,
                netto7 = 0m,
                procVAT7 = 0,
                vat7 = 0m,
                netto8 = 0m,
                procVAT8 = 0,
                vat8 = 0m,
                netto9 = 0m,
                procVAT9 = 0,
                vat9 = 0m,
                kwota1 = 0m,
                kwota2 = 0m,
                kwota3 = 0m,
                kwota4 = 0m,
                kwota5 = 0m,
                kwota6 = 0m,
                kwota7 = 0m,
                kwota8 = 0m,
                kwota9 = 0m,
                nrDowodu = "",
                nrPartiiFK = 0,
                syRejestru = "",
                kontoWN = "",
                kontoMA = "",
                syWal = currencyCode,
                kurs = fxRate,
                dataKursu = string.Equals(currencyCode, "PLN", StringComparison.OrdinalIgnoreCase) ? (DateTime?)null : (DateTime?)null,
                bankKursu = "",
                przelicznikKursu = 1,
                kwotaBruttoWal = kwotaBruttoPLN,
                dataPrzekroczGranicy = null,
                dataWplywu = dataSprzedazy,
                trescDod = "",
                dataKsiegowa = null,
                dataObVATNalezny = null,
                dataObVATNaliczony = null,
                syFunKwVAT = "",
                typDokumentuVat = rodzajFaktury ?? ""

            };

            // Zerowanie procVAT dla pustych stawek
            if (dok.netto1 == 0m && dok.vat1 == 0m)
            {
                // Slot 1 starts with a fixed 23, and slots 5 and 6 start with -1 and -2 while
                // their VAT is always 0. Those rates are therefore cleared whenever the slot's net
                // amount is zero. Example: an invoice with no P_13_1 ends with procVAT1 = 0.
                dok.procVAT1 = 0;
            }
            if (dok.netto2 == 0m && dok.vat2 == 0m)
            {
                dok.procVAT2 = 0;
            }
            if (dok.netto3 == 0m && dok.vat3 == 0m)
            {
                dok.procVAT3 = 0;
            }
            if (dok.netto5 == 0m && dok.vat5 == 0m)
            {
                dok.procVAT5 = 0;
            }
            if (dok.netto6 == 0m && dok.vat6 == 0m)
            {
                dok.procVAT6 = 0;
            }

            // Pozycje
            var pozycje = BuildPozycje(fa, nsmgr, dok, fxRate, mojaRola);
            // The counterparty record is built from the party chosen by UstalKontrahenta, using
            // the same system number as the header.
            var kthObcy = BuildKontrahent(kontrahent, fa, nsmgr, nrSystemuKth, okresO);

            return new ExtractionResult
            {
                MojNip = mojNip,
                MojaRolaPodmiotu = mojaRola,
                DokDoD = dok,
                PozDoD = pozycje,
                KthObcy = kthObcy
            };
        }

        /// <summary>
        /// Builds one line per FaWiersz, in document order. Each line copies the header's key
        /// fields (year, type, system, number, pair number, main key), so lines must be built from
        /// the finished header. An invoice with no FaWiersz gives an empty list, not null.
        /// </summary>
        private static List<XIPozDoD> BuildPozycje(XmlNode fa, XmlNamespaceManager nsmgr, XIDokDoD dok, decimal kurs, string mojaRola)
        {
            var lista = new List<XIPozDoD>();
            foreach (XmlNode wiersz in SelectNodes(fa, "tns:FaWiersz", nsmgr))
            {
                // The line number comes from NrWierszaFa and is null when it is missing or not an
                // integer.
                int? nrWiersza = GetInt(SelectSingleNode(wiersz, "tns:NrWierszaFa", nsmgr));
                // The product index is read only when the caller is the seller; for other roles it
                // ends up as "".
                string indeks = string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase)
                    ? GetElementValue(wiersz, "tns:Indeks", nsmgr)
                    : null;
                string nazwa = GetElementValue(wiersz, "tns:P_7", nsmgr);
                string stawkaVat = GetElementValue(wiersz, "tns:P_12", nsmgr);
                // The numeric rate and the text label both come from the same P_12 value. For
                // example, "zw" gives 0 and "ZW".
                double? procVat = GetProcVat(stawkaVat);
                string pozVat = GetPozVat(stawkaVat);

                // kwota1 and kwota2 are the line net (P_11) and line VAT (P_11Vat) times the rate,
                // while kwotaPozNettoWal keeps P_11 unconverted. The name is split into two
                // 40-character parts, so a 95-character name keeps characters 0–79 and loses the
                // last 15.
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
                    lpPozDok = nrWiersza,
                    kwota1 = (GetDecimal(SelectSingleNode(wiersz, "tns:P_11", nsmgr)) ?? 0m) * kurs,
                    kwota2 = (GetDecimal(SelectSingleNode(wiersz, "tns:P_11Vat", nsmgr)) ?? 0m) * kurs,
                    kwota3 = 0m,
                    kwota4 = 0m,
                    kwota5 = 0m,
                    kwota6 = 0m,
                    kwota7 = 0m,
                    kwota8 = 0m,
                    kwota9 = 0m,
                    kwota10 = 0m,
                    kwota11 = 0m,
                    nrPartii = 0,
                    nrPary = dok.nrPary,
                    tresc1 = SubstringSafe(nazwa, 0, 40),
                    tresc2 = SubstringSafe(nazwa, 40, 40),
                    syRejestru = "",
                    kontoWN = "",
                    kontoMA = "",
                    procVat = procVat,
                    pozVat = pozVat,
                    dataDostawy = GetDateTime(SelectSingleNode(wiersz, "tns:P_6A", nsmgr)),
                    dataKursu = dok.dataKursu,
                    kurs = kurs,
                    kwotaPozNettoWal = (GetDecimal(SelectSingleNode(wiersz, "tns:P_11", nsmgr)) ?? 0m),
                    dataObVATNalezny = null,
                    dataObVATNaliczony = null,
                    syFunKwVAT = "",
                    kluczGlowny = dok.kluczGlowny,
                    analityka = dok.analityka
                };
                lista.Add(poz);
            }
            return lista;
        }

        /// <summary>
        /// Fills the counterparty record. The name is cut into five 35-character parts, so up to
        /// 175 characters are kept. AdresL1 is used as the street and AdresL2 as the town, and the
        /// postal code is left empty. A missing country code becomes "PL".
        /// </summary>
        private static XSlKthObcy BuildKontrahent(PodmiotInfo kontrahent, XmlNode fa, XmlNamespaceManager nsmgr, int nrSystemu, int okresO)
        {
            var result = new XSlKthObcy();
            // When no dictionary row matches, rdAnalityk is set to null.
            string sySlowKth = GetSySlowKth(okresO, nrSystemu);
            string nazwa = kontrahent.Nazwa ?? string.Empty;
            result.rdAnalityk = sySlowKth;
            result.analitykaKlucz = kontrahent.Nip ?? "";
            result.nazwaSkr = SubstringSafe(nazwa, 0, 35);
            result.nazwa1 = SubstringSafe(nazwa, 35, 35);
            result.nazwa2 = SubstringSafe(nazwa, 70, 35);
            result.nazwa3 = SubstringSafe(nazwa, 105, 35);
            result.nazwa4 = SubstringSafe(nazwa, 140, 35);
            result.miejscowosc = kontrahent.AdresL2 ?? "";
            result.kodPocztowy = "";
            result.ulica = kontrahent.AdresL1 ?? "";
            // Only the first Platnosc/RachunekBankowy is read. If it is absent, platnosc is null,
            // GetElementValue returns null, and both bank fields end up empty.
            var platnosc = GetFirstElement(fa, nsmgr, "tns:Platnosc", "tns:RachunekBankowy");
            result.bank1 = SubstringSafe(GetElementValue(platnosc, "tns:NazwaBanku", nsmgr), 0, 50);
            result.bank2 = "";
            result.kontoBankowe = GetElementValue(platnosc, "tns:NrRB", nsmgr) ?? "";
            result.nIP = kontrahent.Nip ?? "";
            result.regon = kontrahent.Regon ?? "";
            result.pesel = kontrahent.Pesel ?? "";
            result.telefon = kontrahent.Telefon ?? "";
            result.email = kontrahent.Email ?? "";
            result.syKraj = string.IsNullOrWhiteSpace(kontrahent.KodKraju) ? "PL" : kontrahent.KodKraju;
            result.grupaNumeracjiKth = "";
            return result;
        }

        /// <summary>
        /// The order of checks sets the priority: seller, then payer, then the recipient roles, and
        /// buyer last. For example, a NIP listed both as Podmiot2 and as a Podmiot3 with Rola 6
        /// resolves to PLATNIK. Null means the NIP matches no party.
        /// </summary>
        private static string UstalMojaRole(string mojNip, PodmiotInfo podmiot1, PodmiotInfo podmiot2, List<Podmiot3Info> podmioty3)
        {
            if (NipEquals(mojNip, podmiot1?.Nip))
            {
                return "SPRZEDAWCA";
            }
            if (podmioty3 != null && podmioty3.Any(p => p.Rola == 6 && NipEquals(mojNip, p.Nip))) // 6 = PLATNIK
            {
                return "PLATNIK";
            }
            if (podmioty3 != null && podmioty3.Any(p => (p.Rola == 2 || p.Rola == 8 || p.Rola == 10) && NipEquals(mojNip, p.Nip))) // 2=WY, 8=O, 10=ND
            {
                return "ODBIORCA";
            }
            if (NipEquals(mojNip, podmiot2?.Nip))
            {
                return "NABYWCA";
            }
            return null;
        }

        /// <summary>
        /// For a seller, the counterparty is the first Podmiot3 with Rola 6, whatever its NIP, or
        /// else Podmiot2. For every other role it is Podmiot1.
        /// </summary>
        private static PodmiotInfo UstalKontrahenta(string mojaRola, PodmiotInfo podmiot1, PodmiotInfo podmiot2, List<Podmiot3Info> podmioty3)
        {
            if (string.Equals(mojaRola, "SPRZEDAWCA", StringComparison.OrdinalIgnoreCase))
            {
                PodmiotInfo platnik = null;
                if (podmioty3 != null)
                {
                    var p3 = podmioty3.FirstOrDefault(p => p.Rola == 6);
                    if (p3 != null)
                    {
                        platnik = p3;
                    }
                }
                return platnik ?? podmiot2;
            }
            return podmiot1;
        }

        /// <summary>
        /// Loads all XIDokObceGrupy rows into a fresh DataSet on every call. It filters the first
        /// table by period, group 'K' and system number, and returns SySlowKth from the row with
        /// the latest OdDnia. Null means there was no table, no rows or no match.
        /// </summary>
        private static string GetSySlowKth(int okresO, int nrSystemu)
        {
            var ds = new DataSet();
            XIDokObceGrupy.DajWszystko(ds);
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                return null;
            }

            var t = ds.Tables[0];
            // okresO is compared as a number, while the system number is quoted, so it is compared
            // as text, '1' or '2'.
            string filter = "OkresO = " + okresO + " AND GrupaDokRodzSystemu = 'K' AND PodgrupaNrSystemu = '" + nrSystemu + "'";
            var rows = t.Select(filter, "OdDnia DESC");
            if (rows.Length == 0)
            {
                return null;
            }
            return rows[0]["SySlowKth"].ToString();
        }

        #region Podmioty

        /// <summary>
        /// Reads the seller's NIP and name from DaneIdentyfikacyjne. Unlike Podmiot2 and Podmiot3
        /// there is no EU-number fallback. A missing DaneIdentyfikacyjne leaves both fields null,
        /// because the helpers accept a null parent.
        /// </summary>
        private static PodmiotInfo GetPodmiot1(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var podmiot = SelectSingleNode(root, "tns:Podmiot1", nsmgr);
            if (podmiot == null)
            {
                return null;
            }

            var info = new PodmiotInfo();
            var di = SelectSingleNode(podmiot, "tns:DaneIdentyfikacyjne", nsmgr);
            info.Nip = GetElementValue(di, "tns:NIP", nsmgr);
            info.Nazwa = GetElementValue(di, "tns:Nazwa", nsmgr);

            var adres = SelectSingleNode(podmiot, "tns:Adres", nsmgr);
            FillAdres(info, adres, nsmgr);
            FillKontakt(info, podmiot, nsmgr);
            return info;
        }

        /// <summary>
        /// When NIP is blank, KodUE and NrVatUE are joined. For example, "DE" and "123" give
        /// "DE123", which NipEquals later reduces to "123".
        /// </summary>
        private static PodmiotInfo GetPodmiot2(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var podmiot = SelectSingleNode(root, "tns:Podmiot2", nsmgr);
            if (podmiot == null)
            {
                return null;
            }

            var info = new PodmiotInfo();
            var di = SelectSingleNode(podmiot, "tns:DaneIdentyfikacyjne", nsmgr);
            if (di != null)
            {
                info.Nip = GetElementValue(di, "tns:NIP", nsmgr);
                if (string.IsNullOrWhiteSpace(info.Nip))
                {
                    string ue = GetElementValue(di, "tns:KodUE", nsmgr);
                    string nrUE = GetElementValue(di, "tns:NrVatUE", nsmgr);
                    if (!string.IsNullOrWhiteSpace(ue) || !string.IsNullOrWhiteSpace(nrUE))
                    {
                        info.Nip = $"{ue}{nrUE}";
                    }
                }
                info.Nazwa = GetElementValue(di, "tns:Nazwa", nsmgr);
            }

            var adres = SelectSingleNode(podmiot, "tns:Adres", nsmgr);
            FillAdres(info, adres, nsmgr);
            FillKontakt(info, podmiot, nsmgr);
            return info;
        }

        /// <summary>
        /// Reads every Podmiot3 in document order with the same EU-number fallback as Podmiot2. It
        /// also reads the role number that UstalMojaRole and UstalKontrahenta filter on. With no
        /// Podmiot3 elements the list is empty.
        /// </summary>
        private static List<Podmiot3Info> GetPodmiot3(XmlNode root, XmlNamespaceManager nsmgr)
        {
            var lista = new List<Podmiot3Info>();
            foreach (XmlNode podmiot in SelectNodes(root, "tns:Podmiot3", nsmgr))
            {
                var info = new Podmiot3Info();
                var di = SelectSingleNode(podmiot, "tns:DaneIdentyfikacyjne", nsmgr);
                info.Nip = GetElementValue(di, "tns:NIP", nsmgr);
                if (string.IsNullOrWhiteSpace(info.Nip))
                {
                    string ue = GetElementValue(di, "tns:KodUE", nsmgr);
                    string nrUE = GetElementValue(di, "tns:NrVatUE", nsmgr);
                    if (!string.IsNullOrWhiteSpace(ue) || !string.IsNullOrWhiteSpace(nrUE))
                    {
                        info.Nip = $"{ue}{nrUE}";
                    }
                }
                info.Nazwa = GetElementValue(di, "tns:Nazwa", nsmgr);
                info.Rola = GetInt(SelectSingleNode(podmiot, "tns:Rola", nsmgr));

                var adres = SelectSingleNode(podmiot, "tns:Adres", nsmgr);
                FillAdres(info, adres, nsmgr);
                FillKontakt(info, podmiot, nsmgr);
                lista.Add(info);
            }
            return lista;
        }

        /// <summary>
        /// Without an Adres element the address fields stay null; BuildKontrahent later turns them
        /// into "" or "PL".
        /// </summary>
        private static void FillAdres(PodmiotInfo podmiot, XmlNode adres, XmlNamespaceManager nsmgr)
        {
            if (podmiot == null || adres == null)
            {
                return;
            }
            podmiot.KodKraju = GetElementValue(adres, "tns:KodKraju", nsmgr);
            podmiot.AdresL1 = GetElementValue(adres, "tns:AdresL1", nsmgr);
            podmiot.AdresL2 = GetElementValue(adres, "tns:AdresL2", nsmgr);
        }

        /// <summary>
        /// Only the first DaneKontaktowe is read. Email is preferred over EmailPU, and Telefon over
        /// TelefonPU; the second is used only when the first is missing or blank.
        /// </summary>
        private static void FillKontakt(PodmiotInfo podmiot, XmlNode parent, XmlNamespaceManager nsmgr)
        {
            if (podmiot == null || parent == null)
            {
                return;
            }
            var kontakt = SelectSingleNode(parent, "tns:DaneKontaktowe", nsmgr);
            if (kontakt == null)
            {
                return;
            }
            podmiot.Email = GetElementValue(kontakt, "tns:Email", nsmgr) ?? GetElementValue(kontakt, "tns:EmailPU", nsmgr);
            podmiot.Telefon = GetElementValue(kontakt, "tns:Telefon", nsmgr) ?? GetElementValue(kontakt, "tns:TelefonPU", nsmgr);
        }

        #endregion

        #region Helpery XML

        /// <summary>
        /// Returns the trimmed inner text, or null when the parent or node is missing or the text
        /// is blank. This lets callers use ?? for defaults.
        /// </summary>
        private static string GetElementValue(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
            {
                return null;
            }
            var node = SelectSingleNode(parent, xpath, nsmgr);
            if (node == null)
            {
                return null;
            }
            var val = node.InnerText;
            return string.IsNullOrWhiteSpace(val) ? null : val.Trim();
        }

        /// <summary>
        /// Walks a chain of child steps, each taking the first match, and returns null as soon as
        /// any step is missing.
        /// </summary>
        private static XmlNode GetFirstElement(XmlNode parent, XmlNamespaceManager nsmgr, params string[] names)
        {
            var current = parent;
            foreach (var name in names)
            {
                if (current == null)
                {
                    return null;
                }
                current = SelectSingleNode(current, name, nsmgr);
            }
            return current;
        }

        /// <summary>
        /// The ".//" prefix searches every descendant of root, not only direct children, and the
        /// first match in document order wins.
        /// </summary>
        private static string GetFirstDescendantValue(XmlNode root, string xpath, XmlNamespaceManager nsmgr)
        {
            if (root == null)
            {
                return null;
            }
            var node = SelectSingleNode(root, ".//" + xpath, nsmgr);
            return node == null ? null : (string.IsNullOrWhiteSpace(node.InnerText) ? null : node.InnerText.Trim());
        }

        /// <summary>
        /// This null-tolerant wrapper lets lookups be chained on a possibly missing parent without
        /// checks at each call site.
        /// </summary>
        private static XmlNode SelectSingleNode(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
            {
                return null;
            }
            return parent.SelectSingleNode(xpath, nsmgr);
        }

        /// <summary>
        /// An empty sequence is returned instead of null, so callers can run foreach directly.
        /// </summary>
        private static IEnumerable<XmlNode> SelectNodes(XmlNode parent, string xpath, XmlNamespaceManager nsmgr)
        {
            if (parent == null)
            {
                return Enumerable.Empty<XmlNode>();
            }
            var nodes = parent.SelectNodes(xpath, nsmgr);
            return nodes == null || nodes.Count == 0 ? Enumerable.Empty<XmlNode>() : nodes.Cast<XmlNode>();
        }

        /// <summary>
        /// The invariant culture is tried first, then the current culture. Text without a time part
        /// parses to midnight of that day. Blank or unparsable text gives null.
        /// </summary>
        private static DateTime? GetDateTime(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
            {
                return null;
            }
            var val = element.InnerText;
            if (DateTime.TryParse(val, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal, out var parsed))
            {
                return parsed;
            }
            if (DateTime.TryParse(val, out parsed))
            {
                return parsed;
            }
            return null;
        }

        /// <summary>
        /// NumberStyles.Any with the invariant culture reads a dot as the decimal separator and
        /// accepts thousands commas. For example, "1,234.50" gives 1234.50. The current culture is
        /// tried only if that fails.
        /// </summary>
        private static decimal? GetDecimal(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
            {
                return null;
            }
            var val = element.InnerText;
            if (decimal.TryParse(val, NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }
            if (decimal.TryParse(val, out parsed))
            {
                return parsed;
            }
            return null;
        }

        /// <summary>
        /// Parses like GetDecimal but into an integer, with the same invariant-then-current-culture
        /// order; it gives null when both attempts fail.
        /// </summary>
        private static int? GetInt(XmlNode element)
        {
            if (element == null || string.IsNullOrWhiteSpace(element.InnerText))
            {
                return null;
            }
            var val = element.InnerText;
            if (int.TryParse(val, NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }
            if (int.TryParse(val, out parsed))
            {
                return parsed;
            }
            return null;
        }

        /// <summary>
        /// Missing values are skipped, so a call where every argument is null returns 0.
        /// </summary>
        private static decimal SumDecimals(params decimal?[] values)
        {
            decimal sum = 0m;
            foreach (var v in values)
            {
                if (v.HasValue)
                {
                    sum += v.Value;
                }
            }
            return sum;
        }

        /// <summary>
        /// Compares trimmed P_12 texts, ignoring case, and stops at the first matching line. "8%"
        /// does not match "8".
        /// </summary>
        private static bool HasVatRate(XmlNode fa, XmlNamespaceManager nsmgr, string rate)
        {
            foreach (XmlNode wiersz in SelectNodes(fa, "tns:FaWiersz", nsmgr))
            {
                var val = GetElementValue(wiersz, "tns:P_12", nsmgr);
                if (string.Equals(val, rate, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The listed zero-rate and exempt codes give 0. Other values are parsed after removing
        /// "%", so "8%" gives 8 and "23" gives 23. Unrecognised text gives null.
        /// </summary>
        private static double? GetProcVat(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }
            string v = value.Trim();
            if (v == "0 KR" || v == "0 WDT" || v == "0 EX" || v == "zw" || v == "oo" || v == "np I" || v == "np II" || v == "np. II")
            {
                return 0;
            }
            if (double.TryParse(v.Replace("%", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out var parsed))
            {
                return parsed;
            }
            if (double.TryParse(v.Replace("%", ""), out parsed))
            {
                return parsed;
            }
            return null;
        }

        /// <summary>
        /// Maps P_12 codes to register labels. Any unlisted value is returned trimmed and
        /// unchanged, and blank input gives "".
        /// </summary>
        private static string GetPozVat(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return "";
            }
            string v = value.Trim();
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
                case "np. II": return "NO-S";
                default: return v;
            }
        }

        /// <summary>
        /// Returns "" when the text is empty or the start is past its end, and otherwise returns
        /// only what remains. For example, a 50-character string with start 40 and length 40
        /// returns 10 characters.
        /// </summary>
        private static string SubstringSafe(string value, int startIndex, int length)
        {
            if (string.IsNullOrEmpty(value) || startIndex >= value.Length)
            {
                return string.Empty;
            }
            int available = Math.Min(length, value.Length - startIndex);
            return value.Substring(startIndex, available);
        }

        /// <summary>
        /// A blank value on either side never matches, so two parties without NIPs are not treated
        /// as the same party.
        /// </summary>
        private static bool NipEquals(string nip1, string nip2)
        {
            if (string.IsNullOrWhiteSpace(nip1) || string.IsNullOrWhiteSpace(nip2))
            {
                return false;
            }
            string a = NormalizeNip(nip1);
            string b = NormalizeNip(nip2);
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Keeps only the digits, so "PL 123-45-67" becomes "1234567". Text with no digits is
        /// returned trimmed and then compared ignoring case.
        /// </summary>
        private static string NormalizeNip(string nip)
        {
            if (string.IsNullOrWhiteSpace(nip))
            {
                return null;
            }
            var sb = new StringBuilder();
            foreach (char ch in nip)
            {
                if (char.IsDigit(ch))
                {
                    sb.Append(ch);
                }
            }
            return sb.Length > 0 ? sb.ToString() : nip.Trim();
        }

        #endregion
    }
}
