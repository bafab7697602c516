/*
 * Tests the NFK transfer disposition windows against the database. Helpers insert manual NHB
 * dispositions for a fixed counterparty. A test opens a window by menu title through
 * Srodowisko.Uruchom and presses buttons, and the following lambdas answer each window that
 * appears, in order. Results are read back by SQL or from the generated pain.001 XML. Values read
 * inside handlers are kept in locals and asserted once the window is gone. Changed HBParGlob
 * parameters and per-test rows are reset in finally blocks where tests have them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infra.NFK.Przelewy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Dysponowanie przelewów z menu: zaznaczone dyspozycje rachunku firmy do pliku banku i przegląd przekazanych</summary>
    public class DysponowaniePrzelewowTests
    {
        const string Kth = "PRZEL01";
        /// <summary>
        /// Each access asks Srodowisko.Upr again for database access, and OkresO re-reads the
        /// company period, so nothing is cached between tests.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static void Sql(string sql) => Baza.PolBezW(sql);
        static int OkresO => CntrlXOkresy.DajOkresFirmy().okresO;

        /// <summary>
        /// Number of the default XFC bank account of the active company subject. It goes into
        /// KontoNasze and ends the export file name.
        /// </summary>
        static string KontoFirmy => XKontaBankowe.DajKontoDomyslne("XFC", XFirmaCechy.DajObiektAktywny(OkresO, "XFC").syPodm).nrKonta;

        /// <summary>Dyspozycja ręczna (NHB) na kontrahenta PRZEL01; numer przelewu</summary>
        static int DopiszDyspozycje(decimal kwota, string tytul)
        {
            // The next number is the highest NHB number in the period plus one, so 1 on an empty
            // table.
            int nr = Baza.PolDajInt("select coalesce(max(NrPrzelewu), 0) + 1 from HBDyspozycjePrzelewu where OkresO = " + OkresO + " and System = 'NHB'");
            // Status false and NrWysylki 0 mark the row as not yet sent. Amounts use the invariant
            // culture, so 150.25 enters the SQL with a dot rather than a comma. The due date is
            // tomorrow.
            Sql("insert into HBDyspozycjePrzelewu (OkresO, System, NrPrzelewu, SySlow, SyKth, KontoNasze, BankNasz, KontoKth, KthBank, Kwota, KwotaReal, " +
                "TerminZaplaty, Tytulem, Status, NrWysylki, KodProgWys) values (" + OkresO + ", 'NHB', " + nr + ", 'KTH', '" + Kth + "', '" + KontoFirmy +
                "', 'Bank firmy', '61109010140000071219812874', 'Bank dostawcy', " + kwota.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", " +
                kwota.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", current_date + 1, '" + tytul + "', false, 0, 'HBPAIN001')");
            return nr;
        }

        /// <summary>
        /// Returns the first matching row; throws if the number does not exist.
        /// </summary>
        static DataRow Dyspozycja(int nr) => Baza.PolDajDT_DA("select Status, NrWysylki, OperWysylki from HBDyspozycjePrzelewu where OkresO = " + OkresO +
            " and System = 'NHB' and NrPrzelewu = " + nr).Rows[0];

        public DysponowaniePrzelewowTests()
        {
            // on conflict do nothing lets every test instance insert the same counterparty without
            // a key error. The row is never removed.
            Sql("insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, KodPoczt, IdMiejscowosc, Ulica, NrDomu, NIP) values ('KTH', '" + Kth +
                "', 'P', 'PL', 'Dostawca przelewu', 'Dostawca przelewu sp. z o.o.', '00-001', 1, 'Długa', '5', '5840000000') on conflict do nothing");
        }

        /// <summary>
        /// Zaznaczona dyspozycja trafia do pliku pain.001 w katalogu z parametrów (odbiorca, rachunek, kwota, tytuł), dostaje numer
        /// wysyłki i znika z listy; niezaznaczona zostaje do dysponowania
        /// </summary>
        [Fact]
        public void ZaznaczonePrzelewyDoPlikuBanku()
        {
            int nr = DopiszDyspozycje(150.25m, "FV 10/PRZEL");
            int nrInny = DopiszDyspozycje(20m, "FV 11/PRZEL");
            // A fresh temporary folder per run, set as Dir_HB_TXT, so the single XML file found
            // later comes from this export.
            string katalog = Path.Combine(Path.GetTempPath(), "przelewy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Sql("update HBParGlob set TekstParam = '" + katalog + "' where OkresO = " + OkresO + " and SyParam = 'Dir_HB_TXT'");
            // Start values are the opposite of the expected ones, so the asserts after the run
            // fail if the form handler never ran.
            bool naLiscie = false, poEksporcieNaLiscie = true, innyNaLiscie = false;
            string nazwa = null;
            // After the form: Yes on Potwierdź generowanie, then OK in the next window, found
            // among nested controls by its text with the & mnemonic removed, then OK on Eksport
            // przelewów.
            Srodowisko.Uruchom("Dysponowanie przelewów", f =>
            {
                DSDysponowaniePrzelewow ds = ((FrmDysponowaniePrzelewow)f).DSet;
                // Single fails if the new disposition is missing or listed twice.
                var wiersz = ds.HBDyspozycjePrzelewu.Single(r => r.System == "NHB" && r.NrPrzelewu == nr);
                naLiscie = true;
                nazwa = wiersz.NazwaKTH1;
                // Only this row is marked; nrInny stays unmarked.
                wiersz.Zaznaczony = true;
                Okna.Kontrolka<Button>(f, "btnEksport").PerformClick();
                // DSet is read again, so the check also covers a dataset replaced during the
                // export.
                ds = ((FrmDysponowaniePrzelewow)f).DSet;
                poEksporcieNaLiscie = ds.HBDyspozycjePrzelewu.Any(r => r.System == "NHB" && r.NrPrzelewu == nr);
                innyNaLiscie = ds.HBDyspozycjePrzelewu.Any(r => r.System == "NHB" && r.NrPrzelewu == nrInny);
                f.Close();
            },
            f => { Assert.Equal("Potwierdź generowanie", f.Text); Okna.Odpowiedz(DialogResult.Yes)(f); },
            f => Wszystkie(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick(),
            f => { Assert.Equal("Eksport przelewów", f.Text); Okna.Odpowiedz(DialogResult.OK)(f); });
            Assert.True(naLiscie);
            Assert.Equal("Dostawca przelewu sp. z o.o.", nazwa);
            Assert.False(poEksporcieNaLiscie);
            Assert.True(innyNaLiscie);
            DataRow d = Dyspozycja(nr);
            Assert.True((bool)d["Status"]);
            // A positive shipment number and the operator login mark the row as sent.
            Assert.True((int)d["NrWysylki"] > 0);
            Assert.Equal(Srodowisko.Upr.Login, d["OperWysylki"]);
            Assert.False((bool)Dyspozycja(nrInny)["Status"]);
            // Exactly one XML file, whose name ends with an underscore and the company account.
            string plik = Directory.GetFiles(katalog, "*.XML").Single();
            Assert.EndsWith("_" + KontoFirmy + ".XML", plik);
            XNamespace n = Pain001Eksporter.NamespacePain001;
            // Single also shows that the unmarked nrInny produced no credit transfer.
            XElement tx = XDocument.Load(plik).Descendants(n + "CdtTrfTxInf").Single();
            // The amount is written with a dot and two decimals.
            Assert.Equal("150.25", (string)tx.Element(n + "Amt").Element(n + "InstdAmt"));
            Assert.Equal("Dostawca przelewu sp. z o.o.", (string)tx.Element(n + "Cdtr").Element(n + "Nm"));
            Assert.Contains("61109010140000071219812874", tx.Element(n + "CdtrAcct").Value);
            Assert.Equal("FV 10/PRZEL", (string)tx.Descendants(n + "Ustrd").Single());
            Directory.Delete(katalog, true);
        }

        /// <summary>Kumulacja przy wysyłce: do pliku idzie jeden przelew na sumę zaznaczonych dyspozycji rachunku odbiorcy, bez niezaznaczonej</summary>
        [Fact]
        public void KumulacjaZaznaczonychPrzelewow()
        {
            // 100 and 50 are marked and 7 is left unmarked; per-recipient cumulation is switched
            // on below.
            int[] zaznaczone = { DopiszDyspozycje(100m, "FV 21/PRZEL"), DopiszDyspozycje(50m, "FV 22/PRZEL") };
            int nrInny = DopiszDyspozycje(7m, "FV 23/PRZEL");
            string katalog = Path.Combine(Path.GetTempPath(), "przelewy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(katalog);
            Sql("update HBParGlob set TekstParam = '" + katalog + "' where OkresO = " + OkresO + " and SyParam = 'Dir_HB_TXT'");
            Sql("update HBParGlob set TekstParam = 'True' where OkresO = " + OkresO + " and SyParam = '75KumulujPrzyWysylce'");
            try
            {
                Srodowisko.Uruchom("Dysponowanie przelewów", f =>
                {
                    foreach (var r in ((FrmDysponowaniePrzelewow)f).DSet.HBDyspozycjePrzelewu.Where(r => r.System == "NHB" && zaznaczone.Contains(r.NrPrzelewu)))
                        r.Zaznaczony = true;
                    Okna.Kontrolka<Button>(f, "btnEksport").PerformClick();
                    f.Close();
                },
                f => Okna.Odpowiedz(DialogResult.Yes)(f),
                f => Wszystkie(f).OfType<Button>().First(b => b.Text.Replace("&", "") == "OK").PerformClick(),
                f => Okna.Odpowiedz(DialogResult.OK)(f));
            }
            finally
            {
                // Switches cumulation off even when the run fails, so later exports are not
                // summed.
                Sql("update HBParGlob set TekstParam = 'False' where OkresO = " + OkresO + " and SyParam = '75KumulujPrzyWysylce'");
            }
            XNamespace n = Pain001Eksporter.NamespacePain001;
            // Both marked dispositions share one recipient account, so a single InstdAmt of 150.00
            // replaces 100 and 50.
            Assert.Equal(new[] { "150.00" }, XDocument.Load(Directory.GetFiles(katalog, "*.XML").Single()).Descendants(n + "InstdAmt").Select(e => (string)e));
            Assert.False((bool)Dyspozycja(nrInny)["Status"]);
            Directory.Delete(katalog, true);
        }

        /// <summary>Wpisuje tekst w pole jak użytkownik (pole słownika: w jego pole klucza)</summary>
        static void Wpisz(Control pole, string tekst)
        {
            // Takes the control itself if it is a text box, otherwise the first text box inside
            // it, as in a dictionary field; First throws if there is none.
            TextBox t = pole as TextBox ?? pole.Controls.OfType<TextBox>().First();
            t.Focus();
            t.Text = tekst;
        }

        /// <summary>
        /// Dopisanie dyspozycji ręcznej w oknie przelewu (słownik KTH wpisany w pole): OK odmawia kontrahenta spoza słownika
        /// i kontrahenta bez konta bankowego komunikatem sprawdzenia pola kontrahenta i nic nie zapisuje; dodatnia kwota nie ma
        /// wykrzyknika błędu; kontrahent z kontem zapisuje się z jego kontem domyślnym i kwotą
        /// </summary>
        [Fact]
        public void DopisanieDyspozycjiRecznej()
        {
            // PRZEL03 has no bank account; PRZEL04 gets the account konto inserted below.
            const string bezKonta = "PRZEL03", zKontem = "PRZEL04", konto = "83109010140000071219812876";
            foreach (string k in new[] { bezKonta, zKontem })
                Sql("insert into XSlKth (SySlow, SyKth, TypKth, SyKraj, NaSkrKth, NaKth1, KodPoczt, IdMiejscowosc, Ulica, NrDomu) values ('KTH', '" + k +
                    "', 'P', 'PL', 'Odbiorca " + k + "', 'Odbiorca " + k + "', '00-001', 1, 'Krótka', '1') on conflict do nothing");
            Sql("insert into XKontaBankowe (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta, KontoIBAN, SyWaluty, CzyGlowne, Aktywny, Oper, DataCzas) values " +
                "('KTH', '" + zKontem + "', 'PL', '10901014', '" + konto + "', true, 'PLN', true, true, 'ADMIN', now()) on conflict do nothing");
            // Joins the saved symbols of the three candidates with leading zeros trimmed, so a
            // zero-padded stored symbol still reads as PRZEL04; the like '%…' patterns also match
            // padded forms.
            Func<string> zapisane = () => string.Join(",", Baza.PolDajDT_DA("select SyKth from HBDyspozycjePrzelewu where OkresO = " + OkresO +
                " and System = 'NHB' and (SyKth like '%NIEMA99' or SyKth like '%PRZEL03' or SyKth like '%PRZEL04')").Rows.Cast<DataRow>().Select(r => r[0].ToString().TrimStart('0')));
            var komunikaty = new System.Collections.Generic.List<string>();
            string bladKwoty = null;
            // Records each refusal as title plus text and closes it with OK; passed three times
            // for the three expected refusals.
            Action<Form> odmowa = f => { komunikaty.Add(f.Text + ": " + Okna.Tekst(f)); Okna.Odpowiedz(DialogResult.OK)(f); };
            try
            {
                Srodowisko.Uruchom("Dysponowanie przelewów", f =>
                {
                    Okna.Kontrolka<Button>(f, "btnDopisz").PerformClick();
                    f.Close();
                }, f =>
                {
                    Control kth = Okna.Kontrolka<Control>(f, "pskSyKth");
                    Wpisz(Okna.Kontrolka<Control>(f, "pskSySlow"), "KTH");
                    Wpisz(kth, "NIEMA99");
                    var kwota = Okna.Kontrolka<Infra.Formy.NumBox>(f, "numKwota");
                    // Typed with a comma, the amount is stored as 12.5.
                    Wpisz(kwota, "12,50");
                    Wpisz(Okna.Kontrolka<Control>(f, "txtTytulem"), "FV 14/PRZEL");
                    // Reads NumBox's private ErrorProvider by reflection; GetError gives an empty
                    // string when no error is set on the control.
                    bladKwoty = ((ErrorProvider)typeof(Infra.Formy.NumBox).GetField("wykrzyknik", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .GetValue(kwota)).GetError(kwota);
                    // zmiana słownika czyści przy pierwszym OK kontrahenta wpisanego pod dawnym słownikiem: wpisany jeszcze raz
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                    Wpisz(kth, "NIEMA99");
                    // NIEMA99 is typed again and refused as missing from the dictionary.
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                    Wpisz(kth, bezKonta);
                    // A known counterparty without a bank account gives the third refusal.
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                    Wpisz(kth, zKontem);
                    // Accepted: saved with PRZEL04's default account, the amount and the title.
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                }, odmowa, odmowa, odmowa);
                Assert.Equal("", bladKwoty);
                Assert.Equal(3, komunikaty.Count);
                Assert.StartsWith("Błędne dane: Brak kontrahenta w słowniku", komunikaty[0]);
                Assert.StartsWith("Błędne dane: Brak kontrahenta w słowniku", komunikaty[1]);
                Assert.StartsWith("Błędne dane: Kontrahent nie posiada konta bankowego", komunikaty[2]);
                // Only PRZEL04 was saved; the refused attempts left no rows.
                Assert.Equal(zKontem, zapisane());
                DataRow d = Baza.PolDajDT_DA("select KontoKth, Kwota, Tytulem from HBDyspozycjePrzelewu where OkresO = " + OkresO + " and System = 'NHB' and SyKth like '%" +
                    zKontem + "'").Rows[0];
                Assert.Equal(konto, d["KontoKth"]);
                Assert.Equal(12.5m, Convert.ToDecimal(d["Kwota"]));
                Assert.Equal("FV 14/PRZEL", d["Tytulem"]);
            }
            finally
            {
                // The XSlKth rows stay, since their inserts tolerate an existing row.
                Sql("delete from HBDyspozycjePrzelewu where OkresO = " + OkresO + " and System = 'NHB' and (SyKth like '%NIEMA99' or SyKth like '%PRZEL03' or SyKth like '%PRZEL04')");
                Sql("delete from XKontaBankowe where SySlow = 'KTH' and SyKlucz = '" + zKontem + "'");
            }
        }

        /// <summary>
        /// Przekazana dyspozycja widnieje w swojej wysyłce (filtr wg kontrahenta); Przywróć oddaje ją do dysponowania
        /// </summary>
        [Fact]
        public void PrzegladPrzekazanychIPrzywrocenie()
        {
            int nr = DopiszDyspozycje(75m, "FV 12/PRZEL");
            // A shipment number above any used in the period, so this shipment holds only the one
            // disposition.
            int nrWysylki = Baza.PolDajInt("select coalesce(max(NrWysylki), 0) + 1 from HBDyspozycjePrzelewu where OkresO = " + OkresO);
            // Marks the row as already sent without going through the export.
            Sql("update HBDyspozycjePrzelewu set Status = true, NrWysylki = " + nrWysylki + ", OperWysylki = 'ADMIN', DataCzasWysylki = now() where OkresO = " +
                OkresO + " and System = 'NHB' and NrPrzelewu = " + nr);
            int wysylek = 0, przelewow = 0;
            // The only window answered is the Yes to restoring, titled like the form.
            Srodowisko.Uruchom("Przegląd płatności przekazanych do dyspozycji", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtSySlow").Text = "KTH";
                Okna.Kontrolka<TextBox>(f, "txtSyKth").Text = Kth;
                Okna.Kontrolka<Button>(f, "btnFiltruj").PerformClick();
                DataGridView w = Okna.Kontrolka<DataGridView>(f, "gridWysylki");
                DataGridView p = Okna.Kontrolka<DataGridView>(f, "gridPrzelewy");
                // The transfer grid is counted after this shipment row is made current, and holds
                // one row because the shipment has one disposition.
                w.CurrentCell = w.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["NrWysylki"].Value == nrWysylki).Cells["NrWysylki"];
                wysylek = w.Rows.Count;
                przelewow = p.Rows.Count;
                p.CurrentCell = p.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["NrPrzelewu"].Value == nr && (string)r.Cells["System"].Value == "NHB").Cells["NrPrzelewu"];
                Okna.Kontrolka<Button>(f, "btnPrzywroc").PerformClick();
                f.Close();
            }, f => { Assert.Equal("Przegląd płatności przekazanych do dyspozycji", f.Text); Okna.Odpowiedz(DialogResult.Yes)(f); });
            // At least one: other PRZEL01 shipments, such as the export test's, can also pass the
            // filter.
            Assert.True(wysylek >= 1);
            Assert.Equal(1, przelewow);
            DataRow d = Dyspozycja(nr);
            Assert.False((bool)d["Status"]);
            // Restoring leaves OperWysylki as an empty string, not null.
            Assert.Equal("", d["OperWysylki"]);
        }

        /// <summary>
        /// Sprawdzenie kont dyspozycji na białej liście (z dysponowania przelewów) loguje się do modułu licencji; bez licencji
        /// kończy się komunikatem "Brak licencji" i nic nie zapisuje do historii sprawdzeń
        /// </summary>
        [Fact]
        public void BialaListaKontBezLicencji()
        {
            DopiszDyspozycje(33m, "FV 13/PRZEL");
            // History count before the check, compared afterwards to show nothing was written.
            int historia = Baza.PolDajInt("select count(*) from XBialeKontaRaport");
            string brakLicencji = null;
            // Windows in order: the verification form, Yes to Sprawdzanie kont, then the message
            // whose title is captured.
            Srodowisko.Uruchom("Dysponowanie przelewów", f =>
            {
                Okna.Kontrolka<Button>(f, "btnBialeKontaWszystkie").PerformClick();
                f.Close();
            }, f =>
            {
                Assert.IsType<Infra.NFK.BialeKontaBankowe.FrmBialeKontaWeryfikacja>(f);
                Okna.Kontrolka<Button>(f, "dbtnSprawdz").PerformClick();
                f.Close();
            },
            f => { Assert.Equal("Sprawdzanie kont", f.Text); Okna.Odpowiedz(DialogResult.Yes)(f); },
            f => { brakLicencji = f.Text; Okna.Odpowiedz(DialogResult.OK)(f); });
            Assert.Equal("Brak licencji", brakLicencji);
            Assert.Equal(historia, Baza.PolDajInt("select count(*) from XBialeKontaRaport"));
        }

        /// <summary>Raport sprawdzania białych kont: historia sprawdzeń wg filtra NIP</summary>
        [Fact]
        public void RaportSprawdzaniaBialychKont()
        {
            // HHmmssfff gives nine digits; the first eight after 99 make a ten-digit NIP that
            // differs between runs, e.g. 14:03:07.123 gives 9914030712.
            string nip = "99" + DateTime.Now.ToString("HHmmssfff").Substring(0, 8);
            Sql("insert into XBialeKontaRaport (Data, NIP, KontoBankowe, WynikSprawdzenia, DataSprawdzenia, SySlow, SyKth, Oper, DataCzas) values " +
                "(current_date, '" + nip + "', '61109010140000071219812874', 'ZGODNE', now(), 'KTH', '" + Kth + "', 'ADMIN', now()), " +
                "(current_date - 1, '" + nip + "', '61109010140000071219812874', 'NIEZNANY', now(), 'KTH', '" + Kth + "', 'ADMIN', now())");
            string[] wyniki = null;
            Srodowisko.Uruchom("Raport sprawdzania białych kont", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtNip").Text = nip;
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                wyniki = Okna.Kontrolka<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["WynikSprawdzenia"].Value.ToString()).ToArray();
                f.Close();
            });
            // The row dated yesterday (NIEZNANY) comes before today's (ZGODNE).
            Assert.Equal(new[] { "NIEZNANY", "ZGODNE" }, wyniki);
        }

        /// <summary>
        /// Przelew z rozrachunków FK (jeden kontrahent): otwarte zobowiązanie kontrahenta wybrane w oknie wyboru dokumentów staje się
        /// dyspozycją systemu NFK na jego konto domyślne (rachunek i bank odbiorcy z pola konta), z kwotą i numerem dokumentu, a rozrachunek dostaje numer przelewu; symbol
        /// kontrahenta dopełniony zerami do długości symbolu słownika
        /// </summary>
        [Fact]
        public void PrzelewZRozrachunkowFK()
        {
            // The symbol also builds the settlement account 202-PRZEL02 of the test document.
            const string kth = "PRZEL02", kontoKth = "27109010140000071219812875";
            RozrachunkiTests.Kontrahent(kth, "Dostawca FK", "202");
            RozrachunkiTests.Dowod(kth, 1, 2, 1, "400", "202-" + kth, 240.5m, "ZO", "FZ 7/PRZEL");
            Sql("insert into XKontaBankowe (SySlow, SyKlucz, SyKraj, NrBanku, NrKonta, KontoIBAN, SyWaluty, CzyGlowne, Aktywny, Oper, DataCzas) values " +
                "('KTH', '" + kth + "', 'PL', '10901014', '" + kontoKth + "', true, 'PLN', true, true, 'ADMIN', now()) on conflict do nothing");
            // Removes NFK dispositions of an earlier failed run, so the Single below finds only
            // this one.
            Sql("delete from HBDyspozycjePrzelewu where OkresO = " + OkresO + " and System = 'NFK' and SyKth like '%" + kth + "'");
            string kontoWPolu = null;
            try
            {
                Srodowisko.Uruchom("Dysponowanie przelewów", f =>
                {
                    Okna.Kontrolka<Button>(f, "btnDopiszFK").PerformClick();
                    f.Close();
                }, f =>
                {
                    var sySlow = Okna.Kontrolka<Infra.Formy.ProstySlownikKontrolka>(f, "pskSySlow");
                    sySlow.Text = "KTH";
                    // Both dictionary fields must validate with an empty message before the
                    // account field is read.
                    Assert.Equal("", sySlow.Sprawdz());
                    var syKth = Okna.Kontrolka<Infra.Formy.ProstySlownikKontrolka>(f, "pskSyKth");
                    syKth.Text = kth;
                    Assert.Equal("", syKth.Sprawdz());
                    // The account field must already hold the counterparty's default account once
                    // the symbol is accepted.
                    kontoWPolu = Okna.Kontrolka<Infra.Formy.ProstySlownikKontrolka>(f, "pskXKonto").Text;
                    // btnRozrach opens document selection, answered by the last lambda with OK;
                    // btnOK then saves the disposition.
                    Okna.Kontrolka<Button>(f, "btnRozrach").PerformClick();
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                }, f => Okna.Kontrolka<Button>(f, "btnOK").PerformClick());
                Assert.Equal(kontoKth, kontoWPolu);
                DataRow d = Baza.PolDajDT_DA("select KontoKth, KthBank, Kwota, Tytulem, Status, NrPrzelewu from HBDyspozycjePrzelewu where OkresO = " + OkresO +
                    " and System = 'NFK' and SyKth like '%" + kth + "'").Rows.Cast<DataRow>().Single();
                Assert.Equal(kontoKth, d["KontoKth"]);
                // The recipient bank starts with the NrBanku 10901014 of the inserted account.
                Assert.StartsWith("10901014", (string)d["KthBank"]);
                Assert.Equal(240.5m, Convert.ToDecimal(d["Kwota"]));
                Assert.Equal("FZ 7/PRZEL", d["Tytulem"]);
                Assert.False((bool)d["Status"]);
                // The settlement row of document T plus symbol plus -1 carries the new transfer
                // number; Trim drops padding of the stored value.
                Assert.Equal(d["NrPrzelewu"].ToString(), Baza.PolDajDT_DA("select NrPrzelewu from FKRDekrety where DowodNr = 'T" + kth + "-1'").Rows[0][0].ToString().Trim());
            }
            finally
            {
                // dowód, konto i dyspozycje testu nie zostają dla innych testów (obroty, plan kont)
                foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag", "HBPozycjePrzelewu" })
                    Sql("delete from " + t + " where DowodNr like 'T" + kth + "-%'");
                Sql("delete from HBDyspozycjePrzelewu where OkresO = " + OkresO + " and System = 'NFK' and SyKth like '%" + kth + "'");
                Sql("delete from XKontaBankowe where SySlow = 'KTH' and SyKlucz = '" + kth + "'");
                Sql("delete from XTPKOpis where OkresO = 1 and Konto = '202-" + kth + "'");
            }
        }

        /// <summary>
        /// All controls below c at any depth, each parent before its children, so OK buttons inside
        /// nested containers are found.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Wszystkie(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Wszystkie(x)));
    }
}
