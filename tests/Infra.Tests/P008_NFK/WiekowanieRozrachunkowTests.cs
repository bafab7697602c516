using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Formy;
using Infra.NFK.Rozrachunki.WiekowanieRozrachunkow;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Wiekowanie rozrachunków (wzorzec WIEK-KTH): należności kontrahenta (termin zapłaty 14 dni od dokumentu) po
    /// terminie w przedziałach 1-30 i od 31 dni, w terminie, częściowo zapłacona; zobowiązanie dostawcy; sumy wg kontrahentów.
    /// </summary>
    [Collection("Rozrachunki")]
    public class WiekowanieRozrachunkowTests
    {
        /// <summary>Przedziały wiekowania okna (od - do dni; null: bez końca)</summary>
        internal static void Przedzialy(Control uc, params (int od, int? doDni)[] przedzialy)
        {
            var tabela = (DSWiekowanieRozrachunkow.OkresyDataTable)((DataView)((BindingSource)uc.Controls.Find("dgOkresy", true).Single().GetType()
                .GetProperty("DataSource").GetValue(uc.Controls.Find("dgOkresy", true).Single())).List).Table;
            tabela.Clear();
            foreach (var p in przedzialy)
            {
                var w = tabela.NewOkresyRow();
                w.WartoscOd = p.od;
                if (p.doDni.HasValue) w.WartoscDo = p.doDni.Value; else w.SetWartoscDoNull();
                tabela.AddOkresyRow(w);
            }
        }

        /// <summary>Waluta rozliczenia raportu (null: PLN przeliczeniowe)</summary>
        internal static void Waluta(Form f, string kod)
        {
            var cmb = Okna.Kontrolka<ComboBox>(f, "cmbWalutaRozliczeniowa");
            cmb.SelectedIndex = cmb.Items.Cast<Infra.Typy.KodOpis>().ToList().FindIndex(w => w.Kod == kod);
        }

        /// <summary>
        /// "Wiekowanie rozrachunków" wzorcem WIEK-KTH w PLN na 30.06 (stan na 31.12) z podziałem (0: dni, 1: miesiące) na
        /// przedziały po terminie (w terminie: jeden, od 0); wiersze wydruku albo (z krokami) okna błędu
        /// </summary>
        static DataRow[] Wiekuj(int podzial, (int od, int? doDni)[] przeterminowane, params Action<Form>[] bledy)
        {
            int rok = DateTime.Today.Year;
            DataRow[] wiersze = null;
            var kroki = new List<Action<Form>> { f =>
            {
                Waluta(f, "PLN");
                Okna.Kontrolka<InfraC1Combo>(f, "cmbWzorzecKartoteki").SelectedValue = "G|WIEK-KTH";
                Okna.Kontrolka<InfraDateEdit>(f, "ideStanNaDzien").Value = new DateTime(rok, 12, 31);
                Okna.Kontrolka<InfraDateEdit>(f, "ideWiekowanieNaDzien").Value = new DateTime(rok, 6, 30);
                Okna.Kontrolka<ComboBox>(f, "cmbPodzialNaOkresy").SelectedIndex = podzial;
                Przedzialy(Okna.Kontrolka<UcPodzialNaOkresy>(f, "ucPodzialNaOkresyPrzeterminowane"), przeterminowane);
                Przedzialy(Okna.Kontrolka<UcPodzialNaOkresy>(f, "ucPodzialNaOkresyWTerminie"), (0, null));
                Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick();
                f.Close();
            } };
            if (bledy.Length > 0)
                kroki.AddRange(bledy);
            else
                kroki.Add(wydruk =>
                {
                    wiersze = Okna.Kontrolka<DataGridView>(wydruk, "grid").Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row).ToArray();
                    wydruk.Close();
                });
            Assert.True(Srodowisko.Uruchom("Wiekowanie rozrachunków", kroki.ToArray()));
            return wiersze;
        }

        static string Kwoty(DataRow r, params string[] kolumny) =>
            string.Join("|", kolumny.Select(k => r.IsNull(k) ? "-" : ((decimal)r[k]).ToString("0.00")));

        [Fact]
        public void WiekowanieNaleznosciIZobowiazanWgKontrahentow()
        {
            Kontrahent("TWK01", "Odbiorca Wiekowanie");
            Kontrahent("TWK02", "Dostawca Wiekowanie", "202");
            Dowod("TWK01", 1, 3, 2, "201-TWK01", "700", 1000m, "NA", "FV 1/03");   // termin 16.03: po terminie 106 dni
            Dowod("TWK01", 2, 6, 10, "201-TWK01", "700", 400m, "NA", "FV 2/06");   // termin 24.06: po terminie 6 dni
            Dowod("TWK01", 3, 6, 25, "201-TWK01", "700", 300m, "NA", "FV 3/06");   // termin 09.07: w terminie
            Dowod("TWK01", 4, 3, 20, "130", "201-TWK01", 600m, "ZR", "WB 4/03");
            Rozliczenie("TWK01", 4, 1, 600m, 3, 20);
            Dowod("TWK02", 1, 5, 5, "402", "202-TWK02", 700m, "ZO", "FZ 1/05");    // termin 19.05: po terminie 42 dni

            DataRow[] wiersze = Wiekuj(0, new (int, int?)[] { (1, 30), (31, null) });

            string[] kolumny = { "Fun310", "Fun320|0", "Fun320|1", "Fun330|0", "Fun410" };
            var pozycje = wiersze.Where(r => r["Fun110"] as string == "KTH-TWK01" && (int)r["CustPoziomSumy"] == 0).Select(r => Kwoty(r, kolumny)).OrderBy(s => s).ToArray();
            Assert.Equal(new[] { "-|-|-|-|-", "300,00|-|-|300,00|-", "400,00|-|400,00|-|-", "400,00|400,00|-|-|-" }, pozycje);
            // sumy kontrahentów: saldo należności = po terminie (1-30, od 31) + w terminie; zobowiązanie dostawcy
            Assert.Equal("1100,00|400,00|400,00|300,00|0,00", Kwoty(wiersze.Single(r => r["Fun110"] as string == "KTH-TWK01" && (int)r["CustPoziomSumy"] > 0), kolumny));
            Assert.Equal("0,00|0,00|0,00|0,00|700,00", Kwoty(wiersze.Single(r => r["Fun110"] as string == "KTH-TWK02" && (int)r["CustPoziomSumy"] > 0), kolumny));
        }

        /// <summary>
        /// Przedziały w miesiącach (po terminie do 1 miesiąca i dłużej, od dnia po dacie wiekowania wstecz); przedział po
        /// terminie od 0 dni jest niepoprawny (dzień wiekowania nie jest po terminie): błąd i wydruk przerwany
        /// </summary>
        [Fact]
        public void PrzedzialyWMiesiacachINiepoprawnyPrzedzial()
        {
            Kontrahent("TWK03", "Odbiorca Miesiace");
            Dowod("TWK03", 1, 3, 2, "201-TWK03", "700", 1000m, "NA", "FV 1/03");   // termin 16.03
            Dowod("TWK03", 2, 6, 10, "201-TWK03", "700", 400m, "NA", "FV 2/06");   // termin 24.06

            var suma = Wiekuj(1, new (int, int?)[] { (0, 1), (1, null) }).Single(r => r["Fun110"] as string == "KTH-TWK03" && (int)r["CustPoziomSumy"] > 0);
            Assert.Equal("1400,00|400,00|1000,00", Kwoty(suma, "Fun310", "Fun320|0", "Fun320|1"));

            Assert.Null(Wiekuj(0, new (int, int?)[] { (0, 30) },
                Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("Niepoprawny okres do wiekowania (nieterminowe, numer: 1)", t)),
                Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("Wydruk przerwany", t))));
        }
    }
}
