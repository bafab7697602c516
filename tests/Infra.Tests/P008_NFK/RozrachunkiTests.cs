/*
 * Checks settlements between invoices and payments on contractor accounts through the settlement
 * windows, starting from rows written straight into the tables. Kontrahent recreates an analytic
 * account 201-{kth} in dictionary KTH and clears its test vouchers and settlements. Dowod books a
 * one-decree voucher with its settlement row, Rozliczenie stores a settlement the way the matching
 * window does, and Saldo reads a remaining balance. Kliknij, Klawisz and Wiersz let a test act on
 * the grids the way a user would: the pointer over a cell and mouse or key events raised on the
 * grid's inner view. Other test classes reuse these helpers through internal static members.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Infra.NFK;
using Infra.NFK.Rozrachunki;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Rozrachunki: uzgadnianie kontrahenta (rozliczenie faktury zapłatami częściową i pełną, cofanie rozliczeń),
    /// uzgadnianie wielu kontrahentów. Dekrety rozrachunkowe wprowadzone jako wiersze dowodów w kształcie schematu
    /// (FKDowNag, FKDekrety, FKRDekrety) na kontach analitycznych kontrahentów słownika KTH.
    /// </summary>
    [Collection("Rozrachunki")]
    public class RozrachunkiTests
    {
        /// <summary>
        /// The statement runs without reading results. All helper SQL is built by pasting values,
        /// so the values must not contain quotes.
        /// </summary>
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        /// <summary>
        /// Reads the first cell of the first row. It throws when there is no row, and on NULL, e.g.
        /// a sum over no rows.
        /// </summary>
        static decimal Kwota(string sql) => Convert.ToDecimal(Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql).Rows[0][0]);
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        /// <summary>Kontrahent słownika KTH z kontem analitycznym 201-{kth} (okres 1, saldo po stronie wg znaku) bez dekretów i rozliczeń</summary>
        internal static void Kontrahent(string kth, string nazwa, string syntetyka = "201")
        {
            string konto = syntetyka + "-" + kth;
            // Settlements are removed from both the stored table and the temporary one, so a
            // window may not find stale pairs.
            Sql("delete from FKRDekretyRozliczenia where OstatnieKonto = '" + konto + "'");
            Sql("delete from FKRDekretyRozliczeniaTemp where OstatnieKonto = '" + konto + "'");
            // Only vouchers named T{kth}-… are removed. Vouchers generated by the program for the
            // account stay, which is why RozniceKursoweTests deletes by account first.
            foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                Sql("delete from " + t + " where DowodNr like 'T" + kth + "-%'");
            Sql("delete from XTPKOpis where OkresO = 1 and Konto = '" + konto + "'");
            // If the contractor already exists in the dictionary, on conflict do nothing keeps it,
            // and its name is not updated.
            Sql("insert into XSlKth (SySlow, SyKth, NaSkrKth, NaKth1) values ('KTH', '" + kth + "', '" + nazwa + "', '" + nazwa + "') on conflict do nothing");
            // The account is recreated as a bookable settlement account under the given synthetic
            // account, with kind R, balance side WM and analytic KTH/{kth}.
            Sql("insert into XTPKOpis (OkresO, Konto, KontoParent, NzKonta, Poziom, TpKonta, Ksiegowalny, Rozrachunkowe, RodzRozrach, SySlow, Analityka, " +
                "StatusDopisaniaInt, StronaSalda, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (1, '" + konto + "', '" + syntetyka + "', '" + nazwa + "', 1, 'B', true, true, 'R', " +
                "'KTH', '" + kth + "', 0, 'WM', 'ADMIN', now(), 'ADMIN', now())");
        }

        /// <summary>
        /// Dowód zaksięgowany z jednym dekretem: konto WN / konto MA na kwotę; rozrachunek na koncie kontrahenta
        /// (strona, na której jest konto 201-…/202-…) z rodzajem transakcji (NA należność, ZO zobowiązanie, ZR zapłata)
        /// </summary>
        internal static void Dowod(string kth, int nr, int mies, int dzien, string kontoWN, string kontoMA, decimal kwota, string syRozrachTran, string dokNr)
        {
            // The voucher number for kth TR001 and nr 1 is TTR001-1. Wiersz, Saldo and the
            // settlement names all look vouchers up by this text.
            string dowodNr = "T" + kth + "-" + nr;
            int rok = DateTime.Today.Year;
            // All dates fall in the current year, e.g. mies 3 and dzien 2 give 'year-03-02'.
            string data = "'" + rok + "-" + mies.ToString("00") + "-" + dzien.ToString("00") + "'";
            string k = kwota.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The header is written as booked (BK) in register PK01, with equal WN and MA totals.
            Sql("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, DowodStatus, SyRejestru, SyDokumentu, DowodDtSporzadzenia, DowodDtOperacji, DowodDtWpisuWKsiegach, " +
                "DowodTresc, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, TrybEdycji, Korekta, BzBo, Oper, DataCzas) values (1, " + rok + ", " + mies + ", '" + dowodNr + "', 'BK', 'PK01', 'PK', " +
                data + ", " + data + ", " + data + ", '" + dokNr + "', " + k + ", " + k + ", 'ADMIN', now(), false, false, false, 'ADMIN', now())");
            Sql("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretDokNr, DekretDokDtWys, DekretTresc, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA, " +
                "PodatekWN, PodatekMA, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (1, " + rok + ", " + mies + ", '" + dowodNr + "', 1, 1, '" + dokNr + "', " + data + ", '" + dokNr + "', '" + kontoWN + "', " + k + ", '" +
                kontoMA + "', " + k + ", '0', '0', 'ADMIN', now(), 'ADMIN', now())");
            // The contractor side is found by the hyphen: "201-TR001" on WN makes it WN, while
            // "130" on WN makes it MA. So only the contractor account may contain a hyphen.
            bool wn = kontoWN.Contains("-");
            string konto = wn ? kontoWN : kontoMA;
            // The new settlement starts open (N) with the whole amount in both PLN and currency
            // balances on the contractor side. The due date is 14 days after the voucher date, and
            // NrPary is the document number.
            Sql("insert into FKRDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, StatusR, StatusWalR, SaldoRozlWN, SaldoRozlMA, SaldoRozlWalWN, SaldoRozlWalMA, " +
                "SyWalRozl, SyRozrachTran, NrPary, DekretTermZapl, DekretDtZaplaty, OstatnieKonto, OstatniOkresO, KontoDataDo, OperZaloz, Oper, DataCzas) values (1, " + rok + ", " + mies + ", '" + dowodNr + "', 1, 1, '" +
                (wn ? "WN" : "MA") + "', 1, 'N', 'N', " + (wn ? k : "0") + ", " + (wn ? "0" : k) + ", " + (wn ? k : "0") + ", " + (wn ? "0" : k) + ", 'PLN', '" + syRozrachTran + "', '" + dokNr + "', " +
                data + "::timestamp + interval '14 days', " + data + ", '" + konto + "', 1, '" + rok + "-12-31', 'ADMIN', 'ADMIN', now())");
        }

        /// <summary>
        /// Rozliczenie zapisane tak jak zapisuje je uzgadnianie: pierwsza strona to zapłata (MA), druga (Rozl) należność (WN),
        /// kwota po stronie przeciwnej do należności; salda rozrachunków zmniejszone o kwotę, status R (rozliczony) lub C (częściowo)
        /// </summary>
        internal static void Rozliczenie(string kth, int nrZaplaty, int nrNaleznosci, decimal kwota, int mies, int dzien)
        {
            int rok = DateTime.Today.Year;
            string data = "'" + rok + "-" + mies.ToString("00") + "-" + dzien.ToString("00") + "'";
            string k = kwota.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // With kth TR002, payment 3 and invoice 1, the settlement is named TTR002-3/TTR002-1,
            // which CofanieWieluRozliczenKontrahenta finds by its ending.
            string zaplata = "T" + kth + "-" + nrZaplaty, naleznosc = "T" + kth + "-" + nrNaleznosci;
            // Both settled vouchers are looked up in month 3 whatever mies is, so they must be
            // dated in March. The amount goes to KwotaRozlMA and to its currency column.
            Sql("insert into FKRDekretyRozliczenia (OkresORozliczenia, RokRozliczenia, MiesRozliczenia, NrRozliczenia, OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, ZStrony, NrPozycjiRozr, " +
                "OkresORozl, RokRozl, MiesRozl, DowodNrRozl, NrPozycjiKsRozl, NrDekretuRozl, ZStronyRozl, NrPozycjiRozrRozl, KwotaRozlWN, KwotaRozlMA, KwotaRozlWalWN, KwotaRozlWalMA, " +
                "RodzajRozliczenia, RozliczDtSporzadzenia, RozliczDtOperacji, KursWzajemny, Archiwum, KontoDataDo, OstatniOkresO, OstatnieKonto, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (1, " +
                rok + ", " + mies + ", '" + zaplata + "/" + naleznosc + "', 1, " + rok + ", 3, '" + zaplata + "', 1, 1, 'MA', 1, 1, " + rok + ", 3, '" + naleznosc + "', 1, 1, 'WN', 1, 0, " + k + ", 0, " + k +
                ", 'RRN', " + data + ", " + data + ", 1, false, '" + rok + "-01-01', 1, '201-" + kth + "', 'ADMIN', now(), 'ADMIN', now())");
            // Both sides lose the amount. The CASE sees the balance from before the update: 300
            // paid against 800 leaves the invoice at 500 with status C, and the payment goes from
            // 300 to 0 with status R.
            foreach (var (dowod, strona) in new[] { (zaplata, "MA"), (naleznosc, "WN") })
                Sql("update FKRDekrety set SaldoRozl" + strona + " = SaldoRozl" + strona + " - " + k + ", SaldoRozlWal" + strona + " = SaldoRozlWal" + strona + " - " + k +
                    ", StatusR = case when SaldoRozl" + strona + " = " + k + " then 'R' else 'C' end, StatusWalR = case when SaldoRozl" + strona + " = " + k + " then 'R' else 'C' end where DowodNr = '" + dowod + "'");
        }

        /// <summary>
        /// Reads the remaining PLN balance of voucher T{kth}-{nr} on side WN or MA.
        /// </summary>
        internal static decimal Saldo(string kth, int nr, string strona) =>
            Kwota("select SaldoRozl" + strona + " from FKRDekrety where DowodNr = 'T" + kth + "-" + nr + "'");

        /// <summary>
        /// Calls the protected Control handler whose single parameter has exactly the type of e. So
        /// MouseEventArgs selects OnMouseDown(MouseEventArgs), and EventArgs.Empty selects
        /// OnClick(EventArgs). If no handler matches, GetMethod gives null and Invoke fails.
        /// </summary>
        static void Wywolaj(Control c, string metoda, EventArgs e) =>
            typeof(Control).GetMethod(metoda, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance, null, new[] { e.GetType() }, null)
                .Invoke(c, new object[] { e });

        /// <summary>
        /// Klika lewym przyciskiem myszy w środek komórki siatki, jak użytkownik (wskaźnik nad nią, zdarzenia myszy jej widoku): komórka musi
        /// być widoczna w oknie (kolumna wyświetlona, wiersz w polu widzenia)
        /// </summary>
        internal static void Kliknij(C1FlexGrid g, int wiersz, string kolumna)
        {
            // The flex grid must hold exactly one DataGridView, which receives the real input.
            var widok = g.Controls.OfType<DataGridView>().Single();
            int c = g.Cols[kolumna].Index;
            // The grid is scrolled to the cell, and events are pumped so that the view lays out
            // before its rectangle is read.
            g.ShowCell(wiersz, c);
            Application.DoEvents();
            // Flex rows count the fixed header row and view rows do not: flex row 1 with one fixed
            // row is view row 0.
            var p = widok.GetCellDisplayRectangle(c, wiersz - (g.Rows.Fixed > 0 ? 1 : 0), false);
            Assert.False(p.IsEmpty, "komórka " + kolumna + " wiersza " + wiersz + " niewidoczna");
            // The click point is the middle of the cell, in view coordinates.
            var mysz = new MouseEventArgs(MouseButtons.Left, 1, p.X + p.Width / 2, p.Y + p.Height / 2, 0);
            var poziomy = widok.Controls.OfType<HScrollBar>().FirstOrDefault(x => x.Visible);
            if (poziomy != null && mysz.Y >= poziomy.Top)
            {
                // komórka pod poziomym paskiem przewijania: użytkownik przewija do niej siatkę i klika ją (położenia
                // przewiniętych wierszy widok Mono nie podaje, więc klik trafia w komórkę wprost: bieżąca, klik w jej treść)
                widok.CurrentCell = widok[c, wiersz - (g.Rows.Fixed > 0 ? 1 : 0)];
                typeof(DataGridView).GetMethod("OnCellContentClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(widok, new object[] { new DataGridViewCellEventArgs(c, widok.CurrentCell.RowIndex) });
                return;
            }
            // wskaźnik myszy nad komórką (okno czyta jego położenie, HitTest())
            Cursor.Position = widok.PointToScreen(mysz.Location);
            // The handlers run in the order a real click produces: down, up, click, mouse click.
            Wywolaj(widok, "OnMouseDown", mysz);
            Wywolaj(widok, "OnMouseUp", mysz);
            Wywolaj(widok, "OnClick", EventArgs.Empty);
            Wywolaj(widok, "OnMouseClick", mysz);
        }

        /// <summary>Naciska klawisz w siatce (na bieżącej komórce), jak użytkownik</summary>
        internal static void Klawisz(C1FlexGrid g, Keys klawisz)
        {
            // The key goes to the current cell of the inner view, first down and then up.
            var widok = g.Controls.OfType<DataGridView>().Single();
            Wywolaj(widok, "OnKeyDown", new KeyEventArgs(klawisz));
            Wywolaj(widok, "OnKeyUp", new KeyEventArgs(klawisz));
        }

        /// <summary>Zaznacza pole wyboru w wierszu siatki kliknięciem w nie</summary>
        internal static void Zaznacz(C1FlexGrid g, int wiersz, string kolumna) => Kliknij(g, wiersz, kolumna);

        /// <summary>Wiersz siatki drzewa z rozrachunkiem dowodu (numer T{kth}-{nr})</summary>
        internal static int Wiersz(C1FlexGrid g, string kth, int nr) =>
            Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).First(r => (g.Rows[r].DataSource as DataRowView)?.Row is DSUzgadnianieRozrachunkow.FKRdekretyRow d && d.DowodNr == "T" + kth + "-" + nr);

        /// <summary>W oknie uzgadniania wybiera słownik KTH i kontrahenta</summary>
        internal static void WybierzKontrahenta(Form f, string kth)
        {
            var lista = Okna.Kontrolka<InfraC1Combo>(f, "cmbLista");
            // The list is bound through a BindingSource, and Find gives the index of the KTH row,
            // or -1 when the dictionary is missing.
            var bds = (BindingSource)lista.DataSource;
            lista.SelectedIndex = bds.Find("SySlow", "KTH");
            Okna.Kontrolka<InfraKthCombo>(f, "cmbAnalityka").WybierzKth("KTH", kth);
        }

        /// <summary>
        /// An invoice of 1000 is settled by payments of 600 and 400 in two saves.
        /// </summary>
        [Fact]
        public void UzgadnianieKontrahentaCzesciowoIWCalosci()
        {
            Kontrahent("TR001", "Odbiorca Testowy");
            Dowod("TR001", 1, 3, 2, "201-TR001", "700", 1000m, "NA", "FV 1/03/2026");
            Dowod("TR001", 2, 3, 10, "130", "201-TR001", 600m, "ZR", "WB 10/03");
            Dowod("TR001", 3, 3, 20, "130", "201-TR001", 400m, "ZR", "WB 20/03");

            Assert.True(Srodowisko.Uruchom("Rozrachunki - uzgadnianie kontrahenta", f =>
            {
                // okno powiększone przez użytkownika: w oknie o pierwotnym rozmiarze zakładki rozrachunków nie widać
                f.Bounds = new System.Drawing.Rectangle(0, 0, 1270, 1000);
                WybierzKontrahenta(f, "TR001");
                var g = Okna.Kontrolka<C1FlexDataTree>(f, "dgtreeDekretyNierozrachowane");
                // Before any save, the tree lists the invoice and both payments as unsettled.
                Assert.Equal(3, g.Rows.Count - g.Rows.Fixed);
                // faktura i pierwsza zapłata: rozliczenie częściowe
                Zaznacz(g, Wiersz(g, "TR001", 1), "CustWybor");
                Zaznacz(g, Wiersz(g, "TR001", 2), "CustWybor");
                // Saving settles the ticked pair, so the invoice has 1000 - 600 = 400 left and the
                // first payment 0.
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
                Assert.Equal(400m, Saldo("TR001", 1, "WN"));
                Assert.Equal(0m, Saldo("TR001", 2, "MA"));
                // nierozrachowane: faktura (pozostało 400) i druga zapłata
                Assert.Equal(2, g.Rows.Count - g.Rows.Fixed);
                Zaznacz(g, Wiersz(g, "TR001", 1), "CustWybor");
                Zaznacz(g, Wiersz(g, "TR001", 3), "CustWybor");
                Okna.Kontrolka<Button>(f, "btnZapisz").PerformClick();
                // After the second save, 400 - 400 leaves nothing unsettled.
                Assert.Equal(0, g.Rows.Count - g.Rows.Fixed);
                f.Close();
            }));
            Assert.Equal(0m, Saldo("TR001", 1, "WN"));
            Assert.Equal(0m, Saldo("TR001", 3, "MA"));
            Assert.Equal(2, Ile("select count(*) from FKRDekretyRozliczenia where OstatnieKonto = '201-TR001'"));
            // Each settlement row holds its amount on one side only, so the sum is 600 + 400 =
            // 1000.
            Assert.Equal(1000m, Kwota("select sum(KwotaRozlWN + KwotaRozlMA) from FKRDekretyRozliczenia where OstatnieKonto = '201-TR001'"));
        }
            /// <summary>
            /// A payment of 1500 settles invoices of 1000 and 500. Only the settlement of the 1000
            /// invoice is then undone.
            /// </summary>
            [Fact]
        public void CofanieWieluRozliczenKontrahenta()
        {
            Kontrahent("TR002", "Odbiorca Cofanie");
            Dowod("TR002", 1, 3, 2, "201-TR002", "700", 1000m, "NA", "FV 2/03");
            Dowod("TR002", 2, 3, 5, "201-TR002", "700", 500m, "NA", "FV 3/03");
            Dowod("TR002", 3, 3, 10, "130", "201-TR002", 1500m, "ZR", "WB 10/03");
            Rozliczenie("TR002", 3, 1, 1000m, 3, 10);
            Rozliczenie("TR002", 3, 2, 500m, 3, 10);
            Assert.Equal(0m, Saldo("TR002", 3, "MA"));

            Assert.True(Srodowisko.Uruchom("Rozrachunki - cofanie wielu rozliczeń kontrahenta", f =>
            {
                WybierzKontrahenta(f, "TR002");
                // The list starts at the beginning of the year, so both March settlements are
                // shown.
                Okna.Kontrolka<InfraDateEdit>(f, "ideDataOd").Value = new DateTime(DateTime.Today.Year, 1, 1);
                Okna.Kontrolka<Button>(f, "btnPokazRozliczenia").PerformClick();
                var g = Okna.Kontrolka<InfraFlexGrid>(f, "dgRozliczenia");
                // każde rozliczenie widać przy obu jego rozrachunkach
                Assert.Equal(4, g.Rows.Count - g.Rows.Fixed);
                // cofane jest tylko zaznaczone rozliczenie faktury FV 2/03
                int w = Enumerable.Range(g.Rows.Fixed, 4).First(r => ((DSUzgadnianieRozrachunkow.FKRDekretyRozliczeniaRow)((DataRowView)g.Rows[r].DataSource).Row).NrRozliczenia.EndsWith("TTR002-1"));
                Zaznacz(g, w, "CustWybor");
                Okna.Kontrolka<Button>(f, "btnWycofajRozliczenia").PerformClick();
                // The remaining settlement is still shown twice.
                Assert.Equal(2, g.Rows.Count - g.Rows.Fixed);
                f.Close();
            }, Okna.Odpowiedz(DialogResult.OK)));
            Assert.Equal(1000m, Saldo("TR002", 1, "WN"));
            Assert.Equal(0m, Saldo("TR002", 2, "WN"));
            // The payment gets back the 1000 that was undone. It stays partly settled (C) with 500
            // still used, and the invoice is open again (N).
            Assert.Equal(1000m, Saldo("TR002", 3, "MA"));
            Assert.Equal("N", Srodowisko.Upr.DajDostepBd().PolDajDT_DA("select StatusR from FKRDekrety where DowodNr = 'TTR002-1'").Rows[0][0]);
            Assert.Equal("C", Srodowisko.Upr.DajDostepBd().PolDajDT_DA("select StatusR from FKRDekrety where DowodNr = 'TTR002-3'").Rows[0][0]);
            Assert.Equal(1, Ile("select count(*) from FKRDekretyRozliczenia where OstatnieKonto = '201-TR002'"));
        }

        /// <summary>Cofanie wielu rozliczeń od dnia, w którym rozliczono: rozliczenie z tego dnia jest na liście (przy obu rozrachunkach)</summary>
        [Fact]
        public void CofanieRozliczenOdDniaRozliczenia()
        {
            Kontrahent("TR008", "Odbiorca Od Dnia");
            Dowod("TR008", 1, 3, 2, "201-TR008", "700", 300m, "NA", "FV 8/03");
            Dowod("TR008", 2, 3, 10, "130", "201-TR008", 300m, "ZR", "WB 8/03");
            Rozliczenie("TR008", 2, 1, 300m, 3, 10);
            Assert.True(Srodowisko.Uruchom("Rozrachunki - cofanie wielu rozliczeń kontrahenta", f =>
            {
                WybierzKontrahenta(f, "TR008");
                // The lower bound is the same day as RozliczDtOperacji written by Rozliczenie(...,
                // 3, 10).
                Okna.Kontrolka<InfraDateEdit>(f, "ideDataOd").Value = new DateTime(DateTime.Today.Year, 3, 10);
                Okna.Kontrolka<Button>(f, "btnPokazRozliczenia").PerformClick();
                var g = Okna.Kontrolka<InfraFlexGrid>(f, "dgRozliczenia");
                Assert.Equal(2, g.Rows.Count - g.Rows.Fixed);
                f.Close();
            }));
        }

        /// <summary>
        /// Undoes every settlement of the accounting period through dialogs only, answering OK to
        /// three questions.
        /// </summary>
        [Fact]
        public void WycofanieRozliczenZOkresuObrachunkowego()
        {
            Kontrahent("TR003", "Odbiorca Okres");
            Dowod("TR003", 1, 3, 2, "201-TR003", "700", 800m, "NA", "FV 4/03");
            Dowod("TR003", 2, 3, 12, "130", "201-TR003", 300m, "ZR", "WB 12/03");
            // The invoice of 800 has 500 left after 300 is settled.
            Rozliczenie("TR003", 2, 1, 300m, 3, 12);
            Assert.Equal(500m, Saldo("TR003", 1, "WN"));

            Assert.True(Srodowisko.Uruchom("Rozrachunki - wycofanie rozliczeń z okresu obrachunkowego",
                Okna.Odpowiedz(DialogResult.OK), Okna.Odpowiedz(DialogResult.OK), Okna.Odpowiedz(DialogResult.OK)));
            Assert.Equal(800m, Saldo("TR003", 1, "WN"));
            Assert.Equal(300m, Saldo("TR003", 2, "MA"));
            // All settlements of period 1 are gone, not only this contractor's.
            Assert.Equal(0, Ile("select count(*) from FKRDekretyRozliczenia where OkresORozliczenia = 1"));
        }
            /// <summary>
            /// Automatic matching settles 700 against 700 fully and 900 against 400 partly.
            /// </summary>
            [Fact]
        public void UzgadnianieKontrahentowAutomatyczne()
        {
            Kontrahent("TR004", "Odbiorca Auto A");
            Kontrahent("TR005", "Odbiorca Auto B");
            Dowod("TR004", 1, 3, 2, "201-TR004", "700", 700m, "NA", "FV 5/03");
            Dowod("TR004", 2, 3, 9, "130", "201-TR004", 700m, "ZR", "WB 9/03");
            Dowod("TR005", 1, 3, 3, "201-TR005", "700", 900m, "NA", "FV 6/03");
            Dowod("TR005", 2, 3, 11, "130", "201-TR005", 400m, "ZR", "WB 11/03");

            Assert.True(Srodowisko.Uruchom("Rozrachunki - uzgadnianie kontrahentów", f =>
            {
                var g = Okna.Kontrolka<InfraFlexGrid>(f, "dg");
                // do uzgodnienia tylko kontrahenci testu
                Okna.Kontrolka<CheckBox>(f, "chkRows").Checked = false;
                // Rows are found by dictionary and analytic value after Trim, so padded values
                // still match.
                int[] wiersze = Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed)
                    .Where(r => g[r, "SySlow"].ToString().Trim() == "KTH" && new[] { "TR004", "TR005" }.Contains(g[r, "Analityka"].ToString().Trim())).ToArray();
                Assert.Equal(2, wiersze.Length);
                // Setting the ph cell to true marks the row for automatic matching.
                foreach (int r in wiersze) g[r, "ph"] = true;
                Okna.Kontrolka<Button>(f, "btnAutoRozl").PerformClick();
                f.Close();
            }, Okna.Odpowiedz(DialogResult.OK)));
            Assert.Equal(0m, Saldo("TR004", 1, "WN"));
            Assert.Equal(0m, Saldo("TR004", 2, "MA"));
            // TR005 keeps 900 - 400 = 500 on the invoice from one settlement.
            Assert.Equal(500m, Saldo("TR005", 1, "WN"));
            Assert.Equal(0m, Saldo("TR005", 2, "MA"));
            Assert.Equal(1, Ile("select count(*) from FKRDekretyRozliczenia where OstatnieKonto = '201-TR005'"));
        }
            /// <summary>
            /// Matching up to a chosen month settles only pairs whose payment falls in that month
            /// or earlier.
            /// </summary>
            [Fact]
        public void UzgadnianieWszystkichKontrahentowMiesiacami()
        {
            Kontrahent("TR006", "Odbiorca Marzec");
            Kontrahent("TR007", "Odbiorca Kwiecien");
            Dowod("TR006", 1, 3, 4, "201-TR006", "700", 250m, "NA", "FV 7/03");
            Dowod("TR006", 2, 3, 25, "130", "201-TR006", 250m, "ZR", "WB 25/03");
            Dowod("TR007", 1, 3, 6, "201-TR007", "700", 600m, "NA", "FV 8/03");
            Dowod("TR007", 2, 4, 8, "130", "201-TR007", 600m, "ZR", "WB 8/04");

            // do końca marca: zapłata z kwietnia jeszcze nie rozlicza faktury
            Assert.True(Srodowisko.Uruchom("Rozrachunki - uzgadnianie wszystkich kontrahentów miesiącami", f =>
            {
                // A date in the middle of March still lets the payment of the 25th settle, so the
                // picker limits the run by month rather than by day.
                Okna.Kontrolka<DateTimePicker>(f, "dtpDoMiesiaca").Value = new DateTime(DateTime.Today.Year, 3, 15);
                Okna.Kontrolka<Button>(f, "btnUzgadniaj").PerformClick();
                f.Close();
            }, Okna.Odpowiedz(DialogResult.OK)));
            Assert.Equal(0m, Saldo("TR006", 1, "WN"));
            Assert.Equal(0m, Saldo("TR006", 2, "MA"));
            Assert.Equal(600m, Saldo("TR007", 1, "WN"));
            // The April payment and the invoice it would settle keep their full 600.
            Assert.Equal(600m, Saldo("TR007", 2, "MA"));
        }
    }
}
