/*
 * Turns a parsed bank-statement file into statement header and line rows in the working data set,
 * with every row stamped with the current accounting period and the operator's login. Each format
 * has an ImportZPliku_* entry point that returns whether any statement header was produced. The
 * ISO 20022 entry point first builds rows in an intermediate DSWyciagiMT940 set, then passes it to
 * ZapiszDSWyciagiMT940DoDSet, which writes DSDysponowanieWyciagow. All other MT940 variants
 * delegate to ImportZPliku_PKO_MT940. Formats with no reader only add a message per file to
 * lstBledy. A row that fails to parse becomes a message in lstBledy and is skipped; the rest of
 * the import continues.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.XInfra;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.NFK.Przelewy_I_Wyciagi.Wyciagi.Parsers.XmlIso20022;

namespace Infra.NFK.Wyciagi
{
    /// <summary>
    /// Stan kontrolera wyciągów (uprawnienia, okres, podmiot firmy, zbiory robocze), stałe rejestru i źródła dowodów z wyciągów
    /// oraz przeniesienie zaimportowanego pliku (DSWyciagiMT940) do nagłówków i pozycji wyciągów (DSDysponowanieWyciagow).
    /// </summary>
    public partial class CntrlWyciagi
    {
        /// <summary>Rodzaj rejestru, w którym księguje się wyciągi bankowe</summary>
        const string RdRejestruWyciagi = "BA";

        /// <summary>Źródło danych (i operator zakładający typ dokumentu "IB") dowodów z wyciągów</summary>
        const string loginWyc = "WYCIAGI";

        /// <summary>Algorytm pary pozycji rozliczanej rozrachunkami wskazanymi przy pozycji (HBWBImpDetRozrachunki)</summary>
        const string InfraAlgParaWgRozrachunkow = "RW";

        /// <summary>
        /// upr supplies the login written to Oper on every row. okres supplies okresO and the
        /// dataOd..dataDo range that imported statements must fall in.
        /// </summary>
        readonly Uprawnienia upr;
        readonly XOkresy okres;
        readonly string syPodm;
        DSFKObslugaDowodu dsObsDowodu = new DSFKObslugaDowodu();
        readonly DSDysponowanieWyciagow ds = new DSDysponowanieWyciagow();

        public CntrlWyciagi(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            // Resolved once when the controller is built. If no active "XFC" object exists for the
            // period, syPodm is "" rather than null.
            syPodm = XFirmaCechy.DajObiektAktywny(okres.okresO, "XFC")?.syPodm ?? "";
        }

        /// <summary>
        /// Wartość podpola opisu operacji (:86:) o znaczniku "~NN" (np. "~20" tytuł, "~32" nazwa kontrahenta), do następnego
        /// znaku '~'; brak podpola: ""
        /// </summary>
        static string DajWartoscZnacznikaPKO(string tekst, string znacznik)
        {
            int i = (tekst ?? "").IndexOf("~" + znacznik, StringComparison.Ordinal);
            if (i < 0) return "";
            // Skips past the '~' and the tag itself. For tekst "~20ABC~32XYZ" and znacznik "20", i
            // goes from 0 to 3, the next '~' is at 6, and the result is "ABC". If no later '~'
            // follows, the value runs to the end of the text.
            i += znacznik.Length + 1;
            int j = tekst.IndexOf('~', i);
            return j < 0 ? tekst.Substring(i) : tekst.Substring(i, j - i);
        }

        /// <summary>Data z tekstu "rrrr-MM-dd"</summary>
        static DateTime CtoD(string data)
        {
            // The format is fixed and the culture is invariant, so any other layout throws
            // FormatException.
            return DateTime.ParseExact(data, "yyyy-MM-dd", CultureInfo.InvariantCulture);
        }

        /// <summary>Kwota z tekstu pliku ("3012088,18", "75,69"); pusty tekst: 0</summary>
        static decimal Kwota(string tekst)
        {
            // Spaces are removed and a decimal comma becomes a point before parsing with the
            // invariant culture, so "3 012 088,18" gives 3012088.18. Text that is already in
            // invariant form, such as "75.69", parses unchanged. Any other non-numeric text
            // throws.
            return string.IsNullOrWhiteSpace(tekst) ? 0 : decimal.Parse(tekst.Trim().Replace(" ", "").Replace(',', '.'), CultureInfo.InvariantCulture);
        }

        /// <summary>Numer wyciągu z tekstu pliku (cyfry, np. "00012" z ":28C:00012/1")</summary>
        static long NumerWyciagu(string tekst)
        {
            string cyfry = new string((tekst ?? "").Where(char.IsDigit).ToArray());
            // All digits in the text are joined and every other character is dropped, so "12/3"
            // gives 123. Only the last 18 digits are kept, because 18 digits always fit in a long.
            // Text with no digits gives 0.
            return cyfry.Length == 0 ? 0 : long.Parse(cyfry.Length > 18 ? cyfry.Substring(cyfry.Length - 18) : cyfry);
        }

        /// <summary>
        /// Turns null into "" for the row columns that take plain text.
        /// </summary>
        static string Tekst(string t) => t ?? "";

        /// <summary>
        /// Przenosi nagłówki (DTNaglowek) i pozycje (DTDetail) zaimportowanego pliku do tabel HBWBImpNag i HBWBImpDet zbioru dsW,
        /// w bieżącym okresie obrachunkowym. Kontrahent (SySlow, SyKth) i przelew podane w treści operacji (INFRA::…) przechodzą do
        /// pozycji. Błąd wiersza trafia do lstBledy. Wynik: czy przeniesiono choć jeden nagłówek.
        /// </summary>
        private bool ZapiszDSWyciagiMT940DoDSet(DSWyciagiMT940 dsWyciagi, List<string> lstBledy, DSDysponowanieWyciagow dsW)
        {
            // Maps (KontoKlucz, statement number) to the header's upper-cased currency. Line rows
            // use it to choose which amount column to read. That only works because every header
            // is processed before any line row.
            var waluty = new Dictionary<Tuple<string, long>, string>();
            foreach (var n in dsWyciagi.DTNaglowek)
            {
                try
                {
                    var rNag = dsW.HBWBImpNag.NewHBWBImpNagRow();
                    rNag.OkresO = (short)okres.okresO;
                    // short.Parse and DateTime.Parse throw on bad text. The catch below turns that
                    // into a message, and the header is not added. DataWB is parsed in the current
                    // culture, which matches the ToShortDateString written by the ISO 20022
                    // import.
                    rNag.Rok = short.Parse(n.Rok);
                    rNag.KontoKlucz = n.KontoKlucz;
                    rNag.ImpNrWb = NumerWyciagu(n.NrWb);
                    rNag.ImpWaluta = Tekst(n.Waluta).ToUpper();
                    rNag.ImpDataWB = n.IsDataWBNull() ? DateTime.Today : DateTime.Parse(n.DataWB);
                    rNag.ImpSaldoOtwCredit = n.IsSaldoOCNull() ? 0 : Kwota(n.SaldoOC);
                    rNag.ImpSaldoOtwDebet = n.IsSaldoODNull() ? 0 : Kwota(n.SaldoOD);
                    rNag.ImpSaldoZamCredit = n.IsSaldoZCNull() ? 0 : Kwota(n.SaldoZC);
                    rNag.ImpSaldoZamDebet = n.IsSaldoZDNull() ? 0 : Kwota(n.SaldoZD);
                    // Totals and transaction count start at zero. They are not derived from the
                    // line rows here.
                    rNag.ImpPrzychodyWB = 0;
                    rNag.ImpRozchodyWB = 0;
                    rNag.ImpIlTran = 0;
                    rNag.FKStatus = "0";
                    rNag.Oper = upr.Login;
                    rNag.DataCzas = DateTime.Now;
                    if (!n.IsCustImportPlikNull()) rNag.CustImportPlik = n.CustImportPlik;
                    dsW.HBWBImpNag.AddHBWBImpNagRow(rNag);
                    // Only headers that were added reach the dictionary. Lines whose header failed
                    // find no currency and are treated as PLN.
                    waluty[Tuple.Create(rNag.KontoKlucz, rNag.ImpNrWb)] = rNag.ImpWaluta;
                }
                catch (Exception ex)
                {
                    // Null key fields are shown as empty text, so the message can be built even
                    // for the row that caused the failure.
                    lstBledy.Add(string.Format("Nagłówek wyciągu {0} konta {1}: {2}", n.IsNrWbNull() ? "" : n.NrWb, n.IsKontoKluczNull() ? "" : n.KontoKlucz, ex.Message));
                }
            }

            foreach (var d in dsWyciagi.DTDetail)
            {
                try
                {
                    var rDet = dsW.HBWBImpDet.NewHBWBImpDetRow();
                    rDet.Rok = short.Parse(d.Rok);
                    rDet.KontoKlucz = d.KontoKlucz;
                    // Normalized with NumerWyciagu, the same way as the header number, so the
                    // currency lookup key matches the header's key.
                    rDet.ImpNrWB = NumerWyciagu(d.NrWb);
                    rDet.InfraLpWB = short.Parse(d.LpWb);
                    string waluta;
                    waluty.TryGetValue(Tuple.Create(rDet.KontoKlucz, rDet.ImpNrWB), out waluta);
                    // A missing currency counts as PLN. A header's currency is already
                    // upper-cased, so only the exact string "PLN" needs checking.
                    bool pln = string.IsNullOrEmpty(waluta) || waluta == "PLN";
                    // A missing or empty value date falls back to today.
                    rDet.ImpDataWaluty = d.IsDataWalutyNull() || d.DataWaluty == "" ? DateTime.Today : DateTime.Parse(d.DataWaluty);
                    rDet.ImpOpisOperacji = d.IsOpisNull() ? "" : d.Opis;
                    rDet.ImpRefKlienta = d.IsRefKlientaNull() ? "" : d.RefKlienta;
                    rDet.ImpRefBanku = d.IsRefBankuNull() ? "" : d.RefBanku;
                    rDet.ImpBankKTH = d.IsBankNull() ? "" : d.Bank.Trim();
                    rDet.ImpRachKTH = d.IsRachunekKthNull() ? "" : d.RachunekKth.Trim();
                    rDet.ImpNazwaKth1 = d.IsNazwaKth1Null() ? "" : d.NazwaKth1;
                    rDet.ImpNazwaKth2 = d.IsNazwaKth2Null() ? "" : d.NazwaKth2;
                    rDet.ImpKodPocztowyKth = d.IsKodPocztNull() ? "" : d.KodPoczt;
                    rDet.ImpMiastoKth = d.IsMiastoNull() ? "" : d.Miasto;
                    rDet.ImpUlicaKth = d.IsUlicaNull() ? "" : d.Ulica;
                    rDet.ImpTresc1 = d.IsTresc1Null() ? "" : d.Tresc1;
                    rDet.ImpTresc2 = d.IsTresc2Null() ? "" : d.Tresc2;
                    rDet.ImpSzczeg1 = d.IsSzczeg1Null() ? "" : d.Szczeg1;
                    rDet.ImpSzczeg2 = d.IsSzczeg2Null() ? "" : d.Szczeg2;
                    rDet.ImpSzczeg3 = d.IsSzczeg3Null() ? "" : d.Szczeg3;
                    rDet.ImpSzczeg4 = d.IsSzczeg4Null() ? "" : d.Szczeg4;
                    rDet.ImpSzczeg5 = "";
                    rDet.ImpSzczeg6 = "";
                    rDet.ImpKodOperacjiKlucz = d.IsKodOperKluczNull() ? "" : d.KodOperKlucz;
                    rDet.ImpNazwaOper = rDet.ImpOpisOperacji;
                    rDet.ImpKodTranSWIFT = d.IsKodTranSWIFTNull() ? "" : d.KodTranSWIFT;
                    rDet.ImpStrona = d.IsStronaNull() ? "" : d.Strona;
                    // A PLN statement reads KwotaPLN, any other statement reads KwotaWal. A null
                    // column becomes an empty string for Kwota and so gives 0.
                    decimal kwota = Kwota(pln ? (d.IsKwotaPLNNull() ? null : d.KwotaPLN) : (d.IsKwotaWalNull() ? null : d.KwotaWal));
                    rDet.ImpKwotaWAL = kwota;
                    // For a foreign-currency statement the PLN amount stays 0 and the rate stays
                    // 1. No conversion happens here.
                    rDet.ImpKwotaPLN = pln ? kwota : 0;
                    rDet.ImpKurs = 1;
                    rDet.ImpJednPrzel = 1;
                    rDet.ImpBledy = false;
                    rDet.ImpBledyInfo = "";
                    rDet.InfraJakKth = d.IsInfraJakKthNull() ? "" : d.InfraJakKth;
                    rDet.KontoKsiegowe = "";
                    rDet.InfraSchemat = "";
                    rDet.InfraNrPary = "";
                    rDet.InfraAlgPary = "";
                    rDet.InfraAlgKth = "";
                    rDet.InfraSystemPrzelewu = d.IsPrzelewSystemNull() ? "" : d.PrzelewSystem;
                    double nrPrzelewu;
                    // A transfer number that parses as a number with the invariant culture is
                    // stored, and the pairing algorithm is set to NrPrzelewuZHB. Otherwise
                    // InfraAlgPary keeps the "" set above.
                    if (!d.IsPrzelewNumerNull() && double.TryParse(d.PrzelewNumer.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out nrPrzelewu))
                    {
                        rDet.InfraNrPrzelewu = nrPrzelewu;
                        rDet.InfraAlgPary = AlgNrParyEnum.NrPrzelewuZHB.DajKod();
                    }
                    // Kontrahent podany w treści operacji (słownik i analityka)
                    if (!d.IsAnalityka_SyKthNull() && !string.IsNullOrWhiteSpace(d.Analityka_SyKth))
                    {
                        // Applied only when an account code is present. The dictionary symbol may
                        // still be "", and InfraAlgKth then records that the counterparty came
                        // from the statement.
                        rDet.SySlow = d.IsGrAnal_SySlowNull() ? "" : d.GrAnal_SySlow.Trim();
                        rDet.SyKth = d.Analityka_SyKth.Trim();
                        rDet.InfraAlgKth = AlgKthEnum.NrZWyciagu.DajKod();
                    }
                    rDet.InfraWeryfKth = false;
                    rDet.InfraWeryfPary = false;
                    rDet.InfraStatus = "0";
                    rDet.InfraAnulowany = false;
                    rDet.OkresO = (short)okres.okresO;
                    rDet.Oper = upr.Login;
                    rDet.DataCzas = DateTime.Now;
                    dsW.HBWBImpDet.AddHBWBImpDetRow(rDet);
                }
                catch (Exception ex)
                {
                    lstBledy.Add(string.Format("Pozycja {0} wyciągu {1} konta {2}: {3}", d.IsLpWbNull() ? "" : d.LpWb, d.IsNrWbNull() ? "" : d.NrWb,
                        d.IsKontoKluczNull() ? "" : d.KontoKlucz, ex.Message));
                }
            }
            // Counts every row in dsW.HBWBImpNag, including rows that were there before this call.
            // The result can be true even if every header in this file failed.
            return dsW.HBWBImpNag.Count > 0;
        }

        /// <summary>
        /// Import wyciągów ISO 20022 (camt.053) parserem Camt053Parser: każdy wyciąg pliku to nagłówek, każda operacja pozycja
        /// (strona C/D, kwota w walucie wyciągu, tytuł, kontrahent i jego rachunek); wyciąg spoza okresu obrachunkowego pomija.
        /// </summary>
        private bool ImportZPliku_XML_ISO20022(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            var dsWy = new DSWyciagiMT940();
            var parser = new Camt053Parser();
            // Paths that do not exist are skipped without any entry in lstBledy.
            foreach (var plik in lstPliki.Where(System.IO.File.Exists))
            {
                List<Camt053Wyciag> wyciagi;
                try
                {
                    wyciagi = parser.ParseFile(plik);
                }
                catch (Exception ex)
                {
                    // A file that cannot be parsed adds one message and the loop moves to the next
                    // file. Statements from other files are still imported.
                    lstBledy.Add(string.Format("{0}: {1}", plik, ex.Message));
                    continue;
                }
                // Progress restarts for each file, sized to that file's statement count.
                reporter.RaportPoczatekPracy(wyciagi.Count);
                foreach (var w in wyciagi)
                {
                    reporter.RaportPostep(1);
                    lstBledy.AddRange(w.Ostrzezenia);
                    // Both bounds are inclusive. A statement outside the period adds a message,
                    // and none of its lines are copied.
                    if (w.DataWyciagu < okres.dataOd || w.DataWyciagu > okres.dataDo)
                    {
                        lstBledy.Add(string.Format("Wyciąg z innego okresu obrachunkowego - data wyciągu: {0} w pliku {1}", w.DataWyciagu.ToShortDateString(), plik));
                        continue;
                    }
                    var n = dsWy.DTNaglowek.NewDTNaglowekRow();
                    n.CustImportPlik = plik;
                    n.Rok = w.DataWyciagu.Year.ToString();
                    n.KontoKlucz = w.NrRachunku;
                    n.NrWb = w.NumerWyciagu;
                    n.Waluta = w.Waluta;
                    n.DataWB = w.DataWyciagu.ToShortDateString();
                    // A missing balance becomes "0". Amounts are written in invariant form so that
                    // Kwota can read them back.
                    string kwotaO = w.SaldoOtwarcia == null ? "0" : w.SaldoOtwarcia.Kwota.ToString(CultureInfo.InvariantCulture);
                    string kwotaZ = w.SaldoZamkniecia == null ? "0" : w.SaldoZamkniecia.Kwota.ToString(CultureInfo.InvariantCulture);
                    // Side 'D' goes to the debit column. Any other side, or a missing balance,
                    // goes to the credit column.
                    if (w.SaldoOtwarcia != null && w.SaldoOtwarcia.Strona == 'D') n.SaldoOD = kwotaO; else n.SaldoOC = kwotaO;
                    if (w.SaldoZamkniecia != null && w.SaldoZamkniecia.Strona == 'D') n.SaldoZD = kwotaZ; else n.SaldoZC = kwotaZ;
                    dsWy.DTNaglowek.AddDTNaglowekRow(n);
                    int lp = 0;
                    foreach (var o in w.Operacje)
                    {
                        var d = dsWy.DTDetail.NewDTDetailRow();
                        d.Rok = n.Rok;
                        d.KontoKlucz = n.KontoKlucz;
                        d.NrWb = n.NrWb;
                        // Line numbers restart at 1 for each statement and follow the order of the
                        // parsed operations.
                        d.LpWb = (++lp).ToString();
                        // Falls back from value date to booking date to statement date, so
                        // DataWaluty is never empty.
                        d.DataWaluty = (o.DataWaluty ?? o.DataKsiegowania ?? w.DataWyciagu).ToShortDateString();
                        d.Strona = o.Strona.ToString();
                        // Credit 'C' maps to "O" and debit 'D' maps to "D". Any other side leaves
                        // InfraJakKth empty.
                        d.InfraJakKth = o.Strona == 'C' ? "O" : o.Strona == 'D' ? "D" : "";
                        string kwota = o.Kwota.ToString(CultureInfo.InvariantCulture);
                        // Compared without case, so "pln" also fills KwotaPLN, which matches the
                        // later PLN check after upper-casing.
                        if (string.Equals(w.Waluta, "PLN", StringComparison.OrdinalIgnoreCase)) d.KwotaPLN = kwota; else d.KwotaWal = kwota;
                        d.RefBanku = Tekst(o.RefBanku);
                        d.RefKlienta = Tekst(o.RefKlienta);
                        d.KodTranSWIFT = Tekst(o.KodTranSWIFT);
                        d.KodOperKlucz = Tekst(o.KodOperacjiKlucz);
                        d.Opis = Tekst(o.NazwaOperacji);
                        string tytul = Tekst(o.Tytul);
                        // The title is split at 60 characters. A 75-character title gives 60
                        // characters in Tresc1 and 15 in Tresc2, while Szczeg1 keeps the whole
                        // title.
                        d.Tresc1 = tytul.Length > 60 ? tytul.Substring(0, 60) : tytul;
                        d.Tresc2 = tytul.Length > 60 ? tytul.Substring(60) : "";
                        d.Szczeg1 = tytul;
                        // nazwa wielkimi literami, jak w plikach MT940: kontrahenta szuka się w nazwach słownika zamienionych na wielkie litery
                        d.NazwaKth1 = Tekst(o.NazwaKontrahenta).ToUpper();
                        d.Ulica = Tekst(o.AdresKontrahenta);
                        d.RachunekKth = Tekst(o.RachunekKontrahenta);
                        dsWy.DTDetail.AddDTDetailRow(d);
                    }
                }
            }
            // Runs once after all files, so the header-before-lines order and the currency lookup
            // cover every file in the call.
            return ZapiszDSWyciagiMT940DoDSet(dsWy, lstBledy, dsW);
        }
        /// <summary>
        /// Wyciągi MT940 banków Alior, Pekao i Raiffeisen: ten sam układ pól (:20: :25: :28C: :60F: :61: :86: :62F:) i podpól opisu
        /// operacji "~NN", co wyciągi PKO BP, czyta więc czytnik MT940 PKO. Wariant (drugi parametr Pekao i Alior) nie zmienia odczytu.
        /// </summary>
        private bool ImportZPliku_Alior_MT940(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter, bool wariant)
        {
            // wariant is not passed on, so both of its values give the same result.
            return ImportZPliku_PKO_MT940(lstPliki, lstBledy, dsW, reporter);
        }

        private bool ImportZPliku_PEKAO_MT940(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter, bool wariant)
        {
            // Same delegation. wariant has no effect.
            return ImportZPliku_PKO_MT940(lstPliki, lstBledy, dsW, reporter);
        }

        private bool ImportZPliku_Raiffeisen_MT940(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            // Same MT940 reader, with no variant parameter.
            return ImportZPliku_PKO_MT940(lstPliki, lstBledy, dsW, reporter);
        }

        /// <summary>
        /// Formaty, których czytnika nie ma (układu ich plików nic w programie nie opisuje): plik nie jest czytany, raport importu
        /// mówi o tym, a wyciąg nie powstaje.
        /// </summary>
        private bool FormatBezCzytnika(string format, List<string> lstPliki, List<string> lstBledy)
        {
            // Adds one message per listed path, whether the file exists or not. dsW and reporter
            // are not touched.
            foreach (var plik in lstPliki)
                lstBledy.Add(string.Format("Brak czytnika wyciągów w formacie {0} - plik {1} nie został wczytany", format, plik));
            // Always false, so the caller sees that no statement was created.
            return false;
        }

        private bool ImportZPliku_XML(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            // Every file in this format is reported and not read.
            return FormatBezCzytnika("XML", lstPliki, lstBledy);
        }

        private bool ImportZPliku_VIDEOTEL_SzerokiTXT(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            return FormatBezCzytnika("VIDEOTEL (szeroki TXT)", lstPliki, lstBledy);
        }

        private bool ImportZPliku_BZWBK(List<string> lstPliki, List<string> lstBledy, DSDysponowanieWyciagow dsW, IRaportPostepu reporter)
        {
            return FormatBezCzytnika("BZWBK", lstPliki, lstBledy);
        }
    }
}
