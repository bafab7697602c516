using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Infra.Tests.P005
{
    /// <summary>Korekty naliczeń czynszów: faktura korekt z pozycjami na składnik i naliczenia korekt lokatorów</summary>
    public class KorektyTests
    {
        static string Str(string sql) => Srodowisko.Upr.DajDostepBd().PolDajStr(sql);
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();

        [Fact]
        public void KorektyTworzaFaktureINaliczeniaLokatorow()
        {
            int korekty = 0;
            Srodowisko.Uruchom("Czynsze: Wprowadzanie korekt, wyrównań, rozliczeń", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtRok").Text = DateTime.Today.Year.ToString();
                Okna.Kontrolka<TextBox>(f, "txtMc").Text = "2";
                Okna.Kontrolka<DateTimePicker>(f, "dtpDataWystawienia").Value = new DateTime(DateTime.Today.Year, 2, 1);
                Okna.Kontrolka<ComboBox>(f, "cmbSlownik").SelectedValue = "CZL";
                foreach (var (kth, skl, netto) in new[] { ("L001", "CZ", "100"), ("L003", "WO", "50") })
                {
                    Okna.Kontrolka<ComboBox>(f, "cmbKontrahent").SelectedValue = kth;
                    Klik(f, "btnDodajLokatora");
                    DataGridView n = Okna.Kontrolka<DataGridView>(f, "gridNaglowki");
                    n.CurrentCell = n.Rows[n.Rows.Count - 1].Cells[0];
                    Okna.Kontrolka<ComboBox>(f, "cmbSkladnik").SelectedValue = skl;
                    Okna.Kontrolka<TextBox>(f, "txtNetto").Text = netto;
                    Klik(f, "btnDodajPozycje");
                }
                Klik(f, "btnZapisz");
                korekty = Okna.Kontrolka<DataGridView>(f, "gridKorekty").Rows.Count;
                f.Close();
            });
            Assert.Equal(1, korekty);
            Assert.Equal("2", Str("select cast(count(*) as varchar) from CZNaliczeniaMc where RodzajDokumentu='K' and Mc=2"));
            // 100 + 50 netto, VAT 8%: 162,00 brutto
            Assert.Equal("162.00", Str("select cast(cast(WalutaKwota as numeric(10,2)) as varchar) from FAFaktNag where RejestrFaktur='CZK'"));
            Assert.Equal("CZ,WO", Str("select string_agg(KodPozycjiCennikowej, ',' order by Lp) from FAFaktPoz where RejestrFaktur='CZK'"));
            Assert.Equal("Wspólnota Mieszkaniowa Lipowa", Str("select PlatnikNaSkrKth from FAFaktNag where RejestrFaktur='CZK'"));
            // naliczenia korekt za luty: od pierwszego do ostatniego dnia miesiąca
            Assert.Equal("02-01 02-" + DateTime.DaysInMonth(DateTime.Today.Year, 2), Str("select distinct to_char(OdDnia, 'MM-DD') + ' ' + to_char(DoDnia, 'MM-DD') from CZNaliczeniaMc where RodzajDokumentu='K'"));
            // rejestr CZK numeruje w miesiącu: luty ma już fakturę 1, marzec żadnej; w roku następny numer to 2
            int rok = DateTime.Today.Year;
            Assert.Equal(new[] { 2, 1, 2 }, new[] { Faktura.FAFaktNag.DajKolejnyNrFakt("CZK", true, 2, rok), Faktura.FAFaktNag.DajKolejnyNrFakt("CZK", true, 3, rok), Faktura.FAFaktNag.DajKolejnyNrFakt("CZK", false, 3, rok) });
        }

        [Fact]
        public void NieudanyZapisKorektPokazujeBladIZostawiaPozycje()
        {
            int pozycje = 0;
            string komunikat = null;
            Srodowisko.Uruchom("Czynsze: Wprowadzanie korekt, wyrównań, rozliczeń", f =>
            {
                Okna.Kontrolka<TextBox>(f, "txtRok").Text = DateTime.Today.Year.ToString();
                Okna.Kontrolka<TextBox>(f, "txtMc").Text = "3";
                // tekst dłuższy niż kolumna TekstDodatkowy (500): nagłówek faktury się nie zapisze
                Okna.Kontrolka<TextBox>(f, "txtTresc").Text = new string('x', 501);
                Okna.Kontrolka<ComboBox>(f, "cmbSlownik").SelectedValue = "CZL";
                Okna.Kontrolka<ComboBox>(f, "cmbKontrahent").SelectedValue = "L001";
                Klik(f, "btnDodajLokatora");
                DataGridView n = Okna.Kontrolka<DataGridView>(f, "gridNaglowki");
                n.CurrentCell = n.Rows[0].Cells[0];
                Okna.Kontrolka<ComboBox>(f, "cmbSkladnik").SelectedValue = "CZ";
                Okna.Kontrolka<TextBox>(f, "txtNetto").Text = "100";
                Klik(f, "btnDodajPozycje");
                Klik(f, "btnZapisz");
                pozycje = Okna.Kontrolka<DataGridView>(f, "gridPozycje").Rows.Count;
                f.Close();
            }, Okna.Odpowiedz(DialogResult.OK, t => komunikat = t));
            Assert.Contains("Nie zapisano korekt", komunikat);
            Assert.Equal(1, pozycje);
            Assert.Equal("0", Str("select cast(count(*) as varchar) from CZNaliczeniaMc where RodzajDokumentu='K' and Mc=3"));
        }

        [Fact]
        public void ZestawienieNaliczenZaMiesiacPokazujeLokale()
        {
            Srodowisko.Uruchom("Czynsze: Zestawienie naliczeń czynszów za mc", w =>
            {
                Okna.Kontrolka<TextBox>(w, "txtRok").Text = DateTime.Today.Year.ToString();
                Okna.Kontrolka<TextBox>(w, "txtMc").Text = "1";
                Klik(w, "btnOK");
            }, f =>
            {
                DataGridView g = Okna.Kontrolka<DataGridView>(f, "grid");
                Assert.Equal(3, g.Rows.Count);
                Assert.Equal(540m, Convert.ToDecimal(g.Rows[0].Cells["WartoscBrutto"].Value));
                f.Close();
            });
        }
    }
}
