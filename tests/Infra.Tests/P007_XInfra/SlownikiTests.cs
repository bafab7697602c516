/*
 * Tests the add, edit and delete cycle of dictionary windows: countries, voivodeships, counties,
 * tax offices, mail accounts and the FAKT auxiliary dictionaries. Each test starts a function by
 * name with Srodowisko.Uruchom, and the first handler drives the list. The remaining handlers
 * answer, in order, the add dialog, the edit dialog and the delete confirmation. Checks read the
 * tables directly, and each test removes the rows it added.
 */
using System.Windows.Forms;
using Xunit;
using static Infra.Tests.P007_XInfra.Pomoc;

namespace Infra.Tests.P007_XInfra
{
    public class SlownikiTests
    {
        [Fact]
        public void Slownik_panstw()
        {
            Srodowisko.Uruchom("Saper - Słownik państw", f =>
            {
                // The seeded list holds Poland under key PL.
                Assert.Equal("Polska", Tabela(f).Rows.Find("PL")["NaPL"]);
                Klik(f, "btnDodaj");
                Assert.Equal("Niemcy", Str("select NaPL from XPanstwa where SyKraj = 'DE'"));
                Wiersz(f, "SyKraj", "DE");
                // The edit dialog opened here has its key field disabled, as the second handler
                // asserts.
                Klik(f, "btnZmien");
                Assert.Equal("EUR", Str("select SyWaluty from XPanstwa where SyKraj = 'DE'"));
                Wiersz(f, "SyKraj", "DE");
                // Delete asks for confirmation, which the last handler answers with Yes.
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XPanstwa where SyKraj = 'DE'"));
                f.Close();
            },
            d => { Wpisz(d, "syKraj", "DE"); Wpisz(d, "naPL", "Niemcy"); Zaznacz(d, true, "czyUE"); Klik(d, "btnOK"); },
            d => { Assert.False(Okna.Kontrolka<Control>(d, "syKraj").Enabled); Wpisz(d, "syWaluty", "EUR"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slownik_wojewodztw_zmiana_kodu_GUS_przechodzi_na_powiaty_i_gminy()
        {
            Srodowisko.Uruchom("Saper - Słownik województw", f =>
            {
                Assert.NotNull(Tabela(f).Rows.Find("14"));
                Klik(f, "btnDodaj");
                // Adds a county and a commune under XX whose GUS codes start with the voivodeship
                // code 99.
                Db.PolBezW("insert into XSlPow (LpPow, NPowiat, SyWoj, KodGus) values (9901, 'P', 'XX', '9901')");
                Db.PolBezW("insert into XSlGmin (LpGmina, NGmina, LpPow, KodGus) values (990101, 'G', 9901, '9901011')");
                Wiersz(f, "SyWoj", "XX");
                Klik(f, "btnZmien");
                // Changing the voivodeship code from 99 to 98 replaces the leading digits in child
                // codes: 9901 becomes 9801, and 9901011 becomes 9801011.
                Assert.Equal("9801", Str("select KodGus from XSlPow where LpPow = 9901"));
                Assert.Equal("9801011", Str("select KodGus from XSlGmin where LpGmina = 990101"));
                // The children are removed first, so the voivodeship can then be deleted.
                Db.PolBezW("delete from XSlGmin where LpGmina = 990101; delete from XSlPow where LpPow = 9901");
                Wiersz(f, "SyWoj", "XX");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XSlWoj where SyWoj = 'XX'"));
                f.Close();
            },
            d => { Wpisz(d, "syWoj", "XX"); Wpisz(d, "nWojew", "testowe"); Wpisz(d, "kodGus", "99"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "kodGus", "98"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slownik_powiatow_nadaje_kolejny_numer()
        {
            Srodowisko.Uruchom("Saper - Słownik powiatów", f =>
            {
                Assert.Equal("mazowieckie", Tabela(f).Rows.Find(1465)["NWojew"]);
                // The add dialog is given 0 as the number, and the new county is expected as 1466,
                // next after the seeded 1465.
                Klik(f, "btnDodaj");
                Assert.Equal("Pruszków", Str("select NPowiat from XSlPow where LpPow = 1466"));
                // Wiersz compares text forms, so the int key works here.
                Wiersz(f, "LpPow", 1466);
                Klik(f, "btnZmien");
                Assert.Equal("1421", Str("select KodGus from XSlPow where LpPow = 1466"));
                Wiersz(f, "LpPow", 1466);
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XSlPow where LpPow = 1466"));
                f.Close();
            },
            d => { Wpisz(d, "lpPow", "0"); Wpisz(d, "nPowiat", "Pruszków"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "kodGus", "1421"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slownik_urzedow_skarbowych()
        {
            Srodowisko.Uruchom("Saper - Słownik Urzędów Skarbowych", f =>
            {
                Assert.Equal("Warszawa", Tabela(f).Rows.Find("1471")["NMiasta"]);
                Klik(f, "btnDodaj");
                Wiersz(f, "NrUS", "1472");
                Klik(f, "btnZmien");
                // The edit dialog sets KodEUS to the same digits as the office number.
                Assert.Equal("1472", Str("select KodEUS from XSlUS where NrUS = '1472'"));
                Wiersz(f, "NrUS", "1472");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XSlUS where NrUS = '1472'"));
                f.Close();
            },
            d => { Wpisz(d, "nrUS", "1472"); Wpisz(d, "nazwaSkr", "US Warszawa-Bielany"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "kodEUS", "1472"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slownik_kont_pocztowych_wymaga_adresu()
        {
            Srodowisko.Uruchom("Słownik naszych kont pocztowych", f =>
            {
                // Select() without a filter returns every row.
                Assert.Contains(Tabela(f).Select(), r => r["AdresEmail"].Equals("biuro@firma.example"));
                Klik(f, "btnDodaj");
                // The first OK, with the invalid address "zle", is refused with a message that the
                // Odpowiedz(OK) handler answers. The same dialog stays open, and the second OK
                // saves the corrected address.
                Assert.Equal(1, Ile("select count(*) from XNaszaPoczta where AdresEmail = 'kadry@firma.example'"));
                Wiersz(f, "Nazwa", "Kadry");
                Klik(f, "btnZmien");
                Assert.Equal("smtp.firma.example", Str("select SerwerSMTP from XNaszaPoczta where Nazwa = 'Kadry'"));
                Wiersz(f, "Nazwa", "Kadry");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XNaszaPoczta where Nazwa = 'Kadry'"));
                f.Close();
            },
            d =>
            {
                Wpisz(d, "nazwa", "Kadry"); Wpisz(d, "adresEmail", "zle"); Klik(d, "btnOK");
                Wpisz(d, "adresEmail", "kadry@firma.example"); Klik(d, "btnOK");
            },
            Okna.Odpowiedz(DialogResult.OK),
            d => { Wpisz(d, "serwerSMTP", "smtp.firma.example"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Slowniki_pomocnicze_FAKT()
        {
            Srodowisko.Uruchom("FAKT: Wykaz słowników pomocniczych", f =>
            {
                // The key is module plus code.
                Assert.Equal("Jednostki miary", Tabela(f).Rows.Find(new object[] { "FAKT", "JM" })["Nazwa"]);
                Klik(f, "btnDodaj");
                Wiersz(f, "Kod", "SP");
                Klik(f, "btnZmien");
                Assert.Equal("Sposoby płatności", Str("select Nazwa from XSlowPom where Modul = 'FAKT' and Kod = 'SP'"));
                Wiersz(f, "Kod", "SP");
                Klik(f, "btnUsun");
                // There is no module filter, so SP must be gone from every module.
                Assert.Equal(0, Ile("select count(*) from XSlowPom where Kod = 'SP'"));
                f.Close();
            },
            d => { Wpisz(d, "kod", "SP"); Wpisz(d, "nazwa", "Sposoby"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "nazwa", "Sposoby płatności"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }

        [Fact]
        public void Pozycje_slownikow_pomocniczych_FAKT()
        {
            Srodowisko.Uruchom("FAKT: Pozycje słowników pomocniczych", f =>
            {
                // The window opens on JM, so the added position goes into that dictionary.
                Assert.Equal("JM", Okna.Kontrolka<ComboBox>(f, "cbSlownik").SelectedValue);
                Assert.NotNull(Tabela(f).Rows.Find(new object[] { "FAKT", "JM", "szt" }));
                Klik(f, "btnDodaj");
                Assert.Equal("metr", Str("select Nazwa from XSlowPomPozycje where Modul = 'FAKT' and KodSlownika = 'JM' and Kod = 'm'"));
                Wiersz(f, "Kod", "m");
                Klik(f, "btnZmien");
                // The edit changes only the name; the key stays m.
                Assert.Equal("metr bieżący", Str("select Nazwa from XSlowPomPozycje where Kod = 'm'"));
                Wiersz(f, "Kod", "m");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XSlowPomPozycje where Kod = 'm'"));
                f.Close();
            },
            d => { Wpisz(d, "kod", "m"); Wpisz(d, "nazwa", "metr"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "nazwa", "metr bieżący"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }
    }
}
