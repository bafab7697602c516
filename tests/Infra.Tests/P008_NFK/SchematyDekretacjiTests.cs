/*
 * UI-driven xUnit tests for posting-scheme definitions. Most tests open a menu window through
 * Srodowisko.Uruchom, fill named controls, press buttons, and let each later handler serve the
 * window the previous step opened. They then count rows in FKSchematyWykaz, FKSchematyDef,
 * FKSchematyDefKont and FKSchematyDefDU by SQL. Other tests write schemes straight into the
 * database, build an in-memory DSFKObslugaDowodu voucher and run Generator on it, then compare the
 * generated decree amounts. Every test clears its own symbol prefix through Usun before it starts
 * and again at its end, because all tests share one database. Keyboard and mouse input is
 * simulated through reflection on protected WinForms methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.SchematyDekretacji.WykonanieSchematow;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.XInfra;
using Infra.XInfra.KontrolkaKonto;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Schematy dekretacji z menu: schemat (nagłówek), jego dekret z kontami i kwotą, zmiana dekretu, kopia, usunięcie</summary>
    public class SchematyDekretacjiTests
    {
        /// <summary>
        /// Runs a scalar SQL query and returns it as an int; the tests use it with count(*) so that
        /// each check is one exact row count.
        /// </summary>
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        /// <summary>
        /// Finds the named Button on the form and raises its Click through PerformClick, as a user
        /// click would.
        /// </summary>
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        /// <summary>OK okna definicji: okno po zapisie się zamyka (błąd danych zostawia je otwarte)</summary>
        static void OK(Form f)
        {
            // After OK the window should close itself; if it is still visible, the save was
            // refused.
            Klik(f, "btnOK");
            // The window is closed before throwing so that the modal loop ends and the test fails
            // with the window title instead of hanging.
            if (f.Visible) { f.Close(); throw new InvalidOperationException("Okno nie zamknięte: " + f.Text); }
        }

        /// <summary>
        /// Deletes by prefix (LIKE 'sy%'), so Usun("TSK") removes both TSK1 and its copy TSK2.
        /// Tests call it first to clear rows left by a failed run, and again at the end.
        /// </summary>
        static void Usun(string sy)
        {
            var bd = Srodowisko.Upr.DajDostepBd();
            // Detail tables are emptied first and the scheme list FKSchematyWykaz last, so no
            // definition row is left without its header.
            foreach (string t in new[] { "FKSchematyDefDU", "FKSchematyDefKont", "FKSchematyDef", "FKSchematyWykaz" })
                bd.PolBezW("delete from " + t + " where SySchematu like '" + sy + "%'");
        }

        /// <summary>Nagłówek schematu kasowego: rodzaj rejestru KA, symbol, nazwa, treść z nagłówka dokumentu</summary>
        static void Naglowek(Form dm, string sy, string rd)
        {
            // A null rd leaves the register type as the opened window sets it. The cash-menu test
            // passes null and still finds RdRejestru='KA' saved.
            if (rd != null) Okna.Kontrolka<InfraC1Combo>(dm, "cmbRdRejestru").SelectedValue = rd;
            Okna.Kontrolka<InfraTextBox>(dm, "txtSySchematu").Text = sy;
            Okna.Kontrolka<InfraTextBox>(dm, "txtNzSchematu").Text = "Wpłata do kasy";
            // Index 0 of the text algorithm is the choice the first test expects saved as
            // TrescSAlg='TR-S(NAG)'.
            Okna.Kontrolka<InfraCombo>(dm, "cmbTrescSAlg").SelectedIndex = 0;
            OK(dm);
        }

        /// <summary>Lista schematów: "Dopisz" (nagłówek schematu), potem "Dopisz pozycję" (jego dekret); lista zamknięta</summary>
        static void NowySchematZPozycja(Form f)
        {
            // "Dopisz" opens the header window, which the caller's next handler fills; only after
            // it closes does the new scheme exist for "Dopisz pozycję".
            Klik(f, "btnDopisz");
            // Opens the decree window for the new scheme, served by the handler after the header
            // handler.
            Okna.Kontrolka<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
            // Closing the list window ends the Uruchom run, and the caller's database checks
            // follow.
            f.Close();
        }

        /// <summary>Dekret: kwota z nagłówka (10KA(KD)), WN konto 100 z planu kont, MA konto 201</summary>
        static void Dekret(Form dm)
        {
            // The index-0 choices here are what the first test asserts as KwotaAlg 'KW(NAG)',
            // KontoAlg 'K(TPK)' and sign '+' on both sides.
            Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 0;
            Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaKod").SelectedValue = "10KA(KD)";
            Okna.Kontrolka<InfraTextBox>(dm, "txtProcentKwoty").Text = "100";
            // The WN and MA account controls are used only after their check boxes are ticked, so
            // each box is set before its side is filled.
            Okna.Kontrolka<CheckBox>(dm, "chkKontoWN").Checked = true;
            Okna.Kontrolka<InfraCombo>(dm, "cmbAlgorytmWN").SelectedIndex = 0;
            Okna.Kontrolka<KontrolkaKonto>(dm, "txtKontoWN").Konto = "100";
            Okna.Kontrolka<InfraCombo>(dm, "cmbZnakWN").SelectedIndex = 0;
            Okna.Kontrolka<CheckBox>(dm, "chkKontoMA").Checked = true;
            Okna.Kontrolka<InfraCombo>(dm, "cmbAlgorytmMA").SelectedIndex = 0;
            Okna.Kontrolka<KontrolkaKonto>(dm, "txtKontoMA").Konto = "201";
            Okna.Kontrolka<InfraCombo>(dm, "cmbZnakMA").SelectedIndex = 0;
            OK(dm);
        }

        /// <summary>
        /// Full round trip in the general menu: create a header and a decree, change the MA
        /// account, execute the scheme on a cash voucher, then save a typed constant amount twice
        /// and check that the creator fields survive each save.
        /// </summary>
        [Fact]
        public void SchematyDekretacji()
        {
            // Clears TSD1 left by an earlier run, so the row counts below start at zero.
            Usun("TSD");
            // The handlers after the list action are listed in the order the clicks open their
            // windows: header, decree, then the changed decree.
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                Klik(f, "btnDopisz");
                Okna.Kontrolka<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
                // Tree level 1 holds decree rows, picked here by scheme symbol, position and
                // decree number; level 0 holds scheme rows, as the cash test uses.
                Assert.True(Okna.Kontrolka<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSD1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                // "Zmień" reopens the decree just saved; the third handler sets MA to 202.
                Klik(f, "btnDefinicjaZmien");
                f.Close();
            }, dm => Naglowek(dm, "TSD1", "KA"), Dekret, dm =>
            {
                // Only the MA account is changed; the rest of the saved decree is kept. The count
                // below checks both the old fields and the new MA 202.
                Okna.Kontrolka<KontrolkaKonto>(dm, "txtKontoMA").Konto = "202";
                OK(dm);
            });
            // One exact count with all fields in the WHERE clause fails if any single field was
            // saved differently.
            Assert.Equal(1, Ile("select count(*) from FKSchematyWykaz where SySchematu='TSD1' and RdRejestru='KA' and NzSchematu='Wpłata do kasy' and TrescSAlg='TR-S(NAG)'"));
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSD1' and NrPozycjiKs=1 and NrDekretu=1 and KwotaAlg='KW(NAG)' and KwotaKod='10KA(KD)'" +
                " and KontoAlgWN='K(TPK)' and KontoWN='100' and ZnakWN='+' and KontoAlgMA='K(TPK)' and KontoMA='202' and ZnakMA='+'"));

            // wykonanie schematu na dowodzie kasy KA01: dekret z kwotą dokumentu, WN 100, MA 202 (po zmianie)
            var (ds, g) = WykonajNaDowodzieKasy("TSD", 123.45m);
            // The message shows the generator's errors, so a failed scheme run reports its cause
            // instead of only a wrong count.
            Assert.True(ds.FKDekrety.Count == 1, string.Join("; ", g.BledyWykonaniaSchematu));
            // Single also fails if more than one decree was generated.
            DSFKObslugaDowodu.FKDekretyRow d = ds.FKDekrety.Cast<DSFKObslugaDowodu.FKDekretyRow>().Single();
            // Comparing one array shows every differing field at once. NrPozycjiKs is cast to int
            // because boxed values of different numeric types never compare equal.
            Assert.Equal(new object[] { "100", 123.45m, "202", 123.45m, "TSD1", 1 },
                new object[] { d.KontoWN, d.DekretKwotaWN, d.KontoMA, d.DekretKwotaMA, d.DekretySySchematu, (int)d.NrPozycjiKs });

            // kwota stała wpisana z klawiatury (250,00, potem 80,50): po ponownym otwarciu dekretu pole ją pokazuje, OK ją zapisuje;
            // zmiana dekretu (z kontem MA) zostawia jego założyciela i czas założenia
            Srodowisko.Upr.DajDostepBd().PolBezW("update FKSchematyDef set OperZaloz='INNY', DataCzasZaloz='2020-01-02' where SySchematu='TSD1'");
            // Captures the amount text shown in the second and third windows, so it can be checked
            // after Uruchom returns.
            string[] pokazane = new string[2];
            // The same decree row is selected and opened three times; each "Zmień" is served by
            // the next of the three handlers below, in order.
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                // The loop repeats the select-and-open step because the list may be refreshed
                // after each save.
                for (int i = 0; i < 3; i++)
                {
                    Assert.True(Okna.Kontrolka<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSD1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                    Klik(f, "btnDefinicjaZmien");
                }
                f.Close();
            }, dm =>
            {
                // Index 2 switches the amount to a constant, which makes the txtKwotaStala field
                // the one that is saved.
                Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 2;   // Wartość stała
                // Typed through WM_CHAR rather than set as Text, so the field's character
                // filtering and the comma decimal separator take effect as with real keys.
                Wpisz(Okna.Kontrolka<ValidCharactersTextBox>(dm, "txtKwotaStala"), "250,00");
                OK(dm);
            }, dm =>
            {
                // Reads the text as the window shows it on reopening. It is expected to show
                // "250,00", the same text as typed.
                pokazane[0] = Okna.Kontrolka<ValidCharactersTextBox>(dm, "txtKwotaStala").Text;
                // Checked inside the handler, while the window is open, because the OK below
                // overwrites the value with 80,50.
                Assert.Equal(250m, KwotaStala("select KwotaStala from FKSchematyDef where SySchematu='TSD1' and KwotaAlg='KW(STA)'"));
                // SelectAll inside Wpisz makes the new text replace the old 250,00 instead of
                // being added to it.
                Wpisz(Okna.Kontrolka<ValidCharactersTextBox>(dm, "txtKwotaStala"), "80,50");
                OK(dm);
            }, dm =>
            {
                // The third open only reads and confirms, which checks that the second value is
                // shown as typed.
                pokazane[1] = Okna.Kontrolka<ValidCharactersTextBox>(dm, "txtKwotaStala").Text;
                OK(dm);
            });
            // Both texts must match what was typed, including the two decimal places.
            Assert.Equal(new[] { "250,00", "80,50" }, pokazane);
            // The last saved value, 80.50, must be the stored one, with the amount algorithm still
            // set to the constant.
            Assert.Equal(80.50m, KwotaStala("select KwotaStala from FKSchematyDef where SySchematu='TSD1' and KwotaAlg='KW(STA)'"));
            // The creator and creation time set by SQL before the change windows must survive both
            // saves.
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSD1' and OperZaloz='INNY' and DataCzasZaloz='2020-01-02'"));
            // The same prefix cleanup runs at the end, so later tests start with no TSD rows.
            Usun("TSD");
        }

        /// <summary>
        /// Schemat sumujący konta (KA): pozycja z dwoma dekretami WN 100 / MA 201 ("Dopisz pozycję", "Dopisz dekret");
        /// wykonanie na dowodzie daje oba dekrety (nr 1 i 2), bez błędu
        /// </summary>
        [Fact]
        public void SchematSumujacyKontaDwaDekrety()
        {
            // Clears TSS rows left by an earlier run, so the counts below start at zero.
            Usun("TSS");
            // One header and two decree windows follow: "Dopisz pozycję" creates position 1 and
            // "Dopisz dekret" adds a second decree to it, each served by one Dekret handler.
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                Klik(f, "btnDopisz");
                Okna.Kontrolka<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
                // Runs after the first Dekret handler has saved position 1, so the new decree is
                // added to that position.
                Okna.Kontrolka<DropDownButton>(f, "btnDefinicjaDopiszDekret").PerformClick();
                f.Close();
            }, dm =>
            {
                // The summing flag is set before Naglowek, because Naglowek presses OK and closes
                // the window.
                Okna.Kontrolka<CheckBox>(dm, "chkCzySumaKonto").Checked = true;
                Naglowek(dm, "TSS1", "KA");
            }, Dekret, Dekret);
            // Both decrees must belong to position 1, not to two separate positions.
            Assert.Equal(2, Ile("select count(*) from FKSchematyDef where SySchematu='TSS1' and NrPozycjiKs=1"));

            // The generated decree count must equal the defined count; the amount 50 only has to
            // be non-zero for the rows to be built.
            var (ds, g) = WykonajNaDowodzieKasy("TSS", 50m);
            // The message shows the generator's errors, so a failed run reports its cause instead
            // of only a wrong count.
            Assert.True(ds.FKDekrety.Count == 2, string.Join("; ", g.BledyWykonaniaSchematu));
            // Decree numbers are sorted so the check does not depend on the order of rows in the
            // dataset.
            Assert.Equal(new[] { 1, 2 }, ds.FKDekrety.Cast<DSFKObslugaDowodu.FKDekretyRow>().Select(d => (int)d.NrDekretu).OrderBy(n => n));
            Usun("TSS");
        }

        /// <summary>
        /// Dekret z pozycji dokumentu walutowego, część opłacona kasowo ('K'): netto 1000, R 600 daje 400 PLN na koncie walutowym;
        /// kwota w walucie transakcji wg kursu 4,00 (100), w walucie rozliczenia wg kursu rozliczenia 5,00 (80)
        /// </summary>
        [Theory]
        [InlineData("WN", "10WN(ZOB)")]
        [InlineData("DN", "10DN(ZOB)")]
        [InlineData("ZK", "40ZK(NOG)")]
        [InlineData("IU", "10IU(B)")]
        public void PozycjaWalutowaKursRozliczenia(string rd, string kwotaKod)
        {
            // The scheme is written by SQL, without the UI, so each register type in the
            // InlineData runs the same position decree.
            var bd = Srodowisko.Upr.DajDostepBd();
            Usun("TSR");
            // Removes a leftover T140 from a failed run, so the insert below adds the account
            // without a duplicate.
            bd.PolBezW("delete from XTPKOpis where Konto='T140'");
            // Adds a foreign-currency account T140 for the WN side, so the generator has a
            // currency decree to fill.
            bd.PolBezW("insert into XTPKOpis (OkresO, Poziom, Konto, NzKonta, Ksiegowalny, TpKonta, StronaSalda, Walutowe, Rozrachunkowe, StatusDopisaniaInt) values (1, 0, 'T140', 'Kasa walutowa', true, 'B', 'WM', true, false, 0)");
            // Scheme header for TSR1 with the register type of this InlineData case; no summing.
            bd.PolBezW("insert into FKSchematyWykaz (OkresO, SySchematu, RdRejestru, NzSchematu, CzySumaKonto) values (1, 'TSR1', '" + rd + "', 'Waluta', false)");
            // One decree taking its amount from the TOW position with JakKwotaOpiNie 'K', 100
            // percent, posted on WN to T140.
            bd.PolBezW("insert into FKSchematyDef (OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, KwotaAlg, SyKlasyfPoz, KwotaKod, ProcKwoty, JakKwotaOpiNie, ZnakWN, KontoAlgWN, KontoWN)" +
                " values (1, 'TSR1', 1, 1, '" + rd + "', 'KW(POZ)', 'TOW', '" + kwotaKod + "', 100, 'K', '+', 'K(TPK)', 'T140')");
            // The finally block removes T140 and the scheme even if an assertion fails, so the
            // next InlineData case starts clean.
            try
            {
                // Period 1 gives the voucher's year and date, so the voucher falls inside the
                // period passed to Generator.
                XOkresy okres = XOkresy.DajXOkres(1);
                DateTime dzien = okres.dataOd;
                short rok = (short)dzien.Year;
                DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
                // Key values in the order WierszDok expects: OkresO, Rok, Mies, DowodNr, DokLp.
                object[] klucz = { (short)1, rok, (short)1, "TSR/1", (short)1 };
                // The voucher header is built with plain Wiersz, because it has no DokLp column in
                // its key.
                Wiersz(ds.FKDowNag, "OkresO", (short)1, "Rok", rok, "Mies", (short)1, "DowodNr", "TSR/1", "DowodDtSporzadzenia", dzien);
                WierszDok(ds.FKDokNag, klucz, "DokNr", "F/1", "DokDtWys", dzien);
                // Rates differ on purpose (transaction 4, settlement 5), so each currency amount
                // can be traced to the rate it used.
                WierszDok(ds.FKDokNagWaluta, klucz, "SyWalTran", "EUR", "KursTranKsiegi", 4f, "KursTranVAT", 4f, "KursJednPrzelTran", 1, "SyWalRozl", "USD", "KursTranRozl", 5f, "KursJednPrzelRozl", 1);
                // Net 1000 with an R part of 600 leaves 400 PLN; the asserts then expect 400 / 4 =
                // 100 and 400 / 5 = 80.
                WierszDok(ds.FKDokPoz, klucz, "DokLpPoz", (short)1, "SyKlasyfPoz", "TOW", "KwotaPozNetto", 1000m, "KwotaPozNettoR", 600m);
                // A currency row for the same position, holding only the key and position number.
                WierszDok(ds.FKDokPozWaluta, klucz, "DokLpPoz", (short)1);
                // Notifications are switched off, so no message box blocks the test; errors are
                // read from BledyWykonaniaSchematu instead.
                Generator g = new Generator("TSR1", Srodowisko.Upr, okres) { PokazujPowiadomienia = false };
                // The rates passed in VDaneWalutowe match those in the document's currency row.
                g.GeneratorOknoDokument(ds, 1, 'X', true, new VDaneWalutowe("EUR", dzien, 4m, 1, "USD", 5m, 1));
                // The message shows the generator's errors, so a failed run reports its cause
                // instead of only a wrong count.
                Assert.True(ds.FKDekretyWaluta.Count == 1, string.Join("; ", g.BledyWykonaniaSchematu));
                DSFKObslugaDowodu.FKDekretyWalutaRow w = ds.FKDekretyWaluta.Single();
                // The order is PLN, transaction currency, settlement currency. Had the settlement
                // amount used rate 4, it would be 100 instead of 80.
                Assert.Equal(new[] { 400m, 100m, 80m }, new[] { ds.FKDekrety.Single().DekretKwotaWN, w.DekretKwotaWalWN, w.DekretKwotaWalRozlWN });
            }
            finally
            {
                // Scheme rows are deleted before the account they post to.
                Usun("TSR");
                bd.PolBezW("delete from XTPKOpis where Konto='T140'");
            }
        }

        /// <summary>
        /// Dekret z nagłówka dokumentu walutowego, brutto kwoty oryginalne ('O'): R 200 PLN przy kursie księgowym 5,00 i kursie VAT 4,00
        /// daje w walucie transakcji 50 wg kursu VAT (jak 'K' i pełna kwota brutto), w walucie rozliczenia 100 wg kursu rozliczenia 2,00
        /// </summary>
        [Theory]
        [InlineData("IU", "20IU(B)")]
        [InlineData("DN", "20DN(B)")]
        [InlineData("WN", "20WN(B)")]
        public void NaglowekWalutowyBruttoOryginalne(string rd, string kwotaKod)
        {
            // Same setup as the position test, but the decree takes its amount from the document
            // header.
            var bd = Srodowisko.Upr.DajDostepBd();
            Usun("TSB");
            bd.PolBezW("delete from XTPKOpis where Konto='T140'");
            bd.PolBezW("insert into XTPKOpis (OkresO, Poziom, Konto, NzKonta, Ksiegowalny, TpKonta, StronaSalda, Walutowe, Rozrachunkowe, StatusDopisaniaInt) values (1, 0, 'T140', 'Kasa walutowa', true, 'B', 'WM', true, false, 0)");
            bd.PolBezW("insert into FKSchematyWykaz (OkresO, SySchematu, RdRejestru, NzSchematu, CzySumaKonto) values (1, 'TSB1', '" + rd + "', 'Waluta', false)");
            // No position classifier is set for a header amount; JakKwotaOpiNie 'O' is the case
            // under test.
            bd.PolBezW("insert into FKSchematyDef (OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, KwotaAlg, KwotaKod, ProcKwoty, JakKwotaOpiNie, ZnakWN, KontoAlgWN, KontoWN)" +
                " values (1, 'TSB1', 1, 1, '" + rd + "', 'KW(NAG)', '" + kwotaKod + "', 100, 'O', '+', 'K(TPK)', 'T140')");
            try
            {
                XOkresy okres = XOkresy.DajXOkres(1);
                DateTime dzien = okres.dataOd;
                short rok = (short)dzien.Year;
                DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
                object[] klucz = { (short)1, rok, (short)1, "TSB/1", (short)1 };
                Wiersz(ds.FKDowNag, "OkresO", (short)1, "Rok", rok, "Mies", (short)1, "DowodNr", "TSB/1", "DowodDtSporzadzenia", dzien);
                WierszDok(ds.FKDokNag, klucz, "DokNr", "F/1", "DokDtWys", dzien);
                // Book rate 5 and VAT rate 4 differ on purpose: 200 / 5 would give 40, so an
                // expected 50 shows that the VAT rate was used.
                WierszDok(ds.FKDokNagWaluta, klucz, "SyWalTran", "EUR", "KursTranKsiegi", 5f, "KursTranVAT", 4f, "KursJednPrzelTran", 1, "SyWalRozl", "USD", "KursTranRozl", 2f, "KursJednPrzelRozl", 1);
                // The gross R part of 200 PLN is the amount expected in the WN decree; the full
                // gross is 300.
                WierszDok(ds.FKDokPoz, klucz, "DokLpPoz", (short)1, "SyKlasyfPoz", "TOW", "KwotaPozBrutto", 300m, "KwotaPozBruttoR", 200m);
                Generator g = new Generator("TSB1", Srodowisko.Upr, okres) { PokazujPowiadomienia = false };
                // VDaneWalutowe carries the book rate 5 and settlement rate 2, so the settlement
                // amount is 200 / 2 = 100.
                g.GeneratorOknoDokument(ds, 1, 'X', true, new VDaneWalutowe("EUR", dzien, 5m, 1, "USD", 2m, 1));
                Assert.True(ds.FKDekretyWaluta.Count == 1, string.Join("; ", g.BledyWykonaniaSchematu));
                DSFKObslugaDowodu.FKDekretyWalutaRow w = ds.FKDekretyWaluta.Single();
                // The order is PLN, transaction currency, settlement currency.
                Assert.Equal(new[] { 200m, 50m, 100m }, new[] { ds.FKDekrety.Single().DekretKwotaWN, w.DekretKwotaWalWN, w.DekretKwotaWalRozlWN });
            }
            finally
            {
                // Scheme rows are deleted before the account they post to.
                Usun("TSB");
                bd.PolBezW("delete from XTPKOpis where Konto='T140'");
            }
        }

        /// <summary>Wiersz tabeli zbioru: klucz dokumentu (OkresO, Rok, Mies, DowodNr, DokLp), potem pary kolumna, wartość</summary>
        static void WierszDok(DataTable t, object[] klucz, params object[] pary) =>
            Wiersz(t, new object[] { "OkresO", klucz[0], "Rok", klucz[1], "Mies", klucz[2], "DowodNr", klucz[3], "DokLp", klucz[4] }.Concat(pary).ToArray());

        /// <summary>
        /// Fills a new row from alternating column-name and value pairs and appends it to the
        /// table. A missing column name throws from the DataRow indexer, and an odd count of
        /// arguments runs past the end of the array.
        /// </summary>
        static void Wiersz(DataTable t, params object[] pary)
        {
            DataRow r = t.NewRow();
            // Steps by two: the even index is the column name and the next one is its value.
            for (int i = 0; i < pary.Length; i += 2) r[(string)pary[i]] = pary[i + 1];
            t.Rows.Add(r);
        }

        /// <summary>
        /// Dokument importu towarów (IT) w walucie EUR, rozliczenie w USD (kurs VAT 4, księgowy 5, rozliczenia 2), pozycja VAT 100
        /// z częścią R 20: korekta VAT z nagłówka i pozycji (70IT(VOG) 'K'), VAT pozycji (75IT(V)) na konto walutowe; kwota w walucie
        /// rozliczenia z kursu rozliczenia, w walucie transakcji z kursu VAT; bez waluty nagłówka 20IT(WD) bez błędu
        /// </summary>
        [Fact]
        public void SchematImportuTowarowWaluty()
        {
            // Four positions of one import scheme, written by SQL, are run in a single pass to
            // compare header and position amounts under two currency rates.
            var bd = Srodowisko.Upr.DajDostepBd();
            Usun("TSI");
            // Account 139 is deleted only in period 1, the one it is then inserted into.
            bd.PolBezW("delete from XTPKOpis where OkresO=1 and Konto='139'");
            bd.PolBezW("insert into XTPKOpis (OkresO, Poziom, Konto, NzKonta, Ksiegowalny, TpKonta, Walutowe) values (1, 0, '139', 'Waluta', true, 'B', true)");
            bd.PolBezW("insert into FKSchematyWykaz (OkresO, SySchematu, RdRejestru, NzSchematu, CzySumaKonto, TrescSAlg) values (1, 'TSI1', 'IT', 'Import', false, 'TR-S(NAG)')");
            // Positions 1 and 4 use the same code with 'K', one from the header and one from class
            // KL. Positions 2 and 3 use 'R'.
            bd.PolBezW("insert into FKSchematyDef (OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, KwotaAlg, SyKlasyfPoz, KwotaKod, ProcKwoty, ZnakWN, KontoAlgWN, KontoWN, JakKwotaOpiNie)" +
                " values (1, 'TSI1', 1, 1, 'IT', 'KW(NAG)', null, '70IT(VOG)', 100, '+', 'K(TPK)', '139', 'K'), (1, 'TSI1', 2, 1, 'IT', 'KW(POZ)', 'KL', '75IT(V)', 100, '+', 'K(TPK)', '139', 'R')," +
                " (1, 'TSI1', 3, 1, 'IT', 'KW(NAG)', null, '20IT(WD)', 100, '+', 'K(TPK)', '139', 'R'), (1, 'TSI1', 4, 1, 'IT', 'KW(POZ)', 'KL', '70IT(VOG)', 100, '+', 'K(TPK)', '139', 'K')");
            XOkresy okres = XOkresy.DajXOkres(1);
            DateTime dzien = okres.dataOd;
            DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
            DSFKObslugaDowodu.FKDowNagRow dow = ds.FKDowNag.NewFKDowNagRow();
            // Register IT01 makes this an import voucher, matching the scheme's IT register type.
            dow.OkresO = 1; dow.Rok = (short)dzien.Year; dow.Mies = 1; dow.DowodNr = "TSI/1"; dow.SyRejestru = "IT01"; dow.DowodDtSporzadzenia = dzien;
            ds.FKDowNag.AddFKDowNagRow(dow);
            // The header, currency and position rows share one key. They are created together and
            // added at the end, once they are filled.
            DataRow[] w = { ds.FKDokNag.NewRow(), ds.FKDokNagWaluta.NewRow(), ds.FKDokPoz.NewRow() };
            // The same key values are written into all three rows, so they belong to one document.
            foreach (DataRow r in w) { r["OkresO"] = 1; r["Rok"] = dzien.Year; r["Mies"] = 1; r["DowodNr"] = "TSI/1"; r["DokLp"] = 1; }
            w[0]["DokNr"] = "SAD 1"; w[0]["DokDtWys"] = dzien; w[0]["DokTresc"] = "Import";
            // The VAT rate 4 differs from the book rate 5 and from the settlement rate 2, so each
            // expected amount points to the rate it came from.
            foreach (var (k, v) in new (string, object)[] { ("SyWalTran", "EUR"), ("KursTranKsiegi", 5), ("KursTranVAT", 4), ("KursJednPrzelTran", 1),
                ("SyWalRozl", "USD"), ("KursTranRozl", 2), ("KursJednPrzelRozl", 1), ("DokKwotaTranVATPln", 40) })
                w[1][k] = v;
            // Net is 0 and VAT 100 with an R part of 20; the 'K' positions expect 80 PLN (100 less
            // 20) and the 'R' position 2 expects the full 100.
            foreach (var (k, v) in new (string, object)[] { ("DokLpPoz", 1), ("SyKlasyfPoz", "KL"), ("KwotaPozNetto", 0), ("KwotaPozVat", 100), ("KwotaPozBrutto", 100),
                ("KwotaPozNettoR", 0), ("KwotaPozVatR", 20), ("KwotaPozBruttoR", 20) })
                w[2][k] = v;
            // The rows are added only now, after their key and values are set.
            foreach (DataRow r in w) r.Table.Rows.Add(r);
            // Holds book rate 5 and settlement rate 2; it is reused for the second run below.
            VDaneWalutowe waluty = new VDaneWalutowe("EUR", dzien, 5m, 1, "USD", 2m, 1);
            // Notifications are switched off, so no message box blocks the test; errors are read
            // from BledyWykonaniaSchematu.
            Generator g = new Generator("TSI1", Srodowisko.Upr, okres) { PokazujPowiadomienia = false };
            g.GeneratorOknoDokument(ds, 1, 'X', true, waluty);
            // Every one of the four positions must produce a currency decree.
            Assert.True(ds.FKDekretyWaluta.Count == 4, string.Join("; ", g.BledyWykonaniaSchematu));
            // PLN 80 / 4 = 20 EUR, 80 / 2 = 40 USD; PLN 100 / 4 = 25 EUR, 100 / 2 = 50 USD; PLN 40 / 4 = 10 EUR, 40 / 2 = 20 USD
            Assert.Equal(new[] { "1 20,00 40,00", "2 25,00 50,00", "3 10,00 20,00", "4 20,00 40,00" }, ds.FKDekretyWaluta.Cast<DSFKObslugaDowodu.FKDekretyWalutaRow>()
                .OrderBy(r => r.NrPozycjiKs).Select(r => r.NrPozycjiKs + " " + r.DekretKwotaWalWN.ToString("N2") + " " + r.DekretKwotaWalRozlWN.ToString("N2")));

            // Removes the document's currency header, so the header-currency code of position 3
            // has no source for the second run.
            ds.FKDokNagWaluta.Clear();
            // A new Generator is built so that the error list checked next holds only the second
            // run's errors.
            g = new Generator("TSI1", Srodowisko.Upr, okres) { PokazujPowiadomienia = false };
            g.GeneratorOknoDokument(ds, 1, 'X', true, waluty);
            // An empty error list is the required result when the header currency is absent.
            Assert.Empty(g.BledyWykonaniaSchematu);
            Usun("TSI");
            // Turnover tables are cleared for account 139 before the account itself.
            foreach (string t in new[] { "FKTPKObrotyBiezaceWaluta", "FKTPKObrotyBiezace", "XTPKOpis" })
                bd.PolBezW("delete from " + t + " where OkresO=1 and Konto='139'");
        }

        /// <summary>
        /// Wykonanie schematu "{symbol}1" na dowodzie kasy KA01 "{symbol}/1" ze stycznia, z kwotą dokumentu: zbiór dowodu z dekretami
        /// i generator (jego błędy)
        /// </summary>
        static (DSFKObslugaDowodu, Generator) WykonajNaDowodzieKasy(string symbol, decimal kwota)
        {
            // Builds a voucher header only, with no document rows. The amount reaches the
            // generator as arguments, passed three times as the same kwota.
            XOkresy okres = XOkresy.DajXOkres(1);
            DSFKObslugaDowodu ds = new DSFKObslugaDowodu();
            DSFKObslugaDowodu.FKDowNagRow nag = ds.FKDowNag.NewFKDowNagRow();
            // Register KA01 and number "{symbol}/1" in January of period 1; the first test expects
            // 123.45 back on both sides of the decree.
            nag.OkresO = 1; nag.Rok = (short)okres.dataOd.Year; nag.Mies = 1; nag.DowodNr = symbol + "/1"; nag.SyRejestru = "KA01";
            DateTime dzien = okres.dataOd;
            nag.DowodDtSporzadzenia = dzien;
            ds.FKDowNag.AddFKDowNagRow(nag);
            // This constructor gets no scheme symbol; the scheme is passed below as an
            // FKSchematyWykaz object read for period 1.
            Generator g = new Generator(Srodowisko.Upr, okres);
            // Both currencies are PLN at rate 1, so the amounts pass through unchanged.
            g.GeneratorBezOkna(ds, new DSWykonanieSchematow(), FKSchematyWykaz.DajObiekt(1, symbol + "1"), false, false, "", 0, "", dzien,
                new VDaneWalutowe("PLN", dzien, 1m, 1, "PLN", 1m, 1), "KP 1", dzien, dzien, false, '\0', kwota, kwota, kwota, "");
            // The generator is returned with the dataset, so callers can put its error list into
            // their assertion messages.
            return (ds, g);
        }

        /// <summary>
        /// Reads the first cell of the first result row as a decimal; a query with no rows throws
        /// instead of returning zero.
        /// </summary>
        static decimal KwotaStala(string sql) => Convert.ToDecimal(Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql).Rows[0][0]);

        /// <summary>Wpisuje tekst w pole znak po znaku, jak klawiatura (WM_CHAR); zaznaczony dotychczasowy tekst zastępuje</summary>
        static void Wpisz(TextBox pole, string tekst)
        {
            // Selecting the current text first makes the first typed character replace it.
            pole.SelectAll();
            // WndProc is protected, so it is reached through reflection to push the messages as if
            // they came from the keyboard.
            System.Reflection.MethodInfo wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // 0x0102 is WM_CHAR, one message per character. pole.Handle creates the window handle
            // if it does not exist yet.
            foreach (char z in tekst)
                wndProc.Invoke(pole, new object[] { Message.Create(pole.Handle, 0x0102, (IntPtr)z, IntPtr.Zero) });
        }

        /// <summary>
        /// Konto definiowane dla wybranych poziomów, po stronie WN i MA: syntetyka 201 wybrana przyciskiem "..." komórki Konto z planu
        /// kont, w dopisanym poziomie analitycznym definicja wybrana z listy komórki (F2, pozycja listy, Enter), jego konto 201-CZL
        /// przyciskiem "..."; zapis daje wiersz FKSchematyDefKont na każdy poziom, "Zmień" pokazuje oba poziomy
        /// </summary>
        [Fact]
        public void KontoDefiniowanePoziomami()
        {
            // Clears TSP rows left by an earlier run, so the counts below start at zero.
            Usun("TSP");
            var strony = new[] { "WN", "MA" };
            // Four chart-of-accounts choices are needed, in the order the "..." buttons are
            // pressed: WN level 0, WN level 1, MA level 0, MA level 1.
            Action<Form> wybierz201 = Wybor("201"), wybierz201CZL = Wybor("201-CZL");
            // The header and the decree window are handled as in the other tests. A null register
            // type keeps the menu's own choice.
            Srodowisko.Uruchom("FK - Schematy dekretacji", NowySchematZPozycja, dm => Naglowek(dm, "TSP1", null), dm =>
            {
                // With no amount definition, only the account sides matter for the save.
                Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 4;   // Bez definicji kwoty
                foreach (string s in strony)
                {
                    InfraFlexGrid g = KontoPoziomami(dm, s);
                    // After 201 is chosen the grid holds two rows under the fixed rows: level 0
                    // and one added analytic level.
                    Assert.Equal(g.Rows.Fixed + 2, g.Rows.Count);
                    // The analytic level's definition must be chosen before its Konto cell offers
                    // the chart window.
                    DefinicjaPoziomu(dm, g, "Wybrana analityka z planu kont");
                    // Opens the chart window for level 1, served by wybierz201CZL.
                    Przycisk(g, g.Rows.Fixed + 1, "PoziomKonto");
                }
                OK(dm);
            }, wybierz201, wybierz201CZL, wybierz201, wybierz201CZL);
            // Choosing 201-CZL for level 1 stores only the level part 'CZL', while level 0 stores
            // 201. The check therefore expects exactly two rows.
            Assert.Equal(2, Ile("select count(*) from FKSchematyDefKont where SySchematu='TSP1' and ((Poziom=0 and PoziomKontoWN='201' and PoziomKontoMA='201')" +
                " or (Poziom=1 and PoziomAlgWN='A-PLKONT' and PoziomKontoWN='CZL' and PoziomAlgMA='A-PLKONT' and PoziomKontoMA='CZL'))"));

            // Filled inside the change window and checked after Uruchom returns.
            string[] pokazane = null;
            // Reopens the saved decree to check what the grid shows for the stored levels.
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                Assert.True(Okna.Kontrolka<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSP1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                Klik(f, "btnDefinicjaZmien");
                f.Close();
            }, dm =>
            {
                // poziomy zapisanego konta tylko do odczytu: komórka Konto bez przycisku (okno planu kont się nie otwiera)
                InfraFlexGrid wn = Okna.Kontrolka<InfraFlexGrid>(dm, "dgDefinicjaWN");
                // Clicks the level-1 Konto cell and presses its "..." button. No chart handler
                // follows in this run, so the grid is expected to open no window.
                RozrachunkiTests.Kliknij(wn, wn.Rows.Fixed + 1, "PoziomKonto");
                Przycisk(wn, wn.Rows.Fixed + 1, "PoziomKonto");
                // Collects four strings for rows 0 and 1 of each side, WN first and then MA:
                // definition, level account and its description.
                pokazane = strony.SelectMany(s => new[] { 0, 1 }.Select(i =>
                {
                    InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(dm, "dgDefinicja" + s);
                    return g[g.Rows.Fixed + i, "SymbolAlg"] + " " + g[g.Rows.Fixed + i, "PoziomKonto"] + " " + g[g.Rows.Fixed + i, "PoziomKontoObraz"];
                })).ToArray();
                // Cancel, so reopening the window writes nothing back.
                Klik(dm, "btnAnuluj");
            });
            // Level 0 has no definition text, so its string starts with a space.
            Assert.Equal(new[] { " 201 Rozrachunki z odbiorcami", "Wybrana analityka z planu kont CZL Lokatorzy" }, pokazane.Take(2));
            // The MA side must show exactly what the WN side shows.
            Assert.Equal(pokazane.Take(2), pokazane.Skip(2));
            Usun("TSP");
        }

        /// <summary>
        /// Konto definiowane, poziom uzupełniany według tablicy konwersji (WN): tablica dopisana i wybrana w oknie tablic otwartym
        /// przyciskiem "..." komórki Konwersja, komórka Konto tego poziomu bez przycisku; poziom uzupełniany przy księgowaniu (MA):
        /// gwiazdki długości symbolu analityki 201; zapis daje SyTabKonw i gwiazdki w FKSchematyDefKont
        /// </summary>
        [Fact]
        public void KontoDefiniowaneKonwersjaIPrzyKsiegowaniu()
        {
            // Clears TSW rows left by an earlier run, so the counts below start at zero.
            Usun("TSW");
            // Removing TKW first lets the add dialog create it fresh, so exactly one TKW row is
            // found in the table list.
            Srodowisko.Upr.DajDostepBd().PolBezW("delete from XTabKonwWyk where SyTabKonw='TKW'");
            // Filled inside the decree handler and checked after Uruchom returns.
            string gwiazdki = null;
            // The handlers serve in order: WN 201, the table window, its add dialog, then MA 201.
            Srodowisko.Uruchom("FK - Schematy dekretacji", NowySchematZPozycja, dm => Naglowek(dm, "TSW1", null), dm =>
            {
                Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 4;   // Bez definicji kwoty
                foreach (string s in new[] { "WN", "MA" })
                {
                    InfraFlexGrid g = KontoPoziomami(dm, s);
                    DefinicjaPoziomu(dm, g, s == "WN" ? "Analityka uzupełniana z nagłówka dokumentu według tablicy konwersji"
                        : "Analityka uzupełniana przy księgowaniu");
                    // For MA only the generated stars are read; continue skips the WN-only button
                    // presses below.
                    if (s == "MA") { gwiazdki = g[g.Rows.Fixed + 1, "PoziomKonto"] as string; continue; }
                    // The Konto cell of a conversion level is expected to open no window, so no
                    // handler is used up here.
                    Przycisk(g, g.Rows.Fixed + 1, "PoziomKonto");   // bez przycisku: okno planu kont się nie otwiera
                    // Opens the conversion table window, the t handler below.
                    Przycisk(g, g.Rows.Fixed + 1, "SyTabKonw");
                }
                OK(dm);
            }, Wybor("201"), t =>
            {
                // "Dodaj" opens the add dialog modally. The next handler fills it and closes it
                // before this code goes on.
                Klik(t, "btnDodaj");
                DataGridView lista = Okna.Kontrolka<DataGridView>(t, "grid");
                // Single fails unless exactly one TKW row is listed after the add.
                lista.CurrentCell = lista.Rows.Cast<DataGridViewRow>().Single(w => (string)w.Cells["SyTabKonw"].Value == "TKW").Cells[0];
                Klik(t, "btnWybierz");
            }, dm =>
            {
                // The table symbol and dictionary typed here are the ones the new TKW record gets.
                Okna.Kontrolka<TextBox>(dm, "syTabKonw").Text = "TKW";
                Okna.Kontrolka<TextBox>(dm, "sySlow").Text = "CZL";
                Klik(dm, "btnOK");
            }, Wybor("201"));
            // Four stars are expected, one for each character of 201's analytic symbol.
            Assert.Equal("****", gwiazdki);
            // The WN row must keep the table symbol and the MA row the stars, each on level 1.
            Assert.Equal(2, Ile("select count(*) from FKSchematyDefKont where SySchematu='TSW1' and ((Poziom=0 and PoziomKontoWN='201' and PoziomKontoMA='201')" +
                " or (Poziom=1 and PoziomAlgWN='A-KONW' and SyTabKonwWN='TKW' and PoziomAlgMA='A-UZUP' and PoziomKontoMA='****'))"));
            Usun("TSW");
        }

        /// <summary>
        /// Strona dekretu z kontem definiowanym dla wybranych poziomów: syntetyka 201 wybrana przyciskiem "..." komórki Konto
        /// (komórka bieżąca, potem jej przycisk; okno planu kont obsługuje krok wywołującego)
        /// </summary>
        static InfraFlexGrid KontoPoziomami(Form dm, string strona)
        {
            // Index 2 is the account defined for chosen levels, which shows the level grid for
            // this side.
            Okna.Kontrolka<CheckBox>(dm, "chkKonto" + strona).Checked = true;
            // The sign is set to index 0 as in Dekret, so the save does not depend on the window's
            // default sign.
            Okna.Kontrolka<InfraCombo>(dm, "cmbAlgorytm" + strona).SelectedIndex = 2;   // Konto definiowane - def. dla wybranych poziomów
            Okna.Kontrolka<InfraCombo>(dm, "cmbZnak" + strona).SelectedIndex = 0;
            InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(dm, "dgDefinicja" + strona);
            // The cell is made current first, since the "..." button is taken to belong to the
            // current cell.
            RozrachunkiTests.Kliknij(g, g.Rows.Fixed, "PoziomKonto");
            // Opens the chart window for level 0; the caller's next handler picks the account.
            Przycisk(g, g.Rows.Fixed, "PoziomKonto");
            return g;
        }

        /// <summary>Definicja poziomu analitycznego wybrana z listy jego komórki</summary>
        static void DefinicjaPoziomu(Form dm, InfraFlexGrid g, string definicja) => ZListy(dm, g, g.Rows.Fixed + 1, "SymbolAlg", definicja);

        /// <summary>Pozycja listy komórki siatki: komórka kliknięta, F2, pozycja listy, Enter</summary>
        static void ZListy(Form f, InfraFlexGrid g, int wiersz, string kolumna, string pozycja)
        {
            // The click makes the cell current, so F2 opens its editor.
            RozrachunkiTests.Kliknij(g, wiersz, kolumna);
            // F2 starts editing and creates the cell's editor control.
            RozrachunkiTests.Klawisz(g, Keys.F2);
            // IsType fails unless the editor is a ComboBox and returns it typed, so the item can
            // be set.
            Assert.IsType<ComboBox>(g.Editor).SelectedItem = pozycja;
            // Enter commits the editor value into the cell.
            ObslugaDowodowTests.Klawiatura(f, Keys.Enter);
        }

        /// <summary>Wartość wpisana w komórkę siatki: komórka kliknięta, F2, tekst z klawiatury, Enter</summary>
        static void WpiszWKomorke(Form f, InfraFlexGrid g, int wiersz, string kolumna, string tekst)
        {
            // The click makes the cell current, so F2 opens its editor.
            RozrachunkiTests.Kliknij(g, wiersz, kolumna);
            RozrachunkiTests.Klawisz(g, Keys.F2);
            // The text and Enter are sent as keys, so the value goes through the editor as typed
            // input and Enter commits it.
            ObslugaDowodowTests.Klawiatura(f, tekst, Keys.Enter);
        }

        /// <summary>
        /// Dodatkowe urządzenia (DU) kosztów: WN i MA konto 402 z planu kont, wpisane i opuszczone (pole DU staje się dostępne),
        /// w oknie DU słownik CZL i symbole lokatorów wybrane przyciskami "...", definicja z listy, procenty z klawiatury
        /// (WN 60, reszta 40; MA 70, reszta 30); pole DU zostaje zaznaczone po oknach modalnych, zapis daje dwa wiersze
        /// FKSchematyDefDU; "Zmień" pokazuje je, 60 zmienione na 75, reszta 25 z nagłówka dokumentu
        /// </summary>
        [Fact]
        public void KontoZDodatkowymiUrzadzeniami()
        {
            // Clears TSU rows left by an earlier run, so the counts below start at zero.
            Usun("TSU");
            // Slots 0 and 1 hold the WN and MA boxes after their DU windows; slot 2 holds WN on
            // reopening.
            bool[] zaznaczone = new bool[3];
            string[] pokazane = null;
            // One dictionary handler, reused for both the WN and MA DU windows.
            Action<Form> czl = WyborSlownika("CZL");
            // Handlers after the decree are nested by window: a DU window, then its dictionary and
            // two symbol choices, first for WN and then for MA.
            Srodowisko.Uruchom("FK - Schematy dekretacji", NowySchematZPozycja, dm => Naglowek(dm, "TSU1", null), dm =>
            {
                Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 4;   // Bez definicji kwoty
                foreach (string s in new[] { "WN", "MA" })
                {
                    Okna.Kontrolka<CheckBox>(dm, "chkKonto" + s).Checked = true;
                    Okna.Kontrolka<InfraCombo>(dm, "cmbAlgorytm" + s).SelectedIndex = 0;   // Konto z planu kont
                    Okna.Kontrolka<InfraCombo>(dm, "cmbZnak" + s).SelectedIndex = 0;
                    // KontrolkaKonto holds a single TextBox; typing goes into it directly.
                    TextBox konto = Okna.Kontrolka<KontrolkaKonto>(dm, "txtKonto" + s).Controls.OfType<TextBox>().Single();
                    // Focus is given first, so the Tab below leaves this field and triggers its
                    // leave handling.
                    konto.Focus();
                    Wpisz(konto, "402");
                    // Leaving the account field is what enables the DU box checked next.
                    ObslugaDowodowTests.Klawiatura(dm, Keys.Tab);
                    CheckBox du = Okna.Kontrolka<CheckBox>(dm, "chkDU" + s);
                    // The message names the side, so a failure shows which DU box stayed disabled.
                    Assert.True(du.Enabled, "pole DU " + s + " niedostępne po opuszczeniu konta");
                    du.Checked = true;
                    // button1 opens the WN DU window and button2 the MA one. The call returns only
                    // after that modal window closes.
                    Klik(dm, s == "WN" ? "button1" : "button2");
                    // Read after the modal windows have closed, to catch the box being cleared by
                    // them.
                    zaznaczone[s == "WN" ? 0 : 1] = du.Checked;
                }
                OK(dm);
            }, DU("60", "40"), czl, Symbol("L001"), Symbol("L002"), DU("70", "30"), czl, Symbol("L002"), Symbol("L003"));
            // Take(2) skips slot 2, which is filled only by the second run.
            Assert.Equal(new[] { true, true }, zaznaczone.Take(2));
            // Both DU flags must be set on the single decree row.
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSU1' and CzyDefDUWN and CzyDefDUMA"));
            // Row 0 holds the first symbols with 60 and 70. Row 1 holds the second symbols with
            // the remaining 40 and 30.
            Assert.Equal(2, Ile("select count(*) from FKSchematyDefDU where SySchematu='TSU1' and SySlowWN='CZL' and DUSymbolAlgWN='DU(SYSLOW)' and SySlowMA='CZL'" +
                " and ((LpDUSymbol=0 and DUSymbolWN='L001' and ProcKwotyWN=60 and DUSymbolMA='L002' and ProcKwotyMA=70)" +
                " or (LpDUSymbol=1 and DUSymbolWN='L002' and ProcKwotyWN=40 and DUSymbolMA='L003' and ProcKwotyMA=30))"));

            // Second run: reopen the decree and edit the WN DU rows.
            Srodowisko.Uruchom("FK - Schematy dekretacji", f =>
            {
                Assert.True(Okna.Kontrolka<C1FlexDataTree>(f, "dg")._UstawNaWierszu(1, "SySchematu", "TSU1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                Klik(f, "btnDefinicjaZmien");
                f.Close();
            }, dm =>
            {
                // Reads whether the saved decree shows the WN DU box ticked when reopened.
                zaznaczone[2] = Okna.Kontrolka<CheckBox>(dm, "chkDUWN").Checked;
                // Opens the WN DU window modally; the du handler edits it before OK below saves
                // the decree.
                Klik(dm, "button1");
                OK(dm);
            }, du =>
            {
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(du, "dg");
                // Reads every non-fixed row as "symbol percent"; exactly two rows are expected.
                pokazane = Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Select(r => g[r, "DUSymbol"] + " " + g[r, "ProcKwoty"]).ToArray();
                // 60 becomes 75 on the first row. The second row is then set to 25, so the total
                // is still 100.
                WpiszWKomorke(du, g, g.Rows.Fixed, "ProcKwoty", "75");
                // The second row's algorithm switches to the header symbol, stored as DU(NAG).
                ZListy(du, g, g.Rows.Fixed + 1, "DUSymbolAlg", "Symbol DU z nagłówka dokumentu");
                WpiszWKomorke(du, g, g.Rows.Fixed + 1, "ProcKwoty", "25");
                Klik(du, "btnOK");
            });
            // The DU box must show as ticked when the saved decree is reopened.
            Assert.True(zaznaczone[2]);
            // The DU window must show the saved symbols and percentages as entered.
            Assert.Equal(new[] { "L001 60", "L002 40" }, pokazane);
            // Row 1 must hold the header algorithm with 25, and row 0 the changed 75.
            Assert.Equal(2, Ile("select count(*) from FKSchematyDefDU where SySchematu='TSU1' and ((LpDUSymbol=0 and DUSymbolAlgWN='DU(SYSLOW)' and ProcKwotyWN=75)" +
                " or (LpDUSymbol=1 and DUSymbolAlgWN='DU(NAG)' and ProcKwotyWN=25))"));
            Usun("TSU");
        }

        /// <summary>
        /// Okno DU strony WN (konto 402): słownik CZL, definicja z listy, symbol L001 przyciskiem "...", procent 60, potem symbol
        /// zmieniony na L002 (wybór symbolu czyści procent wiersza nad dopisanym wierszem reszty 40); w wierszu reszty definicja
        /// z nagłówka i procent 100, w wierszu pod nim ten sam słownik wybrany ponownie; OK bez procentu pierwszego wiersza:
        /// komunikat, że procenty słownika nie sumują się do 100
        /// </summary>
        [Fact]
        public void DodatkoweUrzadzeniaBezProcentu()
        {
            // Uses the TSB prefix, like NaglowekWalutowyBruttoOryginalne; Usun clears all TSB rows
            // before and after.
            Usun("TSB");
            string komunikat = null;
            // The decree window itself is never saved, since it is cancelled after the DU window.
            Srodowisko.Uruchom("FK - Schematy dekretacji", NowySchematZPozycja, dm => Naglowek(dm, "TSB1", null), dm =>
            {
                Okna.Kontrolka<InfraCombo>(dm, "cmbKwotaAlg").SelectedIndex = 4;   // Bez definicji kwoty
                Okna.Kontrolka<CheckBox>(dm, "chkKontoWN").Checked = true;
                Okna.Kontrolka<InfraCombo>(dm, "cmbAlgorytmWN").SelectedIndex = 0;   // Konto z planu kont
                Okna.Kontrolka<InfraCombo>(dm, "cmbZnakWN").SelectedIndex = 0;
                TextBox konto = Okna.Kontrolka<KontrolkaKonto>(dm, "txtKontoWN").Controls.OfType<TextBox>().Single();
                konto.Focus();
                Wpisz(konto, "402");
                ObslugaDowodowTests.Klawiatura(dm, Keys.Tab);
                Okna.Kontrolka<CheckBox>(dm, "chkDUWN").Checked = true;
                // Opens the WN DU window modally; its handler runs until the window is cancelled.
                Klik(dm, "button1");
                // Cancels the decree window, so the only result checked is the message.
                Klik(dm, "btnAnuluj");
            }, du =>
            {
                InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(du, "dg");
                int w = g.Rows.Fixed;
                // The dictionary cell is made current first, so its "..." button opens the
                // dictionary window.
                RozrachunkiTests.Kliknij(g, w, "SySlow");
                Przycisk(g, w, "SySlow");
                ZListy(du, g, w, "DUSymbolAlg", "Symbol DU wybrany z listy");
                // First pass picks L001 and types 60, which adds a remainder row of 40 below.
                // Second pass picks L002 on the same row and types nothing.
                foreach (string procent in new[] { "60", null })
                {
                    // The symbol cell is made current first, so its "..." button opens the next
                    // symbol handler.
                    RozrachunkiTests.Kliknij(g, w, "DUSymbol");
                    Przycisk(g, w, "DUSymbol");
                    // Null skips typing, so the first row is left without a percent after the
                    // second pick.
                    if (procent != null) WpiszWKomorke(du, g, w, "ProcKwoty", procent);
                }
                // w + 1 is the remainder row added after 60 was typed.
                ZListy(du, g, w + 1, "DUSymbolAlg", "Symbol DU z nagłówka dokumentu");
                WpiszWKomorke(du, g, w + 1, "ProcKwoty", "100");
                // w + 2, below the remainder row, gets the same dictionary again, served by the
                // second WyborSlownika("CZL").
                RozrachunkiTests.Kliknij(g, w + 2, "SySlow");
                Przycisk(g, w + 2, "SySlow");
                // OK is refused with a message; the last handler reads its text and closes it.
                Klik(du, "btnOK");
                // The window stays open after the refused OK, so it is cancelled.
                Klik(du, "btnAnuluj");
            }, WyborSlownika("CZL"), Symbol("L001"), Symbol("L002"), WyborSlownika("CZL"), m => { komunikat = Okna.Tekst(m); m.Close(); });
            // Contains is used rather than Equals, so any extra text in the message does not fail
            // the check.
            Assert.Contains("Procenty dla symbolu CZL nie sumują się do 100", komunikat);
            Usun("TSB");
        }

        /// <summary>
        /// Okno DU strony: słownik przyciskiem "..." (okno obiektów ewidencyjnych), w każdym wierszu definicja "Symbol DU wybrany z
        /// listy", symbol przyciskiem "..." i procent z klawiatury (drugi wiersz z resztą procentów dopisuje okno), OK
        /// </summary>
        static Action<Form> DU(string procent, string reszta) => du =>
        {
            // The dictionary is chosen once on the first row; the remainder row later shows the
            // same dictionary.
            InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(du, "dg");
            RozrachunkiTests.Kliknij(g, g.Rows.Fixed, "SySlow");
            Przycisk(g, g.Rows.Fixed, "SySlow");
            // Two rows: the first gets the given percent, the second the remainder, for example
            // "60" then "40".
            for (int i = 0; i < 2; i++)
            {
                int w = g.Rows.Fixed + i;
                ZListy(du, g, w, "DUSymbolAlg", "Symbol DU wybrany z listy");
                RozrachunkiTests.Kliknij(g, w, "DUSymbol");
                Przycisk(g, w, "DUSymbol");
                // A non-empty display text shows the symbol handler actually picked a symbol.
                Assert.NotEqual("", g[w, "DUSymbolObraz"]);
                WpiszWKomorke(du, g, w, "ProcKwoty", i == 0 ? procent : reszta);
                // After the first row, the row below shows "CZL 40" for DU("60","40"). After the
                // second row, the row below is empty, which reads " ".
                Assert.Equal(i == 0 ? "CZL " + reszta : " ", g[w + 1, "SySlow"] + " " + g[w + 1, "ProcKwoty"]);
            }
            // OK closes the DU window and gives control back to the decree window.
            Klik(du, "btnOK");
        };

        /// <summary>Okno obiektów ewidencyjnych (wybór): wiersz słownika kliknięty, OK</summary>
        static Action<Form> WyborSlownika(string sySlow) => z =>
        {
            // The picker embeds the list as a child form named FrmFkObEwWyk, found by a recursive
            // search.
            Form wykaz = (Form)z.Controls.Find("FrmFkObEwWyk", true).Single(c => c is Form);
            InfraFlexGrid g = Okna.Kontrolka<InfraFlexGrid>(wykaz, "dgMain");
            // Single fails unless exactly one row has the requested dictionary symbol.
            RozrachunkiTests.Kliknij(g, Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Single(r => (string)g[r, "SySlow"] == sySlow), "SySlow");
            Button ok = Okna.Kontrolka<Button>(wykaz, "btnOK");
            // CanSelect is true only if the button is visible and enabled, so a disabled list
            // fails here with its message instead of at the click.
            Assert.True(ok.CanSelect, "wykaz okna wyboru niedostępny");
            ok.PerformClick();
        };

        /// <summary>Okno symboli słownika: symbol wskazany, "Wybierz"</summary>
        static Action<Form> Symbol(string symbol) => f =>
        {
            // The symbols window has one named grid bound to data rows.
            DataGridView lista = Okna.Kontrolka<DataGridView>(f, "grid");
            // The symbol is read from the bound row's SyKth, not from the cell text; Single fails
            // unless exactly one row matches.
            lista.CurrentCell = lista.Rows.Cast<DataGridViewRow>().Single(w => (string)((DataRowView)w.DataBoundItem)["SyKth"] == symbol).Cells[0];
            Klik(f, "btnWybierz");
        };

        /// <summary>Okno wyboru konta z planu kont: wskazane konto, "Wybierz"</summary>
        static Action<Form> Wybor(string konto) => f =>
        {
            // The chart window has exactly one DataGridView directly on it.
            DataGridView lista = f.Controls.OfType<DataGridView>().Single();
            // Each row's Tag holds its account symbol, so 201 and 201-CZL are told apart exactly.
            lista.CurrentCell = lista.Rows.Cast<DataGridViewRow>().Single(w => (string)w.Tag == konto).Cells[0];
            // The "Wybierz" button is found by its text among the buttons in the window's
            // FlowLayoutPanel.
            f.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).Single(b => b.Text == "Wybierz").PerformClick();
        };

        /// <summary>Klik w przycisk "..." komórki siatki (przy jej prawym brzegu), jak użytkownik: wskaźnik nad nim, wciśnięcie myszy</summary>
        internal static void Przycisk(C1FlexGrid g, int wiersz, string kolumna)
        {
            // The C1FlexGrid hosts one DataGridView, and the mouse events are sent to that view.
            DataGridView widok = g.Controls.OfType<DataGridView>().Single();
            // The column is looked up by name, so column reordering does not change the target.
            int c = g.Cols[kolumna].Index;
            // Scrolls the cell into view, since a display rectangle exists only for visible cells.
            g.ShowCell(wiersz, c);
            // Lets the scroll and layout finish before the rectangle is read.
            Application.DoEvents();
            // The view's row index is one lower than the grid row number passed in, hence wiersz -
            // 1.
            var p = widok.GetCellDisplayRectangle(c, wiersz - 1, false);
            // The point is 8 pixels left of the cell's right edge at mid-height, inside the "..."
            // button.
            var mysz = new MouseEventArgs(MouseButtons.Left, 1, p.Right - 8, p.Y + p.Height / 2, 0);
            // The real pointer is moved to the same point, matching the event location.
            Cursor.Position = widok.PointToScreen(mysz.Location);
            // Down and then up, each through the protected overload taking MouseEventArgs, found
            // by reflection.
            foreach (string metoda in new[] { "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(metoda, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { typeof(MouseEventArgs) }, null)
                    .Invoke(widok, new object[] { mysz });
        }

        /// <summary>Schematy kasy: rodzaj rejestru KA z menu, dekret, kopia schematu z dekretami, usunięcie dekretu</summary>
        [Fact]
        public void SchematyDekretacjiKasy()
        {
            // Clears TSK1 and TSK2 rows left by an earlier run, so the counts below start at zero.
            Usun("TSK");
            // The cash menu sets register type KA itself, so Naglowek gets null.
            Srodowisko.Uruchom("Schematy dekretacji kasy", f =>
            {
                Klik(f, "btnDopisz");
                Okna.Kontrolka<DropDownButton>(f, "btnDefinicjaDopiszPozycje").PerformClick();
                C1FlexDataTree dg = Okna.Kontrolka<C1FlexDataTree>(f, "dg");
                // Tree level 0 is the scheme row; it must be current for the copy to act on TSK1.
                Assert.True(dg._UstawNaWierszu(0, "SySchematu", "TSK1"));
                // Opens the copy dialog, served by the k handler.
                Klik(f, "btnWykazKopia");
                // Tree level 1 selects TSK1's own decree, so the delete below leaves the copy TSK2
                // untouched.
                Assert.True(dg._UstawNaWierszu(1, "SySchematu", "TSK1", "NrPozycjiKs", "1", "NrDekretu", "1"));
                // The delete asks for confirmation, answered Yes by the last handler.
                Klik(f, "btnDefinicjaUsun");
                f.Close();
            }, dm => Naglowek(dm, "TSK1", null), Dekret, k =>
            {
                Okna.Kontrolka<InfraTextBox>(k, "txtNowySySchematu").Text = "TSK2";
                Okna.Kontrolka<InfraTextBox>(k, "txtNowyNzSchematu").Text = "Kopia";
                Klik(k, "btnOK");
            }, Okna.Odpowiedz(DialogResult.Yes));
            // Both the original and the copy keep their headers with register type KA.
            Assert.Equal(2, Ile("select count(*) from FKSchematyWykaz where SySchematu in ('TSK1', 'TSK2') and RdRejestru='KA'"));
            // The original has no decree left after the delete.
            Assert.Equal(0, Ile("select count(*) from FKSchematyDef where SySchematu='TSK1'"));
            // The copy keeps the decree's amount code and both accounts.
            Assert.Equal(1, Ile("select count(*) from FKSchematyDef where SySchematu='TSK2' and KwotaKod='10KA(KD)' and KontoWN='100' and KontoMA='201'"));
            Usun("TSK");
        }
    }
}
