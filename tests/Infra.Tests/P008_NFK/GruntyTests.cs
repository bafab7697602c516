/*
 * Drives the perpetual usufruct of land windows from the menu through Srodowisko.Uruchom and
 * checks the database rows they leave. Each test prepares its own data in plain SQL: Przygotuj
 * rewrites the period's parameters and leaves contractor GRT01 with exactly one decision and one
 * fee. The lambdas passed to Uruchom fill named controls of the forms they receive and press
 * buttons with PerformClick, while Okna.Odpowiedz answers a dialog with the given result. Results
 * are checked by counting rows, so each assertion needs exactly one matching row.
 */
using System;
using System.Windows.Forms;
using Infra.Formy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>Wieczyste użytkowanie gruntów z menu: parametry, rejestr decyzji, naliczenie opłat na kolejny rok</summary>
    public class GruntyTests
    {
        /// <summary>
        /// Every test works on this contractor; Przygotuj deletes and rebuilds its decisions and
        /// fees.
        /// </summary>
        const string Kth = "GRT01";

        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();
        static int Ile(string sql) => Baza.PolDajInt(sql);
        static void Sql(string sql) => Baza.PolBezW(sql);
        static void Klik(Form f, string przycisk) => Okna.Kontrolka<Button>(f, przycisk).PerformClick();
        /// <summary>
        /// Returns null when Srodowisko.Upr is not set, so any use of okresO then throws
        /// NullReferenceException.
        /// </summary>
        static XOkresy Okres => Srodowisko.Upr != null ? CntrlXOkresy.DajOkresFirmy() : null;

        /// <summary>Parametry okresu (grupa płatników KONTR, termin 15 marca, wzór pary A), kontrahent GRT01 z jedną decyzją</summary>
        static int Przygotuj(string numerDecyzji, int rokOplaty, decimal kwota)
        {
            XOkresy okres = Okres;
            Sql("delete from FKParGrunty where OkresO=" + okres.okresO);
            // Each entry is "symbol|text", split only at the first bar, so "50TermOp|15|3" gives
            // symbol 50TermOp and text "15|3".
            foreach (var p in new[] { "10SySlow|KONTR", "20CzyVat|N", "50TermOp|15|3", "60WzorPary|A" })
            {
                string[] w = p.Split(new[] { '|' }, 2);
                // All four parameters are active, with an empty NaParam.
                Sql("insert into FKParGrunty (OkresO, SyParam, NaParam, TekstParam, Aktywna) values (" + okres.okresO + ", '" + w[0] + "', '', '" + w[1] + "', true)");
            }
            // on conflict do nothing leaves an existing GRT01 row untouched, so repeated runs
            // don't fail on it.
            Sql("insert into XSlKth (SySlow, SyKth, TypKth, NaSkrKth, NaKth1) values ('KONTR', '" + Kth + "', 'P', 'Dzierżawca gruntu', 'Dzierżawca gruntu sp. z o.o.') on conflict do nothing");
            // Earlier fees and decisions of GRT01 are removed so each test starts with only the
            // decision inserted below.
            Sql("delete from FKGruntyOplaty where SyKth='" + Kth + "'");
            Sql("delete from FKGruntyRejestr where SyKth='" + Kth + "'");
            // The decision is dated the period's first day, with LpRejestru 1 and status AA.
            Sql("insert into FKGruntyRejestr (SySlow, SyKth, NumerDecyzji, LpRejestru, DataDecyzji, StatusDecyzji) values ('KONTR', '" + Kth + "', '" +
                numerDecyzji + "', 1, '" + okres.dataOd.ToString("yyyy-MM-dd") + "', 'AA')");
            // The amount is written with the invariant culture, so 950.50 keeps its dot in the SQL
            // text; the payment term is 31 March of rokOplaty.
            Sql("insert into FKGruntyOplaty (SySlow, SyKth, NumerDecyzji, RokOplatyOd, KwotaOplaty, KwotaNetto, KwotaVat, PozVat, ProcVat, TerminZaplaty) values ('KONTR', '" +
                Kth + "', '" + numerDecyzji + "', " + rokOplaty + ", " + kwota.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", 0, 0, '', 0, '" + rokOplaty + "-03-31')");
            return okres.okresO;
        }

        /// <summary>Bez parametrów okresu program prosi o nie, zapisuje wpisane i pokazuje je przy ponownym otwarciu</summary>
        [Fact]
        public void Parametry()
        {
            int okresO = Okres.okresO;
            // With no parameters for the period, the window starts empty and asks for them.
            Sql("delete from FKParGrunty where OkresO=" + okresO);
            // The first lambda enters and saves the parameters; the second sees them on reopening,
            // changes the day to 20 and saves again.
            Srodowisko.Uruchom("Parametry - wieczyste użytkowanie gruntów",
                Okna.Odpowiedz(DialogResult.OK),
                f =>
                {
                    Okna.Kontrolka<ProstySlownikKontrolka>(f, "grupaPlatnikowProstaKontralka").Text = "KONTR";
                    Okna.Kontrolka<NumBox>(f, "tbDzien").Wartosc = 15;
                    Okna.Kontrolka<NumBox>(f, "tbMies").Wartosc = 3;
                    Okna.Kontrolka<RadioButton>(f, "rbnWzorB").Checked = true;
                    Klik(f, "okButton");
                    Assert.Equal(DialogResult.OK, f.DialogResult);
                },
                f =>
                {
                    Assert.Equal("KONTR", Okna.Kontrolka<ProstySlownikKontrolka>(f, "grupaPlatnikowProstaKontralka").Text);
                    Assert.Equal(15m, Okna.Kontrolka<NumBox>(f, "tbDzien").Wartosc);
                    Assert.True(Okna.Kontrolka<RadioButton>(f, "rbnWzorB").Checked);
                    Okna.Kontrolka<NumBox>(f, "tbDzien").Wartosc = 20;
                    Klik(f, "okButton");
                });
            // These counts describe the state after the second save: payer group KONTR, day 20 and
            // month 3 stored as "20|3", and pattern B.
            Assert.Equal(1, Ile("select count(*) from FKParGrunty where OkresO=" + okresO + " and SyParam='10SySlow' and TekstParam='KONTR'"));
            Assert.Equal(1, Ile("select count(*) from FKParGrunty where OkresO=" + okresO + " and SyParam='50TermOp' and TekstParam='20|3'"));
            Assert.Equal(1, Ile("select count(*) from FKParGrunty where OkresO=" + okresO + " and SyParam='60WzorPary' and TekstParam='B'"));
        }

        /// <summary>Rejestr (wszystkie decyzje, tylko płatnicy z decyzjami) pokazuje kontrahenta z decyzją, bez kontrahenta bez decyzji; nowa decyzja kontrahenta z klasyfikacją i statusem AA</summary>
        [Fact]
        public void RejestrGruntow()
        {
            int rok = Okres.dataOd.Year;
            Przygotuj("GR/1/T", rok, 1200m);
            // GRT02 has no decision, so with chkTylkoPlatnicyZDec checked it must not appear in
            // the grid.
            Sql("insert into XSlKth (SySlow, SyKth, TypKth, NaSkrKth) values ('KONTR', 'GRT02', 'P', 'Bez decyzji') on conflict do nothing");
            Sql("insert into FKGruntyKlasyfikacja (SymbolKlasyfikacji, NazwaKlasyfikacji) values ('GR1', 'Grunty rolne') on conflict do nothing");
            Sql("delete from FKGruntyStatusy where SyKth='" + Kth + "'");
            // bezDecyzji starts true and is cleared only if GRT02 is found among the rows.
            bool zDecyzja = false, bezDecyzji = true;
            Srodowisko.Uruchom("Grunty - Rejestr gruntów", f =>
            {
                Okna.Kontrolka<ComboBox>(f, "cmbRejestr").SelectedIndex = 2;
                Okna.Kontrolka<CheckBox>(f, "chkTylkoPlatnicyZDec").Checked = true;
                Klik(f, "btnPokaz");
                InfraFlexGrid kth = Okna.Kontrolka<InfraFlexGrid>(f, "dgSlKth");
                // The loop starts at Rows.Fixed so header rows are skipped.
                for (int r = kth.Rows.Fixed; r < kth.Rows.Count; r++)
                {
                    if (Equals(kth[r, "SyKth"], Kth)) zDecyzja = true;
                    if (Equals(kth[r, "SyKth"], "GRT02")) bezDecyzji = false;
                }
                // After positioning on GRT01, column 2 of the selected row must hold its symbol,
                // so the new decision is added for that contractor.
                kth._UstawNaWierszu("SyKth", Kth);
                Assert.Equal(Kth, kth[kth.RowSel, 2]);
                // The decision form is handled by the second lambda, d.
                Klik(f, "btnNowaDecyzja");
                f.Close();
            }, d =>
            {
                Okna.Kontrolka<TextBox>(d, "tbNumerDecyzji").Text = "GR/4/N";
                Okna.Kontrolka<ProstySlownikKontrolka>(d, "klasyfikacjaProstaKontrolka").Text = "GR1";
                Klik(d, "okButton");
            });
            Assert.True(zDecyzja);
            Assert.True(bezDecyzji);
            // Both the register row and its status row must exist, each with status AA.
            Assert.Equal(1, Ile("select count(*) from FKGruntyRejestr where SyKth='" + Kth + "' and NumerDecyzji='GR/4/N' and StatusDecyzji='AA' and SymbolKlasyfikacji='GR1'"));
            Assert.Equal(1, Ile("select count(*) from FKGruntyStatusy where SyKth='" + Kth + "' and NumerDecyzji='GR/4/N' and StatusDecyzji='AA'"));
        }

        /// <summary>Opłata decyzji aktywnej z ostatnią ratą w roku bieżącym przechodzi na rok następny z terminem z parametru; drugie naliczenie nie dubluje</summary>
        [Fact]
        public void NaliczenieOplat()
        {
            int rok = Okres.dataOd.Year;
            Przygotuj("GR/2/T", rok, 950.50m);
            // The window runs twice; the single row expected below shows that the second run adds
            // no duplicate.
            for (int i = 0; i < 2; i++)
                Srodowisko.Uruchom("Grunty - Naliczenie opłat na kolejny rok", f =>
                {
                    // The year offered by default is the one after the fee's year.
                    Assert.Equal(rok + 1, (int)Okna.Kontrolka<NumericUpDown>(f, "nudRok").Value);
                    Klik(f, "btnNalicz");
                    f.Close();
                }, Okna.Odpowiedz(DialogResult.OK));
            // For a fee of year r, one row of year r + 1 is expected, with the same 950.50 and the
            // term r + 1 - 03 - 15, built from parameter 50TermOp "15|3".
            Assert.Equal(1, Ile("select count(*) from FKGruntyOplaty where SyKth='" + Kth + "' and NumerDecyzji='GR/2/T' and RokOplatyOd=" + (rok + 1) +
                " and KwotaOplaty=950.50 and TerminZaplaty='" + (rok + 1) + "-03-15'"));
        }

        /// <summary>Opłaty z terminem w roku otwartego okresu sprawozdawczego idą do FK jako dokumenty grupy G (kwota, kontrahent, decyzja)</summary>
        [Fact]
        public void PrzekazanieDoFK()
        {
            XOkresy okres = Okres;
            // The earliest open (Status 'O') reporting year of the period; the window's term year
            // must default to it.
            int rok = Ile("select min(Rok) from FKOkresySprawozdawcze where OkresO=" + okres.okresO + " and Status='O'");
            Przygotuj("GR/3/T", rok, 480m);
            // Group G is redefined with subgroup 1 and register GR, which the final count expects
            // on the transferred document.
            Sql("delete from XIDokObceGrupy where OkresO=" + okres.okresO + " and GrupaDokRodzSystemu='G'");
            Sql("insert into XIDokObceGrupy (OkresO, GrupaDokRodzSystemu, PodgrupaNrSystemu, OdDnia, Opis, SyRejestru) values (" + okres.okresO +
                ", 'G', '1', '" + okres.dataOd.ToString("yyyy-MM-dd") + "', 'Grunty', 'GR')");
            // Earlier transferred documents of GRT01 are removed so the count can be exactly 1.
            Sql("delete from XIDokDoD where RodzajDokumentow='G' and Analityka='" + Kth + "'");
            Srodowisko.Uruchom("Grunty - Przekazanie opłat do dekretacji w FK", f =>
            {
                Assert.Equal(rok, (int)Okna.Kontrolka<NumBox>(f, "tbxRokTermin").Wartosc);
                Okna.Kontrolka<ComboBox>(f, "cbSyKlasyf").SelectedValue = "-";
                Klik(f, "okButton");
            }, Okna.Odpowiedz(DialogResult.OK));
            // The transferred document's number is expected to be the contractor symbol followed
            // by "/01".
            Assert.Equal(1, Ile("select count(*) from XIDokDoD where RodzajDokumentow='G' and NrSystemu='1' and Analityka='" + Kth +
                "' and Tresc='GR/3/T' and KwotaBrutto=480 and SyRejestru='GR' and NrDokumentu='" + Kth + "/01'"));
        }
    }
}
