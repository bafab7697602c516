/*
 * Exercises the NFK service functions against a live database through their menu entries and
 * windows. The constructor clears leftovers and then inserts one booked document for November with
 * a single 70-amount decree between T801 and T802. Each test drives the windows through
 * Srodowisko.Uruchom handlers and then checks the turnover tables or the decree's journal number.
 * Dispose removes every row the tests create and resets November's status, so the tests do not
 * depend on each other's leftovers.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.FunkcjeSerwisowe;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Funkcje serwisowe NFK z menu: naliczenie obrotów do CAS (obroty dla celów sprawozdawczości z zaksięgowanego dowodu),
    /// okno funkcji serwisowych: obroty bieżące, spójność planu kont (konto bez konta nadrzędnego)
    /// </summary>
    public class FunkcjeSerwisoweTests : IDisposable
    {
        /// <summary>
        /// Document number shared by the fixture rows and by every cleanup and lookup query.
        /// </summary>
        const string Dowod = "TFUNSERW/1";
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        readonly int okresO = CntrlXOkresy.DajOkresFirmy().okresO;
        readonly short rok;

        public FunkcjeSerwisoweTests()
        {
            // Year of the November row of the company's period; the header and decree rows need
            // it.
            rok = (short)baza.PolDajInt("select Rok from FKOkresySprawozdawcze where OkresO=@0 and Mies=11", okresO, DbType.Int16, 2);
            // Clears rows left by an interrupted run, so the inserts do not collide and every sum
            // stays exactly 70.
            Dispose();
            // Parameters come in value, type, size triples, bound in order as @0, @1 and @2.
            object[] k = { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length };
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, DowodStatus) values (@0, @1, 11, @2, 'BK')", k);
            // One decree that debits T801 by 70 and credits T802 by 70, which is why every
            // assertion expects 70.
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA) values (@0, @1, 11, @2, 1, 1, 'T801', 70, 'T802', 70)", k);
        }

        /// <summary>
        /// Deletes decrees before their header, removes turnovers and test accounts by their T80
        /// and T8XX prefixes, and resets November to status 'O', undoing the closing done in
        /// ObrotyMiesiecyZamknietych.
        /// </summary>
        public void Dispose()
        {
            object[] k = { okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length };
            baza.PolBezW("delete from FKDekrety where OkresO=@0 and DowodNr=@1", k);
            baza.PolBezW("delete from FKDowNag where OkresO=@0 and DowodNr=@1", k);
            baza.PolBezW("delete from FKTPKObroty where OkresO=@0 and Konto like 'T80%'", k);
            baza.PolBezW("delete from FKTPKObrotyBiezace where OkresO=@0 and Konto like 'T80%'", k);
            baza.PolBezW("delete from XTPKOpis where OkresO=@0 and Konto like 'T8XX%'", k);
            baza.PolBezW("delete from FKParGlob where OkresO=@0 and SyParam='04JakieLpDz'", k);
            baza.PolBezW("update FKOkresySprawozdawcze set Status='O' where OkresO=@0 and Mies=11", k);
        }

        /// <summary>Zamyka komunikat (MessageBox) odpowiedzią OK; tekst komunikatu trafia do odczyt</summary>
        static Action<Form> Komunikat(Action<string> odczyt) => f =>
        {
            // Prefers the private msgbox_text field read by reflection and falls back to the
            // window's own text.
            odczyt(f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)?.GetValue(f) as string ?? Okna.Tekst(f));
            f.DialogResult = DialogResult.OK;
            f.Close();
        };

        /// <summary>
        /// A sum over no rows returns DBNull, which becomes 0, so a missing turnover fails as 0
        /// against 70 rather than as a cast error.
        /// </summary>
        decimal Suma(string sql) { object w = baza.PolDajDT_DA(sql, okresO, DbType.Int16, 2).Rows[0][0]; return w is DBNull ? 0m : Convert.ToDecimal(w); }

        [Fact]
        public void NaliczenieObrotowDoCAS()
        {
            // The first handler confirms the start with OK; the second checks the final message.
            Srodowisko.Uruchom("Naliczenie obrotów do CAS", Okna.Odpowiedz(DialogResult.OK), Komunikat(t => Assert.Contains("poprawnie", t)));
            Assert.Equal(70m, Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Mies=11 and Konto='T801'"));
            Assert.Equal(70m, Suma("select sum(ObrotyMA) from FKTPKObroty where OkresO=@0 and Mies=11 and Konto='T802'"));
        }

        static void Wskaz(Form f, string symbol)
        {
            DataGridView g = Okna.Kontrolka<DataGridView>(f, "dgFunkcje");
            // Single throws if the symbol is absent or appears twice; Trim lets the comparison
            // match the bare symbol.
            g.CurrentCell = g.Rows.Cast<DataGridViewRow>().Single(r => ((DataRowView)r.DataBoundItem)["FEldaNoFunkcjeFunSerwSymbol"].ToString().Trim() == symbol).Cells[0];
            Okna.Kontrolka<Button>(f, "btnWykonaj").PerformClick();
        }

        [Fact]
        public void ObrotyBiezaceISpojnoscPlanuKont()
        {
            // A level-1 account whose T8XX prefix has no parent account row, so the consistency
            // check has something to report.
            baza.PolBezW("insert into XTPKOpis (OkresO, Poziom, Konto, NzKonta, Ksiegowalny) values (@0, 1, 'T8XX-1', 'Konto bez nadrzędnego', true)", okresO, DbType.Int32, 4);
            string spojnosc = null;
            // The handlers after this one are given in the order the test expects the message
            // windows: success for OBROTYBIEZ, then the consistency result, which is captured.
            Srodowisko.Uruchom("Funkcje serwisowe", f =>
            {
                Wskaz(f, "OBROTYBIEZ");
                Wskaz(f, "SPOJNOSCPK");
                f.Close();
            }, Komunikat(t => Assert.Contains("poprawnie", t)), Komunikat(t => spojnosc = t));
            Assert.Equal(70m, Suma("select sum(ObrotyWN) from FKTPKObrotyBiezace where OkresO=@0 and Mies=11 and Konto='T801'"));
            Assert.Contains("Brak konta: T8XX", spojnosc);
        }

        /// <summary>W oknie wyboru okresów zaznacza listopad (wybór i kasowanie dotychczasowych danych) i zatwierdza</summary>
        static void WybierzListopad(Form f)
        {
            DataGridView g = Okna.Kontrolka<DataGridView>(f, "dgOkresy");
            var wiersz = g.Rows.Cast<DataGridViewRow>().Select(r => (DSWyborOkresu.FKOkresySprawozdawczeRow)((DataRowView)r.DataBoundItem).Row).Single(r => r.Mies == 11);
            // Fails early when November cannot be selected, before any data is deleted.
            Assert.True(wiersz.CustMoznaWybrac);
            wiersz.CustWybor = wiersz.CustKasowanie = true;
            Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
        }

        [Fact]
        public void ObrotyMiesiecyZamknietych()
        {
            // Closes November so OBROTYZK has a closed month to process.
            baza.PolBezW("update FKOkresySprawozdawcze set Status='ZK' where OkresO=@0 and Mies=11", okresO, DbType.Int16, 2);
            decimal poWybranych = 0;
            Srodowisko.Uruchom("Funkcje serwisowe", f =>
            {
                Wskaz(f, "OBROTYZK");
                // Read before the deletion below, so the value belongs to OBROTYZK alone.
                poWybranych = Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Mies=11 and Konto='T801'");
                // With the turnovers deleted, the final checks pass only if OBROTYWSZ rebuilds
                // both tables.
                baza.PolBezW("delete from FKTPKObroty where OkresO=@0 and Konto like 'T80%'", okresO, DbType.Int16, 2);
                baza.PolBezW("delete from FKTPKObrotyBiezace where OkresO=@0 and Konto like 'T80%'", okresO, DbType.Int16, 2);
                Wskaz(f, "OBROTYWSZ");
                f.Close();
            }, WybierzListopad, Komunikat(t => Assert.Contains("poprawnie", t)), Komunikat(t => Assert.Contains("poprawnie", t)));
            Assert.Equal(70m, poWybranych);
            Assert.Equal(70m, Suma("select sum(ObrotyWN) from FKTPKObroty where OkresO=@0 and Mies=11 and Konto='T801'"));
            Assert.Equal(70m, Suma("select sum(ObrotyMA) from FKTPKObrotyBiezace where OkresO=@0 and Mies=11 and Konto='T802'"));
        }

        /// <summary>
        /// Journal number of the fixture's single decree.
        /// </summary>
        int LpDziennika() => baza.PolDajInt("select DekretLpDz from FKDekrety where OkresO=@0 and DowodNr=@1", okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length);

        /// <summary>
        /// Zeroing it first means a value above zero proves the function assigned a number.
        /// </summary>
        void ZerujLpDziennika() => baza.PolBezW("update FKDekrety set DekretLpDz=0 where OkresO=@0 and DowodNr=@1", okresO, DbType.Int16, 2, Dowod, DbType.AnsiString, Dowod.Length);

        [Fact]
        public void LpDziennikaMiesiecznaICiagla()
        {
            ZerujLpDziennika();
            int miesieczna = 0;
            string ciaglaPrzyMiesiecznej = null;
            Srodowisko.Uruchom("Funkcje serwisowe", f =>
            {
                Wskaz(f, "LPDZMIES");
                miesieczna = LpDziennika();
                Wskaz(f, "LPDZCIAG");
                f.Close();
            }, WybierzListopad, Komunikat(t => Assert.Contains("poprawnie", t)), Komunikat(t => ciaglaPrzyMiesiecznej = t));
            Assert.True(miesieczna > 0);
            Assert.Contains("Ciągła", ciaglaPrzyMiesiecznej);

            ZerujLpDziennika();
            // Sets 04JakieLpDz to 'C', after which continuous numbering is expected to succeed and
            // number the decree again.
            baza.PolBezW("insert into FKParGlob (OkresO, SyParam, Typ, TekstParam) values (@0, '04JakieLpDz', 'T', 'C')", okresO, DbType.Int32, 4);
            Srodowisko.Uruchom("Funkcje serwisowe", f =>
            {
                Wskaz(f, "LPDZCIAG");
                f.Close();
            }, Komunikat(t => Assert.Contains("poprawnie", t)));
            Assert.True(LpDziennika() > 0);
        }
    }
}
