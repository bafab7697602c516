/*
 * xUnit tests that drive the payroll program's ZUS export windows through Srodowisko.Uruchom and
 * check three kinds of output: KEDU XML files, registration rows in the database, and
 * print-preview grids. Each test seeds its data with raw SQL. Folder points the DIR_KEDU global
 * parameter at a new directory. Pracownik inserts a person and one employment contract with its
 * ZUS title, and for a non-zero pay also a payroll list whose components are the pay times fixed
 * rates. Handlers are passed to Uruchom in the order the windows open. XML is queried through a k
 * prefix bound to the root namespace by Ns. Seeded rows stay in the database, so each test uses
 * its own record number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Eksport dokumentów i raportów ZUS (006) z danych osoby, umowy i listy płac za czerwiec 2023</summary>
    public class ZUSTests
    {
        /// <summary>
        /// xUnit creates a new instance for every test, so this runs before each one: the shared
        /// session must be logged in as ADMIN, or the test fails before any data is written.
        /// </summary>
        public ZUSTests() => Assert.Equal("ADMIN", Srodowisko.Upr.Login);

        /// <summary>
        /// Fetched from the session on each access; Sql, the count queries and the date query below
        /// all go through it.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static readonly DateTime Czerwiec = new DateTime(2023, 6, 1);

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        /// <summary>Folder plików KEDU (parametr DIR_KEDU) nowy dla testu</summary>
        static string Folder()
        {
            // A GUID-named folder is new for each call, so the file lookups in a test see only
            // what that test's export wrote.
            string folder = Path.Combine(Path.GetTempPath(), "kedu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // Deleting first leaves a single DIR_KEDU row for period 0 before the insert, and the
            // exported files are then looked for in that folder.
            Sql("delete from KPParGlob where OkresO=0 and SyParam='DIR_KEDU'");
            Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'DIR_KEDU', @0)", folder, DbType.AnsiString, folder.Length);
            return folder;
        }

        /// <summary>Osoba z umową o pracę od miesiąca 2023 (czerwca; tytuł 011000, pełny etat) i - gdy wynagrodzenie - listą płac nr 1 za ten miesiąc</summary>
        static void Pracownik(int nrEwid, string pesel, string nazwisko, decimal wynagrodzenie, int mc = 6)
        {
            // The contract number comes from the record number, e.g. 611 gives UP/611. The same
            // key ties together the contract, its history row, its ZUS title row and the payroll
            // rows.
            string nr = "UP/" + nrEwid;
            DateTime od = new DateTime(2023, mc, 1);
            Sql("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, PESEL, NIP, DataUrodz, Plec, AdStKod, AdStUlica, AdStNrDomu) values ('XKP', @0, @1, 'Ewa', @2, '', @3, 'K', '00-001', 'Prosta', '5')",
                nrEwid, DbType.Int32, 4, nazwisko, DbType.AnsiString, nazwisko.Length, pesel, DbType.AnsiString, 11, new DateTime(1990, 2, 3), DbType.DateTime, 8);
            Sql("insert into KPKOP (SySlow, NrEwid, ObywKraj, KodZawoduWykon) values ('XKP', @0, 'PL', '1')", nrEwid, DbType.Int32, 4);
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', @1, 'P', '01', @2)",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, od, DbType.DateTime, 8);
            // The history and ZUS title rows start on the same first day of month mc as the
            // contract.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat) values (@0, '1', @1, @2, 'U', @2, '01L01M')",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, od, DbType.DateTime, 8);
            Sql("insert into KPKUPiCUZUS (NrEwid, TypUmowy, NrUmowy, OkresOd, KodUbZUS, KodNFZ) values (@0, '1', @1, @2, '011000', '07')",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, od, DbType.DateTime, 8);
            // A zero pay stops here: the ZUA and ZSWA tests need contract and title data only,
            // with no payroll.
            if (wynagrodzenie == 0)
                return;
            // The register row is shared by month. With on conflict do nothing, a second person in
            // the same month lands on the same list 1, which the DRA test relies on. The payment
            // date is the last day of the month, e.g. 2023-11-30 for mc 11.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2023, @1, 1, @2, @0) on conflict do nothing",
                od.AddMonths(1).AddDays(-1), DbType.DateTime, 8, mc, DbType.Int32, 4, "Płace " + mc, DbType.AnsiString, 10);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'P', 2023, @2, 1, @0, @1, '1', 'P')",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, mc, DbType.Int32, 4);
            // Each component is pay times a fixed rate, rounded to grosze away from zero. For
            // 5000: SEU and SEP 488, SRU 75, SRP 325, SCU and SFP 122.5, SWP 83.5, SZU 450. For
            // 6050, SCU gives 148.225, stored as 148.23.
            foreach (var s in new[] { ("WYNZAS", wynagrodzenie), ("SEU", wynagrodzenie * 0.0976m), ("SEP", wynagrodzenie * 0.0976m), ("SRU", wynagrodzenie * 0.015m),
                ("SRP", wynagrodzenie * 0.065m), ("SCU", wynagrodzenie * 0.0245m), ("SWP", wynagrodzenie * 0.0167m), ("SZU", wynagrodzenie * 0.09m), ("SFP", wynagrodzenie * 0.0245m) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, WartoscLP) " +
                    "values (1, 'P', 2023, @4, 1, @0, @1, @2, @3, @3, @3)", nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, s.Item1, DbType.AnsiString, s.Item1.Length,
                    Math.Round(s.Item2, 2, MidpointRounding.AwayFromZero), DbType.Decimal, 9, mc, DbType.Int32, 4);
        }

        /// <summary>
        /// Binds the prefix k to the root element's namespace, so that paths like //k:ZUSRCA/k:III
        /// match elements in that namespace.
        /// </summary>
        static XmlNamespaceManager Ns(XmlDocument d)
        {
            var m = new XmlNamespaceManager(d.NameTable);
            m.AddNamespace("k", d.DocumentElement.NamespaceURI);
            return m;
        }

        static XmlDocument Plik(string sciezka)
        {
            // On a missing file the message lists what the folder does hold, so a changed naming
            // scheme shows the name actually written.
            Assert.True(File.Exists(sciezka), "brak pliku " + sciezka + " w " + string.Join(", ", Directory.GetFiles(Path.GetDirectoryName(sciezka))));
            var d = new XmlDocument();
            d.Load(sciezka);
            return d;
        }

        /// <summary>
        /// Sets Cancel and closes whatever window follows the checked ones, ending each handler
        /// sequence.
        /// </summary>
        static Action<Form> Anuluj => f => { f.DialogResult = DialogResult.Cancel; f.Close(); };

        [Fact]
        public void RaportRCAMaSkladkiZListyPlac()
        {
            string folder = Folder();
            Pracownik(611, "90020312345", "Rcańska", 5000m);
            // The parameters handler picks the first form code for June 2023 and confirms. The
            // next window is the message, which must mention generated RCA forms.
            Srodowisko.Uruchom("Eksport raportów ZUS", f =>
            {
                ((ComboBox)f.Controls.Find("cmbKodFormularza", true)[0]).SelectedIndex = 0;
                Okna.Kontrolka<NumericUpDown>(f, "nudMiesiac").Value = 6;
                Okna.Kontrolka<NumericUpDown>(f, "nudRok").Value = 2023;
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            }, f => { Assert.Contains("Wygenerowano formularze RCA", EZLATests.Komunikat(f)); f.Close(); }, Anuluj);
            // The expected file name carries the report month and year, 06 and 2023.
            XmlDocument d = Plik(Path.Combine(folder, "ZUS_RCA_06_2023_01.XML"));
            var ns = Ns(d);
            // Single picks the person's block by PESEL in A/p4 and fails on zero or several
            // matches, so other people exported for the same month do not disturb the checks.
            XmlNode osoba = d.SelectNodes("//k:ZUSRCA/k:III", ns).Cast<XmlNode>().Single(n => n.SelectSingleNode("k:A/k:p4", ns).InnerText == "90020312345");
            // The surname is exported upper-cased, Polish letters included.
            Assert.Equal("RCAŃSKA", osoba.SelectSingleNode("k:A/k:p1", ns).InnerText);
            // The XML holds the first four characters of the contract's title code 011000.
            Assert.Equal("0110", osoba.SelectSingleNode("k:B/k:p1/k:p1", ns).InnerText);
            Assert.Equal("01L01M", osoba.SelectSingleNode("k:B/k:p3", ns).InnerText);
            decimal B(string p) => decimal.Parse(osoba.SelectSingleNode("k:B/k:" + p, ns).InnerText, System.Globalization.CultureInfo.InvariantCulture);
            // p4 is the 5000 base. The next fields trace the components seeded by Pracownik: 488
            // from SEU, 75 from SRU (1.5%), 122.5 from the 2.45% rate, 488 from SEP, 325 from SRP
            // (6.5%) and 83.5 from SWP (1.67%).
            Assert.Equal(5000m, B("p4"));
            Assert.Equal(488m, B("p7"));
            Assert.Equal(75m, B("p8"));
            Assert.Equal(122.5m, B("p9"));
            Assert.Equal(488m, B("p11"));
            Assert.Equal(325m, B("p12"));
            Assert.Equal(83.5m, B("p14"));
            // p29 is the sum of those six amounts, 1582.
            Assert.Equal(488m + 75m + 122.5m + 488m + 325m + 83.5m, B("p29"));
            // Section C takes SZU: 9% of 5000 = 450.
            Assert.Equal(450m, decimal.Parse(osoba.SelectSingleNode("k:C/k:p4", ns).InnerText, System.Globalization.CultureInfo.InvariantCulture));
        }

        [Fact]
        public void ZgloszenieZUAZapisujeDokumentIDateZgloszenia()
        {
            string folder = Folder();
            // Pay 0: the ZUA export needs only the person, the contract and its ZUS title.
            Pracownik(612, "90020354321", "Zuańska", 0m);
            Srodowisko.Uruchom("Eksport dokumentów zgłoszeniowych ZUS", f =>
            {
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataUmOd").Value = Czerwiec;
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataUmDo").Value = Czerwiec.AddMonths(1).AddDays(-1);
                // The document date set here is expected later in DataDokZglosz.
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataDok").Value = new DateTime(2023, 6, 5);
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            }, osoby =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(osoby, "grid");
                // Only record 612 is ticked in the people grid. The cast requires the NrEwid cells
                // to hold int values.
                DataGridViewRow w = g.Rows.Cast<DataGridViewRow>().Single(r => (int)r.Cells["NrEwid"].Value == 612);
                w.Cells["Zaznaczenie"].Value = true;
                Okna.Kontrolka<Button>(osoby, "btnOK").PerformClick();
            }, Anuluj);
            // The file name is built from the upper-cased surname and the first name.
            XmlDocument d = Plik(Path.Combine(folder, "ZUS_ZUA_ZUAŃSKA_EWA.XML"));
            var ns = Ns(d);
            Assert.Equal("90020354321", d.SelectSingleNode("//k:ZUSZUA/k:III/k:p1", ns).InnerText);
            Assert.Equal("0110", d.SelectSingleNode("//k:ZUSZUA/k:V/k:p1/k:p1", ns).InnerText);
            // p2 is the contract start 2023-06-01 taken from DataUmowyOd.
            Assert.Equal("2023-06-01", d.SelectSingleNode("//k:ZUSZUA/k:V/k:p2", ns).InnerText);
            Assert.Equal("true", d.SelectSingleNode("//k:ZUSZUA/k:V/k:p3", ns).InnerText);
            // 07 is the KodNFZ seeded on the contract's ZUS row; K on the next line is the Plec
            // column of the person.
            Assert.Equal("07", d.SelectSingleNode("//k:ZUSZUA/k:VI/k:p2", ns).InnerText);
            Assert.Equal("K", d.SelectSingleNode("//k:ZUSZUA/k:IV/k:p4", ns).InnerText);
            // Exactly one registration document row is expected, keyed by form ZUA and record 612,
            // with the surname in its original letter case.
            Assert.Equal(1, Baza.PolDajInt("select count(*) from KPZUSDokZglosz where SyForm='ZUA' and NrEwid=612 and NazwiskoZUS='Zuańska'"));
            // DataDokZglosz on the contract's ZUS row carries the 2023-06-05 document date.
            Assert.Equal(new DateTime(2023, 6, 5), Convert.ToDateTime(Baza.PolDajDT_DA("select DataDokZglosz from KPKUPiCUZUS where NrEwid=612").Rows[0][0]));
        }

        [Fact]
        public void ZSWAWykazujeOkresyPracyWSzczegolnychWarunkach()
        {
            string folder = Folder();
            Pracownik(613, "90020311111", "Zswańska", 0m);
            // The special-conditions period starts on 2023-07-01 with no end date.
            Sql("insert into KPKOPWarunkiSzczegolne (NrEwid, TypUmowy, NrUmowy, OdDnia, DoDnia, KodZUS) values (613, '1', 'UP/613', @0, null, 'A05')", new DateTime(2023, 7, 1), DbType.DateTime, 8);
            Srodowisko.Uruchom("Eksport dokumentów ZSWA", f =>
            {
                Okna.Kontrolka<NumericUpDown>(f, "nudRok").Value = 2023;
                ComboBox osoba = Okna.Kontrolka<ComboBox>(f, "cmbOsoba");
                // The person combo holds KodOpis items whose Kod is the record number as text.
                osoba.SelectedItem = osoba.Items.Cast<Infra.Typy.KodOpis>().Single(k => k.Kod == "613");
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            }, f => { Assert.Contains("Dopisanych pozycji: 1", EZLATests.Komunikat(f)); f.Close(); }, Anuluj);
            XmlDocument d = Plik(Path.Combine(folder, "ZUS_ZSWA_2023_01.XML"));
            var ns = Ns(d);
            XmlNode okres = d.SelectSingleNode("//k:ZUSZSWA/k:IV/k:C", ns);
            Assert.Equal("A05", okres.SelectSingleNode("k:p1", ns).InnerText);
            Assert.Equal("2023-07-01", okres.SelectSingleNode("k:p2", ns).InnerText);
            // The open end of the period is exported as the last day of the chosen year,
            // 2023-12-31.
            Assert.Equal("2023-12-31", okres.SelectSingleNode("k:p3", ns).InnerText);
            Assert.Equal("90020311111", d.SelectSingleNode("//k:ZUSZSWA/k:IV/k:A/k:p1", ns).InnerText);
            // One ZSWA registration document row is recorded for the person.
            Assert.Equal(1, Baza.PolDajInt("select count(*) from KPZUSDokZglosz where SyForm='ZSWA' and NrEwid=613"));
        }

        /// <summary>Wiersze podglądu wydruku: teksty komórek według nagłówków kolumn</summary>
        static Dictionary<string, string>[] Wiersze(Form podglad)
        {
            DataGridView g = Okna.Kontrolka<DataGridView>(podglad, "grid");
            // One dictionary per grid row, keyed by column header. ToDictionary throws if two
            // columns share a header, and the cast needs every cell value to be a string or null.
            return g.Rows.Cast<DataGridViewRow>().Select(r => g.Columns.Cast<DataGridViewColumn>().ToDictionary(c => c.HeaderText, c => (string)r.Cells[c.Index].Value)).ToArray();
        }

        /// <summary>Warunki zestawienia za miesiąc 2023 (listopad) w wariancie wybranym z listy (i FP od sumy podstaw), druk</summary>
        static Action<Form> WarunkiDRA(string wariant, bool fpOdPodstaw = false, int mc = 11) => f =>
        {
            // The range covers the whole month, e.g. 2023-11-01 to 2023-11-30 for mc 11.
            Okna.Kontrolka<DateTimePicker>(f, "dtpDataOd").Value = new DateTime(2023, mc, 1);
            Okna.Kontrolka<DateTimePicker>(f, "dtpDataDo").Value = new DateTime(2023, mc, 1).AddMonths(1).AddDays(-1);
            ComboBox w = Okna.Kontrolka<ComboBox>(f, "cmbWariant");
            // FindStringExact returns -1 when no entry has exactly that text, and the assert on
            // the next line turns a renamed variant into a clear failure.
            w.SelectedIndex = w.FindStringExact(wariant);
            Assert.NotEqual(-1, w.SelectedIndex);
            // Set in every call, so each variant gets the requested state whatever the window
            // currently shows.
            Okna.Kontrolka<CheckBox>(f, "chkSklFP").Checked = fpOdPodstaw;
            Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
        };

        [Fact]
        public void ZestawienieDRASumujeSkladkiOsob()
        {
            // Two November employees, paid 5000 and 6050, on the same list 1 of November 2023.
            Pracownik(614, "90020322222", "Drańska", 5000m, 11);
            Pracownik(615, "90020322233", "Bramska", 6050m, 11);
            Dictionary<string, string>[] w1 = null, w2 = null, w3 = null;
            // Expected amounts are formatted with the current culture's N2, the text form the
            // assertions compare against the preview cells.
            string N(decimal k) => k.ToString("N2");
            // warianty wybiera się kolejno w oknie warunków, które po każdym wydruku otwiera się ponownie
            Srodowisko.Uruchom("ZUS - Zestawienie składek do DRA", WarunkiDRA("1 - według osób"), podglad =>
            {
                // The preview header states the chosen range as month/year from and to.
                Assert.Contains("Za okres od 11/2023 do 11/2023", Okna.Kontrolka<Label>(podglad, "lblNaglowek").Text);
                w1 = Wiersze(podglad);
                podglad.Close();
            }, WarunkiDRA("2 - według list płac"), podglad => { w2 = Wiersze(podglad); podglad.Close(); },
                WarunkiDRA("3 - według list płac z FP i FGŚP", true), podglad => { w3 = Wiersze(podglad); podglad.Close(); }, Anuluj);
            var osoba = w1.Single(r => r["Osoba"] == "Drańska Ewa");
            // The variant 1 row of the 5000 employee holds the title code, base 5000 and 488 =
            // 9.76% of 5000.
            Assert.Equal(new[] { "011000", N(5000m), N(488m) }, new[] { osoba["KodUbZUS"], osoba["OE_Podst"], osoba["OE_Ub"] });
            // według list: wiersz osoby na liście płac, z jej podstawami i składkami, w kolejności nazwisk
            Assert.Equal(new[] { "Bramska Ewa", "Drańska Ewa" }, w2.Where(r => r["Lista"] == "P/2023/11/1 Płace 11").Select(r => r["Osoba"]));
            Assert.Equal("011000", w2.Single(r => r["Osoba"] == "Bramska Ewa")["KodUbZUS"]);
            // The total row: bases 5000 + 6050 = 11050, 488 + 590.48 = 1078.48, and 450 + 544.5 =
            // 994.5.
            Assert.Equal(new[] { N(11050m), N(1078.48m), N(994.5m) }, new[] { "OE_Podst", "OE_Ub", "OZ_Ub" }.Select(k => w2.Single(r => r["Lista"] == "Razem")[k]));
            string[] kwoty = { "OE_Podst", "OE_Ub", "OZ_Ub", "O1_Pl" };
            foreach (var w in new[] { w2, w3 })
            {
                // Variants 2 and 3 agree per person. 148.23 is 6050 × 2.45% = 148.225, rounded
                // away from zero when the components were seeded.
                Assert.Equal(new[] { N(6050m), N(590.48m), N(544.5m), N(148.23m) }, kwoty.Select(k => w.Single(r => r["Osoba"] == "Bramska Ewa")[k]));
                Assert.Equal(new[] { N(5000m), N(488m), N(450m), N(122.5m) }, kwoty.Select(k => w.Single(r => r["Osoba"] == "Drańska Ewa")[k]));
            }
            // FP od sumy podstaw 11 050,00: 2,45% = 270,725, zaokrąglone do grosza w górę
            var fp = w3.Single(r => r["Lista"] == "Fundusz Pracy");
            Assert.Equal(new[] { N(11050m), N(270.73m) }, new[] { fp["O1_Podst"], fp["O1_Pl"] });
            var fgsp = w3.Single(r => r["Lista"] == "FGŚP");
            Assert.Equal(new[] { N(0m), N(0m) }, new[] { fgsp["O2_Podst"], fgsp["O2_Pl"] });
        }

        [Fact]
        public void ZestawienieDRAWedlugListSumujeDwieUmowyOsobyZTymSamymKodem()
        {
            // osoba z dwiema umowami o pracę z tytułem 011000 wypłaconymi na jednej liście grudniowej: 4000 i 1000
            Pracownik(616, "90020333333", "Dwuumowna", 4000m, 12);
            // The second contract UP/616B is added by hand with its own Etat value, so the person
            // has two contracts with title 011000 in December.
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (616, '1', 'UP/616B', 'P', '01', '2023-12-01')");
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat) values (616, '1', 'UP/616B', '2023-12-01', 'U', '2023-12-01', '01L04M')");
            Sql("insert into KPKUPiCUZUS (NrEwid, TypUmowy, NrUmowy, OkresOd, KodUbZUS, KodNFZ) values (616, '1', 'UP/616B', '2023-12-01', '011000', '07')");
            // Joins the December list 1 that Pracownik created for UP/616.
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'P', 2023, 12, 1, 616, 'UP/616B', '1', 'P')");
            // Only the base and the two 9.76% components of 1000 are seeded, 97.6 each.
            foreach (var s in new[] { ("WYNZAS", 1000m), ("SEU", 97.6m), ("SEP", 97.6m) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, WartoscLP) " +
                    "values (1, 'P', 2023, 12, 1, 616, 'UP/616B', @0, @1, @1, @1)", s.Item1, DbType.AnsiString, s.Item1.Length, s.Item2, DbType.Decimal, 9);
            Dictionary<string, string>[] w2 = null;
            Srodowisko.Uruchom("ZUS - Zestawienie składek do DRA", WarunkiDRA("2 - według list płac", mc: 12), podglad => { w2 = Wiersze(podglad); podglad.Close(); }, Anuluj);
            // jeden wiersz osoby na liście z podstawami i składkami obu umów
            var osoba = w2.Single(r => r["Osoba"] == "Dwuumowna Ewa");
            // One row is expected with 4000 + 1000 = 5000 base and 390.4 + 97.6 = 488, merging
            // both contracts of the same title.
            Assert.Equal(new[] { 5000m, 488m }.Select(k => k.ToString("N2")), new[] { osoba["OE_Podst"], osoba["OE_Ub"] });
        }
    }
}
