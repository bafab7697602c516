/*
 * Checks that a seniority document created through CntrlKPDOKPRAC and its form gets its proposed
 * date from the seniority table, and that documents in one journal are numbered consecutively.
 * Pracownik seeds a contract, its seniority entry, the table thresholds and a document template.
 * The shared dictionary rows use on conflict, so they can be inserted again without error. The
 * test opens the new-document form twice through Okna.Obsluz with the same fill-in handler and
 * compares the two saved documents.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infra.KP.Kadry.KPDOKPRAC;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Dokumenty pracownicze umowy (FrmKPDOKPRACD): dokument stażowy z dniem przejścia do wyższego progu tablicy stażowej</summary>
    public class DokumentyPracowniczeTests
    {
        static void Sql(string sql, params object[] p) => Srodowisko.Upr.DajDostepBd().PolBezW(sql, p);

        /// <summary>Osoba z umową o pracę od 10.03.2005 i stażem jubileuszowym (rodzaj 92, tablica 92: 20 lat - 75, 25 lat - 100) od tego dnia</summary>
        static void Pracownik(int nrEwid)
        {
            string nr = "UP/" + nrEwid;
            DateTime od = new DateTime(2005, 3, 10);
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', @1, 'P', '01', @2)",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, od, DbType.DateTime, 8);
            Sql("insert into KPUPStaz (NrEwid, TypUmowy, NrUmowy, RodzStazu, NrTablicySt, DataCiagl) values (@0, '1', @1, 92, 92, @2)",
                nrEwid, DbType.Int32, 4, nr, DbType.AnsiString, nr.Length, od, DbType.DateTime, 8);
            Sql("insert into KPStazNaglowki (RodzStazu, NazwaSkr, Nazwa) values (92, 'Jubil.', 'Nagroda jubileuszowa') on conflict do nothing");
            // Three bands of table 92: 0-20 years gives 0, 20-25 gives 75 and 25-99 gives 100, all
            // in effect before the contract start.
            Sql("insert into KPStazTWymiary (RodzStazu, NrTablicySt, DataZmiany, StazMin, StazMax, Wymiar) values (92, 92, '2000-01-01', 0, 20, 0), " +
                "(92, 92, '2000-01-01', 20, 25, 75), (92, 92, '2000-01-01', 25, 99, 100) on conflict do nothing");
            Sql("insert into KPZDokU (TypUmowy, KodUmowy, TypDok, SymbolDok, Opis) values ('1', '', 'S', 'JUB', 'Nagroda jubileuszowa') on conflict do nothing");
        }

        [Fact]
        public void DokumentStazowyMaDzienProguIKolejnyNumerDziennika()
        {
            Pracownik(631);
            // Removes earlier KJ documents so that the count of two at the end covers only this
            // run.
            Sql("delete from KPDokPrac where SymbolDziennika='KJ'");
            var cntrl = new CntrlKPDOKPRAC(Srodowisko.Upr, XOkresy.DajXOkres(1), 631, "1", "UP/631", "NKPDOK");
            // Runs on each opened form: it picks seniority kind 92 and a period, checks the
            // proposed date, picks the JUB template and confirms.
            Action<Form> wypelnij = f =>
            {
                var rodzaj = Okna.Kontrolka<Infra.Formy.InfraCombo>(f, "cmbRodzStaz");
                rodzaj.SelectedValue = 92;
                Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "dtpDataStazuOd").Value = new DateTime(2024, 1, 1);
                Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "dtpDataStazuDo").Value = new DateTime(2025, 6, 30);
                // 20 lat stażu (próg 75) mija 10.03.2025: dokument z dnia poprzedniego
                Assert.Equal(new DateTime(2025, 3, 9), Okna.Kontrolka<Infra.Formy.InfraDateEdit>(f, "dtpDataDok").Value);
                Okna.Kontrolka<Infra.Formy.InfraCombo>(f, "cmbWzorDok").SelectedValue = "JUB";
                var symbol = Okna.Kontrolka<TextBox>(f, "txtSymbolDziennika");
                // The journal symbol is typed only when its box is editable; otherwise the value
                // the form set is kept.
                if (!symbol.ReadOnly)
                    symbol.Text = "KJ";
                Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
            };
            Sql("delete from KPParGlob where OkresO=0 and SyParam='GFDZIENNIK'");
            var pierwszy = Okna.Obsluz(() => cntrl.NowyDokument("S", null, null), wypelnij);
            var drugi = Okna.Obsluz(() => cntrl.NowyDokument("S", null, null), wypelnij);

            Assert.NotNull(pierwszy);
            Assert.Equal(new DateTime(2025, 3, 9), pierwszy.dataDok);
            Assert.Equal("JUB", pierwszy.symbolDok);
            // The second document takes the next number: if the first is n, the second is n + 1.
            Assert.Equal(pierwszy.nrDok + 1, drugi.nrDok);
            DataTable dt = Infra.KP.Dziedzinowa.KPDokPrac.DajDokumentyOsoby(631);
            // Both documents are in journal KJ with type S, so exactly two rows match.
            Assert.Equal(2, dt.Select("SymbolDziennika='KJ' and TypDok='S'").Length);
        }
    }
}
