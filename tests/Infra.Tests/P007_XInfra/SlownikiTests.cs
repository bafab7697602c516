using System.Windows.Forms;
using Xunit;
using static Infra.Tests.P007_XInfra.P;

namespace Infra.Tests.P007_XInfra
{
    public class SlownikiTests
    {
        [Fact]
        public void Slownik_panstw()
        {
            Srodowisko.Uruchom("Saper - Słownik państw", f =>
            {
                Assert.Equal("Polska", Tabela(f).Rows.Find("PL")["NaPL"]);
                Klik(f, "btnDodaj");
                Assert.Equal("Niemcy", Str("select NaPL from XPanstwa where SyKraj = 'DE'"));
                Wiersz(f, "SyKraj", "DE");
                Klik(f, "btnZmien");
                Assert.Equal("EUR", Str("select SyWaluty from XPanstwa where SyKraj = 'DE'"));
                Wiersz(f, "SyKraj", "DE");
                Klik(f, "btnUsun");
                Assert.Equal(0, Ile("select count(*) from XPanstwa where SyKraj = 'DE'"));
                f.Close();
            },
            d => { Wpisz(d, "syKraj", "DE"); Wpisz(d, "naPL", "Niemcy"); Zaznacz(d, true, "czyUE"); Klik(d, "btnOK"); },
            d => { Assert.False(Okna.K<Control>(d, "syKraj").Enabled); Wpisz(d, "syWaluty", "EUR"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes));
        }
    }
}
