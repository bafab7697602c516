/*
 * Imports tab-separated text exports into the accounting system. The contractor import writes
 * contractors, cities, banks and bank accounts straight away through their Dopisz methods. The
 * document imports only stage header rows (XIDokDoD) and position rows (XIPozDoD, XIPozDoDObEw) in
 * the DSObceSystemy dataset passed in. Every import reads the whole file, splits lines on tabs,
 * trims each field, reports the line count and records problems in listBledneLinie. The header
 * import must run on a dataset before the matching position import, because positions find their
 * header among the dataset's XIDokDoD rows. Sales versus purchase is decided from the file name,
 * and the constructor's login and period are shared by all methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Infra.Bezpieczenstwo;
using Infra.Konwersje;
using Infra.XInfra;
using Infra.Standardy;

namespace Infra.NFK.ObceSystemy.FEPA
{
    /// <summary>
    /// Holds only the three constructor values, so one instance can run several imports in a row;
    /// each import starts from its own file and the dataset it is given.
    /// </summary>
    public class Importer
    {
        /// <summary>
        /// Its Login is stamped as operator on every row this class creates, both in the database
        /// and in the dataset.
        /// </summary>
        private Uprawnienia upr;
        private readonly CntrlObceSystemy cntrl;
        /// <summary>
        /// okres.okresO selects the period for FKParGlob parameters and for the XIDokObceObiekty
        /// lookups; the header import additionally takes a separate xokres that only fills the new
        /// group rows.
        /// </summary>
        private XOkresy okres;

        /// <summary>
        /// Stores references only; nothing is read or written until an import method runs.
        /// </summary>
        public Importer(Uprawnienia upr, CntrlObceSystemy cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        #region Slowniki
        /// <summary>
        /// Reads a contractor file and, line by line, creates each contractor that does not yet
        /// exist, together with its city, and then its bank and bank account. Writes go out through
        /// Dopisz as each line is processed, so rows written before an exception are not rolled
        /// back by this method. Returns false only when the file cannot be read or an exception
        /// escapes the line loop; lines that are too short are listed but still leave the result
        /// true.
        /// </summary>
        public bool Wczytaj_i_Dopisz_Baza_XSLKTH_FEPA(string plik, List<string> listBledneLinie, IRaportPostepu reporter)
        {
            bool blad = true; // True - nie ma błędów
            string[] txtLines = null;
            string SyKlienta;
            string SyDostawcy;
            XNagObEw ewidencjaKlienci;
            XSlKth kth;

            try
            {
                // wczytanie zawartości pliku
                FileStream strumien = new FileStream(plik, FileMode.Open, FileAccess.Read);
                // Encoding.Default decodes with the platform's default encoding; no encoding is
                // detected from the file's own bytes.
                StreamReader reader = new StreamReader(strumien, Encoding.Default);
                // Splitting on both CRLF and bare LF accepts either line ending;
                // RemoveEmptyEntries drops blank lines, so the count reported below is of
                // non-empty lines only.
                txtLines = reader.ReadToEnd().Split(new string[] { Environment.NewLine, "\n" },
                    StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                strumien.Close();
            }
            catch (Exception e)
            {
                // On a read failure the exception message is the only entry added, and no line is
                // processed.
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            // The file name is shown upper-cased with the number of non-empty lines read.
            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, txtLines.Length.ToString()));

            Dictionary<string, XNagObEw> dicKlienci = new Dictionary<string, XNagObEw>();

            // The supplier and customer evidence symbols are read once per file from FKParGlob for
            // the constructor's period, and every line reuses them.
            SyDostawcy = FKParGlob.DajWartoscParametru(okres.okresO, "010FEPADostawcy", "KB");
            SyKlienta = FKParGlob.DajWartoscParametru(okres.okresO, "010FEPAOdbiorcy", "KA");

            try
            {
                foreach (string oLine in txtLines)
                {
                    // Fields stay positional: an empty column still occupies its index, and
                    // surrounding spaces are trimmed from each field.
                    string[] wiersz = oLine.Split('\t').Select(poz => poz.Trim()).ToArray();

                    // Index 19 (the bank account) is the highest index read, so any shorter line
                    // goes raw into the error list and is skipped without changing the result.
                    if (wiersz.Length < 20)
                    {
                        listBledneLinie.Add(oLine);
                        continue;
                    }
                    // Lines with "ERPLAST" in the second field are skipped without any entry in
                    // the error list.
                    if (wiersz[1] == "ERPLAST")
                        continue;

                    // Stays false if the country lookup below throws.
                    bool czyUE = false;

                    string l = wiersz[0];
                    // "L" selects the supplier evidence with kind 'D' and "K" the customer
                    // evidence with kind 'O'; any other first field leaves the symbol empty and
                    // the kind 'W'.
                    string SyEwidKth = ""; char RodzajKth = 'W';

                    switch (wiersz[0])
                    {
                        case "L":
                            SyEwidKth = SyDostawcy;
                            RodzajKth = 'D';
                            break;
                        case "K":
                            SyEwidKth = SyKlienta;
                            RodzajKth = 'O';
                            break;
                    }

                    // When both parameters name the same evidence, every contractor gets kind 'W'
                    // whatever its L/K marker.
                    if (SyDostawcy == SyKlienta)
                        RodzajKth = 'W';

                    // The evidence header supplies dlSymbUzyt, the width used to pad the
                    // contractor symbol.
                    ewidencjaKlienci = XNagObEw.DajXNagObEw(SyEwidKth);

                    // Zero-padding to the evidence width, e.g. width 6 and "123" gives "000123"; a
                    // null width becomes 0 and leaves the symbol as is, and PadLeft never shortens
                    // a longer symbol.
                    string SyKartAn = wiersz[2].PadLeft(ewidencjaKlienci.dlSymbUzyt.GetValueOrDefault(), '0');
                    string SkrotKth = wiersz[18];
                    // The two name fields are joined here and later cut into six 35-character
                    // parts for the contractor constructor.
                    string NazwaKth = wiersz[3] + " " + wiersz[4];

                    string KodKraj = wiersz[6];
                    // An empty country field is treated as Poland.
                    if (string.IsNullOrEmpty(KodKraj)) KodKraj = "PL";
                    string KomentarzKodPocztowy = wiersz[7];
                    string m = wiersz[8];
                    string adres_calosc = wiersz[9];
                    string naz_naglowka_dok = wiersz[10];
                    string terminy_platn = wiersz[11];
                    string NrNip = wiersz[12];
                    string kod_waluty = wiersz[13];
                    string nrKontaBankowego = wiersz[19];

                    try
                    {
                        // "PL" counts as EU without a lookup; other codes ask XPanstwa, and any
                        // exception from that lookup is swallowed and leaves czyUE false.
                        czyUE = KodKraj == "PL" || XPanstwa.DajObiekt(KodKraj).czyUE;
                    }
                    catch { }

                    // Padding to 210 = 6 × 35 keeps every Substring in the XSlKth constructor in
                    // range; characters beyond position 210 of a longer name are not passed on.
                    NazwaKth = NazwaKth.PadRight(210);

                    string Miasto;
                    string NrDomu;
                    string NrLokalu;

                    // The address is split on single spaces. Tokens before the first digit-led
                    // token (from the second token on) go to Miasto, that token becomes NrDomu
                    // (split at '/' into NrDomu and NrLokalu), and later non-digit tokens are
                    // appended to NrDomu. Example "Polna 12/4 A": Miasto "Polna", NrDomu "12 A",
                    // NrLokalu "4".
                    string[] aK = adres_calosc.Split(' ');
                    Miasto = "";
                    NrDomu = "";
                    NrLokalu = "";
                    try
                    {
                        for (int i = 0; i < aK.Length; i++)
                        {
                            string pozycja = aK[i];
                            // The first token is never taken as a number, so an address starting
                            // with a digit keeps it in Miasto; a later digit-led token replaces
                            // NrDomu, e.g. "Polna 12 14" ends with NrDomu "14".
                            if (i > 0 && char.IsDigit(pozycja[0]))
                            {
                                if (pozycja.Contains("/"))
                                {
                                    // Only the first two '/' parts are used: "12/4/1" gives 12 and
                                    // 4, and "12/" gives an empty NrLokalu.
                                    string[] czErporest = pozycja.Split('/');
                                    NrDomu = czErporest[0];
                                    NrLokalu = czErporest[1];
                                }
                                else
                                {
                                    NrDomu = pozycja;
                                }
                            }
                            else if (NrDomu.Length > 0)
                            {
                                NrDomu = NrDomu + " " + pozycja;
                                NrDomu = NrDomu.Trim();
                            }
                            else
                            {
                                Miasto = Miasto + " " + pozycja;
                                Miasto = Miasto.Trim();
                            }
                        }
                    }
                    catch
                    {
                        // An empty token (two spaces in a row) makes pozycja[0] throw; the raw
                        // address then goes to Miasto, while NrDomu and NrLokalu keep whatever was
                        // parsed before the throw.
                        Miasto = adres_calosc;
                    }
                    // Lengths are cut to 50, 10 and 10 characters before the contractor is built.
                    if (Miasto.Length > 50)
                        Miasto = Miasto.Substring(0, 50);

                    if (NrDomu.Length > 10)
                        NrDomu = NrDomu.Substring(0, 10);
                    if (NrLokalu.Length > 10)
                        NrLokalu = NrLokalu.Substring(0, 10);

                    // Contractors are looked up by evidence and symbol; an existing one is kept as
                    // it is, and only a missing one is created in the else branch.
                    kth = XSlKth.DajObiekt(SyEwidKth, SyKartAn);
                    if (kth != null)
                    {
                        if (kth.nIP != NrNip.Replace("PL", ""))
                        {
                        }
                    }
                    else
                    {

                        // The postal city is looked up by the postal-code comment; when there is
                        // none, it falls back to the address city number further down.
                        int nrmiastapocztowy = 0;
                        if (!string.IsNullOrEmpty(KomentarzKodPocztowy))
                        {
                            XSlMiast miastopocztowe = XSlMiast.DajObiektPoKomentarzKodPoczt(KomentarzKodPocztowy);
                            if (miastopocztowe != null)
                            {
                                nrmiastapocztowy = miastopocztowe.nrMiasta;
                            }
                        }

                        int NrMiasta = 0;
                        // A negative result is handled as not found, and a new city row is written
                        // with the next number from DajNumerKolejny.
                        NrMiasta = XSlMiast.SzukajNMiastaWKraj(m, KodKraj);

                        if (NrMiasta < 0)
                        {
                            XSlMiast nMiasto = new XSlMiast();
                            nMiasto.nrMiasta = nMiasto.DajNumerKolejny();
                            // Name and key are cut to 30 and 50 characters by LimitLength before
                            // the city is written.
                            nMiasto.nMiasta = m.LimitLength(30);
                            nMiasto.syKraj = KodKraj;
                            nMiasto.nazwaKlucz = XSlMiast.ObliczNazwaKlucz(m).LimitLength(50);
                            nMiasto.komentarzKodPoczt = KomentarzKodPocztowy;
                            nMiasto.oper = upr.Login;
                            nMiasto.dataCzas = DateTime.Now;
                            nMiasto.Dopisz();

                            NrMiasta = nMiasto.nrMiasta;
                        }
                        // With no postal match, the postal city and the address city are the same
                        // number.
                        if (nrmiastapocztowy == 0)
                            nrmiastapocztowy = NrMiasta;

                        // Replace("PL", "") removes every "PL" in the NIP, not only a leading one;
                        // the raw NIP is passed as the EU VAT number only when czyUE is true,
                        // which includes Poland.
                        kth = new XSlKth(SyEwidKth, SyKartAn, RodzajKth, KodKraj, SkrotKth.ToUpper(),
                            NazwaKth.Substring(0, 35).Trim(), NazwaKth.Substring(35, 35).Trim(),
                            NazwaKth.Substring(70, 35).Trim(), NazwaKth.Substring(105, 35).Trim(),
                            NazwaKth.Substring(140, 35).Trim(), NazwaKth.Substring(175, 35).Trim(),
                            KomentarzKodPocztowy,
                            nrmiastapocztowy,
                            NrMiasta,
                            Miasto,
                            NrDomu,
                            NrLokalu,
                            "P",
                            true,
                            NrNip.Replace("PL", ""),
                            NrNip.Replace("PL", ""),
                            (czyUE ? NrNip : ""),
                            "",
                            "",
                            upr.Login,
                            DateTime.Now,
                            upr.Login,
                            DateTime.Now);
                        kth.Dopisz();
                    }

                    // Spaces are removed first, so a grouped account such as "12 3456 ..." still
                    // reaches 26 characters; any other length, or an empty field, skips the bank
                    // part.
                    nrKontaBankowego = nrKontaBankowego.Replace(" ", "");
                    if (!string.IsNullOrEmpty(nrKontaBankowego) && nrKontaBankowego.Length == 26)
                    {
                        // The call gets start 2 and length 8; in a 26-digit Polish account number
                        // those positions follow the two check digits and hold the bank's sort
                        // code.
                        string nrBanku = nrKontaBankowego.Substr(2, 8, false);

                        // jeżeli nie ma takiego konta, to dodajemy
                        if (!XKontaBankowe.CzyIstnieje(SyEwidKth, SyKartAn, KodKraj, nrBanku, nrKontaBankowego))
                        {
                            try
                            {

                                // A missing bank row is created with only its number, country and
                                // operator filled, so the account below can refer to it.
                                if (!XSlBank.CzyIstnieje(nrBanku))
                                {
                                    XSlBank bankKth = new XSlBank(nrBanku, KodKraj, "", "", "", "99BBBBBBBB9999999999999999", "", "", 0, "", "", upr.Login, DateTime.Now);
                                    bankKth.Dopisz();
                                }

                                // The account is created with currency "PLN" for every contractor.
                                XKontaBankowe nowykonto = new XKontaBankowe(SyEwidKth, SyKartAn,
                                    KodKraj, nrBanku, nrKontaBankowego, "RBF", true, "PLN", true, null,
                                    true, SyKartAn, null, null, "",
                                    upr.Login, DateTime.Now);

                                nowykonto.Dopisz();
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // An exception here stops the loop, so later lines are not processed while earlier
                // lines stay written.
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            return blad;
        }
        #endregion

        #region Dokumenty
        /// <summary>
        /// Stages invoice headers from a sales or purchase header file, converting amounts to PLN
        /// by the file's rate. Lines with fewer than 52 fields are reported and skipped.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPA(string plik, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
        {
            bool blad = true; // True - nie ma błędów
            string[] txtLines = null;

            string SyKlienta;
            string SyDostawcy;
            XNagObEw ewidencjaKlienci;
            try
            {
                // wczytanie zawartości pliku
                FileStream strumien = new FileStream(plik, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(strumien, Encoding.Default);
                txtLines = reader.ReadToEnd().Split(new string[] { Environment.NewLine, "\n" },
                    StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                strumien.Close();
            }
            catch (Exception e)
            {
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            // Also the only progress message; no per-line progress is reported.
            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, txtLines.Length.ToString()));

            SyDostawcy = FKParGlob.DajWartoscParametru(okres.okresO, "010FEPADostawcy", "KB");
            SyKlienta = FKParGlob.DajWartoscParametru(okres.okresO, "010FEPAOdbiorcy", "KA");
            // Starts as the customer evidence; purchase rows switch it to the supplier evidence
            // before Analityka is padded.
            ewidencjaKlienci = XNagObEw.DajXNagObEw(SyKlienta);

            try
            {
                 // The file is treated as sales when its name contains "faheadsp" in any letter
                 // case; any other name is treated as purchase.
                 bool czyPlikSprzedażowy = new FileInfo(plik).Name.ToLowerInvariant().Contains("faheadsp");

                foreach (string oLine in txtLines)
                {
                    string[] wiersz = oLine.Split('\t').Select(poz => poz.Trim()).ToArray();

                    // Index 51 (Info4) is the highest index read, so shorter lines are listed and
                    // skipped while the result stays true.
                    if (wiersz.Length < 52)
                    {
                        listBledneLinie.Add("Za mało pól w linii: " + oLine);
                        continue;
                    }

                    DSObceSystemy.XIDokDoDRow dokrw = ds.XIDokDoD.NewXIDokDoDRow();

                    string SposobZaplaty = "";

                    DateTime dataW;
                    // Dates must be exactly dd.MM.yyyy, e.g. "05.03.2024"; "5.3.2024" fails, and a
                    // failure leaves DateTime.MinValue without any report.
                    bool isConvW = DateTime.TryParseExact(wiersz[5], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataW);

                    // Data sprzedaży
                    DateTime dataSprzedaz;
                    bool isConvSPRZ = DateTime.TryParseExact(wiersz[6], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataSprzedaz);

                    // Termin platnosci
                    DateTime dataPLT;
                    bool isConvPLT = DateTime.TryParseExact(wiersz[7], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataPLT);


                    // Rok is the year of the earlier of sale and issue date, e.g. issued
                    // 02.01.2025 and sold 30.12.2024 gives 2024; an unparsed date is MinValue and
                    // makes Rok 1.
                    dokrw.Rok = (short)(dataSprzedaz < dataW ? dataSprzedaz.Year : dataW.Year);

                    if (czyPlikSprzedażowy)
                    {
                        dokrw.RodzajDokumentow = "S";
                        SposobZaplaty = "Sprzedaż";
                    }
                    else
                    {
                        dokrw.RodzajDokumentow = "Z";
                        SposobZaplaty = "Zakup";
                    }

                    // The system number splits documents into four groups: "L" → 1, "IE" → 2, "EU"
                    // → 3, anything else → 4.
                    switch (wiersz[4])
                    {
                        case "L":
                            dokrw.NrSystemu = "1";
                            break;
                        case "IE":
                            dokrw.NrSystemu = "2";
                            break;
                        case "EU":
                            dokrw.NrSystemu = "3";
                            break;
                        default:
                            dokrw.NrSystemu = "4";
                            break;
                    }


                    DateTime? kurs_daty = null;

                    string Dekretacja;
                    string NrDok;
                    string OznaczenieDok;
                    string TresciDod;

                    if (czyPlikSprzedażowy)
                    {
                        Dekretacja = string.Empty;
                        NrDok = wiersz[1];
                        // For sales the pair marker is number "/" year minus 2000, e.g. "FS12" in
                        // 2024 gives "FS12/24".
                        OznaczenieDok = string.Format("{0}/{1}", wiersz[1], dokrw.Rok - 2000);

                        StringBuilder TrescDodatkowa = new StringBuilder();
                        // Documents outside system 1 get the rate date (field 11) and table (field
                        // 48) in the extra text.
                        if (dokrw.NrSystemu != "1")
                        {
                            TrescDodatkowa.AppendFormat("Data kursu {0} tab {1}", wiersz[11], wiersz[48]);
                        }
                        if (wiersz[45].Length > 0)
                        {
                            TrescDodatkowa.Append(" Storno dok. " + wiersz[45]);
                        }
                        // A discount note is added whenever the days field is not exactly "0",
                        // which includes an empty field.
                        if (wiersz[26] != "0")
                            TrescDodatkowa.AppendFormat(" Skonto1 : {0} dni {1} % kwota - {2}", wiersz[26], wiersz[27], wiersz[28]);
                        if (wiersz[29] != "0")
                            TrescDodatkowa.AppendFormat(" Skonto2 : {0} dni {1} % kwota - {2}", wiersz[29], wiersz[30], wiersz[31]);
                        TresciDod = TrescDodatkowa.ToString();
                    }
                    else
                    {
                        DateTime kurs_dat;
                        // Only purchase documents try to set DataWplywu, and only when field 11
                        // parses exactly; sales rows never set it.
                        if (DateTime.TryParseExact(wiersz[11], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out kurs_dat))
                        {
                            kurs_daty = kurs_dat;
                        }

                        // For purchases the first data field becomes Info3, and the position
                        // import finds purchase headers by that value, not by document number.
                        Dekretacja = wiersz[1];
                        NrDok = wiersz[3];
                        OznaczenieDok = wiersz[3];
                        TresciDod = wiersz[1];
                    }

                    // One group row per document kind and system number pair; the check counts all
                    // rows already in the dataset, so groups staged by an earlier call on the same
                    // ds are not duplicated.
                    if (ds.XIDokObceGrupy.Where(g => g.GrupaDokRodzSystemu == dokrw.RodzajDokumentow && g.PodgrupaNrSystemu == dokrw.NrSystemu).Count() == 0)
                    {
                        // podgrupy dokumentów
                        DSObceSystemy.XIDokObceGrupyRow igrow = ds.XIDokObceGrupy.NewXIDokObceGrupyRow();
                        igrow.OkresO = (short)xokres.okresO;
                        igrow.GrupaDokRodzSystemu = dokrw.RodzajDokumentow;
                        igrow.PodgrupaNrSystemu = dokrw.NrSystemu; ;
                        igrow.OdDnia = xokres.dataOd;
                        // E.g. a sales row in system 2 gives "Sprzedaż FEPA -2".
                        igrow.NazwaGrupyDokumentow = string.Format("{0} FEPA -{1}", SposobZaplaty, dokrw.NrSystemu);
                        igrow.PoziomDekretacji = "2";
                        igrow.CzyDekretacjaWgPozycji = true;

                        // Sales groups use the customer evidence and purchase groups the supplier
                        // evidence, matching the evidence used for Analityka.
                        if (dokrw.RodzajDokumentow == "S")
                            igrow.SySlowKth = SyKlienta;
                        if (dokrw.RodzajDokumentow == "Z")
                            igrow.SySlowKth = SyDostawcy;

                        igrow.SyDokumentuFK = string.Empty;
                        igrow.RdRejestruFK = string.Empty;

                        igrow.SyRejestru = string.Empty;
                        igrow.CzyNrDowoduWgNrDokum = false;
                        igrow.PrzedrostekNrDowodu = string.Empty;
                        igrow.NrDokumentuOdZnaku = 0;
                        igrow.NrDokumentuDoZnaku = 0;
                        igrow.IndeksPozycjiSySlow = string.Empty;
                        igrow.CzyIndeksPozycjiKlasyfKwoty = false;
                        igrow.InfoGrupaNumeracjiKth = 0;
                        igrow.FormatNrDowodu = string.Empty;
                        igrow.Oper = upr.Login;
                        igrow.DataCzas = DateTime.Now;

                        ds.XIDokObceGrupy.AddXIDokObceGrupyRow(igrow);
                    }

                    // All rows in one file are the same kind, so once switched the supplier
                    // evidence stays for the rest of the file.
                    if (dokrw.RodzajDokumentow == "Z")
                        ewidencjaKlienci = XNagObEw.DajXNagObEw(SyDostawcy);

                    dokrw.CzyZaksFK = false;
                    dokrw.Info1 = wiersz[2];
                    dokrw.Info2 = string.Empty;
                    dokrw.Info3 = Dekretacja;
                    // Zero-padded to six characters, e.g. "42" becomes "000042"; longer values are
                    // kept whole.
                    dokrw.Info4 = wiersz[51].PadLeft(6, '0');
                    dokrw.Info5 = wiersz[50].PadLeft(6, '0');
                    dokrw.Info6 = "F0000";

                    dokrw.NrDokumentu = NrDok;
                    dokrw.DataWystawienia = dataW;
                    dokrw.DataSprzedazyWplywu = dataSprzedaz;
                    if (kurs_daty.HasValue)
                        dokrw.DataWplywu = kurs_daty.Value;
                    dokrw.TerminZaplaty = dataPLT;

                    // Padded to the selected evidence's symbol width, as in the contractor import,
                    // so header analytics line up with the imported contractor symbols.
                    dokrw.Analityka = wiersz[13].Trim().PadLeft(ewidencjaKlienci.dlSymbUzyt.GetValueOrDefault(), '0');
                    dokrw.KluczGlowny = string.Empty;
                    dokrw.NrPary = OznaczenieDok;
                    dokrw.Tresc = (dokrw.RodzajDokumentow == "Z") ? wiersz[3] : wiersz[1];

                    dokrw.TrescDod = TresciDod;

                    string SyWal = wiersz[9];
                    // kursBZ stays 1 for PLN; for other currencies the rate is parsed with the
                    // current culture, and a failed parse sets it to 0, which zeroes every
                    // converted amount below.
                    decimal kursBZ = Decimal.One;

                    if (SyWal != "PLN")
                    {
                        Decimal.TryParse(wiersz[10], out kursBZ);
                    }

                    decimal kwbrutto = 0;
                    short ProcVat1 = 0;
                    short ProcVat2 = 0;
                    short ProcVat3 = 0;
                    decimal netto1 = 0;
                    decimal netto2 = 0;
                    decimal netto3 = 0;
                    decimal vat1 = 0;
                    decimal vat2 = 0;
                    decimal vat3 = 0;
                    decimal kwota1 = 0;

                    Decimal.TryParse(wiersz[12], out kwbrutto);
                    

                    // Amounts are multiplied without rounding, e.g. 100.00 at rate 4.3215 gives
                    // 432.150000.
                    dokrw.KwotaBrutto = kwbrutto * kursBZ;

                    // ",00" is stripped before parsing a whole rate: "23,00" gives 23, but "8,50"
                    // or "23.00" fail and give 0.
                    Int16.TryParse(wiersz[36].Replace(",00", ""), out ProcVat1);
                    Int16.TryParse(wiersz[39].Replace(",00", ""), out ProcVat2);
                    Int16.TryParse(wiersz[42].Replace(",00", ""), out ProcVat3);

                    dokrw.ProcVAT1 = ProcVat1;
                    dokrw.ProcVAT2 = ProcVat2;
                    dokrw.ProcVAT3 = ProcVat3;
                    

                    Decimal.TryParse(wiersz[37], out netto1);
                    Decimal.TryParse(wiersz[40], out netto2);
                    Decimal.TryParse(wiersz[43], out netto3);

                    dokrw.Netto1 = netto1 * kursBZ;
                    dokrw.Netto2 = netto2 * kursBZ;
                    dokrw.Netto3 = netto3 * kursBZ;

                    Decimal.TryParse(wiersz[38], out vat1);
                    Decimal.TryParse(wiersz[41], out vat2);
                    Decimal.TryParse(wiersz[44], out vat3);

                    dokrw.Vat1 = vat1 * kursBZ;
                    dokrw.Vat2 = vat2 * kursBZ;
                    dokrw.Vat3 = vat3 * kursBZ;

                    // kwota1 is reused for four amounts; each TryParse overwrites it, setting 0 on
                    // failure, so no value carries over from the previous field.
                    Decimal.TryParse(wiersz[32], out kwota1);
                    dokrw.Kwota1 = kwota1 * kursBZ;
                    Decimal.TryParse(wiersz[33], out kwota1);
                    dokrw.Kwota2 = kwota1 * kursBZ;
                    Decimal.TryParse(wiersz[34], out kwota1);
                    dokrw.Kwota3 = kwota1 * kursBZ;
                    Decimal.TryParse(wiersz[35], out kwota1);
                    dokrw.Kwota4 = kwota1 * kursBZ;

                    dokrw.Kurs = kursBZ;

                    dokrw.SyWal = SyWal;

                    // Only foreign-currency rows get the rate date (parsed here with the current
                    // culture, not the exact format), the border date, a multiplier of 1 and the
                    // original gross amount.
                    if (SyWal != "PLN")
                    {
                        DateTime dtKurs;
                        if (DateTime.TryParse(wiersz[11], out dtKurs))
                        {
                            dokrw.DataKursu = dtKurs;
                        }
                        DateTime dataPGr;
                        if (DateTime.TryParse(wiersz[8], out dataPGr))
                        {
                            dokrw.DataPrzekroczGranicy = dataPGr;
                        }
                        dokrw.PrzelicznikKursu = 1;


                        dokrw.KwotaBruttoWal = kwbrutto;
                    }
                    dokrw.Oper = upr.Login;
                    dokrw.DataCzas = DateTime.Now;

                    // The row only enters the dataset; an exception while adding it ends the loop
                    // and the method returns false.
                    ds.XIDokDoD.AddXIDokDoDRow(dokrw);

                }
            }
            catch (Exception e)
            {
                // Rows staged before the failing line remain in ds.
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            return blad;
        }
        #endregion

        #region Pozycje
        /// <summary>
        /// Stages positions for headers already staged in ds. Every line of at least 30 fields
        /// becomes either one base position or one position per filled split field, and each
        /// position may get up to two XIPozDoDObEw rows. A line whose header is missing stops the
        /// whole import with false, leaving earlier lines' rows in ds.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIPOZDOD_FEPA(string plik, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
        {
            bool blad = true; // True - nie ma błędów
            string[] txtLines = null;

            // wczytanie zawartości pliku

            try
            {
                FileStream strumien = new FileStream(plik, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(strumien, Encoding.Default);
                txtLines = reader.ReadToEnd().Split(new string[] { Environment.NewLine, "\n" },
                    StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                strumien.Close();
            }
            catch (Exception e)
            {
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku  {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, txtLines.Length.ToString()));

            // Declared outside the try so the catch at the end can report the failing line number
            // and id.
            int lineNo = 0;
            string idLinii = "";

            try
            {
                // Sales when the name contains "fadetailsp" in any letter case; any other name is
                // treated as purchase.
                bool czyPlikSprzedazowy = new FileInfo(plik).Name.ToLowerInvariant().Contains("fadetailsp");

                // Tracks purchase headers whose extra text has already received this file's
                // description, so it is appended at most once per header per call.
                List<DSObceSystemy.XIDokDoDRow> konta_do_dodania = new List<DSObceSystemy.XIDokDoDRow>();
                for (lineNo = 0; lineNo < txtLines.Length; lineNo++)
                {
                    string curLine = txtLines[lineNo];
                    
                    string[] wiersz = curLine.Split('\t').Select(poz => poz.Trim()).ToArray();

                    // Indexes up to 27 are read, so shorter lines are listed and skipped while the
                    // result stays true.
                    if (wiersz.Length < 30)
                    {
                        listBledneLinie.Add("Za mało pól w linii: " + curLine);
                        continue;
                    }
                    try
                    {
                        // Built from the first three characters of the raw line, not from its
                        // fields, so tabs can appear in it; it only labels the line in an error
                        // message.
                        idLinii = string.Concat(curLine[0], "-", curLine[1], "-", curLine[2]);
                    }
                    catch
                    {
                        idLinii = "(nie można wyznaczyć)";
                    }
                    string rodzajdok = string.Empty;
                    if (czyPlikSprzedazowy)
                    { rodzajdok = "S"; }
                    else
                    { rodzajdok = "Z"; }

                    // The third field must equal the header's Info1 for the header to match.
                    string typFakt = wiersz[2]; ;
                    DSObceSystemy.XIDokDoDRow dokrw;
                    int pozNo;
                    string stawkaVat;
                    if (czyPlikSprzedazowy)
                    {
                        string nrdokum = wiersz[1];
                        // Sales positions find their header by kind, document number and Info1.
                        var doki = ds.XIDokDoD.Where(d => d.RodzajDokumentow == rodzajdok && d.NrDokumentu == nrdokum && d.Info1 == typFakt);
                        if (doki.Count() == 0)
                        {
                            // A missing header ends the whole import, not just this line.
                            blad = false;
                            listBledneLinie.Add(string.Format("Brak w XIDOKDOD dla dokumentu {0} {1}", nrdokum, curLine));
                            return false;
                        }
                        // Numbering continues after the positions already staged for this
                        // document, e.g. with 2 existing the next gets 3; every row added below
                        // takes pozNo++ and so gets the next number.
                        pozNo = ds.XIPozDoD.Where(p => p.RodzajDokumentow == rodzajdok && p.NrDokumentu == nrdokum && p.Info1 == typFakt).Count() + 1;
                        // When several headers match, the first one in the table is used.
                        dokrw = doki.FirstOrDefault();
                    }
                    else
                    {
                        string info3 = wiersz[1];
                        // Purchase positions find their header by kind, Info3 and Info1, the
                        // values the header import copied from the purchase header file.
                        var doki = ds.XIDokDoD.Where(d => d.RodzajDokumentow == rodzajdok && d.Info3 == info3 && d.Info1 == typFakt);
                        if (doki.Count() == 0)
                        {
                            blad = false;
                            listBledneLinie.Add(string.Format("Brak w XIDOKDOD dla dokumentu {0} {1}", info3, curLine));
                            return false;
                        }
                        pozNo = ds.XIPozDoD.Where(p => p.RodzajDokumentow == rodzajdok && p.Info3 == info3 && p.Info1 == typFakt).Count() + 1;
                        dokrw = doki.FirstOrDefault();
                        // The line's description is appended to the header's extra text only the
                        // first time that header is seen in this call.
                        if (!konta_do_dodania.Contains(dokrw))
                        {
                            string tresc = dokrw.IsTrescDodNull() ? "" : dokrw.TrescDod;
                            dokrw.TrescDod = (tresc + " " + wiersz[14]).Trim();
                            konta_do_dodania.Add(dokrw);
                        }
                    }

                    string IndeksPozycji;
                    if (czyPlikSprzedazowy)
                    {
                        // Sales index is field 8 (or "O" when empty) and field 9, e.g. "" and
                        // "1200" give "O-1200".
                        IndeksPozycji = wiersz[8];
                        if (string.IsNullOrEmpty(IndeksPozycji)) IndeksPozycji = "O";
                        IndeksPozycji = IndeksPozycji + "-" + wiersz[9];
                    }
                    else
                    {
                        // identyfikacja indeksu

                        int nrgrupy;
                        // A non-numeric group field becomes 0 and falls to the default empty
                        // index.
                        if (!Int32.TryParse(wiersz[9], out nrgrupy))
                            nrgrupy = 0;

                        switch (nrgrupy)
                        {
                            case 99:
                            case 6000:
                            // Groups 99, 6000 and 7000–8999 share one fixed index, "301-PZ".
                            case int g when (7000 <= g && g <= 7999) || (8000 <= g && g <= 8999):
                                IndeksPozycji = "301-PZ";
                                break;
                            case int g when (1100 <= g && g <= 1199):
                                // Groups 1100–1199 join fields 8, 9 and 19, e.g. "A", "1150", "3"
                                // give "A-1150-3".
                                string wz1 = wiersz[8];
                                string wz2 = wiersz[9];
                                string wz3 = wiersz[19];
                                IndeksPozycji = wz1 + "-" + wz2 + "-" + wz3;
                                break;
                            case 5000:
                                // For 5000, only the first three characters of field 12 are kept;
                                // when they are "CZS" in any case, field 19 is appended, e.g.
                                // "czs123" and "7" give "czs-7".
                                string czs = wiersz[12].LimitLength(3);
                                if (czs.StartsWith("CZS", StringComparison.CurrentCultureIgnoreCase))
                                {
                                    string czsns = wiersz[19];
                                    IndeksPozycji = czs + "-" + czsns;
                                }
                                else
                                {
                                    IndeksPozycji = czs;
                                }
                                break;
                            case 4000:
                                // For 4000, the index is the first ten characters of field 12.
                                IndeksPozycji = wiersz[12].LimitLength(10);
                                break;

                            default:
                                IndeksPozycji = "";
                                break;
                        }
                    }

                    string visibleDescription = wiersz[14].Trim();

                    // Blok pomocniczy do stawek vat
                    decimal decWNET = new decimal();
                    decimal decWVAT = new decimal();
                    float procvatPoz = 0f;
                    Decimal.TryParse(wiersz[5], out decWNET);
                    Decimal.TryParse(wiersz[6], out decWVAT);
                    float.TryParse(wiersz[3], out procvatPoz);
                    // A split row below takes the share of the line's VAT that its net is of the
                    // line's net, so the split rows together carry the line's VAT once.
                    decimal decWNETlinii = decWNET;

                    // This query is deferred and runs again at every Count or FirstOrDefault; it
                    // keeps VAT rows with the same rate that are active for this kind.
                    IEnumerable<string> pozVat = ds.XTabVat.Where(xv => xv.ProcVat == procvatPoz && (rodzajdok == "Z" ? xv.PozAktywnaZakup : xv.PozAktywnaSprzedaz)).Select(xv => xv.PozVat);

                    decimal kwurpoz = 0;
                    // A base row is made only when fields 19, 22 and 25 contain nothing but zeros,
                    // e.g. "0", "" and "00"; "0,00" leaves "," and counts as filled. The split
                    // checks below use the same test per field, so a line yields either this base
                    // row or one or more split rows, never both.
                    if (string.IsNullOrEmpty($"{wiersz[19]}{wiersz[22]}{wiersz[25]}".Replace("0", "")))
                    {
                        DSObceSystemy.XIPozDoDRow pozrwDlaKonta;
                        pozrwDlaKonta = ds.XIPozDoD.NewXIPozDoDRow();
                        pozrwDlaKonta.Rok = dokrw.Rok;
                        pozrwDlaKonta.RodzajDokumentow = rodzajdok;
                        pozrwDlaKonta.NrSystemu = dokrw.NrSystemu;
                        pozrwDlaKonta.NrDokumentu = dokrw.NrDokumentu;
                        pozrwDlaKonta.Info1 = typFakt;
                        pozrwDlaKonta.Info2 = dokrw.Info2; ;
                        pozrwDlaKonta.Info3 = dokrw.Info3;
                        pozrwDlaKonta.Indeks = IndeksPozycji;
                        // The row takes the current number and the counter advances for the next
                        // row of the same document.
                        pozrwDlaKonta.LpPozDok = pozNo++;
                        // kwurpoz keeps the net in the document currency before conversion.
                        kwurpoz = decWNET;
                        // Foreign documents are converted with the header's rate; a rate left at 0
                        // by the header import gives zero amounts.
                        if (dokrw.SyWal != "PLN")
                        {
                            decWNET = decWNET * dokrw.Kurs;
                            decWVAT = decWVAT * dokrw.Kurs;
                        }
                        pozrwDlaKonta.Kwota1 = decWNET;
                        pozrwDlaKonta.Kwota2 = decWVAT;
                        pozrwDlaKonta.ProcVat = procvatPoz;
                        // The first matching VAT position is used, or an empty string when no VAT
                        // row matched.
                        pozrwDlaKonta.PozVat = pozVat.Count() > 0 ? pozVat.FirstOrDefault() : "";
                        pozrwDlaKonta.NrPary = dokrw.NrPary;
                        // The description is padded to 30 and split at 15, e.g. "Usługa
                        // transportowa krajowa" gives "Usługa transpor" and "towa krajowa"; with
                        // no description Tresc1 takes field 10 and Tresc2 stays empty.
                        pozrwDlaKonta.Tresc1 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(0, 15).Trim() : wiersz[10];
                        pozrwDlaKonta.Tresc2 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(15).Trim().Left(40) : "";
                        // Delivery date and rate date come from the header, not from the line.
                        pozrwDlaKonta.DataDostawy = dokrw.DataSprzedazyWplywu;
                        if (!dokrw.IsDataKursuNull()) pozrwDlaKonta.DataKursu = dokrw.DataKursu;
                        pozrwDlaKonta.Kurs = dokrw.Kurs;
                        pozrwDlaKonta.KwotaPozNettoWal = kwurpoz;
                        pozrwDlaKonta.Oper = upr.Login;
                        pozrwDlaKonta.DataCzas = DateTime.Now;
                        ds.XIPozDoD.AddXIPozDoDRow(pozrwDlaKonta);

                        // XIPozDoD_ObszarEw
                        for (int ewo = 1; ewo <= 2; ewo++)
                        {
                            try
                            {
                                XIDokObceObiekty xsl_ewo = XIDokObceObiekty.DajObiektDataZmianyWiekszaRownaOd(new Nullable<int>(okres.okresO), new Nullable<char>(pozrwDlaKonta.RodzajDokumentow[0]), new Nullable<char>(pozrwDlaKonta.NrSystemu[0]), new Nullable<DateTime>(dokrw.DataWystawienia), 90 + ewo);
                                if (xsl_ewo != null && !string.IsNullOrWhiteSpace(xsl_ewo.sySlow))
                                {
                                    DSObceSystemy.XIPozDoDObEwRow pozdodew = ds.XIPozDoDObEw.NewXIPozDoDObEwRow();
                                    pozdodew.Analityka = pozrwDlaKonta.Analityka;
                                    pozdodew.CzyZaksFK = pozrwDlaKonta.CzyZaksFK;
                                    pozdodew.DataCzas = DateTime.Now;
                                    pozdodew.Indeks = pozrwDlaKonta.Indeks;
                                    pozdodew.Info1 = pozrwDlaKonta.Info1;
                                    pozdodew.Info2 = pozrwDlaKonta.Info2;
                                    pozdodew.Info3 = pozrwDlaKonta.Info3;
                                    pozdodew.KluczGlowny = pozrwDlaKonta.KluczGlowny;
                                    pozdodew.LpPozDok = pozrwDlaKonta.LpPozDok;
                                    pozdodew.NrDokumentu = pozrwDlaKonta.NrDokumentu;
                                    pozdodew.NrSystemu = pozrwDlaKonta.NrSystemu;
                                    pozdodew.Oper = upr.Login;
                                    pozdodew.RodzajDokumentow = pozrwDlaKonta.RodzajDokumentow;
                                    pozdodew.Rok = pozrwDlaKonta.Rok;
                                    pozdodew.SyAnal = wiersz[wiersz.Length - (3 - ewo)];
                                    pozdodew.SySlow = xsl_ewo.sySlow;
                                    try
                                    {
                                        ds.XIPozDoDObEw.AddXIPozDoDObEwRow(pozdodew);
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch { }
                        }
                    }
                    // First split: a filled field 19 gives a row with its net in field 20 and a
                    // description suffix in field 21.
                    if (!string.IsNullOrEmpty($"{wiersz[19]}".Replace("0", "")))
                    {
                        DSObceSystemy.XIPozDoDRow pozrwDlaKonta;
                        pozrwDlaKonta = ds.XIPozDoD.NewXIPozDoDRow();
                        pozrwDlaKonta.Rok = dokrw.Rok;
                        pozrwDlaKonta.RodzajDokumentow = rodzajdok;
                        pozrwDlaKonta.NrSystemu = dokrw.NrSystemu;
                        pozrwDlaKonta.NrDokumentu = dokrw.NrDokumentu;
                        pozrwDlaKonta.Info1 = typFakt;
                        pozrwDlaKonta.Info2 = dokrw.Info2; ;
                        pozrwDlaKonta.Info3 = dokrw.Info3;
                        pozrwDlaKonta.Indeks = IndeksPozycji;
                        pozrwDlaKonta.LpPozDok = pozNo++;
                        decWNET = new decimal();
                        Decimal.TryParse(wiersz[20], out decWNET);
                        kwurpoz = decWNET;
                        // VAT share example: line VAT 23.00, line net 100.00, split net 40.00
                        // gives 9.20, rounded half away from zero to two places; a zero line net
                        // gives 0. decWVAT is still unconverted here, because only the base branch
                        // converts it and that branch never runs together with a split.
                        decimal decWVATpoz = decWNETlinii != 0 ? Math.Round(decWVAT * decWNET / decWNETlinii, 2, MidpointRounding.AwayFromZero) : 0;
                        if (dokrw.SyWal != "PLN")
                        {
                            decWNET = decWNET * dokrw.Kurs;
                            decWVATpoz = decWVATpoz * dokrw.Kurs;
                        }
                        pozrwDlaKonta.Kwota1 = decWNET;
                        pozrwDlaKonta.Kwota2 = decWVATpoz;
                        pozrwDlaKonta.ProcVat = procvatPoz;
                        pozrwDlaKonta.PozVat = pozVat.Count() > 0 ? pozVat.FirstOrDefault() : "";
                        pozrwDlaKonta.NrPary = dokrw.NrPary;
                        pozrwDlaKonta.Tresc1 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(0, 15).Trim() : wiersz[10];
                        pozrwDlaKonta.Tresc2 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(15).Trim().Left(40) : "";
                        // The suffix is joined with a space and the result cut to 40 characters.
                        pozrwDlaKonta.Tresc1 += " " + wiersz[21];
                        if (pozrwDlaKonta.Tresc1.Length > 40)
                            pozrwDlaKonta.Tresc1 = pozrwDlaKonta.Tresc1.Substring(0, 40);
                        pozrwDlaKonta.DataDostawy = dokrw.DataSprzedazyWplywu;
                        if (!dokrw.IsDataKursuNull()) pozrwDlaKonta.DataKursu = dokrw.DataKursu;
                        pozrwDlaKonta.Kurs = dokrw.Kurs;
                        pozrwDlaKonta.KwotaPozNettoWal = kwurpoz;
                        pozrwDlaKonta.Oper = upr.Login;
                        pozrwDlaKonta.DataCzas = DateTime.Now;
                        ds.XIPozDoD.AddXIPozDoDRow(pozrwDlaKonta);

                        // XIPozDoD_ObszarEw
                        for (int ewo = 1; ewo <= 2; ewo++)
                        {
                            try
                            {
                                XIDokObceObiekty xsl_ewo = XIDokObceObiekty.DajObiektDataZmianyWiekszaRownaOd(new Nullable<int>(okres.okresO), new Nullable<char>(pozrwDlaKonta.RodzajDokumentow[0]), new Nullable<char>(pozrwDlaKonta.NrSystemu[0]), new Nullable<DateTime>(dokrw.DataWystawienia), 90 + ewo);
                                if (xsl_ewo != null && !string.IsNullOrWhiteSpace(xsl_ewo.sySlow))
                                {
                                    DSObceSystemy.XIPozDoDObEwRow pozdodew = ds.XIPozDoDObEw.NewXIPozDoDObEwRow();
                                    pozdodew.Analityka = pozrwDlaKonta.Analityka;
                                    pozdodew.CzyZaksFK = pozrwDlaKonta.CzyZaksFK;
                                    pozdodew.DataCzas = DateTime.Now;
                                    pozdodew.Indeks = pozrwDlaKonta.Indeks;
                                    pozdodew.Info1 = pozrwDlaKonta.Info1;
                                    pozdodew.Info2 = pozrwDlaKonta.Info2;
                                    pozdodew.Info3 = pozrwDlaKonta.Info3;
                                    pozdodew.KluczGlowny = pozrwDlaKonta.KluczGlowny;
                                    pozdodew.LpPozDok = pozrwDlaKonta.LpPozDok;
                                    pozdodew.NrDokumentu = pozrwDlaKonta.NrDokumentu;
                                    pozdodew.NrSystemu = pozrwDlaKonta.NrSystemu;
                                    pozdodew.Oper = upr.Login;
                                    pozdodew.RodzajDokumentow = pozrwDlaKonta.RodzajDokumentow;
                                    pozdodew.Rok = pozrwDlaKonta.Rok;
                                    pozdodew.SyAnal = wiersz[wiersz.Length - (3 - ewo)];
                                    pozdodew.SySlow = xsl_ewo.sySlow;
                                    try
                                    {
                                        ds.XIPozDoDObEw.AddXIPozDoDObEwRow(pozdodew);
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch { }
                        }
                    }

                    // Second split: field 22 marks it, with net in field 23 and description suffix
                    // in field 24.
                    if (!string.IsNullOrEmpty($"{wiersz[22]}".Replace("0", "")))
                    {
                        DSObceSystemy.XIPozDoDRow pozrwDlaKonta;
                        pozrwDlaKonta = ds.XIPozDoD.NewXIPozDoDRow();
                        pozrwDlaKonta.Rok = dokrw.Rok;
                        pozrwDlaKonta.RodzajDokumentow = rodzajdok;
                        pozrwDlaKonta.NrSystemu = dokrw.NrSystemu;
                        pozrwDlaKonta.NrDokumentu = dokrw.NrDokumentu;
                        pozrwDlaKonta.Info1 = typFakt;
                        pozrwDlaKonta.Info2 = dokrw.Info2; ;
                        pozrwDlaKonta.Info3 = dokrw.Info3;
                        pozrwDlaKonta.Indeks = IndeksPozycji;
                        pozrwDlaKonta.LpPozDok = pozNo++;
                        decWNET = new decimal();
                        Decimal.TryParse(wiersz[23], out decWNET);
                        kwurpoz = decWNET;
                        // Each share is rounded on its own, so the split rows' VAT can differ from
                        // the line VAT by a cent, e.g. 1.00 over three equal nets gives 0.33 three
                        // times.
                        decimal decWVATpoz = decWNETlinii != 0 ? Math.Round(decWVAT * decWNET / decWNETlinii, 2, MidpointRounding.AwayFromZero) : 0;
                        if (dokrw.SyWal != "PLN")
                        {
                            decWNET = decWNET * dokrw.Kurs;
                            decWVATpoz = decWVATpoz * dokrw.Kurs;
                        }
                        pozrwDlaKonta.Kwota1 = decWNET;
                        pozrwDlaKonta.Kwota2 = decWVATpoz;
                        pozrwDlaKonta.ProcVat = procvatPoz;
                        pozrwDlaKonta.PozVat = pozVat.Count() > 0 ? pozVat.FirstOrDefault() : "";
                        pozrwDlaKonta.NrPary = dokrw.NrPary;
                        pozrwDlaKonta.Tresc1 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(0, 15).Trim() : wiersz[10];
                        pozrwDlaKonta.Tresc2 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(15).Trim().Left(40) : "";
                        pozrwDlaKonta.Tresc1 += " " + wiersz[24];
                        if (pozrwDlaKonta.Tresc1.Length > 40)
                            pozrwDlaKonta.Tresc1 = pozrwDlaKonta.Tresc1.Substring(0, 40);
                        pozrwDlaKonta.DataDostawy = dokrw.DataSprzedazyWplywu;
                        if (!dokrw.IsDataKursuNull()) pozrwDlaKonta.DataKursu = dokrw.DataKursu;
                        pozrwDlaKonta.Kurs = dokrw.Kurs;
                        pozrwDlaKonta.KwotaPozNettoWal = kwurpoz;
                        pozrwDlaKonta.Oper = upr.Login;
                        pozrwDlaKonta.DataCzas = DateTime.Now;
                        ds.XIPozDoD.AddXIPozDoDRow(pozrwDlaKonta);

                        // XIPozDoD_ObszarEw
                        for (int ewo = 1; ewo <= 2; ewo++)
                        {
                            try
                            {
                                XIDokObceObiekty xsl_ewo = XIDokObceObiekty.DajObiektDataZmianyWiekszaRownaOd(new Nullable<int>(okres.okresO), new Nullable<char>(pozrwDlaKonta.RodzajDokumentow[0]), new Nullable<char>(pozrwDlaKonta.NrSystemu[0]), new Nullable<DateTime>(dokrw.DataWystawienia), 90 + ewo);
                                if (xsl_ewo != null && !string.IsNullOrWhiteSpace(xsl_ewo.sySlow))
                                {
                                    DSObceSystemy.XIPozDoDObEwRow pozdodew = ds.XIPozDoDObEw.NewXIPozDoDObEwRow();
                                    pozdodew.Analityka = pozrwDlaKonta.Analityka;
                                    pozdodew.CzyZaksFK = pozrwDlaKonta.CzyZaksFK;
                                    pozdodew.DataCzas = DateTime.Now;
                                    pozdodew.Indeks = pozrwDlaKonta.Indeks;
                                    pozdodew.Info1 = pozrwDlaKonta.Info1;
                                    pozdodew.Info2 = pozrwDlaKonta.Info2;
                                    pozdodew.Info3 = pozrwDlaKonta.Info3;
                                    pozdodew.KluczGlowny = pozrwDlaKonta.KluczGlowny;
                                    pozdodew.LpPozDok = pozrwDlaKonta.LpPozDok;
                                    pozdodew.NrDokumentu = pozrwDlaKonta.NrDokumentu;
                                    pozdodew.NrSystemu = pozrwDlaKonta.NrSystemu;
                                    pozdodew.Oper = upr.Login;
                                    pozdodew.RodzajDokumentow = pozrwDlaKonta.RodzajDokumentow;
                                    pozdodew.Rok = pozrwDlaKonta.Rok;
                                    pozdodew.SyAnal = wiersz[wiersz.Length - (3 - ewo)];
                                    pozdodew.SySlow = xsl_ewo.sySlow;
                                    try
                                    {
                                        ds.XIPozDoDObEw.AddXIPozDoDObEwRow(pozdodew);
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch { }
                        }
                    }

                    // Third split: field 25 marks it, with net in field 26 and description suffix
                    // in field 27.
                    if (!string.IsNullOrEmpty($"{wiersz[25]}".Replace("0", "")))
                    {
                        DSObceSystemy.XIPozDoDRow pozrwDlaKonta;
                        pozrwDlaKonta = ds.XIPozDoD.NewXIPozDoDRow();
                        pozrwDlaKonta.Rok = dokrw.Rok;
                        pozrwDlaKonta.RodzajDokumentow = rodzajdok;
                        pozrwDlaKonta.NrSystemu = dokrw.NrSystemu;
                        pozrwDlaKonta.NrDokumentu = dokrw.NrDokumentu;
                        pozrwDlaKonta.Info1 = typFakt;
                        pozrwDlaKonta.Info2 = dokrw.Info2; ;
                        pozrwDlaKonta.Info3 = dokrw.Info3;
                        pozrwDlaKonta.Indeks = IndeksPozycji;
                        pozrwDlaKonta.LpPozDok = pozNo++;
                        decWNET = new decimal();
                        Decimal.TryParse(wiersz[26], out decWNET);
                        kwurpoz = decWNET;
                        decimal decWVATpoz = decWNETlinii != 0 ? Math.Round(decWVAT * decWNET / decWNETlinii, 2, MidpointRounding.AwayFromZero) : 0;
                        if (dokrw.SyWal != "PLN")
                        {
                            decWNET = decWNET * dokrw.Kurs;
                            decWVATpoz = decWVATpoz * dokrw.Kurs;
                        }
                        pozrwDlaKonta.Kwota1 = decWNET;
                        pozrwDlaKonta.Kwota2 = decWVATpoz;
                        pozrwDlaKonta.ProcVat = procvatPoz;
                        pozrwDlaKonta.PozVat = pozVat.Count() > 0 ? pozVat.FirstOrDefault() : "";
                        pozrwDlaKonta.NrPary = dokrw.NrPary;
                        pozrwDlaKonta.Tresc1 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(0, 15).Trim() : wiersz[10];
                        pozrwDlaKonta.Tresc2 = (visibleDescription.Length > 0) ? visibleDescription.PadRight(30).Substring(15).Trim().Left(40) : "";
                        pozrwDlaKonta.Tresc1 += " " + wiersz[27];
                        if (pozrwDlaKonta.Tresc1.Length > 40)
                            pozrwDlaKonta.Tresc1 = pozrwDlaKonta.Tresc1.Substring(0, 40);
                        pozrwDlaKonta.DataDostawy = dokrw.DataSprzedazyWplywu;
                        if (!dokrw.IsDataKursuNull()) pozrwDlaKonta.DataKursu = dokrw.DataKursu;
                        pozrwDlaKonta.Kurs = dokrw.Kurs;
                        pozrwDlaKonta.KwotaPozNettoWal = kwurpoz;
                        pozrwDlaKonta.Oper = upr.Login;
                        pozrwDlaKonta.DataCzas = DateTime.Now;
                        ds.XIPozDoD.AddXIPozDoDRow(pozrwDlaKonta);

                        // XIPozDoD_ObszarEw
                        for (int ewo = 1; ewo <= 2; ewo++)
                        {
                            try
                            {
                                XIDokObceObiekty xsl_ewo = XIDokObceObiekty.DajObiektDataZmianyWiekszaRownaOd(new Nullable<int>(okres.okresO), new Nullable<char>(pozrwDlaKonta.RodzajDokumentow[0]), new Nullable<char>(pozrwDlaKonta.NrSystemu[0]), new Nullable<DateTime>(dokrw.DataWystawienia), 90 + ewo);
                                if (xsl_ewo != null && !string.IsNullOrWhiteSpace(xsl_ewo.sySlow))
                                {
                                    DSObceSystemy.XIPozDoDObEwRow pozdodew = ds.XIPozDoDObEw.NewXIPozDoDObEwRow();
                                    pozdodew.Analityka = pozrwDlaKonta.Analityka;
                                    pozdodew.CzyZaksFK = pozrwDlaKonta.CzyZaksFK;
                                    pozdodew.DataCzas = DateTime.Now;
                                    pozdodew.Indeks = pozrwDlaKonta.Indeks;
                                    pozdodew.Info1 = pozrwDlaKonta.Info1;
                                    pozdodew.Info2 = pozrwDlaKonta.Info2;
                                    pozdodew.Info3 = pozrwDlaKonta.Info3;
                                    pozdodew.KluczGlowny = pozrwDlaKonta.KluczGlowny;
                                    pozdodew.LpPozDok = pozrwDlaKonta.LpPozDok;
                                    pozdodew.NrDokumentu = pozrwDlaKonta.NrDokumentu;
                                    pozdodew.NrSystemu = pozrwDlaKonta.NrSystemu;
                                    pozdodew.Oper = upr.Login;
                                    pozdodew.RodzajDokumentow = pozrwDlaKonta.RodzajDokumentow;
                                    pozdodew.Rok = pozrwDlaKonta.Rok;
                                    pozdodew.SyAnal = wiersz[wiersz.Length - (3 - ewo)];
                                    pozdodew.SySlow = xsl_ewo.sySlow;
                                    try
                                    {
                                        ds.XIPozDoDObEw.AddXIPozDoDObEwRow(pozdodew);
                                    }
                                    catch { }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Reports the file name, the 1-based number among non-empty lines (lineNo 4 shows
                // 5) and the character-based id, then ends the import.
                string filename = new FileInfo(plik).Name;
                listBledneLinie.Add($"Błąd w pliku: {filename}, numer linii: {lineNo + 1} (id: {idLinii}) - {e.Message}");
                blad = false;
                return blad;
            }

            return blad;
        }
        #endregion

        #region DokumentyPZ
        /// <summary>
        /// Stages PZ document headers with kind "I", system 1, PLN and all amounts zero; the PZ
        /// position import later adds the amounts. There is no field count check, so a line missing
        /// any of fields 0–6 throws, ends the loop through the outer catch, and returns false.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIDOKDOD_FEPAPZ(string plik, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
        {
            bool blad = true; // True - nie ma błędów
            string[] txtLines = null;

            // wczytanie zawartości pliku

            try
            {
                FileStream strumien = new FileStream(plik, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(strumien, Encoding.Default);
                txtLines = reader.ReadToEnd().Split(new string[] { Environment.NewLine, "\n" },
                    StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                strumien.Close();
            }
            catch (Exception e)
            {
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, txtLines.Length.ToString()));

            try
            {

                // plikinfo is not read again in this method.
                FileInfo plikinfo = new FileInfo(plik);

                foreach (string curLine in txtLines)
                {
                    string[] wiersz = curLine.Split('\t').Select(poz => poz.Trim()).ToArray();

                    DSObceSystemy.XIDokDoDRow dokrw = ds.XIDokDoD.NewXIDokDoDRow();

                    // Data wystawienia
                    DateTime dataW;
                    // Issue date is field 3 and sale date field 5, both exactly dd.MM.yyyy.
                    bool isConvW = DateTime.TryParseExact(wiersz[3], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataW);

                    // Data sprzedaży - dokum do czasu 
                    DateTime dataSprzedaz;
                    bool isConvSPRZ = DateTime.TryParseExact(wiersz[5], "dd.MM.yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dataSprzedaz);

                    // When only one date parses, the other is copied from it; when neither parses,
                    // the line is reported but the row is still staged with DateTime.MinValue
                    // dates and Rok 1.
                    if (!isConvW && isConvSPRZ)
                        dataW = dataSprzedaz;
                    if (isConvW && !isConvSPRZ)
                        dataSprzedaz = dataW;
                    if (!isConvW && !isConvSPRZ)
                    {
                        listBledneLinie.Add("Brakuje dat w nagłówku dokumentu o indeksie: " + wiersz[0] + "-" + wiersz[1]);
                    }



                    // Rok and every date below come from the sale date after the fallback, so the
                    // parsed issue date is used only when the sale date is missing.
                    dokrw.Rok = (short)dataSprzedaz.Year;

                    dokrw.RodzajDokumentow = "I";
                    dokrw.NrSystemu = "1";

                    dokrw.CzyZaksFK = false;
                    // Info1 and NrDokumentu both start with field 0, the first part of the key the
                    // PZ positions look up.
                    dokrw.Info1 = wiersz[0];
                    dokrw.Info2 = wiersz[6];
                    dokrw.Info3 = "";
                    dokrw.Info4 = "";
                    dokrw.Info5 = "";
                    dokrw.Info6 = "";

                    // Key used by the PZ position import, e.g. "PZ" and "105" give "PZ-105".
                    dokrw.NrDokumentu = wiersz[0] + "-" + wiersz[1];
                    dokrw.DataWystawienia = dataSprzedaz;
                    dokrw.DataSprzedazyWplywu = dataSprzedaz;
                    dokrw.TerminZaplaty = dataSprzedaz;
                    // Padded to a fixed width of five, e.g. "42" gives "00042", independent of any
                    // evidence setting.
                    dokrw.Analityka = wiersz[2].PadLeft(5, '0');
                    dokrw.KluczGlowny = "";
                    dokrw.NrPary = wiersz[4];
                    dokrw.Tresc = wiersz[4];

                    // Every amount starts at zero, because the PZ position import adds each
                    // position's net to KwotaBrutto, KwotaBruttoWal and Netto1.
                    dokrw.KwotaBrutto = Decimal.Zero;
                    dokrw.Netto1 = Decimal.Zero;
                    dokrw.ProcVAT1 = 0;
                    dokrw.Vat1 = Decimal.Zero;
                    dokrw.Kwota1 = Decimal.Zero;
                    dokrw.Netto2 = Decimal.Zero;
                    dokrw.ProcVAT2 = 0;
                    dokrw.Vat2 = Decimal.Zero;
                    dokrw.Kwota2 = Decimal.Zero;
                    dokrw.Netto3 = Decimal.Zero;
                    dokrw.ProcVAT3 = 0;
                    dokrw.Vat3 = Decimal.Zero;
                    dokrw.Kwota3 = Decimal.Zero;
                    dokrw.Netto4 = Decimal.Zero;
                    dokrw.ProcVAT4 = 0;
                    dokrw.Vat4 = Decimal.Zero;
                    dokrw.Kwota4 = Decimal.Zero;
                    dokrw.Netto5 = Decimal.Zero;
                    dokrw.ProcVAT5 = 0;
                    dokrw.Vat5 = Decimal.Zero;
                    dokrw.Kwota5 = Decimal.Zero;
                    dokrw.Netto6 = Decimal.Zero;
                    dokrw.ProcVAT6 = 0;
                    dokrw.Vat6 = Decimal.Zero;
                    dokrw.Kwota6 = Decimal.Zero;
                    dokrw.Netto7 = Decimal.Zero;
                    dokrw.ProcVAT7 = 0;
                    dokrw.Vat7 = Decimal.Zero;
                    dokrw.Kwota7 = Decimal.Zero;
                    dokrw.Netto8 = Decimal.Zero;
                    dokrw.ProcVAT8 = 0;
                    dokrw.Vat8 = Decimal.Zero;
                    dokrw.Kwota8 = Decimal.Zero;
                    dokrw.Netto9 = Decimal.Zero;
                    dokrw.ProcVAT9 = 0;
                    dokrw.Vat9 = Decimal.Zero;
                    dokrw.Kwota9 = Decimal.Zero;

                    dokrw.NrDowodu = "";
                    dokrw.NrPartiiFK = 0;
                    dokrw.SyRejestru = "";
                    dokrw.KontoWN = "";
                    dokrw.KontoMA = "";

                    dokrw.SyWal = "PLN";
                    dokrw.Kurs = Decimal.One;
                    dokrw.DataKursu = dataSprzedaz;
                    dokrw.BankKursu = "";
                    dokrw.PrzelicznikKursu = 1;
                    dokrw.KwotaBruttoWal = Decimal.Zero;
                    // Dates that do not apply to these documents are set to null explicitly rather
                    // than left unset.
                    dokrw.SetDataPrzekroczGranicyNull();
                    dokrw.SetDataWplywuNull();

                    dokrw.TrescDod = "";
                    dokrw.SetDataKsiegowaNull();
                    dokrw.SetDataObVATNaleznyNull();
                    dokrw.SetDataObVATNaliczonyNull();
                    dokrw.SyFunKwVAT = "";
                    
                    ds.XIDokDoD.AddXIDokDoDRow(dokrw);

                }
            }
            catch (Exception e)
            {
                // Rows staged before the failing line remain in ds.
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            return blad;
        }
        #endregion

        #region PozycjePZ
        /// <summary>
        /// Stages PZ positions and totals them onto their header. Each line's header is found only
        /// by NrDokumentu built from fields 0 and 1, so the PZ header import must have run on ds
        /// first. A missing header or an unparsable amount throws and ends the import with the
        /// exception message only.
        /// </summary>
        public bool Wczytaj_i_Dopisz_DS_XIPOZDOD_FEPAPZ(string plik, DSObceSystemy ds, List<string> listBledneLinie, XOkresy xokres, IRaportPostepu reporter)
        {
            bool blad = true; // True - nie ma błędów
            string[] txtLines = null;

            // wczytanie zawartości pliku

            try
            {
                FileStream strumien = new FileStream(plik, FileMode.Open, FileAccess.Read);
                StreamReader reader = new StreamReader(strumien, Encoding.Default);
                txtLines = reader.ReadToEnd().Split(new string[] { Environment.NewLine, "\n" },
                    StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                strumien.Close();
            }
            catch (Exception e)
            {
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            reporter.RaportWiadomosc(string.Format("Zapis danych z pliku  {0}{1} Ilość wczytanych wierszy: {2}", plik.ToUpper(), Environment.NewLine, txtLines.Length.ToString()));

            try
            {
                string[] poztxt;
                FileInfo plikinfo = new FileInfo(plik);

                DSObceSystemy.XIPozDoDRow pozrw;

                foreach (string curLine in txtLines)
                {
                    pozrw = ds.XIPozDoD.NewXIPozDoDRow();

                    poztxt = curLine.Split('\t').Select(poz => poz.Trim()).ToArray();
                    
                    // If no header has this number, dokrw is null and the next line throws, which
                    // ends the import through the outer catch.
                    DSObceSystemy.XIDokDoDRow dokrw = ds.XIDokDoD.Where(r => r.NrDokumentu == poztxt[0] + "-" + poztxt[1]).FirstOrDefault();
                    pozrw.Rok = dokrw.Rok;
                    pozrw.RodzajDokumentow = dokrw.RodzajDokumentow;
                    pozrw.NrSystemu = dokrw.NrSystemu;
                    pozrw.CzyZaksFK = dokrw.CzyZaksFK;
                    pozrw.Info1 = dokrw.Info1;
                    pozrw.Info2 = dokrw.Info2;
                    pozrw.Info3 = dokrw.Info3;
                    pozrw.NrDokumentu = dokrw.NrDokumentu;
                    pozrw.KluczGlowny = dokrw.KluczGlowny;
                    pozrw.Analityka = dokrw.Analityka;
                    // Index is field 2 and the first four characters of field 3, e.g. "MAT" and
                    // "123456" give "MAT-1234".
                    pozrw.Indeks = poztxt[2] + "-" + poztxt[3].Left(4);
                    // The count is taken before this row is added, so numbering starts at 0: the
                    // first position of a document gets 0, the second 1.
                    pozrw.LpPozDok = ds.XIPozDoD.Where(r => r.NrDokumentu == dokrw.NrDokumentu).Count();
                    // decimal.Parse uses the current culture and throws on bad input, unlike the
                    // TryParse calls in the other imports; the same field is parsed again for
                    // KwotaPozNettoWal.
                    pozrw.Kwota1 = decimal.Parse(poztxt[9]);
                    pozrw.Kwota2 = Decimal.Zero;
                    pozrw.Kwota3 = decimal.Parse(poztxt[11]);
                    pozrw.Kwota4 = Decimal.Zero;
                    pozrw.Kwota5 = Decimal.Zero;
                    pozrw.Kwota6 = Decimal.Zero;
                    pozrw.Kwota7 = Decimal.Zero;
                    pozrw.Kwota8 = Decimal.Zero;
                    pozrw.Kwota9 = Decimal.Zero;
                    pozrw.Kwota10 = Decimal.Zero;
                    pozrw.Kwota11 = Decimal.Zero;
                    pozrw.NrPartii = 0;
                    pozrw.NrPary = dokrw.NrPary;
                    pozrw.Tresc1 = poztxt[7].Left(40);
                    pozrw.Tresc2 = poztxt[7].Length > 40 ? poztxt[7].Substring(40).Left(40) : "";
                    pozrw.SyRejestru = "";
                    pozrw.KontoWN = "";
                    pozrw.KontoMA = "";

                    pozrw.ProcVat = 0;
                    // Every PZ position is staged with a zero VAT rate and the "0%" VAT position.
                    pozrw.PozVat = "0%";
                    pozrw.DataDostawy = dokrw.DataWystawienia;
                    pozrw.DataKursu = dokrw.DataWystawienia;
                    pozrw.Kurs = Decimal.One;
                    pozrw.KwotaPozNettoWal = decimal.Parse(poztxt[9]);
                    pozrw.SetDataObVATNaleznyNull();
                    pozrw.SetDataObVATNaliczonyNull();
                    pozrw.SyFunKwVAT = "";
                    ds.XIPozDoD.AddXIPozDoDRow(pozrw);

                    // Header totals grow per position, e.g. nets 120.50 and 79.50 give KwotaBrutto
                    // and Netto1 of 200.00 while Vat1 stays 0.
                    dokrw.KwotaBrutto += pozrw.Kwota1;
                    dokrw.KwotaBruttoWal += pozrw.Kwota1;
                    dokrw.Netto1 += pozrw.Kwota1;

                    //  XIPozDoD_ObszarEw
                    for (int i = 1; i <= 5; i++)
                    {
                        if (i != 4)
                        {
                            try
                            {
                                XIDokObceObiekty xsl_ewo = XIDokObceObiekty.DajObiektDataZmianyWiekszaRownaOd(new Nullable<int>(okres.okresO), new Nullable<char>(pozrw.RodzajDokumentow[0]), new Nullable<char>(pozrw.NrSystemu[0]), new Nullable<DateTime>(dokrw.DataWystawienia), 90 + i);
                                if (xsl_ewo != null && !string.IsNullOrWhiteSpace(xsl_ewo.sySlow))
                                {
                                    DSObceSystemy.XIPozDoDObEwRow pozdodew = ds.XIPozDoDObEw.NewXIPozDoDObEwRow();
                                    pozdodew.Analityka = pozrw.Analityka;
                                    pozdodew.CzyZaksFK = pozrw.CzyZaksFK;
                                    pozdodew.DataCzas = DateTime.Now;
                                    pozdodew.Indeks = pozrw.Indeks;
                                    pozdodew.Info1 = pozrw.Info1;
                                    pozdodew.Info2 = pozrw.Info2;
                                    pozdodew.Info3 = pozrw.Info3;
                                    pozdodew.KluczGlowny = pozrw.KluczGlowny;
                                    pozdodew.LpPozDok = pozrw.LpPozDok;
                                    pozdodew.NrDokumentu = pozrw.NrDokumentu;
                                    pozdodew.NrSystemu = pozrw.NrSystemu;
                                    pozdodew.Oper = upr.Login;
                                    pozdodew.RodzajDokumentow = pozrw.RodzajDokumentow;
                                    pozdodew.Rok = pozrw.Rok;
                                    pozdodew.SyAnal = poztxt[poztxt.Length - (6 - i)];
                                    pozdodew.SySlow = xsl_ewo.sySlow;
                                    try
                                    {
                                        ds.XIPozDoDObEw.AddXIPozDoDObEwRow(pozdodew);
                                    }
                                    catch
                                    { }
                                }
                            }
                            catch { }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Only the exception message is listed here, without file name or line number.
                listBledneLinie.Add(e.Message);
                blad = false;
                return blad;
            }

            return blad;
        }
        #endregion

    }
}
