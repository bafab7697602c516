using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK;
using Infra.NFK.PlanKont.ObrotySalda;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Zestawienia obrotów i sald (plan kont) i dzienniki na dowodach testowych: konta T801 i T802 (bilansowe, saldo po stronie wg znaku),
    /// bilans otwarcia 1000 (Wn T801 / Ma T802), w październiku 200 (Wn T801 / Ma T802), w listopadzie 50 (Wn T802 / Ma T801)
    /// </summary>
    public class ObrotySaldaTests : IDisposable
    {
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();
        readonly short rok;

        public ObrotySaldaTests()
        {
            rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=12", okres.okresO, DbType.Int16, 2);
            Dispose();
            foreach (var k in new[] { new[] { "T801", "Konto testowe Wn" }, new[] { "T802", "Konto testowe Ma" } })
                baza.PolBezW("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt) values (@0, @1, @2, 0, 'B', 'WM', true, false, 0)",
                    okres.okresO, DbType.Int16, 2, k[0], DbType.AnsiString, 4, k[1], DbType.AnsiString, k[1].Length);
            Dowod(0, "TOBR/BO", "T801", "T802", 1000m);
            Dowod(10, "TOBR/10", "T801", "T802", 200m);
            Dowod(11, "TOBR/11", "T802", "T801", 50m);
            // plan kont zestawień jest w pamięci procesu przez minutę od ostatniego użycia: bez kont testowych, gdy inny test go wczytał
            foreach (var klucz in System.Runtime.Caching.MemoryCache.Default.Select(p => p.Key).Where(x => x.StartsWith("CntrlObrotySalda|")).ToList())
                System.Runtime.Caching.MemoryCache.Default.Remove(klucz);
        }

        /// <summary>Zaksięgowany dowód rejestru PK01 z jednym dekretem, wypełniony jak dowód wprowadzony w programie</summary>
        void Dowod(int mies, string nr, string wn, string ma, decimal kwota, string status = "BK")
        {
            DateTime data = new DateTime(rok, Math.Max(mies, 1), 10);
            object[] k = { okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, nr, DbType.AnsiString, nr.Length, data, DbType.DateTime, 8,
                wn, DbType.AnsiString, wn.Length, ma, DbType.AnsiString, ma.Length, kwota, DbType.Decimal, 9, ++lp, DbType.Int32, 4, status, DbType.AnsiString, 2 };
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, SyDanych, SyRejestru, SyDokumentu, DowodStatus, DowodLpDz, DowodLpDzKolWpr, DowodDtSporzadzenia," +
                " DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, OperZatwierdzajacy," +
                " DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, Korekta, BzBo, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, 'NFK', 'PK01', 'PK', @9, @8, @8, @4, @4, @4, 'Dowód testowy', '', @7, @7, 'ADMIN', @4, 'ADMIN', @4, 'ADMIN', @4, false, '', false, false, 'ADMIN', @4)", k);
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DokLp, DekretLpDz, DekretDokNr, NrKsef, DekretDokDtWys, DekretTresc, DekretOpis," +
                " KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, @1, @2, @3, 1, 1, 1, @8, @3, '', @4, 'Dekret testowy', '', @5, @7, @6, @7)", k);
        }

        int lp;

        public void Dispose()
        {
            object[] k = { okres.okresO, DbType.Int16, 2 };
            baza.PolBezW("delete from FKDekretyWaluta where OkresO=@0 and DowodNr like 'TOBR/%'", k);
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr like 'TOBR/%'", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr like 'TOBR/%'", k);
            baza.PolBezW("delete from XTPKOpis where OkresO=@0 and Konto like 'T80%'", k);
            baza.PolBezW("delete from XTPKZnacznikiCAS where OkresO=@0 and Konto like 'T80%'", k);
            baza.PolBezW("delete from XSlZnacznikiCAS where OkresO=@0 and ZnacznikCAS like 'TCIT%'", k);
            baza.PolBezW("delete from FKObrotySaldaWzorceSzablony where OkresO=@0 and WzrObrSaldaSymb like 'TWZR%'", k);
            baza.PolBezW("delete from FKObrotySaldaWzorce where OkresO=@0 and WzrObrSaldaSymb like 'TWZR%'", k);
            baza.PolBezW("delete from FKWyborDokDef where OkresO=@0 and WyborDokSymbDef like 'TWD%'", k);
            baza.PolBezW("delete from FKWyborDokWyk where OkresO=@0 and WyborDokSymbDef like 'TWD%'", k);
        }

        static string Kwoty(KontaDoZestObrotySalda k) =>
            k.KontoTPK + ":" + string.Join(";", k.Kwoty.OrderBy(x => x.NrKolWiersza).Select(x => x.KwotaZest1.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));

        /// <summary>
        /// "Plan kont - obroty i salda" za listopad wg wzorca FK-OBR-01 dla dwóch kont wpisanych w panelu wyboru kont: tylko te konta
        /// (i wiersze sum) z kolumnami BO Wn/Ma, obroty miesiąca Wn/Ma, obroty narastająco bez BO Wn/Ma, saldo narastająco z BO Wn/Ma,
        /// każda kwota z dowodów testowych
        /// </summary>
        [Fact]
        public void ObrotyISaldaMiesiacaWgWzorca()
        {
            var dane = ObrotySalda("Plan kont - obroty i salda", "G|FK-OBR-01", "T801", "T802").Dane.Where(k => !k.CzyRoboczyWierszSumy).ToArray();
            Assert.Equal(new[] { "T801:1000.00;0.00;0.00;50.00;200.00;50.00;1150.00;0.00", "T802:0.00;1000.00;50.00;0.00;50.00;200.00;0.00;1150.00" },
                dane.OrderBy(k => k.KontoTPK).Select(Kwoty).ToArray());
            // kolumna "Konto" siatki nazywa konto każdego wiersza
            Assert.Equal(new[] { "T801=T801", "T802=T802" }, kolumnaKonto);
        }

        /// <summary>
        /// "Plan kont - obroty i salda" za listopad (FK-OBR-01) z kontem kontrahenta pod syntetyką 201 z danych startowych (faktury Wn 1000
        /// i 300, zapłata Ma 400): konto kontrahenta z obrotami i saldem końcowym Wn 900, konto 201 z obrotami swoich analityk
        /// </summary>
        [Fact]
        public void ObrotyISaldaKontaAnalitycznego()
        {
            RozrachunkiTests.Kontrahent("TOB01", "Kontrahent obrotów");
            Dowod(11, "TOBR/RK1", "201-TOB01", "T802", 1000m);
            Dowod(11, "TOBR/RK2", "T801", "201-TOB01", 400m);
            Dowod(11, "TOBR/RK3", "201-TOB01", "T802", 300m);
            var dane = ObrotySalda("Plan kont - obroty i salda", "G|FK-OBR-01", "201").Dane.Where(k => !k.CzyRoboczyWierszSumy).ToArray();
            // kolumny 3-8: obroty listopada, narastająco bez BO, saldo narastająco z BO (Wn, Ma)
            Func<KontaDoZestObrotySalda, int, decimal> kwota = (k, kol) => k.Kwoty.SingleOrDefault(x => x.NrKolWiersza == kol)?.KwotaZest1 ?? 0;
            Assert.Equal(new[] { 1300m, 400m, 1300m, 400m, 900m, 0m }, Enumerable.Range(3, 6).Select(kol => kwota(dane.Single(k => k.KontoTPK == "201-TOB01"), kol)));
            // 201: BO, obroty miesiąca i narastająco - suma analityk, saldo końcowe z nich
            var syntetyka = dane.Single(k => k.KontoTPK == "201");
            var analityki = dane.Where(k => k.KontoTPK.StartsWith("201-")).ToArray();
            Assert.Equal(Enumerable.Range(1, 6).Select(kol => analityki.Sum(k => kwota(k, kol))), Enumerable.Range(1, 6).Select(kol => kwota(syntetyka, kol)));
            Assert.True(kwota(syntetyka, 3) >= 1300m);
            Assert.Equal(kwota(syntetyka, 1) + kwota(syntetyka, 5) - kwota(syntetyka, 2) - kwota(syntetyka, 6), kwota(syntetyka, 7) - kwota(syntetyka, 8));
        }

        /// <summary>
        /// Dekret walutowy w listopadzie: Wn T804 (konto walutowe w EUR) 120 EUR = 510 zł / Ma T802. "Plan kont - obroty i salda" ma w obrotach
        /// miesiąca Wn T804 kwotę dekretu w złotych, a suma kont bilansowych się bilansuje
        /// </summary>
        [Fact]
        public void ObrotyISaldaDekretuWalutowego()
        {
            baza.PolBezW("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt, Walutowe, SyWaluty)" +
                " values (@0, 'T804', 'Rachunek walutowy testowy', 0, 'B', 'WM', true, false, 0, true, 'EUR')", okres.okresO, DbType.Int16, 2);
            Dowod(11, "TOBR/W11", "T804", "T802", 510m);
            baza.PolBezW("insert into FKDekretyWaluta (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretKwotaWalWN, SyWalWN, KursWN, KursJednPrzelWN)" +
                " values (@0, @1, 11, 'TOBR/W11', 1, 1, 120, 'EUR', 4.25, 1)", okres.okresO, DbType.Int16, 2, rok, DbType.Int16, 2);
            var dane = ObrotySalda("Plan kont - obroty i salda", "G|FK-OBR-01", "T801", "T802", "T804").Dane;
            Assert.Equal("T804:510.00;0.00;510.00;0.00;510.00;0.00", Kwoty(dane.Single(k => k.KontoTPK == "T804")));
            // obroty miesiąca (kolumny 3 i 4) kont zestawienia: Wn = Ma
            Func<int, decimal> suma = kol => dane.Where(k => !k.CzyRoboczyWierszSumy).SelectMany(k => k.Kwoty).Where(x => x.NrKolWiersza == kol).Sum(x => x.KwotaZest1);
            Assert.Equal(new[] { 560m, 560m }, new[] { suma(3), suma(4) });
        }

        /// <summary>
        /// Wpisuje konta w siatce panelu wyboru kont jak użytkownik: w wierszu nowym rodzaj L, w kolumnie "Konto" konto,
        /// po czym przechodzi do następnego wiersza nowego
        /// </summary>
        internal static void WpiszKonta(Form f, params string[] konta)
        {
            var g = Okna.Kontrolka<UcWyborKontPanel>(f, "ucWyborKontPanel1").Controls.OfType<DataGridView>().Single();
            foreach (string konto in konta)
            {
                int w = g.NewRowIndex;
                foreach (var (kolumna, tekst) in new[] { ("WyborKontRodzDef", "L"), ("WyborKontKontoZTpk", konto) })
                {
                    g.CurrentCell = g.Rows[w].Cells[kolumna];
                    g.BeginEdit(true);
                    g.EditingControl.Text = tekst;
                }
                g.CurrentCell = g.Rows[g.NewRowIndex].Cells[0];
            }
        }

        /// <summary>
        /// Zestawienia 02 i 03 otwierają się z wzorcem z wartości domyślnych swojej funkcji (02: FK-OBR-02 - obroty narastająco
        /// z BO i saldo końcowe; 03: FK-OBR-01) i liczą go za listopad
        /// </summary>
        [Theory]
        [InlineData("Plan kont - obroty i salda 02", "G|FK-OBR-02", "T801:1200.00;50.00;1150.00;0.00")]
        [InlineData("Plan kont - obroty i salda 03", "G|FK-OBR-01", "T801:1000.00;0.00;0.00;50.00;200.00;50.00;1150.00;0.00")]
        public void ObrotyISaldaWgWzorcaFunkcji(string funkcja, string wzorzec, string t801)
        {
            var (dane, wybrany) = ObrotySalda(funkcja, null);
            Assert.Equal(wzorzec, wybrany);
            Assert.Equal(t801, Kwoty(dane.Single(k => k.KontoTPK == "T801")));
        }

        /// <summary>
        /// "Plan kont - obroty i salda wg znaczników CIT" za listopad (znacznik nr 1): T801 ze znacznikiem ostatniego poziomu TCIT1
        /// pod wierszem znacznika z tymi samymi kwotami; T802 ma TCIT1 tylko jako znacznik nr 2, więc stoi w grupie "Do uzupełnienia"
        /// </summary>
        [Fact]
        public void ObrotyISaldaWgZnacznikowCit()
        {
            object[] o = { okres.okresO, DbType.Int32, 4 };
            baza.PolBezW("insert into XSlZnacznikiCAS (OkresO, PoziomZnaczCAS, ZnacznikCAS, NazwaZnacznika, NazwaOstPoziom, CzyOstatniPoziom, StronaSalda, RdZnaczCAS)" +
                " values (@0, 0, 'TCIT1', 'Przychody testowe', 'Przychody testowe', true, 'WM', 'CIT')", o);
            baza.PolBezW("insert into XTPKZnacznikiCAS (OkresO, Konto, NrZnacznika, ZnacznikCAS, JakieSaldo) values (@0, 'T801', '1', 'TCIT1', 'W'), (@0, 'T802', '2', 'TCIT1', 'M')", o);
            string[] wiersze = null;
            Srodowisko.Uruchom("Plan kont - obroty i salda wg znaczników CIT", f =>
            {
                var m = Okna.Kontrolka<ComboBox>(f, "cmbOkresMiesiac");
                m.SelectedIndex = Enumerable.Range(0, m.Items.Count).Single(i => m.Items[i] is DataRowView r && Convert.ToInt32(r["Rok"]) == rok && Convert.ToInt32(r["Mies"]) == 11);
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                wiersze = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dg").Rows.Cast<C1.Win.C1FlexGrid.Row>().Select(r => r.DataSource).OfType<KontaDoZestObrotySalda>()
                    .Where(k => k.WyborKontoPrezentacja.StartsWith("TCIT") || k.KontoTPK.StartsWith("T80")).Select(k => k.WyborKontoPrezentacja + "=" + Kwoty(k)).ToArray();
                f.Close();
            });
            Assert.Equal(new[] { "Do uzupełnienia-T802=T802:0.00;1000.00;50.00;0.00;50.00;200.00;0.00;1150.00",
                "TCIT1=TCIT1:1000.00;0.00;0.00;50.00;200.00;50.00;1150.00;0.00", "TCIT1-T801=T801:1000.00;0.00;0.00;50.00;200.00;50.00;1150.00;0.00" }, wiersze);
        }

        /// <summary>
        /// "Plan kont - obroty i salda wg obiektów" za listopad, słownik obiektów z wartości domyślnych funkcji (KONTR): konto T803 ma
        /// analityki słownika KONTR (konto definicyjne T803-KONTR); każdy obiekt (K001: 300 Wn w październiku, K002: 20 Wn w listopadzie)
        /// ma wiersz nagłówka, konto T803 i swoją analitykę z kwotami kolumn wzorca FK-OBROB-01 (nr kolumny=kwota, bez kolumn pustych);
        /// konta bez słownika (T802) nie wchodzą
        /// </summary>
        [Fact]
        public void ObrotyISaldaWgObiektow()
        {
            foreach (var (konto, nazwa, poziom, slownik, status) in new[] { ("T803", "Konto testowe obiektów", 0, "", 0), ("T803-KONTR", "Kontrahenci", 1, "KONTR", -1),
                ("T803-K001", "Kontrahent testowy 1", 1, "KONTR", 0), ("T803-K002", "Kontrahent testowy 2", 1, "KONTR", 0) })
                baza.PolBezW("insert into XTPKOpis (OkresO, Konto, NzKonta, Poziom, TpKonta, StronaSalda, SySlow, Ksiegowalny, Rozrachunkowe, StatusDopisaniaInt) values (@0, @1, @2, @3, 'B', 'WM', @4, @5, false, @6)",
                    okres.okresO, DbType.Int16, 2, konto, DbType.AnsiString, konto.Length, nazwa, DbType.AnsiString, nazwa.Length, poziom, DbType.Int16, 2,
                    slownik, DbType.AnsiString, Math.Max(1, slownik.Length), poziom > 0, DbType.Boolean, 1, status, DbType.Int32, 4);
            Dowod(10, "TOBR/OB1", "T803-K001", "T802", 300m);
            Dowod(11, "TOBR/OB2", "T803-K002", "T802", 20m);
            var (dane, _) = ObrotySalda("Plan kont - obroty i salda wg obiektów", null);
            Func<KontaDoZestObrotySalda, string> kwoty = k => k.WyborKontoPrezentacja + ":" + string.Join(";", k.Kwoty.OrderBy(x => x.NrKolWiersza)
                .Select(x => x.NrKolWiersza + "=" + x.KwotaZest1.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
            string k001 = "5=300.00;6=0.00;7=300.00;8=0.00", k002 = "3=20.00;4=0.00;5=20.00;6=0.00;7=20.00;8=0.00";
            Assert.Equal(new[] { "K001:" + k001, "K001-T803:" + k001, "K001-T803-K001:" + k001, "K002:" + k002, "K002-T803:" + k002, "K002-T803-K002:" + k002 },
                dane.Where(k => k.KontoTPK.StartsWith("T803") || k.KontoTPK == "K001" || k.KontoTPK == "K002").Select(kwoty).ToArray());
        }

        /// <summary>
        /// Wzorzec prezentacji operatora zapisany tak, jak program zapisuje wzorce (kolumny: BO Wn, obroty miesiąca Ma, saldo narastająco
        /// z BO Wn), wybrany w "Plan kont - obroty i salda" daje kolumny równe tym samym kolumnom FK-OBR-01; wybrany ponownie - to samo
        /// </summary>
        [Fact]
        public void WzorzecOperatoraZapisanyIWybranyPonownie()
        {
            var wzorzec = new FKObrotySaldaWzorce(okres.okresO, "ADMIN", "TWZR-01", 'K', RodzajRaportuEnum.Kolumny.DajKod()[0], OkresRaportuEnum.DlaRaportu.DajKod()[0],
                "Wzorzec testowy", "", false, "ADMIN", DateTime.Now, "ADMIN", DateTime.Now);
            string[] funkcje = { "BOSaldoWN", "ObrotyMAMc", "SaldoNarastWNzBO" };
            new CntrlZarzadzanieRaportami(Srodowisko.Upr, okres).DopiszWzorzecWydrukow(wzorzec, funkcje.Select((f, i) =>
                new FKObrotySaldaWzorceSzablony(okres.okresO, "ADMIN", "TWZR-01", i + 1, f, "ADMIN", DateTime.Now, "ADMIN", DateTime.Now)).ToArray());
            for (int raz = 0; raz < 2; raz++)
                Assert.Equal("T801:1000.00;50.00;1150.00", Kwoty(ObrotySalda("Plan kont - obroty i salda", "P|TWZR-01").Dane.Single(k => k.KontoTPK == "T801")));
        }

        /// <summary>
        /// Definicja wyboru dokumentów operatora zapisana, zmieniona, skopiowana pod innym symbolem i usunięta tak, jak robi to okno definicji
        /// (FrmWybDok): zmiana zastępuje jej pozycje, kopia ma pozycję źródła, usunięcie usuwa pozycje
        /// </summary>
        [Fact]
        public void DefinicjaWyboruDokumentowZmianaKopiaIUsuniecie()
        {
            var cntrl = new CntrlZarzadzanieRaportami(Srodowisko.Upr, okres);
            var ds = new DSWybDok();
            var wyk = ds.FKWyborDokWyk.AddFKWyborDokWykRow((short)okres.okresO, "ADMIN", "TWD-01", "Wybór testowy", "", "R", false, "ADMIN", DateTime.Now, "ADMIN", DateTime.Now);
            ds.FKWyborDokDef.AddFKWyborDokDefRow(wyk.OkresO, "ADMIN", "TWD-01", "R", 1, "+", "L", "PK01", "", "", "", "ADMIN", DateTime.Now, "ADMIN", DateTime.Now, "", "", "", "", "", "");
            cntrl.DopiszWybDokWykazIDef(ds);
            cntrl.ZmienWybDokWykazIDef(ds);
            var kopia = FKWyborDokWyk.DataRow2FKWyborDokWyk(wyk);
            kopia.wyborDokSymbDef = "TWD-02";
            cntrl.KopiujWybDokWykaz(FKWyborDokWyk.DataRow2FKWyborDokWyk(wyk), kopia);
            cntrl.UsunWybDokWykaz(FKWyborDokWyk.DataRow2FKWyborDokWyk(wyk));
            Assert.Equal("TWD-02 ADMIN", baza.PolDajStr("select string_agg(WyborDokSymbDef || ' ' || Operator, ',') from FKWyborDokDef where OkresO=@0 and WyborDokSymbDef like 'TWD%'", okres.okresO, DbType.Int16, 2));
        }

        /// <summary>Teksty kolumny "Konto" siatki ostatniego zestawienia (konto=tekst) dla kont testowych T80*</summary>
        string[] kolumnaKonto;

        /// <summary>Zestawienie obrotów i sald funkcji za listopad (konta: wpisane w panelu wyboru kont); wzorzec null: ten, z którym okno się otworzyło</summary>
        (KontaDoZestObrotySalda[] Dane, string Wzorzec) ObrotySalda(string funkcja, string wzorzec, params string[] konta)
        {
            KontaDoZestObrotySalda[] dane = null;
            string wybrany = null;
            Srodowisko.Uruchom(funkcja, f =>
            {
                var wzorce = Okna.Kontrolka<ComboBox>(f, "cmbWzorzecPrezentacji");
                if (wzorzec != null)
                    wzorce.SelectedItem = wzorce.Items.Cast<Infra.Typy.KodOpis>().Single(w => w.Kod == wzorzec);
                wybrany = ((Infra.Typy.KodOpis)wzorce.SelectedItem).Kod;
                var miesiace = Okna.Kontrolka<ComboBox>(f, "cmbOkresMiesiac");
                miesiace.SelectedItem = miesiace.Items.Cast<Infra.Typy.RokMiesiac>().Single(m => m.Rok == rok && m.Miesiac == 11);
                WpiszKonta(f, konta);
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                dane = ((FrmObrotySalda)f).Dane;
                var g = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(f, "dg");
                kolumnaKonto = Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed)
                    .Where(w => g.Rows[w].DataSource is KontaDoZestObrotySalda k && !k.CzyRoboczyWierszSumy && k.KontoTPK.StartsWith("T80"))
                    .Select(w => ((KontaDoZestObrotySalda)g.Rows[w].DataSource).KontoTPK + "=" + g.GetDataDisplay(w, "KontoKonto")).OrderBy(t => t).ToArray();
                f.Close();
            });
            return (dane, wybrany);
        }

        /// <summary>
        /// "Przeglądanie obrotów" konta T801 wpisanego w panelu wyboru kont: obroty Wn/Ma miesięcy (BO w wierszu miesiąca 0),
        /// saldo narastająco i wiersz "Ogółem"
        /// </summary>
        [Fact]
        public void PrzegladanieObrotowKontaMiesiacami()
        {
            Infra.NFK.PlanKont.ObrotySalda.PrzegladanieObrotow.DSPrzegladanieObrotow dane = null;
            Srodowisko.Uruchom("Przeglądanie obrotów", f =>
            {
                WpiszKonta(f, "T801");
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                dane = ((Infra.NFK.PlanKont.ObrotySalda.PrzegladanieObrotow.FrmPrzegladanieObrotow)f).Dane;
                f.Close();
            });
            Func<decimal, string> k = x => x.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
            var wiersze = dane.PrzegladanieObrotow.Where(r => r.ObrotyWN != 0 || r.ObrotyMA != 0 || r.CzySuma).ToList();
            Assert.Equal(new[] { "1000.00;0.00;1000.00", "200.00;0.00;1200.00", "0.00;50.00;1150.00", "1200.00;50.00;1150.00" },
                wiersze.Select(r => k(r.ObrotyWN) + ";" + k(r.ObrotyMA) + ";" + k(r.SumaZestawienie)).ToArray());
            Assert.Equal("Ogółem", wiersze.Last().Opis);
        }

        /// <summary>
        /// "Dziennik raporty: FKEWDziennik-01": dziennik dekretów października - listopada z dekretami dowodów testowych (kolumny wzorca
        /// DZ-DEKRETY: nr dowodu, konto i kwota Wn, konto i kwota Ma), bez bilansu otwarcia (miesiąc 0, poza okresem); wydruk (język z okna wyboru: domyślny polski) pokazuje te same dekrety
        /// </summary>
        [Fact]
        public void DziennikDekretowIWydruk()
        {
            string[] naWydruku = null;
            var dekrety = Dziennik("Dziennik raporty: FKEWDziennik-01", f => Okna.Kontrolka<Button>(f, "btnDrukuj").PerformClick(), Okna.Odpowiedz(DialogResult.OK), wydruk =>
            {
                var g = Okna.Kontrolka<DataGridView>(wydruk, "grid");
                naWydruku = g.Rows.Cast<DataGridViewRow>().Select(r => ((DataRowView)r.DataBoundItem).Row)
                    .Where(r => r.Table.Columns.Contains("DowodNr") && r["DowodNr"].ToString().StartsWith("TOBR/")).Select(r => r["DowodNr"].ToString()).ToArray();
                wydruk.Close();
            });
            Assert.Equal(new[] { "TOBR/10|T801|200.00|T802|200.00", "TOBR/11|T802|50.00|T801|50.00" }, dekrety);
            Assert.Equal(new[] { "TOBR/10", "TOBR/11" }, naWydruku);
        }

        /// <summary>"Dziennik raporty: FKEWDziennik-02": dziennik zaksięgowanych - dowód zbilansowany, jeszcze niezaksięgowany, nie wchodzi</summary>
        [Fact]
        public void DziennikZaksiegowanychBezDowodowNiezaksiegowanych()
        {
            Dowod(11, "TOBR/NZ", "T801", "T802", 7m, "B");
            Assert.Equal(new[] { "TOBR/10|T801|200.00|T802|200.00", "TOBR/11|T802|50.00|T801|50.00" }, Dziennik("Dziennik raporty: FKEWDziennik-02", f => { }));
        }

        /// <summary>Dekrety dowodów testowych października i listopada pokazane przez dziennik funkcji (nr|konto Wn|kwota Wn|konto Ma|kwota Ma), po miesiącach</summary>
        string[] Dziennik(string funkcja, Action<Form> poPokazaniu, params Action<Form>[] dalej)
        {
            Infra.NFK.Dzienniki.DSDzienniki ds = null;
            Srodowisko.Uruchom(funkcja, new Action<Form>[] { f =>
            {
                // październik - listopad: tylko miesiące dowodów testowych (inne testy księgują w innych miesiącach)
                foreach (var (nazwa, mies) in new[] { ("cmbOkresDo", 11), ("cmbOkresOd", 10) })
                {
                    var c = Okna.Kontrolka<ComboBox>(f, nazwa);
                    c.SelectedIndex = Enumerable.Range(0, c.Items.Count).Single(i => c.Items[i] is DataRowView r && Convert.ToInt32(r["Rok"]) == rok && Convert.ToInt32(r["Mies"]) == mies);
                }
                Okna.Kontrolka<Button>(f, "btnPokaz").PerformClick();
                ds = ((Infra.NFK.Dzienniki.UCGridDzienniki)Okna.Kontrolka<Control>(f, "dgDekrety")).DataSet;
                poPokazaniu(f);
                f.Close();
            } }.Concat(dalej).ToArray());
            Func<object, string> pierwszaLinia = w => w.ToString().Split('\n')[0].Trim();
            return ds.Dekrety.Select("CustPoziomSumy = 0 AND DowodNr LIKE 'TOBR/%'", "Mies")
                .Select(r => r["c2"] + "|" + pierwszaLinia(r["c5"]) + "|" + ((decimal)r["c6"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "|" +
                    pierwszaLinia(r["c7"]) + "|" + ((decimal)r["c8"]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
        }
    }
}
