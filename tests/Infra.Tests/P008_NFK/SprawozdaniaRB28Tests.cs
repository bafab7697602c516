/*
 * Tests the RB-28 and Rb-28S budget reports. Each test starts from five entries under one document
 * number and generates a report file through the menu function's window. It then reads the file
 * back and checks the per-classification sums: plan 1000 (Wn 980), commitment 300 (Ma 998),
 * execution 250 (Wn 401) and liabilities 150 (201-99 Ma 250 minus Wn 100). The constructor and
 * Dispose share the document number and the temporary file path, so each test gets a clean set of
 * entries and its own output file.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Infra.Bazy;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Sprawozdania budżetowe RB-28 (plik Trezor) i Rb-28S (paczka Bestii) z menu: sumy dekretów wg klasyfikacji budżetowej
    /// kont (dział 921, rozdział 92195, paragraf 4210): plan (Wn 980), zaangażowanie (Ma 998), wykonanie (Wn 4…),
    /// zobowiązania (201-99 Ma minus Wn)
    /// </summary>
    public class SprawozdaniaRB28Tests : IDisposable
    {
        const string Dowod = "TRB28/1";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly string plik = Path.Combine(Path.GetTempPath(), "rb28_" + Guid.NewGuid().ToString("N") + ".xml");

        public SprawozdaniaRB28Tests()
        {
            // Removes any entries left under the same document number by an earlier run that did
            // not finish, so the sums are not doubled.
            Dispose();
            // Each row holds the Wn account, Wn amount, Ma account and Ma amount of one entry; all
            // accounts carry the classification 921-92195-4210.
            string[,] dekrety =
            {
                { "980-921-92195-4210", "1000", "999", "1000" },
                { "999", "300", "998-921-92195-4210", "300" },
                { "401-01-921-92195-4210", "250", "130", "250" },
                { "130", "250", "201-99-KTH1-921-92195-4210", "250" },
                { "201-99-KTH1-921-92195-4210", "100", "130", "100" },
            };
            // Inserts into January of the current year in the firm's period, at positions 1 to 5;
            // DrugiDekretPlanu later copies position 1 as position 6. Each parameter is passed as
            // a value, DbType and size triple.
            for (int i = 0; i < dekrety.GetLength(0); i++)
                baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) " +
                    "values (@0, @1, 1, @2, @3, 1, @4, @5, @6, @7)", XInfra.CntrlXOkresy.DajOkresFirmy().okresO, DbType.Int16, 2, DateTime.Today.Year, DbType.Int16, 2,
                    Dowod, DbType.AnsiString, Dowod.Length, i + 1, DbType.Int16, 2, dekrety[i, 0], DbType.AnsiString, dekrety[i, 0].Length,
                    decimal.Parse(dekrety[i, 1]), DbType.Decimal, 9, dekrety[i, 2], DbType.AnsiString, dekrety[i, 2].Length, decimal.Parse(dekrety[i, 3]), DbType.Decimal, 9);
        }

        public void Dispose()
        {
            // Deletes every position of the document, including the copied position 6.
            baza.PolBezW("delete from FKDekrety where DowodNr=@0", Dowod, DbType.AnsiString, Dowod.Length);
            if (File.Exists(plik)) File.Delete(plik);
        }

        /// <summary>Drugi dekret planu na koncie pierwszego (Wn 980), pozycja 6 dowodu, o podaną liczbę lat wcześniej</summary>
        void DrugiDekretPlanu(int latWczesniej, decimal kwota) =>
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) " +
                "select OkresO, Rok - @1, Mies, DowodNr, 6, NrDekretu, KontoWN, @2, KontoMA, @2 from FKDekrety where DowodNr=@0 and NrPozycjiKs=1",
                Dowod, DbType.AnsiString, Dowod.Length, latWczesniej, DbType.Int16, 2, kwota, DbType.Decimal, 9);

        /// <summary>Tytuł i treść okna komunikatu (treść komunikatu Mono trzyma w polu msgbox_text)</summary>
        internal static string Komunikat(Form m) => m.Text + ": " + (m.GetType().GetField("msgbox_text",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(m) ?? Okna.Tekst(m));

        /// <summary>
        /// Checks the message window's title and text with the given check, then closes the window
        /// so the run can continue.
        /// </summary>
        static Action<Form> Zamknij(Action<string> sprawdz) => m => { sprawdz(Komunikat(m)); m.Close(); };

        /// <summary>
        /// The path must be set before the click, because generation writes to the file named in
        /// txtPlik.
        /// </summary>
        static void Generuj(Form f, string plik)
        {
            Okna.Kontrolka<TextBox>(f, "txtPlik").Text = plik;
            Okna.Kontrolka<Button>(f, "btnGeneruj").PerformClick();
            f.Close();
        }

        [Fact]
        public void RB28SumujeDekretyWgKlasyfikacji()
        {
            string komunikat = null;
            // The first step drives the report window; the second handles the message shown after
            // generation.
            Srodowisko.Uruchom("Twórz sprawozdanie RB-28", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtTypJednostki").Text = "JST";
                Generuj(f, plik);
            }, Zamknij(t => komunikat = t));
            // The closing message names the generated file, which shows that generation finished.
            Assert.Contains(plik, komunikat);
            XNamespace ns = "http://trezor.mf.gov.pl/ReportsSchema";
            XDocument d = XDocument.Load(plik);
            Assert.Equal(ns + "TREZOR3_REP_ITF", d.Root.Name);
            Assert.Equal("JST", d.Descendants("ENTITY_TYPE").Single().Value);
            // Picks the single balance row of division 921; any other row or a duplicate fails
            // Single.
            XElement w = d.Descendants("BALANCE_ROW").Single(r => (string)r.Element("UATTRIBUTE02") == "921");
            Assert.Equal("RB28.P", (string)w.Element("CHAPTER_CODE"));
            Assert.Equal("92195", (string)w.Element("UATTRIBUTE03"));
            // The paragraph is reported as 421, while UATTRIBUTE06 keeps the full 4210.
            Assert.Equal("421", (string)w.Element("UATTRIBUTE04"));
            Assert.Equal("4210", (string)w.Element("UATTRIBUTE06"));
            Assert.Equal(1000m, (decimal)w.Element("AMOUNT01"));
            Assert.Equal(300m, (decimal)w.Element("AMOUNT02"));
            Assert.Equal(250m, (decimal)w.Element("AMOUNT03"));
            // 250 credited minus 100 debited on 201-99 gives liabilities of 150.
            Assert.Equal(150m, (decimal)w.Element("AMOUNT05"));
        }

        /// <summary>Plan z dekretu poprzedniego roku nie wchodzi do sprawozdania za rok bieżący (RB-28 i Rb-28S)</summary>
        [Fact]
        public void RB28TylkoZaRokIMiesiaceSprawozdania()
        {
            // A 500 plan entry dated one year earlier must leave the plan at 1000 in both report
            // formats.
            DrugiDekretPlanu(1, 500m);
            Srodowisko.Uruchom("Twórz sprawozdanie RB-28", f => Generuj(f, plik), Zamknij(t => Assert.Contains(plik, t)));
            Assert.Equal(1000m, (decimal)XDocument.Load(plik).Descendants("BALANCE_ROW").Single(r => (string)r.Element("UATTRIBUTE02") == "921").Element("AMOUNT01"));
            // The same file path is reused, so the Rb-28S run overwrites the RB-28 file.
            Srodowisko.Uruchom("Twórz sprawozdanie RB-28s", f => Generuj(f, plik), Zamknij(t => Assert.Contains(plik, t)));
            Assert.Equal(1000m, (decimal)XDocument.Load(plik).Descendants("Pozycja").Single(x => (string)x.Element("Dzial") == "921").Element("PL"));
        }

        /// <summary>Rb-28S: dwa dekrety planu na tym samym koncie i na tę samą kwotę liczą się oba</summary>
        [Fact]
        public void RB28SSumujeRowneDekrety()
        {
            // A second plan entry in the same year for the same 1000 must give 2000; equal rows
            // are summed, not merged.
            DrugiDekretPlanu(0, 1000m);
            Srodowisko.Uruchom("Twórz sprawozdanie RB-28s", f => Generuj(f, plik), Zamknij(t => Assert.Contains(plik, t)));
            Assert.Equal(2000m, (decimal)XDocument.Load(plik).Descendants("Pozycja").Single(x => (string)x.Element("Dzial") == "921").Element("PL"));
        }

        /// <summary>Rb-28S: kwartalnie z zaangażowaniem i zobowiązaniami; miesięcznie tylko plan i wykonanie</summary>
        [Theory]
        [InlineData("Kwartal", true)]
        [InlineData("Miesiac", false)]
        public void RB28SSumujeDekretyWgKlasyfikacji(string okresy, bool zaangazowanie)
        {
            Srodowisko.Uruchom("Twórz sprawozdanie RB-28s", f =>
            {
                // The period type selects quarterly or monthly reporting; this changes which
                // amount elements are written.
                Okna.Kontrolka<ComboBox>(f, "cbTypOkresu").SelectedItem = okresy;
                Okna.Kontrolka<TextBox>(f, "txtSymbol").Text = "0101";
                Generuj(f, plik);
            }, Zamknij(t => Assert.Contains(plik, t)));
            XDocument d = XDocument.Load(plik);
            Assert.Equal("PaczkaSprawozdan", d.Root.Name.LocalName);
            XElement rb = d.Descendants("Rb-28s").Single();
            Assert.Equal("0101", (string)rb.Element("Jednostka").Element("Symbol"));
            XElement p = rb.Descendants("Pozycja").Single(x => (string)x.Element("Dzial") == "921");
            // Grupa comes out as 1100 for this classification.
            Assert.Equal("1100", (string)p.Element("Grupa"));
            Assert.Equal("421", (string)p.Element("Paragraf"));
            Assert.Equal(1000m, (decimal)p.Element("PL"));
            Assert.Equal(250m, (decimal)p.Element("WW"));
            if (zaangazowanie)
            {
                Assert.Equal(300m, (decimal)p.Element("ZA"));
                Assert.Equal(150m, (decimal)p.Element("ZO"));
            }
            else
            {
                // In monthly reports the ZA and ZO elements are left out entirely, not written as
                // zero.
                Assert.Null(p.Element("ZA"));
                Assert.Null(p.Element("ZO"));
            }
        }
    }
}
