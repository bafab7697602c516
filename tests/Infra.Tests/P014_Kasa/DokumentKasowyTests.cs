/*
 * Opens the cash-document entry window through CntrlObslugaKas on a dedicated test register and
 * checks what a saved document writes to the database. The constructor clears and then seeds a
 * register for the company period, along with its parameters, KP and KW document kinds, and one
 * open cash report with opening balance 100. Dispose deletes the same rows. Sql and Dt bind @0 to
 * the period and @1 to the register symbol, and Sql also binds @2 to a date three days back.
 * Dokument fills the header and the position grid and clicks OK; the tests then read headers,
 * positions, report turnover and counters.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.Formy;
using Infra.Kasa;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P014
{
    /// <summary>
    /// Okno wprowadzania dokumentu kasowego (FrmDokumentWprowadzanie), którego nic w programie nie otwiera: otwarte przez
    /// obsługę kasy (CntrlObslugaKas) na kasie z otwartym raportem, zapisuje dokument z pozycjami
    /// </summary>
    public class DokumentKasowyTests : IDisposable
    {
        /// <summary>
        /// Every seeded and checked row is keyed by this symbol together with the period, so
        /// cleanup touches only these rows.
        /// </summary>
        const string Kasa = "KTOKNA";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly XOkresy okres = CntrlXOkresy.DajOkresFirmy();

        public DokumentKasowyTests()
        {
            // Runs the cleanup first, so the inserts start with no rows left for this register by
            // an earlier aborted run.
            Dispose();
            Sql("insert into FKRejestry (OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, JakWaluta, SyWaluty, CzyAktywny) values (@0, 'KA', @1, 'K', 'Kasa testowa', 'N', 'PLN', true)");
            // NrOstatniKP starts at 4, so the next KP is expected to get number 5.
            Sql("insert into KASAParametry (OkresO, SyRejestru, NrOstatniKP, NrOstatniKW) values (@0, @1, 4, 0)");
            // NumeracjaWlasna is false for both kinds; the KP test shows the number coming from
            // KASAParametry.
            Sql("insert into KASARodzajeDok (OkresO, SyRejestru, SyRodzDokumentu, Dzialanie, NumeracjaWlasna, NrOstatniDokumentu, CzySchematDekDoPozycji) " +
                "values (@0, @1, 'KP', 'P', false, 0, false), (@0, @1, 'KW', 'R', false, 0, false)");
            // Report 1, opened on @2 with opening balance 100 and zero turnover, is the open
            // report the documents go to.
            Sql("insert into KASARaportyObroty (OkresO, SyRejestru, NrKolejnyRK, SySlowObEw, SyAnalObEw, DataOtwarcia, SyWaluty, SaldoPoczatkowe, ObrotyWn, ObrotyMa) " +
                "values (@0, @1, 1, '', '', @2, 'PLN', 100, 0, 0)");
        }

        public void Dispose()
        {
            // The list runs from positions up to the register, so child rows are removed before
            // the rows they belong to.
            foreach (string t in new[] { "KASADokumentyPozycje", "KASADokumentyNaglowki", "KASARaportyObroty", "KASARodzajeDok", "KASAParametry", "FKRejestry" })
                Sql("delete from " + t + " where OkresO=@0 and SyRejestru=@1");
        }

        void Sql(string sql) => baza.PolBezW(sql, okres.okresO, DbType.Int32, 4, Kasa, DbType.AnsiString, Kasa.Length, DateTime.Today.AddDays(-3), DbType.DateTime, 8);
        DataTable Dt(string sql) => baza.PolDajDT_DA(sql, okres.okresO, DbType.Int32, 4, Kasa, DbType.AnsiString, Kasa.Length);

        /// <summary>Wpisuje dokument: rodzaj, komu (bez słownika), pozycje (treść, kwota) i zatwierdza OK</summary>
        static Action<Form> Dokument(string rodzaj, params decimal[] kwoty) => f =>
        {
            // SelectedValue chooses the document kind by its symbol, not by its display text.
            Okna.Kontrolka<ComboBox>(f, "cbxRodzajDokumentu").SelectedValue = rodzaj;
            Okna.Kontrolka<TextBox>(f, "tbxNazwa").Text = "Jan Testowy";
            Okna.Kontrolka<TextBox>(f, "tbxAdres").Text = "Polna 1, Kielce";
            // Positions are added through the grid's own BindingSource, so they land in the form's
            // table just as typed rows would.
            BindingSource pozycje = (BindingSource)Okna.Kontrolka<InfraFlexGrid>(f, "dgMain").DataSource;
            for (int i = 0; i < kwoty.Length; i++)
            {
                DataRowView w = (DataRowView)pozycje.AddNew();
                w["LpOperacji"] = (short)(i + 1);
                w["TrescOperacji"] = "Wpłata " + (i + 1);
                w["KwotaWn"] = kwoty[i];
                w["SyDokRozrach"] = "NA";
                w["NrDokumentuKth"] = "";
                // EndEdit commits the new row; without it the row stays pending in the
                // BindingSource and is not part of the table.
                w.EndEdit();
            }
            Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
        };

        [Fact]
        public void DokumentKPZapisujeSieZPozycjamiNumeremIObrotamiRaportu()
        {
            // A KP with positions 30 and 20.50 is entered through the form that WprowadzDokument
            // opens.
            Okna.Obsluz(() => { new CntrlObslugaKas(Srodowisko.Upr, okres, Kasa).WprowadzDokument(null); return true; }, Dokument("KP", 30m, 20.50m));
            DataTable nag = Dt("select SyRodzDokumentu, NrDokumentu, KwotaWn, KwotaMa, NazwaKthOsoby, KwotaOperacjiPLN, LpPozycjiRaportu from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1");
            Assert.Single(nag.Rows);
            Assert.Equal("KP", nag.Rows[0]["SyRodzDokumentu"]);
            // The counter was 4, so the document gets 5.
            Assert.Equal(5, Convert.ToInt32(nag.Rows[0]["NrDokumentu"]));
            // The header total is the sum of the positions, 30 + 20.50 = 50.50, and KwotaMa stays
            // 0 for a receipt.
            Assert.Equal(50.50m, Convert.ToDecimal(nag.Rows[0]["KwotaWn"]));
            Assert.Equal(0m, Convert.ToDecimal(nag.Rows[0]["KwotaMa"]));
            Assert.Equal(50.50m, Convert.ToDecimal(nag.Rows[0]["KwotaOperacjiPLN"]));
            Assert.Equal("Jan Testowy", nag.Rows[0]["NazwaKthOsoby"]);
            DataTable poz = Dt("select LpOperacji, KwotaWn, TrescOperacji from KASADokumentyPozycje where OkresO=@0 and SyRejestru=@1 order by LpOperacji");
            Assert.Equal(2, poz.Rows.Count);
            Assert.Equal(30m, Convert.ToDecimal(poz.Rows[0]["KwotaWn"]));
            Assert.Equal("Wpłata 2", poz.Rows[1]["TrescOperacji"]);
            // Report turnover Wn grows from 0 by the document total.
            Assert.Equal(50.50m, Convert.ToDecimal(Dt("select ObrotyWn from KASARaportyObroty where OkresO=@0 and SyRejestru=@1").Rows[0][0]));
            Assert.Equal(5, Convert.ToInt32(Dt("select NrOstatniKP from KASAParametry where OkresO=@0 and SyRejestru=@1").Rows[0][0]));
        }

        [Fact]
        public void WyplataPonadStanKasyJestOdrzucona()
        {
            // A KW of 150 is more than the report's opening balance of 100. After OK the form must
            // still be visible; the message box is answered with OK and the handler closes the
            // form itself.
            Okna.Obsluz(() => { new CntrlObslugaKas(Srodowisko.Upr, okres, Kasa).WprowadzDokument(null); return true; },
                f => { Dokument("KW", 150m)(f); Assert.True(f.Visible); f.Close(); }, Okna.Odpowiedz(DialogResult.OK));
            Assert.Empty(Dt("select * from KASADokumentyNaglowki where OkresO=@0 and SyRejestru=@1").Rows);
        }
    }
}
