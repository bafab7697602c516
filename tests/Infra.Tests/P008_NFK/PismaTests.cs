/*
 * Tests of NFK letters opened from the menu: interest simulation for unpaid receivables and for
 * late payments, letter register definitions, reminder letters, interest notes and serial
 * generation. Each test seeds its own rows with SQL, deleting leftovers with the same keys first,
 * and creates contractors and documents through the RozrachunkiTests helpers. Srodowisko.Uruchom
 * opens a menu entry by name and passes the windows it raises, in order, to the callbacks that
 * follow. Values are copied into locals inside those callbacks because the assertions run only
 * after the window has closed. Cleanup happens before the assertions, and the collection attribute
 * stops these tests from running in parallel with the other tests of that collection.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.Pisma;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Pisma z menu: symulacja odsetek od nierozliczonych należności i od wpłat po terminie, definicje rejestrów pism,
    /// pisma (wezwania) z pozycjami należności kontrahenta. Stawki rodzaju H: 10% w skali roku od 2000 r.
    /// </summary>
    [Collection("Rozrachunki")]
    public class PismaTests
    {
        /// <summary>
        /// Asks the environment for a database access object on each use instead of holding one.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static int Ile(string sql) => Baza.PolDajInt(sql);
        /// <summary>
        /// Runs a statement without parameters, so the tests write their values into the SQL text.
        /// </summary>
        static void Sql(string sql) => Baza.PolBezW(sql);
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        /// <summary>
        /// Replaces every H rate with a single 10% row from 2000. Deleting first keeps a rerun from
        /// adding a second row for the same date.
        /// </summary>
        static void StawkiH()
        {
            Sql("delete from XSlOdsetek where RodzajStawek = 'H'");
            Sql("insert into XSlOdsetek (RodzajStawek, DataOd, Stawka) values ('H', '2000-01-01', 10)");
        }

        /// <summary>Usuwa dowody, rozliczenia i klucze dekretów kontrahentów testu (inne raporty okresu ich nie widzą)</summary>
        static void Sprzatnij(params string[] kontrahenci)
        {
            // Matches documents by the 'T' + symbol + '-' prefix that the tests read back (for
            // example TPSM01-1) and matches settlements by the account 201-<symbol>. Keys and
            // settlements are deleted before the decrees and headers.
            foreach (string k in kontrahenci)
            {
                Sql("delete from FKDekretyKlucz where DowodNr like 'T" + k + "-%'");
                Sql("delete from FKRDekretyRozliczenia where OstatnieKonto = '201-" + k + "'");
                foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                    Sql("delete from " + t + " where DowodNr like 'T" + k + "-%'");
            }
        }

        /// <summary>
        /// Casts the grid's DataSource, so it throws if the grid is not bound to a DataTable.
        /// </summary>
        static DataTable Tabela(Form f, string siatka) => (DataTable)Okna.Kontrolka<DataGridView>(f, siatka).DataSource;

        /// <summary>Należność 1000 zł z terminem płatności: na 73. dzień po terminie odsetki 1000 × 10% × 73/365 = 20,00 zł</summary>
        [Fact]
        public void SymulacjaOdsetek()
        {
            StawkiH();
            RozrachunkiTests.Kontrahent("PSM01", "Dłużnik odsetek");
            RozrachunkiTests.Dowod("PSM01", 1, 1, 10, "201-PSM01", "700", 1000m, "NA", "FV/PSM/1");
            // The 73 days are counted from 24 January of the current year. The expected 20,00
            // relies on this being the due date of the receivable created above.
            DateTime termin = new DateTime(DateTime.Today.Year, 1, 24);
            // The starting value -1 can never equal the expected 20,00, so the assertion fails if
            // the callback never runs.
            decimal odsetki = -1;
            string suma = "";
            Srodowisko.Uruchom("Symulacja odsetek", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtKonto").Text = "201-PSM01";
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataDo").Value = termin.AddDays(73);
                Okna.Kontrolka<ComboBox>(f, "cmbRodzajStawek").Text = "H";
                Klik(f, "btnPokaz");
                var t = (DSWyborRDekret.FKRDekretyDataTable)Tabela(f, "dgvRozrachunki");
                // Single throws unless exactly one grid row belongs to the seeded document.
                odsetki = t.Single(r => r.DowodNr == "TPSM01-1").Odsetki;
                suma = Okna.Kontrolka<Label>(f, "lblSuma").Text;
                f.Close();
            });
            // Cleanup comes before the assertions, so the test's documents are removed even when a
            // value is wrong.
            Sprzatnij("PSM01");
            Assert.Equal(20.00m, odsetki);
            // The label must hold 20 in the N2 format of the current culture, for example 20,00
            // under Polish settings.
            Assert.Contains((20m).ToString("N2"), suma);
        }

        /// <summary>Wpłata 500 zł rozliczona z należnością 50 dni po terminie: odsetki 500 × 10% × 50/365 = 6,85 zł</summary>
        [Fact]
        public void SymulacjaOdsetekWplatNieterminowych()
        {
            StawkiH();
            RozrachunkiTests.Kontrahent("PSM02", "Płatnik spóźniony");
            RozrachunkiTests.Dowod("PSM02", 1, 3, 1, "201-PSM02", "700", 500m, "NA", "FV/PSM/2");
            RozrachunkiTests.Dowod("PSM02", 2, 3, 2, "130", "201-PSM02", 500m, "ZR", "WB/PSM/2");
            // Links payment 2 with receivable 1 for the full 500. The settlement grid read below
            // must contain exactly this one row.
            RozrachunkiTests.Rozliczenie("PSM02", 2, 1, 500m, 5, 4);
            int rok = DateTime.Today.Year;
            decimal odsetki = -1;
            int dni = -1;
            Srodowisko.Uruchom("Symulacja odsetek wpłat nieterminowych", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtKonto").Text = "201-PSM02";
                // The range covers the whole current year, so the settlement falls inside it.
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataOd").Value = new DateTime(rok, 1, 1);
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataDo").Value = new DateTime(rok, 12, 31);
                Okna.Kontrolka<ComboBox>(f, "cmbRodzajStawek").Text = "H";
                Klik(f, "btnPokaz");
                var r = ((DSWyborRozliczenia.FKRDekretyRozliczeniaDataTable)Tabela(f, "dgvRozliczenia")).Single();
                odsetki = r.OdsetkiP;
                dni = r.DniZwloki;
                f.Close();
            });
            Sprzatnij("PSM02");
            Assert.Equal(50, dni);
            // 500 × 0.10 × 50 / 365 = 6.849…, which rounds to 6.85.
            Assert.Equal(6.85m, odsetki);
        }

        /// <summary>Rejestr pism WEZW/PSMW (rodzaj pism z danych startowych): dopisany z okna, zmieniony opis, usunięty</summary>
        [Fact]
        public void DefinicjeRejestrowPism()
        {
            // Removes a PSMW register left by an earlier run, so adding it from the window does
            // not meet an existing one.
            Sql("delete from FKDokPismaRejestry where SymbDok = 'PSMW'");
            string opisPoZmianie = null;
            int poUsunieciu = -1;
            Srodowisko.Uruchom("Definicje wzorców i rejestrów pism", f =>
            {
                Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue = "WEZW";
                Okna.Kontrolka<TextBox>(f, "txtSymbDok").Text = "PSMW";
                Okna.Kontrolka<TextBox>(f, "txtRodzSySlow").Text = "K";
                Okna.Kontrolka<TextBox>(f, "txtOpis").Text = "Wezwania testowe";
                Klik(f, "btnDopisz");
                var g = Okna.Kontrolka<DataGridView>(f, "dgvRejestry");
                // Locates the row by its bound SymbDok value and makes it current, because the
                // test expects btnZmien and btnUsun to act on the current row.
                int i = g.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["SymbDok"] == "PSMW").Index;
                g.CurrentCell = g.Rows[i].Cells[0];
                Okna.Kontrolka<TextBox>(f, "txtOpis").Text = "Wezwania zmienione";
                Klik(f, "btnZmien");
                // Read from the database inside the callback, so it shows what the change button
                // saved.
                opisPoZmianie = Baza.PolDajDT_DA("select Opis from FKDokPismaRejestry where TypDok = 'WEZW' and SymbDok = 'PSMW'").Rows[0][0].ToString();
                // The index is looked up again instead of reusing i after the change.
                i = g.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["SymbDok"] == "PSMW").Index;
                g.CurrentCell = g.Rows[i].Cells[0];
                Klik(f, "btnUsun");
                poUsunieciu = Ile("select count(*) from FKDokPismaRejestry where SymbDok = 'PSMW'");
                f.Close();
            }, Okna.Odpowiedz(DialogResult.Yes));
            Assert.Equal("Wezwania zmienione", opisPoZmianie);
            Assert.Equal(0, poUsunieciu);
        }

        /// <summary>
        /// Dwa wezwania do zapłaty (rodzaj WEZW z danych startowych) do kontrahenta z okna; na drugim (nie pierwszym w wykazie) "Należności"
        /// dopisują pozycję informacji o saldzie (S, bez odsetek) z zaległej należności 1000 zł, którą "Zmień pozycję" otwiera z jej rodzajem
        /// i kwotą i zapisuje z wpisanym opisem; wydruk wg wzorca rodzaju (numer pisma, należność i odsetki, nazwa i kontakt adresata,
        /// miejscowość i poczta jego adresu korespondencyjnego w znacznikach) zapamiętany w module dokumentów, zmiana opisu i usunięcie
        /// pisma z pozycjami: po każdej czynności wykaz zostaje na tym piśmie, pierwsze zostaje nietknięte
        /// </summary>
        [Fact]
        public void ObslugaPism()
        {
            // Ensures a row for dictionary KTH in period 1; on conflict do nothing keeps the
            // insert harmless if the row already exists.
            Sql("insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (1, 'KTH', 'ADMIN', now()) on conflict do nothing");
            Sql("delete from FKDokPismaRejestry where SymbDok = 'PSMP'");
            // A fresh PSMP register of the WEZW kind. Its letters and items are cleared next, so
            // the two new letters are numbered 1 and 2.
            Sql("insert into FKDokPismaRejestry (TypDok, SymbDok, RodzSySlow, Opis) values ('WEZW', 'PSMP', 'K', 'Wezwania do zapłaty')");
            Sql("delete from FKDokPismaPoz where SymbDok = 'PSMP'");
            Sql("delete from FKDokPismaWyk where SymbDok = 'PSMP'");
            RozrachunkiTests.Kontrahent("PSM03", "Dłużnik wezwany");
            RozrachunkiTests.Dowod("PSM03", 1, 1, 10, "201-PSM03", "700", 1000m, "NA", "FV/PSM/3");
            Sql("delete from XMedia where SySlow = 'KTH' and SyKlucz = 'PSM03'");
            // Contact row whose content must appear in the printout at czesci[8].
            Sql("insert into XMedia (SySlow, SyKlucz, IdMedia, GrMedia, Zawartosc, SyKth) values ('KTH', 'PSM03', '1', '40EMAIL', 'dluznik@odbiorca.example', 'PSM03')");
            // Two cities referenced by the correspondence address below: 990301 as the place and
            // 990302 as the post office. The printout must end with their names in that order.
            Sql("insert into XSlMiast (NrMiasta, NMiasta) values (990301, 'Wezwanowo'), (990302, 'Pocztowo Wielkie') on conflict do nothing");
            Sql("delete from XSlKthKoresp where SySlow = 'KTH' and SyKth = 'PSM03'");
            Sql("insert into XSlKthKoresp (SySlow, SyKth, NrKol, Domyslny, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, NaKth5, NaKth6, KodPoczt, IdPocztaMiejsc, IdMiejscowosc) " +
                "values ('KTH', 'PSM03', 1, true, 'Dłużnik', 'Dłużnik wezwany', '', '', '', '', '', '00-950', 990302, 990301)");
            // Leaves W1 as the only WEZW template, so printing uses it. Its fields are separated
            // by '|' so the assertions can split the result.
            Sql("delete from DOKWzorce where Kategoria = 'FKPISMA' and Typ = 'WEZW'");
            Sql("delete from DOKDokumenty where Kategoria = 'FKPISMA' and Typ = 'WEZW' and Id like 'PSMP/%'");
            Sql("insert into DOKWzorce (Kategoria, Typ, Kod, Nazwa, Tresc) values ('FKPISMA', 'WEZW', 'W1', 'Wezwanie', 'Wezwanie nr <<FKNRPISMA>>: należność <<FKNAL52SLK>>, odsetki <<FKNAL53ODK>>, razem <<FKNAL53SOS>>|<<XKTH1001>>|<<XKTH1801>>|<<XKTH1500>>|<<XKTH1101>>|<<XKTH1103>>')");
            string wydruk = null;
            DateTime termin = new DateTime(DateTime.Today.Year, 1, 24);
            int pozycji = -1, wiersz = -1;
            decimal odsetki = -1, podstawa = -1;
            string zmienione = null, rodzajPozycji = null, opisPozycji = null;
            decimal kwotaPozycji = -1;
            // Fills the new-letter dialog. It is used for both btnDopisz clicks, creating letters
            // 1 and 2 for the same addressee.
            Action<Form> dopisz = f =>
            {
                Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue = "WEZW";
                // Checks that WEZW really became the selected kind before the rest of the dialog
                // depends on it.
                Assert.Equal("WEZW", Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue);
                Okna.Kontrolka<ComboBox>(f, "cmbSymbDok").SelectedValue = "PSMP";
                Okna.Kontrolka<ComboBox>(f, "cmbSySlow").SelectedValue = "KTH";
                Okna.Kontrolka<ComboBox>(f, "cmbAdresat").SelectedValue = "PSM03";
                Okna.Kontrolka<DateTimePicker>(f, "dtpStanNaDzien").Value = termin.AddDays(73);
                Klik(f, "btnOK");
            };
            // After the main callback come, in order: the two new-letter dialogs, an OK for a
            // message after Należności, the item form opened by btnZmienPozycje, a window closed
            // with btnWybierz and the preview for btnDrukuj, the edit dialog for btnZmien, and the
            // Yes for btnUsun.
            Srodowisko.Uruchom("Obsługa pism, wezwań, not",
                f =>
                {
                    Klik(f, "btnDopisz");
                    Klik(f, "btnDopisz");
                    var g = Okna.Kontrolka<DataGridView>(f, "dgvPisma");
                    // Selects letter 2 by its bound values. The later check wiersz > 0 shows it is
                    // not the first grid row, which proves the buttons use the current row rather
                    // than row 0.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["SymbDok"] == "PSMP"
                        && (string)((DataRowView)r.DataBoundItem)["NrDok"] == "2").Cells[0];
                    wiersz = g.CurrentRow.Index;
                    Klik(f, "btnNaleznosci");
                    // Counted right after Należności: exactly one item is expected, for the single
                    // overdue receivable.
                    pozycji = Ile("select count(*) from FKDokPismaPoz where SymbDok = 'PSMP' and NrDok = '2'");
                    var pg = Okna.Kontrolka<DataGridView>(f, "dgvPozycje");
                    pg.CurrentCell = pg.Rows[0].Cells[0];
                    var p = (DataRowView)pg.Rows[0].DataBoundItem;
                    // KwotaDok holds the item's interest and KwotaPodst its base; the balance item
                    // must carry 0 and 1000.
                    odsetki = (decimal)p["KwotaDok"];
                    podstawa = (decimal)p["KwotaPodst"];
                    Klik(f, "btnZmienPozycje");
                    opisPozycji = Baza.PolDajDT_DA("select Opis from FKDokPismaPoz where SymbDok = 'PSMP' and NrDok = '2'").Rows[0][0].ToString();
                    Klik(f, "btnDrukuj");
                    Klik(f, "btnZmien");
                    // SingleOrDefault gives null if no letter got the new description and throws
                    // if more than one did.
                    zmienione = Baza.PolDajDT_DA("select NrDok from FKDokPismaWyk where SymbDok = 'PSMP' and OpisDok = 'Wezwanie ponowne'").Rows.Cast<DataRow>()
                        .Select(r => r[0].ToString()).SingleOrDefault();
                    Klik(f, "btnUsun");
                    f.Close();
                },
                dopisz, dopisz,
                Okna.Odpowiedz(DialogResult.OK),
                f =>
                {
                    rodzajPozycji = Okna.Kontrolka<ComboBox>(f, "cmbRodzajPozycji").Text;
                    // The value is passed through Convert.ToDecimal, so the check does not depend
                    // on the declared type of Value.
                    kwotaPozycji = Convert.ToDecimal(Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(f, "nudKwota").Value);
                    var opis = Okna.Kontrolka<Control>(f, "txtOpis");
                    // The box is focused first and then given text, as a user would do, before
                    // button1 saves the item.
                    opis.Focus();
                    opis.Text = "Należność wezwana";
                    Klik(f, "button1");
                },
                f => Klik(f, "btnWybierz"),
                f =>
                {
                    wydruk = Okna.Kontrolka<TextBox>(f, "txtDokument").Text;
                    Klik(f, "btnZapamietaj");
                },
                f =>
                {
                    Okna.Kontrolka<TextBox>(f, "txtOpis").Text = "Wezwanie ponowne";
                    Klik(f, "btnOK");
                },
                Okna.Odpowiedz(DialogResult.Yes));
            // Read after the window has closed; only letter 1 may remain.
            string[] zostaly = Baza.PolDajDT_DA("select NrDok from FKDokPismaWyk where SymbDok = 'PSMP'").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
            int pozycjiUsunietego = Ile("select count(*) from FKDokPismaPoz where SymbDok = 'PSMP' and NrDok = '2'");
            // Cleanup before the assertions covers the letters, items, documents, media, address
            // and cities.
            Sql("delete from FKDokPismaPoz where SymbDok = 'PSMP'");
            Sql("delete from FKDokPismaWyk where SymbDok = 'PSMP'");
            Sprzatnij("PSM03");
            Sql("delete from XMedia where SySlow = 'KTH' and SyKlucz = 'PSM03'");
            Sql("delete from XSlKthKoresp where SySlow = 'KTH' and SyKth = 'PSM03'");
            Sql("delete from XSlMiast where NrMiasta in (990301, 990302)");
            // The printout holds more '|' separators than the six template fields, because the
            // expanded values bring their own. So the checks index from the start, at position 8
            // and from the end.
            string[] czesci = wydruk.Split('|');
            Assert.True(wiersz > 0);
            Assert.Equal(new[] { "1" }, zostaly);
            Assert.Equal(0, pozycjiUsunietego);
            Assert.Equal("2", zmienione);
            // Amounts use C2 of the current culture, and the total field is compared with a text
            // form of 1000.
            Assert.Equal("Wezwanie nr 2: należność " + 1000m.ToString("C2") + ", odsetki " + 0m.ToString("C2") + ", razem tysiąc PLN 00/100", czesci[0]);
            Assert.Equal("Dłużnik wezwany", czesci[1].Trim());
            Assert.Equal("(brak informacji)", czesci[2]);
            Assert.Equal("dluznik@odbiorca.example", czesci[8]);
            Assert.Equal(new[] { "Wezwanowo", "Pocztowo Wielkie" }, czesci.Skip(czesci.Length - 2));
            // The printout is stored exactly once, under the Id register/number, here PSMP/2.
            Assert.Equal(1, Ile("select count(*) from DOKDokumenty where Kategoria = 'FKPISMA' and Typ = 'WEZW' and Id = 'PSMP/2'"));
            Assert.Equal(1, pozycji);
            Assert.Equal(1000m, podstawa);
            Assert.Equal(0m, odsetki);
            Assert.Equal("S - Informacja o saldzie", rodzajPozycji);
            Assert.Equal(1000m, kwotaPozycji);
            Assert.Equal("Należność wezwana", opisPozycji);
        }

        /// <summary>
        /// Nota odsetkowa (rodzaj NODS z danych startowych): okno pozycji daje rodzaje N, Z, S, D, I; pozycja N dopisana w nim z wybranego
        /// rozrachunku kontrahenta (należność 1000 zł, termin z dekretu), odsetki na dzień naliczenia 73 dni po terminie wg stawek M wskazanych
        /// informacją 300OdsetkiDomys (20,00 zł; kalkulator pozycji pokazuje to samo); "Należności" dopisują pozycję N drugiej należności
        /// (500 zł, 51 dni po terminie: 500 × 10% × 51/365 = 6,99 zł), którą "Zmień pozycję" otwiera z jej rodzajem i kwotami i zapisuje
        /// z wpisaną kwotą 400 zł i przeliczonymi odsetkami 5,59 zł (wykaz je pokazuje); zmiana opisu pozycji, usunięcie noty
        /// </summary>
        [Fact]
        public void PozycjaNotyOdsetkowej()
        {
            // M rates: 10% a year from 2000, replacing any other M rows.
            Sql("delete from XSlOdsetek where RodzajStawek = 'M'");
            Sql("insert into XSlOdsetek (RodzajStawek, DataOd, Stawka) values ('M', '2000-01-01', 10)");
            Sql("insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (1, 'KTH', 'ADMIN', now()) on conflict do nothing");
            Sql("delete from FKDokPismaRejestry where SymbDok = 'PSMN'");
            Sql("insert into FKDokPismaRejestry (TypDok, SymbDok, RodzSySlow, Opis) values ('NODS', 'PSMN', 'K', 'Noty odsetkowe')");
            Sql("delete from FKDokPismaPoz where SymbDok = 'PSMN'");
            Sql("delete from FKDokPismaWyk where SymbDok = 'PSMN'");
            RozrachunkiTests.Kontrahent("PSM04", "Dłużnik noty");
            RozrachunkiTests.Dowod("PSM04", 1, 1, 10, "201-PSM04", "700", 1000m, "NA", "FV/PSM/4");
            RozrachunkiTests.Dowod("PSM04", 2, 2, 1, "201-PSM04", "700", 500m, "NA", "FV/PSM/5");
            Sql("delete from XSlKthInfo where SySlow = 'KTH' and SyKth = 'PSM04'");
            // Points this contractor's default interest at rate kind M; the saved item's RodzajInf
            // M depends on it.
            Sql("insert into XSlKthInfo (SySlow, SyKth, SyInfo, Info1War) values ('KTH', 'PSM04', '300OdsetkiDomys', 'M')");
            DateTime termin = new DateTime(DateTime.Today.Year, 1, 24);
            string kalkulator = null, opis = null, rodzaje = null, rodzajNal = null;
            DataTable pozycje = null;
            decimal[] kwotyNal = null, pokazane = null, zapisane = null;
            // Finds the grid row whose item comes from FV/PSM/5.
            Func<DataGridView, int> wierszNal = p => p.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["NrDokPodst"] == "FV/PSM/5").Index;
            Action<Form, int> rodzaj = (f, i) => Okna.Kontrolka<ComboBox>(f, "cmbRodzajPozycji").SelectedIndex = i;
            Srodowisko.Uruchom("Obsługa pism, wezwań, not",
                f =>
                {
                    Klik(f, "btnDopisz");
                    var g = Okna.Kontrolka<DataGridView>(f, "dgvPisma");
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["SymbDok"] == "PSMN").Cells[0];
                    Klik(f, "btnDopiszPozycje");
                    // Captured before Należności adds the second item, so the Single at the end
                    // sees only the first item.
                    pozycje = Baza.PolDajDT_DA("select Algorytm, RodzajInf, KwotaPodst, KwotaDok, TerminPlatnosci, DataNalicz, CzyZaksieg from FKDokPismaPoz where SymbDok = 'PSMN'");
                    Klik(f, "btnNaleznosci");
                    var p = Okna.Kontrolka<DataGridView>(f, "dgvPozycje");
                    p.CurrentCell = p.Rows[wierszNal(p)].Cells[0];
                    Klik(f, "btnZmienPozycje");
                    // Read from the grid after the change, to show that the list reflects the
                    // saved amounts; the next lines compare it with the database values.
                    var n = (DataRowView)p.Rows[wierszNal(p)].DataBoundItem;
                    pokazane = new[] { (decimal)n["KwotaPodst"], (decimal)n["KwotaDok"] };
                    var z = Baza.PolDajDT_DA("select KwotaPodst, KwotaDok from FKDokPismaPoz where SymbDok = 'PSMN' and NrDokPodst = 'FV/PSM/5'").Rows[0];
                    zapisane = new[] { Convert.ToDecimal(z[0]), Convert.ToDecimal(z[1]) };
                    // With exactly two rows, 1 − index picks the other row: if FV/PSM/5 is row 0,
                    // row 1 is selected, and the other way round.
                    p.CurrentCell = p.Rows[1 - wierszNal(p)].Cells[0];
                    Klik(f, "btnZmienPozycje");
                    // The first item, NrKol 1, is the one edited by this second change.
                    opis = Baza.PolDajDT_DA("select Opis from FKDokPismaPoz where SymbDok = 'PSMN' and NrKol = 1").Rows[0][0].ToString();
                    Klik(f, "btnUsun");
                    f.Close();
                },
                f =>
                {
                    Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue = "NODS";
                    Assert.Equal("NODS", Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue);
                    Okna.Kontrolka<ComboBox>(f, "cmbSymbDok").SelectedValue = "PSMN";
                    Okna.Kontrolka<ComboBox>(f, "cmbSySlow").SelectedValue = "KTH";
                    Okna.Kontrolka<ComboBox>(f, "cmbAdresat").SelectedValue = "PSM04";
                    Okna.Kontrolka<DateTimePicker>(f, "dtpStanNaDzien").Value = termin.AddDays(73);
                    Klik(f, "btnOK");
                },
                f =>
                {
                    // Takes the first character of each item text; the cast throws if the combo
                    // holds items that are not strings.
                    rodzaje = string.Concat(Okna.Kontrolka<ComboBox>(f, "cmbRodzajPozycji").Items.Cast<string>().Select(x => x[0]));
                    rodzaj(f, 0);
                    // Opens the receivables picker handled by the next callback.
                    Klik(f, "btnWybierzZrodlo");
                    Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "dtpDataNaliczenia").Value = termin.AddDays(73);
                    // Opens the calculator window handled by the callback after the picker's.
                    Klik(f, "btnOdsetki");
                    // Index 1 must give CzyZaksieg 'N' on the saved item.
                    Okna.Kontrolka<ComboBox>(f, "cmbZaksiegowac").SelectedIndex = 1;
                    Okna.Kontrolka<TextBox>(f, "txtOpis").Text = "Odsetki od FV/PSM/4";
                    Klik(f, "button1");
                },
                f =>
                {
                    var g = Okna.Kontrolka<DataGridView>(f, "dgvRozrachunki");
                    // Picks TPSM04-1, the 1000 zł receivable.
                    g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => (string)((DataRowView)r.DataBoundItem)["DowodNr"] == "TPSM04-1").Cells[0];
                    Klik(f, "btnWybierz");
                },
                f =>
                {
                    // The calculator must show 20,00: 1000 × 10% × 73 / 365.
                    kalkulator = Okna.Kontrolka<Label>(f, "lblOdsetki").Text;
                    f.Close();
                },
                Okna.Odpowiedz(DialogResult.OK),
                f =>
                {
                    rodzajNal = Okna.Kontrolka<ComboBox>(f, "cmbRodzajPozycji").Text;
                    kwotyNal = new[] { "nudKwota", "nudKwotaOdsetek" }.Select(k => Convert.ToDecimal(Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(f, k).Value)).ToArray();
                    Okna.Kontrolka<ComboBox>(f, "cmbZaksiegowac").SelectedIndex = 1;
                    var kwota = Okna.Kontrolka<Control>(f, "nudKwota");
                    kwota.Focus();
                    // Typed the way a user would type it, with a comma decimal separator.
                    kwota.Text = "400,00";
                    // OnKeyDown is protected, so reflection is used to raise Enter. The form is
                    // expected to recompute interest on it: 400 × 10% × 51 / 365 = 5.589…, which
                    // rounds to 5.59.
                    typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(kwota, new object[] { new KeyEventArgs(Keys.Enter) });
                    Klik(f, "button1");
                },
                f =>
                {
                    Okna.Kontrolka<TextBox>(f, "txtOpis").Text = "Odsetki zmienione";
                    Klik(f, "button1");
                },
                Okna.Odpowiedz(DialogResult.Yes));
            // Cleanup before asserting; the note itself was deleted by the test's last click.
            Sprzatnij("PSM04");
            Assert.Equal(20m.ToString("N2"), kalkulator);
            Assert.Equal("NZSDI", rodzaje);
            Assert.Equal("N - Odsetki od salda niezapłaconego", rodzajNal);
            Assert.Equal(new[] { 500m, 6.99m }, kwotyNal);
            Assert.Equal(new[] { 400m, 5.59m }, zapisane);
            Assert.Equal(new[] { 400m, 5.59m }, pokazane);
            var w = pozycje.Rows.Cast<DataRow>().Single();
            Assert.Equal("N", w["Algorytm"]);
            Assert.Equal("M", w["RodzajInf"]);
            Assert.Equal(1000m, Convert.ToDecimal(w["KwotaPodst"]));
            Assert.Equal(20.00m, Convert.ToDecimal(w["KwotaDok"]));
            Assert.Equal(termin, Convert.ToDateTime(w["TerminPlatnosci"]).Date);
            Assert.Equal("N", w["CzyZaksieg"]);
            Assert.Equal("Odsetki zmienione", opis);
            // Deleting the note must remove its items as well as the letter.
            Assert.Equal(0, Ile("select count(*) from FKDokPismaWyk where SymbDok = 'PSMN'") + Ile("select count(*) from FKDokPismaPoz where SymbDok = 'PSMN'"));
        }

        /// <summary>
        /// Seria not odsetkowych (rodzaj NODS z danych startowych) rejestru PSMS dla kontrahentów kont 201-PSS…: po piśmie na kontrahenta, każde z jego jedną należnością
        /// i odsetkami stawek P z danych startowych (kontrahent nie wskazuje innych; 11,50% od 6.11.2025) na dzień stanu 73 dni
        /// po terminie pierwszej: 300 × 11,5% × 73/365 = 6,90 i 400 × 11,5% × 71/365 = 8,95
        /// </summary>
        [Fact]
        public void SeryjneGenerowaniePism()
        {
            Sql("insert into FKObEw (OkresO, SySlow, Oper, DataCzas) values (1, 'KTH', 'ADMIN', now()) on conflict do nothing");
            // A fresh PSMS register of the NODS kind, with its letters and items cleared next.
            Sql("delete from FKDokPismaRejestry where SymbDok = 'PSMS'");
            Sql("insert into FKDokPismaRejestry (TypDok, SymbDok, RodzSySlow, Opis) values ('NODS', 'PSMS', 'K', 'Noty seryjne')");
            Sql("delete from FKDokPismaPoz where SymbDok = 'PSMS'");
            Sql("delete from FKDokPismaWyk where SymbDok = 'PSMS'");
            RozrachunkiTests.Kontrahent("PSS01", "Pierwszy dłużnik");
            RozrachunkiTests.Kontrahent("PSS02", "Drugi dłużnik");
            RozrachunkiTests.Dowod("PSS01", 1, 1, 10, "201-PSS01", "700", 300m, "NA", "FV/PSS/1");
            // Second receivable of 400 zł; the expected 71 days means its due date falls two days
            // after the first one's.
            RozrachunkiTests.Dowod("PSS02", 1, 1, 12, "201-PSS02", "700", 400m, "NA", "FV/PSS/2");
            int wykazanych = -1;
            Srodowisko.Uruchom("Seryjne generowanie pism",
                f =>
                {
                    Okna.Kontrolka<ComboBox>(f, "cmbTypDok").SelectedValue = "NODS";
                    Okna.Kontrolka<ComboBox>(f, "cmbSymbDok").SelectedValue = "PSMS";
                    Okna.Kontrolka<ComboBox>(f, "cmbSySlow").SelectedValue = "KTH";
                    // The '%' in the mask must cover both accounts, 201-PSS01 and 201-PSS02.
                    Okna.Kontrolka<TextBox>(f, "txtKonto").Text = "201-PSS%";
                    // State date 73 days after 24 January. For the second receivable, 400 × 11,5%
                    // × 71 / 365 = 8,947…, which rounds to 8,95.
                    Okna.Kontrolka<DateTimePicker>(f, "dtpStanNaDzien").Value = new DateTime(DateTime.Today.Year, 1, 24).AddDays(73);
                    Klik(f, "btnGeneruj");
                    f.Close();
                },
                f =>
                {
                    // Rows of the letter list in the next window: one per contractor.
                    wykazanych = Okna.Kontrolka<DataGridView>(f, "dgvPisma").Rows.Count;
                    f.Close();
                });
            Assert.Equal(2, wykazanych);
            // Joins each letter to its items and orders by contractor so the expected array order
            // holds. Invariant culture gives dots, and the decimal keeps the column's two decimal
            // places, so 300 prints as 300.00.
            var pisma = Baza.PolDajDT_DA("select w.SyKth, p.KwotaPodst, p.RodzajInf, p.KwotaDok from FKDokPismaWyk w join FKDokPismaPoz p on p.OkresO = w.OkresO and p.GrupaDok = w.TypDok" +
                " and p.SymbDok = w.SymbDok and p.NrDok = w.NrDok where w.SymbDok = 'PSMS' order by w.SyKth").Rows.Cast<DataRow>()
                .Select(r => r[0] + ":" + Convert.ToDecimal(r[1]).ToString(System.Globalization.CultureInfo.InvariantCulture) + ":" + r[2] + ":" +
                    Convert.ToDecimal(r[3]).ToString(System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            // Cleanup runs before the assertion, so a wrong result still removes the generated
            // letters.
            Sql("delete from FKDokPismaPoz where SymbDok = 'PSMS'");
            Sql("delete from FKDokPismaWyk where SymbDok = 'PSMS'");
            Sprzatnij("PSS01", "PSS02");
            Assert.Equal(new[] { "PSS01:300.00:P:6.90", "PSS02:400.00:P:8.95" }, pisma);
        }
    }
}
