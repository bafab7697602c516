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
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static int Ile(string sql) => Baza.PolDajInt(sql);
        static void Sql(string sql) => Baza.PolBezW(sql);
        static void Klik(Form f, string przycisk) => Okna.K<Button>(f, przycisk).PerformClick();

        static void StawkiH()
        {
            Sql("delete from XSlOdsetek where RodzajStawek = 'H'");
            Sql("insert into XSlOdsetek (RodzajStawek, DataOd, Stawka) values ('H', '2000-01-01', 10)");
        }

        static DataTable Tabela(Form f, string siatka) => (DataTable)Okna.K<DataGridView>(f, siatka).DataSource;

        /// <summary>Należność 1000 zł z terminem płatności: na 73. dzień po terminie odsetki 1000 × 10% × 73/365 = 20,00 zł</summary>
        [Fact]
        public void SymulacjaOdsetek()
        {
            StawkiH();
            RozrachunkiTests.Kontrahent("PSM01", "Dłużnik odsetek");
            RozrachunkiTests.Dowod("PSM01", 1, 1, 10, "201-PSM01", "700", 1000m, "NA", "FV/PSM/1");
            DateTime termin = new DateTime(DateTime.Today.Year, 1, 24);
            decimal odsetki = -1;
            string suma = "";
            Srodowisko.Uruchom("Symulacja odsetek", f =>
            {
                Okna.K<TextBox>(f, "txtKonto").Text = "201-PSM01";
                Okna.K<DateTimePicker>(f, "dtpDataDo").Value = termin.AddDays(73);
                Okna.K<ComboBox>(f, "cmbRodzajStawek").Text = "H";
                Klik(f, "btnPokaz");
                var t = (DSWyborRDekret.FKRDekretyDataTable)Tabela(f, "dgvRozrachunki");
                odsetki = t.Single(r => r.DowodNr == "TPSM01-1").Odsetki;
                suma = Okna.K<Label>(f, "lblSuma").Text;
                f.Close();
            });
            Assert.Equal(20.00m, odsetki);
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
            RozrachunkiTests.Rozliczenie("PSM02", 2, 1, 500m, 5, 4);
            int rok = DateTime.Today.Year;
            decimal odsetki = -1;
            int dni = -1;
            Srodowisko.Uruchom("Symulacja odsetek wpłat nieterminowych", f =>
            {
                Okna.K<TextBox>(f, "txtKonto").Text = "201-PSM02";
                Okna.K<DateTimePicker>(f, "dtpDataOd").Value = new DateTime(rok, 1, 1);
                Okna.K<DateTimePicker>(f, "dtpDataDo").Value = new DateTime(rok, 12, 31);
                Okna.K<ComboBox>(f, "cmbRodzajStawek").Text = "H";
                Klik(f, "btnPokaz");
                var r = ((DSWyborRozliczenia.FKRDekretyRozliczeniaDataTable)Tabela(f, "dgvRozliczenia")).Single();
                odsetki = r.OdsetkiP;
                dni = r.DniZwloki;
                f.Close();
            });
            Assert.Equal(50, dni);
            Assert.Equal(6.85m, odsetki);
        }
    }
}
