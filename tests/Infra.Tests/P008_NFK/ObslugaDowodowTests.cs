/*
 * Drives the ledger function "FK Obsługa dowodów" through its Windows Forms windows and then
 * checks the database. Each test builds one step delegate that switches on the type of the window
 * it is given. The step fills controls, clicks buttons by name and records what it saw in captured
 * locals; Srodowisko.Uruchom gets several copies of that delegate and must return true. The
 * handler for the main function window only sets a flag, and the list handler waits on that flag
 * before it acts. Setup and cleanup write straight to the database through
 * Srodowisko.Upr.DajDostepBd. Shared helpers press buttons and keys, edit grid cells, select rows
 * and read current turnover sums, so a change to any of them affects every test here.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow;
using Infra.XInfra.KontrolkaKonto;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>FK Obsługa dowodów z menu: nowy dowód rejestru PK01 z dekretem, zapis, wykaz dowodów operatora, usunięcie</summary>
    public class ObslugaDowodowTests
    {
        /// <summary>
        /// Sends the query to the environment's database access and returns its integer result.
        /// Callers use it for both counts and sums; RodzajRozrachunkuWpisanyWDekrecie expects a sum
        /// of 300 from it, so the query may return any integer-valued scalar.
        /// </summary>
        static int Ile(string sql) => Srodowisko.Upr.DajDostepBd().PolDajInt(sql);

        /// <summary>
        /// Controls.Find with searchAllChildren true searches the whole control tree. First throws
        /// when no control has that name, and the cast throws when the control is not a Button, so
        /// a renamed or retyped button fails the step instead of being skipped silently.
        /// PerformClick runs the click handler on the calling thread. The tests assert right after
        /// clicks that open windows, so they rely on those windows being handled before Klik
        /// returns.
        /// </summary>
        internal static void Klik(Control f, string przycisk) => ((Button)f.Controls.Find(przycisk, true).First()).PerformClick();

        /// <summary>
        /// Fills a dekret window in this order: accounts, document, date, amounts, the optional
        /// hook, OK. The hook runs after every field is set but before the helper's own OK. That
        /// lets a caller change the window (for example the settlement grid) and still have the
        /// dekret saved here.
        /// </summary>
        internal static void Dekret(FrmDekrety d, string kontoWN, string kontoMA, decimal kwota, Action przedOK = null)
        {
            Konta(d, kontoWN, kontoMA);
            // Every dekret made through this helper uses document "RW 1" dated today.
            // ZmianaIUsuniecieDowodu expects that text and date to come back when the dekret is
            // reopened.
            Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, "cmbDekretDokNr").Text = "RW 1";
            Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataDok").Value = DateTime.Today;
            // The same amount is written on both sides, so the dekret is balanced: 123.45 gives WN
            // 123.45 and MA 123.45, and the header totals asserted later match it.
            Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value = kwota;
            Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMA").Value = kwota;
            przedOK?.Invoke();
            Klik(d, "btnOK");
            // A window still visible after OK means the dekret was refused. The cancel click is
            // queued with BeginInvoke, so it runs on the UI thread after the exception has left
            // this step. Without it, the refused dekret window would stay open after the failure
            // is reported.
            if (d.Visible) { d.BeginInvoke((Action)(() => Klik(d, "btnAnuluj"))); throw new InvalidOperationException("dekret nie zapisany"); }
        }

        /// <summary>Konta dekretu WN i MA, jak po wpisaniu (zdarzenie zmiany tekstu włączone)</summary>
        static void Konta(FrmDekrety d, string kontoWN, string kontoMA)
        {
            // WN is set first, then MA, each through the account control found by its name.
            foreach (var (nazwa, konto) in new[] { ("txtKontoWN", kontoWN), ("txtKontoMA", kontoMA) })
            {
                var k = Okna.Kontrolka<KontrolkaKonto>(d, nazwa);
                // Enabled before the assignment on the next line, so setting Konto goes through
                // the same change-event path as typed text. Later direct Konto assignments on the
                // same control keep the flag on.
                k.ZdarzenieTextChanged = true;
                k.Konto = konto;
            }
        }

        /// <summary>Konto 130 walutowe w EUR, kurs średni NBP 4,25 z dnia (dzien: data jako literał SQL)</summary>
        static void Konto130WEuro(string dzien)
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // Marks account 130 of period 1 as a currency account in EUR. The rate rows below then
            // apply to dekrets on it.
            baza.PolBezW("update XTPKOpis set Walutowe = true, SyWaluty = 'EUR' where OkresO = 1 and Konto = '130'");
            // Any earlier rate row for the same day is deleted first. This way the insert below
            // never adds a second row when the tests run more than once on the same day.
            baza.PolBezW("delete from XTabKursowWalut where OkresO = 1 and TKursuBank = 'NBP' and SyWaluty = 'EUR' and DataObOd = " + dzien);
            // dzien is pasted in as an SQL literal. The callers build it as today's date in
            // yyyy-MM-dd wrapped in single quotes. With a mean rate of 4.25, 100 EUR converts to
            // 425 zł, which is what the currency tests expect.
            baza.PolBezW("insert into XTabKursowWalut (OkresO, TKursuBank, SyWaluty, DataObOd, KursSredni, JePrzelicz, NrTabeli) values (1, 'NBP', 'EUR', " + dzien + ", 4.25, 1, '241/A/NBP')");
        }

        /// <summary>Kurs i konto walutowe testu nie zostają dla innych testów</summary>
        static void Konto130WZlotych(string dzien)
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // Undoes Konto130WEuro in reverse order: the day's rate row goes first, then the
            // account is turned back into a złoty account with a null currency.
            baza.PolBezW("delete from XTabKursowWalut where OkresO = 1 and TKursuBank = 'NBP' and SyWaluty = 'EUR' and DataObOd = " + dzien);
            baza.PolBezW("update XTPKOpis set Walutowe = false, SyWaluty = null where OkresO = 1 and Konto = '130'");
        }

        /// <summary>Krok okna osadzonego w oknie funkcji: gdy się nie uda, zamyka okno funkcji (samo osadzone okno go nie zamknie)</summary>
        static void WOknieFunkcji(Form osadzone, Action dzialanie)
        {
            // The bare catch also catches assertion failures. It closes the hosting function
            // window when there is one; a null ParentForm closes nothing. The bare throw then
            // rethrows the same exception with its stack unchanged.
            try { dzialanie(); }
            catch { osadzone.ParentForm?.Close(); throw; }
        }

        /// <summary>Każda widoczna kolumna siatki jest co najmniej tak szeroka jak jej nagłówek (czytelna)</summary>
        static void KolumnyCzytelne(C1.Win.C1FlexGrid.C1FlexGrid g)
        {
            // Columns with Index below Cols.Fixed are header columns and are skipped, as are
            // hidden columns and columns without a caption. Each caption is measured with
            // TextRenderer in the grid's own font. For example, a caption that measures 52 px in a
            // column 40 px wide adds the entry "caption 40".
            var waskie = g.Cols.Cast<C1.Win.C1FlexGrid.Column>().Where(c => c.Index >= g.Cols.Fixed && c.Visible && c.Caption.Length > 0
                && c.Width < TextRenderer.MeasureText(c.Caption, g.Font).Width).Select(c => c.Caption + " " + c.Width).ToList();
            // All narrow columns are joined into one failure message, so a single run lists every
            // column that needs widening.
            Assert.True(waskie.Count == 0, g.Name + ": kolumny węższe niż nagłówek: " + string.Join(", ", waskie));
        }

        /// <summary>
        /// Okno funkcji osadza listy dowodów (własne widoczne): każde widoczne okno dostaje ten sam krok, który wybiera
        /// działanie po typie okna
        /// </summary>
        [Fact]
        public void NowyDowodZDekretem()
        {
            // Filled in by the first dowód window and read by the list step and by the database
            // checks after the run.
            string nr = null;
            // Counts dowód windows through the post-increment in a case guard, so it grows every
            // time a dowód window reaches that guard.
            int oknaDowodu = 0;
            bool naLiscie = false, glowne = false;
            // One delegate serves every window. Each window type gets its own case, and any window
            // without a case fails the run.
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        // okno funkcji (widoczne razem z listą) dostaje swój krok, zanim lista otworzy kolejne okna
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        // The list work runs inside WOknieFunkcji. A failed assertion there then
                        // also closes the function window that hosts the list.
                        WOknieFunkcji(lista, () =>
                        {
                            // Adding a dowód opens the dowód window, and the code below expects
                            // the saved number nr to be on the list once the click returns.
                            Klik(lista, "btnDowodDopisz");
                            // Only rows bound to a DataRowView take part. Fixed header rows have
                            // no such data source, and the type pattern drops them.
                            naLiscie = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(lista, "dgDowody").Rows.Cast<C1.Win.C1FlexGrid.Row>()
                                .Any(w => w.DataSource is System.Data.DataRowView r && r["DowodNr"].ToString() == nr);
                            // zakładki Dowody, Dekrety, RDekrety: kolumny dopasowane do nagłówków
                            var zakladki = Okna.Kontrolka<TabControl>(lista, "tbcDowodyDekrety");
                            // Tab index paired with the grid shown on that tab: 0 Dowody, 1
                            // Dekrety, 2 RDekrety.
                            foreach (var (zakladka, siatka) in new[] { (0, "dgDowody"), (1, "dgDekrety"), (2, "dgRDekrety") })
                            {
                                // Pending messages from the tab switch are processed before the
                                // widths are read, so the grid on the new tab is measured as it is
                                // shown.
                                zakladki.SelectedIndex = zakladka;
                                Application.DoEvents();
                                KolumnyCzytelne(Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(lista, siatka));
                            }
                            // The first tab is reselected before the list is closed, so it is left
                            // on its default tab.
                            zakladki.SelectedIndex = 0;
                            Klik(lista, "btnDowodKoniec");
                        });
                        break;
                    // The post-increment guard matches only the first dowód window, which sees 0.
                    // Every later dowód window sees 1, 2 and so on, falls to the next case and is
                    // cancelled. That includes the new-dowód window that appears after the save.
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        // Choosing register PK01 is what fills txtDowodNr, so the number is read
                        // only after it and must start with "PK01-".
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Assert.StartsWith("PK01-", nr);
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Zużycie materiałów";
                        Klik(d, "btnDekretDopisz");
                        // The dekret of 123.45 has to be in the totals label before saving. Only
                        // "123" is checked, so the test passes whether the label shows a decimal
                        // comma or a decimal dot.
                        Assert.Contains("123", Okna.Kontrolka<Label>(d, "lblObroty").Text);
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    // Every dekret window in this test books 401 WN against 130 MA for 123.45.
                    case FrmDekrety d:
                        Dekret(d, "401", "130", 123.45m);
                        break;
                    default:
                        // Any window without a case, such as an unexpected message box, fails the
                        // run with its type name and text.
                        throw new InvalidOperationException("Nieoczekiwane okno " + f.GetType().Name + ": " + Okna.Tekst(f));
                }
            };
            // Five copies, one for each window this step handles: main window, list, first dowód,
            // its dekret, and the second dowód window that gets cancelled.
            Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 5).ToArray()));
            // A null number means the first dowód window was never reached.
            Assert.NotNull(nr);
            // The header must be balanced (WN and MA both 123.45) and must not have status N, the
            // status DowodBezDekretowIKontoSpozaPlanuSaOdrzucane shows for an unbalanced dowód
            // saved after confirmation.
            Assert.Equal(1, Ile("select count(*) from FKDowNag where DowodNr='" + nr + "' and SyRejestru='PK01' and DowodObWN=123.45 and DowodObMA=123.45 and DowodStatus<>'N'"));
            Assert.Equal(1, Ile("select count(*) from FKDekrety where DowodNr='" + nr + "' and KontoWN='401' and KontoMA='130' and DekretKwotaWN=123.45"));
            Assert.True(naLiscie, "dowód na liście dowodów operatora");
        }

        /// <summary>
        /// Naciska klawisze w oknie jak użytkownik (tekst: jego znaki, Keys: klawisz): każdy idzie do kontrolki z fokusem drogą pętli
        /// komunikatów, przez PreProcessControlMessage (klawisze okna: Enter przycisku AcceptButton) do jej okna: WM_KEYDOWN, WM_CHAR, WM_KEYUP
        /// </summary>
        internal static void Klawiatura(Form f, params object[] klawisze)
        {
            // Flattens the arguments into (key, character) pairs. Each char of a string becomes
            // its upper-case char cast to Keys plus the char itself: "ZR" gives (Z,'Z'),(R,'R'),
            // and '2' gives Keys.D2 because digit key codes equal their chars. A Keys argument
            // carries '\r' for Enter, '\t' for Tab, '\x1b' for Escape and '\0' for every other
            // key.
            foreach (var (klawisz, znak) in klawisze.SelectMany(k => k is string t ? t.Select(z => ((Keys)char.ToUpper(z), z))
                : new[] { ((Keys)k, (Keys)k == Keys.Enter ? '\r' : (Keys)k == Keys.Tab ? '\t' : (Keys)k == Keys.Escape ? '\x1b' : '\0') }))
            {
                // Starts at the form and follows ActiveControl down through nested containers. It
                // stops at the first control that is not a ContainerControl or has no active
                // control, which is the control with the focus.
                Control c = f;
                while (c is ContainerControl cc && cc.ActiveControl != null) c = cc.ActiveControl;
                // The Windows messages WM_KEYDOWN (0x100), WM_CHAR (0x102) and WM_KEYUP (0x101),
                // in the order a real key press sends them.
                foreach (var (msg, wParam) in new[] { (0x100, (int)klawisz), (0x102, (int)znak), (0x101, (int)klawisz) })
                {
                    // A zero character skips only WM_CHAR, so a key without a character (such as
                    // F2) sends down and up only. A control without a window handle gets no
                    // message at all.
                    if (wParam == 0 || !c.IsHandleCreated) continue;
                    // An lParam of 1 is a repeat count of one, as for a single key press.
                    var m = Message.Create(c.Handle, msg, (IntPtr)wParam, (IntPtr)1);
                    // PreProcessControlMessage lets the form treat the key as a dialog key; Enter
                    // on a form with an AcceptButton is consumed there. Only unconsumed messages
                    // go on to the control's window procedure through WindowTarget.
                    if (c.PreProcessControlMessage(ref m) != PreProcessControlState.MessageProcessed) c.WindowTarget.OnMessage(ref m);
                }
                // Lets handlers posted by this key run before the next key is sent. "200" then
                // reaches the cell as three separate presses.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Dekret na koncie kontrahenta (rozrachunkowym): rodzaj rozrachunku wpisany z klawiatury w komórkę siatki rozrachunku i Enter,
        /// jak w siatce: spoza listy (XX) nie wchodzi, OK odrzuca dekret komunikatem okna; ZR zostaje w komórce, okno dekretu otwarte;
        /// OK zapisuje dekret z rozrachunkiem ZR, a dowód zapisuje się z nim. "Zmień dekret" pokazuje rozrachunek ZR; kwota 200 wpisana
        /// w jego "Saldo Wn" dzieli go na 200 i 100; OK i zapis dowodu zostawiają rozrachunek ZR i obroty bieżące konta
        /// </summary>
        [Fact]
        public void RodzajRozrachunkuWpisanyWDekrecie()
        {
            // Creates the contractor whose settlement account 201-TOD01 the dekret uses; the
            // finally block removes that account and its turnover.
            RozrachunkiTests.Kontrahent("TOD01", "Kontrahent dekretu");
            // poXX and poZR hold the kind-cell text after each typed entry, and wZmianie holds the
            // kind shown when the dekret is reopened.
            string nr = null, poXX = null, poZR = null, wZmianie = null;
            int oknaDowodu = 0, dekrety = 0;
            // The WN turnover of 201-TOD01 read right after the first save. It must be 300 then
            // and stay 300 after the change.
            decimal obrotyPoZapisie = 0;
            bool glowne = false, otwartePoEnter = false;
            // Text of each message window in order, checked afterwards for the refusal of the
            // empty settlement kind.
            var komunikaty = new System.Collections.Generic.List<string>();
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Klik(lista, "btnDowodDopisz");
                        // Read only after the add click returns, when the first dowód has been
                        // saved.
                        obrotyPoZapisie = Obroty("201-TOD01", "WN");
                        // Selecting the saved dowód and changing it opens the third dowód window,
                        // which splits the settlement.
                        Assert.True(Wybierz(lista, nr));
                        Klik(lista, "btnDowodZmien");
                        Klik(lista, "btnDowodKoniec");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Faktura kontrahenta";
                        // Adding a dekret opens the first dekret window. That window falls to the
                        // general FrmDekrety case because of the guard below.
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnZapisz");
                        // dowód bez dekretu (okno dekretu znikło) nie zapisany: zamknięty, by funkcja się skończyła
                        if (d.Visible) Klik(d, "btnAnuluj");
                        break;
                    // The guard is checked after the post-increment above has already run for this
                    // window. Window 1 goes 0→1 and matches the first case; window 2 goes 1→2, is
                    // not 3 and is cancelled; window 3 goes 2→3 and lands here.
                    case FrmFKObslugaDowodu d when oknaDowodu == 3:
                        // dowód zmieniany z listy (po nowym dowodzie, który okno otwiera samo po zapisie)
                        WybierzDekret(d, 300m);
                        // Opens the second dekret window, which the dekrety++ == 1 case handles.
                        Klik(d, "btnDekretZmien");
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    // The first dekret window goes 0→1, fails the guard and uses the general case.
                    // The second goes 1→2; its old value 1 matches, so this case gets only the
                    // dekret reopened for change.
                    case FrmDekrety d when dekrety++ == 1:
                        var rozr = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(d, "dgRozrWN");
                        // Reads the kind of the first data row, or "" when the grid has only fixed
                        // rows. An empty value then fails the "ZR" assertion.
                        wZmianie = rozr.Rows.Count > rozr.Rows.Fixed ? rozr[rozr.Rows.Fixed, "SyRozrachTran"].ToString() : "";
                        // kwota rozrachunku wpisana w komórkę "Saldo Wn" i Enter (po kliknięciu, które okno obsłużyło): reszta dekretu
                        // w nowym wierszu
                        rozr.Controls.OfType<DataGridView>().Single().Focus();
                        // Clicks the Saldo Wn cell of the first settlement row, the one holding
                        // the whole 300.
                        RozrachunkiTests.Kliknij(rozr, rozr.Rows.Fixed, "SaldoRozlWN");
                        Application.DoEvents();
                        // Typing 200 and Enter into that cell splits the settlement: 200 stays in
                        // the row and the remaining 100 goes to a new row, as the two-row check
                        // after the run expects.
                        Klawiatura(d, "200", Keys.Enter);
                        // Visibility is not checked after this OK. A refused change shows up
                        // instead in the database checks on the rows and the turnover.
                        Klik(d, "btnOK");
                        break;
                    case FrmDekrety d:
                        // 300 booked WN on the contractor account against 130 MA; the hook types
                        // the settlement kind before Dekret's own OK.
                        Dekret(d, "201-TOD01", "130", 300m, () =>
                        {
                            var g = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(d, "dgRozrWN");
                            // Each entry focuses the grid's inner DataGridView, clicks the kind
                            // cell of the first data row and types the code followed by Enter.
                            Action<string> rodzaj = r =>
                            {
                                g.Controls.OfType<DataGridView>().Single().Focus();
                                RozrachunkiTests.Kliknij(g, g.Rows.Fixed, "SyRozrachTran");
                                Klawiatura(d, r, Keys.Enter);
                            };
                            // XX is not an allowed kind, so the cell stays empty. The test expects
                            // exactly "" here.
                            rodzaj("XX");
                            poXX = g[g.Rows.Fixed, "SyRozrachTran"].ToString();
                            // OK with an empty kind is refused with "Proszę wypełnić Rozrachunek w
                            // wierszu 1". The default case records that message and answers it,
                            // and the dekret window stays open for the next entry.
                            Klik(d, "btnOK");
                            rodzaj("ZR");
                            poZR = g[g.Rows.Fixed, "SyRozrachTran"].ToString();
                            // Enter commits the cell without pressing OK, so the window must still
                            // be visible at this point.
                            otwartePoEnter = d.Visible;
                        });
                        break;
                    default:
                        komunikaty.Add(Okna.Tekst(f));
                        // Message windows are answered with OK after their text is recorded.
                        Okna.Odpowiedz(DialogResult.OK)(f);
                        break;
                }
            };
            try
            {
                // Eight copies, one for each window: main, list, first dowód, its dekret, the
                // refusal message, the auto-opened dowód that is cancelled, the changed dowód and
                // its dekret.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 8).ToArray()));
                Assert.Equal("", poXX);
                Assert.Contains(komunikaty, t => t.Contains("Proszę wypełnić Rozrachunek w wierszu 1"));
                Assert.Equal("ZR", poZR);
                Assert.True(otwartePoEnter, "okno dekretu otwarte po Enter");
                Assert.Equal(1, Ile("select count(*) from FKDekrety where DowodNr='" + nr + "' and KontoWN='201-TOD01' and DekretKwotaWN=300"));
                // The split leaves exactly two ZR rows on the WN side, 200 and 100; the next check
                // makes their sum 300, the dekret amount.
                Assert.Equal(2, Ile("select count(*) from FKRDekrety where DowodNr='" + nr + "' and ZStrony='WN' and SyRozrachTran='ZR' and SaldoRozlWN in (200, 100)"));
                Assert.Equal(300, Ile("select sum(SaldoRozlWN) from FKRDekrety where DowodNr='" + nr + "'"));
                Assert.Equal("ZR", wZmianie);
                Assert.Equal(300m, obrotyPoZapisie);
                // The turnover after the change-and-save equals the value after the first save,
                // 300, so splitting the settlement did not add turnover a second time.
                Assert.Equal(obrotyPoZapisie, Obroty("201-TOD01", "WN"));
            }
            finally
            {
                // Child tables are cleared before the header row.
                foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                    Srodowisko.Upr.DajDostepBd().PolBezW("delete from " + t + " where DowodNr='" + nr + "'");
                // Removes the contractor account's turnover and then the account itself from the
                // chart.
                Srodowisko.Upr.DajDostepBd().PolBezW("delete from FKTPKObrotyBiezace where Konto='201-TOD01'");
                Srodowisko.Upr.DajDostepBd().PolBezW("delete from XTPKOpis where Konto='201-TOD01'");
            }
        }

        /// <summary>Wiersz dowodu o numerze na liście (siatce dowodów) okna, -1 gdy go nie ma</summary>
        static int WierszDowodu(C1.Win.C1FlexGrid.C1FlexGrid g, string nr) =>
            Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed).Where(i => g.Rows[i].DataSource is System.Data.DataRowView r && r["DowodNr"].ToString() == nr)
                .DefaultIfEmpty(-1).First();

        /// <summary>
        /// Dowód z dwoma dekretami wprowadzony w programie, na zakładce "Do zatwierdzenia" zaznaczony w siatce (kliknięciem,
        /// potem dwa razy Spacją) i zatwierdzony, na zakładce "Do zaksięgowania" zaznaczony kliknięciem i zaksięgowany (BK)
        /// </summary>
        [Fact]
        public void DowodZatwierdzonyIZaksiegowany()
        {
            // Set in the first dowód window and used to find the row on both tabs and in the final
            // checks.
            string nr = null;
            int oknaDowodu = 0, dekrety = 0;
            bool glowne = false;
            var komunikaty = new System.Collections.Generic.List<string>();
            // The Wybrane value after each toggle: click, Space, Space on the approval tab, then
            // the click on the booking tab.
            var wybrane = new System.Collections.Generic.List<string>();
            // Taken from the main window, because the tabs that hold the approval and booking
            // lists belong to that window.
            TabControl zakladki = null;
            // The sum of WN turnover on account 402 over all months. coalesce gives 0 when the
            // account has no turnover rows.
            Func<decimal> obroty402 = () => Convert.ToDecimal(Srodowisko.Upr.DajDostepBd().PolDajDT_DA(
                "select coalesce(sum(ObrotyWN), 0) from FKTPKObrotyBiezace where Konto='402'").Rows[0][0]);
            // Baseline taken before the run, so only the change made by this dowód is checked.
            decimal obrotyPrzed = obroty402();
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow o:
                        zakladki = Okna.Kontrolka<TabControl>(o, "tbcDowody");
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Klik(lista, "btnDowodDopisz");
                        // Switches to the "Do zatwierdzenia" tab after the new dowód is saved,
                        // which brings up the approval list window handled below.
                        zakladki.SelectedTab = zakladki.TabPages["tbpDoZatw"];
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Materiały i usługi do zatwierdzenia";
                        Klik(d, "btnDekretDopisz");
                        // Two dekrets, handled in order by the two FrmDekrety cases: 100.50 on
                        // 401, then 49.50 on 402, for a dowód total of 150.
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d when dekrety++ == 0:
                        Dekret(d, "401", "130", 100.50m);
                        break;
                    case FrmDekrety d:
                        Dekret(d, "402", "130", 49.50m);
                        break;
                    case FrmFKDowDoZatwOper z:
                        WOknieFunkcji(z, () =>
                        {
                            ((ToolStrip)Okna.Kontrolka<Infra.Formy.InfraWordExcelToolStrip>(z, "iweToolStrip")).Items["btnOdswiez"].PerformClick();
                            var g = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(z, "dgDowody");
                            int w = WierszDowodu(g, nr);
                            Assert.True(w >= 0, "dowód na liście do zatwierdzenia");
                            // Clicking the Wybrane cell sets it to "1"; each Space then toggles
                            // it, giving 0 and then 1 again.
                            RozrachunkiTests.Kliknij(g, w, "Wybrane");
                            wybrane.Add(g[w, "Wybrane"].ToString());
                            RozrachunkiTests.Klawisz(g, Keys.Space);
                            wybrane.Add(g[w, "Wybrane"].ToString());
                            RozrachunkiTests.Klawisz(g, Keys.Space);
                            wybrane.Add(g[w, "Wybrane"].ToString());
                            // With the row selected, this button approves. The two messages it
                            // raises are answered Yes by the default case.
                            Klik(z, "btnKsiegowanie");
                            // Moves to "Do zaksięgowania", whose list window is the next one
                            // handled.
                            zakladki.SelectedTab = zakladki.TabPages["tbpDoZaks"];
                        });
                        break;
                    case FrmFKDowDoZaksOper k:
                        WOknieFunkcji(k, () =>
                        {
                            ((ToolStrip)Okna.Kontrolka<Infra.Formy.InfraWordExcelToolStrip>(k, "iweToolStrip")).Items["btnOdswiez"].PerformClick();
                            var g = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(k, "dgDowody");
                            int w = WierszDowodu(g, nr);
                            Assert.True(w >= 0, "zatwierdzony dowód na liście do zaksięgowania");
                            // The period column must read as four digits, a slash and two digits
                            // (year/month).
                            Assert.Matches(@"^\d{4}/\d{2}$", g[w, "OkresOpis"].ToString());
                            // An approved dowód waits on this tab with status BZ.
                            Assert.Equal("BZ - do księgowania", g[w, "DowodStatusOpis"]);
                            RozrachunkiTests.Kliknij(g, w, "Wybrane");
                            wybrane.Add(g[w, "Wybrane"].ToString());
                            // Books the selected dowód; the default case answers the confirmation
                            // and the summary message with Yes.
                            Klik(k, "btnKsiegowanie");
                            Klik(k, "btnDowodKoniec");
                        });
                        break;
                    default:
                        // Title and text are both recorded, because the messages are told apart by
                        // text.
                        komunikaty.Add(f.Text + ": " + Okna.Tekst(f));
                        Okna.Odpowiedz(DialogResult.Yes)(f);
                        break;
                }
            };
            // Twelve copies, one for each window: main, list, new dowód, two dekrets, the
            // auto-opened dowód that is cancelled, the approval list with its two messages, and
            // the booking list with its two messages.
            Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 12).ToArray()));
            Assert.Equal(new[] { "1", "0", "1", "1" }, wybrane);
            // Assert.Collection also fixes the order and number of messages: approve question,
            // approve summary, book question, book summary.
            Assert.Collection(komunikaty, t => Assert.Contains("Czy zatwierdzić 1 dowodów?", t), t => Assert.Contains("Wszystkie dodowy zostały zatwierdzone", t),
                t => Assert.Contains("Czy zaksięgować 1 dowód?", t), t => Assert.Contains("Wszystkie dokumenty zostały zaksięgowane", t));
            // After booking, the status is BK, ADMIN is both approver and booker, and the WN total
            // is 100.50 + 49.50 = 150.
            Assert.Equal(1, Ile("select count(*) from FKDowNag where DowodNr='" + nr + "' and DowodStatus='BK' and OperZatwierdzajacy='ADMIN' and OperKsiegujacy='ADMIN' and DowodObWN=150"));
            // Both dekrets get a DekretLpDz above zero once booked.
            Assert.Equal(2, Ile("select count(*) from FKDekrety where DowodNr='" + nr + "' and DekretLpDz > 0"));
            // obroty bieżące dekretu dodane raz (przy wprowadzeniu), nie drugi raz przy księgowaniu
            Assert.Equal(49.50m, obroty402() - obrotyPrzed);
        }

        /// <summary>
        /// Zakładka "RDekrety" listy dowodów: należność 1000 zł rozliczona zapłatami 300 i 200 i zapłatą 100 z dowodu w edycji
        /// (FKRDekretyRozliczeniaTemp) pokazuje rozliczone 600 i kwotę 1000; jej dekret w EUR (kurs 4,25) z rozrachunkiem w USD
        /// (kurs 3,90) pokazuje kurs dekretu 4,25
        /// </summary>
        [Fact]
        public void RozrachunekNaLiscieDowodow()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            RozrachunkiTests.Kontrahent("TOD02", "Kontrahent listy");
            // A receivable (NA) of 1000 on the contractor account against 700; the list row
            // checked later belongs to this dowód, TTOD02-1.
            RozrachunkiTests.Dowod("TOD02", 1, 3, 2, "201-TOD02", "700", 1000m, "NA", "FV 2/03");
            // Three payments (ZR) of 300, 200 and 100, each settled against the receivable of
            // dowód 1.
            foreach (var (nr, kwota) in new[] { (2, 300m), (3, 200m), (4, 100m) })
            {
                RozrachunkiTests.Dowod("TOD02", nr, 3, 10, "130", "201-TOD02", kwota, "ZR", "WB " + nr);
                RozrachunkiTests.Rozliczenie("TOD02", nr, 1, kwota, 3, 10);
            }
            // Copies the settlement of payment 4 into the temp table, with operator ADMIN as the
            // last column, and then removes it from the committed table. Its 100 then exists only
            // as a settlement of a dowód being edited.
            baza.PolBezW("insert into FKRDekretyRozliczeniaTemp select r.*, 'ADMIN' from FKRDekretyRozliczenia r where DowodNr = 'TTOD02-4'");
            baza.PolBezW("delete from FKRDekretyRozliczenia where DowodNr = 'TTOD02-4'");
            // Status B keeps the receivable on the operator's own list.
            baza.PolBezW("update FKDowNag set DowodStatus = 'B' where DowodNr = 'TTOD02-1'");
            // Adds a currency part to dekret 1: 235.29 EUR at 4.25 (≈1000 zł) and a settlement in
            // USD, 256.41 at 3.9 (≈1000 zł). The list must show the dekret rate, 4.25, and not the
            // settlement rate.
            baza.PolBezW("insert into FKDekretyWaluta (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretKwotaWalWN, SyWalWN, KursWN, KursJednPrzelWN, " +
                "DekretKwotaWalRozlWN, SyWalRozlWN, KursRozlWN, KursJednPrzelRozlWN) select OkresO, Rok, Mies, DowodNr, 1, 1, 235.29, 'EUR', 4.25, 1, 256.41, 'USD', 3.9, 1 " +
                "from FKDowNag where DowodNr = 'TTOD02-1'");
            string pokazane = null;
            bool glowne = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        WOknieFunkcji(lista, () =>
                        {
                            var zakladki = Okna.Kontrolka<TabControl>(lista, "tbcDowodyDekrety");
                            // Tab 2 is RDekrety.
                            zakladki.SelectedIndex = 2;
                            Application.DoEvents();
                            // Single throws if the receivable has no row or more than one row on
                            // the tab, so duplicated rows fail the test too.
                            var r = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(lista, "dgRDekrety").Rows.Cast<C1.Win.C1FlexGrid.Row>()
                                .Select(w => w.DataSource as System.Data.DataRowView).Single(w => w != null && w["DowodNr"].ToString() == "TTOD02-1");
                            // All three values are formatted with N2 in the current culture; the
                            // expected string is built the same way, so it does not depend on the
                            // decimal separator.
                            pokazane = ((decimal)r["RozlPln"]).ToString("N2") + " " + ((decimal)r["KwotaPln"]).ToString("N2") + " " + ((decimal)r["KursDekretu"]).ToString("N2");
                            zakladki.SelectedIndex = 0;
                            Klik(lista, "btnDowodKoniec");
                        });
                        break;
                    default:
                        throw new InvalidOperationException("Nieoczekiwane okno " + f.GetType().Name + ": " + Okna.Tekst(f));
                }
            };
            try
            {
                // Two copies: the main window and the list.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 2).ToArray()));
                // Settled 600 = 300 + 200 + 100, including the 100 that is only in the temp table;
                // amount 1000; rate 4.25 from the EUR dekret.
                Assert.Equal(600m.ToString("N2") + " " + 1000m.ToString("N2") + " " + 4.25m.ToString("N2"), pokazane);
            }
            finally
            {
                // Temp settlement rows of the contractor account are removed first, then the
                // currency part of the receivable's dekret.
                baza.PolBezW("delete from FKRDekretyRozliczeniaTemp where OstatnieKonto = '201-TOD02'");
                baza.PolBezW("delete from FKDekretyWaluta where DowodNr = 'TTOD02-1'");
                RozrachunkiTests.Kontrahent("TOD02", "Kontrahent listy");
                baza.PolBezW("delete from XTPKOpis where Konto = '201-TOD02'");
            }
        }

        /// <summary>
        /// Lista dowodów własnych bez księgowania bieżącego (ADOWZaks nieaktywny: rodzaju "Zaksięgowane bieżące" nie ma): "Zamknięte"
        /// pokazuje dowód zamknięty (Z), nie zaksięgowany (BK); "Wybrany dowód" dowód do zatwierdzenia (B), nie zamknięty
        /// </summary>
        [Fact]
        public void RodzajeDowodowListyWlasnej()
        {
            RozrachunkiTests.Kontrahent("TOD03", "Kontrahent rodzajów");
            // Three own dowody that differ only in status: 1 closed (Z), 2 booked (BK), 3 to
            // approve (B).
            foreach (var (nr, status) in new[] { (1, "Z"), (2, "BK"), (3, "B") })
            {
                RozrachunkiTests.Dowod("TOD03", nr, 3, 2, "201-TOD03", "700", 100m, "NA", "FV " + nr);
                Srodowisko.Upr.DajDostepBd().PolBezW("update FKDowNag set DowodStatus = '" + status + "' where DowodNr = 'TTOD03-" + nr + "'");
            }
            var pokazane = new System.Collections.Generic.List<string>();
            bool glowne = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        WOknieFunkcji(lista, () =>
                        {
                            // The mode selector is a ToolStripComboBox inside the operator's
                            // toolbar, so it is reached through Items and not through the control
                            // tree.
                            var tryb = (ToolStripComboBox)Okna.Kontrolka<ToolStrip>(lista, "tlsUstawieniaWlasneOperatora").Items["cmbTryb"];
                            foreach (string rodzaj in new[] { "Zamknięte", "Wybrany dowód" })
                            {
                                // Setting SelectedItem reloads the list, and the grid is read
                                // straight after it.
                                tryb.SelectedItem = rodzaj;
                                // Rows without a DataRowView give null and are dropped, as are
                                // dowody of other tests, so only TTOD03 numbers are compared.
                                pokazane.Add(rodzaj + ": " + string.Join(" ", Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(lista, "dgDowody").Rows.Cast<C1.Win.C1FlexGrid.Row>()
                                    .Select(w => (w.DataSource as System.Data.DataRowView)?["DowodNr"].ToString()).Where(nr => nr != null && nr.StartsWith("TTOD03-"))));
                            }
                            Klik(lista, "btnDowodKoniec");
                        });
                        break;
                    default:
                        throw new InvalidOperationException("Nieoczekiwane okno " + f.GetType().Name + ": " + Okna.Tekst(f));
                }
            };
            try
            {
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 2).ToArray()));
                // "Zamknięte" shows only the Z dowód and "Wybrany dowód" only the B dowód; the BK
                // dowód appears under neither.
                Assert.Equal(new[] { "Zamknięte: TTOD03-1", "Wybrany dowód: TTOD03-3" }, pokazane);
            }
            finally
            {
                RozrachunkiTests.Kontrahent("TOD03", "Kontrahent rodzajów");
                Srodowisko.Upr.DajDostepBd().PolBezW("delete from XTPKOpis where Konto = '201-TOD03'");
            }
        }

        /// <summary>
        /// Rozrachunek bez terminu płatności i bez daty zapłaty: "Zmień dekret" dowodu zmienianego z listy pokazuje go w siatce
        /// rozrachunku (NA, 100,00)
        /// </summary>
        [Fact]
        public void RozrachunekBezTerminuWZmianieDekretu()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            RozrachunkiTests.Kontrahent("TOD04", "Kontrahent bez terminu");
            // Dated in the current month, so the dowód shows on the list used below.
            RozrachunkiTests.Dowod("TOD04", 1, DateTime.Today.Month, 1, "201-TOD04", "700", 100m, "NA", "FV 4");
            baza.PolBezW("update FKDowNag set DowodStatus = 'B' where DowodNr = 'TTOD04-1'");
            // Clears both the payment term and the payment date of the settlement and sets
            // NrParyArchiwum to 0.
            baza.PolBezW("update FKRDekrety set DekretTermZapl = null, DekretDtZaplaty = null, NrParyArchiwum = 0 where DowodNr = 'TTOD04-1'");
            string rozrachunek = null;
            bool glowne = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        WOknieFunkcji(lista, () =>
                        {
                            // Selects the dowód and opens it for change; the dowód window case
                            // below picks the dekret.
                            Assert.True(Wybierz(lista, "TTOD04-1"));
                            Klik(lista, "btnDowodZmien");
                            Klik(lista, "btnDowodKoniec");
                        });
                        break;
                    case FrmFKObslugaDowodu d:
                        // Selects the single 100 dekret; changing it opens the dekret window read
                        // below, and the dowód is then cancelled.
                        WybierzDekret(d, 100m);
                        Klik(d, "btnDekretZmien");
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d:
                        var g = Okna.Kontrolka<Infra.Formy.InfraFlexGrid>(d, "dgRozrWN");
                        // Reads kind and Saldo Wn of the first settlement row. The result is ""
                        // when the grid has no data rows, which fails the "NA 100,00" check.
                        rozrachunek = g.Rows.Count > g.Rows.Fixed ? g[g.Rows.Fixed, "SyRozrachTran"] + " " + Convert.ToDecimal(g[g.Rows.Fixed, "SaldoRozlWN"]).ToString("N2") : "";
                        Klik(d, "btnAnuluj");
                        break;
                    default:
                        // Any message, such as a confirmation on cancel, is answered Yes.
                        Okna.Odpowiedz(DialogResult.Yes)(f);
                        break;
                }
            };
            try
            {
                // Four copies: main window, list, dowód window and its dekret window.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 4).ToArray()));
                Assert.Equal("NA " + 100m.ToString("N2"), rozrachunek);
            }
            finally
            {
                RozrachunkiTests.Kontrahent("TOD04", "Kontrahent bez terminu");
                baza.PolBezW("delete from FKTPKObrotyBiezace where Konto = '201-TOD04'");
                baza.PolBezW("delete from XTPKOpis where Konto = '201-TOD04'");
            }
        }

        /// <summary>
        /// Usunięcie z listy dowodu z nadpłatą (zapłata 300 na koncie 201 kontrahenta, nierozliczona) przy integracji z RSAqua,
        /// która nie może wycofać nadpłaty (w jej parametrach brak NumerId): komunikat błędu, dowód zostaje
        /// </summary>
        [Fact]
        public void UsuniecieDowoduZNadplataNiewycofanaWRSAqua()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            RozrachunkiTests.Kontrahent("TOD05", "Kontrahent z nadpłatą");
            // A payment (ZR) of 300, 130 WN against the contractor's 201 account MA, with no
            // receivable to settle it against. This leaves an unsettled overpayment.
            RozrachunkiTests.Dowod("TOD05", 1, DateTime.Today.Month, 1, "130", "201-TOD05", 300m, "ZR", "WB 5");
            baza.PolBezW("update FKDowNag set DowodStatus = 'B' where DowodNr = 'TTOD05-1'");
            // The integration parameters are replaced with only Konto1 and Konto1A1 set to 201, so
            // no NumerId parameter is present.
            baza.PolBezW("delete from UtilParams where Login = 'RSAQUA_PAR'");
            baza.PolBezW("insert into UtilParams (Login, Parametr, Wartosc) values ('RSAQUA_PAR', 'Konto1', '201'), ('RSAQUA_PAR', 'Konto1A1', '201')");
            string blad = null;
            bool glowne = false;
            int komunikaty = 0;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        WOknieFunkcji(lista, () =>
                        {
                            Assert.True(Wybierz(lista, "TTOD05-1"));
                            Klik(lista, "btnDowodUsun");
                            Klik(lista, "btnDowodKoniec");
                        });
                        break;
                    default:
                        // The first message is the delete question, answered Yes. The
                        // post-increment captures only the second message, the error raised when
                        // the overpayment cannot be withdrawn.
                        if (komunikaty++ == 1) blad = Okna.Tekst(f);
                        Okna.Odpowiedz(DialogResult.Yes)(f);
                        break;
                }
            };
            try
            {
                // The run is wrapped in the P002 data object, which is disposed as soon as the run
                // ends.
                using (new Infra.Tests.P002.RSAquaDane())
                    Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 4).ToArray()));
                Assert.NotNull(blad);
                // The dowód header must still exist after the refused delete.
                Assert.Equal(1, Ile("select count(*) from FKDowNag where DowodNr = 'TTOD05-1'"));
            }
            finally
            {
                // Integration parameters go first, then the contractor's turnover and account.
                baza.PolBezW("delete from UtilParams where Login = 'RSAQUA_PAR'");
                RozrachunkiTests.Kontrahent("TOD05", "Kontrahent z nadpłatą");
                baza.PolBezW("delete from FKTPKObrotyBiezace where Konto = '201-TOD05'");
                baza.PolBezW("delete from XTPKOpis where Konto = '201-TOD05'");
            }
        }

        /// <summary>Wiersz dowodu na liście dowodów operatora (false: nie ma go na liście)</summary>
        static bool Wybierz(FrmFKDowOper lista, string nr)
        {
            // Scans from the first data row and makes the first row whose bound DowodNr matches
            // the current row. When there is no match, the current row stays as it was.
            var g = Okna.Kontrolka<C1.Win.C1FlexGrid.C1FlexGrid>(lista, "dgDowody");
            for (int i = g.Rows.Fixed; i < g.Rows.Count; i++)
                if (g.Rows[i].DataSource is System.Data.DataRowView r && r["DowodNr"].ToString() == nr) { g.Row = i; return true; }
            return false;
        }

        /// <summary>Obroty bieżące konta po stronie (WN/MA) we wszystkich miesiącach</summary>
        static decimal Obroty(string konto, string strona) => Convert.ToDecimal(Srodowisko.Upr.DajDostepBd().PolDajDT_DA(
            "select coalesce(sum(Obroty" + strona + "), 0) from FKTPKObrotyBiezace where Konto='" + konto + "'").Rows[0][0]);

        /// <summary>Wiersz dekretu o kwocie WN wybrany w siatce dekretów okna dowodu (jak kliknięciem)</summary>
        static void WybierzDekret(FrmFKObslugaDowodu d, decimal kwotaWN)
        {
            // The dekret grid of the dowód window is a DataGridView, not a C1 grid like the lists.
            var g = Okna.Kontrolka<DataGridView>(d, "dgDekrety");
            // Single throws when no dekret or more than one dekret has that WN amount, so callers
            // pick amounts that are unique in the dowód, for example 100, 425 and 7. Making a cell
            // in KontoWN current selects the row, as a click would.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(w => (decimal)((System.Data.DataRowView)w.DataBoundItem)["DekretKwotaWN"] == kwotaWN).Cells["KontoWN"];
        }

        /// <summary>
        /// Dowód dopisany z listy, zmieniony (treść; dekret zmieniony: otwiera się ze swoimi kontami, dokumentem i kwotą, nowa kwota;
        /// drugi dekret; trzeci dopisany i usunięty) i usunięty; dowód dopisany i anulowany. Obroty bieżące kont po zmianie są sumą
        /// zapisanych dekretów: ani usunięty dekret, ani anulowany dowód nie zostawiają w nich śladu
        /// </summary>
        [Fact]
        public void ZmianaIUsuniecieDowodu()
        {
            // pytanie keeps the title of the last message window answered, which is the delete
            // question by the end.
            string nr = null, pytanie = null, otwarty = null;
            int oknaDowodu = 0, dekrety = 0;
            // Starts true, so a list step that never runs cannot pass the check that the deleted
            // dowód disappeared.
            bool glowne = false, poUsunieciuNaLiscie = true;
            string poZmianie = null;
            // Account and side pairs whose turnover the change must move: 401 WN, 402 WN, 130 MA.
            var konta = new[] { ("401", "WN"), ("402", "WN"), ("130", "MA") };
            // Turnover before the run, so poZmianieObroty holds only this dowód's effect.
            decimal[] przed = konta.Select(k => Obroty(k.Item1, k.Item2)).ToArray(), poZmianieObroty = null;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        // Adding opens two dowód windows: the new dowód that is saved, and the new
                        // one that appears after the save, which gets a dekret and is cancelled.
                        Klik(lista, "btnDowodDopisz");
                        Assert.True(Wybierz(lista, nr));
                        Klik(lista, "btnDowodZmien");
                        // The SQL cast produces a decimal dot, for example "Materiały i usługi
                        // 170.00". The like filter keeps dowody of other tests with the same
                        // number out.
                        poZmianie = Srodowisko.Upr.DajDostepBd().PolDajStr("select DowodTresc + ' ' + cast(cast(DowodObWN as numeric(12,2)) as varchar) from FKDowNag where DowodNr='" + nr + "' and DowodTresc like 'Materiały%'");
                        // Per account, the change since the start: the current turnover minus the
                        // value in przed.
                        poZmianieObroty = konta.Select((k, i) => Obroty(k.Item1, k.Item2) - przed[i]).ToArray();
                        Assert.True(Wybierz(lista, nr));
                        // Deletes the changed dowód; its question "Usunąć?" is answered Yes by the
                        // default case.
                        Klik(lista, "btnDowodUsun");
                        poUsunieciuNaLiscie = Wybierz(lista, nr);
                        Klik(lista, "btnDowodKoniec");
                        break;
                    // The counter is raised inside the case and not in the guard, so only the
                    // first dowód window matches.
                    case FrmFKObslugaDowodu d when oknaDowodu == 0:
                        oknaDowodu++;
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Materiały";
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnZapisz");
                        break;
                    // The second dowód window sees 1 and matches, raising the counter to 2. The
                    // third sees 2, moves it to 3 and falls to the change case.
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 1:
                        // nowy dowód z dekretem, anulowany
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Anulowany";
                        Klik(d, "btnDekretDopisz");
                        // Cancelled after its dekret of 10 was added; that 10 must not reach any
                        // turnover.
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmFKObslugaDowodu d:
                        // The window opened for change must show the number that was saved.
                        Assert.Equal(nr, Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text);
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Materiały i usługi";
                        // Changes the 100 dekret, adds dekrets of 50 and 7, then deletes the 7
                        // before saving. The saved dowód is 120 + 50 = 170.
                        WybierzDekret(d, 100m);
                        Klik(d, "btnDekretZmien");
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnDekretDopisz");
                        WybierzDekret(d, 7m);
                        Klik(d, "btnDekretUsun");
                        Klik(d, "btnZapisz");
                        break;
                    // Dekret windows in order: 1 (0→1) is the first dowód's 100. 2 (now 2) is the
                    // cancelled dowód's 10. 3 reopens the 100 for change. 4 adds 50. 5 and later
                    // fall to the 7 case.
                    case FrmDekrety d when dekrety++ == 0:
                        Dekret(d, "401", "130", 100m);
                        break;
                    case FrmDekrety d when dekrety == 2:
                        Dekret(d, "401", "130", 10m);
                        break;
                    case FrmDekrety d when dekrety == 3:
                        // Records what the reopened dekret shows: accounts, document, date and
                        // both amounts, compared later with "401/130 RW 1 <today> 100,00 100,00".
                        otwarty = Okna.Kontrolka<KontrolkaKonto>(d, "txtKontoWN").Konto + "/" + Okna.Kontrolka<KontrolkaKonto>(d, "txtKontoMA").Konto + " "
                            + Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, "cmbDekretDokNr").Text + " " + ((DateTime)Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataDok").Value).ToString("d")
                            + " " + Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value?.ToString("N2") + " " + Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMA").Value?.ToString("N2");
                        // The new amount is written to both sides, 120 each, and saved without a
                        // visibility check.
                        Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value = 120m;
                        Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMA").Value = 120m;
                        Klik(d, "btnOK");
                        break;
                    case FrmDekrety d when dekrety == 4:
                        Dekret(d, "402", "130", 50m);
                        break;
                    case FrmDekrety d:
                        Dekret(d, "402", "130", 7m);
                        break;
                    default:
                        pytanie = f.Text;
                        Okna.Odpowiedz(DialogResult.Yes)(f);
                        break;
                }
            };
            // Twelve copies of the same step.
            Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 12).ToArray()));
            // N2 follows the current culture; the expected text uses a decimal comma.
            Assert.Equal("401/130 RW 1 " + DateTime.Today.ToString("d") + " 100,00 100,00", otwarty);
            Assert.Equal("Materiały i usługi 170.00", poZmianie);
            // 401 moves by 120 (not 100 + 120, and not the cancelled 10), 402 by 50 (the deleted 7
            // is gone), and 130 MA by 170.
            Assert.Equal(new[] { "120,00", "50,00", "170,00" }, poZmianieObroty.Select(k => k.ToString("N2")).ToArray());
            Assert.Equal("Usunąć?", pytanie);
            Assert.False(poUsunieciuNaLiscie, "usunięty dowód zniknął z listy");
            // numer dowodu jest w miesiącu: inny test może mieć dowód o tym numerze w innym miesiącu
            Assert.Equal(0, Ile("select count(*) from FKDowNag where DowodNr='" + nr + "' and DowodTresc like 'Materiały%'") +
                Ile("select count(*) from FKDekrety d where DowodNr='" + nr + "' and not exists (select 1 from FKDowNag n where n.OkresO=d.OkresO and n.Rok=d.Rok and n.Mies=d.Mies and n.DowodNr=d.DowodNr)"));
        }

        /// <summary>
        /// Dekret walutowy (konto 130 walutowe w EUR, kurs średni NBP 4,25 z dnia): Wn 130 100 EUR (425 zł) / Ma 750. "Zmień dekret"
        /// pokazuje walutę, datę kursu, kurs i obie kwoty; OK bez zmian zapisuje ten sam dekret walutowy i obroty; zmiana na 120 EUR
        /// anulowana zostawia obroty, zapisana daje obroty bieżące 510 zł i 120 EUR
        /// </summary>
        [Fact]
        public void ZmianaDekretuWalutowego()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // dowod is an SQL condition that selects this test's dowody by content; stan uses it,
            // and so does the cleanup.
            string dzien = "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'", dowod = "n.DowodTresc = 'Wpływ w euro'";
            // Must run before any dekret window opens, so the EUR rate for today is in place.
            Konto130WEuro(dzien);
            // obroty bieżące (zmiana od początku testu): 130 Wn, 750 Ma, 130 Wn w EUR; dekret walutowy zapisanego dowodu
            Func<decimal[]> obroty = () => new[] { Obroty("130", "WN"), Obroty("750", "MA"), Convert.ToDecimal(baza.PolDajDT_DA(
                "select coalesce(sum(ObrotyWN), 0) from FKTPKObrotyBiezaceWaluta where Konto='130' and SyWaluty='EUR'").Rows[0][0]) };
            // Baseline of 130 WN, 750 MA and 130 WN in EUR, taken before the run.
            decimal[] przed = obroty();
            // Three N2 deltas followed by the currency part as SQL text. The first save gives
            // "425,00 425,00 100,00 EUR 100.00 4.25"; the SQL cast uses a dot, and N2 uses the
            // current culture.
            Func<string> stan = () => string.Join(" ", obroty().Select((k, i) => (k - przed[i]).ToString("N2"))) + " " + baza.PolDajStr("select w.SyWalWN + ' ' +" +
                " cast(cast(w.DekretKwotaWalWN as numeric(12,2)) as varchar) + ' ' + cast(w.KursWN as varchar) from FKDekretyWaluta w inner join FKDowNag n on n.OkresO=w.OkresO" +
                " and n.Rok=w.Rok and n.Mies=w.Mies and n.DowodNr=w.DowodNr where " + dowod);
            string nr = null, otwarty = null, poZapisie = null, poAnulowaniu = null, poZmianie = null;
            int oknaDowodu = 0, dekrety = 0;
            bool glowne = false;
            // Writes only the currency amount on WN and the złoty amount on MA. The złoty amount
            // is given to match the rate: 100 EUR × 4.25 = 425, 120 × 4.25 = 510.
            Action<FrmDekrety, decimal, decimal> kwoty = (d, wal, pln) =>
            {
                Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWNTran").Value = wal;
                Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMA").Value = pln;
            };
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        // Add opens dowód windows 1 and 2, and each change opens the next one.
                        // stan is read after each change's window has closed.
                        Klik(lista, "btnDowodDopisz");
                        Assert.True(Wybierz(lista, nr));
                        Klik(lista, "btnDowodZmien");
                        poZapisie = stan();
                        Assert.True(Wybierz(lista, nr));
                        Klik(lista, "btnDowodZmien");
                        poZmianie = stan();
                        Klik(lista, "btnDowodKoniec");
                        break;
                    // Windows: 1 (0→1) is the new dowód; 2 (now 2) is the auto-opened new one,
                    // which is cancelled; 3 (now 3) is changed with OK and no edits; 4 falls to
                    // the last case.
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Wpływ w euro";
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu == 2:
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu == 3:
                        WybierzDekret(d, 425m);
                        Klik(d, "btnDekretZmien");
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        // The first change is cancelled in its dekret window and the state is
                        // read. The same dekret is then changed again and the dowód saved.
                        WybierzDekret(d, 425m);
                        Klik(d, "btnDekretZmien");
                        poAnulowaniu = stan();
                        WybierzDekret(d, 425m);
                        Klik(d, "btnDekretZmien");
                        Klik(d, "btnZapisz");
                        break;
                    // Dekret windows: 1 (0→1) is the new dekret; 2 is the no-edit OK; 3 is the
                    // cancelled change to 120; 4 is the saved change to 120.
                    case FrmDekrety d when dekrety++ == 0:
                        Konta(d, "130", "750");
                        Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, "cmbDekretDokNr").Text = "WB 1";
                        Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataDok").Value = DateTime.Today;
                        // Both the transaction currency and the settlement currency are set to
                        // EUR.
                        foreach (string waluta in new[] { "cmbSyWalutyWNTran", "cmbSyWalutyWNRozl" })
                            Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, waluta).Text = "EUR";
                        // The rate date is today, the day Konto130WEuro put the 4.25 rate on.
                        Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataKursuWNTran").Value = DateTime.Today;
                        // 100 EUR on 130 WN and 425 zł on 750 MA, so 100 × 4.25 gives a balanced
                        // dekret.
                        kwoty(d, 100m, 425m);
                        Klik(d, "btnOK");
                        if (d.Visible) { d.BeginInvoke((Action)(() => Klik(d, "btnAnuluj"))); throw new InvalidOperationException("dekret nie zapisany"); }
                        break;
                    case FrmDekrety d when dekrety == 2:
                        // otwarty do zmiany: waluta, data kursu, kurs, kwota w walucie i w PLN; OK bez zmian
                        otwarty = Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, "cmbSyWalutyWNTran").Text + " " + ((DateTime)Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataKursuWNTran").Value).ToString("d") +
                            " " + string.Join(" ", new[] { "nudKursWNTran", "nudWartoscWNTran", "nudWartoscPLNWNTran" }.Select(n => Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, n).Value?.ToString("N2")));
                        // OK with no edits must save the same currency dekret again; otherwise the
                        // exception text includes what the window had shown.
                        Klik(d, "btnOK");
                        if (d.Visible) { d.BeginInvoke((Action)(() => Klik(d, "btnAnuluj"))); throw new InvalidOperationException("dekret bez zmian nie zapisany: " + otwarty); }
                        break;
                    case FrmDekrety d when dekrety == 3:
                        // The cancelled edit must leave the state unchanged, as the poAnulowaniu
                        // check expects.
                        kwoty(d, 120m, 510m);
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d:
                        kwoty(d, 120m, 510m);
                        Klik(d, "btnOK");
                        break;
                    default:
                        throw new InvalidOperationException("Nieoczekiwane okno " + f.GetType().Name + ": " + Okna.Tekst(f));
                }
            };
            try
            {
                // Ten copies, one for each window: main, list, four dowód windows and four dekret
                // windows.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 10).ToArray()));
                Assert.Equal("EUR " + DateTime.Today.ToString("d") + " 4,25 100,00 425,00", otwarty);
                // After the no-edit OK: 425 zł on both accounts and 100 EUR on 130, at 4.25.
                Assert.Equal("425,00 425,00 100,00 EUR 100.00 4.25", poZapisie);
                // Unchanged by the cancelled 120 edit.
                Assert.Equal("425,00 425,00 100,00 EUR 100.00 4.25", poAnulowaniu);
                // The saved edit gives 120 EUR × 4.25 = 510 zł on both accounts.
                Assert.Equal("510,00 510,00 120,00 EUR 120.00 4.25", poZmianie);
            }
            finally
            {
                // dowód testu nie zostaje dla innych testów
                foreach (string t in new[] { "FKDekretyWaluta", "FKRDekrety", "FKDekrety" })
                    baza.PolBezW("delete from " + t + " t where exists (select 1 from FKDowNag n where n.OkresO=t.OkresO and n.Rok=t.Rok and n.Mies=t.Mies and n.DowodNr=t.DowodNr and " + dowod + ")");
                // The header goes last. Until then the child rows above could still be matched
                // through their join to it.
                baza.PolBezW("delete from FKDowNag n where " + dowod);
                // Resets account 130 and removes the day's rate even when an assertion failed.
                Konto130WZlotych(dzien);
            }
        }

        /// <summary>
        /// Dekret: Wn 401 425 zł / Ma 130 walutowe 100 EUR (kurs 4,25) wpisuje obroty bieżące 130 Ma: 425 zł i 100 EUR; zmiana konta Ma
        /// na 750 zdejmuje je z 130, anulowanie dekretu i dowodu nie zostawia w nich śladu
        /// </summary>
        [Fact]
        public void ZmianaKontaWalutowegoWDekrecie()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            string dzien = "'" + DateTime.Today.ToString("yyyy-MM-dd") + "'";
            // Account 130 becomes an EUR account with today's rate 4.25 before the dekret window
            // opens.
            Konto130WEuro(dzien);
            // obroty bieżące 130 Ma w zł i w EUR (zmiana od początku testu)
            Func<decimal[]> obroty = () => new[] { Obroty("130", "MA"), Convert.ToDecimal(baza.PolDajDT_DA(
                "select coalesce(sum(ObrotyMA), 0) from FKTPKObrotyBiezaceWaluta where Konto='130' and SyWaluty='EUR'").Rows[0][0]) };
            // Baseline of 130 MA in złoty and in EUR.
            decimal[] przed = obroty();
            // The two deltas as N2 text, for example "425,00 100,00".
            Func<string> stan = () => string.Join(" ", obroty().Select((k, i) => (k - przed[i]).ToString("N2")));
            string wpisany = null, poZmianie = null;
            bool glowne = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        // Only one dowód window is expected here. It is cancelled, so no new
                        // window opens after a save.
                        Klik(lista, "btnDowodDopisz");
                        Klik(lista, "btnDowodKoniec");
                        break;
                    case FrmFKObslugaDowodu d:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Zmiana konta walutowego";
                        Klik(d, "btnDekretDopisz");
                        // The dowód is cancelled once its dekret window has closed; any
                        // confirmation is answered Yes by the default case.
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d:
                        // Konta leaves the change event enabled on both account controls, so the
                        // later direct assignment of the MA account acts like typing too.
                        Konta(d, "401", "130");
                        Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value = 425m;
                        foreach (string waluta in new[] { "cmbSyWalutyMATran", "cmbSyWalutyMARozl" })
                            Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, waluta).Text = "EUR";
                        Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataKursuMATran").Value = DateTime.Today;
                        // The MA side gets 100 EUR dated today, so at 4.25 it matches the 425 zł
                        // written on WN.
                        Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscMATran").Value = 100m;
                        // Read while the dekret window is still open. The turnover already holds
                        // 425 zł and 100 EUR on 130 MA before OK or any save.
                        wpisany = stan();
                        // Moving the MA side to 750 must take both amounts off account 130.
                        Okna.Kontrolka<KontrolkaKonto>(d, "txtKontoMA").Konto = "750";
                        poZmianie = stan();
                        // Cancelling the dekret and then the dowód must leave both deltas at zero,
                        // as the third check after the run confirms.
                        Klik(d, "btnAnuluj");
                        break;
                    default:
                        Okna.Odpowiedz(DialogResult.Yes)(f);
                        break;
                }
            };
            try
            {
                // Four copies: main window, list, dowód and dekret.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 4).ToArray()));
                Assert.Equal("425,00 100,00", wpisany);
                Assert.Equal("0,00 0,00", poZmianie);
                Assert.Equal("0,00 0,00", stan());
            }
            finally
            {
                // Runs even when an assertion fails, so account 130 goes back to złoty and the
                // day's rate is removed.
                Konto130WZlotych(dzien);
            }
        }

        /// <summary>
        /// Odmowy: zapis dowodu bez dekretów, dekret na konto spoza planu kont; dowód niezbilansowany zapisuje się dopiero
        /// po potwierdzeniu (status N)
        /// </summary>
        [Fact]
        public void DowodBezDekretowIKontoSpozaPlanuSaOdrzucane()
        {
            string nr = null;
            var komunikaty = new System.Collections.Generic.List<string>();
            int oknaDowodu = 0;
            bool glowne = false, kontoOdrzucone = false;
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Klik(lista, "btnDowodDopisz");
                        Klik(lista, "btnDowodKoniec");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "PK01";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Niezbilansowany";
                        // Saving with no dekrets raises the "Uwaga" message and leaves the window
                        // open.
                        Klik(d, "btnZapisz");
                        Assert.True(d.Visible);
                        // Adds a one-sided dekret: 10 on WN only, which makes the dowód
                        // unbalanced.
                        Klik(d, "btnDekretDopisz");
                        // The first unbalanced question is answered No, so the window stays open;
                        // the second save is answered Yes and saves with status N.
                        Klik(d, "btnZapisz");
                        Assert.True(d.Visible);
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    case FrmDekrety d:
                        var wn = Okna.Kontrolka<KontrolkaKonto>(d, "txtKontoWN");
                        wn.ZdarzenieTextChanged = true;
                        wn.Konto = "401";
                        Okna.Kontrolka<Infra.Formy.InfraC1Combo>(d, "cmbDekretDokNr").Text = "RW 2";
                        Okna.Kontrolka<Infra.Formy.InfraDateEdit>(d, "dtpDataDok").Value = DateTime.Today;
                        Okna.Kontrolka<Infra.Formy.InfraNumericEdit>(d, "nudWartoscWN").Value = 10m;
                        // Account 999 is not in the plan. OK is refused with "Błędne dane" and the
                        // window stays visible, which kontoOdrzucone records.
                        wn.Konto = "999";
                        Klik(d, "btnOK");
                        kontoOdrzucone = d.Visible;
                        wn.Konto = "401";
                        // OK on 401 must succeed, or the queued cancel closes the window and the
                        // exception carries the window text.
                        Klik(d, "btnOK");
                        if (d.Visible) { d.BeginInvoke((Action)(() => Klik(d, "btnAnuluj"))); throw new InvalidOperationException("dekret 401 nie zapisany: " + Okna.Tekst(d)); }
                        break;
                    default:
                        komunikaty.Add(f.Text);
                        // pierwsze pytanie o dowód niezbilansowany: nie zapisywać
                        Okna.Odpowiedz(komunikaty.Count(t => t == "Dowód niezbilansowany") == 1 && f.Text == "Dowód niezbilansowany" ? DialogResult.No : DialogResult.Yes)(f);
                        break;
                }
            };
            // Nine copies, one for each window: main, list, dowód, "Uwaga", dekret, "Błędne dane",
            // two unbalanced questions, and the auto-opened dowód that is cancelled.
            Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 9).ToArray()));
            Assert.True(kontoOdrzucone, "dekret na koncie 999 odrzucony");
            Assert.Equal(new[] { "Uwaga", "Błędne dane", "Dowód niezbilansowany", "Dowód niezbilansowany" }, komunikaty);
            // Saved unbalanced: status N with WN 10 and MA 0.
            Assert.Equal(1, Ile("select count(*) from FKDowNag where DowodNr='" + nr + "' and DowodStatus='N' and DowodObWN=10 and DowodObMA=0"));
        }

        /// <summary>Komórka siatki pozycji edytowana jak przez użytkownika: edytor komórki, wartość, koniec edycji</summary>
        internal static void Komorka(Infra.Formy.InfraFlexGrid g, int wiersz, string kolumna, Action<Control> ustaw)
        {
            // Opens the editor at the row and at the column index looked up by name, as a
            // double-click on the cell would.
            g.StartEditing(wiersz, g.Cols[kolumna].Index);
            Assert.NotNull(g.Editor);
            // The caller sets the value on the editor control itself (combo or text), so the
            // grid's own validation runs on it.
            ustaw(g.Editor);
            // FinishEditing must report success; a rejected value fails here.
            Assert.True(g.FinishEditing());
        }

        /// <summary>
        /// Dowód rejestru zakupu w walucie (ZK, waluta EUR): dokument z pozycją w euro (netto 100 EUR, 23%, kurs 4) w oknie
        /// zakupu walutowego; bez pozycji okno go nie przyjmuje; zapisany dowód ma pozycję w złotych i jej część walutową
        /// </summary>
        [Fact]
        public void DowodZakupuWWalucie()
        {
            var baza = Srodowisko.Upr.DajDostepBd();
            // Adds register kind ZK. on conflict do nothing keeps a rerun from failing on rows
            // left by an earlier run; the other inserts below do the same.
            baza.PolBezW("insert into FKRejestryRodzaje (OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, 'ZK', 'Zakupy', 5, 'Z', false, 'ADMIN', now(), 'ADMIN', now()) on conflict do nothing");
            // Register ZW91 uses currency EUR and VAT documents, and its number format gives
            // dowody the "ZW91-" prefix checked after the run.
            baza.PolBezW("insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, JakWaluta, SyWaluty, CzyDokVat, JakKsDokument, " +
                "JakNumeracja, JakOkresNum, SyFormatuNum, GrupaDok, Opis, CzyAktywny, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (1, 'ZK', 'ZW91', 'Z', " +
                "'Zakupy w walucie', 91, 'B', 'EUR', true, 'A', 'A', 'M', 'XXXX-99999', 'DOW', '', true, 'ADMIN', now(), 'ADMIN', now()) on conflict do nothing");
            baza.PolBezW("insert into FKRejestryDokumenty (OkresO, SyRejestru, SyDokumentu, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, 'ZW91', 'PK', false, false, 'ADMIN', now(), 'ADMIN', now()) on conflict do nothing");
            // Gives ADMIN the key for entering dowody in ZW91, so the register can be chosen in
            // the dowód window.
            baza.PolBezW("insert into FKZarzadzanieDowOperKlucze (OkresO, OperDef, SymbolAkcji, SyRejestru, OperZaloz, DataCzasZaloz, Oper, DataCzas) " +
                "values (1, 'ADMIN', '20ZDOW(WPRD)', 'ZW91', 'ADMIN', now(), 'ADMIN', now()) on conflict do nothing");
            // VAT position ZW91, used by the document position below.
            baza.PolBezW("insert into FKPozEwidencjiVat (OkresO, PozEwVat, PozEwVatSkrot, NzPozEwVat, RdPozEwVat, OpiNie) " +
                "values (1, 'ZW91', 'Zakup pozostały', 'Zakup pozostały (test)', 'Z', false) on conflict do nothing");
            string nr = null;
            int oknaDowodu = 0;
            bool glowne = false;
            var komunikaty = new System.Collections.Generic.List<string>();
            Action<Form> krok = f =>
            {
                switch (f)
                {
                    case FrmObslugaDowodow _:
                        glowne = true;
                        break;
                    case FrmFKDowOper lista:
                        for (int i = 0; !glowne && i < 100; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                        Klik(lista, "btnDowodDopisz");
                        Klik(lista, "btnDowodKoniec");
                        break;
                    case FrmFKObslugaDowodu d when oknaDowodu++ == 0:
                        Okna.Kontrolka<ComboBox>(d, "cmbRejestr").SelectedValue = "ZW91";
                        nr = Okna.Kontrolka<TextBox>(d, "txtDowodNr").Text;
                        Okna.Kontrolka<TextBox>(d, "txtTresc").Text = "Zakup usług w euro";
                        // The document window opens before any dekret is added, so the dowód gets
                        // its currency document first.
                        Klik(d, "btnDokumenty");
                        Klik(d, "btnDekretDopisz");
                        Klik(d, "btnZapisz");
                        break;
                    case FrmFKObslugaDowodu d:
                        Klik(d, "btnAnuluj");
                        break;
                    case Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow.FrmZakupWaluta z:
                        // OK with no positions is refused with "Błędne dane", the only message
                        // this run may show, and the window stays open.
                        Klik(z, "btnOk");
                        Assert.True(z.Visible, "dokument bez pozycji przyjęty");
                        var uc = Okna.Kontrolka<Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow.OknaDokumentow.UcPozycjeZakupWaluta>(z, "ucPozycje");
                        var g = (Infra.Formy.InfraFlexGrid)uc.Controls.Find("dgPozycje", true).Single();
                        // The index one past the last row is the new-row position. Editing there
                        // adds the position that is read back below.
                        int w = g.Rows.Count;
                        Komorka(g, w, "PozEwVat", e => ((Infra.Formy.InfraC1Combo)e).SelectedValue = "ZW91");
                        Komorka(g, w, "PozVat", e => e.Text = "23%");
                        Komorka(g, w, "KwotaPozNettoWal", e => e.Text = "100");
                        // Net 100 EUR at 23% gives gross 123 EUR; at rate 4 that is 400 zł net and
                        // 492 zł gross.
                        Komorka(g, w, "KursVAT", e => e.Text = "4");
                        var poz = (System.Data.DataRowView)g.Rows[w].DataSource;
                        // The position takes its currency, EUR, from the register and is not typed
                        // in.
                        Assert.Equal("EUR", poz["SyWalVAT"]);
                        Assert.Equal(123m, poz["KwotaPozBruttoWal"]);
                        Assert.Equal(400m, poz["KwotaPozNetto"]);
                        Assert.Equal(492m, poz["KwotaPozBrutto"]);
                        Klik(z, "btnOk");
                        break;
                    case FrmDekrety d:
                        // The dekret of 492 on 402/202 equals the gross złoty amount of the
                        // document.
                        Dekret(d, "402", "202", 492m);
                        break;
                    default:
                        komunikaty.Add(f.Text);
                        Okna.Odpowiedz(DialogResult.OK)(f);
                        break;
                }
            };
            try
            {
                // Seven copies, one for each window: main, list, dowód, document window, its
                // refusal message, dekret, and the auto-opened dowód that is cancelled.
                Assert.True(Srodowisko.Uruchom("FK Obsługa dowodów", Enumerable.Repeat(krok, 7).ToArray()));
                Assert.Equal(new[] { "Błędne dane" }, komunikaty);
                Assert.StartsWith("ZW91-", nr);
                Assert.Equal(1, Ile("select count(*) from FKDokNag where DowodNr='" + nr + "' and DokLp=1 and PozWaluta and DokKwotaTranKsiegiPln=492"));
                // VAT 92 = 492 − 400 on the złoty position, which is marked as input VAT.
                Assert.Equal(1, Ile("select count(*) from FKDokPoz where DowodNr='" + nr + "' and PozEwVat='ZW91' and PozVat='23%' and KwotaPozNetto=400 and KwotaPozVat=92 and CzyVatNaliczony"));
                // The currency part keeps 100 EUR net and 123 EUR gross.
                Assert.Equal(1, Ile("select count(*) from FKDokPozWaluta where DowodNr='" + nr + "' and SyWalVAT='EUR' and KwotaPozNettoWal=100 and KwotaPozBruttoWal=123"));
            }
            finally
            {
                // dowód, rejestr i pozycja ewidencji testu nie zostają dla innych testów (rejestry, dowody i obroty okresu)
                foreach (string t in new[] { "FKDokPozWaluta", "FKDokPoz", "FKDokNagWaluta", "FKDokNag", "FKDekretyWaluta", "FKDekrety", "FKRDekrety", "FKDowNag" })
                    baza.PolBezW("delete from " + t + " where DowodNr like 'ZW91-%'");
                // Setup is undone in reverse: operator key, register documents, register, register
                // kind, VAT position.
                baza.PolBezW("delete from FKZarzadzanieDowOperKlucze where SyRejestru = 'ZW91'");
                baza.PolBezW("delete from FKRejestryDokumenty where SyRejestru = 'ZW91'");
                baza.PolBezW("delete from FKRejestry where SyRejestru = 'ZW91'");
                // Removes the ZK kind only when it is not an installation entry, so a kind that
                // was there before the test stays.
                baza.PolBezW("delete from FKRejestryRodzaje where OkresO = 1 and RdRejestru = 'ZK' and NzRodzRej = 'Zakupy' and not CzyWpisInstalacyjny");
                baza.PolBezW("delete from FKPozEwidencjiVat where PozEwVat = 'ZW91'");
            }
        }
    }
}
