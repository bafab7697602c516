/*
 * Imports a tab-separated file of RW header lines into a DSObceSystemy data set as pairs of
 * bookkeeping documents. Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPARW parses every line into an RWHead and
 * drops zero amounts and MRD lines. It groups the rest by RokMiesiac, and each group yields an RW
 * document with debit positions and a MAG/RW document with credit positions, both carrying one
 * running number per year. DajIndeksWN, DajKontoWN and DajKontoMA derive each line's index or
 * accounts from its IMG, IMPlubIS, IKZ, IZL and GrAtr columns. Errors become messages in
 * listBledneLinie and a false return.
 */
using Infra.NFK.GeneratorPK;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Infra.NFK.ObceSystemy.FEPA
{
    public class ImporterRW
    {
        Bezpieczenstwo.Uprawnienia upr;
        private readonly CntrlObceSystemy cntrl;
        public ImporterRW(Bezpieczenstwo.Uprawnienia upr, CntrlObceSystemy cntrl)
        {
            this.upr = upr;
            this.cntrl = cntrl;
        }
        /// <summary>
        /// Appends rows to ds.XIDokDoD and ds.XIPozDoD and returns true only if the file was read
        /// and every month group was built. reporter and listBledneLinie are used without null
        /// checks, so both must be supplied.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPARW(
              string plikHead
            , DSObceSystemy ds
            , List<string> listBledneLinie
            , Infra.XInfra.XOkresy xokres
            , IRaportPostepu reporter)
        {
            var retOk = true;
            PlikLinia[] head;
            try {
                // A failure to read the file ends the import right here, before any row is added
                // to ds.
                head = Wspolne.Narzedzia.WczytajLiniePliku(plikHead);
            }
            catch (Exception ex) {
                listBledneLinie.Add(ex.Message);
                retOk = false;
                return retOk;
            }

            // Reports the upper-cased file name and the count of raw lines read, before any of
            // them is parsed.
            reporter.RaportWiadomosc($"Zapis danych z pliku {new FileInfo(plikHead).Name.ToUpper()}{Environment.NewLine} Ilość wczytanych wierszy: {head.Length.ToString()}");

            // These three values identify the document series both when the last number is looked
            // up and when the new rows are filled in, so they must match the existing rows for
            // numbering to continue.
            string rodzajSystemu = "M";
            string info1 = "RW";
            string nrSystemu = "3";
            // The position text has no space ("DokumentyRW") while the document text has one
            // ("Dokumenty RW").
            string naglowekTresc = $"Dokumenty{info1}";
            string naglowekTrescDokumentu = $"Dokumenty {info1}";

            try {
                // wczytaj nagłówki
                var headList = head.Select(l => RWHead.WczytajLinie(l)).ToList();


                // tworze dokumenty per rok/miesiąc
                var rokNumberMap = new Dictionary<int, int>();
                // Account members are appended under the plan of xokres.okresO, so every account
                // built below follows that period's plan and special characters.
                var defPlanKont = new DefinicjaPlanuKont(xokres.okresO, FKParGlob.DajZnakiSpecjalneKonta(xokres.okresO));

                // Lines with a zero Kwota or IMG "MRD" are left out entirely, so no document or
                // position is created from them.
                foreach (var rok_grupa in headList.Where(h => h.Kwota != 0 && h.IMG != "MRD").GroupBy(h => h.RokMiesiac).Select(grupa => new { rokMiesiac = grupa.Key, dane = grupa.ToList() })) {

                    int numer_narastajaco = 0;
                    int rok = rok_grupa.rokMiesiac.KoniecMiesiaca.Year;
                    // The base number is computed only for the first month of a year that this
                    // call meets. Later months of that year take the value kept in rokNumberMap.
                    if (!rokNumberMap.TryGetValue(rok, out numer_narastajaco)) {
                        // The base is the larger of DajMaxNumerInfo6 and the highest numeric Info6
                        // already in ds for the same series and year. Info6 values that do not
                        // parse as int are ignored. Example: DajMaxNumerInfo6 gives 4 and ds holds
                        // "06", so the first month gets 7 and the next month of that year gets 8.
                        var maxRW = XIDokDoD.DajMaxNumerInfo6(rok, rodzajSystemu, info1, nrSystemu);
                        var narastajaco_faktury_dzien = ds.XIDokDoD
                            .Where(d => d.Rok == rok && d.RodzajDokumentow == rodzajSystemu && d.Info1 == info1 && d.NrSystemu == nrSystemu)
                            .Select(d => d.Info6);
                        int maxRW_Fakt_narast = 0;
                        foreach (var dokFakt_slownie in narastajaco_faktury_dzien) {
                            int dokFakt;
                            if(int.TryParse(dokFakt_slownie, out dokFakt)) {
                                maxRW_Fakt_narast = Math.Max(dokFakt, maxRW_Fakt_narast);
                            }
                        }
                        numer_narastajaco = Math.Max(maxRW_Fakt_narast, maxRW);
                        rokNumberMap[rok] = numer_narastajaco;
                    }
                    numer_narastajaco++;
                    rokNumberMap[rok] = numer_narastajaco;

                    var newRW = ds.XIDokDoD.NewXIDokDoDRow();
                    newRW.WyczyscWierszXIDokDod(rok_grupa.rokMiesiac.KoniecMiesiaca, rok_grupa.rokMiesiac.KoniecMiesiaca, rok_grupa.rokMiesiac.KoniecMiesiaca);
                    newRW.Rok = (short)rok_grupa.rokMiesiac.KoniecMiesiaca.Year;
                    newRW.RodzajDokumentow = rodzajSystemu;
                    newRW.NrSystemu = nrSystemu;
                    newRW.Info1 = info1;
                    // Formatted with at least two digits, so 7 becomes "07" and 123 stays "123".
                    // The RW number then reads "RW/07/" followed by the year.
                    newRW.Info6 = numer_narastajaco.ToString("00");
                    var nrDok = $"{newRW.Info1}/{newRW.Info6}/{rok_grupa.rokMiesiac.KoniecMiesiaca.Year}";
                    newRW.NrDokumentu = nrDok;
                    newRW.Analityka = "00000";
                    newRW.Tresc = naglowekTrescDokumentu;
                    newRW.KontoWN = "401-001";

                    ds.XIDokDoD.AddXIDokDoDRow(newRW);

                    // grupowanie danych per indeks WN
                    int lpIndeks = 1;
                    // First pass: lines whose DajKontoWN result is empty, which are booked through
                    // an index. They are grouped by DajIndeksWN, and each index gets one position
                    // that sums its amounts.
                    foreach (var konto_grupa in rok_grupa.dane.Select(h => new { h, kontoWN = DajKontoWN(h, defPlanKont) })
                        .Where(a => string.IsNullOrEmpty(a.kontoWN))

                        .Select(a => new { h = a.h, indeks = DajIndeksWN(a.h) })
                        .GroupBy(a => a.indeks, a => a.h)
                        .Select(grupa => new { Indeks = grupa.Key, Dane = grupa.ToList() })) {

                        var pozycja = ds.XIPozDoD.NewXIPozDoDRow();
                        pozycja.WyczyscWierszXIPozDod(newRW);
                        // Index positions are numbered from 1 and account positions continue after
                        // them, so LpPozDok stays unique within one RW document.
                        pozycja.LpPozDok = lpIndeks++;
                        // Sums every line's Kwota in the group into the debit-side amount, Kwota1.
                        pozycja.Kwota1 = konto_grupa.Dane.Sum(h => h.Kwota);
                        pozycja.Tresc1 = naglowekTresc;
                        pozycja.Indeks = konto_grupa.Indeks;
                        pozycja.PozVat = "0%";
                        pozycja.KwotaPozNettoWal = pozycja.Kwota1;
                        ds.XIPozDoD.AddXIPozDoDRow(pozycja);

                        // Every month line falls into exactly one of the two passes (empty or
                        // non-empty account), so the RW positions together hold the whole month's
                        // amount.
                        newRW.KwotaBrutto += pozycja.Kwota1;
                    }
                    newRW.KwotaBruttoWal = newRW.KwotaBrutto;
                    newRW.Netto1 = newRW.KwotaBrutto;

                    // grupowanie danych per konto WN
                    int lpKontoWN = lpIndeks;
                    // Second pass: lines with a non-empty WN account, one position per distinct
                    // account, numbered on from the last index position.
                    foreach (var konto_grupa in rok_grupa.dane
                        .Select(h => new { h, kontoWN = DajKontoWN(h, defPlanKont) })
                        .Where(a => !string.IsNullOrEmpty(a.kontoWN))
                        .GroupBy(a => a.kontoWN, item => item.h)
                        .Select(grupa => new { KontoWN = grupa.Key, Dane = grupa.ToList() })) {

                        var pozycja = ds.XIPozDoD.NewXIPozDoDRow();
                        pozycja.WyczyscWierszXIPozDod(newRW);
                        pozycja.LpPozDok = lpKontoWN++;
                        pozycja.Kwota1 = konto_grupa.Dane.Sum(h => h.Kwota);
                        pozycja.Tresc1 = naglowekTresc;
                        pozycja.KontoWN = konto_grupa.KontoWN;
                        pozycja.PozVat = "0%";
                        pozycja.KwotaPozNettoWal = pozycja.Kwota1;
                        ds.XIPozDoD.AddXIPozDoDRow(pozycja);

                        newRW.KwotaBrutto += pozycja.Kwota1;
                    }
                    // Set again after the account pass so that the header totals include both
                    // groups of positions.
                    newRW.KwotaBruttoWal = newRW.KwotaBrutto;
                    newRW.Netto1 = newRW.KwotaBrutto;

                    var newMA = ds.XIDokDoD.NewXIDokDoDRow();
                    newMA.WyczyscWierszXIDokDod(rok_grupa.rokMiesiac.KoniecMiesiaca, rok_grupa.rokMiesiac.KoniecMiesiaca, rok_grupa.rokMiesiac.KoniecMiesiaca);
                    newMA.Rok = (short)rok_grupa.rokMiesiac.KoniecMiesiaca.Year;
                    newMA.RodzajDokumentow = rodzajSystemu;
                    newMA.NrSystemu = nrSystemu;
                    newMA.Info1 = info1;
                    // The MAG document reuses the RW running number, so both documents of a month
                    // share Info6. Its number reads "MAG/RW/07/" followed by the year.
                    newMA.Info6 = numer_narastajaco.ToString("00");
                    var nrDokMa = $"MAG/{newMA.Info1}/{newMA.Info6}/{newMA.Rok}";
                    newMA.NrDokumentu = nrDokMa;
                    newMA.Analityka = "00000";
                    newMA.Tresc = naglowekTrescDokumentu;
                    newMA.KontoMA = "490";

                    ds.XIDokDoD.AddXIDokDoDRow(newMA);

                    // grupowanie danych per konto MA
                    int lpKontoMA = 1;
                    // Credit side: every line of the month, grouped by DajKontoMA, becomes a
                    // Kwota2 position. The MA total therefore equals the sum of the RW positions.
                    foreach (var konto_grupa in rok_grupa.dane.Select(h => new { h, kontoMA = DajKontoMA(h, defPlanKont) })
                        .GroupBy(a => a.kontoMA, item => item.h)
                        .Select(grupa => new { KontoMA = grupa.Key, Dane = grupa.ToList() })) {

                        var pozycja = ds.XIPozDoD.NewXIPozDoDRow();
                        pozycja.WyczyscWierszXIPozDod(newMA);
                        pozycja.LpPozDok = lpKontoMA++;
                        pozycja.Kwota2 = konto_grupa.Dane.Sum(h => h.Kwota);
                        pozycja.Tresc1 = naglowekTresc;
                        pozycja.KontoMA = konto_grupa.KontoMA;
                        pozycja.PozVat = "0%";
                        pozycja.KwotaPozNettoWal = pozycja.Kwota2;
                        ds.XIPozDoD.AddXIPozDoDRow(pozycja);

                        newMA.KwotaBrutto += pozycja.Kwota2;
                    }
                    newMA.KwotaBruttoWal = newMA.KwotaBrutto;
                    newMA.Netto1 = newMA.KwotaBrutto;
                }
            }
            catch (Exception ex) {
                // A parse or account-derivation error stops the whole import here. Headers are all
                // parsed at the ToList before any row is created. Rows already added for earlier
                // months stay in ds.
                listBledneLinie.Add(ex.Message);
                retOk = false;
            }
            return retOk;
        }

        /// <summary>
        /// Returns IMPlubIS only when it has exactly six characters and does not start with "000".
        /// Otherwise it returns an empty string. A null IMPlubIS also gives an empty string rather
        /// than an exception.
        /// </summary>
        private string DajIndeksWN(RWHead h)
        {
            try {
                if(h.IMPlubIS != null && h.IMPlubIS.Length == 6 && !h.IMPlubIS.StartsWith("000")) {
                    return h.IMPlubIS;
                }
                return "";
            }
            catch (Exception ex) {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia indeksu WN; " + h.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// Picks one of three account patterns from IMPlubIS: a "000" prefix gives a cost account
        /// per Right(3) member, a six-character value gives an empty account (booked by index), and
        /// anything else builds a five-member cost account. A null IMPlubIS fails on StartsWith and
        /// is rethrown with the line description.
        /// </summary>
        private string DajKontoWN(RWHead head, DefinicjaPlanuKont defPlanKont) {
            try {

                string konto;
                if (head.IMPlubIS.StartsWith("000")) {
                    var izbaRolna = head.IMPlubIS.Right(3);
                    if (head.IMG == "MTG") {
                        // These are string comparisons, which for three-digit values follow
                        // numeric order. For example, "005" goes to 550-005, "250" to 520-250,
                        // "702" to 506 with the fixed member "701", and "050" falls through to
                        // 520-050.
                        if ("001".CompareTo(izbaRolna) <= 0 && izbaRolna.CompareTo("011") <= 0) {
                            konto = defPlanKont.TryDodajCzlonDoKonta("550", izbaRolna);
                        }
                        else if ("101".CompareTo(izbaRolna) <= 0 && izbaRolna.CompareTo("699") <= 0) {
                            konto = defPlanKont.TryDodajCzlonDoKonta("520", izbaRolna);
                        }
                        else if ("701".CompareTo(izbaRolna) <= 0 && izbaRolna.CompareTo("703") <= 0) {
                            konto = defPlanKont.TryDodajCzlonDoKonta("506", "701");
                        }
                        else {
                            konto = defPlanKont.TryDodajCzlonDoKonta("520", izbaRolna);
                        }

                        // The second member comes from the GrAtr code. Any unlisted code,
                        // including empty, ends up with "102".
                        string czlon2;
                        if(head.GrAtr =="7070") {
                            czlon2 = "109"; //Materiały
                        }
                        else if (head.GrAtr == "7071") {
                            czlon2 = "111"; //Paliwo trakcyjne i grzewcze
                        }
                        else if (head.GrAtr == "7072") {
                            czlon2 = "104"; //Części zamienne
                        }
                        else if (head.GrAtr == "7073") {
                            czlon2 = "107"; //Odzież i ubrania robocze
                        }
                        else if (head.GrAtr == "7074") {
                            czlon2 = "102"; //Paliwo węglowe
                        }
                        else {
                            czlon2 = "102";
                        }

                        konto = defPlanKont.TryDodajCzlonDoKonta(konto, czlon2);
                    }
                    else {
                        // pozostałe dowody magazynowe 
                        konto = defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta("520", izbaRolna), "102");
                    }
                }
                else if (head.IMPlubIS.Length == 6) {
                    // indeks WN - konto puste, pozycja księgowana przez indeks
                    konto = "";
                }
                else {

                    // An empty or all-zero IKZ or IZL is replaced by "000000", so the account
                    // always has these two members.
                    string mpk;
                    if (!PusteAlboZero(head.IKZ)) {
                        mpk = head.IKZ;
                    }
                    else {
                        mpk = "000000";
                    }
                    string var;
                    if (!PusteAlboZero(head.IZL)) {
                        var = head.IZL;
                    }
                    else {
                        var = "000000";
                    }

                    string zrodlo = "1";
                    string instr = "2";

                    // The base account depends on IMG: MWD and MNA use 505-000-001, MWP uses
                    // 500-101-010, and all other codes use 500-101-001. The members mpk, var, "1"
                    // and "2" are then appended in that order.
                    if(head.IMG== "MWD" || head.IMG == "MNA") {
                        konto = defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta("505-000-001", mpk), var), zrodlo), instr);
                    }
                    else if (head.IMG == "MWP") {
                        konto = defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta("500-101-010", mpk), var), zrodlo), instr);
                    }
                    else {
                        konto = defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta(defPlanKont.TryDodajCzlonDoKonta("500-101-001", mpk), var), zrodlo), instr);
                    }
                }
                return konto;
            }
            catch (Exception ex) {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta WN; " + head.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// MWP, MRD and MTH map to fixed accounts. Any other IMG becomes a member of 311-001 taken
        /// from its first three characters.
        /// </summary>
        private string DajKontoMA(RWHead head, DefinicjaPlanuKont defPlanKont) {
            try {
                string konto;
                if (head.IMG == "MWP") {
                    konto = "600-001";
                }
                else if (head.IMG == "MRD") {
                    konto = "600-002";
                }
                else if(head.IMG== "MTH") {
                    konto = "330-001";
                }
                else {
                    if (string.IsNullOrEmpty(head.IMG)) {
                        // This writes back into the parsed record itself, not a copy.
                        // Substring(0,3) still throws for a one- or two-character IMG, and the
                        // error is reported with the line description.
                        head.IMG = "999"; // w celu przejscia w else 
                    }
                    konto = defPlanKont.DodajCzlonDoKonta("311-001", head.IMG.Substring(0,3));
                }
                return konto;
            }
            catch (Exception ex) {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta MA; " + head.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// Returns true for null, empty, or a string made only of '0'. For example, "000000" gives
        /// true and "000120" gives false.
        /// </summary>
        private bool PusteAlboZero(string wartosc) {
            if (!string.IsNullOrEmpty(wartosc)) {
                return wartosc.All(c => c == '0');
            }
            return true;
        }

        /// <summary>
        /// The Polish culture is created on first use and then shared by all calls.
        /// </summary>
        static Lazy<CultureInfo> PLCultureInfo = new Lazy<CultureInfo>(() => CultureInfo.GetCultureInfo("pl-pl"));
        /// <summary>
        /// A dot selects invariant parsing, so "1234.50" gives 1234.50. Without a dot the Polish
        /// culture reads a comma as the decimal separator, so "1234,50" gives the same value. Text
        /// that does not parse gives null, and a null argument throws.
        /// </summary>
        private static decimal? StrToDecimal(string str) {
            decimal? Kwota;
            decimal kwota;
            Kwota = null;
            if (str.Contains('.')) {
                if (decimal.TryParse(str, NumberStyles.Number, CultureInfo.InvariantCulture, out kwota)) {
                    Kwota = kwota;
                }
            }
            else {
                if (decimal.TryParse(str, NumberStyles.Number, PLCultureInfo.Value, out kwota)) {
                    Kwota = kwota;
                }
            }
            return Kwota;
        }

        /// <summary>
        /// Accepts only a two-digit day, a two-digit month and a four-digit year separated by dots.
        /// Anything else gives null.
        /// </summary>
        private static DateTime? StrToDateTime(string str) {
            DateTime? dataDokumentu;
            DateTime data;
            dataDokumentu = null;
            if (DateTime.TryParseExact(str, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out data)) {
                dataDokumentu = data;
            }
            return dataDokumentu;
        }

        /// <summary>
        /// One parsed header line. NrLinii and Plik are kept only so that error messages can point
        /// to the source line.
        /// </summary>
        class RWHead
        {
            public string RodzajDokumentu { get; set; }
            public decimal Kwota { get; set; }
            public DateTime DataDokumentu { get; set; }
            public string IMG { get; set; }
            public string IZL { get; set; }
            public string IKZ { get; set; }
            public string IMPlubIS { get; set; }
            public string GrAtr { get; set; }

            public int NrLinii { get; set; }
            public string Plik { get; set; }

            /// <summary>
            /// A new RokMiesiac is built from DataDokumentu on every read. This property is the
            /// grouping key used for the monthly documents.
            /// </summary>
            public Infra.Typy.RokMiesiac RokMiesiac => new Infra.Typy.RokMiesiac(this.DataDokumentu);

            public string DajOpisLinii() {
                return $"Nagłowek RW, plik: {this.Plik}, linia: {this.NrLinii}";
            }

            public static RWHead WczytajLinie(PlikLinia linia) {
                try {
                    // The whole line is upper-cased before splitting, which is why IMG and GrAtr
                    // are compared with upper-case literals. At least ten columns are needed, and
                    // columns 2 and 5 are not read.
                    var kol = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();
                    return new RWHead {
                        NrLinii = linia.NrLinii,
                        Plik = linia.Plik,
                        RodzajDokumentu = kol[0],
                        DataDokumentu = StrToDateTime(kol[1]).Value,
                        Kwota = StrToDecimal(kol[4]).Value,
                        IMG = kol[3],
                        IZL = kol[6],
                        IKZ = kol[7],
                        IMPlubIS = kol[8],
                        GrAtr = kol[9]
                    };
                }
                catch (Exception ex) {
                    // A short line, an unparsable date or an unparsable amount (null .Value) fails
                    // here, and the failure is rethrown with the file and line number.
                    throw new ApplicationException($"Nieprawidłowa linia nagłowka RW; plik: {linia.Plik}, linia: {linia.NrLinii}", ex);
                }
            }

        }
    }
}
