/*
 * These tests drive the invoicing module against the test database, logged in as ADMIN, through
 * its menu functions and its controller classes. They then check the JPK_FA XML files produced,
 * the state of a local MDF server, and the rows written to the tables. Each window a function
 * opens is handled in turn by the step delegates passed to Srodowisko.Uruchom, and a message box
 * is captured as "title: text". Tests that insert rows or change settings undo them in finally
 * blocks, so that later tests see the database as before.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using System.Reflection;
using Faktura.Integracje;
using Faktura.JPK;
using Faktura.JPK.JPK_FA_4;
using Infra.Formy;
using Infra.Kryptografia;
using Infra.XInfra;
using Infra.XInfra.Integracje;
using Stubs.MDF;
using Xunit;

namespace Infra.Tests.P012
{
    /// <summary>Funkcje modułu Faktura (012): plik JPK_FA, wymiana z MDF, integracja faktur</summary>
    public class FakturaTests
    {
        /// <summary>
        /// Tests build invoice numbers, periods and dates from today's year, for example "1/01/" +
        /// Rok, so the expected values follow the calendar year.
        /// </summary>
        static readonly int Rok = DateTime.Today.Year;

        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test. Reading Upr
        /// performs the one-time login and class initialisation, and the assert confirms the
        /// session belongs to ADMIN.
        /// </summary>
        public FakturaTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>Tytuł i treść okna komunikatu (treść komunikatu Mono trzyma w polu msgbox_text)</summary>
        static string Komunikat(Form m) => m.Text + ": " + (m.GetType().GetField("msgbox_text",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(m) ?? Okna.Tekst(m));

        /// <summary>Plik JPK_FA (3) z miesiąca mies roku rok przez okno funkcji; zwraca komunikat o wyniku</summary>
        static string PlikJPK_FA(int mies, int rok, string plik)
        {
            // Removing the previous file means a stale file from an earlier run cannot satisfy the
            // checks on the result. File.Delete does not throw when the file is missing.
            File.Delete(plik);
            // The second step sets this from the message box that follows the click. If that box
            // never appears, Obsluz throws because a step is left unused.
            string komunikat = null;
            Srodowisko.Uruchom("FAKTURA: Plik JPK_FA", f =>
            {
                // Setting the same month and year for both ends of the range selects exactly one
                // month.
                Okna.Kontrolka<NumBox>(f, "nbxMiesiacOd").Wartosc = mies;
                Okna.Kontrolka<NumBox>(f, "nbxMiesiacDo").Wartosc = mies;
                Okna.Kontrolka<NumBox>(f, "nbxRokOd").Wartosc = rok;
                Okna.Kontrolka<NumBox>(f, "nbxRokDo").Wartosc = rok;
                Okna.Kontrolka<TxtBox>(f, "tbxPlik").Text = plik;
                // The click starts generation, and the result message box is handled by the second
                // step passed to Uruchom.
                Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
            }, m => { komunikat = Komunikat(m); m.Close(); });
            return komunikat;
        }

        [Fact]
        public void PlikJPK_FAZaStyczenZgodnyZeSchematem()
        {
            string plik = Path.Combine(Path.GetTempPath(), "p012_jpk_fa.xml");
            // The expected string is the box title, ": ", and the text, as Komunikat formats them.
            Assert.Equal("Komunikat: Plik JPK został utworzony.", PlikJPK_FA(1, Rok, plik));
            XmlDocument jpk = new XmlDocument();
            jpk.Load(plik);
            // Validate returns the schema errors, so an empty result means the file conforms to
            // JPK_FA_3.xsd.
            Assert.Empty(new ETw.Forms.XmlValidator().Validate(jpk, "JPK_FA_3.xsd"));
            // JPK elements sit in the document's default namespace, so XPath needs the prefix j
            // bound to that URI to match them.
            XmlNamespaceManager ns = new XmlNamespaceManager(jpk.NameTable);
            ns.AddNamespace("j", jpk.DocumentElement.NamespaceURI);
            // If SelectSingleNode finds nothing it returns null, and reading InnerText then fails
            // the test with an exception.
            string W(string xpath) => jpk.SelectSingleNode(xpath, ns).InnerText;
            // dwie faktury i korekta ze stycznia; wiersze: 2 + 1 + 1
            Assert.Equal("3", W("//j:FakturaCtrl/j:LiczbaFaktur"));
            // InvariantCulture is used because XML decimals use a dot separator, whatever the
            // current culture.
            Assert.Equal(398.4m, decimal.Parse(W("//j:FakturaCtrl/j:WartoscFaktur"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal("4", W("//j:FakturaWierszCtrl/j:LiczbaWierszyFaktur"));
            Assert.Equal("1471", W("//j:Naglowek/j:KodUrzedu"));
            // The predicate selects the correction whose P_2A is "1/01/" + Rok, so the test also
            // proves that correction is exported with type KOREKTA.
            Assert.Equal("KOREKTA", W("//j:Faktura[j:P_2A='1/01/" + Rok + "' and j:RodzajFaktury='KOREKTA']/j:RodzajFaktury"));
        }

        /// <summary>Korekty KSAD 1, 2, … z grudnia zeszłego roku (miesiąca bez faktur) do styczniowych faktur SADM o numerach nrFaktur, każda z pozycją -10 netto i -2,30 VAT</summary>
        static void DopiszKorektyGrudnia(params int[] nrFaktur)
        {
            // Corrections are numbered 1, 2, … in the order of nrFaktur, so repeating an invoice
            // number gives several corrections of the same invoice.
            for (int i = 0; i < nrFaktur.Length; i++)
            {
                // Values come in triples of value, DbType and size, bound as @0 = correction
                // number, @1 = last year, @2 = corrected invoice number and @3 = this year. The
                // position insert reuses the array but only refers to @0 and @1.
                object[] p = { i + 1, DbType.Int32, 4, Rok - 1, DbType.Int32, 4, nrFaktur[i], DbType.Int32, 4, Rok, DbType.Int32, 4 };
                // The header dates the correction to 10 December of last year and points at a sale
                // in January of this year in register SADM.
                Srodowisko.Baza().PolBezW("insert into FAKorNag (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, FormatNumeruKorekty, ZnakRozdzielajacy, RejestrFaktur, " +
                    "NrFaktury, RokSprzedazy, MiesiacSprzedazy, DataKorekty, PrzyczynaKorekty, PlatnikSyKraj, PlatnikNaKth1, PlatnikNIP) " +
                    "values ('KSAD', @0, @1, 12, 'NMR', '/', 'SADM', @2, @3, 1, make_date(@1, 12, 10), 'Rabat', 'PL', 'Beta Handel', '5260001246')", p);
                // Each correction gets exactly one position, with net -10 and VAT -2.30 at 23%.
                Srodowisko.Baza().PolBezW("insert into FAKorPoz (RejestrKorekt, NrKorekty, RokKorekty, MiesiacKorekty, Lp, NazwaPozycji1, JednostkaMiary, Ilosc, Cena, " +
                    "NettoWartosc, PozVat, VatProcent, VatWartosc) values ('KSAD', @0, @1, 12, 1, 'Rabat', 'szt', 0, -10, -10, '23%', 23, -2.30)", p);
            }
        }

        static void UsunKorektyGrudnia()
        {
            // Position rows are deleted before header rows. This removes every KSAD correction of
            // December last year, not only those this test added.
            foreach (string t in new[] { "FAKorPoz", "FAKorNag" })
                Srodowisko.Baza().PolBezW("delete from " + t + " where RejestrKorekt='KSAD' and RokKorekty=@0 and MiesiacKorekty=12", Rok - 1, DbType.Int32, 4);
        }

        [Fact]
        public void PlikJPK_FAZSamychKorektLiczyPozycjeKazdejRaz()
        {
            string plik = Path.Combine(Path.GetTempPath(), "p012_jpk_fa_korekty.xml");
            // Two corrections of invoice 2 with one position each should give 2 rows. The value is
            // 2 × (-10 − 2.30) = -24.6.
            DopiszKorektyGrudnia(2, 2);
            try
            {
                Assert.Equal("Komunikat: Plik JPK został utworzony.", PlikJPK_FA(12, Rok - 1, plik));
                // Casting an XElement to decimal uses XML number rules, so no culture is involved.
                XElement jpk = XElement.Load(plik);
                XNamespace j = jpk.Name.Namespace;
                Assert.Equal("2", (string)jpk.Element(j + "FakturaWierszCtrl").Element(j + "LiczbaWierszyFaktur"));
                Assert.Equal(-24.6m, (decimal)jpk.Element(j + "FakturaCtrl").Element(j + "WartoscFaktur"));
            }
            finally { UsunKorektyGrudnia(); }
        }

        [Fact]
        public void PlikJPK_FA4ZSamychKorektTakzeBezFakturyKorygowanej()
        {
            // trzecia korekta koryguje fakturę, której nie ma w bazie
            DopiszKorektyGrudnia(2, 2, 99);
            try
            {
                // This calls the JPK_FA(4) controller directly, without its window, for the single
                // month December of last year.
                WynikiKonstrukcjiJPK w = new CntrlPlikJPK_FA4(Srodowisko.Upr, CntrlXOkresy.DajOkresFirmy()).TworzPlikJPKFA_4(12, Rok - 1, 12, Rok - 1, new Label());
                // If the file was not created, the controller's errors and notes become the
                // failure message.
                Assert.True(w.CzyUtworzonoJPK, string.Join(" ", w.BledyIUwagi));
                // The created file is deserialised into the JPK classes so the fields can be
                // checked as objects.
                JPK jpk = new Infra.Xml.XmlCreator<JPK>(false).Create(w.PlikJPK);
                Assert.Equal("3", jpk.FakturaWierszCtrl.LiczbaWierszyFaktur);
                // The number of each corrected invoice is rebuilt as number/01/year, including 99
                // for the invoice that is not in the database.
                Assert.Equal(new[] { "2/01/" + Rok, "2/01/" + Rok, "99/01/" + Rok }, jpk.Faktura.Select(f => f.NrFaKorygowanej).ToArray());
            }
            finally { UsunKorektyGrudnia(); }
        }

        [Fact]
        public void WczytaniePlikuJPK_FA4DopisujeKazdegoNabywceIVATPozycji()
        {
            // faktury dwóch nabywców, pozycje bez wartości brutto (jak w pliku programu), druga zwolniona z VAT
            string plik = Path.Combine(Path.GetTempPath(), "p012_jpk_fa4.xml");
            // Both invoices are dated 5 December of last year with P_15 of 100, and differ only in
            // number and buyer NIP.
            JPKFaktura Fa(string nr, string nip) => new JPKFaktura { P_1 = new DateTime(Rok - 1, 12, 5), P_2A = nr, P_3A = "Nabywca " + nr, P_3B = "Długa 1, Kielce",
                P_5B = nip, P_15 = 100m, RodzajFaktury = JPKFakturaRodzajFaktury.VAT };
            // XmlSerializer writes optional value-type members only when their Specified flag is
            // true, so P_11 and P_12 set those flags.
            JPKFakturaWiersz Wiersz(string nr, JPKFakturaWierszP_12 stawka) => new JPKFakturaWiersz { P_2B = nr, P_7 = "Usługa", P_11 = 100m, P_11Specified = true,
                P_12 = stawka, P_12Specified = true };
            // The first invoice line is taxed at 23% and the second is exempt (zw).
            new Infra.Xml.XmlCreator<JPK>(false).Create(new JPK { Faktura = new[] { Fa("JPK4/1", "7770000001"), Fa("JPK4/2", "7770000002") },
                FakturaWiersz = new[] { Wiersz("JPK4/1", JPKFakturaWierszP_12.Item23), Wiersz("JPK4/2", JPKFakturaWierszP_12.zw) } }).Save(plik);
            Infra.Bazy.DostepBd baza = Srodowisko.Baza();
            // This parameter row names SADM as the register for imported invoices. It is deleted
            // again in finally.
            baza.PolBezW("insert into FAParGlob (SyParam, NaParam, WartoscParam, LpPrezentacji, Oper, DataCzas) values ('IMPORTJPKFAREJ', 'Rejestr', 'SADM', 0, 'ADMIN', now())");
            try
            {
                // No steps are given, so any window opened during the import fails the test as
                // unexpected. A successful import must return null.
                Assert.Null(Okna.Obsluz(() => new CntrlPlikJPK_FA4(Srodowisko.Upr, CntrlXOkresy.DajOkresFirmy()).WczytajJPKFaktura4(plik)));
                // Each buyer NIP must be added as a KA counterparty.
                Assert.Equal(2, baza.PolDajInt("select count(*) from XSlKthObcy where RdAnalityk='KA' and AnalitykaKlucz in ('7770000001', '7770000002')"));
                DataTable poz = baza.PolDajDT_DA("select Kwota2, ProcVat from XIPozDoD where NrDokumentu like 'JPK4/%' order by NrDokumentu");
                // Rows come ordered by NrDokumentu: JPK4/1 stores VAT 23 (23% of 100) with rate
                // 23, and exempt JPK4/2 stores VAT 0 with rate -1.
                Assert.Equal(new object[] { 23m, 23.0, 0m, -1.0 }, poz.Rows.Cast<DataRow>().SelectMany(r => new[] { r[0], r[1] }).ToArray());
            }
            finally
            {
                // Cleanup also removes the IMPORTJPKFASYSLOW parameter and any KA counterparty
                // with an empty key.
                foreach (string sql in new[] { "delete from FAParGlob where SyParam in ('IMPORTJPKFAREJ', 'IMPORTJPKFASYSLOW')", "delete from XIPozDoD where NrDokumentu like 'JPK4/%'",
                    "delete from XIDokDoD where NrDokumentu like 'JPK4/%'", "delete from XSlKthObcy where RdAnalityk='KA' and AnalitykaKlucz in ('', '7770000001', '7770000002')" })
                    baza.PolBezW(sql);
            }
        }
    
        /// <summary>Stand-in usługi MDF z loginem z parametru MDFLOGIN; parametr MDFADRES wskazuje na niego</summary>
        static SerwerMDF UruchomMDF(string haslo = "haslo")
        {
            // Every server gets its own directory through a new GUID. When haslo is not "haslo",
            // the credentials no longer match the stored login, which the rejected-login test
            // relies on.
            SerwerMDF mdf = new SerwerMDF(Path.Combine(Path.GetTempPath(), "p012_mdf_" + Guid.NewGuid().ToString("N")), 0,
                new[] { "firma", haslo, "api", "apihaslo" });
            mdf.Start();
            // MDFADRES is pointed at this server's address, so module functions talk to it. The
            // caller disposes the returned server.
            Srodowisko.Baza().PolBezW("update FAParGlob set WartoscParam=@0 where SyParam='MDFADRES'", mdf.Adres, DbType.AnsiString, mdf.Adres.Length);
            return mdf;
        }

        [Fact]
        public void EksportKontrahentowGrupyDoMDF()
        {
            using (SerwerMDF mdf = UruchomMDF())
            {
                Srodowisko.Uruchom("FAKTURA: Export kontrahentów do MDF", f =>
                {
                    Okna.Kontrolka<ComboBox>(f, "cbSySlow").SelectedValue = "KA";
                    // This assert confirms that KA was really selected before export starts.
                    Assert.Equal("KA", Okna.Kontrolka<ComboBox>(f, "cbSySlow").SelectedValue);
                    Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
                });
                XElement[] k = mdf.Kontrahenci();
                XNamespace n = SerwerMDF.Ns;
                // Both KA counterparties are expected on the server, in this order, keyed by their
                // symbols.
                Assert.Equal(new[] { "0000001", "0000002" }, k.Select(e => (string)e.Element(n + "NIPKlucz")).ToArray());
                XElement beta = k[1];
                Assert.Equal("Beta", (string)beta.Element(n + "Identyfikator"));
                Assert.Equal("Beta Handel Sp. z o.o.", (string)beta.Element(n + "NazwaPelna"));
                // miejscowość inna niż poczta idzie przed ulicę
                Assert.Equal("Piaseczno Leśna 7", (string)beta.Element(n + "Ulica_NrDomu"));
                // The postcode is joined with the post town, while the different locality went to
                // the street field.
                Assert.Equal("05-500 Warszawa", (string)beta.Element(n + "Kod_Miejscowosc"));
            }
        }

        [Fact]
        public void EksportZOdrzuconymLoginemPokazujeBladKazdegoKontrahenta()
        {
            using (SerwerMDF mdf = UruchomMDF("inne"))
            {
                // There is one slot for each counterparty's error box.
                string[] bledy = new string[2];
                Srodowisko.Uruchom("FAKTURA: Export kontrahentów do MDF", f =>
                {
                    Okna.Kontrolka<ComboBox>(f, "cbSySlow").SelectedValue = "KA";
                    Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
                },
                    m => { bledy[0] = Komunikat(m); m.Close(); }, m => { bledy[1] = Komunikat(m); m.Close(); });
                // The error boxes have an empty title, so the captured text starts with ": ".
                Assert.Equal(new[] { ": Błąd podczas eksportu kontrahenta 0000001: Błędny login lub hasło",
                    ": Błąd podczas eksportu kontrahenta 0000002: Błędny login lub hasło" }, bledy);
                // After the rejected login, no counterparty may be stored on the server.
                Assert.Empty(mdf.Kontrahenci());
            }
        }

        [Fact]
        public void PobranieFakturZMDFKsiegujeRazIOdmawiaPowtorki()
        {
            using (SerwerMDF mdf = UruchomMDF())
            {
                XNamespace n = SerwerMDF.Ns;
                // Gross is computed as net plus VAT, so every position is internally consistent.
                XElement Poz(int proc, decimal netto, decimal vat) => new XElement(n + "MDFPozycjaFaktury", new XElement(n + "procentVAT", proc),
                    new XElement(n + "wartNetto", netto), new XElement(n + "wartVAT", vat), new XElement(n + "wartBrutto", netto + vat));
                // The "s" format gives a sortable ISO 8601 date-time string.
                string data = new DateTime(Rok, 2, 10).ToString("s");
                // Invoice 7 for February has positions 23%: 100 + 23, 8%: 50 + 4, and 23%: 10 +
                // 2.3, with the payer NIP written with dashes.
                mdf.DodajFakture(new XElement(n + "MDFFaktura", new XElement(n + "rejestr", "SADM"), new XElement(n + "nrFaktury", 7),
                    new XElement(n + "miesSprzedazy", 2), new XElement(n + "rokSprzedazy", Rok), new XElement(n + "dataSprzedazy", data),
                    new XElement(n + "dataWystawienia", data), new XElement(n + "terminZaplaty", data),
                    new XElement(n + "platnikNazwaSkrIdentyfikator", "Beta"), new XElement(n + "platnikNIP", "526-000-12-46"),
                    new XElement(n + "pozycje", Poz(23, 100m, 23m), Poz(8, 50m, 4m), Poz(23, 10m, 2.3m))));
                // The same step serves both runs, so the second run is an exact repeat of the
                // first.
                Action<Form> pobierz = f =>
                {
                    Okna.Kontrolka<TextBox>(f, "tbxMies").Text = "2";
                    Okna.Kontrolka<TextBox>(f, "tbxRok").Text = Rok.ToString();
                    Okna.Kontrolka<Button>(f, "btnOk").PerformClick();
                };
                Srodowisko.Uruchom("Pobranie faktur z MDF", pobierz);
                DataTable dok = Srodowisko.Baza().PolDajDT_DA("select * from XIDokDoD where Rok=@0 and NrDokumentu=@1",
                    Rok, DbType.Int32, 4, "7/02/" + Rok, DbType.AnsiString, 10);
                Assert.Equal(1, dok.Rows.Count);
                DataRow d = dok.Rows[0];
                // Gross 123 + 54 + 12.3 = 189.3. The two 23% positions add up to net 110 and VAT
                // 25.3, and the 8% position gives 50 and 4.
                Assert.Equal(new[] { 189.3m, 110m, 25.3m, 50m, 4m }, new[] { "KwotaBrutto", "Netto1", "Vat1", "Netto2", "Vat2" }.Select(c => Convert.ToDecimal(d[c])).ToArray());
                // The stored key is the payer NIP without dashes.
                Assert.Equal("5260001246", d["KluczGlowny"]);
                // The three positions stay separate rows even though two share a rate.
                Assert.Equal(3, Srodowisko.Baza().PolDajInt("select count(*) from XIPozDoD where Rok=@0 and NrDokumentu=@1",
                    Rok, DbType.Int32, 4, "7/02/" + Rok, DbType.AnsiString, 10));
                string komunikat = null;
                Srodowisko.Uruchom("Pobranie faktur z MDF", pobierz, m => { komunikat = Komunikat(m); m.Close(); });
                // Repeating the download must be refused with an error box, not posted a second
                // time.
                Assert.Equal("Błąd: Dokument SADM 7/02/" + Rok + " już był zaksięgowany!", komunikat);
            }
        }
    
        [Fact]
        public void IntegracjaDopisujeNaglowekFakturyIPozycje()
        {
            // integracja łączy się z bazą z pliku ustawień (jak w 007) i zapamiętuje uprawnienia na cały proces
            string stary = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
            // The directory name is fixed, so reruns overwrite the same settings file.
            string katalog = Path.Combine(Path.GetTempPath(), "p012-ini");
            Directory.CreateDirectory(katalog);
            // On Unix, .NET resolves SpecialFolder.ApplicationData from XDG_CONFIG_HOME, so the
            // settings file lands in the temporary directory.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", katalog);
            try
            {
                // The integration connects through this file, which holds KA and the test database
                // connection string, encrypted.
                File.WriteAllLines(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "NorreVio.dll.ini"),
                    new[] { "KA", CryptoStringHelper.Encrypt(Srodowisko.Baza().ConnectionString, "<encryption-key-placeholder>") });
                FakturaIntegration fi = new FakturaIntegration();
                // Dates are passed as day-month-year strings.
                string d = "10-03-" + Rok;
                // An unknown register, BRAK, is rejected with -4.
                Assert.Equal(-4, fi.DopiszFakturaNaglowek(5002, "BRAK", 32, Rok, 3, d, d, d, 100, 102, 101, "ADM", "", "", 0, ""));
                // The test expects 24600 stored as amount 246. It also expects keys 102 and 101 to
                // become payer 0000002 and recipient 0000001, and the first argument, 5001, to
                // become CzynszKlucz.
                Assert.Equal(0, fi.DopiszFakturaNaglowek(5001, "SADM", 31, Rok, 3, d, d, "24-03-" + Rok, 24600, 102, 101, "ADM", "Woda", "", 7, "Hydrant%K01%Woda z hydrantu"));
                // The expected row holds quantity 2, price 100, net 200 and VAT 46 (23% of 200)
                // from scaled integer arguments. K01 is the middle %-separated part of the last
                // argument.
                Assert.Equal(0, fi.DopiszFakturaPozycja(5001, 6001, 4600, 10000, 20000, 200000, "m3", "Woda z hydrantu", 23, "ADM", 7, "Hydrant%K01%Woda z hydrantu"));
                DataTable nag = Srodowisko.Baza().PolDajDT_DA("select n.*, i.CzynszKlucz, i.CzynszAdres from FAFaktNag n join FAFaktNagDodInfo i " +
                    "on i.RejestrFaktur=n.RejestrFaktur and i.NrFaktury=n.NrFaktury and i.RokSprzedazy=n.RokSprzedazy and i.MiesiacSprzedazy=n.MiesiacSprzedazy " +
                    "where n.RejestrFaktur='SADM' and n.NrFaktury=31");
                Assert.Equal(new object[] { "0000002", "0000001", 246m, "5001", "Woda|Ujecie 7|Hydrant", "Warszawa" },
                    new[] { "PlatnikSyKth", "OdbiorcaSyKth", "WalutaKwota", "CzynszKlucz", "CzynszAdres", "MiejsceWystawienia" }.Select(c => nag.Rows[0][c]).ToArray());
                DataTable poz = Srodowisko.Baza().PolDajDT_DA("select p.*, i.KluczInfo from FAFaktPoz p join FAFaktPozDodInfo i on i.NrFaktury=p.NrFaktury and i.Lp=p.Lp " +
                    "where p.RejestrFaktur='SADM' and p.NrFaktury=31");
                Assert.Equal(new object[] { 1, "Woda z hydrantu", 2m, 100m, 200m, 23m, 46m, "K01", "6001|Ujecie 7|Hydrant" },
                    new[] { "Lp", "NazwaPozycji1", "Ilosc", "CenaJednostkowa", "NettoWartosc", "VatProcent", "VatWartosc", "KodPozycjiCennikowej", "KluczInfo" }
                    .Select(c => poz.Rows[0][c]).ToArray());
                // The position also creates price-list item K01 in SADM, named with the last
                // %-separated part.
                Assert.Equal("Woda z hydrantu", Srodowisko.Baza().PolDajStr("select NazwaPozycji1 from FAPozCen where KodCennika='SADM' and KodPozycjiCennikowej='K01'"));
            }
            finally
            {
                // The original variable is restored, even when it was unset (null).
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", stary);
                // uprawnienia zapamiętane przez integrację i klasy związane z jej bazą wracają do programu
                typeof(IntegracjeBaseClass).GetField("uprUtworzone", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // The classes are initialised again with the test program's Start, so they go back
                // to its database and permissions.
                Srodowisko.Start.InicjujKlasy();
            }
        }
    }
}
