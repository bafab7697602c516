/*
 * Loads data from other systems into the DSObceSystemy dataset and adjusts VAT amounts on imported
 * document rows. Document headers are read from an Excel sheet into XIDokDoDExcel and copied
 * column by column into XIDokDoD, skipping rows whose key is already there. Contractor rows are
 * read from text files into XSlKthObcy, with a per-file cache of XNagObEw objects used to pad
 * account keys. DajProcVatIKwotyNettoVat sums a header's nine rate slots per VAT rate, and
 * WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto compares one rate's totals with its position
 * rows. Small differences are moved onto the position with the largest amount, and a net mismatch
 * can instead raise an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Konwersje;
using Infra.NFK.Pomocnicze;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.ObceSystemy
{
    public partial class CntrlObceSystemy
    {
        /// <summary>
        /// Dodanie rekordu do tabeli XIDokDoDZnaczniki
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="xd"></param>
        /// <param name="grupa"></param>
        /// <param name="znacznik"></param>
        private void DodajZnacznikDoDokumentu(DSObceSystemy ds, DSObceSystemy.XIDokDoDRow xd, string grupa, string znacznik)
        {
            // The tag row copies the document's full key from xd and is stamped with the logged-in
            // user's login and the local time.
            ds.XIDokDoDZnaczniki.AddXIDokDoDZnacznikiRow(xd.Rok, xd.RodzajDokumentow, xd.NrSystemu, xd.CzyZaksFK, xd.Info1, xd.Info2, xd.Info3, xd.NrDokumentu, xd.Analityka, xd.KluczGlowny, grupa, znacznik, upr.Login, DateTime.Now);
        }

        /// <summary>
        /// Metoda zwraca słownik procentów VAT z netto i kwotą vat w ramach danego procentu VAT - nagłówka dokumentu
        /// </summary>
        /// <param name="xd">XIDokDoDRow wprowadzony dokument</param>
        /// <returns>Słownik netto i vat w ramach wyliczonego procentu VAT nagłówka dokumentu</returns>
        public static Dictionary<short, NettoVatBrutto> DajProcVatIKwotyNettoVat(DSObceSystemy.XIDokDoDRow xd)
        {
            // wyliczanie kwot dla procentów VAT.
            Dictionary<short, NettoVatBrutto> Vat = new Dictionary<short, NettoVatBrutto>();
            // Each of the nine slots is handled the same way, and a slot whose rate is null is
            // skipped. Two slots with the same rate add into one entry, so ProcVAT1=23 (100/23)
            // and ProcVAT3=23 (50/11.5) give {23: Netto 150, Vat 34.5}.
            if (!xd.IsProcVAT1Null())
            {
                Int16 pVat = xd.ProcVAT1;
                NettoVatBrutto nvb;
                // The first slot with a given rate creates a zeroed entry, and later slots with
                // that rate fall through to the additions below.
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto {Netto = decimal.Zero, Vat = decimal.Zero};
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto1;
                nvb.Vat += xd.Vat1;
            }
            if (!xd.IsProcVAT2Null())
            {
                Int16 pVat = xd.ProcVAT2;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto2;
                nvb.Vat += xd.Vat2;
            }
            if (!xd.IsProcVAT3Null())
            {
                Int16 pVat = xd.ProcVAT3;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto3;
                nvb.Vat += xd.Vat3;
            }
            if (!xd.IsProcVAT4Null())
            {
                Int16 pVat = xd.ProcVAT4;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto4;
                nvb.Vat += xd.Vat4;
            }
            if (!xd.IsProcVAT5Null())
            {
                Int16 pVat = xd.ProcVAT5;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto5;
                nvb.Vat += xd.Vat5;
            }
            if (!xd.IsProcVAT6Null())
            {
                Int16 pVat = xd.ProcVAT6;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto6;
                nvb.Vat += xd.Vat6;
            }
            if (!xd.IsProcVAT7Null())
            {
                Int16 pVat = xd.ProcVAT7;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto7;
                nvb.Vat += xd.Vat7;
            }
            if (!xd.IsProcVAT8Null())
            {
                Int16 pVat = xd.ProcVAT8;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto8;
                nvb.Vat += xd.Vat8;
            }
            if (!xd.IsProcVAT9Null())
            {
                Int16 pVat = xd.ProcVAT9;
                NettoVatBrutto nvb;
                if (!Vat.TryGetValue(pVat, out nvb))
                {
                    nvb = new NettoVatBrutto { Netto = decimal.Zero, Vat = decimal.Zero };
                    Vat.Add(pVat, nvb);
                }
                nvb.Netto += xd.Netto9;
                nvb.Vat += xd.Vat9;
            }
            // A header with every rate slot null gives an empty dictionary. Brutto is never set
            // here.
            return Vat;
        }

        /// <summary>
        /// Metoda wylicza różnice pomiędzy netto i vat z kwot pozycji vat i kwotą z nagłówka netto i vat w ramach tego procentu i wylicza te różnice na
        /// pierwsze kwoty netto i vat w pozycjach z danym procentem vat jeżeli różnica w kwotach netto i vat jest mniejsza od 0.3
        /// </summary>
        /// <param name="procVat"></param>
        /// <param name="netto"></param>
        /// <param name="vat"></param>
        /// <param name="listaPozycjiDok"></param>
        /// <param name="sprawdzSumeNetto"></param>
        public static void WyliczZaokragleniaWartosciVatIBruttoWarunkowoNetto(short procVat, decimal netto, decimal vat, List<DSObceSystemy.XIPozDoDRow> listaPozycjiDok,  bool sprawdzSumeNetto = true, bool zaokraglijNetto = false)
        {
            // A header pair of zero net and zero VAT leaves the positions untouched, even if their
            // sums are not zero.
            if (netto == decimal.Zero && vat == decimal.Zero)   // dodatkowa ochrona przed pustymi treściami
                return;
            // jeżeli jest różnica netto i vat to wyliczamy je do pierwszych kwot netto i vat pozycji pasujących do procentu vat
           decimal skladNetto;
           decimal skladVat;
            skladNetto = 0.0M;
            skladVat = 0.0M;
            // Only positions with exactly this rate take part, and null Kwota1/Kwota2 count as
            // zero in the sums.
            var pozArr = listaPozycjiDok.Where(p => p.ProcVat == procVat).ToArray();
            foreach (var poz in pozArr)
            {
                skladNetto += poz.IsKwota1Null() ? 0.0M : poz.Kwota1;
                skladVat += poz.IsKwota2Null() ? 0.0M : poz.Kwota2;
            }
            // With zaokraglijNetto the net check cannot throw: the net gap is only adjusted.
            // Otherwise a mismatch may throw, and the VAT step below runs in both modes.
            if (zaokraglijNetto)
            {
                // wyliczamy wartość do zaokrąglenia nettto - nie vatu - ważniejsze netto a nie vat - ignorujemy sprawdzanie zgodności netto
                if (netto != skladNetto && Math.Abs(skladNetto) > 0.0M)
                {
                    // Requiring a non-zero net sum means at least one matching position exists, so
                    // Max and First have something to work on. Ties on the largest amount go to
                    // the earliest position in list order.
                    decimal mKwotaN = pozArr.Max(p => p.Kwota1);
                    var pozMaxNetto = pozArr.First(p => p.Kwota1 == mKwotaN);
                    // Example: header netto 100.00 and positions 33.33 + 33.33 + 33.33 = 99.99
                    // give a difference of -0.01, so the first 33.33 becomes 33.34. A gap of 0.30
                    // or more is left as it is.
                    decimal różnica = skladNetto - netto;
                    if (Math.Abs(różnica) < 0.3M)
                    {
                        pozMaxNetto.Kwota1 -= różnica;
                    }
                }
            }
            else
            {
                // With no matching positions, any non-zero header net is a mismatch here. The
                // message uses the first row of the whole list, which may have a different rate.
                if (sprawdzSumeNetto && netto != skladNetto)
                {
                    if (listaPozycjiDok.Count > 0)
                        throw new ApplicationException("Suma kwot netto z pozycji nagłówka nie zgadza się w dokumencie: " + listaPozycjiDok[0].NrDokumentu);
                    throw new ApplicationException("Suma kwot netto z pozycji nagłówka nie zgadza się - brak pozycji");
                }
            }
            // This runs in both modes. Example: position VAT sum 23.01 against header VAT 23.00
            // gives a difference of 0.01, which is taken off the position with the largest Kwota2.
            if (vat != skladVat && Math.Abs(skladVat) > 0.0M)
            {
                decimal mKwotaV = pozArr.Max(p => p.Kwota2);
                var pozMaxVat = pozArr.First(p => p.Kwota2 == mKwotaV);
                decimal różnica = skladVat - vat;
                if (Math.Abs(różnica) < 0.3M)
                {
                    pozMaxVat.Kwota2 -= różnica;
                    // Kwota3 is lowered by the same difference only when it holds a non-zero
                    // value, so a null or zero Kwota3 stays as it is.
                    if (!pozMaxVat.IsKwota3Null() && pozMaxVat.Kwota3 != decimal.Zero)
                    {
                        pozMaxVat.Kwota3 -= różnica;
                    }
                }
            }
         }

        /// <summary>
        /// Metoda wczytuje dane z pliku EXCELA do zbioru danych i zapisuje do bazy danych
        /// </summary>
        /// <param name="plik">ścieżka do pliku z danymi</param>
        /// <param name="ds">zbiorze danych</param>
        /// <param name="listBledneLinie">lista nieprawidłowych wierszy</param>
        /// <param name="reporter">raportowanie na terminalu</param>
        /// <returns></returns>
        private bool Wczytaj_i_Dopisz_EXCEL_do_DS_XIDOKDOD(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            string ścieżkaBD = plik;
            bool wynik;
            wynik = true;
            // A path ending in XLS (any case) opens with the "Excel 8.0" properties, and any other
            // ending uses "12.0 Xml". HDR=YES treats the sheet's first row as column names.
            DostepBd db =  FabrykaDostepu.DajDostepBd(
                String.Format(
                    "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties = \"Excel {1};HDR=YES\"; ",
                    ścieżkaBD, 
                    ścieżkaBD.ToUpper().EndsWith("XLS") ? "8.0" : "12.0 Xml"));
            

            // All sheet rows are loaded into XIDokDoDExcel first. The row count in the report
            // message below is taken from that table.
            XIDokDoD.DajWszystkoExcel(ds, db);
            reporter.RaportWiadomosc(String.Format("Zapis danych z pliku {0}{1} Ilość wczytanych wierszy: {2}", ścieżkaBD.ToUpper(), Environment.NewLine, ds.XIDokDoDExcel.Count().ToString()));
            try
            {
                foreach (DSObceSystemy.XIDokDoDExcelRow köw in ds.XIDokDoDExcel.Rows)
                {
                    // Sheet rows with an empty or missing document number are ignored.
                    if (!String.IsNullOrEmpty(köw.NrDokumentu))
                    {
                        DSObceSystemy.XIDokDoDRow xd = ds.XIDokDoD.NewXIDokDoDRow();
                        // Columns are copied by position, so the first columns of XIDokDoD must
                        // line up in order and type with those of XIDokDoDExcel.
                        for (int ki = 0; ki < ds.XIDokDoDExcel.Columns.Count; ki++)
                        {
                            if (ds.XIDokDoDExcel.Columns[ki].DataType == Type.GetType("System.String"))
                            {
                                xd[ki] = köw[ki].ToString();
                                // In string columns the text "NULL", in any letter case, becomes a
                                // null value instead of a literal string.
                                if (xd[ki].ToString().ToUpper() == "NULL")
                                {
                                    xd[ki] = null;
                                }
                            }
                            else
                            {
                                xd[ki] = köw[ki];
                            }
                        }
                        // The duplicate check always looks for CzyZaksFK = false, whatever value
                        // the sheet row carries. Only the first sheet row with a given key is
                        // added.
                        if (ds.XIDokDoD.FindByRokRodzajDokumentowNrSystemuCzyZaksFKInfo1Info2Info3NrDokumentu(
                                 xd.Rok, xd.RodzajDokumentow, xd.NrSystemu, false, xd.Info1, xd.Info2, xd.Info3,
                                 xd.NrDokumentu) == null)
                        {
                            ds.XIDokDoD.AddXIDokDoDRow(xd);
                        }
                    }
                }
            }
            catch (Exception bl)
            {
                // Any failure stops the whole import and returns false with the message. Rows
                // already added before the failure stay in ds.XIDokDoD.
                listBledneLinie.Add(bl.Message);
                wynik = false;
                return wynik;
            }
            return wynik;
        }

        /// <summary>
        /// Metoda sprawdza poprawność informacji o kontrahencie i czy taki kontrahent istnieje
        /// </summary>
        /// <param name="sySlow"></param>
        /// <param name="kluczNIP"></param>
        /// <param name="ds"></param>
        /// <param name="syKth"></param>
        /// <returns></returns>
        private bool CzyJestKontrahent(string sySlow, string kluczNIP, DSObceSystemy ds, ref string syKth)
        {
            // There are three lookups in order: XSlKthInfo under the "901KluczObcy" info key, then
            // the in-memory XSlKthObcy table, then XSlKthObcy.CzyIstnieje. Both arguments are
            // trimmed and may be null.
            bool czyJest = false;
            // zamieniono sprawdzanie pliku XSlIlocznikiSl na XSlKthInfo - 06 02 2014
            XSlKthInfo sKi = XSlKthInfo.DajObiektDlaSyInfo(sySlow?.Trim(), "901KluczObcy", kluczNIP?.Trim());
            if (sKi != null)
            {
                czyJest = true;
                // Only the XSlKthInfo hit fills syKth. A match found by the two later checks
                // returns true and leaves the caller's syKth unchanged.
                syKth = sKi.syKth?.Trim();
            }
            else
            {
                if (ds.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(sySlow?.Trim(), kluczNIP?.Trim()) != null)
                {
                    czyJest = true;
                }
                if (czyJest == false)
                {
                    if (XSlKthObcy.CzyIstnieje(sySlow?.Trim(), kluczNIP?.Trim()))
                    {
                        czyJest = true;
                    }
                }
            }
            return czyJest;
        }

        /// <summary>
        /// Metoda wczytuje pliki *.txt z danymi kontrahentów z innych systemów do zbioru danych przekazanego w parametrze
        /// </summary>
        /// <param name="plik">ścieżka do pliku</param>
        /// <param name="ds">zbiór danych do wczytania</param>
        /// <param name="listBledneLinie">lista nieprawidłowych wierszy</param>
        /// <param name="reporter">raportowanie w terminalu</param>

        private bool Wczytaj_i_Dopisz_DS_XSLKTHOBCY(string plik, DSObceSystemy ds, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            bool wynik;
            wynik = true;
            string[] wierszeTxt = null;
            try
            {
                // odczyt formatu dla formy
                string format;
                FileStream fs = new FileStream(plik, FileMode.Open, FileAccess.Read);
                // The lowercased parameter value "windows-1250" selects code page 1250 and "latin"
                // selects LatinEncoding. Any other value, including the default "Mazovia", falls
                // back to MazoviaEncoding.
                format = FKParGlob.DajWartoscParametru(okres.okresO, "021ImpKthFormat", "Mazovia");
                format = format.ToLower();
                Encoding enkodowanieSłownikaP;
                if (format == "windows-1250")
                {
                    enkodowanieSłownikaP = Encoding.GetEncoding(1250);
                }
                else if (format == "latin")
                {
                    enkodowanieSłownikaP = new LatinEncoding();
                }
                else
                {
                    enkodowanieSłownikaP = new MazoviaEncoding();
                }
                StreamReader sr = new StreamReader(fs, enkodowanieSłownikaP);

                // Lines are split on both the platform newline and a bare "\n", and blank lines
                // are dropped. They are therefore not counted in the report and never reach the
                // bad-line list.
                wierszeTxt = sr.ReadToEnd().Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);
                sr.Close();
                fs.Close();
            }
            catch (Exception bl)
            {
                // A read or decode failure returns false before any row is parsed.
                listBledneLinie.Add(bl.Message);
                wynik = false;
                return wynik;
            }
            reporter.RaportWiadomosc(String.Format("Zapis danych z pliku {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, wierszeTxt.Length));
            // przygotuj sobie słownik XNagObEw
            Dictionary<string, XNagObEw> DSNagOb = new Dictionary<string, XNagObEw>();

            // uzupełnij XTabKonwXNagObEw
            XTabKonwXNagObEw.DajWszystko(ds);

            try
            {
                foreach (string linia in wierszeTxt)
                {
                    string[] pole;
                    // podział linii na pola - z separatorem '|' lub bez
                    if (linia.Contains("|"))
                    {
                        // Fields are trimmed in both branches. Lines without a pipe are split into
                        // fields by DajWierszIKTHTXTBezPipy.
                        pole = linia.Split('|').Select(poz => poz.Trim()).ToArray();
                    }
                    else
                    {
                        pole = DajWierszIKTHTXTBezPipy(linia).Select(poz => poz.Trim()).ToArray();
                    }
                    // Fields 0 to 13 are required, so a shorter line is recorded verbatim in
                    // listBledneLinie and skipped without changing the result.
                    if (pole.Length < 14)
                    {
                        listBledneLinie.Add(linia);
                        continue;
                    }
                    DSObceSystemy.XSlKthObcyRow sKth = ds.XSlKthObcy.NewXSlKthObcyRow();
                    sKth.RdAnalityk = pole[0];
                    // znajdź okres Ob dla okresu danego rozliczeniowego
                    string okresOb = DajSySlow(sKth.RdAnalityk?.Trim(), ds);
                    // szukaj w słowniku okresu sprawozdawczego XNagObEw argument 1 to RdAnalityk
                    if (!DSNagOb.ContainsKey(okresOb?.Trim()))
                    {
                        // Each period key is looked up once per file and cached in DSNagOb. If the
                        // lookup fails, the line is reported, the result becomes false, and the
                        // loop goes on with the next line.
                        var nagOb = XNagObEw.DajXNagObEw(okresOb?.Trim());
                        if (nagOb == null)
                        {
                            listBledneLinie.Add("Brak w XNagObEw - " + okresOb?.Trim());
                            wynik = false;
                            continue;
                        }
                        DSNagOb.Add(okresOb?.Trim(), nagOb);
                    }
                    XNagObEw NagOb;
                    NagOb = DSNagOb[okresOb?.Trim()];
                    // długość symbol użytkownika wyliczona z tej informacji - trzeba by uzupełnić o brakujące zera.
                    sKth.AnalitykaKlucz = pole[1];
                    // uzupełnienia zerowe
                    if (pole[1].Length <= 7)
                    {
                        // Keys of seven characters or fewer are passed to DopZerami with
                        // dlSymbUzyt from the cached period header, so the stored key depends on
                        // that length. Longer keys are kept as read.
                        sKth.AnalitykaKlucz = Strings.DopZerami(sKth.AnalitykaKlucz?.Trim(), NagOb.dlSymbUzyt);
                    }

                    // The padded key is used for the duplicate check. A contractor already in the
                    // table, or repeated later in the file, keeps its first row.
                    if (ds.XSlKthObcy.FindByRdAnalitykAnalitykaKlucz(
                            sKth.RdAnalityk?.Trim(), sKth.AnalitykaKlucz?.Trim()) == null)
                    {
                        sKth.NazwaSkr = pole[2]?.Trim();
                        sKth.Nazwa1 = pole[3]?.Trim();
                        sKth.Nazwa2 = pole[4]?.Trim();
                        sKth.Nazwa3 = pole[5]?.Trim();
                        sKth.Nazwa4 = "";
                        sKth.Miejscowosc = pole[6]?.Trim();
                        sKth.KodPocztowy = pole[7]?.Trim();
                        sKth.Ulica = pole[8]?.Trim();
                        sKth.Bank1 = pole[9]?.Trim();
                        sKth.Bank2 = pole[10]?.Trim();
                        sKth.KontoBankowe = pole[11]?.Trim();
                        sKth.NIP = pole[12]?.Trim();
                        sKth.Regon = pole[13]?.Trim();
                        // zmiana na pesel
                        if (pole.Length > 14)
                        {
                            // Field 14 is optional and becomes an empty PESEL when absent.
                            sKth.Pesel = pole[14]?.Trim();
                        }
                        else
                        {
                            sKth.Pesel = "";
                        }

                        // The country code comes from field 16, so a line needs at least 17 fields
                        // for it. Field 15 is not read at all.
                        if (pole.Length > 16)
                        {
                            try
                            {
                                sKth.SyKraj = pole[16]?.Trim();
                            }
                            catch
                            {
                                sKth.SyKraj = "";
                            }
                        }
                        // Every row written in one run gets its own current local time.
                        sKth.DataCzas = DateTime.Now;
                        ds.XSlKthObcy.AddXSlKthObcyRow(sKth);
                    }
                }
            }
            catch (Exception bl)
            {
                // An exception on any line ends the loop and returns false. Contractor rows added
                // before it remain in ds.XSlKthObcy.
                listBledneLinie.Add(bl.Message);
                wynik = false;
                return wynik;
            }
            return wynik;
        }
    }
}
