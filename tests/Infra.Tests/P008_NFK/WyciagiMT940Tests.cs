/*
 * Integration tests of bank statement import and booking through the statements controller. Each
 * test removes leftovers, writes a statement file to the temp folder and registers a test bank
 * account in the chosen format, with a counterparty, ledger accounts and operation schemas. It
 * then imports the file and checks the imported header and detail rows; one test also books the
 * statement into a proof and checks the entries. Cleanup in finally deletes everything keyed by
 * the test bank account, proof number and ledger accounts, and removes the file under both its
 * original name and its ._OK name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Infra.NFK;
using Infra.NFK.Wyciagi;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Wyciąg bankowy MT940 (ING) rachunku firmy: import pliku przez kontroler wyciągów (CntrlWyciagi, oznaczony "Dysponowanie
    /// wyciągów"; okna wyciągów nie ma) i zaksięgowanie jego operacji dowodem
    /// </summary>
    public class WyciagiMT940Tests
    {
        /// <summary>
        /// Konto is the firm's test bank account and the KontoKlucz of every HBWB row; KontoKth is
        /// the counterparty account written into the statements; DowodNr is the proof created by
        /// booking.
        /// </summary>
        const string Konto = "83101010230000261395100077", KontoKth = "27114020040000300201355387", Kth = "WYC01", DowodNr = "TWYC-1";
        /// <summary>
        /// T131 is the bank ledger account, T731 and T431 come from operation schemas and T732 from
        /// the counterparty schema. Przygotuj creates all four and Sprzataj removes them.
        /// </summary>
        static readonly string[] Konta = { "T131", "T731", "T431", "T732" };
        /// <summary>
        /// Fetched anew from the environment's session on every use.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        /// <summary>
        /// Null when no session exists, so reading the property does not fail before the
        /// environment is set up.
        /// </summary>
        static XOkresy Okres => Srodowisko.Upr != null ? CntrlXOkresy.DajOkresFirmy() : null;
        static void Sql(string sql) => Baza.PolBezW(sql);

        /// <summary>
        /// Progress sink for the import and booking calls: every report is ignored and cancellation
        /// is never requested.
        /// </summary>
        class Postep : Infra.Standardy.IRaportPostepu
        {
            public void RaportPoczatekPracy(int iloscElem) { }
            public void RaportPostep(int iloscWykonanychElem) { }
            public void RaportWiadomosc(string wiadomosc) { }
            public void RaportKoniecPracy() { }
            public bool AnulowanieZadane => false;
            public bool AnulowaniePrzetworzone { get; set; }
        }

        /// <summary>Import pliku wyciągu na konto testu (jak z okna dysponowania wyciągami) bez błędów w raporcie; zbiór z kontami bankowymi</summary>
        static DSDysponowanieWyciagow ImportujBezBledow(XOkresy okres, string plik)
        {
            var cntrl = new CntrlWyciagi(Srodowisko.Upr, okres);
            var ds = new DSDysponowanieWyciagow();
            // Bank accounts are loaded into the set first, because the import takes the test
            // account's row from it.
            cntrl.DajKontaBankowe(ds);
            string[] raport = Okna.Obsluz(() => cntrl.ImportujWyciag(ds.XKontaBankowe.Single(r => r.NrKonta == Konto), new List<string> { plik }, new Postep()));
            // Import problems come back as report lines, so an empty join means the file was read
            // without errors.
            Assert.Equal("", string.Join(Environment.NewLine, raport));
            return ds;
        }

        /// <summary>Plik ING MT940 (strona kodowa 852): wpływ 200,00 od odbiorcy (nazwa, rachunek) i opłata 50,00</summary>
        static string Plik(DateTime data)
        {
            // Balance lines use the date as yyMMdd, and each :61: line appends the entry date as
            // MMdd.
            string d = data.ToString("yyMMdd"), md = data.ToString("MMdd");
            // Balances agree: opening 1000 credit plus the 200 credit (C) minus the 50 debit (D)
            // gives closing 1150. :28C:00012 sets statement number 12, and codes 020 and 073 in
            // the :86: lines match the schemas set up in Przygotuj.
            return Plik(":20:MT940",
                ":25:/PL" + Konto,
                ":28C:00012",
                ":60F:C" + d + "PLN1000,00",
                ":61:" + d + md + "C200,00NTRF//REF1",
                ":86:020~00WPLATA~20FV 7/WYC~32ODBIORCA WYCIAGOW PRZEL~38PL" + KontoKth,
                ":61:" + d + md + "D50,00NCHG//REF2",
                ":86:073~00OPLATA~20PROWIZJA",
                ":62F:C" + d + "PLN1150,00",
                ":64:C" + d + "PLN1150,00",
                "-");
        }

        static string Plik(params string[] linie)
        {
            // Every line ends with CRLF, the last one included.
            string tresc = string.Join("\r\n", linie) + "\r\n";
            string plik = Path.Combine(Path.GetTempPath(), "wyciag-" + Guid.NewGuid().ToString("N") + ".sta");
            // Bytes are encoded with code page 852 rather than UTF-8; the GUID makes the .sta name
            // unique per call.
            File.WriteAllBytes(plik, Encoding.GetEncoding(852).GetBytes(tresc));
            return plik;
        }

        static void Przygotuj(int okresO, string format)
        {
            // The bank account is registered under the firm's active subject for the period.
            string syPodm = XFirmaCechy.DajObiektAktywny(okresO, "XFC").syPodm;
            // on conflict do nothing lets these inserts be repeated when rows survived an earlier
            // run; WBFormat carries the format each test passes in.
            Sql("insert into XKontaBankowe (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta, KontoIBAN, SyWaluty, CzyGlowne, Aktywny, WBFormat, Oper, DataCzas) values " +
                "('XFC', '" + syPodm + "', 'PL', '10101023', '" + Konto + "', true, 'PLN', false, true, '" + format + "', 'ADMIN', now()) on conflict do nothing");
            // The full name begins with the ordering-party name used in the ING and camt.053
            // files, and those tests expect the inflow to resolve to WYC01.
            Sql("insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, NIP) values ('KTH', '" + Kth +
                "', 'P', 'PL', 'Odbiorca wyciągów', 'Odbiorca wyciagow przel sp. z o.o.', '5840000077') on conflict do nothing");
            foreach (string k in Konta)
                Sql("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt) values (" +
                    okresO + ", '" + k + "', 'Konto testowe wyciągów', 0, 'B', 'WM', true, false, 0) on conflict do nothing");
            // Account parameters: register PK01, T131 as the bank's ledger account (it receives
            // the bank entry on booking), and KTH as the counterparty dictionary for both sides.
            new HBWBKontoParametr
            {
                okresO = okresO, kontoKlucz = Konto, rejestr = "PK01", kontoKsiegowe = "T131", listaSySlowKthDost = "KTH", listaSySlowKthOdb = "KTH",
                symbolDokParyDost = "ZO", symbolDokParyOdb = "NA", wskRozdzielUznObc = false, oper = "ADMIN"
            }.Dopisz();
            // Credits with code 020 go to T731 and debits with 073 go to T431; the ING test
            // expects these accounts on the detail rows and entries.
            new HBWBOperacjaSchemat { okresO = okresO, kontoKlucz = Konto, strona = 'C', kodOperacji = "020", kontoKsiegowe = "T731", schemat = "", oper = "ADMIN" }.Dopisz();
            new HBWBOperacjaSchemat { okresO = okresO, kontoKlucz = Konto, strona = 'D', kodOperacji = "073", kontoKsiegowe = "T431", schemat = "", oper = "ADMIN" }.Dopisz();
        }

        static void Sprzataj(int okresO, bool zrodloBylo, bool dokumentByl)
        {
            // Finds every base table of the current schema that has a DowodNr column, so the
            // booked proof is removed from all tables it touched without listing them.
            foreach (DataRow t in Baza.PolDajDT_DA("select table_name from information_schema.columns where lower(column_name) = 'dowodnr' " +
                "and table_schema = current_schema() and table_name in (select table_name from information_schema.tables where table_type = 'BASE TABLE')").Rows)
                Sql("delete from " + t[0] + " where DowodNr = '" + DowodNr + "'");
            // Detail tables come before the header table in this list.
            foreach (string t in new[] { "HBWBImpDetRozrachunki", "HBWBImpDet", "HBWBImpNag", "HBWBKontoParametr", "HBWBOperacjaSchemat", "HBWBKontrahentSchemat" })
                Sql("delete from " + t + " where KontoKlucz = '" + Konto + "'");
            string konta = string.Join(", ", Konta.Select(k => "'" + k + "'"));
            // Turnover rows on the test accounts are deleted before the account definitions.
            foreach (string t in new[] { "FKTPKObrotyBiezace", "FKTPKObroty", "XTPKOpis" })
                Sql("delete from " + t + " where OkresO = " + okresO + " and Konto in (" + konta + ")");
            Sql("delete from XKontaBankowe where SySlow = 'XFC' and NrKonta = '" + Konto + "'");
            Sql("delete from XSlKth where SySlow = 'KTH' and SyKth = '" + Kth + "'");
            // The data source and document type are removed only if they did not exist before the
            // test, so existing configuration is kept.
            if (!zrodloBylo) Sql("delete from FKZrodloDanych where OkresO = " + okresO + " and SyDanych = 'WYCIAGI'");
            if (!dokumentByl) Sql("delete from FKDokumenty where OkresO = " + okresO + " and SyDokumentu = 'IB'");
        }

        /// <summary>
        /// Import: nagłówek wyciągu (numer z :28C:, data, salda, sumy wpływów i wydatków, liczba operacji) i jego operacje (strona, kwota,
        /// kod operacji, tytuł, rachunek kontrahenta); wpływ rozpoznany po nazwie odbiorcy w słowniku z parametrów konta, konta księgowe ze
        /// schematów kodów operacji; plik oznaczony jako wczytany (._OK). Księgowanie: dowód z dekretami operacji (wpływ Ma, opłata Wn) i
        /// dekretem rachunku bankowego (Wn wpływy, Ma wydatki), zbilansowany; wyciąg oznaczony jako zaksięgowany w tym dowodzie.
        /// Drugi import tego samego wyciągu niczego nie dopisuje.
        /// </summary>
        [Fact]
        public void ImportIKsiegowanieWyciaguMT940()
        {
            XOkresy okres = Okres;
            int okresO = okres.okresO;
            // Each test uses its own day offset from the period start, so the statement dates
            // differ between tests.
            DateTime data = okres.dataOd.AddDays(40);
            // Checked before any cleanup, so the final Sprzataj knows whether these rows were
            // created by the test.
            bool zrodloBylo = FKZrodloDanych.CzyIstnieje(okresO, "WYCIAGI"), dokumentByl = FKDokumenty.CzyIstnieje(okresO, "IB");
            // Passing true clears leftovers while keeping the data source and document rows.
            Sprzataj(okresO, true, true);
            string plik = Plik(data);
            try
            {
                Przygotuj(okresO, "INGMT940");
                var cntrl = new CntrlWyciagi(Srodowisko.Upr, okres);
                var ds = new DSDysponowanieWyciagow();
                cntrl.DajKontaBankowe(ds);
                var rwKonto = ds.XKontaBankowe.Single(r => r.NrKonta == Konto);
                // Reused below to import the same file a second time.
                string[] raport = Okna.Obsluz(() => cntrl.ImportujWyciag(rwKonto, new List<string> { plik }, new Postep()));
                Assert.Equal("", string.Join(Environment.NewLine, raport));
                // A file that was read is renamed with the ._OK suffix, so the original path
                // disappears.
                Assert.False(File.Exists(plik));
                Assert.True(File.Exists(plik + "._OK"));

                cntrl.DajNaglowkiDlaKonta(Konto, ds);
                var nag = ds.HBWBImpNag.Single();
                // 12 comes from :28C:00012; ImpIlTran 2 counts the two :61: lines.
                Assert.Equal(12L, nag.ImpNrWb);
                Assert.Equal(data, nag.ImpDataWB);
                Assert.Equal("PLN", nag.ImpWaluta);
                Assert.Equal(1000m, nag.ImpSaldoOtwCredit);
                Assert.Equal(1150m, nag.ImpSaldoZamCredit);
                Assert.Equal(200m, nag.ImpPrzychodyWB);
                Assert.Equal(50m, nag.ImpRozchodyWB);
                Assert.Equal(2, Convert.ToInt32(nag.ImpIlTran));
                // FKStatus 0 marks the statement as not yet booked; booking sets it to 1 below.
                Assert.Equal("0", nag.FKStatus);

                var det = ds.HBWBImpDet;
                // Loads this header's detail rows into the same set; InfraLpWB 1 and 2 follow the
                // order of the :61: lines.
                HBWBImpDet.DajWszystkoDlaNaglowka(nag.Rok, Konto, nag.ImpNrWb, ds);
                var wplyw = det.Single(r => r.InfraLpWB == 1);
                Assert.Equal("C", wplyw.ImpStrona);
                Assert.Equal(200m, wplyw.ImpKwotaPLN);
                Assert.Equal("020", wplyw.ImpKodOperacjiKlucz);
                Assert.Equal("FV 7/WYC", wplyw.ImpTresc1);
                Assert.Equal(KontoKth, wplyw.ImpRachKTH);
                Assert.Equal("KTH", wplyw.SySlow);
                Assert.Equal(Kth, wplyw.SyKth);
                Assert.Equal("NA", wplyw.InfraAlgKth);
                Assert.Equal("T731", wplyw.KontoKsiegowe);
                var oplata = det.Single(r => r.InfraLpWB == 2);
                Assert.Equal("D", oplata.ImpStrona);
                Assert.Equal(50m, oplata.ImpKwotaPLN);
                // The fee line carries no counterparty data, so SyKth stays null.
                Assert.True(oplata.IsSyKthNull());
                Assert.Equal("T431", oplata.KontoKsiegowe);

                // ten sam plik jeszcze raz: wyciąg już jest, pozycje nie dublują się
                File.Move(plik + "._OK", plik);
                raport = Okna.Obsluz(() => cntrl.ImportujWyciag(rwKonto, new List<string> { plik }, new Postep()));
                Assert.Contains(raport, t => t.StartsWith("Wyciąg istnieje w bazie: konto " + Konto + " numer 12"));
                // Still two detail rows: the duplicate is reported and nothing is added.
                Assert.Equal(2, Baza.PolDajInt("select count(*) from HBWBImpDet where KontoKlucz = '" + Konto + "'"));

                var hbNag = HBWBImpNag.DajObiekt(nag.Rok, Konto, nag.ImpNrWb);
                // Proof turnover comes from the header: Wn is set to expenses (50) and Ma to
                // receipts (200).
                var dowod = new FKDowNag
                {
                    okresO = okresO, rok = data.Year, mies = data.Month, dowodNr = DowodNr, syDanych = "WYCIAGI", okresStatusRej = 1, dowodStatus = "BZ",
                    syRejestru = "PK01", syDokumentu = "IB", dowodLpDz = 0, dowodLpDzKolWpr = FKDowNag.DajNastDowodLpDzKolWprOkresO(okresO),
                    dowodDtSporzadzenia = data, dowodDtOperacji = data, dowodTresc = "Wyciąg 12", dowodOpis = "",
                    dowodObWN = hbNag.impRozchodyWB, dowodObMA = hbNag.impPrzychodyWB
                };
                // Booking writes one entry per operation plus one entry for the bank account.
                Okna.Obsluz(() => { cntrl.DekretujWyciag(hbNag, dowod, new Postep()); return 0; });

                DataTable dekrety = Baza.PolDajDT_DA("select KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, DekretDokNr, DekretTresc from FKDekrety " +
                    "where OkresO = " + okresO + " and DowodNr = '" + DowodNr + "' order by NrPozycjiKs");
                // Entries 1 and 2 carry the operation line numbers; the bank entry carries
                // statement number 12 with suffix /0.
                Assert.Equal(new[] { "1", "2", "12/0" }, dekrety.Rows.Cast<DataRow>().Select(r => r["DekretDokNr"].ToString().Trim()));
                Assert.Equal("T731", dekrety.Rows[0]["KontoMA"].ToString().Trim());
                Assert.Equal(200m, Convert.ToDecimal(dekrety.Rows[0]["DekretKwotaMA"]));
                Assert.Equal("FV 7/WYC", dekrety.Rows[0]["DekretTresc"].ToString().Trim());
                Assert.Equal("T431", dekrety.Rows[1]["KontoWN"].ToString().Trim());
                Assert.Equal(50m, Convert.ToDecimal(dekrety.Rows[1]["DekretKwotaWN"]));
                // The bank entry puts receipts on the Wn side (200) and expenses on the Ma side
                // (50) of T131.
                Assert.Equal("T131", dekrety.Rows[2]["KontoWN"].ToString().Trim());
                Assert.Equal(200m, Convert.ToDecimal(dekrety.Rows[2]["DekretKwotaWN"]));
                Assert.Equal("T131", dekrety.Rows[2]["KontoMA"].ToString().Trim());
                Assert.Equal(50m, Convert.ToDecimal(dekrety.Rows[2]["DekretKwotaMA"]));
                DataRow dn = Baza.PolDajDT_DA("select DowodObWN, DowodObMA from FKDowNag where OkresO = " + okresO + " and DowodNr = '" + DowodNr + "'").Rows[0];
                // After booking the proof balances: Wn 50 + 200 = 250 and Ma 200 + 50 = 250.
                Assert.Equal(250m, Convert.ToDecimal(dn["DowodObWN"]));
                Assert.Equal(250m, Convert.ToDecimal(dn["DowodObMA"]));
                var zaksiegowany = HBWBImpNag.DajObiekt(nag.Rok, Konto, nag.ImpNrWb);
                // The header is now marked as booked, with the proof number and month.
                Assert.Equal('1', zaksiegowany.fKStatus);
                Assert.Equal(DowodNr, zaksiegowany.fKNrDowodu);
                Assert.Equal(data.Month, zaksiegowany.fKMc);
            }
            finally
            {
                // Uses the flags saved at the start; File.Delete does not throw for a missing
                // path, so both names can be removed whichever one exists.
                Sprzataj(okresO, zrodloBylo, dokumentByl);
                File.Delete(plik);
                File.Delete(plik + "._OK");
            }
        }
        /// <summary>
        /// Wyciąg PKO BP MT940: kod operacji z podpola ~00 z opisem z tabeli kodów; kontrahent i numer przelewu z identyfikatora
        /// "INFRA::system::numer::słownik::kontrahent" w tytule wpłaty; konto księgowe ze schematu kontrahenta, które ma
        /// pierwszeństwo przed schematem kodu operacji
        /// </summary>
        [Fact]
        public void ImportWyciaguMT940PKOZIdentyfikatoremPrzelewu()
        {
            XOkresy okres = Okres;
            int okresO = okres.okresO;
            DateTime data = okres.dataOd.AddDays(41);
            string d = data.ToString("yyMMdd"), md = data.ToString("MMdd");
            Sprzataj(okresO, true, true);
            // Opening 1150 plus one 300 credit gives 1450. In the :86: line, ~00 holds the
            // operation code U12 and ~21 carries the transfer identifier: system NFK, number 77,
            // dictionary KTH, counterparty WYC01.
            string plik = Plik(":20:MT940", ":25:/PL" + Konto, ":28C:00013", ":60F:C" + d + "PLN1150,00",
                ":61:" + d + md + "C300,00NTRF//REF3",
                ":86:U12~00U12~20FV 8/WYC~32ODBIORCA~38PL" + KontoKth + "~21INFRA::NFK::77::KTH::" + Kth,
                ":62F:C" + d + "PLN1450,00", ":64:C" + d + "PLN1450,00", "-");
            try
            {
                Przygotuj(okresO, "PKOMT940");
                // Both schemas map U12 credits, the operation schema to T731 and the counterparty
                // schema to T732, so the expected T732 shows which one wins.
                new HBWBOperacjaSchemat { okresO = okresO, kontoKlucz = Konto, strona = 'C', kodOperacji = "U12", kontoKsiegowe = "T731", schemat = "", oper = "ADMIN" }.Dopisz();
                new HBWBKontrahentSchemat
                {
                    okresO = okresO, kontoKlucz = Konto, strona = 'C', sySlow = "KTH", syKth = Kth, kodOperacji = "U12", kontoKsiegowe = "T732", schemat = "", oper = "ADMIN"
                }.Dopisz();
                var ds = ImportujBezBledow(okres, plik);
                HBWBImpDet.DajWszystkoDlaNaglowka(data.Year, Konto, 13, ds);
                var wplyw = ds.HBWBImpDet.Single();
                Assert.Equal(300m, wplyw.ImpKwotaPLN);
                Assert.Equal("U12", wplyw.ImpKodOperacjiKlucz);
                // The description comes from the code table; the file holds only the code.
                Assert.Equal("PRZELEW PRZYCHODZĄCY", wplyw.ImpOpisOperacji);
                Assert.Equal("FV 8/WYC", wplyw.ImpTresc1);
                Assert.Equal(KontoKth, wplyw.ImpRachKTH);
                Assert.Equal("KTH", wplyw.SySlow);
                Assert.Equal(Kth, wplyw.SyKth);
                // With the identifier present the row gets NR, system NFK, transfer 77 and pair
                // algorithm HB, where the ING test without an identifier expects NA.
                Assert.Equal("NR", wplyw.InfraAlgKth);
                Assert.Equal("NFK", wplyw.InfraSystemPrzelewu);
                Assert.Equal(77d, wplyw.InfraNrPrzelewu);
                Assert.Equal("HB", wplyw.InfraAlgPary);
                Assert.Equal("T732", wplyw.KontoKsiegowe);
                Assert.Equal(300m, HBWBImpNag.DajObiekt(data.Year, Konto, 13).impPrzychodyWB);
            }
            finally
            {
                // Nothing is booked here, so true, true leaves the data source and document rows
                // untouched.
                Sprzataj(okresO, true, true);
                File.Delete(plik);
                File.Delete(plik + "._OK");
            }
        }
        /// <summary>
        /// Wyciąg MT940 na dwóch stronach (:28C:00014/1 i /2, każda od :20: do "-") to jeden wyciąg: saldo otwarcia z pierwszej
        /// strony, zamknięcia z ostatniej, operacje obu stron; kwota po znaku strony i kodzie środków ("CN200,00")
        /// </summary>
        [Theory]
        [InlineData("INGMT940")]
        [InlineData("PKOMT940")]
        public void ImportWyciaguMT940NaDwochStronachZKodemSrodkow(string format)
        {
            XOkresy okres = Okres;
            int okresO = okres.okresO;
            DateTime data = okres.dataOd.AddDays(43);
            string d = data.ToString("yyMMdd"), md = data.ToString("MMdd");
            Sprzataj(okresO, true, true);
            // Page 1 runs from :20: to the first "-", with opening 1000 (:60F:) and intermediate
            // 1200 (:62M:). Page 2 opens with :60M: 1200 and closes at 1150 (:62F:). The amounts
            // CN200,00 and DN50,00 put the funds code N between the side and the amount.
            string plik = Plik(":20:MT940", ":25:/PL" + Konto, ":28C:00014/1", ":60F:C" + d + "PLN1000,00",
                ":61:" + d + md + "CN200,00NTRF//REF1", ":86:020~00WPLATA~20FV 10/WYC", ":62M:C" + d + "PLN1200,00", "-",
                ":20:MT940", ":25:/PL" + Konto, ":28C:00014/2", ":60M:C" + d + "PLN1200,00",
                ":61:" + d + md + "DN50,00NCHG//REF2", ":86:073~00OPLATA~20PROWIZJA", ":62F:C" + d + "PLN1150,00", ":64:C" + d + "PLN1150,00", "-");
            try
            {
                // The ING and PKO formats must both merge the pages in the same way.
                Przygotuj(okresO, format);
                var ds = ImportujBezBledow(okres, plik);
                // The header is found under number 14 without the page suffix: both pages form one
                // statement.
                var nag = HBWBImpNag.DajObiekt(data.Year, Konto, 14);
                // Opening from the first page and closing from the last: 1000 + 200 − 50 = 1150.
                Assert.Equal(1000m, nag.impSaldoOtwCredit);
                Assert.Equal(1150m, nag.impSaldoZamCredit);
                Assert.Equal(200m, nag.impPrzychodyWB);
                Assert.Equal(50m, nag.impRozchodyWB);
                HBWBImpDet.DajWszystkoDlaNaglowka(data.Year, Konto, 14, ds);
                // Operations from both pages, in page order.
                Assert.Equal(new[] { 200m, 50m }, ds.HBWBImpDet.OrderBy(r => r.InfraLpWB).Select(r => r.ImpKwotaPLN));
            }
            finally
            {
                Sprzataj(okresO, true, true);
                File.Delete(plik);
                File.Delete(plik + "._OK");
            }
        }
        /// <summary>
        /// Wyciąg ISO 20022 (camt.053) konta formatu XMLISO20022: numer wyciągu z dnia roku, salda, wpływ z kodem operacji banku,
        /// tytułem i rachunkiem zleceniodawcy; zleceniodawca rozpoznany po nazwie, konto księgowe ze schematu kodu operacji
        /// </summary>
        [Fact]
        public void ImportWyciaguCamt053()
        {
            XOkresy okres = Okres;
            int okresO = okres.okresO;
            DateTime data = okres.dataOd.AddDays(42);
            string dt = data.ToString("yyyy-MM-dd");
            Sprzataj(okresO, true, true);
            // The camt.053 file is written as UTF-8 XML with an .xml extension.
            string plik = Path.Combine(Path.GetTempPath(), "wyciag-" + Guid.NewGuid().ToString("N") + ".xml");
            // Balances agree: OPBD 500 plus the 120 credit entry gives CLBD 620. The bank code WPL
            // sits under BkTxCd/Prtry, and the debtor name matches the start of the counterparty's
            // full name.
            File.WriteAllText(plik, @"<?xml version=""1.0"" encoding=""UTF-8""?>
<Document xmlns=""urn:iso:std:iso:20022:tech:xsd:camt.053.001.02""><BkToCstmrStmt><GrpHdr><MsgId>M1</MsgId></GrpHdr><Stmt><Id>W1</Id>
 <Acct><Id><IBAN>PL" + Konto + @"</IBAN></Id><Ccy>PLN</Ccy></Acct>
 <Bal><Tp><CdOrPrtry><Cd>OPBD</Cd></CdOrPrtry></Tp><Amt Ccy=""PLN"">500.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Dt><Dt>" + dt + @"</Dt></Dt></Bal>
 <Bal><Tp><CdOrPrtry><Cd>CLBD</Cd></CdOrPrtry></Tp><Amt Ccy=""PLN"">620.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Dt><Dt>" + dt + @"</Dt></Dt></Bal>
 <Ntry><Amt Ccy=""PLN"">120.00</Amt><CdtDbtInd>CRDT</CdtDbtInd><Sts><Cd>BOOK</Cd></Sts><BookgDt><Dt>" + dt + @"</Dt></BookgDt><AcctSvcrRef>B9</AcctSvcrRef>
  <BkTxCd><Prtry><Cd>WPL</Cd></Prtry></BkTxCd>
  <NtryDtls><TxDtls><RltdPties><Dbtr><Pty><Nm>Odbiorca wyciagow przel</Nm></Pty></Dbtr><DbtrAcct><Id><IBAN>PL" + KontoKth + @"</IBAN></Id></DbtrAcct></RltdPties>
   <RmtInf><Ustrd>FV 9/WYC</Ustrd></RmtInf></TxDtls></NtryDtls></Ntry>
</Stmt></BkToCstmrStmt></Document>");
            try
            {
                Przygotuj(okresO, "XMLISO20022");
                // The schema for WPL credits supplies T731.
                new HBWBOperacjaSchemat { okresO = okresO, kontoKlucz = Konto, strona = 'C', kodOperacji = "WPL", kontoKsiegowe = "T731", schemat = "", oper = "ADMIN" }.Dopisz();
                var ds = ImportujBezBledow(okres, plik);
                // This file has no :28C: number, and the header is looked up under the day of the
                // year of the statement date.
                var nag = HBWBImpNag.DajObiekt(data.Year, Konto, data.DayOfYear);
                Assert.Equal(500m, nag.impSaldoOtwCredit);
                Assert.Equal(620m, nag.impSaldoZamCredit);
                Assert.Equal(120m, nag.impPrzychodyWB);
                HBWBImpDet.DajWszystkoDlaNaglowka(data.Year, Konto, data.DayOfYear, ds);
                var wplyw = ds.HBWBImpDet.Single();
                Assert.Equal("C", wplyw.ImpStrona);
                Assert.Equal(120m, wplyw.ImpKwotaPLN);
                Assert.Equal("WPL", wplyw.ImpKodOperacjiKlucz);
                Assert.Equal("FV 9/WYC", wplyw.ImpTresc1);
                Assert.Equal(KontoKth, wplyw.ImpRachKTH);
                Assert.Equal(Kth, wplyw.SyKth);
                Assert.Equal("T731", wplyw.KontoKsiegowe);
            }
            finally
            {
                Sprzataj(okresO, true, true);
                File.Delete(plik);
                File.Delete(plik + "._OK");
            }
        }
    }
}
