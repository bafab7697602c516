/*
 * Turns one XML invoice file into staging rows of DSObceSystemy. The file is loaded, checked
 * against an embedded schema and deserialized, and each invoice becomes one XIDokDoD header with
 * its XIPozDoD lines, after its customer is matched to a known account, a stored NIP key or a new
 * XSlKthObcy row. Then the headers and lines this file added that meet the collective rule are
 * summed by month into "F-RA ZBIORCZA" documents, either new or merged into one already staged.
 * Row counts taken at the start separate this file's rows from earlier ones, and the final steps
 * must keep their order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Formy;
using Infra.Standardy;
using Infra.NFK.ObceSystemy;
using Infra.NFK.ObceSystemy.Reset;
using System.Xml;
using Infra.Typy;
using System.Windows.Forms;
using System.Xml.Serialization.Advanced;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.IO;
using System.Resources;
using Infra.Xml;
using Infra.XInfra;
using Infra.NFK.Pomocnicze;
using Infra.NFK.WprowadzanieDokumentow.Funkcje;

namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {
        #region Import XML Reset

        /// <summary>
        /// Reads one XML file, validates it against the embedded schema and appends its invoices
        /// and line items to ds. It then adds one collective invoice per month, or extends one already staged, for same-day-paid
        /// "GSW" invoices. Problems are written to listBledneLinie. It returns false only when an
        /// exception stops the import.
        /// </summary>
        private bool Wczytaj_i_Dopisz_XML_RESET_do_DS_XIDOKDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            // The "KA" register header is read once per file; only its dlSymbUzyt length is used
            // below, to left-pad customer account numbers with zeros.
            XNagObEw nagObEwKA = XNagObEw.DajXNagObEw("KA");
            bool wynik = true;
            // The row counts before this file is read mark where its own rows begin. Later,
            // Skip(xIDokDoD) and Skip(xIPozDok) select only the rows this call appended, and
            // Take(xIPozDok) selects the lines staged by earlier calls. This works because new
            // rows are appended after the existing ones.
            int xIDokDoD = ds.XIDokDoD.Count;
            int xIPozDok = ds.XIPozDoD.Count;

            // Any exception in this block, including the schema error thrown below, ends up in the
            // catch. That catch records the message and returns false. Rows appended before the
            // failure stay in ds, because nothing here removes them.
            try
            {
                var z_dok2dok = new Infra.Xml.XmlCreator<Dok2Dok>(false);
                XmlDocument doc = new XmlDocument();
                // The whole file is parsed into a DOM first, so it is read once and then used both
                // for validation and for deserialization.
                doc.Load(plik);

                // The resolver is given the Dok2Dok type, so the schema is looked up among that
                // type's resources rather than on disk.
                var walidator = new Infra.Xml.XmlValidator(new Infra.Xml.ResourcesXmlResolver(typeof(Infra.NFK.ObceSystemy.Reset.Dok2Dok)));
                var bledy_walidacji = walidator.Validate(doc, "SCHEMAFAK.XSD");

                // Validation errors are joined one per line into a single exception message. Since
                // this happens before the loop, an invalid file adds nothing to ds.
                if (bledy_walidacji != null && bledy_walidacji.Length > 0)
                    throw new XmlException("Dokument XML jest niezgodny ze schematem: " + Environment.NewLine + string.Join(Environment.NewLine, bledy_walidacji));

                // Deserialization runs on the already validated document, so Dok2Dok receives only
                // XML that matches SCHEMAFAK.XSD.
                var dok2dok = z_dok2dok.Create(doc);

                // Each invoice is processed on its own: resolve the customer, build and add the
                // header, then build its lines and run the per-rate step for that header.
                foreach (var dokument in dok2dok.Dokument)
                {
                    // State for one invoice. kontoOdbiorcy is the customer's account in the "KA"
                    // register, czyIstnieje tells whether that account was confirmed, and
                    // kluczObcy is the NIP used when no account is known.
                    string kontoOdbiorcy = string.Empty;
                    string kluczObcy = string.Empty;
                    bool czyIstnieje = false;

                    // The account given in the FK section is tried first. Without an FK section or
                    // a non-empty KontoOdbiorcy, czyIstnieje stays false and the NIP path below is
                    // taken.
                    if (dokument.FK != null)
                    {
                        Dok2DokDokumentFK dokFK = dokument.FK;
                        if (!String.IsNullOrEmpty(dokFK.KontoOdbiorcy))
                        {
                            // Example: with dlSymbUzyt 7, " 123 " becomes "0000123". When
                            // dlSymbUzyt is null, GetValueOrDefault gives 0 and PadLeft leaves the
                            // trimmed value as it is.
                            kontoOdbiorcy = dokFK.KontoOdbiorcy.Trim().PadLeft(nagObEwKA.dlSymbUzyt.GetValueOrDefault(), '0');
                            // Only an account found by XSlKth.CzyIstnieje counts. A padded number
                            // that is not in the register falls through to the NIP lookup with
                            // kontoOdbiorcy still set.
                            czyIstnieje = XSlKth.CzyIstnieje("KA".Trim(), kontoOdbiorcy?.Trim());
                        }
                    }
                    // The NIP path runs when no account was confirmed. It needs a Kontrahent
                    // element with a non-blank NIP; otherwise only an info message is logged.
                    if (!czyIstnieje)
                    {
                        Dok2DokDokumentKontrahent kontrahentXML = dokument.Kontrahent;
                        if (kontrahentXML != null && !string.IsNullOrWhiteSpace(kontrahentXML.NIP))
                        {
                            // A customer whose "901KluczObcy" info attribute equals the NIP is
                            // treated as known, and its syKth becomes the account. That overrides
                            // any unconfirmed account from the FK section.
                            XSlKthInfo obiektKlucza = XSlKthInfo.DajObiektDlaSyInfo("KA".Trim(), "901KluczObcy", kontrahentXML.NIP?.Trim());
                            if (obiektKlucza != null)
                            {
                                czyIstnieje = true;
                                kontoOdbiorcy = obiektKlucza.syKth.Trim();
                            }
                            else
                            {
                                // Three tiers follow for an unknown NIP. First, the XSlKthObcy
                                // rows already staged in ds (from an earlier invoice or file);
                                // then the stored XSlKthObcy table; only then is a new row added.
                                // The first check matters because the FindBy lookup is on the
                                // table's key (RdAnalityk, AnalitykaKlucz), so adding the same NIP
                                // twice would break that key.
                                if (ds.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz("KA", kontrahentXML.NIP?.Trim()) != null)
                                {
                                    kluczObcy = kontrahentXML.NIP?.Trim();
                                }
                                if (string.IsNullOrWhiteSpace(kluczObcy))
                                {
                                    if (XSlKthObcy.CzyIstnieje("KA".Trim(), kontrahentXML.NIP?.Trim()))
                                    {
                                        kluczObcy = kontrahentXML.NIP?.Trim();
                                    }
                                }

                                // Reached only when the NIP is neither staged nor stored. The new
                                // row uses "KA" and the NIP as its key, and that NIP then becomes
                                // the invoice's kluczObcy.
                                if (string.IsNullOrWhiteSpace(kluczObcy))
                                {
                                    DSObceSystemy.XSlKthObcyRow xslKthObcy = ds.XSlKthObcy.NewXSlKthObcyRow();
                                    xslKthObcy.RdAnalityk = "KA".Trim();
                                    xslKthObcy.AnalitykaKlucz = kontrahentXML.NIP?.Trim();
                                    // Every value is padded before Substring, so short or missing
                                    // text never makes Substring throw. Skrot is cut to 35
                                    // characters.
                                    xslKthObcy.NazwaSkr = (kontrahentXML.Skrot ?? "").PadRight(35).Substring(0, 35).Trim();
                                    xslKthObcy.Nazwa1 = (kontrahentXML.Nazwa ?? "").PadRight(35).Substring(0, 35).Trim();
                                    // Nazwa is split into four 35-character slices. Example: a
                                    // 50-character name gives Nazwa1 = characters 0–34 and Nazwa2
                                    // = characters 35–49, with Nazwa3 and Nazwa4 empty. Characters
                                    // past 140 are dropped.
                                    xslKthObcy.Nazwa2 = (kontrahentXML.Nazwa ?? "").PadRight(70).Substring(35, 35).Trim();
                                    xslKthObcy.Nazwa3 = (kontrahentXML.Nazwa ?? "").PadRight(105).Substring(70, 35).Trim();
                                    xslKthObcy.Nazwa4 = (kontrahentXML.Nazwa ?? "").PadRight(140).Substring(105, 35).Trim();
                                    xslKthObcy.Miejscowosc = kontrahentXML.Miejscowosc?.Trim() ?? "";
                                    xslKthObcy.Ulica = kontrahentXML.Ulica?.Trim() ?? "";
                                    xslKthObcy.KodPocztowy = kontrahentXML.KodPocztowy?.Trim() ?? "";
                                    xslKthObcy.NIP = kontrahentXML.NIP?.Trim();
                                    ds.XSlKthObcy.AddXSlKthObcyRow(xslKthObcy);
                                    kluczObcy = kontrahentXML.NIP?.Trim();
                                }
                            }
                        }
                        else if (kontrahentXML == null || (kontrahentXML != null && string.IsNullOrWhiteSpace(kontrahentXML.NIP)))
                        {
                            // The invoice is still imported. With no account and no NIP it gets an
                            // empty Analityka and no KluczGlowny.
                            listBledneLinie.Add("(info) Brak danych o kontrahencie dla dokumentu: " + (string.IsNullOrEmpty(dokument.Numer) ? "(brak numeru)" : dokument.Numer));
                        }
                    }

                    // The year comes from the booking date when present, else from the sale date,
                    // else from the issue date. Rok is part of the key used later to find this
                    // header, and it is also part of the collective grouping.
                    DSObceSystemy.XIDokDoDRow dokument_ds = ds.XIDokDoD.NewXIDokDoDRow();
                    if (dokument.FK != null && dokument.FK.DataKsiegowaniaSpecified)
                    {
                        dokument_ds.Rok = (short)dokument.FK.DataKsiegowania.Year;
                    }
                    else if (dokument.DataSprzedazySpecified)
                    {
                        dokument_ds.Rok = (short)dokument.DataSprzedazy.Year;
                    }
                    else
                    {
                        dokument_ds.Rok = (short)dokument.DataWystawienia.Year;
                    }
                    // Info1 holds a two-letter code for the booking method, and RodzajDokumentow
                    // holds its first letter. SK gives "S", WD gives "W", EX and EU both give "E",
                    // and FW gives "F". An unspecified method, nieksięgowany, or any other value
                    // gives "NN" in both fields.
                    if (!dokument.SposobKsiegowaniaSpecified)
                    {
                        dokument_ds.RodzajDokumentow = "NN";
                        dokument_ds.Info1 = "NN";
                    }
                    else
                    {
                        switch (dokument.SposobKsiegowania)
                        {
                            case Dok2DokDokumentSposobKsiegowania.SSprzedażkrajowa:
                                dokument_ds.Info1 = "SK";
                                dokument_ds.RodzajDokumentow = dokument_ds.Info1.Left(1);
                                break;
                            case Dok2DokDokumentSposobKsiegowania.DWewndosttow:
                                dokument_ds.Info1 = "WD";
                                dokument_ds.RodzajDokumentow = dokument_ds.Info1.Left(1);
                                break;
                            case Dok2DokDokumentSposobKsiegowania.EEksporttow:
                                dokument_ds.Info1 = "EX";
                                dokument_ds.RodzajDokumentow = dokument_ds.Info1.Left(1);
                                break;
                            case Dok2DokDokumentSposobKsiegowania.UEksportusług:
                                dokument_ds.Info1 = "EU";
                                dokument_ds.RodzajDokumentow = dokument_ds.Info1.Left(1);
                                break;
                            case Dok2DokDokumentSposobKsiegowania.FFakturawewn:
                                dokument_ds.Info1 = "FW";
                                dokument_ds.RodzajDokumentow = dokument_ds.Info1.Left(1);
                                break;
                            case Dok2DokDokumentSposobKsiegowania.nieksięgowany:
                                dokument_ds.Info1 = "NN";
                                dokument_ds.RodzajDokumentow = "NN";
                                break;
                            default:
                                dokument_ds.Info1 = "NN";
                                dokument_ds.RodzajDokumentow = "NN";
                                break;
                        }
                    }
                    // NrSystemu and CzyZaksFK, together with Rok, RodzajDokumentow, Info1–Info3
                    // and NrDokumentu, make up the header key used by the FindBy lookups near the
                    // end. The line rows copy the same values so that they can find this header.
                    dokument_ds.NrSystemu = "1";
                    dokument_ds.CzyZaksFK = false;
                    // Info4 stores the VAT settlement basis as DS, DW or DZ, and "NN" for
                    // innadata, for unknown values or when the element is absent. SyFunKwVAT is
                    // cleared only when the element is absent; otherwise it keeps the new row's
                    // value.
                    if (!dokument.SposobRozliczeniaVatSpecified)
                    {
                        dokument_ds.Info4 = "NN";
                        dokument_ds.SyFunKwVAT = "";
                    }
                    else
                    {
                        switch (dokument.SposobRozliczeniaVat)
                        {
                            case Dok2DokDokumentSposobRozliczeniaVat.datasprzedażydosttowlubwykonusł:
                                dokument_ds.Info4 = "DS";
                                break;
                            case Dok2DokDokumentSposobRozliczeniaVat.datawystawienia:
                                dokument_ds.Info4 = "DW";
                                break;
                            case Dok2DokDokumentSposobRozliczeniaVat.datazapłaty:
                                dokument_ds.Info4 = "DZ";
                                break;
                            case Dok2DokDokumentSposobRozliczeniaVat.innadata:
                                dokument_ds.Info4 = "NN";
                                break;
                            default:
                                dokument_ds.Info4 = "NN";
                                break;

                        }
                    }

                    dokument_ds.NrDokumentu = dokument.Numer ?? "";
                    // RodzajDokumentu is matched by exact, case-sensitive text to a short Info2
                    // code, and any other text gives "NN". Only the "GSW" code (from "Faktura
                    // GSW") qualifies for the collective documents; "Z GSW", "M GSW" and "GSW-K"
                    // do not.
                    if (String.IsNullOrEmpty(dokument.RodzajDokumentu))
                    {
                        dokument_ds.Info2 = "NN";
                    }
                    else
                        if (dokument.RodzajDokumentu == "Faktura korygująca Z GSW")
                    {
                        dokument_ds.Info2 = "Z GSW-K";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura Z GSW")
                    {
                        dokument_ds.Info2 = "Z GSW";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura FV")
                    {
                        dokument_ds.Info2 = "FV";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura korygująca FV")
                    {
                        dokument_ds.Info2 = "FV-K";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura GSW")
                    {
                        dokument_ds.Info2 = "GSW";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura M GSW")
                    {
                        dokument_ds.Info2 = "M GSW";
                    }
                    else if (dokument.RodzajDokumentu == "Faktura korygująca GSW")
                    {
                        dokument_ds.Info2 = "GSW-K";
                    }
                    else
                    {
                        dokument_ds.Info2 = "NN";
                    }
                    // Info3 compares only year and month. Example: booking month 3 with VAT
                    // settlement month 4 gives "Mc następny"; booking and settlement in the same
                    // month, or settlement earlier, give "Mc bieżący". It stays empty unless both
                    // dates are present.
                    if (dokument.FK != null && dokument.FK.DataKsiegowaniaSpecified && dokument.DataRozliczeniaVATSpecified)
                    {
                        if (new RokMiesiac(dokument.FK.DataKsiegowania) < new RokMiesiac(dokument.DataRozliczeniaVAT))
                        {
                            dokument_ds.Info3 = "Mc następny";
                        }
                        else
                        {
                            dokument_ds.Info3 = "Mc bieżący";
                        }
                    }
                    else
                    {
                        dokument_ds.Info3 = "";
                    }

                    dokument_ds.Info5 = dokument.NrGminy ?? "";

                    // Only the exact text "Tak" sets the split-payment marker. Any other value, or
                    // null, leaves Info6 empty.
                    if (dokument.SplitPayment == "Tak")
                    {
                        dokument_ds.Info6 = "Split Payment";
                    }
                    else
                    {
                        dokument_ds.Info6 = "";
                    }

                    dokument_ds.DataWystawienia = dokument.DataWystawienia;
                    // DataSprzedazyWplywu falls back to the issue date. It is also the starting
                    // date for the exchange-rate lookup below.
                    if (dokument.DataSprzedazySpecified)
                    {
                        dokument_ds.DataSprzedazyWplywu = dokument.DataSprzedazy;
                    }
                    else
                    {
                        dokument_ds.DataSprzedazyWplywu = dokument.DataWystawienia;
                    }

                    // DataObVATNalezny and DataKsiegowa are left null when the XML lacks them. The
                    // collective grouping below tests IsDataKsiegowaNull and then uses the issue
                    // date for the month.
                    if (dokument.DataRozliczeniaVATSpecified)
                    {
                        dokument_ds.DataObVATNalezny = dokument.DataRozliczeniaVAT;
                    }

                    if (dokument.FK != null && dokument.FK.DataKsiegowaniaSpecified)
                    {
                        dokument_ds.DataKsiegowa = dokument.FK.DataKsiegowania;
                    }

                    // When no payment term is given, it is computed as issue date plus a day
                    // count.
                    if (dokument.TerminPlatnosciSpecified)
                    {
                        dokument_ds.TerminZaplaty = dokument.TerminPlatnosci;
                    }
                    else
                    {
                        int i = 0;
                        // okres here is reached from class level, not from the grouping loop
                        // variable of the same name declared further down. The "100IlDniN"
                        // parameter for okres.okresO gives the default number of days.
                        FKParGlob paramDoTerminuZaplaty = FKParGlob.DajObiekt(okres.okresO, "100IlDniN");
                        if (paramDoTerminuZaplaty != null)
                        {
                            Int32.TryParse(paramDoTerminuZaplaty.tekstParam, out i);
                        }
                        // A known customer's "100TerminZaplat" value replaces the default. A value
                        // that fails to parse sets i to 0 through TryParse. Example: default 14
                        // and customer value 30 give issue date + 30 days; default 14 and an
                        // unparsable customer value give the issue date itself.
                        if (czyIstnieje)
                        {
                            XSlKthInfo slKthInfo = XSlKthInfo.DajObiekt("KA".Trim(), kontoOdbiorcy?.Trim(), "100TerminZaplat");

                            if (slKthInfo != null)
                            {
                                Int32.TryParse(slKthInfo.info1War?.Trim(), out i);
                            }
                        }
                        // A count of 0 makes TerminZaplaty equal to DataWystawienia. That equality
                        // is one of the conditions the collective grouping checks.
                        dokument_ds.TerminZaplaty = dokument_ds.DataWystawienia.AddDays(i);
                    }

                    // A known account goes into Analityka. Otherwise Analityka is empty, and
                    // KluczGlowny carries the NIP key when one was found or created, or stays
                    // unset.
                    if (czyIstnieje)
                    {
                        dokument_ds.Analityka = kontoOdbiorcy?.Trim();
                    }
                    else
                    {
                        dokument_ds.Analityka = "";
                        if (!string.IsNullOrEmpty(kluczObcy?.Trim()))
                        {
                            dokument_ds.KluczGlowny = kluczObcy?.Trim();
                        }
                    }

                    // NrPary repeats the invoice number, and Tresc keeps the full source document
                    // type text, not the short Info2 code.
                    dokument_ds.NrPary = dokument.Numer?.Trim() ?? "";
                    dokument_ds.Tresc = dokument.RodzajDokumentu?.Trim() ?? "";
                    dokument_ds.WyekspDoTekstu = 0;
                    if (dokument.BruttoSpecified)
                    {
                        dokument_ds.KwotaBrutto = dokument.Brutto;
                    }
                    else
                    {
                        dokument_ds.KwotaBrutto = 0;
                    }
                    // The first six VAT rate entries fill slots 1–6 in order, and any further
                    // entries are ignored. Slots 7–9 are not set here. Each step checks the array
                    // length, so fewer rates leave the later slots untouched.
                    if (dokument.StawkiVat != null && dokument.StawkiVat.StawkaVat != null && dokument.StawkiVat.StawkaVat.Length > 0)
                    {
                        Dok2DokDokumentStawkiVatStawkaVat[] stawkiVAT = dokument.StawkiVat.StawkaVat;
                        int j = 0;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto1 = stawkiVAT[j].Netto;
                            dokument_ds.Vat1 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT1 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                        j++;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto2 = stawkiVAT[j].Netto;
                            dokument_ds.Vat2 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT2 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                        j++;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto3 = stawkiVAT[j].Netto;
                            dokument_ds.Vat3 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT3 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                        j++;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto4 = stawkiVAT[j].Netto;
                            dokument_ds.Vat4 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT4 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                        j++;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto5 = stawkiVAT[j].Netto;
                            dokument_ds.Vat5 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT5 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                        j++;
                        if (stawkiVAT.Length > j)
                        {
                            dokument_ds.Netto6 = stawkiVAT[j].Netto;
                            dokument_ds.Vat6 = stawkiVAT[j].Vat;
                            dokument_ds.ProcVAT6 = DajProcVat(stawkiVAT[j].Stawka);
                        }
                    }

                    // For PLN, or when no currency is given, the rate and the multiplier are both
                    // 1. For other currencies the multiplier comes from the currency list, and the
                    // rate is looked up for a date derived from the sale date.
                    if (dokument.WalutaSpecified)
                    {
                        dokument_ds.SyWal = dokument.Waluta.ToString();
                        if (dokument.Waluta == Reset.typWaluta.PLN)
                        {
                            dokument_ds.Kurs = 1;
                            dokument_ds.PrzelicznikKursu = 1;
                        }
                        else
                        {
                            XWykazWalut walutaInfo = XWykazWalut.DajObiekt(dokument_ds.SyWal);
                            if (walutaInfo != null)
                            {
                                dokument_ds.PrzelicznikKursu = (short)walutaInfo.jePrzelicz;
                                var data = dokument_ds.DataSprzedazyWplywu;
                                // The date is first adjusted by FUNUstalDateKursuDok, and the VAT
                                // rate is then read for that date. DataKursu is set only when a
                                // date for the rate is returned.
                                data = ObsDokFunkcje.FUNUstalDateKursuDok(false, data);
                                decimal kurs = ObsDokFunkcje.FUNUstalKursVAT(dokument_ds.SyWal, data, okres.okresO, out DateTime? dataWyliczonegoKursu);
                                dokument_ds.Kurs = kurs;
                                if (dataWyliczonegoKursu.HasValue)
                                {
                                    dokument_ds.DataKursu = dataWyliczonegoKursu.Value;
                                }
                            }
                            else
                            {
                                // An unknown currency code sets both rate and multiplier to 0.
                                // Every line amount that has to be converted then becomes 0
                                // instead of being divided by zero.
                                dokument_ds.PrzelicznikKursu = 0;
                                dokument_ds.Kurs = 0;
                            }

                        }
                    }
                    else
                    {
                        dokument_ds.SyWal = "PLN";
                        dokument_ds.Kurs = 1;
                        dokument_ds.PrzelicznikKursu = 1;
                    }
                    // Each JPK flag equal to 1 adds one marker: GTU_01 to GTU_13 under "GTU_S",
                    // and the procedure codes under "PROC_S". A flag that is absent or has any
                    // other value adds nothing.
                    if (dokument.OznaczeniaJPKVAT != null)
                    {
                        Dok2DokDokumentOznaczeniaJPKVAT oznaczeniaJPKVAT = dokument.OznaczeniaJPKVAT;
                        dokument_ds.TypDokumentuVat = oznaczeniaJPKVAT.TypDokumentu ?? "";

                        if (oznaczeniaJPKVAT.GTU_01Specified && oznaczeniaJPKVAT.GTU_01 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_01");
                        }
                        if (oznaczeniaJPKVAT.GTU_02Specified && oznaczeniaJPKVAT.GTU_02 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_02");
                        }
                        if (oznaczeniaJPKVAT.GTU_03Specified && oznaczeniaJPKVAT.GTU_03 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_03");
                        }
                        if (oznaczeniaJPKVAT.GTU_04Specified && oznaczeniaJPKVAT.GTU_04 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_04");
                        }
                        if (oznaczeniaJPKVAT.GTU_05Specified && oznaczeniaJPKVAT.GTU_05 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_05");
                        }
                        if (oznaczeniaJPKVAT.GTU_06Specified && oznaczeniaJPKVAT.GTU_06 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_06");
                        }
                        if (oznaczeniaJPKVAT.GTU_07Specified && oznaczeniaJPKVAT.GTU_07 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_07");
                        }
                        if (oznaczeniaJPKVAT.GTU_08Specified && oznaczeniaJPKVAT.GTU_08 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_08");
                        }
                        if (oznaczeniaJPKVAT.GTU_09Specified && oznaczeniaJPKVAT.GTU_09 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_09");
                        }
                        if (oznaczeniaJPKVAT.GTU_10Specified && oznaczeniaJPKVAT.GTU_10 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_10");
                        }
                        if (oznaczeniaJPKVAT.GTU_11Specified && oznaczeniaJPKVAT.GTU_11 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_11");
                        }
                        if (oznaczeniaJPKVAT.GTU_12Specified && oznaczeniaJPKVAT.GTU_12 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_12");
                        }
                        if (oznaczeniaJPKVAT.GTU_13Specified && oznaczeniaJPKVAT.GTU_13 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "GTU_S", "GTU_13");
                        }
                        if (oznaczeniaJPKVAT.SWSpecified && oznaczeniaJPKVAT.SW == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "SW");
                        }
                        if (oznaczeniaJPKVAT.EESpecified && oznaczeniaJPKVAT.EE == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "EE");
                        }
                        if (oznaczeniaJPKVAT.TPSpecified && oznaczeniaJPKVAT.TP == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "TP");
                        }
                        if (oznaczeniaJPKVAT.TT_WNTSpecified && oznaczeniaJPKVAT.TT_WNT == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "TT_WNT");
                        }
                        if (oznaczeniaJPKVAT.TT_DSpecified && oznaczeniaJPKVAT.TT_D == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "TT_D");
                        }
                        if (oznaczeniaJPKVAT.MR_TSpecified && oznaczeniaJPKVAT.MR_T == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "MR_T");
                        }
                        if (oznaczeniaJPKVAT.MR_UZSpecified && oznaczeniaJPKVAT.MR_UZ == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "MR_UZ");
                        }
                        if (oznaczeniaJPKVAT.I_42Specified && oznaczeniaJPKVAT.I_42 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "I_42");
                        }
                        if (oznaczeniaJPKVAT.I_63Specified && oznaczeniaJPKVAT.I_63 == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "I_63");
                        }
                        if (oznaczeniaJPKVAT.B_SPVSpecified && oznaczeniaJPKVAT.B_SPV == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "B_SPV");
                        }
                        // B_SPV_DOSTAWA is stored under the shorter code "B_SPV_DOST".
                        if (oznaczeniaJPKVAT.B_SPV_DOSTAWASpecified && oznaczeniaJPKVAT.B_SPV_DOSTAWA == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "B_SPV_DOST");
                        }
                        if (oznaczeniaJPKVAT.MPPSpecified && oznaczeniaJPKVAT.MPP == 1)
                        {
                            DodajZnacznikDoDokumentu(ds, dokument_ds, "PROC_S", "MPP");
                        }
                    }
                    else
                    {
                        dokument_ds.TypDokumentuVat = "";
                    }

                    // The header is added before its lines are built. Later lookups by key, and
                    // the collective grouping over Skip(xIDokDoD), can then find it.
                    ds.XIDokDoD.AddXIDokDoDRow(dokument_ds);
                    // listaPozycji holds only this invoice's lines, for the per-rate step after
                    // the line loop.
                    var listaPozycji = new List<DSObceSystemy.XIPozDoDRow>();
                    if (dokument.Asortymenty != null && dokument.Asortymenty.Length > 0)
                    {
                        // Line numbers restart at 1 for each invoice. The lines copy the header's
                        // key fields so that each line can be matched back to its header.
                        int lpPoz = 1;
                        foreach (Dok2DokDokumentAsortyment asortyment in dokument.Asortymenty)
                        {
                            DSObceSystemy.XIPozDoDRow asortyment_ds = ds.XIPozDoD.NewXIPozDoDRow();
                            asortyment_ds.Rok = dokument_ds.Rok;
                            asortyment_ds.RodzajDokumentow = dokument_ds.RodzajDokumentow;
                            asortyment_ds.CzyZaksFK = false;
                            asortyment_ds.NrSystemu = dokument_ds.NrSystemu;
                            asortyment_ds.Info1 = dokument_ds.Info1;
                            asortyment_ds.Info2 = dokument_ds.Info2;
                            asortyment_ds.Info3 = dokument_ds.Info3;
                            asortyment_ds.NrDokumentu = dokument_ds.NrDokumentu;
                            asortyment_ds.LpPozDok = lpPoz++;
                            string indeks;
                            // The index is taken from the sales account when one is given. If the
                            // account is longer than two characters and starts with a letter, the
                            // first two characters are dropped. Example: "S-7001" becomes "7001",
                            // while "7001" is kept as it is. Without an account, Indeks is used,
                            // or "INNE" when that is empty too.
                            if (!String.IsNullOrEmpty(asortyment.KontoSprzedazy) && asortyment.KontoSprzedazy.Length > 2 && Char.IsLetter(asortyment.KontoSprzedazy[0]))
                            {
                                indeks = asortyment.KontoSprzedazy.Substring(2);
                            }
                            else if (!String.IsNullOrEmpty(asortyment.KontoSprzedazy))
                            {
                                indeks = asortyment.KontoSprzedazy;
                            }
                            else
                            {
                                indeks = String.IsNullOrEmpty(asortyment.Indeks) ? "INNE" : asortyment.Indeks;
                            }
                            asortyment_ds.Indeks = indeks;
                            // Each of the three amounts arrives either as a Netto element or as
                            // the other choice. The Netto value fills the first column of its pair
                            // (Kwota1, Kwota3, Kwota8), and the other choice fills the second
                            // (Kwota4, Kwota6, Kwota9). The missing column of the pair is then
                            // derived through the rate. For PLN both columns are equal.
                            if (asortyment.Item2ElementName == Dok2DokDokumentAsortymentItem2ElementName.Netto)
                            {
                                asortyment_ds.Kwota1 = asortyment.Item2;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        // The first column is divided by the rate and multiplied
                                        // by the multiplier, then rounded to 2 decimals away from
                                        // zero. Example: 450 at rate 4.5 with multiplier 1 gives
                                        // 100.00; 64 at rate 3.2 with multiplier 100 gives
                                        // 2000.00.
                                        asortyment_ds.Kwota4 = Math.Round(asortyment_ds.Kwota1 / dokument_ds.Kurs * dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota4 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota4 = asortyment_ds.Kwota1;
                                }
                            }
                            else
                            {
                                // The opposite direction multiplies by the rate and divides by the
                                // multiplier. Example: 100 at rate 4.5 with multiplier 1 gives
                                // 450.00.
                                asortyment_ds.Kwota4 = asortyment.Item2;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota1 = Math.Round(asortyment_ds.Kwota4 * dokument_ds.Kurs / dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota1 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota1 = asortyment_ds.Kwota4;
                                }
                            }
                            // VAT is always given on the Kwota2 side, and Kwota5 is derived by the
                            // same division. A line without VAT gets 0 in both columns.
                            if (asortyment.VatSpecified)
                            {
                                asortyment_ds.Kwota2 = asortyment.Vat;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota5 = Math.Round(asortyment_ds.Kwota2 / dokument_ds.Kurs * dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota5 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota5 = asortyment_ds.Kwota2;
                                }
                            }
                            else
                            {
                                asortyment_ds.Kwota2 = 0;
                                asortyment_ds.Kwota5 = 0;
                            }
                            if (asortyment.Item3ElementName == Dok2DokDokumentAsortymentItem3ElementName.Netto)
                            {
                                asortyment_ds.Kwota3 = asortyment.Item3;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota6 = Math.Round(asortyment_ds.Kwota3 / dokument_ds.Kurs * dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota6 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota6 = asortyment_ds.Kwota3;
                                }
                            }
                            else
                            {
                                asortyment_ds.Kwota6 = asortyment.Item3;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota3 = Math.Round(asortyment_ds.Kwota6 * dokument_ds.Kurs / dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota3 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota3 = asortyment_ds.Kwota6;
                                }
                            }
                            // Kwota7 holds the quantity unchanged; quantities are never converted.
                            asortyment_ds.Kwota7 = asortyment.Ilosc;
                            if (asortyment.ItemElementName == Dok2DokDokumentAsortymentItemElementName.Netto)
                            {
                                asortyment_ds.Kwota8 = asortyment.Item;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota9 = Math.Round(asortyment_ds.Kwota8 / dokument_ds.Kurs * dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota9 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota9 = asortyment_ds.Kwota8;
                                }
                            }
                            else
                            {
                                asortyment_ds.Kwota9 = asortyment.Item;
                                if (dokument_ds.SyWal != "PLN")
                                {
                                    if (dokument_ds.Kurs != 0 && dokument_ds.PrzelicznikKursu != 0)
                                    {
                                        asortyment_ds.Kwota8 = Math.Round(asortyment_ds.Kwota9 * dokument_ds.Kurs / dokument_ds.PrzelicznikKursu, 2, MidpointRounding.AwayFromZero);
                                    }
                                    else
                                    {
                                        asortyment_ds.Kwota8 = 0;
                                    }
                                }
                                else
                                {
                                    asortyment_ds.Kwota8 = asortyment_ds.Kwota9;
                                }
                            }
                            // Kwota10 and Kwota11 are zeroed here. They are still summed into the
                            // collective lines, so those lines get 0 from this file's rows.
                            asortyment_ds.Kwota10 = 0;
                            asortyment_ds.Kwota11 = 0;
                            // The rate comes from the line's own StawkaVAT, not from the header
                            // slots, and it drives the PozVat lookup.
                            asortyment_ds.ProcVat = DajProcVat(asortyment.StawkaVAT);
                            // The VAT position is the first XTabVat row with the same rate that is
                            // active for purchases when RodzajDokumentow is "Z", and active for
                            // sales otherwise. With no match PozVat is "". PozVat is also part of
                            // the key for grouping collective lines.
                            var pozVat = ds.XTabVat.Where(xv => xv.ProcVat == asortyment_ds.ProcVat && (asortyment_ds.RodzajDokumentow == "Z" ? xv.PozAktywnaZakup : xv.PozAktywnaSprzedaz)).Select(xv => xv.PozVat);
                            asortyment_ds.PozVat = pozVat.Count() > 0 ? pozVat.FirstOrDefault() : "";

                            ds.XIPozDoD.AddXIPozDoDRow(asortyment_ds);
                            listaPozycji.Add(asortyment_ds);
                        }
                    }
                    // After all of the invoice's lines exist, the header's amounts per rate are
                    // taken from DajProcVatIKwotyNettoVat. Each rate's net and VAT are then
                    // passed, together with this invoice's full line list, to
                    // WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto.
                    Dictionary<short, NettoVatBrutto> dicStawkaVatKwoty = DajProcVatIKwotyNettoVat(dokument_ds);
                    foreach (var stawkaVat in dicStawkaVatKwoty.Keys)
                    {
                        NettoVatBrutto nb = dicStawkaVatKwoty[stawkaVat];
                        WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(stawkaVat, nb.Netto, nb.Vat, listaPozycji, true, false);
                    }
                }
                // The collective candidates are this file's headers with a payment term equal to
                // the issue date, CzyZaksFK still false and Info2 "GSW". They are grouped by Rok
                // and by the month of the booking date, or of the issue date when there is none.
                // ToArray fixes the groups before the loop below adds rows and before the flags
                // change.
                var dokumenty = (from d in ds.XIDokDoD.Skip(xIDokDoD)
                                 where !d.IsTerminZaplatyNull() && d.DataWystawienia == d.TerminZaplaty && !d.CzyZaksFK && d.Info2 == "GSW"
                                 let data = !d.IsDataKsiegowaNull() ? d.DataKsiegowa : d.DataWystawienia
                                 let miesiac = data.Month
                                 group d by new { d.Rok, Miesiac = miesiac } into grupa
                                 select grupa).ToArray();
                // Each month group yields one collective header. Its descriptive fields come from
                // the group's first member, and its amount fields are sums over all members.
                foreach (var okres in dokumenty)
                {
                    DSObceSystemy.XIDokDoDRow dokument_ds = ds.XIDokDoD.NewXIDokDoDRow();
                    var poz1 = okres.First();
                    dokument_ds.Rok = okres.Key.Rok;
                    dokument_ds.RodzajDokumentow = poz1.RodzajDokumentow;
                    dokument_ds.NrSystemu = poz1.NrSystemu;
                    dokument_ds.CzyZaksFK = false;
                    dokument_ds.Info1 = poz1.Info1;
                    dokument_ds.Info2 = poz1.Info2;
                    dokument_ds.Info3 = poz1.Info3;
                    dokument_ds.Info4 = poz1.Info4;
                    dokument_ds.Info5 = poz1.Info5;
                    dokument_ds.Info6 = poz1.Info6;
                    // The number is built from year and two-digit month; month 4 of year Y gives
                    // "F-RA ZBIORCZA Y/04". The same text is used for NrPary and for the
                    // collective lines, so they share this header's key.
                    dokument_ds.NrDokumentu = String.Format("F-RA ZBIORCZA {0}/{1}", okres.Key.Rok, okres.Key.Miesiac.ToString("00"));
                    // Issue, sale and payment dates, and further down the booking and VAT dates,
                    // are all set to KoniecMiesiaca of the group's year and month. The collective
                    // header therefore has a payment term equal to its issue date.
                    dokument_ds.DataWystawienia = new RokMiesiac(okres.Key.Rok, okres.Key.Miesiac).KoniecMiesiaca;
                    dokument_ds.DataSprzedazyWplywu = new RokMiesiac(okres.Key.Rok, okres.Key.Miesiac).KoniecMiesiaca;
                    dokument_ds.TerminZaplaty = new RokMiesiac(okres.Key.Rok, okres.Key.Miesiac).KoniecMiesiaca;
                    // The collective header is always booked to this one fixed analytic account
                    // with an empty KluczGlowny, whatever customers its members had.
                    dokument_ds.Analityka = "0004439";
                    dokument_ds.KluczGlowny = "";
                    dokument_ds.NrPary = String.Format("F-RA ZBIORCZA {0}/{1}", okres.Key.Rok, okres.Key.Miesiac.ToString("00"));
                    dokument_ds.Tresc = String.Format("F-RA ZBIORCZA {0}/{1} - ODPADY", okres.Key.Rok, okres.Key.Miesiac.ToString("00"));
                    // The VAT slots are summed position by position. The rate label of each slot
                    // is copied from the first member, so slot n of every member is added under
                    // the first member's rate for slot n.
                    dokument_ds.KwotaBrutto = okres.Sum(g => g.KwotaBrutto);
                    dokument_ds.WyekspDoTekstu = 0;
                    dokument_ds.Netto1 = okres.Sum(g => g.Netto1);
                    dokument_ds.ProcVAT1 = poz1.ProcVAT1;
                    dokument_ds.Vat1 = okres.Sum(g => g.Vat1);
                    dokument_ds.Netto2 = okres.Sum(g => g.Netto2);
                    dokument_ds.ProcVAT2 = poz1.ProcVAT2;
                    dokument_ds.Vat2 = okres.Sum(g => g.Vat2);
                    dokument_ds.Netto3 = okres.Sum(g => g.Netto3);
                    dokument_ds.ProcVAT3 = poz1.ProcVAT3;
                    dokument_ds.Vat3 = okres.Sum(g => g.Vat3);
                    dokument_ds.Netto4 = okres.Sum(g => g.Netto4);
                    dokument_ds.ProcVAT4 = poz1.ProcVAT4;
                    dokument_ds.Vat4 = okres.Sum(g => g.Vat4);
                    dokument_ds.Netto5 = okres.Sum(g => g.Netto5);
                    dokument_ds.ProcVAT5 = poz1.ProcVAT5;
                    dokument_ds.Vat5 = okres.Sum(g => g.Vat5);
                    dokument_ds.Netto6 = okres.Sum(g => g.Netto6);
                    dokument_ds.ProcVAT6 = poz1.ProcVAT6;
                    dokument_ds.Vat6 = okres.Sum(g => g.Vat6);
                    dokument_ds.Netto7 = okres.Sum(g => g.Netto7);
                    dokument_ds.ProcVAT7 = poz1.ProcVAT7;
                    dokument_ds.Vat7 = okres.Sum(g => g.Vat7);
                    dokument_ds.Netto8 = okres.Sum(g => g.Netto8);
                    dokument_ds.ProcVAT8 = poz1.ProcVAT8;
                    dokument_ds.Vat8 = okres.Sum(g => g.Vat8);
                    dokument_ds.Netto9 = okres.Sum(g => g.Netto9);
                    dokument_ds.ProcVAT9 = poz1.ProcVAT9;
                    dokument_ds.Vat9 = okres.Sum(g => g.Vat9);
                    dokument_ds.Kwota1 = okres.Sum(g => g.Kwota1);
                    dokument_ds.Kwota2 = okres.Sum(g => g.Kwota2);
                    dokument_ds.Kwota3 = okres.Sum(g => g.Kwota3);
                    dokument_ds.Kwota4 = okres.Sum(g => g.Kwota4);
                    dokument_ds.Kwota5 = okres.Sum(g => g.Kwota5);
                    dokument_ds.Kwota6 = okres.Sum(g => g.Kwota6);
                    dokument_ds.Kwota7 = okres.Sum(g => g.Kwota7);
                    dokument_ds.Kwota8 = okres.Sum(g => g.Kwota8);
                    dokument_ds.Kwota9 = okres.Sum(g => g.Kwota9);
                    // Register, account, currency and rate fields are copied from the first member
                    // only. Nullable dates are copied only when that member has them, because
                    // assigning from a null typed column would throw.
                    dokument_ds.NrDowodu = poz1.NrDowodu;
                    dokument_ds.NrPartiiFK = poz1.NrPartiiFK;
                    dokument_ds.SyRejestru = poz1.SyRejestru;
                    dokument_ds.KontoWN = poz1.KontoWN;
                    dokument_ds.KontoMA = poz1.KontoMA;
                    dokument_ds.SyWal = poz1.SyWal;
                    dokument_ds.Kurs = poz1.Kurs;
                    if (!poz1.IsDataKursuNull())
                        dokument_ds.DataKursu = poz1.DataKursu;

                    dokument_ds.BankKursu = poz1.BankKursu;
                    dokument_ds.PrzelicznikKursu = poz1.PrzelicznikKursu;
                    dokument_ds.KwotaBruttoWal = okres.Sum(g => g.KwotaBruttoWal);
                    if (!poz1.IsDataPrzekroczGranicyNull())
                        dokument_ds.DataPrzekroczGranicy = poz1.DataPrzekroczGranicy;

                    if (!poz1.IsDataWplywuNull())
                        dokument_ds.DataWplywu = poz1.DataWplywu;

                    dokument_ds.TrescDod = poz1.TrescDod;
                    dokument_ds.DataKsiegowa = new RokMiesiac(okres.Key.Rok, okres.Key.Miesiac).KoniecMiesiaca;
                    dokument_ds.DataObVATNalezny = new RokMiesiac(okres.Key.Rok, okres.Key.Miesiac).KoniecMiesiaca;
                    // The collective header always uses "SDtWys", whatever SyFunKwVAT its members
                    // had.
                    dokument_ds.SyFunKwVAT = "SDtWys";

                    // A collective header for the same month staged from an earlier file is
                    // extended with this file's amounts.
                    var istniejacy = ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(dokument_ds.Rok, dokument_ds.RodzajDokumentow, dokument_ds.NrSystemu, dokument_ds.CzyZaksFK, dokument_ds.Info1, dokument_ds.Info2, dokument_ds.Info3, dokument_ds.NrDokumentu);
                    // A match has the same key, including year, month-based number and
                    // Info1–Info3. The amount columns are then added to the existing header, and
                    // the newly built row is never added. Example: an existing KwotaBrutto of 100
                    // plus this file's 50 gives 150. The existing header's other fields stay as
                    // they were.
                    if (istniejacy != null)
                    {
                        foreach (string kolumna in new[] { "KwotaBrutto", "KwotaBruttoWal",
                            "Netto1", "Netto2", "Netto3", "Netto4", "Netto5", "Netto6", "Netto7", "Netto8", "Netto9",
                            "Vat1", "Vat2", "Vat3", "Vat4", "Vat5", "Vat6", "Vat7", "Vat8", "Vat9",
                            "Kwota1", "Kwota2", "Kwota3", "Kwota4", "Kwota5", "Kwota6", "Kwota7", "Kwota8", "Kwota9" })
                        {
                            istniejacy[kolumna] = Convert.ToDecimal(istniejacy[kolumna]) + Convert.ToDecimal(dokument_ds[kolumna]);
                        }
                    }
                    else
                    {
                        // The first collective document for this key is added as a new header with
                        // CzyZaksFK false.
                        ds.XIDokDoD.AddXIDokDoDRow(dokument_ds);
                    }
                }
                // This file's lines are matched to their own headers by key and filtered by the
                // same rule, then grouped by year, month, Indeks and PozVat. This runs before the
                // headers are flagged at the end; once a header's CzyZaksFK is true, its lines
                // would no longer pass the filter.
                var asortymenty = (from p in ds.XIPozDoD.Skip(xIPozDok)
                                   let d = ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(p.Rok, p.RodzajDokumentow, p.NrSystemu, p.CzyZaksFK, p.Info1, p.Info2, p.Info3, p.NrDokumentu)
                                   where !d.IsTerminZaplatyNull() && d.DataWystawienia == d.TerminZaplaty && !d.CzyZaksFK && d.Info2 == "GSW"
                                   let data = !d.IsDataKsiegowaNull() ? d.DataKsiegowa : d.DataWystawienia
                                   let miesiac = data.Month
                                   group p by new { d.Rok, Miesiac = miesiac, p.Indeks, p.PozVat } into grupa
                                   select grupa).ToArray();
                int LpPozDok = ds.XIPozDoD.Take(xIPozDok).Where(p => p.NrDokumentu.StartsWith("F-RA ZBIORCZA ")).Select(p => p.LpPozDok).DefaultIfEmpty(0).Max() + 1;
                foreach (var z in asortymenty)
                {
                    foreach (var z2 in z)
                    {
                        // Every member line of the group is flagged with CzyZaksFK true. The
                        // collective line built from them is added with false.
                        z2.CzyZaksFK = true;
                    }
                    DSObceSystemy.XIPozDoDRow asortyment_ds = ds.XIPozDoD.NewXIPozDoDRow();
                    var poz1 = z.First();
                    // A matching month group always exists in dokumenty, because the line groups
                    // pass the same header filter and use the same year and month rule. Its first
                    // header is the one the collective header copied its key fields from, so the
                    // new line carries the same key.
                    var naglowek = dokumenty.First(o => o.Key.Rok == z.Key.Rok && o.Key.Miesiac == z.Key.Miesiac).First();
                    asortyment_ds.Rok = z.Key.Rok;
                    asortyment_ds.RodzajDokumentow = naglowek.RodzajDokumentow;
                    asortyment_ds.NrSystemu = naglowek.NrSystemu;
                    asortyment_ds.CzyZaksFK = false;
                    asortyment_ds.Info1 = naglowek.Info1;
                    asortyment_ds.Info2 = naglowek.Info2;
                    asortyment_ds.Info3 = naglowek.Info3;
                    asortyment_ds.NrDokumentu = String.Format("F-RA ZBIORCZA {0}/{1}", z.Key.Rok, z.Key.Miesiac.ToString("00"));
                    asortyment_ds.Indeks = z.Key.Indeks;
                    // The line numbers continue after collective lines already staged and keep
                    // counting across every collective document built from this file; they are
                    // not restarted for each month.
                    asortyment_ds.LpPozDok = LpPozDok;
                    // All eleven amount columns are summed over the group's lines. Lines of one
                    // month are combined only when both Indeks and PozVat match.
                    asortyment_ds.Kwota1 = z.Sum(g => g.Kwota1);
                    asortyment_ds.Kwota2 = z.Sum(g => g.Kwota2);
                    asortyment_ds.Kwota3 = z.Sum(g => g.Kwota3);
                    asortyment_ds.Kwota4 = z.Sum(g => g.Kwota4);
                    asortyment_ds.Kwota5 = z.Sum(g => g.Kwota5);
                    asortyment_ds.Kwota6 = z.Sum(g => g.Kwota6);
                    asortyment_ds.Kwota7 = z.Sum(g => g.Kwota7);
                    asortyment_ds.Kwota8 = z.Sum(g => g.Kwota8);
                    asortyment_ds.Kwota9 = z.Sum(g => g.Kwota9);
                    asortyment_ds.Kwota10 = z.Sum(g => g.Kwota10);
                    asortyment_ds.Kwota11 = z.Sum(g => g.Kwota11);
                    asortyment_ds.NrPartii = poz1.NrPartii;
                    asortyment_ds.NrPary = String.Format("F-RA ZBIORCZA {0}/{1}", z.Key.Rok, z.Key.Miesiac.ToString("00"));
                    asortyment_ds.Tresc1 = String.Format("F-RA ZBIORCZA {0}/{1} - ODPADY", z.Key.Rok, z.Key.Miesiac.ToString("00"));
                    asortyment_ds.Tresc2 = "";
                    asortyment_ds.SyRejestru = poz1.SyRejestru;
                    asortyment_ds.KontoWN = poz1.KontoWN;
                    asortyment_ds.KontoMA = poz1.KontoMA;
                    // ProcVat is taken from the group's first line, while PozVat comes from the
                    // group key.
                    asortyment_ds.ProcVat = poz1.ProcVat;
                    asortyment_ds.PozVat = z.Key.PozVat;
                    asortyment_ds.DataDostawy = new RokMiesiac(z.Key.Rok, z.Key.Miesiac).KoniecMiesiaca;
                    asortyment_ds.Kurs = poz1.Kurs;
                    // KwotaPozNettoWal is set to the summed Kwota1.
                    asortyment_ds.KwotaPozNettoWal = z.Sum(g => g.Kwota1);
                    asortyment_ds.DataObVATNalezny = new RokMiesiac(z.Key.Rok, z.Key.Miesiac).KoniecMiesiaca;
                    asortyment_ds.SyFunKwVAT = "SDtWys";
                    // The counter is not reset between months, as the comment above notes.
                    LpPozDok++;
                    ds.XIPozDoD.AddXIPozDoDRow(asortyment_ds);
                }
                // The member headers are flagged last, because the line query above needed them
                // with CzyZaksFK still false. The collective headers are not among these groups
                // and keep false.
                foreach (var okres in dokumenty)
                {
                    foreach (var dokument_ds in okres)
                    {
                        dokument_ds.CzyZaksFK = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Only the exception message is recorded, and false tells the caller that this
                // file stopped partway. Rows added before the exception remain in ds.
                listBledneLinie.Add(ex.Message);
                wynik = false;
                return wynik;
            }
            return wynik;
        }

        #endregion
    }
}
