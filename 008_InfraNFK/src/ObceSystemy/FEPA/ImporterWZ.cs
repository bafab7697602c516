/*
 * Imports a tab-separated header file and one or more detail files into the XIDokDoD and XIPozDoD
 * tables of a DSObceSystemy dataset. Header and detail lines are parsed, then joined on document
 * number, and detail lines with IMG "MRD" are dropped. The pairs are grouped by the month of the
 * header date. For each month two header rows are added that share one number from a per-year
 * sequence: one with positions on WN accounts, and one prefixed "MAG" with positions on MA
 * accounts. Failures are not thrown to the caller: their messages go into the caller's list and
 * the method returns false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;

namespace Infra.NFK.ObceSystemy.FEPA
{
    public class ImporterWZ
    {
        private Infra.Bezpieczenstwo.Uprawnienia upr;
        private readonly CntrlObceSystemy cntrl;
        /// <summary>
        /// Built in the constructor from the same permissions and period that the constructor
        /// receives.
        /// </summary>
        private readonly Infra.XInfra.Refleksja.CntrlRefleksja refleksja;
        private Infra.XInfra.XOkresy okres;

        /// <summary>
        /// The Polish culture is created on first use and shared by all instances. StrToDecimal
        /// uses it only for amounts that contain no dot.
        /// </summary>
        static Lazy<System.Globalization.CultureInfo> PLCultureInfo = new Lazy<System.Globalization.CultureInfo>(() =>
        {
            return System.Globalization.CultureInfo.GetCultureInfo("pl-pl");
        });

        public ImporterWZ(Infra.Bezpieczenstwo.Uprawnienia upr, CntrlObceSystemy cntrl, XInfra.XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
            this.cntrl = cntrl;
            this.refleksja = new XInfra.Refleksja.CntrlRefleksja(upr, okres);
        }

        /// <summary>
        /// Returns true only when every file reads, every line parses and every account resolves.
        /// If the second stage fails partway, rows already added to ds stay there, and
        /// listBledneLinie gains the exception message.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAWZ(string plikHead, string[] plikiDetail, DSObceSystemy ds, List<string> listBledneLinie, XInfra.XOkresy xokres, IRaportPostepu reporter)
        {
            Infra.NFK.GeneratorPK.DefinicjaPlanuKont defPlanKont;
            bool rc = true;
            PlikLinia[] wzHead;
            PlikLinia[] wzDetail;
            try
            {
                // A read failure of the header file or of any detail file stops the import before
                // ds is touched.
                wzHead = Wspolne.Narzedzia.WczytajLiniePliku(plikHead);
                var detale = new List<PlikLinia>();
                foreach (var item in plikiDetail)
                {
                    detale.AddRange(Wspolne.Narzedzia.WczytajLiniePliku(item));
                }
                wzDetail = detale.ToArray();
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                rc = false;
                return rc;
            }
            // Reports the upper-cased header file name and the total count of detail lines across
            // all detail files.
            reporter.RaportWiadomosc(String.Format("Zapis danych z pliku {0} i detali {1} Ilość wczytanych wierszy: {2}", new FileInfo(plikHead).Name.ToUpper(), Environment.NewLine, wzDetail.Length.ToString()));
            // These three values plus the year identify the document series. They are used both
            // for finding the highest existing number and for filling the new header rows.
            var rodzajSystemu = "M";
            var info1 = "WZ";
            var nrSystemu = "5";
            var tresc = "Dokumenty" + info1;
            var trescDH = "Dokumenty " + info1;

            try
            {
                // A malformed line throws an ApplicationException, which the catch below records,
                // so one bad line stops the whole import.
                var heads = wzHead.Select(l => WZHead.WczytajLinie(l)).ToList();
                var detale = wzDetail.Select(l => WZDetail.WczytajLinie(l)).ToList();

                // This is an inner join. A header without details adds nothing, and a detail whose
                // number has no header is dropped. A header with three details yields three pairs
                // sharing the same Head object.
                var danePodWZ = heads.Join(detale, h => h.NumerDokumentu, d => d.NumerDokumentu, (h, d) => new { h, d })
                                     .Where(a => a.d.IMG != "MRD")
                                     .Select(a => new WZDane() { Head = a.h, Detale = a.d })
                                     .ToList();

                // Maps a year to the last number issued for it in this run, so that several months
                // of one year get consecutive numbers.
                var ndoki = new Dictionary<int, int>();

                // The account plan for period okresO is used to append segments to the base
                // account numbers.
                defPlanKont = new Infra.NFK.GeneratorPK.DefinicjaPlanuKont(xokres.okresO, FKParGlob.DajZnakiSpecjalneKonta(xokres.okresO));

                // One iteration per month of header date, keyed by RokMiesiac equality; months of
                // the same year share one counter in ndoki.
                foreach (var grupaRokuMiesiaca in danePodWZ.GroupBy(d => d.Head.RokMiesiac).Select(grupa => new { RokMiesiac = grupa.Key, Dane = grupa.ToList() }))
                {
                    var rok = grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca.Year;
                    int num;
                    // The first time a year is seen, the start value is the larger of
                    // DajMaxNumerInfo6 and the largest numeric Info6 already in ds for the same
                    // series. Non-numeric Info6 values are skipped. Example: the lookup gives 7
                    // and ds holds "09" and "X", so num becomes 9 and the first month gets 10.
                    if (!ndoki.TryGetValue(rok, out num))
                    {
                        var maxnumer =  XInfra.XIDokDoD.DajMaxNumerInfo6(rok, rodzajSystemu, info1, nrSystemu);
                        var query = ds.XIDokDoD.Where(d => d.Rok == rok && d.RodzajDokumentow == rodzajSystemu && d.Info1 == info1 && d.NrSystemu == nrSystemu).Select(d => d.Info6);
                        var max2 = 0;
                        foreach (var item in query)
                        {
                            int temp;
                            if (int.TryParse(item, out temp))
                            {
                                max2 = Math.Max(temp, max2);
                            }
                        }
                        num = Math.Max(max2, maxnumer);
                        ndoki[rok] = num;
                    }
                    // Each month takes the next number, so with a start of 9 the first month is 10
                    // and the next is 11.
                    num += 1;
                    ndoki[rok] = num;

                    // Obsługa (pozycji) dokumentu M\WZ\
                    {
                        var wzDH = ds.XIDokDoD.NewXIDokDoDRow();
                        // Clears the new row and sets its three date fields to the last day of the
                        // group's month.
                        Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIDokDod(wzDH, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca);
                        wzDH.Rok = (Int16)grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca.Year;
                        wzDH.RodzajDokumentow = rodzajSystemu;
                        wzDH.NrSystemu = nrSystemu;
                        wzDH.Info1 = info1;
                        // Pads the number to at least two digits: 5 becomes "05", while 123 stays
                        // "123". NrDokumentu then reads like "WZ/05/" followed by the year.
                        wzDH.Info6 = num.ToString("00");
                        wzDH.NrDokumentu = (String.Format("{0}/{1}/{2}", wzDH.Info1, wzDH.Info6, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca.Year));
                        wzDH.Analityka = "00000";
                        wzDH.Tresc = trescDH;
                        ds.XIDokDoD.AddXIDokDoDRow(wzDH);

                        // Each month's pairs are grouped by WN account, and each group becomes one
                        // position row.
                        var pozycje = from h in grupaRokuMiesiaca.Dane
                                      let kontoWN = DajKontoWN(h, defPlanKont)
                                      group h by kontoWN into grupa
                                      select new { KontoWN = grupa.Key, Dane = grupa.ToList() };
                        // Position numbering restarts at 1 for every header row.
                        int lp = 1;

                        foreach (var p in pozycje)
                        {
                            var wzDP = ds.XIPozDoD.NewXIPozDoDRow();
                            Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIPozDod(wzDP, wzDH);
                            wzDP.LpPozDok = lp++;
                            // The position amount is the sum of the group's detail amounts. The
                            // header's KwotaBrutto accumulates these, so the header total, its
                            // currency total and Netto1 equal the sum of its positions.
                            wzDP.Kwota1 = p.Dane.Sum(d => d.Detale.Kwota);
                            wzDP.Tresc1 = tresc;
                            wzDP.KontoWN = p.KontoWN;
                            wzDP.PozVat = "0%";
                            wzDP.KwotaPozNettoWal = wzDP.Kwota1;
                            ds.XIPozDoD.AddXIPozDoDRow(wzDP);
                            wzDH.KwotaBrutto += wzDP.Kwota1;
                        }
                        wzDH.KwotaBruttoWal = wzDH.KwotaBrutto;
                        wzDH.Netto1 = wzDH.KwotaBrutto;
                    }

                    // Obsługa (pozycji) dokumentu mag\wz\
                    {
                        // This second header gets the same number and series as the first, but its
                        // NrDokumentu starts with "MAG/", and its positions carry amounts in
                        // Kwota2 on MA accounts.
                        var magWzDH = ds.XIDokDoD.NewXIDokDoDRow();
                        Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIDokDod(magWzDH, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca, grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca);
                        magWzDH.Rok = (Int16)grupaRokuMiesiaca.RokMiesiac.KoniecMiesiaca.Year;
                        magWzDH.RodzajDokumentow = rodzajSystemu;
                        magWzDH.NrSystemu = nrSystemu;
                        magWzDH.Info1 = info1;
                        magWzDH.Info6 = num.ToString("00");
                        magWzDH.NrDokumentu = (String.Format("MAG/{0}/{1}/{2}", magWzDH.Info1, magWzDH.Info6, magWzDH.Rok));
                        magWzDH.Analityka = "00000";
                        magWzDH.Tresc = trescDH;
                        ds.XIDokDoD.AddXIDokDoDRow(magWzDH);

                        // The query runs when the foreach enumerates it. An exception from
                        // DajKontoMA is raised there and ends up in the outer catch.
                        var pozycje = from h in grupaRokuMiesiaca.Dane
                                      let kontoMA = DajKontoMA(h, defPlanKont, listBledneLinie)
                                      group h by kontoMA into grupa
                                      select new { KontoMA = grupa.Key, Dane = grupa.ToList() };
                        int lp = 1;

                        foreach (var p in pozycje)
                        {
                            var wzDP = ds.XIPozDoD.NewXIPozDoDRow();
                            Infra.NFK.ObceSystemy.Wspolne.Narzedzia.WyczyscWierszXIPozDod(wzDP, magWzDH);
                            wzDP.LpPozDok = lp++;
                            wzDP.Kwota2 = p.Dane.Sum(d => d.Detale.Kwota);
                            wzDP.Tresc1 = tresc;
                            wzDP.KontoMA = p.KontoMA;
                            wzDP.PozVat = "0%";
                            wzDP.KwotaPozNettoWal = wzDP.Kwota2;
                            ds.XIPozDoD.AddXIPozDoDRow(wzDP);
                            magWzDH.KwotaBrutto += wzDP.Kwota2;
                        }
                        magWzDH.KwotaBruttoWal = magWzDH.KwotaBrutto;
                        magWzDH.Netto1 = magWzDH.KwotaBrutto;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in parsing, joining or account resolution ends processing of all
                // remaining months.
                listBledneLinie.Add(ex.Message);
                rc = false;
            };
            return rc;
        }

        /// <summary>
        /// Picks the base account: IMG "MTH" gives 731-000, otherwise Kol4Rodzaj "4000" gives
        /// 701-002, otherwise 701-001. IKZ and then IZL are appended as segments. Example: IMG
        /// "ABC", Kol4Rodzaj "4000", IKZ "000" and IZL "12" start from 701-002 and pass "000000"
        /// and then "12" to TryDodajCzlonDoKonta.
        /// </summary>
        private string DajKontoWN(WZDane dane, Infra.NFK.GeneratorPK.DefinicjaPlanuKont defPlanKont)
        {
            try
            {
                string kontoWN;
                if (dane.Detale.IMG == "MTH")
                    kontoWN = "731-000";
                else if (dane.Detale.Kol4Rodzaj == "4000")
                    kontoWN = "701-002";
                else
                    kontoWN = "701-001";

                // An empty or all-zero code is replaced by six zeros before it is appended.
                var qIKZ = PusteAlboZero(dane.Detale.IKZ) ? "000000" : dane.Detale.IKZ;
                var qIZL = PusteAlboZero(dane.Detale.IZL) ? "000000" : dane.Detale.IZL;

                kontoWN = defPlanKont.TryDodajCzlonDoKonta(kontoWN, qIKZ);
                kontoWN = defPlanKont.TryDodajCzlonDoKonta(kontoWN, qIZL);

                return kontoWN;
            }
            catch (Exception ex)
            {
                // Wraps any failure with the detail line's file, line number and document
                // identifiers so the message points to the source row.
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta WN; " + dane.Detale.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// Maps IMG to an MA account: "MWP" gives 600-001, "MTH" gives 330-001, and "MRD" gives
        /// 505-000-003 with the IKZ, IZL, "1" and "2" segments appended. Any other IMG has its
        /// first three characters appended to 311-001.
        /// </summary>
        private string DajKontoMA(WZDane dane, Infra.NFK.GeneratorPK.DefinicjaPlanuKont defPlanKont, List<string> bledneLinie)
        {
            try
            {
                string kontoMA;
                if (dane.Detale.IMG == "MWP")
                    kontoMA = "600-001";
                else if (dane.Detale.IMG == "MRD")
                {
                    var qIKZ = PusteAlboZero(dane.Detale.IKZ) ? "000000" : dane.Detale.IKZ;
                    var qIZL = PusteAlboZero(dane.Detale.IZL) ? "000000" : dane.Detale.IZL;

                    kontoMA = "505-000-003";
                    kontoMA = defPlanKont.TryDodajCzlonDoKonta(kontoMA, qIKZ);
                    kontoMA = defPlanKont.TryDodajCzlonDoKonta(kontoMA, qIZL);
                    kontoMA = defPlanKont.TryDodajCzlonDoKonta(kontoMA, "1");
                    kontoMA = defPlanKont.TryDodajCzlonDoKonta(kontoMA, "2");
                }
                else if (dane.Detale.IMG == "MTH")
                    kontoMA = "330-001";
                else
                {
                    // A code shorter than three characters would make Substring throw. Here a
                    // readable message is added to the list first, and the thrown exception is
                    // wrapped by the catch below.
                    if (dane.Detale.IMG.Length < 3)
                    {
                        bledneLinie.Add("Nie można wyznaczyć konta MA. Nieprawidłowy kod IMG; " + dane.Detale.DajOpisLinii());                 
                        throw new ApplicationException();
                    }

                    var img = dane.Detale.IMG.Substring(0, 3);
                    // Unlike the WN path, this uses DodajCzlonDoKonta rather than the Try variant.
                    kontoMA = defPlanKont.DodajCzlonDoKonta("311-001", img);
                }
                return kontoMA;
            }
            catch (Exception ex)
            {
                throw new ApplicationException("Nieprawidłowe dane dla wyznaczenia konta MA; " + dane.Detale.DajOpisLinii(), ex);
            }
        }

        /// <summary>
        /// Returns true for null, empty, or only '0' characters: "000" gives true, "010" gives
        /// false, and " " gives false because spaces are not zeros.
        /// </summary>
        private bool PusteAlboZero(string wartosc)
        {
            if (!String.IsNullOrEmpty(wartosc))
            {
                return wartosc.All(c => c == '0');
            }
            return true;
        }

        #region helpers

        /// <summary>
        /// A string containing a dot is parsed with invariant culture, so "1234.56" gives 1234.56.
        /// Otherwise Polish culture is used, where the comma is the decimal separator, so "1234,56"
        /// gives 1234.56. An unparsable string gives null, and the caller's .Value then throws.
        /// </summary>
        private static decimal? StrToDecimal(string str)
        {
            decimal? result = null;
            var dec = 0M;
            if (str.Contains('.'))
            {
                if (decimal.TryParse(str, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out dec))
                {

                    result = dec;
                }
            }
            else
            {
                if (decimal.TryParse(str, System.Globalization.NumberStyles.Number, PLCultureInfo.Value, out dec))
                {
                    result = dec;
                }
            }
            return result;
        }

        /// <summary>
        /// Accepts only a two-digit day, two-digit month and four-digit year separated by dots; any
        /// other shape gives null.
        /// </summary>
        private static DateTime? StrToDateTime(string str)
        {
            DateTime? result = null;
            DateTime date;
            if (DateTime.TryParseExact(str, "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                result = date;
            }

            return result;
        }

        #endregion

        #region classes

        /// <summary>
        /// A header row taken from a tab-separated line: column 0 is the document type, 1 the
        /// number and 3 the date, while column 2 is read past.
        /// </summary>
        class WZHead
        {
            public string RodzajDokumentu { get; set; }
            public string NumerDokumentu { get; set; }
            public DateTime DataDokumentu { get; set; }
            /// <summary>
            /// A new value is built from DataDokumentu on each access, and the monthly GroupBy in
            /// the import compares these values.
            /// </summary>
            public Infra.Typy.RokMiesiac RokMiesiac
            {
                get
                {
                    return new Infra.Typy.RokMiesiac(this.DataDokumentu);
                }
            }
            public int NrLinii { get; set; }
            public string Plik { get; set; }

            public string DajOpisLinii()
            {
                return $"Nagłowek WZ, plik: {Plik}, linia: {NrLinii}, rodzaj dokumentu: {RodzajDokumentu}, numer dokumentu: {NumerDokumentu}";
            }

            public static WZHead WczytajLinie(PlikLinia linia)
            {
                try
                {
                    // The whole line is upper-cased and every field trimmed, so document numbers
                    // join and codes compare after these changes. A line with fewer than four
                    // fields throws here.
                    var elementy = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();

                    var nFaktHead = new WZHead()
                    {
                        NrLinii = linia.NrLinii,
                        Plik = linia.Plik,

                        RodzajDokumentu = elementy[0],
                        NumerDokumentu = elementy[1],
                        DataDokumentu = StrToDateTime(elementy[3]).Value,
                    };

                    return nFaktHead;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException($"Nieprawidłowa linia nagłowka WZ; plik: {linia.Plik}, linia: {linia.NrLinii}", ex);
                }
            }

        }

        /// <summary>
        /// A detail row taken from a tab-separated line that needs at least sixteen fields. It uses
        /// columns 0, 1, 3, 9, 13, 14 and 15.
        /// </summary>
        class WZDetail
        {
            public string RodzajDokumentu { get; set; }
            public string NumerDokumentu { get; set; }
            public decimal Kwota { get; set; }
            public string IMG { get; set; }
            public string IKZ { get; set; }
            public string IZL { get; set; }
            public string Kol4Rodzaj { get; set; }

            public int NrLinii { get; set; }
            public string Plik { get; set; }

            public string DajOpisLinii()
            {
                return $"Detale WZ, plik: {Plik} linia: {NrLinii}, rodzaj dokumentu: {RodzajDokumentu}, numer dokumentu: {NumerDokumentu}";
            }

            public static WZDetail WczytajLinie(PlikLinia linia)
            {
                try
                {
                    // The same upper-casing and trimming as for headers, so IMG codes such as
                    // "MRD" also match lowercase input.
                    var elementy = linia.Linia.ToUpper().Split('\t').Select(s => s?.Trim()).ToArray();

                    var nFaktHead = new WZDetail()
                    {
                        NrLinii = linia.NrLinii,
                        Plik = linia.Plik,

                        RodzajDokumentu = elementy[0],
                        NumerDokumentu = elementy[1],
                        IMG = elementy[15],
                        IKZ = elementy[14],
                        IZL = elementy[13],
                        Kol4Rodzaj = elementy[3],
                        Kwota = StrToDecimal(elementy[9]).Value
                    };

                    return nFaktHead;
                }
                catch (Exception ex)
                {
                    throw new ApplicationException($"Nieprawidłowa linia deatli WZ; plik: {linia.Plik}, linia: {linia.NrLinii}", ex);
                }
            }
        }

        /// <summary>
        /// One joined pair from the import; several pairs can hold the same Head instance.
        /// </summary>
        class WZDane
        {
            public WZHead Head { get; set; }
            public WZDetail Detale { get; set; }
        }

        #endregion
    }
}
