/*
 * Reads a tab-separated PZ header file and one or more PZ detail files, joins their lines by
 * document number, and appends bookkeeping documents and positions to the XIDokDoD and XIPozDoD
 * tables of a DSObceSystemy dataset. Joined lines are grouped by the calendar month of the header
 * date. Each month yields two documents that share one per-year sequence number: one with WN
 * positions grouped by account, and one with MA positions grouped by header fields, pairing number
 * and account. Account numbers come from fixed prefixes plus analytic segments added through
 * DefinicjaPlanuKont. Errors while reading or building rows go to the caller's list as messages,
 * and the method then returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra.Refleksja;
using Infra.NFK.GeneratorPK;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy.FEPA
{
    /// <summary>
    /// Holds the permissions, controller and period it is given; one import runs per call to
    /// Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPZ.
    /// </summary>
    public class ImporterPZ
    {
        private Uprawnienia upr;

        private readonly CntrlObceSystemy cntrl;
        private readonly CntrlRefleksja refleksja;

        private XOkresy okres;

        public ImporterPZ(Uprawnienia upr, CntrlObceSystemy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
            this.refleksja = new CntrlRefleksja(upr, okres);

        }


        /// <summary>
        /// Returns true when every line was parsed and written. It returns false when file reading
        /// or row building threw; then the exception message is appended to listBledneLinie. Rows
        /// added before such an exception stay in ds.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPZ(string plikHead, string[] plikiDetail, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
        {
            bool result = true;
            PlikLinia[] liniePlikHead, liniePlikiDetail;

            try
            {
                liniePlikHead = Wspolne.Narzedzia.WczytajLiniePliku(plikHead);
                // Detail lines from all files are concatenated in the given order. A failure in
                // any file stops the whole import before any row is written.
                liniePlikiDetail = plikiDetail.SelectMany(plik => Wspolne.Narzedzia.WczytajLiniePliku(plik)).ToArray();
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                result = false;
                return result;
            }

            // The {1} slot receives a line break, not file names. The count covers detail lines
            // only.
            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku {0} i detali {1} Ilość wczytanych wierszy: {2}",
                new FileInfo(plikHead).Name.ToUpper(), Environment.NewLine, liniePlikiDetail.Length));


            // These constants fix the document kind, category and system number. They also drive
            // the per-year numbering lookup below, so changing them changes which existing numbers
            // are continued.
            var rodzajDok = "M";
            const string info1 = "PZ";
            var nrSystemu = "1";
            // The position text has no space between the words and the document title has one; the
            // two strings are used in different columns.
            string info2ZPodatkami = "Dokumenty" + info1;
            string infoBezPodatków = "Dokumenty " + info1;

            try
            {
                var naglowki = liniePlikHead.Select(l => PZHead.WczytajLinie(l)).ToList();
                var detale = liniePlikiDetail.Select(l => PZDetail.WczytajLinie(l)).ToList();

                // Inner join: headers without details and details without headers are dropped
                // silently. A header with three detail lines yields three PZDane entries sharing
                // that header.
                var dane = (from head in naglowki join detail in detale on head.NumerDokumentu equals detail.NumerDokumentu select new PZDane { Head = head, Detale = detail }).ToList();

                // Groups by the year and month of each header's DataDokumentu, so one month
                // produces one pair of documents whatever the number of source documents.
                var grupyRRMM = (from x in dane group x by x.Head.RokMiesiac into grupa select new { RokMiesiac = grupa.Key, Dane = grupa.ToList() }).ToList();

                // Per-year running sequence. It is seeded once per year and then incremented per
                // month group, so months of the same year get consecutive numbers.
                Dictionary<int, int> liczniki = new Dictionary<int, int>();
                DefinicjaPlanuKont defPlanKonta = new DefinicjaPlanuKont(xokres.okresO, FKParGlob.DajZnakiSpecjalneKonta(xokres.okresO));
                foreach (var grupaRokuMiesiaca in grupyRRMM)
                {
                    // Every row built for the month is dated at the month's last day, not at the
                    // source document date.
                    var data = grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca;
                    var rok = data.Year;
                    int licznikRok;
                    if(!liczniki.TryGetValue(rok, out licznikRok))
                    { 
                        // The seed is the larger of DajMaxNumerInfo6 for this year, kind, category
                        // and system and the highest numeric Info6 already present in ds for the
                        // same keys.
                        var max = XIDokDoD.DajMaxNumerInfo6(rok, rodzajDok, info1, nrSystemu);
                        var obceSpis = ds.XIDokDoD.Where(d => d.Rok == rok && d.RodzajDokumentow == rodzajDok && d.Info1 == info1 && d.NrSystemu == nrSystemu).Select(d => d.Info6).ToList();
                        int i = 0;
                        // Non-numeric Info6 values are skipped. For example, dataset values "03",
                        // "07" and "AB" give i = 7; with max = 5 the counter becomes 7, and the
                        // first new document gets 08.
                        foreach (var x in obceSpis )
                        {
                            if(int.TryParse(x, out int numer))
                            { 
                                i = Math.Max(numer, i);
                            }
                        }
                        licznikRok = Math.Max(i, max);
                        liczniki[rok] = licznikRok;
                    }
                    // One increment per month, shared by both documents created below, so the WN
                    // and MA documents of a month carry the same Info6.
                    licznikRok++;
                    liczniki[rok] = licznikRok;
                    {

                        var doAdd = ds.XIDokDoD.NewXIDokDoDRow();
                        Wspolne.Narzedzia.WyczyscWierszXIDokDod(doAdd, data, data, data);
                        doAdd.Rok = (short)data.Year;
                        doAdd.RodzajDokumentow = rodzajDok;
                        doAdd.NrSystemu = nrSystemu;
                        doAdd.Info1 = info1;
                        // The "00" format pads to at least two digits: 3 becomes "03", while 123
                        // stays "123".
                        doAdd.Info6 = licznikRok.ToString("00");
                        // The WN document number has a MAG prefix, e.g. MAG/PZ/08/ followed by the
                        // year.
                        doAdd.NrDokumentu =string.Format("MAG/{0}/{1}/{2}", doAdd.Info1, doAdd.Info6, data.Year);
                        doAdd.Analityka = "00000";
                        doAdd.Tresc = infoBezPodatków;


                        // The row is added before its positions exist; KwotaBrutto is then raised
                        // on this same row object as each position is added.
                        ds.XIDokDoD.AddXIDokDoDRow(doAdd);


                        // One WN position per distinct account built from each detail's
                        // AnalitykaWN. A failure from DajKontoWN reaches the outer catch and ends
                        // the import.
                        var grupyWiersze = (from n in grupaRokuMiesiaca.Dane
                                            let konto_n = DajKontoWN(n, defPlanKonta)
                                            group n by konto_n into grupa
                                            select new { KontoWN = grupa.Key, Dane = grupa.ToList() }).ToList();
                        // Position numbers restart at 1 for each document.
                        int l = 1;
                        foreach(var konto1 in grupyWiersze)
                        {
                            var kontoWN = konto1.KontoWN;
                            var pozDokDodaj = ds.XIPozDoD.NewXIPozDoDRow();
                            Wspolne.Narzedzia.WyczyscWierszXIPozDod(pozDokDodaj, doAdd);
                            pozDokDodaj.LpPozDok = l++;
                            // The WN side uses Kwota1, the sum of the detail amounts for that
                            // account.
                            pozDokDodaj.Kwota1 = konto1.Dane.Sum(d => d.Detale.Kwota);

                            pozDokDodaj.Tresc1 = info2ZPodatkami;
          

                            pozDokDodaj.KontoWN = kontoWN;
                            pozDokDodaj.PozVat = "0%";
                            pozDokDodaj.KwotaPozNettoWal = pozDokDodaj.Kwota1;

                            ds.XIPozDoD.AddXIPozDoDRow(pozDokDodaj);
                            doAdd.KwotaBrutto += pozDokDodaj.Kwota1;
                        }
                        // After all positions, the currency gross and Netto1 are set equal to the
                        // summed gross.
                        doAdd.KwotaBruttoWal = doAdd.KwotaBrutto;
                        doAdd.Netto1 = doAdd.KwotaBrutto;

                    }
                    {

                        var doAdd = ds.XIDokDoD.NewXIDokDoDRow();
                        Wspolne.Narzedzia.WyczyscWierszXIDokDod(doAdd, data, data, data);
                        doAdd.Rok = (short)data.Year;
                        doAdd.RodzajDokumentow = rodzajDok;
                        doAdd.NrSystemu = nrSystemu;
                        doAdd.Info1 = info1;
                        doAdd.Info6 = licznikRok.ToString("00");
                        // The MA document number has no MAG prefix and takes its year from Rok,
                        // e.g. PZ/08/ followed by the year.
                        doAdd.NrDokumentu = string.Format("{0}/{1}/{2}", doAdd.Info1, doAdd.Info6, doAdd.Rok);
                        doAdd.Analityka = "00000";
                        doAdd.Tresc = infoBezPodatków;


                        ds.XIDokDoD.AddXIDokDoDRow(doAdd);


                        // All key parts come from the header or are derived from it. Each distinct
                        // source header therefore gets one MA position summing all its detail
                        // amounts.
                        var grupyWiersze = (from h in grupaRokuMiesiaca.Dane
                                            group h by new { h.Head.NumerDokumentu, h.Head.DataDokumentu, h.Head.AnalitykaMA, NrPary = DajNrParyMA(h, info1), KontoMA = DajKontoMA(h, defPlanKonta) } into grupa
                                            select new { Naglowek = grupa.Key, Dane = grupa.ToList() }).ToList();
                        int l = 1;
                        foreach (var konto1 in grupyWiersze)
                        {
                            // Position text such as "PZ-123 z 05.03.2024", built from the
                            // category, the source document number and its date.
                            string info2 = string.Format("{0}-{1} z {2:dd.MM.yyyy}", doAdd.Info1, konto1.Naglowek.NumerDokumentu, konto1.Naglowek.DataDokumentu);

                            var pozDokDodaj = ds.XIPozDoD.NewXIPozDoDRow();
                            Wspolne.Narzedzia.WyczyscWierszXIPozDod(pozDokDodaj, doAdd);
                            pozDokDodaj.LpPozDok = l++;
                            // The MA side uses Kwota2, mirroring Kwota1 on the WN document, so
                            // both documents of a month total the same amount.
                            pozDokDodaj.Kwota2 = konto1.Dane.Sum(d => d.Detale.Kwota);
                            pozDokDodaj.NrPary = konto1.Naglowek.NrPary;
                            pozDokDodaj.Tresc1 = info2;
                            pozDokDodaj.KontoMA = konto1.Naglowek.KontoMA;
                            pozDokDodaj.PozVat = "0%";
                            pozDokDodaj.KwotaPozNettoWal = pozDokDodaj.Kwota2;

                            ds.XIPozDoD.AddXIPozDoDRow(pozDokDodaj);
                            doAdd.KwotaBrutto += pozDokDodaj.Kwota2;
                        }
                        doAdd.KwotaBruttoWal = doAdd.KwotaBrutto;
                        doAdd.Netto1 = doAdd.KwotaBrutto;

                    }
                }
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds the WN account by adding the detail's AnalitykaWN segment to the fixed base
        /// "311-001". Any failure is rethrown with a description of the detail line.
        /// </summary>
        private string DajKontoWN(PZDane dane, DefinicjaPlanuKont defPlanKont)
        {
            try
            { 
                return defPlanKont.DodajCzlonDoKonta("311-001", dane.Detale.AnalitykaWN);
            }
            catch(Exception ex) 
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta WN; " + dane.Detale.DajOpisLinii(), ex);
            }

        }

        /// <summary>
        /// Builds the MA account by adding the header's AnalitykaMA segment to the fixed base
        /// "301-001".
        /// </summary>
        private string DajKontoMA(PZDane dane, DefinicjaPlanuKont defPlanKont)
        {
            try
            {
                return defPlanKont.DodajCzlonDoKonta("301-001", dane.Head.AnalitykaMA);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta MA; " + dane.Detale.DajOpisLinii(), ex);
            }

        }
        /// <summary>
        /// Uses the header's invoice or PZ number as the pairing number when it has at least two
        /// characters. Otherwise it falls back to the category and document number: "" or "X" with
        /// document 123 gives "PZ-123".
        /// </summary>
        private string DajNrParyMA(PZDane dane, string info1)
        {
            try
            {
                if (!string.IsNullOrEmpty(dane.Head.NrFakturyZakupowejLubPZ) && dane.Head.NrFakturyZakupowejLubPZ.Length > 1)
                    return dane.Head.NrFakturyZakupowejLubPZ;
                return info1 + "-" + dane.Head.NumerDokumentu;
            }
            catch(Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia nr pary MA; " + dane.Head.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// One header line: columns 0 to 4 hold kind, document number, MA analytic segment, date
        /// (dd.MM.yyyy) and invoice or PZ number.
        /// </summary>
        private class PZHead
        {
            public string RodzajDokumentu { get; set; }
            public string NumerDokumentu { get; set; }
            public string AnalitykaMA { get; set; }
            public DateTime DataDokumentu { get; set; }
            public string NrFakturyZakupowejLubPZ { get; set; }
            /// <summary>
            /// Recomputed from DataDokumentu on each read; used as the monthly grouping key.
            /// </summary>
            public RokMiesiac RokMiesiac { get { return new RokMiesiac(DataDokumentu); } }
            public int NrLinii { get; set; }
            public string Plik { get; set; } 
            public string DajOpisLinii()
            {
                return string.Format("Nagłowek PZ, plik: {0}, linia: {1}", Plik, NrLinii);
            }
            public static PZHead WczytajLinie(PlikLinia linia)
            {
                try
                {
                    // The line is upper-cased, split on tabs and trimmed. Fewer than five columns
                    // or an unparsable date (the .Value on null) throws, and the exception is
                    // wrapped with file and line.
                    string[] liniaSprawdzona = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();
                    PZHead h = new PZHead()
                    { NrLinii = linia.NrLinii
                    , Plik = linia.Plik
                    , RodzajDokumentu = liniaSprawdzona[0]
                    ,NumerDokumentu = liniaSprawdzona[1]
                    , AnalitykaMA = liniaSprawdzona[2]
                    , DataDokumentu = StrToDateTime(liniaSprawdzona[3]).Value
                    , NrFakturyZakupowejLubPZ = liniaSprawdzona[4]


                };
                    return h;


                }
                catch (Exception ex)
                {
                    throw new ApplicationException(string.Format("Nieprawidłowa linia nagłowka PZ; plik: {0}, linia: {1}", linia.Plik, linia.NrLinii), ex);
                }
            }
        }
        /// <summary>
        /// One detail line: columns 0 and 1 hold kind and document number, column 9 the amount and
        /// column 15 the WN analytic segment, so at least 16 columns are required.
        /// </summary>
        private class PZDetail
        {
            public string RodzajDokumentu { get; set; }
            public string NumerDokumentu { get; set; }
            public decimal Kwota { get; set; }
            public string AnalitykaWN { get; set; }
            public int NrLinii { get; set; }
            public string Plik { get; set; }
            public string DajOpisLinii()
            {
                return string.Format("Detale PZ, plik: {0}, linia: {1}", Plik, NrLinii);
            }
            public static PZDetail WczytajLinie(PlikLinia linia)
            {
                try
                {
                    string[] liniaSprawdzona = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();
                    PZDetail d = new PZDetail()
                    {
                        NrLinii = linia.NrLinii
                        , Plik = linia.Plik
                        , RodzajDokumentu = liniaSprawdzona[0]
                        ,NumerDokumentu = liniaSprawdzona[1]
                        , Kwota = StrToDecimal(liniaSprawdzona[9]).Value
                        , AnalitykaWN = liniaSprawdzona[15]
                    };
                    return d;


                }
                catch (Exception ex)
                {
                    throw new ApplicationException(string.Format("Nieprawidłowa linia detali PZ; plik: {0}, linia: {1}", linia.Plik, linia.NrLinii), ex);
                }
            }
        }

        /// <summary>
        /// A string containing a dot is parsed with the invariant culture, e.g. "1234.50" gives
        /// 1234.50. Otherwise the Polish culture is used, where "1234,50" gives the same value. The
        /// method returns null when parsing fails.
        /// </summary>
        private static decimal? StrToDecimal(string str)
        { 
            decimal? result  = null;
            if (str.Contains('.'))
            {
                if (decimal.TryParse(str,System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out var res))
                    result = res;
            }
            else
            {
                if (decimal.TryParse(str, System.Globalization.NumberStyles.Number, PLCultureInfo.Value, out var res))
                    result = res;
            }
            return result;
        }
        /// <summary>
        /// One joined header-detail pair; a header appears in as many pairs as it has detail lines.
        /// </summary>
        private class PZDane
        {
            public PZHead Head { get; set; }
            public PZDetail Detale { get; set; }
        }
        /// <summary>
        /// Accepts only the exact dd.MM.yyyy pattern. "05.03.2024" parses, while "5.3.2024" returns
        /// null.
        /// </summary>
        private static DateTime? StrToDateTime(string str)
        {
            DateTime? result = null;
            if (DateTime.TryParseExact(str, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var res))
                result = res;
            return result;
        }
        /// <summary>
        /// The Polish culture is created on first use and then shared by all calls of StrToDecimal.
        /// </summary>
        private static Lazy<System.Globalization.CultureInfo> PLCultureInfo = new Lazy<System.Globalization.CultureInfo>(() => System.Globalization.CultureInfo.GetCultureInfo("pl-pl"));
    }
}
