/*
 * Limits the month picker to the accounting period. On click it builds the list of month ends from
 * the first period month through the chosen month and loads the codes of all active currencies.
 * Inside a cancellable progress dialog, it then selects for each month end the counterparties to
 * reconcile and settles their accounts automatically as of that day. The count of created
 * settlements is summed across months. Cancellation is checked between months, and settlements
 * from months already done remain.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.UzgadnianieWieluKth
{
    /// <summary>
    /// Automatyczne uzgadnianie rozrachunków wszystkich kontrahentów miesiącami: dla każdego miesiąca okresu
    /// obrachunkowego do wybranego – kontrahenci z pozycjami do uzgodnienia na koniec miesiąca (w ramach jednego konta
    /// i na różnych kontach, we wszystkich aktywnych walutach) i automatyczne rozliczenie ich kont na ten dzień
    /// </summary>
    public partial class FrmUzgadnianieWszystkichMiesiacami : Form
    {
        private readonly CntrlUzgadnianie cntrl;
        private readonly Uprawnienia upr;
        private readonly XOkresy okres;

        public FrmUzgadnianieWszystkichMiesiacami(CntrlUzgadnianie cntrl, Uprawnienia upr, XOkresy okres)
        {
            InitializeComponent();
            this.cntrl = cntrl;
            this.upr = upr;
            this.okres = okres;
            dtpDoMiesiaca.MinDate = okres.dataOd;
            dtpDoMiesiaca.MaxDate = okres.dataDo;
            // Today is clamped into the period: a day before the start gives dataOd, a day after
            // the end gives dataDo.
            dtpDoMiesiaca.Value = DateTime.Today < okres.dataOd ? okres.dataOd : DateTime.Today > okres.dataDo ? okres.dataDo : DateTime.Today;
        }

        /// <summary>Ostatnie dni miesięcy okresu od pierwszego do miesiąca daty doMiesiaca (nie dalej niż koniec okresu)</summary>
        private DateTime[] DajKonceMiesiecy(DateTime doMiesiaca)
        {
            // First day of the chosen month, plus one month, minus one day gives its last day; for
            // example, month 2 of a non-leap year gives day 28. The result is then capped at the
            // period end.
            DateTime koniec = new DateTime(doMiesiaca.Year, doMiesiaca.Month, 1).AddMonths(1).AddDays(-1);
            if (koniec > okres.dataDo.Date) koniec = okres.dataDo.Date;
            var konce = new System.Collections.Generic.List<DateTime>();
            // Starts at the end of the period's first month. Each step goes to the first day of
            // the current month, adds two months and subtracts a day: the end of month 1 leads to
            // day 1 of month 3 minus one day, the end of month 2. Only ends before koniec are
            // added here.
            for (DateTime m = new DateTime(okres.dataOd.Year, okres.dataOd.Month, 1).AddMonths(1).AddDays(-1); m < koniec; m = new DateTime(m.Year, m.Month, 1).AddMonths(2).AddDays(-1))
                konce.Add(m);
            // koniec is always added last. When the chosen month is the first one, the loop adds
            // nothing and the list has this single entry.
            konce.Add(koniec);
            return konce.ToArray();
        }

        private void btnUzgadniaj_Click(object sender, EventArgs e)
        {
            DSWyborKth dsWaluty = new DSWyborKth();
            XWykazWalut.DajWszystkoAktywne(dsWaluty);
            // The same set of active currency codes is used for every month.
            string[] waluty = dsWaluty.XWykazWalut.Select(w => w.SyWaluty).ToArray();
            DateTime[] konceMiesiecy = DajKonceMiesiecy(dtpDoMiesiaca.Value.Date);

            using (var raport = new RaportPostepuDialog())
            {
                raport.InformacjaFormat = "{0}";
                raport.Text = "Automatyczne rozliczanie miesiącami";
                raport.InformacjaPoczatkowa = "Wykonywanie akcji, proszę czekać...";
                raport.StylPaskaPostepu = ProgressBarStyle.Marquee;
                raport.MoznaAnulowac = true;
                raport.Logika = reporter =>
                {
                    int utworzono = 0;
                    try
                    {
                        foreach (DateTime dataDo in konceMiesiecy)
                        {
                            reporter.RaportWiadomoscEx("Miesiąc " + dataDo.ToString("yyyy-MM") + ": wybór kontrahentów");
                            DSWyborKth ds = new DSWyborKth();
                            cntrl.DajKontrahentowDoUzgadniania(dataDo, waluty, true, true, ds);
                            // Only selection rows that have a matching presentation row, by SySlow
                            // and Analityka, give their account. Distinct removes accounts that
                            // appear on several rows.
                            string[] kontaDoAnalizy = ds.WyborKth.Where(w => ds.WyborKthPrezentacja.FindBySySlowAnalityka(w.SySlow, w.Analityka) != null)
                                .Select(w => w.Konto).Distinct().ToArray();
                            // A month with no accounts to analyse skips the settlement call.
                            if (kontaDoAnalizy.Length > 0)
                                utworzono += cntrl.AutomatycznieRozlicz(kontaDoAnalizy, waluty, dataDo, reporter);
                            // Cancellation is checked only after a month is finished, so a
                            // settlement call that is already running always completes.
                            if (reporter.AnulowanieZadane)
                                throw new Infra.Typy.AnulujException();
                        }
                    }
                    catch (Infra.Typy.AnulujException)
                    {
                        // Rozliczenia utworzone przed przerwaniem zostają.
                        reporter.AnulowaniePrzetworzone = true;
                    }
                    // The running total is returned after a cancel as well, so the message below
                    // can report how many settlements were created.
                    return utworzono;
                };
                raport.ShowDialog(this);
                // Abort means the logic failed. Both OK and Cancel show the count, and only the
                // wording differs.
                if (raport.DialogResult == DialogResult.Abort)
                {
                    OknaDialogowe.ErrorSzablon("Wystąpił błąd w trakcie wykonywania funkcji.", raport.Blad);
                }
                else
                {
                    MessageBox.Show(String.Format(raport.DialogResult == DialogResult.Cancel
                            ? "Automatyczne rozliczanie zostało przerwane. Utworzono: {0} rozliczeń."
                            : "Automatyczne rozliczanie zakończone. Utworzono: {0} rozliczeń.", (int)raport.Wynik),
                        "Automatyczne rozliczanie", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void btnZamknij_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
