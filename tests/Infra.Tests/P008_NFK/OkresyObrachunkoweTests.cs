/*
 * Integration tests for NFK accounting periods that drive the period control directly and then
 * check the rows it writes to the database. xUnit creates a fresh instance for each test. The
 * constructor first runs Dispose to clear periods 50 and 51. It then seeds both periods, plus
 * accounts, a global parameter and a transaction type for period 50. Okna.Obsluz runs the period
 * operation and passes the windows and message boxes it raises, in order, to the callbacks given
 * after it. The reclose test runs the whole close test first as its setup.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.NFK.OkresyObrachunkowe;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P008
{
    /// <summary>
    /// Okresy obrachunkowe NFK (CntrlOkresyObrachunkowe, której okna programu nie otwierają: przez klasę, jak ją tworzy program):
    /// otwarcie okresu (status modułu, miesiące sprawozdawcze, tabele kopiowane z poprzedniego okresu wg NFKTabelaDoKopiowania)
    /// i odmowa zamknięcia okresu z niezamkniętym miesiącem. Okresy testu (50 i 51, lata 2040-2041) są własne i usuwane.
    /// </summary>
    public class OkresyObrachunkoweTests : IDisposable
    {
        /// <summary>
        /// Periods 50 and 51 become the years 2040 and 2041 through 1990 + o below. Dispose deletes
        /// every row of both periods, so no other data may use them.
        /// </summary>
        const int Poprz = 50, Nowy = 51;
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();

        public OkresyObrachunkoweTests()
        {
            // Cleanup also runs before seeding, so rows left by an earlier run that never reached
            // Dispose cannot break the inserts.
            Dispose();
            foreach (int o in new[] { Poprz, Nowy })
                baza.PolBezW("insert into XOkresy (OkresO, DataOd, DataDo, Oper, DataCzas) values (@0, @1, @2, 'TEST', @1)",
                    o, DbType.Int32, 4, new DateTime(1990 + o, 1, 1), DbType.DateTime, 8, new DateTime(1990 + o, 12, 31), DbType.DateTime, 8);
            // Parameter triple (value, type, size) that binds @0 to period 50; the inserts below
            // reuse it.
            object[] p = { Poprz, DbType.Int32, 4 };
            baza.PolBezW("insert into XTPKOpis (OkresO, Poziom, SySlow, Konto, NzKonta, Ksiegowalny) values (@0, 0, '', 'T50A', 'Konto testu okresów', true)", p);
            baza.PolBezW("insert into XTPKOpis (OkresO, Poziom, SySlow, Konto, NzKonta, Ksiegowalny) values (@0, 0, '', 'T50B', 'Drugie konto testu okresów', true)", p);
            baza.PolBezW("insert into FKParGlob (OkresO, SyParam, Typ, NaParam, TekstParam) values (@0, 'T50PAR', 'T', 'Parametr testu okresów', 'X')", p);
            // Both periods are bound, but only @1 appears in the SQL, so this row belongs to
            // period 51. The opening test checks that copying keeps its value Y.
            baza.PolBezW("insert into FKParGlob (OkresO, SyParam, Typ, NaParam, TekstParam) values (@1, 'T50PAR', 'T', 'Parametr nowego okresu', 'Y')", Poprz, DbType.Int32, 4, Nowy, DbType.Int32, 4);
            baza.PolBezW("insert into FKRozrachTran (OkresO, SyRozrachTran, NzRozrachTran, RozrachTran, DniDoZaplaty) values (@0, 'T5', 'Transakcja testu okresów', 'N', 21)", p);
        }

        public void Dispose()
        {
            // Lists every base table in schema public that has an okreso column. The lowercase
            // name matches how PostgreSQL stores unquoted identifiers, so any table with OkresO
            // gets cleaned without being named here.
            DataTable tabele = baza.PolDajDT_DA("select c.table_name from information_schema.columns c join information_schema.tables t on t.table_name=c.table_name" +
                " and t.table_schema=c.table_schema where c.table_schema='public' and c.column_name='okreso' and t.table_type='BASE TABLE'");
            foreach (DataRow r in tabele.Rows)
                baza.PolBezW("delete from " + r[0] + " where OkresO in (@0, @1)", Poprz, DbType.Int32, 4, Nowy, DbType.Int32, 4);
        }

        int Ile(string sql) => baza.PolDajInt(sql, Nowy, DbType.Int32, 4);

        [Fact]
        public void OtwarcieOkresuKopiujeTabeleZPoprzedniego()
        {
            string[][] statusy = null;
            // The action opens period 51. The next callback gets the status window it shows, and
            // the last one answers a message box whose text must mention the opening balance.
            Okna.Obsluz(() =>
            {
                CntrlOkresyObrachunkowe.DajUchwyt(Srodowisko.Upr, XOkresy.DajXOkres(Nowy)).OtworzOkres(Nowy, null);
                return true;
            },
            f =>
            {
                var dgv = Okna.Kontrolka<DataGridView>(f, "dgvStatusy");
                // Copies each grid row into four strings: table, status, description and
                // exception. Appending an empty string turns null cells into empty text, which the
                // exception column relies on.
                statusy = dgv.Rows.Cast<DataGridViewRow>().Select(w => new[] { w.Cells["Tabela"].Value + "", w.Cells["Status"].Value + "", w.Cells["Opis"].Value + "", w.Cells["Wyjatek"].Value + "" }).ToArray();
                f.Close();
            },
            // okres 49 nie istnieje, więc definicji bilansu otwarcia nie ma skąd wziąć
            Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("bilansu otwarcia", t)));

            Assert.Equal("O", baza.PolDajStr("select Status from XOkresyModuly where SymbolModulu='NFK' and OkresO=@0", Nowy, DbType.Int32, 4));
            // miesiąc 0, miesiące roku, 90 i 91
            Assert.Equal(15, Ile("select count(*) from FKOkresySprawozdawcze where OkresO=@0"));
            Assert.Equal("N", baza.PolDajStr("select Status from FKOkresySprawozdawcze where OkresO=@0 and Mies=6", Nowy, DbType.Int32, 4));
            Assert.Equal(2, Ile("select count(*) from XTPKOpis where OkresO=@0 and Konto in ('T50A', 'T50B')"));
            Assert.Equal(21, Ile("select DniDoZaplaty from FKRozrachTran where OkresO=@0 and SyRozrachTran='T5'"));
            // parametr, który nowy okres już ma, zostaje
            Assert.Equal("Y", baza.PolDajStr("select TekstParam from FKParGlob where OkresO=@0 and SyParam='T50PAR'", Nowy, DbType.Int32, 4));

            // Number of rows the status grid must list; the checks that follow require every one
            // of them to be copied.
            Assert.Equal(95, statusy.Length);
            // The record counts tie the grid to the seed data: two accounts and one transaction
            // type in period 50.
            Assert.Equal(new[] { "XTPKOpis", "Skopiowana", "Rekordów: 2", "" }, statusy.Single(s => s[0] == "XTPKOpis"));
            Assert.Equal(new[] { "FKRozrachTran", "Skopiowana", "Rekordów: 1", "" }, statusy.Single(s => s[0] == "FKRozrachTran"));
            Assert.All(statusy, s => Assert.True(s[1] == "Skopiowana", string.Join(" | ", s)));
        }

        /// <summary>
        /// Runs the close of period 50 with the given answers, which the close's windows and
        /// questions consume in order.
        /// </summary>
        static void ZamknijOkres(params Action<Form>[] odpowiedzi) => Okna.Obsluz(() =>
        {
            CntrlOkresyObrachunkowe.DajUchwyt(Srodowisko.Upr, XOkresy.DajXOkres(Poprz)).ZamknijOkres(Poprz, null);
            return true;
        }, odpowiedzi);

        /// <summary>
        /// Zamknięcie okresu 50: z niezamkniętym miesiącem odmowa bez zapisów; po zamknięciu miesiąca plan kont przeniesiony do okresu 51,
        /// dowód BO z saldami kont (Wn T50A / Ma T50B 100 z dekretu maja), status modułu NFK okresu 50 'Z'.
        /// </summary>
        [Fact]
        public void ZamkniecieOkresuPrzenosiSaldaDoBilansuOtwarcia()
        {
            // Months 0 to 12 of 2040 are all ZK except month 7, which is left open, so the first
            // close attempt must be refused.
            for (int m = 0; m <= 12; m++)
                baza.PolBezW("insert into FKOkresySprawozdawcze (OkresO, Rok, Mies, SymbolModulu, Status) values (@0, 2040, @1, 'NFK', @2)",
                    Poprz, DbType.Int32, 4, m, DbType.Int32, 4, m == 7 ? "O" : "ZK", DbType.AnsiString, 2);
            baza.PolBezW("insert into FKOkresySprawozdawcze (OkresO, Rok, Mies, SymbolModulu, Status) values (@0, 2041, 0, 'NFK', 'O')", Nowy, DbType.Int32, 4);
            baza.PolBezW("insert into XOkresyModuly (SymbolModulu, OkresO, Rok, Mies, Status) values ('NFK', @0, 2040, 1, 'O')", Poprz, DbType.Int32, 4);
            baza.PolBezW("insert into FKDowNag (OkresO, Rok, Mies, DowodNr, DowodStatus, DowodDtOperacji) values (@0, 2040, 5, 'T50/1', 'BZ', '2040-05-10')", Poprz, DbType.Int32, 4);
            // One decree of 100 from T50A to T50B, which leaves T50A with a debit balance of 100
            // and T50B with a credit balance of 100 for the opening balance.
            baza.PolBezW("insert into FKDekrety (OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA)" +
                " values (@0, 2040, 5, 'T50/1', 1, 1, 'T50A', 100, 'T50B', 100)", Poprz, DbType.Int32, 4);
            // Refusal path: Yes to the first question, then OK on a message about unclosed months.
            // The next two checks prove nothing reached period 51.
            ZamknijOkres(Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("niezamknięte", t)));
            Assert.Equal(0, Ile("select count(*) from FKDowNag where OkresO=@0 and DowodNr='BO'"));
            Assert.Equal(0, Ile("select count(*) from XTPKOpis where OkresO=@0"));

            baza.PolBezW("update FKOkresySprawozdawcze set Status='ZK' where OkresO=@0", Poprz, DbType.Int32, 4);
            ZamknijOkres(Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("Okres zamknięty", t)));
            Assert.Equal(2, Ile("select count(*) from XTPKOpis where OkresO=@0 and Konto in ('T50A', 'T50B')"));
            // PostgreSQL formats the numbers here, hence the dot separator; the header lands in
            // year 2041, month 0.
            Assert.Equal("100.0000 100.0000 2041 0", baza.PolDajStr("select DowodObWN || ' ' || DowodObMA || ' ' || Rok || ' ' || Mies from FKDowNag where OkresO=@0 and DowodNr='BO'", Nowy, DbType.Int32, 4));
            DataTable bo = baza.PolDajDT_DA("select KontoWN, DekretKwotaWN, KontoMA, DekretKwotaMA from FKDekrety where OkresO=@0 and DowodNr='BO' order by NrDekretu", Nowy, DbType.Int32, 4);
            // Each account gets its own decree: T50A only on the debit side, T50B only on the
            // credit side, with the other side empty and 0. Here .NET joins the values using the
            // process culture, which gives the comma separator.
            Assert.Equal(new[] { "T50A 100,0000  0,0000", " 0,0000 T50B 100,0000" }, bo.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray());
            Assert.Equal("Z", baza.PolDajStr("select Status from XOkresyModuly where SymbolModulu='NFK' and OkresO=@0", Poprz, DbType.Int32, 4));
        }

        /// <summary>Okres zamknięty, otwarty ponownie (status modułu NFK 'O') i zamknięty drugi raz: dowód BO okresu 51 utworzony od nowa</summary>
        [Fact]
        public void PonowneZamkniecieOkresuTworzyBilansOtwarciaOdNowa()
        {
            // Runs the whole close test on this instance as setup, so period 51 already holds a BO
            // document with two decrees.
            ZamkniecieOkresuPrzenosiSaldaDoBilansuOtwarcia();
            baza.PolBezW("update XOkresyModuly set Status='O' where SymbolModulu='NFK' and OkresO=@0", Poprz, DbType.Int32, 4);
            ZamknijOkres(Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.Yes), Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("Okres zamknięty", t)));
            // Still two decrees, so the second close recreates the BO document instead of adding
            // to it.
            Assert.Equal(2, Ile("select count(*) from FKDekrety where OkresO=@0 and DowodNr='BO'"));
            Assert.Equal("Z", baza.PolDajStr("select Status from XOkresyModuly where SymbolModulu='NFK' and OkresO=@0", Poprz, DbType.Int32, 4));
        }
    }
}
