/*
 * Reads document data from foreign systems into a DSObceSystemy dataset, then writes that dataset
 * to the database. Text files are read whole, using an encoding chosen by a period parameter. Each
 * line is cut into trimmed fields, and header lines become XIDokDoD rows. A currency file then
 * updates headers that are already in the dataset under the same key, so the header file has to be
 * read first. The Kamsoft XML reader fills in both headers and positions, and ZapiszDSdoBazy
 * stores groups, contractors, headers and their positions. Problems are added as messages to a
 * list the caller supplies, and a reader that stops early returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Infra.Konwersje;
using Infra.NFK.ObceSystemy.Wspolne;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>Pozycja dokumentu z jej nagłówkiem (null: nagłówka brak)</summary>
    class cr<TPoz, TNag>
    {
        /// <summary>
        /// Position row, stored exactly as passed to the constructor.
        /// </summary>
        public TPoz poz;
        /// <summary>
        /// Header row for the position, or null when the position has no header.
        /// </summary>
        public TNag nag;

        public cr(TPoz poz, TNag nag)
        {
            this.poz = poz;
            this.nag = nag;
        }
    }

    /// <summary>
    /// Czytniki plików tekstowych nagłówków (IMPDOK) i walut (IMPWAL) dokumentów obcych systemów, podział wierszy bez
    /// separatora '|', zapis wczytanych dokumentów do bazy; czytnik plików XML apteki (Kamsoft).
    /// Wiersz IMPDOK (pola rozdzielone '|' albo tabulatorem): 0 rodzaj dokumentów, 1 numer systemu, 2 rok, 3 numer dokumentu,
    /// 4-6 Info1-Info3, 7 data wystawienia, 8 data sprzedaży/wpływu, 9 termin zapłaty (rrrr-mm-dd), 10 analityka (kontrahent),
    /// 11 numer pary, 12 treść, 13 kwota brutto, 14 rejestr FK, dalej trójki netto|procent VAT|VAT (najwyżej 9).
    /// Wiersz IMPWAL: 0-6 jak w IMPDOK (klucz dokumentu), 7 waluta, 8 kurs, 9 data kursu, 10 bank kursu, 11 przelicznik,
    /// 12 kwota brutto w walucie.
    /// </summary>
    public partial class CntrlObceSystemy
    {
        /// <summary>
        /// Fields 0–14 must be present. The optional VAT triples start at index 15.
        /// </summary>
        const int MinPolDok = 15;
        /// <summary>
        /// Fields 0–12 must be present, so the highest index read is 12.
        /// </summary>
        const int MinPolWal = 13;

        /// <summary>Pola wiersza pliku pozycji bez separatora '|': rozdzielone tabulatorem</summary>
        string[] DajWierszIPOZDODBezPipy(string wiersz)
        {
            // Split keeps empty fields, so each field stays at its position even when a value is
            // blank. DajPola also uses this method for header and currency lines.
            return wiersz.Split('\t');
        }

        /// <summary>Pola wiersza pliku kontrahentów bez separatora '|': rozdzielone tabulatorem</summary>
        string[] DajWierszIKTHTXTBezPipy(string wiersz)
        {
            return wiersz.Split('\t');
        }

        string[] WczytajWierszeTXT(string plik)
        {
            // The parameter value is lowercased before it is compared, and "Mazovia" is used when
            // the parameter is not set.
            string klucz = FKParGlob.DajWartoscParametru(okres.okresO, "021ImpKthFormat", "Mazovia").ToLower();
            // "windows-1250" selects code page 1250 and "latin" selects LatinEncoding. Any other
            // value, including the default, selects MazoviaEncoding.
            Encoding enc = klucz == "windows-1250" ? Encoding.GetEncoding(1250) : klucz == "latin" ? (Encoding)new LatinEncoding() : new MazoviaEncoding();
            // The file is split on both CRLF and LF. Empty lines are dropped, so a trailing
            // newline does not show up as a "too short" line.
            using (var sr = new StreamReader(plik, enc))
                return sr.ReadToEnd().Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);
        }

        string[] DajPola(string w)
        {
            // A line that contains any '|' is split only on '|'. Otherwise it is split on tabs.
            // Every field is trimmed, so " a | b |c" gives "a", "b", "c".
            return (w.Contains("|") ? w.Split('|') : DajWierszIPOZDODBezPipy(w)).Select(p => p.Trim()).ToArray();
        }

        static DateTime DajDate(string s)
        {
            // Only these three layouts are accepted, read with the invariant culture. An empty or
            // differently formatted string throws, and the caller's catch handles it.
            return DateTime.ParseExact(s, new[] { "yyyy-MM-dd", "yyyyMMdd", "dd.MM.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
        }

        /// <summary>
        /// Wczytuje plik nagłówków dokumentów (IMPDOK) do ds.XIDokDoD. Wiersz za krótki trafia na listę błędnych i jest
        /// pomijany; wiersz, którego daty lub kwoty nie da się odczytać, przerywa plik (false).
        /// </summary>
        bool Wczytaj_i_Dopisz_DS_XIDOKDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            string[] wiersze;
            try
            {
                wiersze = WczytajWierszeTXT(plik);
            }
            catch (Exception ex)
            {
                // If the file cannot be read, only the exception message is recorded and no rows
                // are added.
                listBledneLinie.Add(ex.Message);
                return false;
            }
            reporter.RaportWiadomosc("Zapis danych z pliku " + plik.ToUpper() + Environment.NewLine + " Ilość wczytanych wierszy: " + wiersze.Length);
            // Holds the line being processed so that the catch block can report which line failed.
            string biezacy = "";
            try
            {
                foreach (string w in wiersze)
                {
                    biezacy = w;
                    string[] d = DajPola(w);
                    if (d.Length < MinPolDok)
                    {
                        listBledneLinie.Add("Wiersz jest za krótki (DOK) " + w);
                        continue;
                    }
                    DSObceSystemy.XIDokDoDRow r = ds.XIDokDoD.NewXIDokDoDRow();
                    // The issue date d[7] is required. An empty sale date or payment term falls
                    // back to the issue date.
                    r.WyczyscWierszXIDokDod(DajDate(d[7]), d[8].Length > 0 ? DajDate(d[8]) : DajDate(d[7]), d[9].Length > 0 ? DajDate(d[9]) : DajDate(d[7]));
                    r.RodzajDokumentow = d[0];
                    r.NrSystemu = d[1];
                    r.Rok = short.Parse(d[2]);
                    r.NrDokumentu = d[3];
                    r.Info1 = d[4];
                    r.Info2 = d[5];
                    r.Info3 = d[6];
                    r.Analityka = d[10];
                    r.NrPary = d[11];
                    r.Tresc = d[12];
                    r.KwotaBrutto = ParseDecimal(d[13]);
                    r.SyRejestru = d[14];
                    // A triple is read only when all three of its fields exist. For example, with
                    // 20 fields, triple 1 uses 15–17; triple 2 would need index 20, so fields
                    // 18–19 are ignored.
                    for (int i = 0; i < 9 && MinPolDok + 3 * i + 2 < d.Length; i++)
                    {
                        int n = MinPolDok + 3 * i;
                        // Columns are addressed by name with a suffix from 1 to 9, so those
                        // columns must exist in the table.
                        r["Netto" + (i + 1)] = ParseDecimal(d[n]);
                        r["ProcVAT" + (i + 1)] = short.Parse(d[n + 1]);
                        r["Vat" + (i + 1)] = ParseDecimal(d[n + 2]);
                    }
                    r.DataCzas = DateTime.Now;
                    // The duplicate check uses the same key and CzyZaksFK false, and it runs
                    // before the row is added. Because of that, the second copy of a document in
                    // the file is the one reported.
                    if (ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(r.Rok, r.RodzajDokumentow, r.NrSystemu, false, r.Info1, r.Info2, r.Info3, r.NrDokumentu) != null)
                    {
                        listBledneLinie.Add("Dokument powtórzony w pliku (DOK) " + w);
                        continue;
                    }
                    ds.XIDokDoD.AddXIDokDoDRow(r);
                }
            }
            catch (Exception ex)
            {
                // Rows added before the failing line stay in the dataset, even though the method
                // returns false.
                listBledneLinie.Add("Błędne dane w wierszu (DOK) " + biezacy + ": " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>Wczytuje plik walut dokumentów (IMPWAL): waluta, kurs i kwota w walucie nagłówka wczytanego już z IMPDOK</summary>
        bool Wczytaj_i_Dopisz_Walute_do_DS_XIDOKDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            string[] wiersze;
            try
            {
                wiersze = WczytajWierszeTXT(plik);
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(ex.Message);
                return false;
            }
            string biezacy = "";
            try
            {
                foreach (string w in wiersze)
                {
                    biezacy = w;
                    string[] d = DajPola(w);
                    if (d.Length < MinPolWal)
                    {
                        listBledneLinie.Add("Wiersz jest za krótki (WAL) " + w);
                        continue;
                    }
                    // The header is found by the same key that the header file used. A currency
                    // line whose header was not loaded into this dataset is reported and skipped.
                    var r = ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(short.Parse(d[2]), d[0], d[1], false, d[4], d[5], d[6], d[3]);
                    if (r == null)
                    {
                        listBledneLinie.Add("Brak nagłówka dokumentu dla waluty (WAL) " + w);
                        continue;
                    }
                    r.SyWal = d[7];
                    r.Kurs = ParseDecimal(d[8]);
                    // An empty rate date leaves the current DataKursu unchanged.
                    if (d[9].Length > 0) r.DataKursu = DajDate(d[9]);
                    r.BankKursu = d[10];
                    // An empty multiplier field defaults to 1.
                    r.PrzelicznikKursu = d[11].Length > 0 ? short.Parse(d[11]) : (short)1;
                    r.KwotaBruttoWal = ParseDecimal(d[12]);
                }
            }
            catch (Exception ex)
            {
                // Currency data applied from earlier lines stays on their headers.
                listBledneLinie.Add("Błędne dane w wierszu (WAL) " + biezacy + ": " + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Zapisuje wczytane dokumenty (z pozycjami), kontrahentów obcych i grupy dokumentów założone przy odczycie (FEPA)
        /// do bazy. Dokument, który już jest w bazie, nie jest zapisywany ponownie (komunikat na liście); false, gdy
        /// któregoś zapisu nie udało się wykonać.
        /// </summary>
        bool ZapiszDSdoBazy(DSObceSystemy ds, List<string> bledneLinie, IRaportPostepu reporter)
        {
            bool ok = true;
            foreach (DSObceSystemy.XIDokObceGrupyRow g in ds.XIDokObceGrupy)
            {
                // Only the first character of the group and subgroup strings is passed to the
                // existence check.
                if (!XIDokObceGrupy.CzyIstniejeGrupaPodgrupa(g.OkresO, g.GrupaDokRodzSystemu[0], g.PodgrupaNrSystemu[0]))
                    XIDokObceGrupy.DataRow2XIDokObceGrupy(g).Dopisz();
            }
            // Exceptions from the group and contractor writes are not caught here, so they leave
            // the method.
            foreach (DSObceSystemy.XSlKthObcyRow k in ds.XSlKthObcy)
            {
                if (!XSlKthObcy.CzyIstnieje(k.RdAnalityk, k.AnalitykaKlucz))
                    XSlKthObcy.DataRow2XSlKthObcy(k).Dopisz();
            }
            foreach (DSObceSystemy.XIDokDoDRow r in ds.XIDokDoD)
            {
                // The database check compares year, the first characters of type and system, and
                // the number. The Info fields, which are part of the dataset key, are not
                // compared.
                if (XIDokDoD.DajObiekt(r.Rok, r.RodzajDokumentow[0], r.NrSystemu[0], r.NrDokumentu) != null)
                {
                    bledneLinie.Add(string.Format("Dokument {0} {1}{2} {3} już jest w bazie - pominięto", r.Rok, r.RodzajDokumentow, r.NrSystemu, r.NrDokumentu));
                    continue;
                }
                try
                {
                    // The header is written before its positions. If a position write fails, the
                    // failure is reported for this document and the loop moves on to the next one.
                    XIDokDoD.DataRow2XIDokDoD(r).Dopisz();
                    // Positions are matched to the header on all seven key parts.
                    foreach (var p in ds.XIPozDoD.Where(p => p.Rok == r.Rok && p.RodzajDokumentow == r.RodzajDokumentow && p.NrSystemu == r.NrSystemu
                        && p.NrDokumentu == r.NrDokumentu && p.Info1 == r.Info1 && p.Info2 == r.Info2 && p.Info3 == r.Info3))
                        XIPozDoD.DataRow2XIPozDoD(p).Dopisz();
                }
                catch (Exception ex)
                {
                    bledneLinie.Add(string.Format("Błąd zapisu dokumentu {0}: {1}", r.NrDokumentu, ex.Message));
                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>Procent VAT ze stawki tekstowej ("23", "23%", "8,00"); stawka nieliczbowa (zw, np, oo) daje 0</summary>
        short DajProcVat(string stawka)
        {
            decimal d;
            // For example, "8,00%" becomes "8.00", which gives 8. Null becomes "", and a
            // non-numeric rate such as "zw" gives 0.
            string s = (stawka ?? "").Replace("%", "").Replace(',', '.').Trim();
            // Math.Round uses banker's rounding here, so "22.5" gives 22.
            return decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? (short)Math.Round(d) : (short)0;
        }

        /// <summary>
        /// Plik sprzedaży systemu VISION (korzeń "table" bez faktur zakupu): jego układu nie opisuje żaden plik programu,
        /// więc plik jest odrzucany z komunikatem.
        /// </summary>
        bool Wczytaj_i_Dopisz_XML_VISION_Sprzedaz_do_DS(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            // The file is not opened. The method only reports the file and returns false.
            listBledneLinie.Add("Nieobsługiwany układ pliku sprzedaży VISION: " + plik);
            return false;
        }

        /// <summary>
        /// Plik XML apteki (korzeń "dokumenty", format Kamsoft): nagłówki do ds.XIDokDoD (rodzaj S/Z z rodzaju dokumentu,
        /// system "K", kontrahent jako analityka, kwoty wg stawek z podsumowania), pozycje FK do ds.XIPozDoD (kwoty pozycji).
        /// </summary>
        bool Wczytaj_i_Dopisz_XML_KAMSOFT_do_DS_XIDOKDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            KamsoftApteka.dokumenty dok;
            try
            {
                // The whole file is deserialized at once. A missing file or invalid XML produces a
                // single message naming the file.
                using (var s = File.OpenRead(plik))
                    dok = (KamsoftApteka.dokumenty)new XmlSerializer(typeof(KamsoftApteka.dokumenty)).Deserialize(s);
            }
            catch (Exception ex)
            {
                listBledneLinie.Add(plik + ": " + ex.Message);
                return false;
            }
            // A missing document list is treated as empty.
            foreach (var d in dok.dokument ?? new KamsoftApteka.typdok[0])
            {
                var n = d.naglowek;
                // A document without a header is skipped, and no message is added.
                if (n == null) continue;
                var r = ds.XIDokDoD.NewXIDokDoDRow();
                // The sale date is used only when the serializer marks it as present. A missing or
                // MinValue payment term falls back to the issue date.
                r.WyczyscWierszXIDokDod(n.datawystawienia, n.datasprzedazySpecified ? n.datasprzedazy : n.datawystawienia,
                    n.terminplatnosci != null && n.terminplatnosci.termin != DateTime.MinValue ? n.terminplatnosci.termin : n.datawystawienia);
                r.Rok = (short)n.datawystawienia.Year;
                // Only the "zakup" type gives "Z". Every other document type gives "S".
                r.RodzajDokumentow = n.rodzajdokumentu == KamsoftApteka.typdoknaglowekRodzajdokumentu.zakup ? "Z" : "S";
                r.NrSystemu = "K";
                r.NrDokumentu = (n.nrdokumentu ?? "").Left(15);
                r.Info1 = (n.typdokumentu ?? "").Left(10);
                // A correction is marked with "K" in Info2.
                r.Info2 = n.czykorekta ? "K" : "";
                r.Analityka = n.kontrahent ?? "";
                r.Tresc = (n.pelnanazwa ?? n.nrdokumentu ?? "").Left(30);
                r.NrPary = r.NrDokumentu;
                int i = 0;
                decimal brutto = 0;
                // Gross is summed over every rate, but only the first nine rates fill columns. For
                // example, with 11 rates, rates 10 and 11 are added to gross only.
                foreach (var st in (d.podsumowaniefk == null ? null : d.podsumowaniefk.stawki) ?? new KamsoftApteka.typstawka[0])
                {
                    brutto += st.wartoscbrutto;
                    // The pre-increment makes the column suffix start at 1.
                    if (++i > 9) continue;
                    r["Netto" + i] = st.wartoscnetto;
                    r["ProcVAT" + i] = DajProcVat(st.stawkavat);
                    r["Vat" + i] = st.wartoscvat;
                }
                r.KwotaBrutto = brutto;
                r.DataCzas = DateTime.Now;
                // A document repeated within the file is skipped together with its positions.
                if (ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(r.Rok, r.RodzajDokumentow, r.NrSystemu, false, r.Info1, r.Info2, r.Info3, r.NrDokumentu) != null)
                {
                    listBledneLinie.Add("Dokument powtórzony w pliku: " + r.NrDokumentu);
                    continue;
                }
                // The header is added before its positions because each position row is
                // initialised from it.
                ds.XIDokDoD.AddXIDokDoDRow(r);
                // Numbering runs across the whole document, with one position row per amount. For
                // example, two positions with 2 and 1 amounts give 1, 2 and 3.
                int lp = 0;
                foreach (var poz in d.pozycjefk ?? new KamsoftApteka.typdokpozycjefkPozycjafk[0])
                {
                    foreach (var kw in poz.kwoty ?? new KamsoftApteka.typkwota[0])
                    {
                        var p = ds.XIPozDoD.NewXIPozDoDRow();
                        p.WyczyscWierszXIPozDod(r);
                        p.LpPozDok = ++lp;
                        p.Indeks = (kw.symbol ?? "").Left(20);
                        p.Kwota1 = kw.wartosc;
                        p.ProcVat = DajProcVat(kw.stawkavat);
                        // The text comes from the amount description, then from the position
                        // remarks, then falls back to "".
                        p.Tresc1 = (kw.opis ?? poz.uwagi ?? "").Left(40);
                        p.DataCzas = DateTime.Now;
                        ds.XIPozDoD.AddXIPozDoDRow(p);
                    }
                }
            }
            // Exceptions inside the document loop are not caught, so reaching this line means
            // every document was processed.
            return true;
        }
    }
}
