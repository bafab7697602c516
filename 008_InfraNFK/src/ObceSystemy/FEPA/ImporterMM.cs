/*
 * Reads one MM header file and any number of tab-separated MM detail files, parses every line, and
 * pairs header and detail records by document number. It then appends documents and positions to
 * the XIDokDoD and XIPozDoD tables of the given dataset. Pairs are grouped by the year and month
 * of the detail date, and each month becomes one document. Its number continues the highest number
 * already known for that year. Within a document, pairs with the same debit account, credit
 * account and index are summed into one position. Errors are added as messages to the caller's
 * list and signalled by a false result instead of being thrown.
 */
using Infra.NFK.GeneratorPK;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Infra.NFK.ObceSystemy.FEPA
{
    /// <summary>
    /// Converts MM text files into accounting documents. The state it keeps comes only from its
    /// constructor.
    /// </summary>
    public class ImporterMM
    {
        Infra.Bezpieczenstwo.Uprawnienia upr;
        private readonly CntrlObceSystemy cntrl;

        public ImporterMM(
            Infra.Bezpieczenstwo.Uprawnienia upr,
            CntrlObceSystemy cntrl)
        {
            this.upr = upr;
            this.cntrl = cntrl;
        }

        /// <summary>
        /// One parsed header line. The detail join uses only the document number.
        /// </summary>
        private class MMHead
        {
            public string RodzajDokumentu { get; set; }
            public string NumerDokumentu { get; set; } // wskazuje sie do Detali
            public string Liczba { get; set; }
            public int NrLinii { get; set; }
            public string Plik { get; set; }

            public String DajOpisLinii()
            {
                return String.Format("Nagłowek MM, plik: {0}, linia: {1}, rodzaj dokumentu: {2}, numer dokumentu: {3}",
                    Plik,
                    NrLinii,
                    RodzajDokumentu,
                    NumerDokumentu);
            }

            /// <summary>
            /// Takes fields 0, 1 and 3, so field 2 is ignored. A line with fewer than four fields
            /// fails on the array index. That error is rethrown with the file name and line number.
            /// </summary>
            public static MMHead WczytajLinie(PlikLinia linia)
            {
                try
                {
                    // Upper-casing the whole line makes document numbers match regardless of case
                    // when headers and details are joined later.
                    var tokens = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();

                    return new MMHead
                    {
                        NrLinii = linia.NrLinii,
                        Plik = linia.Plik,
                        RodzajDokumentu = tokens[0],
                        NumerDokumentu = tokens[1],
                        Liczba = tokens[3]
                    };
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(
                        String.Format("Nieprawidłowa linia nagłowka MM; plik: {0}, linia: {1}",
                           linia.Plik,
                           linia.NrLinii), ex);
                }
            }
        }

        /// <summary>
        /// One parsed detail line. It supplies the date, the amount and the IMG code that determine
        /// the month and the accounts.
        /// </summary>
        private class MMDetail
        {
            public string NumerDokumentu { get; set; }
            public DateTime Data { get; set; }
            public string IMG { get; set; }
            public decimal Kwota { get; set; }
            public int NrLinii { get; set; }
            public string Plik { get; set; }

            public String DajOpisLinii()
            {
                return String.Format("Detale MM, plik: {0} linia: {1}, numer dokumentu: {2}",
                    Plik,
                    NrLinii,
                    NumerDokumentu);
            }

            /// <summary>
            /// This value is the grouping key, so all details from the same calendar month land in
            /// one document.
            /// </summary>
            public RokMiesiac RokMiesiac => new RokMiesiac(Data);
            /// <summary>
            /// Takes the first three characters, for example "MRD" from "MRD123". It throws for a
            /// null IMG or one shorter than three characters; the account methods catch that and
            /// use "999" instead.
            /// </summary>
            public string Analityka => IMG.Substring(0, 3);

            /// <summary>
            /// Expects number, date, IMG and amount, in that order. If the date or amount cannot be
            /// parsed, the helper returns null and .Value throws. That error is wrapped with the
            /// file and line.
            /// </summary>
            public static MMDetail WczytajLinie(PlikLinia linia)
            {
                try
                {
                    var tokens = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();

                    return new MMDetail
                    {
                        NrLinii = linia.NrLinii,
                        Plik = linia.Plik,
                        NumerDokumentu = tokens[0],
                        Data = StrToDateTime(tokens[1]).Value,
                        IMG = tokens[2],
                        Kwota = StrToDecimal(tokens[3]).Value
                    };
                }
                catch (Exception ex)
                {
                    throw new ApplicationException(
                        String.Format("Nieprawidłowa linia deatli MM; plik: {0}, linia: {1}",
                            linia.Plik,
                            linia.NrLinii), ex);
                }
            }
        }

        /// <summary>
        /// One header paired with one detail, as produced by the join.
        /// </summary>
        private class MMDane
        {
            public MMHead Head { get; set; }
            public MMDetail Detale { get; set; }
        }

        /// <summary>
        /// All files are read and every line is parsed before the first row is added. A read or
        /// parse error therefore returns false and leaves the dataset unchanged.
        /// </summary>
        public Boolean Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAMM(
            String plikHead,
            String[] plikiDetail,
            DSObceSystemy ds,
            List<String> listBledneLinie,
            Infra.XInfra.XOkresy xokres,
            IRaportPostepu reporter)
        {
            Boolean result = true;
            PlikLinia[] liniePlikuH, liniePlikuD;

            try
            {
                // If any single file fails to read, the whole import stops here and nothing is
                // processed.
                liniePlikuH = Wspolne.Narzedzia.WczytajLiniePliku(plikHead);
                var liniePlikuDlist = new List<PlikLinia>();
                foreach (var p in plikiDetail)
                {
                    var l = Wspolne.Narzedzia.WczytajLiniePliku(p);
                    liniePlikuDlist.AddRange(l);
                }
                liniePlikuD = liniePlikuDlist.ToArray();
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                result = false;
                return result;
            }

            reporter.RaportWiadomosc(String.Format("Zapis danych z pliku {0} i detali {1} Ilość wczytanych wierszy: {2}", new FileInfo(plikHead).Name.ToUpper(), Environment.NewLine, liniePlikuD.Length));

            // These three values identify the documents. They are used both for the numbering
            // lookup and on the new rows, so they must stay identical in both places.
            String rodzajSystemu = "M";
            String info1 = "MM";
            String nrSystemu = "2";

            // Positions receive tresc1, which has no space. The document header receives treść3,
            // which has a space.
            String tresc1 = "Dokumenty" + info1;
            String treść3 = "Dokumenty " + info1;

            try
            {
                // ToList forces every line to be parsed now, so a bad line aborts the import
                // before any row exists.
                var head = liniePlikuH
                    .Select(l => MMHead.WczytajLinie(l))
                    .ToList();

                var detail = liniePlikuD
                    .Select(l => MMDetail.WczytajLinie(l))
                    .ToList();

                // This is an inner join. Details with no matching header, and headers with no
                // details, are dropped. If two header lines share a number, each matching detail
                // appears once for each of them, and its amount is summed twice.
                var dane = head
                    .Join(
                        detail,
                        h => h.NumerDokumentu,
                        d => d.NumerDokumentu,
                        (h, d) => new MMDane { Head = h, Detale = d })
                    .ToList();

                // tworzenie oddzielnego obiektu dokumentu dla każdego 'miesiąca'

                var numeryDokumentow = new Dictionary<int, int>();

                // Used only by DajKontoWN to append the analytic segment to the base account.
                var defPlanKont = new DefinicjaPlanuKont(xokres.okresO, FKParGlob.DajZnakiSpecjalneKonta(xokres.okresO));

                foreach (var grupaRokuMiesiaca in dane.GroupBy(d => d.Detale.RokMiesiac)
                    .Select(grupa => new { RokMiesiac = grupa.Key, Dane = grupa.ToList() }))
                {
                    var koniecMiesiaca = grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca;
                    var rok = koniecMiesiaca.Year;
                    Int32 num;

                    // The first time a year appears, the sequence is seeded from the larger of two
                    // values: what XIDokDoD.DajMaxNumerInfo6 returns, and the numeric Info6 of
                    // matching rows already in the dataset. Non-numeric Info6 values are ignored.
                    // Example: a lookup of 4 and an existing row "07" give a seed of 7. The first
                    // month then gets 08 and the next month in the same year gets 09.
                    if (!numeryDokumentow.TryGetValue(rok, out num))
                    {
                        int maxNumerInfo6 = XIDokDoD.DajMaxNumerInfo6(rok, rodzajSystemu, info1, nrSystemu);
                        // dopisanie wyników już wczytanych
                        var maxNumerInfo6Dod =
                            ds.XIDokDoD.Where(d => d.Rok == rok
                                                  && d.RodzajDokumentow == rodzajSystemu
                                                  && d.Info1 == info1
                                                  && d.NrSystemu == nrSystemu)
                                .Select(d => d.Info6);

                        int max = 0;
                        foreach (var info6 in maxNumerInfo6Dod)
                        {
                            Int32 info6num;
                            if (Int32.TryParse(info6, out info6num))
                            {
                                max = Math.Max(info6num, max);
                            }
                        }

                        num = Math.Max(max, maxNumerInfo6);
                        numeryDokumentow[rok] = num;
                    }
                    num = num + 1;
                    numeryDokumentow[rok] = num;

                    // The end of the month fills all three dates that the helper sets on the new
                    // document.
                    var dok = ds.XIDokDoD.NewXIDokDoDRow();
                    Wspolne.Narzedzia.WyczyscWierszXIDokDod(dok, koniecMiesiaca, koniecMiesiaca, koniecMiesiaca);
                    dok.Rok = (Int16)rok;
                    dok.RodzajDokumentow = rodzajSystemu;

                    dok.NrSystemu = nrSystemu;
                    dok.Info1 = info1;
                    // Pads to at least two digits: 8 becomes "08" and 123 stays "123".
                    dok.Info6 = num.ToString("00");
                    // Produces, for example, "MM/08/" followed by the year.
                    dok.NrDokumentu = String.Format("{0}/{1}/{2}", dok.Info1, dok.Info6, rok);
                    dok.Analityka = "00000";
                    dok.Tresc = treść3;

                    ds.XIDokDoD.AddXIDokDoDRow(dok);

                    Int32 nrLiniiPoz = 1;

                    // For each pair, computes the debit account, credit account and index, then
                    // groups on all three. Null credit accounts and null indexes are valid keys.
                    // Each distinct combination becomes one position, numbered from 1 within the
                    // document.
                    foreach (var poz in
                        grupaRokuMiesiaca.Dane.Select(h => new { h, KontoWN = this.DajKontoWN(h, defPlanKont) })
                        .Select(a => new { a, KontoMA = this.DajKontoMA(a.h) })
                        .Select(a => new { a, Indeks = this.DajIndeks(a.a.h) })
                        .GroupBy(a => new { KontoWN = a.a.a.KontoWN, KontoMA = a.a.KontoMA, Indeks = a.Indeks }, a => a.a.a.h)
                        .Select(grupa => new { grupa.Key.KontoWN, grupa.Key.KontoMA, grupa.Key.Indeks, Dane = grupa.ToList() }))
                    {
                        var KontoWN = poz.KontoWN;

                        var poz0 = ds.XIPozDoD.NewXIPozDoDRow();
                        Wspolne.Narzedzia.WyczyscWierszXIPozDod(poz0, dok);
                        poz0.LpPozDok = nrLiniiPoz++;

                        // Both amounts hold the same sum of detail amounts for the group.
                        poz0.Kwota1 = poz.Dane.Sum(d => d.Detale.Kwota);
                        poz0.Kwota2 = poz.Dane.Sum(d => d.Detale.Kwota);
                        poz0.Tresc1 = tresc1;
                        poz0.KontoWN = KontoWN;
                        poz0.PozVat = "0%";
                        poz0.KwotaPozNettoWal = poz0.Kwota1;

                        // A null account or index leaves the field as the clearing helper set it.
                        if (poz.KontoMA != null)
                        {
                            poz0.KontoMA = poz.KontoMA;
                        }
                        if (poz.Indeks != null)
                        {
                            poz0.Indeks = poz.Indeks;
                        }

                        ds.XIPozDoD.AddXIPozDoDRow(poz0);

                        // Only positive sums count toward the document gross. With positions of
                        // 100 and -30, the gross grows by 100, not 70, although both positions are
                        // written.
                        if (poz0.Kwota1 > 0)
                            dok.KwotaBrutto += poz0.Kwota1;
                    }

                    // Set after the loop so these fields match the final gross of the document.
                    dok.KwotaBruttoWal = dok.KwotaBrutto;
                    dok.Netto1 = dok.KwotaBrutto;
                }
            }
            catch (Exception ex)
            {
                // An error raised while building documents leaves any rows already added in the
                // dataset. The caller still receives false.
                listBledneLinie.Add(ex.Message);
                result = false;
            }
            return result;
        }

        //wyznaczanie konta Wn/Debet                       
        private String DajKontoWN(MMDane dane, DefinicjaPlanuKont defPlanKont)
        {
            // Maps the analytic code to the debit account. MRD gives 401-188 and MWP gives
            // 600-001. Any other code is appended to 311-001 through the chart-of-accounts
            // definition. A missing or too-short IMG uses "999".
            try
            {
                string analityka;
                try
                {
                    // The inner catch turns a null or short IMG into "999" instead of failing the
                    // whole group.
                    analityka = dane.Detale.Analityka;
                    if (String.IsNullOrEmpty(analityka))
                        analityka = "999";
                }
                catch
                {
                    analityka = "999";
                }

                if (analityka == "MRD")
                    return "401-188";
                else if (analityka == "MWP")
                    return "600-001";

                return defPlanKont.DodajCzlonDoKonta("311-001", analityka);
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta WN; " +
                    dane.Detale.DajOpisLinii(),
                    ex);
            }
        }

        /// <summary>
        /// Only MRD gets a credit account (490). Every other code returns null, so no credit
        /// account is set on the position.
        /// </summary>
        private String DajKontoMA(MMDane dane)
        {
            try
            {
                string analityka;
                try
                {
                    analityka = dane.Detale.Analityka;
                    if (String.IsNullOrEmpty(analityka))
                        analityka = "999";
                }
                catch
                {
                    analityka = "999";
                }

                if (analityka == "MRD")
                    return "490";

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta MA; " +
                    dane.Detale.DajOpisLinii(),
                    ex);
            }
        }

        /// <summary>
        /// For MRD, or for codes starting with N, the full IMG becomes the position index.
        /// Otherwise the method returns null. The "999" fallback never starts with N, so it always
        /// yields null.
        /// </summary>
        private String DajIndeks(MMDane dane)
        {
            try
            {
                string analityka;
                try
                {
                    analityka = dane.Detale.Analityka;
                    if (String.IsNullOrEmpty(analityka))
                        analityka = "999";
                }
                catch
                {
                    analityka = "999";
                }

                if (analityka == "MRD" || analityka.StartsWith("N"))
                    return dane.Detale.IMG;

                return null;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia indeksu; " +
                    dane.Detale.DajOpisLinii(),
                    ex);
            }
        }

        /// <summary>
        /// The Polish culture is created on first use and then shared by all calls.
        /// </summary>
        private static Lazy<System.Globalization.CultureInfo> PLCultureInfo =
            new Lazy<CultureInfo>(() => System.Globalization.CultureInfo.GetCultureInfo("pl-pl"));

        /// <summary>
        /// A string containing a dot is parsed with the invariant culture, where the dot is the
        /// decimal separator. Otherwise the Polish culture is used, where the comma is. For
        /// example, "1234.50" and "1234,50" both give 1234.50. Unparsable text returns null.
        /// </summary>
        private static Decimal? StrToDecimal(string str)
        {
            Decimal? result = null;

            Decimal dResult;
            if (str.Contains('.'))
            {
                if (Decimal.TryParse(str, System.Globalization.NumberStyles.Number, CultureInfo.InvariantCulture, out dResult))
                    result = dResult;
            }
            else
            {
                if (Decimal.TryParse(str, System.Globalization.NumberStyles.Number, PLCultureInfo.Value, out dResult))
                    result = dResult;
            }
            return result;
        }

        /// <summary>
        /// Only two-digit day and month plus a four-digit year, separated by dots, are accepted.
        /// Any other form returns null.
        /// </summary>
        private static DateTime? StrToDateTime(string str)
        {
            DateTime? result = null;

            DateTime dResult;
            if (DateTime.TryParseExact(str, "dd.MM.yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out dResult))
                result = dResult;

            return result;
        }
    }
}
