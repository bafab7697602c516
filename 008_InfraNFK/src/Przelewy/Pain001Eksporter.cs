/*
 * Builds an ISO 20022 pain.001.001.09 credit transfer document from a payer and a list of transfer
 * orders, and can write it to a file as XML. ZbudujDokument checks the payer's account and splits
 * the orders into payment instructions by payment type and execution date. Each order becomes one
 * transaction carrying the creditor's account, bank, party data and a title whose form depends on
 * the type. Free text goes through Tekst, which trims it and cuts it to the bank's field limits,
 * while the account, bank number, tax id, country and currency helpers normalize input or fall
 * back to defaults. Missing or inconsistent order data does not stop the export: it is added to
 * Ostrzezenia, which this class only appends to, so an instance reused for several exports keeps
 * earlier warnings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Infra.NFK.Przelewy.Model;

namespace Infra.NFK.Przelewy
{
    /// <summary>
    /// Generuje polecenie przelewu w formacie ISO 20022 pain.001.001.09
    /// (CustomerCreditTransferInitiationV09).
    /// </summary>
    public class Pain001Eksporter
    {
        /// <summary>
        /// Registered as the default, prefix-less namespace in Zapisz.
        /// </summary>
        public const string NamespacePain001 = "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09";
        private const string NamespaceXsi = "http://www.w3.org/2001/XMLSchema-instance";

        // Typ zlecenia w polu Category Purpose.
        private const string TypPrzelewZwykly = "Payment";
        /// <summary>
        /// Category purpose for split-payment orders; besides going into CtgyPurp, it makes
        /// TytulZlecenia build a structured tax remittance instead of a free-text title.
        /// </summary>
        private const string TypPlatnoscPodzielona = "VATX";

        private const string MetodaPlatnosci = "TRF";
        private const string KodBankuKrajowego = "PLKNR";
        private const string SchematNIP = "TXID";

        /// <summary>
        /// Placeholder used as every transaction's EndToEndId and as the title of an ordinary
        /// transfer that has none.
        /// </summary>
        private const string BrakReferencji = "NOT PROVIDED";

        private const string SystemZrodlowyDomyslny = "NBE";
        private const string KrajDomyslny = "PL";
        private const string WalutaDomyslna = "PLN";

        // Ograniczenia długości pól wg schematu banku.
        private const int MaxId = 35;
        /// <summary>
        /// Limit for InstrId, which holds the INFRA marker; a longer marker loses its tail.
        /// </summary>
        private const int MaxIPZ = 32;
        /// <summary>
        /// Limit for the local instrument code taken from SystemZrodlowy.
        /// </summary>
        private const int MaxSPZ = 8;
        private const int MaxNazwa = 140;
        private const int MaxTytul = 140;
        private const int MaxUlica = 70;
        private const int MaxNrDomu = 16;
        private const int MaxKodPocztowy = 16;
        private const int MaxMiasto = 35;
        private const int MaxRachunek = 34;
        /// <summary>
        /// Limit for the supplier tax id in split payments; a longer normalized NIP is truncated.
        /// </summary>
        private const int MaxNIPPodatkowy = 14;
        /// <summary>
        /// Limit for the free-text title carried as additional remittance info in split payments,
        /// much shorter than MaxTytul.
        /// </summary>
        private const int MaxInfDodatkoweMPP = 33;

        public Pain001Eksporter()
        {
            // ZnacznikInfraWTytule starts as false, so titles get no marker unless it is switched
            // on.
            SystemZrodlowy = SystemZrodlowyDomyslny;
            Ostrzezenia = new List<string>();
        }

        // --- Ustawienia ------------------------------------------------------

        /// <summary>
        /// System źródłowy, np. "NBE". Trafia do pola lokalnego instrumentu.
        /// </summary>
        public string SystemZrodlowy { get; set; }

        /// <summary>
        /// Dołącza znacznik Infra do tytułu przelewu zwykłego.
        /// </summary>
        public bool ZnacznikInfraWTytule { get; set; }

        /// <summary>
        /// Ostrzeżenia o brakujących lub niepoprawnych danych zleceń zebrane podczas eksportu.
        /// </summary>
        public List<string> Ostrzezenia { get; private set; }

        // --- Zapis -----------------------------------------------------------

        /// <summary>
        /// Zapisuje polecenie przelewu do pliku w kodowaniu UTF-8 (bez BOM).
        /// Zwraca liczbę zleceń w pliku.
        /// </summary>
        public int Zapisz(string sciezkaPliku, Pain001Zleceniodawca zleceniodawca, IList<Pain001Zlecenie> zlecenia, string idPliku)
        {
            // The document is built before the file is opened, so every validation exception is
            // thrown before the file is created.
            Document dokument = ZbudujDokument(zleceniodawca, zlecenia, idPliku);

            // UTF8Encoding(false) leaves out the byte-order mark.
            var ustawienia = new XmlWriterSettings
            {
                Indent = true,
                IndentChars = "\t",
                Encoding = new UTF8Encoding(false)
            };

            var przestrzenie = new XmlSerializerNamespaces();
            // The empty prefix makes pain.001 the default namespace, so elements are written
            // without a prefix; xsi is declared alongside it.
            przestrzenie.Add(string.Empty, NamespacePain001);
            przestrzenie.Add("xsi", NamespaceXsi);

            var serializator = new XmlSerializer(typeof(Document));
            // XmlWriter.Create with a path creates or overwrites the file; the using block flushes
            // and closes it.
            using (XmlWriter writer = XmlWriter.Create(sciezkaPliku, ustawienia))
            {
                serializator.Serialize(writer, dokument, przestrzenie);
            }

            // NbOfTxs holds the total order count in invariant format, so this returns
            // zlecenia.Count.
            return int.Parse(dokument.CstmrCdtTrfInitn.GrpHdr.NbOfTxs, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Buduje pełne polecenie przelewu (Document pain.001.001.09).
        /// Przelewy są grupowane w paczki transakcji (PaymentInstruction30);
        /// każda paczka obejmuje jedną datę wykonania i jeden typ płatności.
        /// </summary>
        public Document ZbudujDokument(Pain001Zleceniodawca zleceniodawca, IList<Pain001Zlecenie> zlecenia, string idPliku)
        {
            if (zleceniodawca == null)
            {
                throw new ArgumentNullException("zleceniodawca");
            }
            // A document needs at least one order to form a payment instruction.
            if (zlecenia == null || zlecenia.Count == 0)
            {
                throw new InvalidOperationException("Brak zleceń do wyeksportowania.");
            }

            // A missing payer account is fatal, unlike a missing creditor account, which only
            // raises a warning.
            string rachunekZleceniodawcy = NumerRachunku(zleceniodawca.NrRachunku);
            if (string.IsNullOrEmpty(rachunekZleceniodawcy))
            {
                throw new InvalidOperationException("Nie podano numeru rachunku zleceniodawcy.");
            }

            // A valid 8-digit bank number given explicitly wins; otherwise digits 3 to 10 of a
            // 26-digit account are used, so a foreign IBAN without a separate bank number ends in
            // the exception below.
            string knrZleceniodawcy = NumerRozliczeniowyBanku(zleceniodawca.NrRozliczeniowyBanku)
                                    ?? NumerRozliczeniowy(rachunekZleceniodawcy);
            if (string.IsNullOrEmpty(knrZleceniodawcy))
            {
                throw new InvalidOperationException(
                    "Nie udało się wyznaczyć numeru rozliczeniowego banku zleceniodawcy z rachunku "
                    + rachunekZleceniodawcy + ".");
            }

            // The key is the pair of type and calendar date, with the time of day ignored. For
            // example, orders of both types on two dates give four batches: earlier Payment,
            // earlier VATX, later Payment, later VATX.
            var paczkiZlecen = zlecenia
                .GroupBy(z => new { Typ = DajTypZlecenia(z), Data = z.DataWykonania.Date })
                .OrderBy(g => g.Key.Data)
                .ThenBy(g => g.Key.Typ)
                .ToList();

            var paczki = new List<PaymentInstruction30>();
            // A 1-based counter, passed together with the batch count so that "/n" suffixes appear
            // only when there is more than one batch.
            int nrPaczki = 0;
            foreach (var paczkaZlecen in paczkiZlecen)
            {
                nrPaczki++;
                paczki.Add(ZbudujPaczke(
                    IdentyfikatorPaczki(idPliku, nrPaczki, paczkiZlecen.Count),
                    paczkaZlecen.Key.Typ,
                    paczkaZlecen.Key.Data,
                    rachunekZleceniodawcy,
                    knrZleceniodawcy,
                    paczkaZlecen.ToList()));
            }

            // The control sum adds each order amount after rounding it, as in ZbudujPaczke and
            // Kwota, so it equals the sum of the amounts written in the file, e.g. 0.005 + 0.005
            // gives 0.02.
            var grupa = new GroupHeader85
            {
                MsgId = Tekst(idPliku, MaxId),
                CreDtTm = TerazBezStrefy(),
                NbOfTxs = zlecenia.Count.ToString(CultureInfo.InvariantCulture),
                CtrlSum = zlecenia.Sum(z => NaDwaMiejsca(z.Kwota)),
                CtrlSumSpecified = true,
                InitgPty = new PartyIdentification135()
            };

            // Because the grouping splits the list without overlap, the header's count and control
            // sum equal the totals over all batches.
            var inicjacja = new CustomerCreditTransferInitiationV09
            {
                GrpHdr = grupa,
                PmtInf = paczki.ToArray()
            };

            return new Document { CstmrCdtTrfInitn = inicjacja };
        }

        private PaymentInstruction30 ZbudujPaczke(
            string idPaczki,
            string typZlecen,
            DateTime dataWykonania,
            string rachunekZleceniodawcy,
            string knrZleceniodawcy,
            List<Pain001Zlecenie> zlecenia)
        {
            // The category purpose appears both here and on every transaction; Dbtr is an empty
            // party, and the payer account and bank are the same in all batches.
            var paczka = new PaymentInstruction30
            {
                PmtInfId = idPaczki,
                PmtMtd = PaymentMethod3Code.TRF,
                NbOfTxs = zlecenia.Count.ToString(CultureInfo.InvariantCulture),
                CtrlSum = zlecenia.Sum(z => NaDwaMiejsca(z.Kwota)),
                CtrlSumSpecified = true,
                PmtTpInf = new PaymentTypeInformation26
                {
                    CtgyPurp = Wybor(typZlecen, ItemChoiceType6.Prtry)
                },
                ReqdExctnDt = new DateAndDateTime2Choice
                {
                    ItemElementName = ItemChoiceType7.Dt,
                    Item = dataWykonania
                },
                Dbtr = new PartyIdentification135(),
                DbtrAcct = Rachunek(rachunekZleceniodawcy),
                DbtrAgt = BankKrajowy(knrZleceniodawcy),
                CdtTrfTxInf = zlecenia.Select(z => ZbudujZlecenie(z, typZlecen)).ToArray()
            };

            return paczka;
        }

        private CreditTransferTransaction34 ZbudujZlecenie(Pain001Zlecenie zlecenie, string typZlecen)
        {
            // InstrId is the INFRA marker cut to 32 characters, or null when the order has no
            // System, in which case no local instrument is added either.
            var pozycja = new CreditTransferTransaction34
            {
                PmtId = new PaymentIdentification6
                {
                    InstrId = ZnacznikInfra(zlecenie, MaxIPZ),
                    EndToEndId = BrakReferencji
                },
                PmtTpInf = new PaymentTypeInformation26(),
                Amt = new AmountType4Choice
                {
                    Item = Kwota(zlecenie.Kwota, zlecenie.Waluta)
                }
            };

            // Lokalny kod instrumentu wskazuje system źródłowy.
            if (pozycja.PmtId.InstrId != null)
            {
                // SystemZrodlowy is trimmed and cut to 8 characters; a null or blank setting falls
                // back to "NBE".
                pozycja.PmtTpInf.LclInstrm = new LocalInstrument2Choice
                {
                    ItemElementName = ItemChoiceType5.Prtry,
                    Item = Tekst(SystemZrodlowy, MaxSPZ) ?? SystemZrodlowyDomyslny
                };
            }

            pozycja.PmtTpInf.CtgyPurp = Wybor(typZlecen, ItemChoiceType6.Prtry);

            string rachunekOdbiorcy = NumerRachunku(zlecenie.NrRachunkuOdbiorcy);
            if (string.IsNullOrEmpty(rachunekOdbiorcy))
            {
                // The transaction is still written, just without CdtrAcct and CdtrAgt.
                DodajOstrzezenie(zlecenie, "brak numeru rachunku odbiorcy");
            }
            else
            {
                // A creditor bank is set only for a 26-digit domestic number; other accounts, such
                // as foreign IBANs that keep their letters, get CdtrAcct but no CdtrAgt.
                string knrOdbiorcy = NumerRozliczeniowy(rachunekOdbiorcy);
                if (!string.IsNullOrEmpty(knrOdbiorcy))
                {
                    pozycja.CdtrAgt = BankKrajowy(knrOdbiorcy);
                }
                pozycja.CdtrAcct = Rachunek(rachunekOdbiorcy);
            }

            pozycja.Cdtr = Odbiorca(zlecenie);
            pozycja.RmtInf = TytulZlecenia(zlecenie, typZlecen);

            return pozycja;
        }

        private PartyIdentification135 Odbiorca(Pain001Zlecenie zlecenie)
        {
            var odbiorca = new PartyIdentification135
            {
                Nm = Tekst(zlecenie.NazwaOdbiorcy, MaxNazwa)
            };

            // A missing name only raises a warning; Nm stays null.
            if (odbiorca.Nm == null)
            {
                DodajOstrzezenie(zlecenie, "brak nazwy odbiorcy");
            }

            odbiorca.PstlAdr = AdresOdbiorcy(zlecenie);
            // When the order has no usable NIP, Id is null and the identification is left out.
            odbiorca.Id = IdentyfikatorPodatkowy(NIP(zlecenie.NIP), SchematNIP);

            return odbiorca;
        }

        private PostalAddress24 AdresOdbiorcy(Pain001Zlecenie zlecenie)
        {
            // Country falls back to PL; of the address fields, only a missing town raises a
            // warning.
            var adres = new PostalAddress24
            {
                StrtNm = Tekst(zlecenie.Ulica, MaxUlica),
                BldgNb = Tekst(zlecenie.NrDomu, MaxNrDomu),
                PstCd = Tekst(zlecenie.KodPocztowy, MaxKodPocztowy),
                TwnNm = Tekst(zlecenie.Miasto, MaxMiasto),
                Ctry = KodKraju(zlecenie.Kraj)
            };

            if (adres.TwnNm == null)
            {
                DodajOstrzezenie(zlecenie, "brak miejscowości odbiorcy - pole wymagane przez bank");
            }

            return adres;
        }

        private Party38Choice IdentyfikatorPodatkowy(string nip, string schemat)
        {
            // A null here leaves out the creditor's Id entirely.
            if (string.IsNullOrEmpty(nip))
            {
                return null;
            }

            // "TXID" is given as a scheme code, not as a proprietary name.
            var schmeNm = new OrganisationIdentificationSchemeName1Choice
            {
                ItemElementName = ItemChoiceType.Cd,
                Item = schemat
            };

            var pozycja = new GenericOrganisationIdentification1
            {
                Id = nip,
                SchmeNm = schmeNm
            };

            return new Party38Choice
            {
                Item = new OrganisationIdentification29
                {
                    Othr = new[] { pozycja }
                }
            };
        }

        private RemittanceInformation16 TytulZlecenia(Pain001Zlecenie zlecenie, string typZlecen)
        {
            // The same type string that keyed the batch decides the title form.
            if (typZlecen == TypPlatnoscPodzielona)
            {
                return TytulPlatnosciPodzielonej(zlecenie);
            }
            return TytulPrzelewuZwyklego(zlecenie);
        }

        private RemittanceInformation16 TytulPrzelewuZwyklego(Pain001Zlecenie zlecenie)
        {
            // The plain title is cut to 140 characters before any marker is added.
            string tytulem = Tekst(zlecenie.Tytulem, MaxTytul);

            if (ZnacznikInfraWTytule)
            {
                string znacznik = ZnacznikInfra(zlecenie, MaxTytul);
                // The marker follows a single space and the result is cut to 140 again. For
                // example, a 135-character title keeps only "INFR" of the marker.
                tytulem = Tekst(Zlacz(tytulem, znacznik), MaxTytul);
            }

            // A title is null only when there is neither a title nor a marker; the placeholder
            // keeps Ustrd non-empty.
            if (tytulem == null)
            {
                DodajOstrzezenie(zlecenie, "brak tytułu zlecenia");
                tytulem = BrakReferencji;
            }

            return new RemittanceInformation16
            {
                Ustrd = new[] { tytulem }
            };
        }

        private RemittanceInformation16 TytulPlatnosciPodzielonej(Pain001Zlecenie zlecenie)
        {
            // The supplier tax id is the normalized NIP cut to 14 characters.
            var dostawca = new TaxParty1
            {
                TaxId = Tekst(NIP(zlecenie.NIP), MaxNIPPodatkowy)
            };
            if (dostawca.TaxId == null)
            {
                DodajOstrzezenie(zlecenie, "brak NIP dostawcy - wymagany w płatności podzielonej");
            }

            var informacjaPodatkowa = new TaxInformation7
            {
                Cdtr = dostawca,
                RefNb = Tekst(zlecenie.NrDokumentu, MaxId)
            };
            if (informacjaPodatkowa.RefNb == null)
            {
                DodajOstrzezenie(zlecenie, "brak numeru faktury - wymagany w płatności podzielonej");
            }
            // The VAT amount is written even when it fails the check below, because warnings never
            // block the export.
            informacjaPodatkowa.TtlTaxAmt = Kwota(zlecenie.KwotaVAT, zlecenie.Waluta);
            // Compares the unrounded values. For example, with Kwota 100, a KwotaVAT of 23 passes,
            // while 0 or 123 raises a warning.
            if (zlecenie.KwotaVAT <= decimal.Zero || zlecenie.KwotaVAT > zlecenie.Kwota)
            {
                DodajOstrzezenie(zlecenie, "kwota VAT musi być większa od zera i nie większa od kwoty zlecenia");
            }

            var strukturaPodzielona = new StructuredRemittanceInformation16
            {
                TaxRmt = informacjaPodatkowa
            };

            // The title is cut to 33 characters and left out when blank.
            string informacjeDodatkowe = Tekst(zlecenie.Tytulem, MaxInfDodatkoweMPP);
            if (informacjeDodatkowe != null)
            {
                strukturaPodzielona.AddtlRmtInf = new[] { informacjeDodatkowe };
            }

            return new RemittanceInformation16
            {
                Strd = new[] { strukturaPodzielona }
            };
        }

        private string ZnacznikInfra(Pain001Zlecenie zlecenie, int maxDlugosc)
        {
            // Without System there is no marker, so callers omit InstrId and the local instrument,
            // or add nothing to the title.
            if (string.IsNullOrEmpty(zlecenie.System))
            {
                return null;
            }
            // For example, System "AB", NrPrzelewu 15, SySlow null and SyKth "X" give
            // "INFRA::AB::15::::X".
            string znacznik = string.Format(CultureInfo.InvariantCulture, "INFRA::{0}::{1}::{2}::{3}",
                zlecenie.System,
                zlecenie.NrPrzelewu.ToString(CultureInfo.InvariantCulture),
                Tekst(zlecenie.SySlow, 3) ?? string.Empty,
                Tekst(zlecenie.SyKth, 7) ?? string.Empty);
            // The whole marker is cut to the caller's limit: 32 for InstrId, 140 for the title.
            return Tekst(znacznik, maxDlugosc);
        }

        private static CashAccount38 Rachunek(string numer)
        {
            // Every account, including one that looks like an IBAN, uses the generic account
            // identification type with no scheme.
            var pozycja = new GenericAccountIdentification1 { Id = numer };
            return new CashAccount38
            {
                Id = new AccountIdentification4Choice { Item = pozycja }
            };
        }

        private static BranchAndFinancialInstitutionIdentification6 BankKrajowy(string numerRozliczeniowy)
        {
            // The "PLKNR" clearing code marks the member id as a domestic bank settlement number.
            var systemRozliczeniowy = new ClearingSystemIdentification2Choice
            {
                ItemElementName = ItemChoiceType2.Cd,
                Item = KodBankuKrajowego
            };

            var member = new ClearingSystemMemberIdentification2
            {
                ClrSysId = systemRozliczeniowy,
                MmbId = numerRozliczeniowy
            };

            return new BranchAndFinancialInstitutionIdentification6
            {
                FinInstnId = new FinancialInstitutionIdentification18
                {
                    ClrSysMmbId = member
                }
            };
        }

        private static ActiveOrHistoricCurrencyAndAmount Kwota(decimal kwota, string waluta)
        {
            // The currency is normalized and the amount rounded in the same way as the control
            // sums.
            return new ActiveOrHistoricCurrencyAndAmount
            {
                Ccy = KodWaluty(waluta),
                Value = NaDwaMiejsca(kwota)
            };
        }

        private static CategoryPurpose1Choice Wybor(string wartosc, ItemChoiceType6 rodzaj)
        {
            return new CategoryPurpose1Choice
            {
                ItemElementName = rodzaj,
                Item = wartosc
            };
        }

        private static string DajTypZlecenia(Pain001Zlecenie zlecenie)
        {
            // The same string is written as the category purpose and serves as the grouping key.
            return zlecenie.PlatnoscPodzielona ? TypPlatnoscPodzielona : TypPrzelewZwykly;
        }

        private static string IdentyfikatorPaczki(string idPliku, int nrPaczki, int ilePaczek)
        {
            // Falls back to "PACZKA" when the file id is blank; the header's MsgId gets no such
            // fallback.
            string baza = Tekst(idPliku, MaxId) ?? "PACZKA";
            if (ilePaczek == 1)
            {
                return baza;
            }
            string sufiks = "/" + nrPaczki.ToString(CultureInfo.InvariantCulture);
            // For example, a 35-character id in batch 12 gets the suffix "/12" (3 characters), so
            // the base is cut to 32 and the result is 35 characters long.
            return Tekst(baza, MaxId - sufiks.Length) + sufiks;
        }

        private void DodajOstrzezenie(Pain001Zlecenie zlecenie, string opis)
        {
            // The message reads "Przelew {System} {NrPrzelewu} - {opis}.".
            Ostrzezenia.Add(string.Format(CultureInfo.InvariantCulture, "Przelew {0} {1} - {2}.",
                zlecenie.System, zlecenie.NrPrzelewu.ToString(CultureInfo.InvariantCulture), opis));
        }

        private static string Tekst(string tekst, int maxDlugosc)
        {
            // Null, empty and whitespace-only input all become null, which callers use as the
            // "missing" signal for their warnings and fallbacks.
            if (string.IsNullOrEmpty(tekst))
            {
                return null;
            }
            tekst = tekst.Trim();
            if (tekst.Length == 0)
            {
                return null;
            }
            // The cut is trimmed again, so the result can be shorter than the limit. For example,
            // "ABC DEF" with limit 4 becomes "ABC".
            return tekst.Length <= maxDlugosc ? tekst : tekst.Substring(0, maxDlugosc).Trim();
        }

        private static string Zlacz(string pierwszy, string drugi)
        {
            // Joins with one space and skips an empty part, so no stray space is left.
            if (string.IsNullOrEmpty(pierwszy))
            {
                return drugi;
            }
            if (string.IsNullOrEmpty(drugi))
            {
                return pierwszy;
            }
            return pierwszy + " " + drugi;
        }

        // --- Normalizacja numerów kont i identyfikatorów ----------------------

        internal static string NumerRachunku(string numer)
        {
            if (string.IsNullOrEmpty(numer))
            {
                return null;
            }

            // Usuwane są spacje, myślniki i opcjonalny prefiks kraju IBAN (np. PL).
            numer = numer.Replace(" ", string.Empty).Replace("-", string.Empty).Trim().ToUpper();
            // An IBAN-like value of 28 characters, with two letters followed by 26 digits, loses
            // its country letters. For example, "PL" plus 26 digits becomes the bare 26 digits;
            // other lengths keep their letters.
            if (numer.Length == 28 && char.IsLetter(numer[0]) && char.IsLetter(numer[1])
                && numer.Substring(2).All(char.IsDigit))
            {
                numer = numer.Substring(2);
            }

            // Also trims and cuts to 34 characters; blank input becomes null.
            return Tekst(numer, MaxRachunek);
        }

        internal static string NumerRozliczeniowyBanku(string numerRozliczeniowy)
        {
            if (string.IsNullOrEmpty(numerRozliczeniowy))
            {
                return null;
            }

            // Spaces and dashes are removed, e.g. "1020-5558" becomes "10205558"; anything other
            // than exactly 8 digits gives null, so the caller falls back to the account.
            string wynik = numerRozliczeniowy.Replace(" ", string.Empty).Replace("-", string.Empty).Trim();
            if (wynik.Length != 8 || !wynik.All(char.IsDigit))
            {
                return null;
            }
            return wynik;
        }

        internal static string NumerRozliczeniowy(string numerRachunku)
        {
            string rozliczeniowy = NumerRachunku(numerRachunku);
            // Only a domestic 26-digit number qualifies: 2 check digits, then 8 bank digits, then
            // 16 account digits.
            if (rozliczeniowy == null || rozliczeniowy.Length != 26 || !rozliczeniowy.All(char.IsDigit))
            {
                return null;
            }
            // 26-cyfrowy numer rachunku PL: 2 sumy kontrolne + 8 numer banku + 16 numer rachunku.
            return rozliczeniowy.Substring(2, 8);
        }

        internal static string NIP(string nip)
        {
            if (string.IsNullOrEmpty(nip))
            {
                return null;
            }

            // Keeps only letters and digits, uppercased. For example, "PL 123-456-78-90" becomes
            // "PL1234567890", with the letter prefix kept.
            nip = new string(nip.Where(z => char.IsLetterOrDigit(z)).ToArray()).ToUpper();
            // "BRAK" is treated as no NIP at all.
            if (nip.Length == 0 || nip.Equals("BRAK", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }
            return nip;
        }

        private static string KodKraju(string kraj)
        {
            // Truncation comes before the letter check. For example, "Poland" becomes "PO", while
            // "P1" falls back to PL.
            string wynik = Tekst(kraj, 2);
            if (wynik == null)
            {
                return KrajDomyslny;
            }
            wynik = wynik.ToUpper();
            return wynik.All(char.IsLetter) ? wynik : KrajDomyslny;
        }

        private static string KodWaluty(string waluta)
        {
            // "EURO" is cut to "EUR", while a two-character value such as "zł" fails the length
            // check and falls back to PLN.
            string wynik = Tekst(waluta, 3);
            if (wynik == null || wynik.Length != 3)
            {
                return WalutaDomyslna;
            }
            wynik = wynik.ToUpper();
            return wynik.All(char.IsLetter) ? wynik : WalutaDomyslna;
        }

        /// <summary>
        /// Zaokrągla kwotę do dwóch miejsc po przecinku.
        /// </summary>
        private static decimal NaDwaMiejsca(decimal kwota)
        {
            // Formatting with F2 and parsing back keeps two decimal places. For example, 7 becomes
            // 7.00.
            return decimal.Parse(kwota.ToString("F2", CultureInfo.InvariantCulture),
                NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Bieżący czas lokalny z dokładnością do sekundy, bez strefy czasowej.
        /// </summary>
        private static DateTime TerazBezStrefy()
        {
            // Drops fractions of a second and marks the kind as Unspecified, so the serialized
            // CreDtTm carries no offset.
            DateTime teraz = DateTime.Now;
            return new DateTime(teraz.Year, teraz.Month, teraz.Day, teraz.Hour, teraz.Minute, teraz.Second,
                DateTimeKind.Unspecified);
        }
    }
}
