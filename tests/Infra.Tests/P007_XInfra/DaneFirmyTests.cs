/*
 * Drives the "Dane firmy" window through Srodowisko.Uruchom. The first handler works the main
 * grid, and each following handler answers the next dialog or message box its clicks open, in
 * order: edit, add, delete confirmation, then address add. Checks that the default firm data
 * follows the active subject, and that only one subject per period and dictionary stays active.
 */
using System.Windows.Forms;
using Infra.XInfra;
using Infra.XInfra.DaneFirmy;
using Xunit;
using static Infra.Tests.P007_XInfra.Pomoc;

namespace Infra.Tests.P007_XInfra
{
    public class DaneFirmyTests
    {
        [Fact]
        public void Dane_firmy_pokazane_zapisane_aktywny_jeden()
        {
            Srodowisko.Uruchom("Dane firmy", f =>
            {
                // Seeded row keyed by period 1, dictionary XFC and subject 01.
                Assert.Equal("5261040828", Tabela(f).Rows.Find(new object[] { 1, "XFC", "01" })["NIP"]);
                Klik(f, "btnZmien");
                Assert.Equal("Firma SA", CntrlDaneFirmy.DajDomyslneXFirmaCechy(CntrlXOkresy.DajOkresFirmy()).naSkrFirmy);
                Klik(f, "btnDodaj");
                // Adding subject 02 as active makes it the default.
                Assert.Equal("02", CntrlDaneFirmy.DajDomyslneXFirmaCechy(CntrlXOkresy.DajOkresFirmy()).syPodm);
                // Marking 02 active clears the flag on 01, so only one active row remains.
                Assert.Equal(1, Ile("select count(*) from XFirmaCechy where Aktywny and OkresO = 1 and SySlow = 'XFC'"));
                Wiersz(f, "SyPodm", "02");
                Klik(f, "btnUsun");
                // Deleting the active subject makes 01 the default again.
                Assert.Equal("01", CntrlDaneFirmy.DajDomyslneXFirmaCechy(CntrlXOkresy.DajOkresFirmy()).syPodm);
                Wiersz(f, "SyPodm", "01");
                Klik(f, "btnAdresDodaj");
                // The address dialog's default flag leaves exactly one default correspondence
                // address for subject 01.
                Assert.Equal(1, Ile("select count(*) from XFirmaCechyKoresp where Domyslny and OkresO = 1 and SyPodm = '01'"));
                Assert.Equal("Kraków", Str("select Miejscowosc from XFirmaCechyKoresp where Domyslny and OkresO = 1"));
                f.Close();
            },
            d => { Assert.False(Okna.Kontrolka<Control>(d, "syPodm").Enabled); Wpisz(d, "naSkrFirmy", "Firma SA"); Klik(d, "btnOK"); },
            d => { Wpisz(d, "syPodm", "02"); Wpisz(d, "naSkrFirmy", "Oddział"); Zaznacz(d, true, "aktywny"); Klik(d, "btnOK"); },
            Okna.Odpowiedz(DialogResult.Yes),
            d => { Wpisz(d, "miejscowosc", "Kraków"); Zaznacz(d, true, "domyslny"); Klik(d, "btnOK"); });
        }
    }
}
