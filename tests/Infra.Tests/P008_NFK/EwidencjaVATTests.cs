/*
 * xUnit tests of VAT records and tax forms, run against the shared database through the program's
 * own controllers, user controls and windows. Most tests seed a sales register TVAT with three
 * invoices through WprowadzFakturyTestowe: two in one month and one in the next. On top of these
 * they add presentation patterns, collective sums or form field definitions, and finally blocks
 * delete the rows through UsunFakturyTestowe and UsunPolaZSumyZbiorczej.
 * ZdefiniujPolaZSumyZbiorczej ties form fields P_19 and P_20 to the collective sum SPRZ over TVAT,
 * and the VAT-7, VAT-UE and JPK tests read their amounts from it. Windows are driven by
 * Okna.Obsluz and Srodowisko.Uruchom with handlers in opening order, and results are compared as
 * pipe-joined strings with amounts from Kwota.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK;
using Infra.NFK.EwidencjaVAT;
using Infra.NFK.EwidencjaVAT.Uzgadnianie;
using Infra.Typy;
using Infra.NFK.FormularzePodatkowe;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Ewidencja VAT i formularze podatkowe: definicje sum zbiorczych, słownik formularzy z definicjami pól</summary>
    public class EwidencjaVATTests
    {
        /// <summary>
        /// Reads one integer result, used for the count and max queries below.
        /// </summary>
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);

        /// <summary>
        /// Konto odbiorcy faktur testowych: analityka kontrahenta pod 201 (201 ma analityki, więc nie jest księgowalne); zestawienie
        /// obrotów trzyma plan kont w pamięci, więc dopisane konto czyta od nowa
        /// </summary>
        static string Odbiorca()
        {
            // Creates the contractor TVS01 through the settlement tests' helper. Its analytic
            // account under 201 is the customer side of the decrees in the tests below.
            RozrachunkiTests.Kontrahent("TVS01", "Odbiorca VAT");
            // The same cache key is removed through reflection in the JPK_KR test after it changes
            // the account plan.
            System.Runtime.Caching.MemoryCache.Default.Remove("CntrlObrotySalda|XTPKOpisSkrot|1");
            // The account code is the synthetic 201 joined to the contractor code with a hyphen.
            return "201-TVS01";
        }

        /// <summary>
        /// Sumy zbiorcze wzorca: numer prezentacji liczy się osobno dla VAT należnego i naliczonego, zajęty numer
        /// nie liczy sumy, którą się zmienia; usunięcie sumy usuwa jej wybór dokumentów i podsumowania wg stawek.
        /// </summary>
        [Fact]
        public void SumyZbiorczeNumeracjaIUsuwanie()
        {
            var upr = Srodowisko.Upr;
            const string wzorzec = "TSTSUMY";
            // Children are deleted before parents: rate summaries, document selections, sums, then
            // the pattern. Rows left by an interrupted run are therefore gone before the pattern
            // is created again.
            Sql("delete from FKRejVatSumyStawki where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
            new FKVatSumyWzorzec(1, 2024, 1, wzorzec, "Wzorzec testowy", false, null, null, null, null).Dopisz();

            // A pattern with no sums starts presentation numbering at 1.
            Assert.Equal(1, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny));
            // The due-VAT sum SPRZ23 takes presentation number 1. It is kept in s1 so it can be
            // modified and deleted later.
            var s1 = new FKVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", jakiVat = 'A',
                lpSumyKolPrezent = 1, nzSumy = "Sprzedaż 23%", wyborDokWgJakie = "10RRV", jakSumyWgStawekVat = "10ALL", czyWpisInstalacyjny = false };
            s1.Dopisz();
            new FKVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "ZAK", jakiVat = 'B',
                lpSumyKolPrezent = 1, nzSumy = "Zakupy", wyborDokWgJakie = "20SRV", jakSumyWgStawekVat = "30BEZ", czyWpisInstalacyjny = false }.Dopisz();

            // Both sums took number 1, yet each kind's next number is 2. So kind 'A' is counted
            // with VatNalezny, kind 'B' with VatNaliczony, and the two are numbered separately.
            Assert.Equal(2, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny));
            Assert.Equal(2, FKVatSumy.DajNastepnyNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNaliczony));
            // Number 1 counts as taken when checked for another sum (INNA), but not when checked
            // for SPRZ23 itself. A sum keeping its own number is therefore not reported as a
            // clash.
            Assert.True(FKVatSumy.CzyIstniejeNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny, 1, "INNA"));
            Assert.False(FKVatSumy.CzyIstniejeNrKolejnyPrez(1, 2024, 1, wzorzec, JakiVATEnum.VatNalezny, 1, "SPRZ23"));
            // CzyIstnieje finds the input-VAT sum ZAK by pattern and symbol.
            Assert.True(FKVatSumy.CzyIstnieje(1, 2024, 1, wzorzec, "ZAK"));

            new FKRejVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wyborDokWg = "10RRV", wyborDokRodzDef = "L", wyborDokKlucz = "SP" }.Dopisz();
            new FKRejVatSumy { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wyborDokWg = "40STV", wyborDokRodzDef = "M", wyborDokKlucz = "2*" }.Dopisz();
            new FKRejVatSumyStawki { okresO = 1, rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ23", wybraneStawkiVat = "23%|8%" }.Dopisz();
            // Two selections of the same sum get LpWyborDok 1 and 2 in insert order, so the
            // maximum is 2.
            Assert.Equal(2, Ile("select max(LpWyborDok) from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'"));
            // The rate summary is read back by ordinal 1 with its rate list unchanged.
            Assert.Equal("23%|8%", FKRejVatSumyStawki.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23", 1).wybraneStawkiVat);

            s1.nzSumy = "Sprzedaż krajowa";
            // Modyfikuj stores the new name, which a fresh DajObiekt read then returns.
            s1.Modyfikuj();
            Assert.Equal("Sprzedaż krajowa", FKVatSumy.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23").nzSumy);

            // Deleting SPRZ23 takes its two selections and its rate summary with it, while ZAK
            // stays. Hence the counts 0, 0 and 1.
            FKVatSumy.DajObiekt(1, 2024, 1, wzorzec, "SPRZ23").Usun();
            Assert.Equal(0, Ile("select count(*) from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'"));
            Assert.Equal(0, Ile("select count(*) from FKRejVatSumyStawki where WzorzecSumyVat='" + wzorzec + "'"));
            Assert.Equal(1, Ile("select count(*) from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'"));

            // This cleanup runs only when every assert passed. After a failure, the deletes at the
            // start of the next run clear the rows.
            Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
        }

        /// <summary>
        /// Słownik formularzy podatkowych okresu: najnowszy wzór symbolu i wzory z definicjami pól są oznaczone;
        /// zapis definicji pól dopisuje nowe i zmienia istniejące, a pola innego formularza odrzuca.
        /// </summary>
        [Fact]
        public void FormularzePodatkoweDefinicjePol()
        {
            const string symbol = "TEST-VAT";
            // Definitions are deleted before dictionary rows. The two patterns of one symbol, 2020
            // (1) and 2024 (2), let the newest-pattern flag be checked.
            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'");
            Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='" + symbol + "'");
            Sql("insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza) values ('" + symbol + "', 2020, 1, 'Test'), ('" + symbol + "', 2024, 2, 'Test')");
            XOkresy okres = XOkresy.DajXOkres(1);
            // The controller works on period 1 and is used for saving, reading and the dictionary
            // load below.
            var cntrl = new CntrlFormularzePodatkowe(Srodowisko.Upr, okres);
            XSlFormularzePodatkowe wzor2 = XSlFormularzePodatkowe.DajObiekt(symbol, 2024, 2);
            // The description format is symbol, pattern number in parentheses, year, a dash and
            // the name.
            Assert.Equal(symbol + " (2) 2024 - Test", CntrlFormularzePodatkowe.DajOpisFormularza(wzor2, true));

            // Field P_10 takes netto ('N') from sum ZW of pattern W1. The first save inserts it.
            var pole = new FKFormularzePodatkowePozDef { okresO = 1, symbDeklaracji = symbol, rok = 2024, numerWzoru = 2, nazwaPola = "P_10", numerPola = "10",
                opisPola = "Dostawa towarów zwolniona", typWartosci = 'Z', rdWartosci = 'N', rokObOd = 2024, mcObOd = 1, wzorzecSumyVat = "W1", sySumyVat = "ZW" };
            // Saving the same field twice must update it in place. After the second save,
            // rdWartosci reads 'V' and only one row exists.
            cntrl.ZapiszDefinicjePozycjiFormularza(wzor2, new[] { pole });
            pole.rdWartosci = 'V';
            cntrl.ZapiszDefinicjePozycjiFormularza(wzor2, new[] { pole });
            Assert.Equal('V', FKFormularzePodatkowePozDef.DajObiekt(1, symbol, 2024, 2, "P_10").rdWartosci);
            Assert.Equal(1, Ile("select count(*) from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'"));
            var dsPola = new DSFKFormularzePodatkowePozDef();
            // DajDanePolaFormularza fills a typed data set with the pattern's definitions, here
            // the one row just saved.
            cntrl.DajDanePolaFormularza(1, symbol, 2024, 2, dsPola);
            Assert.Equal("V", dsPola.FKFormularzePodatkowePozDef.Single().RdWartosci);
            // The field's key names 2024 (2), so saving it under the 2020 (1) pattern is rejected
            // with ArgumentException.
            Assert.Throws<ArgumentException>(() => cntrl.ZapiszDefinicjePozycjiFormularza(XSlFormularzePodatkowe.DajObiekt(symbol, 2020, 1), new[] { pole }));

            var ds = new DSXSlFormularzePodatkoweFK();
            // Loads the dictionary of period 1 with two computed flags per pattern: whether it is
            // the newest of its symbol, and whether definitions exist for it.
            cntrl.DajDaneXSlFormularzePodatkoweICzySaPozycje(1, ds);
            var w1 = ds.XSlFormularzePodatkowe.FindBySymbDeklaracjiRokNumerWzoru(symbol, 2020, 1);
            var w2 = ds.XSlFormularzePodatkowe.FindBySymbDeklaracjiRokNumerWzoru(symbol, 2024, 2);
            // Only 2024 (2) is the newest, and only it has definitions.
            Assert.False(w1.CustCzyNajnowszy);
            Assert.False(w1.CzyIstniejaPozDef);
            Assert.True(w2.CustCzyNajnowszy);
            Assert.True(w2.CzyIstniejaPozDef);

            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "'");
            Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='" + symbol + "'");
        }
        /// <summary>
        /// Dowód rejestru sprzedaży SP01 (z danych startowych) wprowadzony w "FK Obsługa dowodów" z dokumentem VAT w oknie
        /// sprzedaży krajowej (pozycja 23%: netto 1000, VAT 230, brutto 1230) i dekretami na koncie odbiorcy Wn 201-… / Ma 700 (1000)
        /// i Wn 201-… / Ma 240 (230); uzgadnianie jego miesiąca VAT (wzorzec UZG-SPRZ, pokaż wszystko) pokazuje brutto przy obrotach Wn 201
        /// (sumie jego analityk), netto przy obrotach Ma 700
        /// </summary>
        [Fact]
        public void DowodSprzedazyZDokumentemVATWUzgadnianiu()
        {
            Assert.NotNull(Srodowisko.Upr);
            // The year of period 1's start; the proof goes into month 10 of that year.
            int rok = XOkresy.DajXOkres(1).dataOd.Year;
            // Odbiorca seeds the contractor before any window opens, so its account exists when
            // the decrees are entered.
            string nr = null, odbiorca = Odbiorca();
            // Counters of proof windows and decree windows seen so far. They let the single
            // handler act differently on later appearances of the same window type.
            int oknaDowodu = 0, dekretow = 0;
            bool glowne = false;
            var komunikaty = new System.Collections.Generic.List<string>();
            // One handler serves every window of the sequence and dispatches on the window type.
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmFKDowOper lista:
                        // The proof list waits up to 100 × 50 ms = 5 s, pumping messages, until
                        // the main proof window has been seen. Then it adds a proof and closes the
                        // list.
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        ObslugaDowodowTests.Klik(lista, "btnDowodDopisz");
                        ObslugaDowodowTests.Klik(lista, "btnDowodKoniec");
                        break;
                    // The counter rises on every match of this type, so only the first proof
                    // window is filled and saved. Later ones fall through to the next case and are
                    // cancelled.
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "SP01";
                        var miesiace = Okna.Kontrolka<ComboBox>(d, "cmbOkres");
                        // Month entries read as the year followed by /10, and the sale date is set
                        // inside that month.
                        miesiace.SelectedIndex = miesiace.FindStringExact(rok + "/10");
                        Okna.Kontrolka<DateTimePicker>(d, "dtpDataSporzadzenia").Value = new DateTime(rok, 10, 15);
                        // The number is read from the window before saving; afterwards only its
                        // SP01- prefix is checked.
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Sprzedaż towarów";
                        // These clicks open the windows handled by the FrmSprzedazKraj case and,
                        // twice, by the FrmDekrety case.
                        ObslugaDowodowTests.Klik(d, "btnDokumenty");
                        ObslugaDowodowTests.Klik(d, "btnDekretDopisz");
                        ObslugaDowodowTests.Klik(d, "btnDekretDopisz");
                        ObslugaDowodowTests.Klik(d, "btnZapisz");
                        break;
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmFKObslugaDowodu d:
                        ObslugaDowodowTests.Klik(d, "btnAnuluj");
                        break;
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow.FrmSprzedazKraj z:
                        var g = (Infra.Formy.InfraFlexGrid)Okna.Kontrolka<NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow.UcPozycjeSprzedazKraj>(z, "ucPozycje")
                            .Controls.Find("dgPozycje", true).Single();
                        // pierwszą pozycję pustego dokumentu użytkownik dodaje strzałką w dół
                        int w = g.Rows.Count;
                        RozrachunkiTests.Klawisz(g, Keys.Down);
                        // w, the row count before the key press, is the index of the new row.
                        Assert.Equal(w + 1, g.Rows.Count);
                        // Cells are set by column name through a callback on the cell editor.
                        ObslugaDowodowTests.Komorka(g, w, "PozVat", e => e.Text = "23%");
                        ObslugaDowodowTests.Komorka(g, w, "KwotaPozNetto", e => e.Text = "1000");
                        // The grid computes brutto: 1000 + 23% = 1230.
                        Assert.Equal(1230m, ((DataRowView)g.Rows[w].DataSource)["KwotaPozBrutto"]);
                        ObslugaDowodowTests.Klik(z, "btnOk");
                        break;
                    case NFK.WprowadzanieDokumentow.ObslugaDowodow.FrmDekrety d:
                        // First decree: customer account Wn, 700 Ma, 1000 netto. Second: customer
                        // account Wn, 240 Ma, 230 VAT.
                        if (dekretow++ == 0) ObslugaDowodowTests.Dekret(d, odbiorca, "700", 1000m);
                        else ObslugaDowodowTests.Dekret(d, odbiorca, "240", 230m);
                        break;
                    default:
                        // Any other window is treated as a message: its title and text are
                        // recorded and it is confirmed with OK. Assert.Empty below fails the test
                        // if any appeared.
                        komunikaty.Add(f.Text + " " + Okna.Tekst(f));
                        Okna.Odpowiedz(DialogResult.OK)(f);
                        break;
                }
            };
            try
            {
                // Seven windows are expected, each handled by the same step, and Uruchom's result
                // must be true.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 7).ToArray()));
                Assert.Empty(komunikaty);
                Assert.StartsWith("SP01-", nr);

                string[] naEkranie = null;
                Srodowisko.Uruchom("Uzgadnianie rejestrów VAT i zbiorówki", f =>
                {
                    var miesiace = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbMiesiac");
                    var bdsMiesiac = (BindingSource)miesiace.DataSource;
                    // The month combo is bound to rows with Rok and Mies; Single fails if month 10
                    // of the year is missing or listed twice.
                    miesiace.SelectedIndex = Enumerable.Range(0, bdsMiesiac.Count).Single(i => (int)((DataRowView)bdsMiesiac[i])["Rok"] == rok && (int)((DataRowView)bdsMiesiac[i])["Mies"] == 10);
                    // The value is the pattern symbol with the G| prefix the combo's values carry.
                    Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbWzorzecKartoteki").SelectedValue = "G|UZG-SPRZ";
                    var rejestry = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(f, "dgRejestry");
                    // Ticks the CustWybor cell of the SP01 row only, found through its bound row's
                    // SyRejestru.
                    RozrachunkiTests.Zaznacz(rejestry, Enumerable.Range(rejestry.Rows.Fixed, rejestry.Rows.Count - rejestry.Rows.Fixed)
                        .Single(i => (string)((DataRowView)rejestry.Rows[i].DataSource)["SyRejestru"] == "SP01"), "CustWybor");
                    // Show-all is chosen here because this proof reconciles; the TVAT
                    // reconciliation test without it sees only mismatching rows.
                    Okna.Kontrolka<RadioButton>(f, "rbPokazWszystko").PerformClick();
                    Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                    var siatka = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(f, "dgDane");
                    // Group rows are skipped. Each data row becomes register|account|register
                    // amount|turnover.
                    naEkranie = Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed).Where(i => !siatka.Rows[i].IsNode)
                        .Select(i => siatka[i, "SyRejestruVat"] + "|" + siatka[i, "KontoOpis"] + "|" + Kwota(siatka[i, "KwotaRejVat"]) + "|" + Kwota(siatka[i, "Obroty"])).ToArray();
                    f.Close();
                });
                // The Wn 201 turnover, summed over its analytics, equals brutto 1230. The Ma 700
                // turnover equals netto 1000.
                Assert.Contains("SP01|201|1230.00|1230.00", naEkranie);
                Assert.Contains("SP01|700|1000.00|1000.00", naEkranie);
            }
            finally
            {
                // Deletes every SP01- proof from these seven tables, whichever test created it,
                // even when an assert failed.
                foreach (string t in new[] { "FKDokVat", "FKDokPozObEw", "FKDokPoz", "FKDokNag", "FKDekrety", "FKRDekrety", "FKDowNag" })
                    Sql("delete from " + t + " where DowodNr like 'SP01-%'");
            }
        }

        /// <summary>
        /// Dwie faktury sprzedaży rejestru VAT TVAT w listopadzie (jedna z pozycjami 23% i 8%, druga 23%) i jedna
        /// w grudniu: dane w kształcie tabel dowodów (FKDowNag, FKDokNag, FKDokVat, FKDokPoz)
        /// </summary>
        static int WprowadzFakturyTestowe(int mies = 11)
        {
            // The session must exist before period 1 and the database are read.
            Assert.NotNull(Srodowisko.Upr);
            int rok = XOkresy.DajXOkres(1).dataOd.Year;
            // Deleting first makes the helper rerunnable after an interrupted test.
            UsunFakturyTestowe();
            // The test register TVAT accepts VAT documents and is active, in list position 90.
            Sql("insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, CzyDokVat, CzyAktywny, GrupaDok, Opis)" +
                " values (1, 'TV', 'TVAT', 'O', 'Sprzedaż VAT - test', 90, 'N', true, true, 'DOW', '')");
            // The third invoice uses mies + 1, so mies must be at most 11. Amounts: TVAT/1 has 100
            // + 23 at 23% and 50 + 4 at 8% (netto 150, VAT 27). TVAT/2 has 200 + 46. TVAT/3 has
            // 1000 + 230.
            foreach (var f in new[] { new { Mies = mies, Nr = "TVAT/1", Poz = new[] { Tuple.Create("23%", 100m, 23m), Tuple.Create("8%", 50m, 4m) } },
                                      new { Mies = mies, Nr = "TVAT/2", Poz = new[] { Tuple.Create("23%", 200m, 46m) } },
                                      new { Mies = mies + 1, Nr = "TVAT/3", Poz = new[] { Tuple.Create("23%", 1000m, 230m) } } })
            {
                // The key part shared by every insert of one invoice: period 1, year, month and
                // proof number.
                string klucz = "1, " + rok + ", " + f.Mies + ", '" + f.Nr + "'";
                Sql("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, SyRejestru, SyDokumentu, DowodStatus) values (" + klucz + ", 'TVAT', 'FV', 'BK')");
                // Document 1 of the proof is numbered 'F ' plus the proof number and dated day 5
                // of its month for both issue and sale.
                Sql("insert into FKDokNag (OkresO, Rok, Mies, DowodNr, DokLp, SyDokumentu, DokNr, DokDtWys, DokDtSp, JakKth, DokTresc) values (" + klucz + ", 1, 'FV', 'F " + f.Nr + "', '" +
                    rok + "-" + f.Mies + "-05', '" + rok + "-" + f.Mies + "-05', 'D', 'Sprzedaż')");
                // The document is marked as due VAT for its own year and month, and not as input
                // VAT.
                Sql("insert into FKDokVat (OkresO, Rok, Mies, DowodNr, DokLp, SyRejestru, SyRejestruVat, CzyVatNalezny, RokVatNalezny, MiesiacVatNalezny, CzyVatNaliczony)" +
                    " values (" + klucz + ", 1, 'TVAT', 'TVAT', true, " + rok + ", " + f.Mies + ", false)");
                // Position numbers restart at 1 for each invoice. Brutto is netto plus VAT per
                // position, e.g. 123 and 54 for TVAT/1.
                int lp = 0;
                foreach (var p in f.Poz)
                    Sql("insert into FKDokPoz (OkresO, Rok, Mies, DowodNr, DokLp, DokLpPoz, PozVat, SyFunKwVat, KwotaPozNetto, KwotaPozVat, KwotaPozBrutto, CzyVatNalezny," +
                        " RokVatNalezny, MiesiacVatNalezny, CzyVatNaliczony) values (" + klucz + ", 1, " + (++lp) + ", '" + p.Item1 + "', 'SPK', " + p.Item2 + ", " + p.Item3 + ", " +
                        (p.Item2 + p.Item3) + ", true, " + rok + ", " + f.Mies + ", false)");
            }
            return rok;
        }

        static void UsunFakturyTestowe()
        {
            // Positions and VAT rows are deleted before document and proof headers, then the
            // register.
            foreach (string t in new[] { "FKDokPoz", "FKDokVat", "FKDokNag", "FKDowNag" })
                Sql("delete from " + t + " where DowodNr like 'TVAT/%'");
            Sql("delete from FKRejestry where SyRejestru = 'TVAT'");
        }

        /// <summary>
        /// Rejestr sprzedaży VAT miesiąca: każda faktura z netto, VAT i brutto razem i wg stawek; suma rejestru równa
        /// sumie jego faktur; faktura innego miesiąca poza rejestrem.
        /// </summary>
        [Fact]
        public void RejestrVATMiesiaca()
        {
            int rok = WprowadzFakturyTestowe();
            try
            {
                // The parameters select the tax period, one month (November), the sales register,
                // the all-documents print variant and both booked statuses.
                var cntrl = new CntrlEwidencjaVAT(Srodowisko.Upr, XOkresy.DajXOkres(1));
                var parametry = new ParametryEwVAT
                {
                    OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy, OkresOkres = OkresVATOkresEnum.Miesiac,
                    OkresMiesiacOd = new RokMiesiac(rok, 11), OkresMiesiacDo = new RokMiesiac(rok, 11),
                    RejestrSprzedazyZakupu = RejestrSZEnum.RejestrSprzedazy, WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie,
                    StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety }
                };
                var ds = new DSEwidencjaVAT();
                // The data set is built in three calls: function columns first, then document
                // data, then values computed from it.
                cntrl.UtworzKolumnyFunkcji(ds);
                cntrl.DajDaneEwidencjaVAT(parametry, ds, true);
                cntrl.OdswiezWartosciZDanych(parametry, ds);

                // Filtering by TVAT ignores other sales data of the month; the December invoice
                // must be absent.
                var faktury = ds.VatFaktury.Where(f => f.SyRejestruVat == "TVAT").OrderBy(f => f.DowodNr).ToList();
                Assert.Equal(new[] { "TVAT/1", "TVAT/2" }, faktury.Select(f => f.DowodNr).ToArray());
                DSEwidencjaVAT.VatFakturyRow f1 = faktury[0];
                // Columns are named by function numbers. The expected values trace TVAT/1: 150 =
                // 100 + 50, 27 = 23 + 4, 177 = 150 + 27, then 100 and 23 for the 23% position and
                // 50 and 4 for the 8% one.
                Assert.Equal(150m, (decimal)f1["155"]);
                Assert.Equal(27m, (decimal)f1["156"]);
                Assert.Equal(177m, (decimal)f1["150"]);
                Assert.Equal(100m, (decimal)f1["201"]);
                Assert.Equal(23m, (decimal)f1["202"]);
                Assert.Equal(50m, (decimal)f1["211"]);
                Assert.Equal(4m, (decimal)f1["212"]);
                // The document number text and the period as year/11.
                Assert.Equal("F TVAT/1", f1["11"]);
                Assert.Equal(rok + "/11", f1["5"]);

                DSEwidencjaVAT.VatRejRow rej = ds.VatRej.Single(r => r.SyRejestruVat == "TVAT");
                // Register totals over both November invoices: 350 = 150 + 200, 73 = 27 + 46, and
                // 300 = 100 + 200 at 23%.
                Assert.Equal(350m, (decimal)rej["155"]);
                Assert.Equal(73m, (decimal)rej["156"]);
                Assert.Equal(300m, (decimal)rej["201"]);
                // The register row is the parent of exactly the two November invoice rows.
                Assert.Equal(2, rej.GetVatFakturyRows().Length);
                // The register-kind row for TV carries its code in function 3.
                Assert.Equal("TV", ds.VatRdRej.Single(r => r.RdRejestruVat == "TV")["3"]);
            }
            finally
            {
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Okno rejestrów VAT (zakładka dokumentów) wg wzorca prezentacji, uporządkowane wg okresu podatkowego i numeru
        /// dokumentu, z dodatkowymi sumami okresu: suma stoi za dokumentami swojego miesiąca; filtr wpisany w siatce
        /// liczy sumy tylko z widocznych dokumentów.
        /// </summary>
        [Fact]
        public void RejestryVATWOknieZSumamiOkresu()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTREJ";
            try
            {
                Sql("insert into FKVATWzorce (OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa) values (1, '', '" + wzorzec + "', 'VatFaktury', 'Rejestr testowy')");
                // Pattern columns 1–4 take functions 5, 11, 155 and 156, and the grid rows read
                // them back as W1–W4.
                int kol = 0;
                foreach (int funkcja in new[] { 5, 11, 155, 156 })
                    Sql("insert into FKVatWzorceSzablony (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd, NrFunkcji) values (1, '', '" + wzorzec + "', 'VatFaktury', " +
                        (++kol) + ", 1, " + funkcja + ")");
                // November to December, ordered by period then document number, with extra sums on
                // column 5. A sum row therefore follows each month's documents.
                var parametry = new ParametryEwVAT
                {
                    OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy, OkresOkres = OkresVATOkresEnum.Miesiac,
                    OkresMiesiacOd = new RokMiesiac(rok, 11), OkresMiesiacDo = new RokMiesiac(rok, 12),
                    RejestrSprzedazyZakupu = RejestrSZEnum.RejestrSprzedazy, WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie,
                    StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany, StatusDokumentowEnum.ZaksiegowanyMcZamkniety },
                    WzorzecPrezentacjiFaktury = wzorzec,
                    UporzadkowanieFakturyMetoda = UporzadkowanieMetodaEnum.Wprowadzany, UporzadkowanieFakturyWprowadzanyDefinicja = "[5] ASC, [11] ASC",
                    DodatkoweSumyNrKolumnVatFaktury = new[] { "5" }
                };
                // The control is hosted in a plain form shown modally, so the handler works on a
                // shown window.
                var ewidencja = new UCEwidencjaVAT { Dock = DockStyle.Fill };
                string[] wszystkie = null, poFiltrze = null, naWydruku = null;
                DSEwidencjaVAT dsRej = null;
                string filtrSiatki = null;
                System.Collections.Generic.Dictionary<string, string> tytuly = null;
                System.Collections.Generic.Dictionary<string, int> szerokosci = null;
                using (var okno = new Form())
                {
                    okno.Controls.Add(ewidencja);
                    ewidencja.Init(Srodowisko.Upr, XOkresy.DajXOkres(1));
                    ewidencja.Parametry = parametry;
                    // Obsluz shows the dialog and runs the handler on it; the handler closes the
                    // form at the end.
                    Okna.Obsluz(() => okno.ShowDialog(), f =>
                    {
                        // Loads data for the parameters set above.
                        ewidencja.OdswiezDaneWgParametrow();
                        var siatka = (Infra.Formy.InfraFlexGrid)ewidencja.DajGridZakladki("VatFaktury").Controls.Find("dgEwidencja", true).Single();
                        // Reads each bound row as W1|W2 or 'suma'|W3|W4. Rows with CustPoziomSumy
                        // above 0 are sum rows.
                        Func<string[]> wiersze = () => Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed)
                            .Select(i => ((DataRowView)siatka.Rows[i].DataSource).Row)
                            .Select(r => r["W1"] + "|" + (!r.IsNull("CustPoziomSumy") && (int)r["CustPoziomSumy"] > 0 ? "suma" : r["W2"]) + "|" + Kwota(r["W3"]) + "|" + Kwota(r["W4"])).ToArray();
                        // Shows the grid's filter row. Text typed into its box filters the rows,
                        // and DoEvents lets the filter apply before the rows are read.
                        siatka._WidocznyWierszFiltra = true;
                        var filtr = siatka.Controls.Find("txtFiltr", false).Single();
                        // 'TVAT' matches every test invoice. 'TVAT/2' leaves one, and its month's
                        // sum is recomputed from that row alone.
                        filtr.Text = "TVAT";
                        Application.DoEvents();
                        wszystkie = wiersze();
                        filtr.Text = "TVAT/2";
                        Application.DoEvents();
                        poFiltrze = wiersze();
                        // do wydruku rejestru z siatki: dane, filtr, tytuły i szerokości kolumn zakładki
                        var zakladka = ewidencja.DajGridZakladki("VatFaktury");
                        dsRej = zakladka.DataSet;
                        filtrSiatki = zakladka.DodatkowyFiltr;
                        tytuly = zakladka.DajTabliceTranslacjiDoFiltra();
                        szerokosci = zakladka.DajSzerokosciKolumn();
                        f.Close();
                    });
                }
                // wydruk rejestru: te same dokumenty i sumy co w siatce (filtr siatki przechodzi na wydruk)
                using (var rpt = new Infra.NFK.EwidencjaVAT.Wydruk.RptEwidencjaVAT(Srodowisko.Upr, new CntrlEwidencjaVAT(Srodowisko.Upr, XOkresy.DajXOkres(1)), XOkresy.DajXOkres(1)))
                {
                    Assert.True(rpt.PokazWyborParametrowRejestry01(filtrSiatki, tytuly, null));
                    // PokazWydruk runs inside Obsluz with a dummy 0 result, and the preview grid's
                    // bound rows are read the same way as the screen rows.
                    Okna.Obsluz(() => { rpt.PokazWydruk(parametry, false, "VatFaktury", dsRej, szerokosci, null); return 0; }, wydruk =>
                    {
                        naWydruku = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                            .Select(r => r["W1"] + "|" + (!r.IsNull("CustPoziomSumy") && (int)r["CustPoziomSumy"] > 0 ? "suma" : r["W2"]) + "|" + Kwota(r["W3"]) + "|" + Kwota(r["W4"])).ToArray();
                        wydruk.Close();
                    });
                }
                Assert.Equal(poFiltrze, naWydruku);
                // Unfiltered: November 150/27 and 200/46 with sum 350/73, then December 1000/230
                // with its own sum.
                Assert.Equal(new[] { rok + "/11|F TVAT/1|150.00|27.00", rok + "/11|F TVAT/2|200.00|46.00", rok + "/11|suma|350.00|73.00",
                    rok + "/12|F TVAT/3|1000.00|230.00", rok + "/12|suma|1000.00|230.00" }, wszystkie);
                // Filtered to TVAT/2: one document, and the November sum drops to 200/46.
                Assert.Equal(new[] { rok + "/11|F TVAT/2|200.00|46.00", rok + "/11|suma|200.00|46.00" }, poFiltrze);

                // eksport zakładki do Excela (jak z okna ewidencji): kolumny wzorca, dokumenty z kwotami
                string plik = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ewidencja-" + Guid.NewGuid().ToString("N") + ".xls");
                // Writes the captured data set to a uniquely named .xls file in the temp folder,
                // deleted after reading.
                new CntrlEwidencjaVAT(Srodowisko.Upr, XOkresy.DajXOkres(1)).ZapiszDoExcela(plik, parametry, new FKWartDomyslnePar[0], dsRej, "VatFaktury", null);
                string[] wierszeExcela;
                using (var strumien = System.IO.File.OpenRead(plik))
                {
                    // Reads sheet 'Ewidencja VAT' with NPOI from row 1 and keeps rows whose second
                    // cell starts with 'F TVAT/'. This drops the header and the sum rows.
                    var arkusz = new NPOI.HSSF.UserModel.HSSFWorkbook(strumien).GetSheet("Ewidencja VAT");
                    wierszeExcela = Enumerable.Range(1, arkusz.LastRowNum).Select(i => arkusz.GetRow(i)).Where(w => w?.GetCell(1)?.ToString().StartsWith("F TVAT/") == true)
                        .Select(w => w.GetCell(0) + "|" + w.GetCell(1) + "|" + Kwota(w.GetCell(2).NumericCellValue) + "|" + Kwota(w.GetCell(3).NumericCellValue)).ToArray();
                }
                System.IO.File.Delete(plik);
                // The workbook holds all three invoices, the December one included, whatever the
                // grid filter was.
                Assert.Equal(new[] { rok + "/11|F TVAT/1|150.00|27.00", rok + "/11|F TVAT/2|200.00|46.00", rok + "/12|F TVAT/3|1000.00|230.00" }, wierszeExcela.OrderBy(w => w));
            }
            finally
            {
                // Pattern columns are deleted before the pattern.
                Sql("delete from FKVatWzorceSzablony where WzrVatSymb = '" + wzorzec + "'");
                Sql("delete from FKVATWzorce where WzrVatSymb = '" + wzorzec + "'");
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Suma zbiorcza rejestru TVAT w listopadzie i grudniu: kwoty każdego miesiąca w jego kolumnach, podsumowania
        /// wg stawek, dokumenty składające się na kolumnę; pozycje VAT do uzgadniania rejestru w miesiącu.
        /// </summary>
        [Fact]
        public void SumyZbiorczeZRejestru()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTZB";
            try
            {
                // Clears leftovers before SumyZbiorczeListopadGrudzien creates the pattern again.
                Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
                var dsSumy = SumyZbiorczeListopadGrudzien(rok, wzorzec, out CntrlEwidencjaVAT cntrl, out DataColumn vatListopad, out DataColumn nettoGrudzien);
                // The main SPRZ row has presentation ordinal 0 and start key month 1 of the year.
                // Its November VAT is 27 + 46 = 73, and its December netto is TVAT/3's 1000.
                var suma = dsSumy.FKVatSumy.FindByOkresOCustLpPrezentacjiSySumyVatWzorzecSumyVatMcObOdRokObOd(1, 0, "SPRZ", wzorzec, 1, (short)rok);
                Assert.Equal(73m, (decimal)suma[vatListopad]);
                Assert.Equal(1000m, (decimal)suma[nettoGrudzien]);
                // The 8% row holds only TVAT/1's 4 of VAT in November. No December position has
                // 8%, hence 0.
                var stawka8 = dsSumy.FKVatSumy.Single(r => r.CustPozVat == "8%");
                Assert.Equal(4m, (decimal)stawka8[vatListopad]);
                Assert.Equal(0m, (decimal)stawka8[nettoGrudzien]);
                // Source rows of the main sum's November VAT column link each amount to its
                // document: TVAT/1 gives 27, TVAT/2 gives 46.
                var zrodla = dsSumy.ZrodlaDanych.Where(z => z.CustLpPrezentacji == 0 && z.CustNazwaKolumnyWartosciDtFKVatSumy == vatListopad.ColumnName).ToList();
                Assert.Equal(new[] { "TVAT/1", "TVAT/2" }, zrodla.Select(z => z.DaneDokumentyRow.DowodNr).OrderBy(n => n).ToArray());
                Assert.Equal(27m, zrodla.Single(z => z.DowodNr == "TVAT/1").WartoscDoSumy);

                // zakładka sum zbiorczych rejestru: wzorzec, pod nim jego sumy z kolumnami kwot miesięcy
                using (var uc = new UCGridSumyZbiorczeVAT())
                {
                    uc.UstawDane(dsSumy);
                    // UstawDane binds this very data set, not a copy.
                    Assert.Same(dsSumy, uc.DataSet);
                    var grid = (Infra.Formy.C1FlexDataTree)uc.Controls.Find("dgtreeSumy", true).Single();
                    // The tree's first row below the fixed rows is the pattern.
                    Assert.Equal(wzorzec, grid[grid.Rows.Fixed, "WzorzecSumyVat"]);
                }

                // wydruk sum zbiorczych: wzorzec w oknie wydruku, pod nim (podraport) te same sumy z kwotami miesięcy
                var parametryEw = new ParametryEwVAT
                {
                    OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy, OkresOkres = OkresVATOkresEnum.Miesiac,
                    OkresMiesiacOd = new RokMiesiac(rok, 11), OkresMiesiacDo = new RokMiesiac(rok, 12), RejestrSprzedazyZakupu = RejestrSZEnum.RejestrSprzedazy,
                    StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany }, WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie
                };
                string[] wzorceWydruku = null, sumyWydruku = null;
                using (var rpt = new Infra.NFK.EwidencjaVAT.WydrukSumyZbiorcze.RptSumyZbiorczeVAT(Srodowisko.Upr, cntrl, XOkresy.DajXOkres(1)))
                {
                    // The parameter step gets an empty filter and no column titles, and must
                    // return true.
                    Assert.True(rpt.PokazWyborParametrowSumyZbiorcze("", new System.Collections.Generic.Dictionary<string, string>(), null));
                    Okna.Obsluz(() => { rpt.PokazWydruk(parametryEw, dsSumy, null, null); return 0; }, wydruk =>
                    {
                        var g = Okna.Kontrolka<DataGridView>(wydruk, "grid");
                        wzorceWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => (string)((DataRowView)r.DataBoundItem)["WzorzecSumyVat"]).ToArray();
                        var glowny = ((Wydruki.Prezentacja.FrmWydruk)wydruk).RaportGlowny;
                        // The sums are printed through the subreport field rptSumy of the main
                        // report.
                        var podraport = glowny.Fields["rptSumy"].Subreport;
                        var sumy = new System.Collections.Generic.List<string>();
                        // The subreport's rows are captured in its StartReport event, which fires
                        // during Render, so the handler is attached before Render is called.
                        podraport.StartReport += (s, e) => sumy.AddRange(((BindingSource)podraport.DataSource.Recordset).Cast<DataRowView>()
                            .Select(r => r["SySumyVat"] + "|" + r["CustPozVat"] + "|" + Kwota(r[vatListopad.ColumnName]) + "|" + Kwota(r[nettoGrudzien.ColumnName])));
                        glowny.Render();
                        sumyWydruku = sumy.ToArray();
                        wydruk.Close();
                    });
                }
                Assert.Equal(new[] { wzorzec }, wzorceWydruku);
                // One subreport row per FKVatSumy row. The total row has an empty rate, hence
                // 'SPRZ||'.
                Assert.Equal(dsSumy.FKVatSumy.Count, sumyWydruku.Length);
                Assert.Contains("SPRZ||73.00|1000.00", sumyWydruku);
                Assert.Contains("SPRZ|8%|4.00|0.00", sumyWydruku);

                var dsUzg = new DSUzgadnianie();
                // Reconciliation data for TVAT in November: three positions, brutto 123 + 54 + 246
                // = 423.
                FKDokPoz.DajWszystkoUzgadnianieRejestrowVAT(1, rok, 11, new[] { "TVAT" }, dsUzg);
                Assert.Equal(3, dsUzg.FKDokPoz.Count);
                Assert.Equal(423m, dsUzg.FKDokPoz.Sum(p => p.KwotaPozBrutto));
            }
            finally
            {
                Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Wzorzec sum zbiorczych: suma SPRZ (dokumenty sprzedaży rejestru TVAT, wg stawek VAT), jego sumy za XI–XII roku
        /// z ewidencji (okres podatkowy, zaksięgowane) oraz kolumny VAT listopada i netto grudnia
        /// </summary>
        static DSSumyZbiorczeVAT SumyZbiorczeListopadGrudzien(int rok, string wzorzec, out CntrlEwidencjaVAT cntrl, out DataColumn vatListopad, out DataColumn nettoGrudzien)
        {
            // The pattern is keyed by year and month 1, the start key that the sum and its
            // selection repeat.
            var w = new FKVatSumyWzorzec(1, rok, 1, wzorzec, "Sumy testowe", false, null, null, null, null);
            w.Dopisz();
            // Sum SPRZ is of kind 'A', with selection method 20SRV and rate option 10ALL.
            new FKVatSumy { okresO = 1, rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ", jakiVat = 'A', lpSumyKolPrezent = 1,
                nzSumy = "Sprzedaż", wyborDokWgJakie = "20SRV", jakSumyWgStawekVat = "10ALL", czyWpisInstalacyjny = false }.Dopisz();
            // Selects documents of the register with key TVAT.
            new FKRejVatSumy { okresO = 1, rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ", wyborDokWg = "20SRV", wyborDokRodzDef = "L", wyborDokKlucz = "TVAT" }.Dopisz();
            var ps = new ParametrySumyZbiorczeVAT
            {
                WzorzecSumyVAT = w, OkresRodzaj = OkresVATRodzajEnum.OkresPodatkowy, OkresOkres = OkresVATOkresEnum.Miesiac,
                OkresMiesiacOd = new RokMiesiac(rok, 11), OkresMiesiacDo = new RokMiesiac(rok, 12),
                StatusDokumentow = new[] { StatusDokumentowEnum.Zaksiegowany }, WariantWydruku = WariantWydrukuVATEnum.PodatkowyWszystkie
            };
            cntrl = new CntrlEwidencjaVAT(Srodowisko.Upr, XOkresy.DajXOkres(1));
            var dsEw = new DSEwidencjaVAT();
            var dsSumy = new DSSumyZbiorczeVAT();
            // The data flow: November–December document data into dsEw, value columns for the
            // period into dsSumy, then the sums computed from dsEw into dsSumy.
            cntrl.DajDaneSumyZbiorczeVAT(ps, dsEw);
            cntrl.UtworzKolumnyWartosciSumyZbiorczeVAT(ps, dsSumy);
            cntrl.OdswiezWartosciZDanychSumyZbiorczeVAT(ps, dsEw, dsSumy, true, false);
            // Value columns are looked up by period and value kind: November's VAT and December's
            // netto.
            vatListopad = cntrl.DajKolumneZWartosciaSumyZbiorczej(dsSumy, new PrzedzialCzasu(new DateTime(rok, 11, 1), new DateTime(rok, 11, 30)), DSSumyZbiorczeVAT.WartoscVat);
            nettoGrudzien = cntrl.DajKolumneZWartosciaSumyZbiorczej(dsSumy, new PrzedzialCzasu(new DateTime(rok, 12, 1), new DateTime(rok, 12, 31)), DSSumyZbiorczeVAT.WartoscNetto);
            return dsSumy;
        }

        /// <summary>Zakładka sum zbiorczych: wiersz "Razem VAT" pod sumami wzorca ma w kolumnie każdego miesiąca kwotę tego miesiąca</summary>
        [Fact]
        public void SumyZbiorczeRazemVATWgMiesiecy()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTZR";
            try
            {
                // Same pattern, sum and columns as in the collective-sum test, under another
                // symbol.
                var dsSumy = SumyZbiorczeListopadGrudzien(rok, wzorzec, out CntrlEwidencjaVAT cntrl, out DataColumn vatListopad, out DataColumn nettoGrudzien);
                string razem = null;
                using (var okno = new Form())
                {
                    var uc = new UCGridSumyZbiorczeVAT { Dock = DockStyle.Fill };
                    okno.Controls.Add(uc);
                    // The control is hosted in a form shown modally, so expanding rows works on a
                    // shown grid.
                    Okna.Obsluz(() => okno.ShowDialog(), f =>
                    {
                        uc.UstawDane(dsSumy);
                        var grid = (Infra.Formy.C1FlexDataTree)uc.Controls.Find("dgtreeSumy", true).Single();
                        // Expanding the pattern row and pumping messages creates the child grid
                        // that holds the sums.
                        grid.ExpandRow(grid.Rows.Fixed);
                        Application.DoEvents();
                        var sumy = grid.ChildGrid(grid.Rows.Fixed);
                        // Single row whose name starts with 'Razem VAT'; it fails if the total row
                        // is missing or repeated.
                        int r = Enumerable.Range(sumy.Rows.Fixed, sumy.Rows.Count - sumy.Rows.Fixed).Single(i => (sumy[i, "CustPrezNazwa"] as string)?.StartsWith("Razem VAT") == true);
                        razem = Kwota(sumy[r, vatListopad.ColumnName]) + "|" + Kwota(sumy[r, nettoGrudzien.ColumnName]);
                        f.Close();
                    });
                }
                // 73 is November VAT (27 + 46) and 1000 is December netto.
                Assert.Equal("73.00|1000.00", razem);
            }
            finally
            {
                Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
                Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
                UsunFakturyTestowe();
            }
        }

        /// <summary>Suma zbiorcza SPRZ rejestru TVAT we wzorcu i pola P_19 (netto) i P_20 (VAT) wzoru formularza z tej sumy</summary>
        static void ZdefiniujPolaZSumyZbiorczej(int rok, string wzorzec, XSlFormularzePodatkowe formularz, params string[] innePolaNetto)
        {
            // Creates the pattern, sum and selection; callers remove them through
            // UsunPolaZSumyZbiorczej.
            new FKVatSumyWzorzec(1, rok, 1, wzorzec, "Sumy testowe", false, null, null, null, null).Dopisz();
            new FKVatSumy { okresO = 1, rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ", jakiVat = 'A', lpSumyKolPrezent = 1,
                nzSumy = "Sprzedaż", wyborDokWgJakie = "20SRV", jakSumyWgStawekVat = "10ALL", czyWpisInstalacyjny = false }.Dopisz();
            new FKRejVatSumy { okresO = 1, rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ", wyborDokWg = "20SRV", wyborDokRodzDef = "L", wyborDokKlucz = "TVAT" }.Dopisz();
            // Existing definitions of this symbol and pattern number are removed first, so the
            // saved fields are exactly P_19, P_20 and the extra ones.
            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + formularz.symbDeklaracji + "' and NumerWzoru=" + formularz.numerWzoru);
            // P_19 takes the sum's netto ('N') and P_20 its VAT ('V'). Each extra number n adds a
            // netto field P_n, e.g. "21" gives P_21.
            new CntrlFormularzePodatkowe(Srodowisko.Upr, XOkresy.DajXOkres(1)).ZapiszDefinicjePozycjiFormularza(formularz, new[] {
                new FKFormularzePodatkowePozDef { okresO = 1, symbDeklaracji = formularz.symbDeklaracji, rok = formularz.rok, numerWzoru = formularz.numerWzoru, nazwaPola = "P_19",
                    numerPola = "19", opisPola = "Netto", typWartosci = 'Z', rdWartosci = 'N', rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ" },
                new FKFormularzePodatkowePozDef { okresO = 1, symbDeklaracji = formularz.symbDeklaracji, rok = formularz.rok, numerWzoru = formularz.numerWzoru, nazwaPola = "P_20",
                    numerPola = "20", opisPola = "VAT", typWartosci = 'Z', rdWartosci = 'V', rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ" } }
                .Concat(innePolaNetto.Select(n => new FKFormularzePodatkowePozDef { okresO = 1, symbDeklaracji = formularz.symbDeklaracji, rok = formularz.rok, numerWzoru = formularz.numerWzoru,
                    nazwaPola = "P_" + n, numerPola = n, opisPola = "Netto", typWartosci = 'Z', rdWartosci = 'N', rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ" })).ToArray());
        }

        static void UsunPolaZSumyZbiorczej(string wzorzec, string symbol, int numerWzoru)
        {
            // Definitions go first, then the sum, its selections and the pattern, all matched by
            // symbol and pattern number.
            Sql("delete from FKFormularzePodatkowePozDef where SymbDeklaracji='" + symbol + "' and NumerWzoru=" + numerWzoru);
            Sql("delete from FKVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKRejVatSumy where WzorzecSumyVat='" + wzorzec + "'");
            Sql("delete from FKVatSumyWzorzec where WzorzecSumyVat='" + wzorzec + "'");
        }

        /// <summary>
        /// Deklaracja VAT-7 (19 i 20) za listopad z sumy zbiorczej rejestru TVAT: pole netto i pole VAT z kwotami miesiąca
        /// (zaokrąglonymi do złotych); faktura grudniowa poza deklaracją.
        /// </summary>
        [Theory]
        [InlineData(2019, 19)]
        [InlineData(2020, 20)]
        public void DeklaracjaVAT7ZSumZbiorczychMiesiaca(int rokWzoru, int numerWzoru)
        {
            // Seeds the November and December invoices; November is the declaration month.
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTV7";
            try
            {
                // Both the 2019 (19) and 2020 (20) VAT-7 patterns must already be in the
                // dictionary.
                var formularz = XSlFormularzePodatkowe.DajObiekt("VAT-7", rokWzoru, numerWzoru); // ze słownika wzorów
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);
                // Pattern 19 uses the Vat7_19 builder and pattern 20 the Vat7_20 one, with the
                // same month and remaining arguments.
                Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza konstruktor = numerWzoru == 19
                    ? (Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza)new Infra.NFK.FormularzePodatkowe.Katalog.Vat7_19.CntrlDeklaracja(Srodowisko.Upr, formularz, "VAT-7",
                        new RokMiesiac(rok, 11), false, "", XOkresy.DajXOkres(1))
                    : new Infra.NFK.FormularzePodatkowe.Katalog.Vat7_20.CntrlDeklaracja(Srodowisko.Upr, formularz, "VAT-7", new RokMiesiac(rok, 11), false, "", XOkresy.DajXOkres(1));
                var wynik = konstruktor.TworzFormularz();
                // Result fields are keyed by their e-filing numbers, P019 and P020 for P_19 and
                // P_20.
                var pola = wynik.FormularzPoleWartosc.ToDictionary(w => w.NumerPolaEPodatnik, w => w.WartoscPolaEPodatnik);
                // 350 = 150 + 200 and 73 = 27 + 46 from November; TVAT/3 in December is left out.
                Assert.Equal("350", pola["P019"]);
                Assert.Equal("73", pola["P020"]);
            }
            finally
            {
                UsunPolaZSumyZbiorczej(wzorzec, "VAT-7", numerWzoru);
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Deklaracja VAT-7 (20), której pola biorą wartość z usuniętego wzorca sum zbiorczych: formularz powstaje, błędna definicja
        /// pól jest uwagą
        /// </summary>
        [Fact]
        public void DeklaracjaVAT7ZUsunietegoWzorcaSum()
        {
            // No invoices are seeded: the test concerns the definitions only.
            int rok = XOkresy.DajXOkres(1).dataOd.Year;
            const string wzorzec = "TSTV7U";
            try
            {
                var formularz = XSlFormularzePodatkowe.DajObiekt("VAT-7", 2020, 20);
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);
                // Deletes the pattern tables but keeps the field definitions, which now point to a
                // missing pattern.
                foreach (string t in new[] { "FKVatSumy", "FKRejVatSumy", "FKVatSumyWzorzec" })
                    Sql("delete from " + t + " where WzorzecSumyVat='" + wzorzec + "'");
                var wynik = new Infra.NFK.FormularzePodatkowe.Katalog.Vat7_20.CntrlDeklaracja(Srodowisko.Upr, formularz, "VAT-7", new RokMiesiac(rok, 11), false, "",
                    XOkresy.DajXOkres(1)).TworzFormularz();
                // The errors and notes are joined into the assert message, so a failed creation
                // shows why.
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                Assert.Contains(wynik.BledyIUwagiKonstrukcji, u => u.Contains("nie odnaleziono wzorca sum zbiorczych"));
            }
            finally
            {
                UsunPolaZSumyZbiorczej(wzorzec, "VAT-7", 20);
            }
        }

        /// <summary>
        /// Informacja VAT-UE (4 i 5) za listopad z pola 21 (dostawy wewnątrzwspólnotowe) deklaracji VAT-7 (20): faktury TVAT
        /// kontrahenta z Niemiec w jednym wierszu (kod kraju, numer bez prefiksu kraju, netto w złotych); grudzień poza informacją.
        /// Pole 21 z grupy stawek 23% i 8% (suma z wierszami wg każdej stawki): VAT-UE (4) sumuje wiersze obu stawek.
        /// </summary>
        [Theory]
        [InlineData(4, false)]
        [InlineData(5, false)]
        [InlineData(4, true)]
        public void InformacjaVATUEZDostawKontrahenta(int numerWzoru, bool zGrupyStawek)
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTVUE";
            try
            {
                // Each invoice gets a contractor with country DE and a prefixed tax number, copied
                // onto its document key through insert … select from FKDokNag.
                foreach (string nr in new[] { "TVAT/1", "TVAT/2", "TVAT/3" })
                    Sql("insert into FKDokKontrahenci (OkresO, Rok, Mies, DowodNr, DokLp, SyKraj, NaSkrKth, NIP) select OkresO, Rok, Mies, DowodNr, DokLp, 'DE', 'Kunde GmbH', 'DE 123-456-789'" +
                        " from FKDokNag where DowodNr = '" + nr + "'");
                var formularz = XSlFormularzePodatkowe.DajObiekt("VAT-7", 2020, 20);
                // Adds P_21 as a netto field from SPRZ alongside P_19 and P_20.
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz, "21");
                if (zGrupyStawek)
                {
                    // In the rate-group case a summary of 23% and 8% becomes ordinal 1, and field
                    // 21 reads from it through LpSumyWgStawek.
                    new FKRejVatSumyStawki { okresO = 1, rokObOd = rok, mcObOd = 1, wzorzecSumyVat = wzorzec, sySumyVat = "SPRZ", wybraneStawkiVat = "23%|8%" }.Dopisz();
                    Sql("update FKFormularzePodatkowePozDef set LpSumyWgStawek = 1 where SymbDeklaracji = 'VAT-7' and NumerWzoru = 20 and NumerPola = '21'");
                }
                var miesiac = new RokMiesiac(rok, 11);
                // Pattern 4 uses the VatUE_4 builder, 5 the VatUE_5 one, both fed the VAT-7 (20)
                // pattern and November.
                var wynik = (numerWzoru == 4
                    ? (Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza)new Infra.NFK.FormularzePodatkowe.Katalog.VatUE_4.CntrlDeklaracja(Srodowisko.Upr, formularz, miesiac, "VAT-UE", XOkresy.DajXOkres(1))
                    : new Infra.NFK.FormularzePodatkowe.Katalog.VatUE_5.CntrlDeklaracja(Srodowisko.Upr, formularz, miesiac, "VAT-UE", XOkresy.DajXOkres(1))).TworzFormularz();
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                var pola = wynik.FormularzPoleWartosc.ToDictionary(w => w.NumerPolaEPodatnik, w => w.WartoscPolaEPodatnik);
                Assert.Equal("VAT-UE(" + numerWzoru + ")", pola["Typ"]);
                // A row's keys share the suffix after P_Da_, which finds the matching P_Db_ and
                // P_Dc_ values. One row is expected: DE, the number with its country prefix,
                // spaces and hyphens removed (123456789), and netto 350. In the rate-group case
                // 350 = 300 at 23% + 50 at 8%.
                Assert.Equal(new[] { "DE|123456789|350" }, pola.Keys.Where(k => k.StartsWith("P_Da_"))
                    .Select(k => pola[k] + "|" + pola["P_Db_" + k.Substring(5)] + "|" + pola["P_Dc_" + k.Substring(5)]).ToArray());
            }
            finally
            {
                // Contractors first, then the rate summary, fields, sums and invoices.
                Sql("delete from FKDokKontrahenci where DowodNr like 'TVAT/%'");
                Sql("delete from FKRejVatSumyStawki where WzorzecSumyVat = '" + wzorzec + "'");
                UsunPolaZSumyZbiorczej(wzorzec, "VAT-7", 20);
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Plik JPK_VAT (1, 2, 3) za listopad z definicji pól deklaracji VAT-7 swojej wersji: ewidencja sprzedaży (wiersz na fakturę
        /// TVAT: K_19, K_20) i podatek należny w sumie kontrolnej; faktura grudniowa poza plikiem.
        /// </summary>
        [Theory]
        [InlineData(1, 2016, 17)]
        [InlineData(2, 2016, 17)]
        [InlineData(3, 2020, 20)]
        public void PlikJPKVATZDefinicjiDeklaracjiVAT7(int wersjaJpk, int rokWzoru, int numerWzoru)
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTJVAT";
            // A VAT-7 pattern missing for this number is inserted and removed again in finally, so
            // existing dictionary rows are left alone.
            bool dodanyWzor = Ile("select count(*) from XSlFormularzePodatkowe where SymbDeklaracji = 'VAT-7' and NumerWzoru = " + numerWzoru) == 0;
            try
            {
                if (dodanyWzor)
                    Sql("insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza) values ('VAT-7', " + rokWzoru + ", " + numerWzoru + ", 'Deklaracja VAT-7')");
                var formularz = XSlFormularzePodatkowe.DajObiekt("VAT-7", rokWzoru, numerWzoru);
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);
                var miesiac = new RokMiesiac(rok, 11);
                // The version 1 builder takes no extra argument; versions 2 and 3 take an extra 0.
                Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza konstruktor =
                    wersjaJpk == 1 ? new Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_1.CntrlDeklaracja(Srodowisko.Upr, formularz, miesiac, XOkresy.DajXOkres(1))
                    : wersjaJpk == 2 ? (Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza)new Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_2.CntrlDeklaracja(Srodowisko.Upr, formularz, miesiac, 0, XOkresy.DajXOkres(1))
                    : new Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_3.CntrlDeklaracja(Srodowisko.Upr, formularz, miesiac, 0, XOkresy.DajXOkres(1));
                var wynik = konstruktor.TworzFormularz();
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                var xml = wynik.FormularzXML;
                // The version appears in the kodSystemowy attribute, e.g. JPK_VAT (3).
                Assert.Contains("kodSystemowy=\"JPK_VAT (" + wersjaJpk + ")\"", xml.OuterXml);
                var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("t", xml.DocumentElement.NamespaceURI);
                string t = ns.LookupNamespace("t");
                // Sales rows are recognised by DowodSprzedazy, or by the whole row text when that
                // element is missing. The expected rows are the two November invoices.
                Assert.Equal(new[] { "150.00|27.00", "200.00|46.00" }, xml.SelectNodes("//t:SprzedazWiersz", ns).Cast<System.Xml.XmlNode>()
                    .Where(w => (w["DowodSprzedazy", t]?.InnerText ?? w.InnerText).Contains("TVAT/")).Select(w => KwotaXml(w["K_19", t]) + "|" + KwotaXml(w["K_20", t])).OrderBy(w => w).ToArray());
                // The control total of due tax is 27 + 46 = 73.
                Assert.Equal("73.00", KwotaXml(xml.SelectSingleNode("//t:SprzedazCtrl/t:PodatekNalezny", ns)));
            }
            finally
            {
                UsunPolaZSumyZbiorczej(wzorzec, "VAT-7", numerWzoru);
                if (dodanyWzor)
                    Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji = 'VAT-7' and NumerWzoru = " + numerWzoru);
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Pliki JPK_V7M i JPK_V7K (każdy wzór z okna parametrów swojej wersji) za listopad: deklaracja (P_19, P_20) i ewidencja
        /// sprzedaży (wiersz na fakturę: K_19, K_20; podatek należny w sumie kontrolnej) z sumy zbiorczej rejestru TVAT; faktura
        /// grudniowa poza ewidencją; deklaracja VAT-7K liczy cały kwartał (z nią). JPK_V7M (2) nie ma okna parametrów: wprost.
        /// </summary>
        [Theory]
        [InlineData("JPK_V7M", 2020, 1)]
        [InlineData("JPK_V7M", 2022, 2)]
        [InlineData("JPK_V7K", 2020, 1)]
        [InlineData("JPK_V7K", 2022, 2)]
        [InlineData("JPK_V7M", 2026, 3)]
        [InlineData("JPK_V7K", 2026, 3)]
        public void PlikiJPKV7ZOknaFormularza(string symbol, int rokWzoru, int numerWzoru)
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTJPK";
            try
            {
                var formularz = XSlFormularzePodatkowe.DajObiekt(symbol, rokWzoru, numerWzoru); // ze słownika wzorów
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);
                var cntrl = new CntrlFormularzePodatkowe(Srodowisko.Upr, XOkresy.DajXOkres(1));

                Infra.NFK.FormularzePodatkowe.Katalog.IKonstruktorFormularza konstruktor;
                // When the controller reports no window-based creation for this symbol and number,
                // the JpkV7M_2 builder is made directly. Otherwise the catalogue's parameter
                // window returns the builder.
                if (!cntrl.CzyObslugiwaneTworzenieDeklaracji(symbol, numerWzoru))
                    konstruktor = new Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_2.CntrlDeklaracja(Srodowisko.Upr, formularz, new RokMiesiac(rok, 11), true, false, "", XOkresy.DajXOkres(1));
                else
                {
                    var okno = Infra.NFK.FormularzePodatkowe.Katalog.KatalogFormularzy.Instancja.StworzOknoParametrowDeklaracji(formularz, XOkresy.DajXOkres(1));
                    Assert.True(Okna.Obsluz(() => okno.OtworzOkno(Srodowisko.Upr, cntrl, formularz, null), f =>
                    {
                        var miesiace = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbOkresOd");
                        var bds = (BindingSource)miesiace.DataSource;
                        // November of the test year is picked from the bound month list.
                        miesiace.SelectedIndex = Enumerable.Range(0, bds.Count).Single(i => Convert.ToInt32(((DataRowView)bds[i])["Rok"]) == rok && Convert.ToInt32(((DataRowView)bds[i])["Mies"]) == 11);
                        // V7K ticks the VAT-7K box; V7M picks the first amount option.
                        if (symbol == "JPK_V7K")
                            Okna.Kontrolka<CheckBox>(f, "chkCzyVat7K").Checked = true;
                        else
                            Okna.Kontrolka<ComboBox>(f, "cmbKwotyVat7").SelectedIndex = 0; // zaokrąglaj kwoty
                        Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                    }));
                    konstruktor = okno.KonstruktorDeklaracji;
                }
                var wynik = konstruktor.TworzFormularz();
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                string xml = wynik.FormularzXML.OuterXml;
                Assert.Contains("kodSystemowy=\"" + symbol + " (" + numerWzoru + ")\"", xml);
                var ns = new System.Xml.XmlNamespaceManager(wynik.FormularzXML.NameTable);
                ns.AddNamespace("t", wynik.FormularzXML.DocumentElement.NamespaceURI);
                Func<string, string[]> wartosci = sciezka => wynik.FormularzXML.SelectNodes(sciezka, ns).Cast<System.Xml.XmlNode>().Select(n => n.InnerText).ToArray();
                // deklaracja VAT-7K za kwartał (z fakturą grudniową), ewidencja za miesiąc
                Assert.Equal(new[] { symbol == "JPK_V7K" ? "1350" : "350" }, wartosci("//t:PozycjeSzczegolowe/t:P_19"));
                Assert.Equal(new[] { symbol == "JPK_V7K" ? "303" : "73" }, wartosci("//t:PozycjeSzczegolowe/t:P_20"));
                // The sales records list the two November invoices by document number with netto
                // and VAT.
                Assert.Equal(new[] { "F TVAT/1|150.00|27.00", "F TVAT/2|200.00|46.00" }, wynik.FormularzXML.SelectNodes("//t:SprzedazWiersz", ns).Cast<System.Xml.XmlNode>()
                    .Select(w => w["DowodSprzedazy", ns.LookupNamespace("t")].InnerText + "|" + KwotaXml(w["K_19", ns.LookupNamespace("t")]) + "|" + KwotaXml(w["K_20", ns.LookupNamespace("t")]))
                    .OrderBy(w => w).ToArray());
                // The sales control total is 73 for both symbols.
                Assert.Equal("73.00", KwotaXml(wynik.FormularzXML.SelectSingleNode("//t:SprzedazCtrl/t:PodatekNalezny", ns)));
            }
            finally
            {
                UsunPolaZSumyZbiorczej(wzorzec, symbol, numerWzoru);
                UsunFakturyTestowe();
            }
        }

        /// <summary>JPK_V7M (3) firmy - osoby fizycznej bez daty urodzenia (pustej) w danych firmy: plik powstaje, brak daty jest uwagą</summary>
        [Fact]
        public void PlikJPKV7MOsobyFizycznejBezDatyUrodzenia()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTJPK";
            try
            {
                var formularz = XSlFormularzePodatkowe.DajObiekt("JPK_V7M", 2026, 3);
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);
                // Legal form F with an empty DataRozpDzial in the company data of period 1.
                Sql("update XFirmaCechy set SyFormyPraw = 'F', DataRozpDzial = null where OkresO = 1 and SySlow = 'XFC'");
                var wynik = new Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_3.CntrlDeklaracja(Srodowisko.Upr, formularz, new RokMiesiac(rok, 11), true, false, "",
                    XOkresy.DajXOkres(1)).TworzFormularz();
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                // The result must be created and its notes must contain the missing-date message.
                Assert.Contains("W danych firmy nie wypełniono daty urodzenia", wynik.BledyIUwagiKonstrukcji);
            }
            finally
            {
                // Restores the legal form.
                Sql("update XFirmaCechy set SyFormyPraw = 'SPZOO' where OkresO = 1 and SySlow = 'XFC'"); // jak w danych startowych
                UsunPolaZSumyZbiorczej(wzorzec, "JPK_V7M", 3);
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Słownik formularzy (nic w programie go nie otwiera, więc wprost): najnowszy wzór JPK_V7M, jego definicje pól (okno pokazuje
        /// pola i wzorzec sum zbiorczych, z których biorą wartość; OK zapisuje), utworzenie pliku za listopad z okna parametrów
        /// i przekazanie go do ePodatnika (stand-in serwera na wolnym porcie, adres w zmiennej EPODATNIK_ADRES) dla wybranego
        /// podatnika: serwer przyjmuje plik z kwotami deklaracji i ewidencji z rejestru TVAT.
        /// </summary>
        [Fact]
        public void FormularzZeSlownikaPrzekazanyDoEPodatnika()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTEPOD";
            string folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "epodatnik-" + Guid.NewGuid().ToString("N"));
            // The previous EPODATNIK_ADRES value is kept and put back in finally.
            string adresPoprzedni = Environment.GetEnvironmentVariable("EPODATNIK_ADRES");
            var formularz = XSlFormularzePodatkowe.DajObiekt("JPK_V7M", 2026, 3); // najnowszy wzór ze słownika
            // The server is disposed after the finally block below; port 0 gives it a free port.
            using (var serwer = new Stubs.EDeklaracje.SerwerEPodatnik(folder, 0))
            try
            {
                serwer.Start();
                // The program under test reads the server address from this variable.
                Environment.SetEnvironmentVariable("EPODATNIK_ADRES", serwer.Adres);
                int idPodatnika;
                using (var www = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 })
                    idPodatnika = (int)System.Xml.Linq.XElement.Parse(www.UploadString(serwer.Adres + "podatnicy", "Firma testowa")).Attribute("Id");
                ZdefiniujPolaZSumyZbiorczej(rok, wzorzec, formularz);

                string[] pola = null;
                string wzorzecPol = null, tresc = null, podatnicy = null, dokumentyOkna = null;
                // The handlers follow the windows in opening order: dictionary, field definitions,
                // parameters, results, taxpayer choice and the server's document window.
                Okna.Obsluz(() => new FrmXSlFormularzePodatkoweFK(Srodowisko.Upr, new CntrlFormularzePodatkowe(Srodowisko.Upr, XOkresy.DajXOkres(1)), XOkresy.DajXOkres(1)).ShowDialog(), f =>
                {
                    var bds = (BindingSource)Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(f, "dgMain").DataSource;
                    // Moving the binding source's position selects the JPK_V7M row, and the next
                    // line checks it is pattern 3.
                    bds.Position = Enumerable.Range(0, bds.Count).Single(i => (string)((DataRowView)bds[i])["SymbDeklaracji"] == "JPK_V7M");
                    Assert.Equal(3, Convert.ToInt32(((DataRowView)bds.Current)["NumerWzoru"]));
                    Okna.Kontrolka<Button>(f, "btnDefinicjaWartosci").PerformClick();
                    Okna.Kontrolka<Button>(f, "btnTworzDeklaracje").PerformClick();
                    f.Close();
                }, definicje =>
                {
                    var siatka = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(definicje, "dgMain");
                    // Each definition row is read as field name|value kind description|source
                    // text, then sorted.
                    pola = Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed)
                        .Select(i => siatka[i, "NazwaPola"] + "|" + siatka[i, "UnbRdWartosci"] + "|" + siatka[i, "UnbWartosc"]).OrderBy(x => x).ToArray();
                    wzorzecPol = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(definicje, "cmbWzorzecSumy").Text;
                    Okna.Kontrolka<Button>(definicje, "btnOK").PerformClick();
                }, parametry =>
                {
                    var miesiace = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(parametry, "cmbOkresOd");
                    var bds = (BindingSource)miesiace.DataSource;
                    miesiace.SelectedIndex = Enumerable.Range(0, bds.Count).Single(i => Convert.ToInt32(((DataRowView)bds[i])["Rok"]) == rok && Convert.ToInt32(((DataRowView)bds[i])["Mies"]) == 11);
                    // November and the first amount option, as in the direct V7M test.
                    Okna.Kontrolka<ComboBox>(parametry, "cmbKwotyVat7").SelectedIndex = 0; // zaokrąglaj kwoty
                    Okna.Kontrolka<Button>(parametry, "btnOK").PerformClick();
                }, wyniki =>
                {
                    // The results text must mention TVAT/2; the button sends the file to the
                    // server.
                    tresc = Okna.Kontrolka<TextBox>(wyniki, "txtTresc").Text;
                    Okna.Kontrolka<Button>(wyniki, "btnEPodatnik").PerformClick();
                    wyniki.Close();
                }, wyborPodatnika =>
                {
                    var lista = Okna.Kontrolka<ListBox>(wyborPodatnika, "lstPodmiot");
                    podatnicy = string.Join(",", lista.Items.Cast<object>().Select(o => o.ToString()));
                    // The list holds KodOpis items; the one whose Kod is the registered Id is
                    // selected.
                    lista.SelectedIndex = lista.Items.Cast<KodOpis>().ToList().FindIndex(p => p.Kod == idPodatnika.ToString());
                    Okna.Kontrolka<Button>(wyborPodatnika, "btnOK").PerformClick();
                }, oknoEPodatnika =>
                {
                    // Each listed document becomes name|status, from its second and third columns.
                    dokumentyOkna = string.Join(",", Okna.Kontrolka<ListView>(oknoEPodatnika, "lstDokumenty").Items.Cast<ListViewItem>().Select(w => w.SubItems[1].Text + "|" + w.SubItems[2].Text));
                    oknoEPodatnika.Close();
                });

                // Two fields: P_19 netto and P_20 VAT, both from sum SPRZ with its name.
                Assert.Equal(new[] { "P_19|" + RdWartosciPozDefEnumRozszerzenia.DajOpis(RdWartosciPozDefEnum.Netto) + "|SPRZ Sprzedaż",
                    "P_20|" + RdWartosciPozDefEnumRozszerzenia.DajOpis(RdWartosciPozDefEnum.Vat) + "|SPRZ Sprzedaż" }, pola);
                Assert.Contains(wzorzec, wzorzecPol);
                Assert.Contains("F TVAT/2", tresc);
                Assert.Contains("Firma testowa", podatnicy);
                // serwer: dokument modułu JPK podatnika z plikiem formularza
                var dokumenty = System.Xml.Linq.XElement.Parse(new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(serwer.Adres + "dokumenty?modul=JPK&podatnik=" + idPodatnika)).Elements().ToList();
                // Exactly one JPK document must exist for the taxpayer, and the window must have
                // listed it as 'Przyjęty'.
                var dokument = Assert.Single(dokumenty);
                Assert.Contains((string)dokument.Attribute("Nazwa") + "|Przyjęty", dokumentyOkna);
                string plik = new System.Net.WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(serwer.Adres + "dokumenty/" + (string)dokument.Attribute("Id"));
                var xml = new System.Xml.XmlDocument();
                // The JPK element is taken out of the downloaded envelope and loaded into an
                // XmlDocument, so XPath with the t prefix can run on it.
                xml.LoadXml(System.Xml.Linq.XElement.Parse(plik).Descendants().First(e => e.Name.LocalName == "JPK").ToString());
                var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("t", xml.DocumentElement.NamespaceURI);
                // The server's copy holds the same November values: 350, 73 and control 73.00.
                Assert.Equal("350", xml.SelectSingleNode("//t:PozycjeSzczegolowe/t:P_19", ns).InnerText);
                Assert.Equal("73", xml.SelectSingleNode("//t:PozycjeSzczegolowe/t:P_20", ns).InnerText);
                Assert.Equal("73.00", KwotaXml(xml.SelectSingleNode("//t:SprzedazCtrl/t:PodatekNalezny", ns)));
            }
            finally
            {
                Environment.SetEnvironmentVariable("EPODATNIK_ADRES", adresPoprzedni);
                UsunPolaZSumyZbiorczej(wzorzec, "JPK_V7M", 3);
                UsunFakturyTestowe();
                // Removing the server's folder is best effort; an IOException is ignored.
                try { System.IO.Directory.Delete(folder, true); } catch (System.IO.IOException) { }
            }
        }

        /// <summary>
        /// Plik JPK_KR (1) za listopad z okna parametrów formularza: dziennik z dekretami listopadowych faktur (kwota operacji raz, ze strony Wn,
        /// numer zapisu dziennika, rodzaj dowodu ze słownika dokumentów), zapisy na kontach Wn/Ma, sumy kontrolne; grudzień poza plikiem.
        /// </summary>
        [Fact]
        public void PlikJPKKRZOknaFormularza()
        {
            // miesiąc bez dowodów innych testów: plik obejmuje cały dziennik miesiąca
            int rok = XOkresy.DajXOkres(1).dataOd.Year;
            // Picks the first month 1–10 with no proof headers or decrees besides TVAT ones, and
            // First throws if every month is taken. Staying at 10 or below keeps the next-month
            // invoice within the year.
            int miesiac = Enumerable.Range(1, 10).First(m => Ile("select count(*) from FKDowNag where OkresO = 1 and Rok = " + rok + " and Mies = " + m + " and DowodNr not like 'TVAT/%'") +
                Ile("select count(*) from FKDekrety where OkresO = 1 and Rok = " + rok + " and Mies = " + m + " and DowodNr not like 'TVAT/%'") == 0);
            WprowadzFakturyTestowe(miesiac);
            // Seeds the customer account used on the Wn side of the decrees.
            string odbiorca = Odbiorca();
            try
            {
                // Register kind TV for the test register, removed in finally.
                Sql("insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny) values (1, 'TV', 'Sprzedaż VAT - test', 90, 'O', false)");
                // The proofs of both months get document and operation date on day 5, booking on
                // day 6, and journal number 1.
                foreach (int mies in new[] { miesiac, miesiac + 1 })
                    Sql("update FKDowNag set DowodDtSporzadzenia = '" + rok + "-" + mies + "-05', DowodDtOperacji = '" + rok + "-" + mies + "-05', DowodDtKsiegowania = '" + rok + "-" + mies +
                        "-06', DowodLpDz = 1, DowodOpis = '', Oper = 'ADMIN' where DowodNr like 'TVAT/%' and Mies = " + mies);
                // In the chosen month, TVAT/1 books 150 to 700 and 27 to 240, and TVAT/2 books 200
                // to 700. TVAT/3's decree falls in the next month and must not reach the file.
                Dekret(rok, "TVAT/1", 1, odbiorca, "700", 150, miesiac);
                Dekret(rok, "TVAT/1", 2, odbiorca, "240", 27, miesiac);
                Dekret(rok, "TVAT/2", 1, odbiorca, "700", 200, miesiac);
                Dekret(rok, "TVAT/3", 1, odbiorca, "700", 1000, miesiac + 1);
                // Journal decree numbers copy NrDekretu, e.g. 1 and 2 for TVAT/1.
                Sql("update FKDekrety set DekretLpDz = NrDekretu, DekretTresc = 'Sprzedaż', DekretOpis = '' where DowodNr like 'TVAT/%'");
                // konta wynikowe planu kont (rodzaj W): zestawienie obrotów i sald pliku rozpoznaje je po rodzaju konta
                Sql("update XTPKOpis set RdKonta = 'W' where OkresO = 1 and TpKonta = 'W' and RdKonta is null");
                // plan kont się zmienił: zestawienie obrotów trzyma go w MemoryCache.Default (klucz z CntrlObrotySalda)
                Type pamiec = Type.GetType("System.Runtime.Caching.MemoryCache, System.Runtime.Caching, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
                // Calls MemoryCache.Default.Remove(key, null) through reflection; the null is the
                // region name argument.
                pamiec.GetMethod("Remove", new[] { typeof(string), typeof(string) }).Invoke(pamiec.GetProperty("Default").GetValue(null), new object[] { "CntrlObrotySalda|XTPKOpisSkrot|1", null });
                Sql("update XFirmaCechy set IdPocztaMiejsc = IdMiejscowosc where OkresO = 1 and SySlow = 'XFC' and IdPocztaMiejsc is null");

                var formularz = XSlFormularzePodatkowe.DajObiekt("JPK_KR", 2016, 1); // ze słownika wzorów
                var okno = Infra.NFK.FormularzePodatkowe.Katalog.KatalogFormularzy.Instancja.StworzOknoParametrowDeklaracji(formularz, XOkresy.DajXOkres(1));
                Assert.True(Okna.Obsluz(() => okno.OtworzOkno(Srodowisko.Upr, new CntrlFormularzePodatkowe(Srodowisko.Upr, XOkresy.DajXOkres(1)), formularz, null), f =>
                {
                    // Both ends of the range are set to the chosen month.
                    foreach (string nazwa in new[] { "cmbOkresMiesiacOd", "cmbOkresMiesiacDo" })
                    {
                        var miesiace = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, nazwa);
                        var bds = (BindingSource)miesiace.DataSource;
                        miesiace.SelectedIndex = Enumerable.Range(0, bds.Count).Single(i => Convert.ToInt32(((DataRowView)bds[i])["Rok"]) == rok && Convert.ToInt32(((DataRowView)bds[i])["Mies"]) == miesiac);
                    }
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                }));
                // The window's builder creates the file after OK.
                var wynik = okno.KonstruktorDeklaracji.TworzFormularz();
                Assert.True(wynik.CzyUtworzono, string.Join("; ", wynik.BledyIUwagiKonstrukcji));
                var xml = wynik.FormularzXML;
                var ns = new System.Xml.XmlNamespaceManager(xml.NameTable);
                ns.AddNamespace("t", xml.DocumentElement.NamespaceURI);
                // Child element text in the file's namespace, or null when the element is missing.
                Func<System.Xml.XmlNode, string, string> pole = (w, n) => w[n, ns.LookupNamespace("t")]?.InnerText;
                // Journal lines of TVAT proofs: the last part of NrZapisuDziennika after '/' is
                // the decree number, the amount appears once, and the document kind is 'Faktura
                // VAT'.
                Assert.Equal(new[] { "TVAT/1|1|150.00|Faktura VAT", "TVAT/1|2|27.00|Faktura VAT", "TVAT/2|1|200.00|Faktura VAT" },
                    xml.SelectNodes("//t:Dziennik", ns).Cast<System.Xml.XmlNode>().Where(w => pole(w, "NrDowoduKsiegowego").StartsWith("TVAT/"))
                        .Select(w => pole(w, "NrDowoduKsiegowego") + "|" + pole(w, "NrZapisuDziennika").Split('/').Last() + "|" +
                            Kwota(decimal.Parse(pole(w, "DziennikKwotaOperacji"), System.Globalization.CultureInfo.InvariantCulture)) + "|" + pole(w, "RodzajDowodu"))
                        .OrderBy(w => w).ToArray());
                var zapisy = xml.SelectNodes("//t:KontoZapis", ns).Cast<System.Xml.XmlNode>().ToArray();
                // Account entries of the chosen month (NrZapisu starting with year/month/)
                // described 'Sprzedaż': the customer account Wn against 700 or 240.
                Assert.Equal(new[] { odbiorca + "|700|150.00", odbiorca + "|240|27.00", odbiorca + "|700|200.00" }.OrderBy(z => z),
                    zapisy.Where(z => pole(z, "OpisZapisuWinien") == "Sprzedaż" && (pole(z, "NrZapisu") ?? "").StartsWith(rok + "/" + miesiac + "/"))
                        .Select(z => pole(z, "KodKontaWinien") + "|" + pole(z, "KodKontaMa") + "|" + KwotaXml(z["KwotaWinien", ns.LookupNamespace("t")])).OrderBy(z => z));
                // The control count is the number of all Dziennik elements, TVAT or not. The debit
                // control sum adds all KontoZapis entries, each of which must carry KwotaWinien to
                // parse.
                Assert.Equal(xml.SelectNodes("//t:Dziennik", ns).Count.ToString(), pole(xml.SelectSingleNode("//t:DziennikCtrl", ns), "LiczbaWierszyDziennika"));
                Assert.Equal(Kwota(zapisy.Sum(z => decimal.Parse(pole(z, "KwotaWinien"), System.Globalization.CultureInfo.InvariantCulture))),
                    KwotaXml(xml.SelectSingleNode("//t:KontoZapisCtrl/t:SumaWinien", ns)));
            }
            finally
            {
                // Decrees first, then the register kind and the invoices.
                Sql("delete from FKDekrety where DowodNr like 'TVAT/%'");
                Sql("delete from FKRejestryRodzaje where OkresO = 1 and RdRejestru = 'TV'");
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Okno ewidencji VAT funkcji (nic w programie go nie otwiera, więc wprost, z parametrami funkcji zapisanymi
        /// w FKWartDomyslnePar): rejestr sprzedaży z listopada wg wzorca funkcji - obie faktury TVAT z netto i VAT,
        /// grudniowej nie ma; "Bez faktur do paragonów" z ustawienia domyślnego. Akcja na kluczu rejestru TVAT (zakładka
        /// rejestrów) otwiera okno ewidencji tego rejestru: jego faktury z tymi samymi kwotami.
        /// </summary>
        [Fact]
        public void OknoEwidencjiVATZParametrowFunkcji()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "TSTOKN", wzorzecRej = "TSTOKNR", funkcja = "TSTEWVAT";
            var baza = Srodowisko.Upr.DajDostepBd();
            try
            {
                // An invoice pattern with columns for functions 5, 11, 155 and 156.
                Sql("insert into FKVATWzorce (OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa) values (1, '', '" + wzorzec + "', 'VatFaktury', 'Rejestr testowy')");
                int kol = 0;
                foreach (int f in new[] { 5, 11, 155, 156 })
                    Sql("insert into FKVatWzorceSzablony (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd, NrFunkcji) values (1, '', '" + wzorzec + "', 'VatFaktury', " + (++kol) + ", 1, " + f + ")");
                // A register pattern with columns for functions 2, 155 and 156.
                Sql("insert into FKVATWzorce (OkresO, Operat, WzrVatSymb, WzrVatRodz, WzrVatNazwa) values (1, '', '" + wzorzecRej + "', 'VatRej', 'Rejestry testowe')");
                kol = 0;
                foreach (int f in new[] { 2, 155, 156 })
                    Sql("insert into FKVatWzorceSzablony (OkresO, Operat, WzrVatSymb, WzrVatRodz, NrKolWyd, NrWierszaWyd, NrFunkcji) values (1, '', '" + wzorzecRej + "', 'VatRej', " + (++kol) + ", 1, " + f + ")");
                // The function's default parameters, in order: invoice pattern, register pattern,
                // period (kind|length|11|year), document statuses, sales register, document
                // selection method and print variant. Each value is the code its enum helper
                // produces.
                foreach (var p in new[] {
                    Tuple.Create("100VAT01", "G|" + wzorzec),
                    Tuple.Create("110VAT01", "G|" + wzorzecRej),
                    Tuple.Create("200VAT01", OkresVATRodzajEnumRozszerzenia.DajKod(OkresVATRodzajEnum.OkresPodatkowy) + "|" + OkresVATOkresEnumRozszerzenia.DajKod(OkresVATOkresEnum.Miesiac) + "|11|" + rok),
                    Tuple.Create("300VAT01", StatusDokumentowEnum.Zaksiegowany.DajKod() + "|" + StatusDokumentowEnum.ZaksiegowanyMcZamkniety.DajKod()),
                    Tuple.Create("310VAT01", RejestrSZEnumRozszerzenia.DajKod(RejestrSZEnum.RejestrSprzedazy)),
                    Tuple.Create("320VAT01", WyborDokumentowMetodaEnumRozszerzenia.DajKod(WyborDokumentowMetodaEnum.Wprowadzany)),
                    Tuple.Create("330VAT01", WariantWydrukuVATEnumRozszerzenia.DajKod(WariantWydrukuVATEnum.PodatkowyWszystkie)) })
                    baza.PolBezW("insert into FKWartDomyslnePar (OkresO, WDomSymbFun, WDomOperator, WDomSymbPar, WDomWartPar, WDomNzPar, WDomOpisPar, Oper, DataCzas)" +
                        " values (1, @0, '', @1, @2, @1, '', 'ADMIN', now())", new object[] { funkcja, DbType.AnsiString, funkcja.Length, p.Item1, DbType.AnsiString, p.Item1.Length, p.Item2, DbType.AnsiString, p.Item2.Length });

                string[] wiersze = null, wierszeRejestru = null;
                string wariant = null, fp = null;
                Okna.Obsluz(() => new FrmEwidencjaVAT(Srodowisko.Upr, new KodOpis(funkcja, "Ewidencja VAT - test"), XOkresy.DajXOkres(1)).ShowDialog(), f =>
                {
                    // Variant and FP radio states are read before Pokaz, as loaded when the window
                    // opened.
                    wariant = Okna.Kontrolka<ComboBox>(f, "cmbWariantRaportu").Text;
                    fp = Okna.Kontrolka<RadioButton>(f, "rbNiePokazujFP").Checked + "|" + Okna.Kontrolka<RadioButton>(f, "rbPokazTylkoFP").Checked;
                    Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                    var ewidencja = Okna.Kontrolka<UCEwidencjaVAT>(f, "ucEwidencjaVAT");
                    var siatka = (Infra.Formy.InfraFlexGrid)ewidencja.DajGridZakladki("VatFaktury").Controls.Find("dgEwidencja", true).Single();
                    // Keeps only 'F TVAT/' document rows, dropping sum rows and other data.
                    wiersze = Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed)
                        .Select(i => ((DataRowView)siatka.Rows[i].DataSource).Row).Where(r => (r["W2"] as string ?? "").StartsWith("F TVAT/"))
                        .Select(r => r["W1"] + "|" + r["W2"] + "|" + Kwota(r["W3"]) + "|" + Kwota(r["W4"])).ToArray();
                    // zakładka rejestrów: rejestr TVAT i akcja na jego kluczu (przycisk w kolumnie akcji)
                    Okna.Kontrolka<TabControl>(f, "tcZakladki").SelectedIndex = ewidencja.DajIndexZakladki("VatRej");
                    Application.DoEvents();
                    var rejestry = (Infra.Formy.InfraFlexGrid)ewidencja.DajGridZakladki("VatRej").Controls.Find("dgEwidencja", true).Single();
                    // Single fails unless exactly one register row has W1 TVAT.
                    int tvat = Enumerable.Range(rejestry.Rows.Fixed, rejestry.Rows.Count - rejestry.Rows.Fixed).Single(i => (string)((DataRowView)rejestry.Rows[i].DataSource).Row["W1"] == "TVAT");
                    // Presses the button in the AkcjaNaKluczu cell of the TVAT row.
                    SchematyDekretacjiTests.Przycisk(rejestry, tvat, "AkcjaNaKluczu");
                    // okno klucza (niemodalne, pokazane przez akcję)
                    using (var dlaKlucza = Application.OpenForms.OfType<FrmEwidencjaVATDlaKlucza>().Single())
                    {
                        // Single requires exactly one such window to be open; the using block
                        // disposes it after Close.
                        var ewidencjaKlucza = Okna.Kontrolka<UCEwidencjaVAT>(dlaKlucza, "ucEwidencjaVAT");
                        var siatkaKlucza = (Infra.Formy.InfraFlexGrid)ewidencjaKlucza.DajGridZakladki("VatFaktury").Controls.Find("dgEwidencja", true).Single();
                        wierszeRejestru = Enumerable.Range(siatkaKlucza.Rows.Fixed, siatkaKlucza.Rows.Count - siatkaKlucza.Rows.Fixed)
                            .Select(i => ((DataRowView)siatkaKlucza.Rows[i].DataSource).Row).Where(r => (r["W2"] as string ?? "").StartsWith("F TVAT/"))
                            .Select(r => r["W1"] + "|" + r["W2"] + "|" + Kwota(r["W3"]) + "|" + Kwota(r["W4"])).ToArray();
                        dlaKlucza.Close();
                    }
                    f.Close();
                });
                Assert.Equal(WariantWydrukuVATEnum.PodatkowyWszystkie.DajOpis(), wariant);
                // Not showing FP is selected and FP-only is not.
                Assert.Equal("True|False", fp);
                Assert.Equal(new[] { rok + "/11|F TVAT/1|150.00|27.00", rok + "/11|F TVAT/2|200.00|46.00" }, wiersze.OrderBy(w => w).ToArray());
                // The key window lists the same TVAT invoices with the same amounts.
                Assert.Equal(wiersze.OrderBy(w => w), wierszeRejestru.OrderBy(w => w));
            }
            finally
            {
                // Removes every parameter row of the test function.
                baza.PolBezW("delete from FKWartDomyslnePar where WDomSymbFun = @0", new object[] { funkcja, DbType.AnsiString, funkcja.Length });
                Sql("delete from FKVatWzorceSzablony where WzrVatSymb in ('" + wzorzec + "', '" + wzorzecRej + "')");
                Sql("delete from FKVATWzorce where WzrVatSymb in ('" + wzorzec + "', '" + wzorzecRej + "')");
                UsunFakturyTestowe();
            }
        }

        /// <summary>
        /// Parses XML amount text with the invariant culture, e.g. '27' and '27.00' both give
        /// 27.00.
        /// </summary>
        static string KwotaXml(System.Xml.XmlNode n) => Kwota(decimal.Parse(n.InnerText, System.Globalization.CultureInfo.InvariantCulture));

        /// <summary>
        /// Two-decimal invariant text, e.g. 1230 gives '1230.00'. Convert.ToDecimal turns null into
        /// 0 but throws on DBNull.
        /// </summary>
        static string Kwota(object k) => Convert.ToDecimal(k).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// One decree per call, with the same amount on Wn and Ma. Position and document number are
        /// fixed at 1, the decree document number equals the proof number, and the month defaults
        /// to 11.
        /// </summary>
        static void Dekret(int rok, string dowodNr, int nr, string kontoWN, string kontoMA, decimal kwota, int mies = 11) =>
            Sql("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretDokNr, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (1, " +
                rok + ", " + mies + ", '" + dowodNr + "', 1, " + nr + ", 1, '" + dowodNr + "', '" + kontoWN + "', " + kwota + ", '" + kontoMA + "', " + kwota + ")");

        /// <summary>
        /// Uzgadnianie z menu: rejestr TVAT z listopada wg wzorca z danych startowych UZG-SPRZ (brutto - obroty Wn 201, tu jego analityki
        /// odbiorcy, netto - obroty Ma 700), rejestry zaznaczone w siatce jak kliknięciem, nie zgadza się
        /// na netto, bo przychód faktury TVAT/2 zaksięgowano o 10 za mało: widać rejestr i tylko fakturę TVAT/2; pusty rejestr
        /// TVA2 się zgadza i go nie widać; wydruk pokazuje te same wiersze.
        /// </summary>
        [Fact]
        public void UzgadnianieRejestrowVATIZbiorowki()
        {
            int rok = WprowadzFakturyTestowe();
            const string wzorzec = "UZG-SPRZ";
            string odbiorca = Odbiorca();
            try
            {
                // The second register TVA2 has no documents, so it reconciles and must not appear.
                Sql("insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, CzyDokVat, CzyAktywny, GrupaDok, Opis)" +
                    " values (1, 'TV', 'TVA2', 'O', 'Sprzedaż VAT - test 2', 91, 'N', true, true, 'DOW', '')");
                // TVAT/1 is booked in full (150 and 27). TVAT/2 books revenue 190 instead of 200
                // and VAT 56 instead of 46. The Wn side still totals 150 + 27 + 190 + 56 = 423 =
                // brutto, while Ma 700 gives 340 against netto 350.
                Dekret(rok, "TVAT/1", 1, odbiorca, "700", 150);
                Dekret(rok, "TVAT/1", 2, odbiorca, "240", 27);
                Dekret(rok, "TVAT/2", 1, odbiorca, "700", 190);
                Dekret(rok, "TVAT/2", 2, odbiorca, "240", 56);

                string[] naEkranie = null, naWydruku = null;
                Srodowisko.Uruchom("Uzgadnianie rejestrów VAT i zbiorówki", f =>
                {
                    var miesiace = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbMiesiac");
                    var bdsMiesiac = (BindingSource)miesiace.DataSource;
                    miesiace.SelectedIndex = Enumerable.Range(0, bdsMiesiac.Count).Single(i => (int)((DataRowView)bdsMiesiac[i])["Rok"] == rok && (int)((DataRowView)bdsMiesiac[i])["Mies"] == 11);
                    Okna.Kontrolka<Infra.Formy.InfraC1Combo>(f, "cmbWzorzecKartoteki").SelectedValue = "G|" + wzorzec;
                    var rejestry = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(f, "dgRejestry");
                    // Rows are collected with ToList before ticking, and the pattern match skips
                    // rows whose symbol is null.
                    foreach (int i in Enumerable.Range(rejestry.Rows.Fixed, rejestry.Rows.Count - rejestry.Rows.Fixed)
                        .Where(i => (string)((DataRowView)rejestry.Rows[i].DataSource)["SyRejestru"] is string sy && (sy == "TVAT" || sy == "TVA2")).ToList())
                        RozrachunkiTests.Zaznacz(rejestry, i, "CustWybor");
                    // Without show-all, only rows that do not reconcile are listed.
                    Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();

                    var siatka = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(f, "dgDane");
                    naEkranie = Enumerable.Range(siatka.Rows.Fixed, siatka.Rows.Count - siatka.Rows.Fixed).Where(i => !siatka.Rows[i].IsNode)
                        .Select(i => siatka[i, "SyRejestruVat"] + "|" + siatka[i, "NumerDowodu"] + "|" + siatka[i, "KontoOpis"] + "|" + Kwota(siatka[i, "KwotaRejVat"]) + "|" +
                            Kwota(siatka[i, "Obroty"])).ToArray();
                    // Printing opens the preview handled next; its rows come from the bound data
                    // rows.
                    Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                    f.Close();
                }, wydruk =>
                {
                    var g = Okna.Kontrolka<DataGridView>(wydruk, "grid");
                    naWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                        .Select(r => r["SyRejestruVat"] + "|" + r["NumerDowodu"] + "|" + r["KontoOpis"] + "|" + Kwota(r["KwotaRejVat"]) + "|" + Kwota(r["Obroty"])).ToArray();
                    wydruk.Close();
                });

                // Register level: 201 balances at 423 but is listed with the mismatching 700 (350
                // against 340). Document level: only TVAT/2, with 246/246 on 201 and 200/190 on
                // 700, each with a 'Razem konta' row.
                var oczekiwane = new[] {
                    "TVAT||Razem konta|423.00|423.00", "TVAT||201|423.00|423.00", "TVAT||Razem konta|350.00|340.00", "TVAT||700|350.00|340.00",
                    "TVAT|TVAT/2|Razem konta|246.00|246.00", "TVAT|TVAT/2|201|246.00|246.00", "TVAT|TVAT/2|Razem konta|200.00|190.00", "TVAT|TVAT/2|700|200.00|190.00" };
                // Compared sorted, so row order on screen and in print does not matter.
                Assert.Equal(oczekiwane.OrderBy(x => x), naEkranie.OrderBy(x => x));
                Assert.Equal(oczekiwane.OrderBy(x => x), naWydruku.OrderBy(x => x));
            }
            finally
            {
                // Decrees first, then the extra register and the invoices.
                Sql("delete from FKDekrety where DowodNr like 'TVAT/%'");
                Sql("delete from FKRejestry where SyRejestru = 'TVA2'");
                UsunFakturyTestowe();
            }
        }
    }
}
