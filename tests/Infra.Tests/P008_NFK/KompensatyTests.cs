/*
 * Runs the compensation reconciliation for contractor TK001, who has a receivable of 1000 on
 * 201-TK001 and a payable of 700 on 202-TK001, then checks the balances and the compensation
 * document, both as printed right after reconciliation and as printed again from its own window.
 * Kontrahent, Dowod and Saldo come from RozrachunkiTests through using static. Collection
 * Rozrachunki makes xUnit run this class serially with the other classes of that collection. The
 * forms are handled one after another by a chain of lambdas: the contractor list, the new document
 * form, two message boxes, the print dialog and the print window.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1FlexGrid;
using Infra.Formy;
using Xunit;
using static Infra.Tests.P008.RozrachunkiTests;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Kompensaty: należność kontrahenta (201-…) kompensowana z jego zobowiązaniem (202-…) dowodem kompensaty
    /// rozliczonym automatycznie, i wydruk dokumentu tej kompensaty.
    /// </summary>
    [Collection("Rozrachunki")]
    public class KompensatyTests
    {
        static void Sql(string sql) => Srodowisko.Upr.DajDostepBd().PolBezW(sql);
        static DataTable Dt(string sql) => Srodowisko.Upr.DajDostepBd().PolDajDT_DA(sql);

        /// <summary>Zamyka okno komunikatu (MessageBox) odpowiedzią, sprawdzając jego tekst</summary>
        static Action<Form> Komunikat(DialogResult odpowiedz, string oczekiwany) => f =>
        {
            // Uses the private field msgbox_text when the form has one, otherwise the text
            // Okna.Tekst reads from the form.
            string tekst = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)?.GetValue(f) as string ?? Okna.Tekst(f);
            f.DialogResult = odpowiedz;
            // The box is closed before the assertion, so a failed Contains cannot leave the dialog
            // open.
            f.Close();
            Assert.Contains(oczekiwany, tekst);
        };

        /// <summary>Wiersze okna wydruku dokumentu kompensaty: dokumenty Wn i Ma z kwotami</summary>
        static string[] Wiersze(Form f) => Okna.Kontrolka<DataGridView>(f, "grid").Rows.Cast<DataGridViewRow>()
            .Select(r => ((DataRowView)r.DataBoundItem).Row)
            .Select(r => r["NrDokumentuWN"] + "|" + r["KwotaDokumentuWN"] + "|" + r["NrDokumentuMA"] + "|" + r["KwotaDokumentuMA"]).ToArray();

        [Fact]
        public void KompensataKontrahentaIWydrukDokumentu()
        {
            string[] wiersze = null, naglowek = null;
            Kontrahent("TK001", "Kontrahent Kompensata");
            Kontrahent("TK001", "Kontrahent Kompensata", "202");
            // Earlier settlements of both accounts and the documents of an earlier compensation
            // are removed, so balances start from the three documents below.
            Sql("delete from FKRDekretyRozliczenia where OstatnieKonto in ('201-TK001', '202-TK001')");
            foreach (string t in new[] { "FKRDekrety", "FKDekretyWaluta", "FKDekrety", "FKDowNag" })
                Sql("delete from " + t + " where DowodNr in (select DowodNr from FKDowNag where DowodTresc = 'Kompensata TK001')");
            Dowod("TK001", 1, 3, 2, "201-TK001", "700", 1000m, "NA", "FV 11/03");
            Dowod("TK001", 2, 3, 5, "402", "202-TK001", 700m, "ZO", "FZ 7/03");
            // rozrachunek na koncie syntetycznym 240 (bez kontrahenta): pomijany w wyborze kontrahentów
            Dowod("TK001", 3, 3, 6, "130", "240", 50m, "ZR", "KP 240");

            Assert.True(Srodowisko.Uruchom("Kompensaty - uzgadnianie kontrahentów", f =>
            {
                var g = Okna.Kontrolka<C1FlexGrid>(f, "dg");
                // First throws InvalidOperationException if no grid row has Analityka TK001.
                int wiersz = Enumerable.Range(g.Rows.Fixed, g.Rows.Count - g.Rows.Fixed)
                    .First(r => (g.Rows[r].DataSource as DataRowView)?.Row["Analityka"] as string == "TK001");
                ((DataRowView)g.Rows[wiersz].DataSource).Row["ph"] = true;
                Okna.Kontrolka<Button>(f, "btnAutoRozl").PerformClick();
                f.Close();
            }, f =>
            {
                Okna.Kontrolka<InfraC1Combo>(f, "cmbRejestr").SelectedValue = "PK01";
                var okresy = (BindingSource)Okna.Kontrolka<InfraC1Combo>(f, "cmbOkres").DataSource;
                // Selects the period row whose year and month are today's.
                okresy.Position = Enumerable.Range(0, okresy.Count).First(i => Convert.ToInt32(((DataRowView)okresy[i])["Rok"]) == DateTime.Today.Year
                    && Convert.ToInt32(((DataRowView)okresy[i])["Mies"]) == DateTime.Today.Month);
                // A number the form has already proposed is kept; KTK001 is used only when the
                // field is empty.
                if (Okna.Kontrolka<Control>(f, "txtNumerDowodu").Text == "")
                    Okna.Kontrolka<Control>(f, "txtNumerDowodu").Text = "KTK001";
                Okna.Kontrolka<Control>(f, "txtTresc").Text = "Kompensata TK001";
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                // A form still visible after OK means the document was not saved; it is closed and
                // its text thrown, so the run does not wait on it.
                if (f.Visible)
                {
                    string tekst = Okna.Tekst(f);
                    f.Close();
                    throw new InvalidOperationException("Dowód kompensaty nie zapisany: " + tekst);
                }
            }, Komunikat(DialogResult.No, "Pomyślnie utworzono dowód i 2 dekrety"),
               Komunikat(DialogResult.OK, "Automatyczne rozliczanie zakończone"),
               // dokument kompensaty drukowany od razu po rozliczeniu (dowód podstawiony)
               f => Okna.Kontrolka<Button>(f, "btnOK").PerformClick(),
               f => { wiersze = Wiersze(f); f.Close(); }));
            // A single pair: payable FZ 7/03 settled against receivable FV 11/03 for 700 each,
            // amounts as formatted by the row values in the current culture.
            Assert.Equal(new[] { "FZ 7/03|700,0000|FV 11/03|700,0000" }, wiersze);

            // należność 1000 pomniejszona o zobowiązanie 700, zobowiązanie rozliczone w całości
            Assert.Equal(300m, Saldo("TK001", 1, "WN"));
            Assert.Equal(0m, Saldo("TK001", 2, "MA"));
            // Single requires exactly one document with this text.
            DataRow dowod = Dt("select Rok, Mies, DowodNr from FKDowNag where DowodTresc = 'Kompensata TK001'").Rows.Cast<DataRow>().Single();

            // Cleared so the assertion below reads only the header of the second print.
            naglowek = null;
            Assert.True(Srodowisko.Uruchom("Kompensaty - wdruk dokumentu", f =>
            {
                Okna.Kontrolka<NumericUpDown>(f, "numRok").Value = Convert.ToInt32(dowod["Rok"]);
                Okna.Kontrolka<NumericUpDown>(f, "numMies").Value = Convert.ToInt32(dowod["Mies"]);
                Okna.Kontrolka<TextBox>(f, "txtDowodNr").Text = (string)dowod["DowodNr"];
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            }, f =>
            {
                naglowek = Okna.Kontrolka<TextBox>(f, "txtRaportWyboru").Lines;
                wiersze = Wiersze(f);
                f.Close();
            }));
            // The reprinted header must name contractor TK001, and its rows must match the first
            // print.
            Assert.Contains(naglowek, l => l.Contains("Kontrahent TK001"));
            Assert.Equal(new[] { "FZ 7/03|700,0000|FV 11/03|700,0000" }, wiersze);
            foreach (string t in new[] { "FKRDekrety", "FKDekrety", "FKDowNag" })
                Sql("delete from " + t + " where DowodNr = 'TTK001-3'");
        }
    }
}
