/*
 * Tests the electronic work card through its person-selection window and through its controller.
 * The data is one person, one contract and two absences written straight into the database. The
 * constructor requires the ADMIN login and runs Usun first, and Dispose runs Usun again, so rows
 * keyed by NrEwid exist only for the duration of a test. The window test reads the grids after
 * selecting the person. The controller test loads the person twice and checks that the dataset
 * holds one contract and two absences.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.Bazy;
using Infra.KP.Kadry.KPEKP;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>
    /// Elektroniczna karta pracy (006): okno wyboru osób, wybrana osoba i jej absencje (anulowana z datą anulowania
    /// w uwagach) oraz umowy w zbiorze karty
    /// </summary>
    public class KartaPracyTests : IDisposable
    {
        const int NrEwid = 9301;
        readonly DostepBd baza = Srodowisko.Upr.DajDostepBd();
        /// <summary>
        /// Dates depend on the current year. The contract starts a year before od, the absences
        /// cover od to od+4 and od+14, and the cancellation date is od+10.
        /// </summary>
        readonly DateTime od = new DateTime(DateTime.Today.Year, 2, 2);

        public KartaPracyTests()
        {
            // The seeded data and the window are checked under the ADMIN login, and any other
            // login fails the test at once.
            Assert.Equal("ADMIN", Srodowisko.Upr.Login);
            Usun();
            baza.PolBezW("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, PESEL, Status) values ('XKP', @0, 'Kartowa', 'Ewa', '90010154321', 'P')", NrEwid, DbType.Int32, 4);
            baza.PolBezW("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', 'EKP/1', 'P', '01', @1)",
                NrEwid, DbType.Int32, 4, od.AddYears(-1), DbType.DateTime, 8);
            // The first absence, "UW", covers 5 days and is not cancelled ('N'). The second, "UZ",
            // is a single day cancelled with 'T' and a cancellation date. The window test expects
            // both, in this order.
            baza.PolBezW("insert into KPAbsenc (TypUmowy, NrEwid, NrAbsencji, NrUmowy, PodstDodat, KodAbsencji, DataOd, DataDo, DniKalend, DniRobocze, Opis10, Anulowanie, DataAnul) " +
                "values ('1', @0, 1, 'EKP/1', 'P', 'UW', @1, @2, 5, 5, 'wypoczynek', 'N', null), ('1', @0, 2, 'EKP/1', 'P', 'UZ', @3, @3, 1, 1, 'na żądanie', 'T', @4)",
                NrEwid, DbType.Int32, 4, od, DbType.DateTime, 8, od.AddDays(4), DbType.DateTime, 8, od.AddDays(14), DbType.DateTime, 8, od.AddDays(10), DbType.DateTime, 8);
        }

        void Usun()
        {
            baza.PolBezW("delete from KPAbsenc where NrEwid=@0", NrEwid, DbType.Int32, 4);
            baza.PolBezW("delete from KPKUPiC where NrEwid=@0", NrEwid, DbType.Int32, 4);
            baza.PolBezW("delete from XKOP where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        public void Dispose() => Usun();

        [Fact]
        public void OknoWyboruOsobPokazujeAbsencjeWybranejOsoby()
        {
            bool naLiscie = false;
            string[][] absencje = null;
            // Opens the window by its title and runs the lambda on the form. The results are
            // copied to local variables so they can be asserted after the window closes.
            Srodowisko.Uruchom("KPEKP Elektroniczna karta pracy - okno wyboru osób", f =>
            {
                DataGridView osoby = Okna.Kontrolka<DataGridView>(f, "gridOsoby");
                DataGridViewRow wiersz = osoby.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToInt32(r.Cells["NrEwid"].Value) == NrEwid);
                naLiscie = wiersz != null && (string)wiersz.Cells["Nazwisko"].Value == "Kartowa";
                osoby.CurrentCell = wiersz.Cells["Nazwisko"];
                // Clicking the select button is what fills the absence grid for the current row.
                Okna.Kontrolka<Button>(f, "btnWybierz").PerformClick();
                absencje = Okna.Kontrolka<DataGridView>(f, "gridAbsencje").Rows.Cast<DataGridViewRow>()
                    .Select(r => new[] { r.Cells["KodAbsencji"].Value.ToString(), r.Cells["_Uwagi"].Value.ToString() }).ToArray();
                f.Close();
            });
            Assert.True(naLiscie);
            Assert.Equal(2, absencje.Length);
            Assert.Equal(new[] { "UW", "wypoczynek" }, absencje[0]);
            Assert.Equal("UZ", absencje[1][0]);
            // The cancelled absence's remark starts with "anulowano ". Only the year of the
            // cancellation date is checked, so the day and month format does not affect the test.
            Assert.StartsWith("anulowano ", absencje[1][1]);
            Assert.Contains(od.AddDays(10).Year.ToString(), absencje[1][1]);
        }

        [Fact]
        public void WczytanieOsobyKopiujeUmowyIPonownieNiePowielaZapisow()
        {
            CtrlKPEKP ctrl = CtrlKPEKP.DajUchwyt(Srodowisko.Upr, CntrlXOkresy.DajOkresFirmy());
            XKOP xkop = XKOP.DajObiekt("XKP", NrEwid);
            // With no person the load reports false.
            Assert.False(ctrl.WczytanieDanychWybranejOsoby_KPAbsenc(null));
            Assert.True(ctrl.WczytanieDanychWybranejOsoby_KPAbsenc(xkop));
            // A second load of the same person still succeeds. The assertions below show it adds
            // no second contract or absence rows.
            Assert.True(ctrl.WczytanieDanychWybranejOsoby_KPAbsenc(xkop));
            KPEKPDataSet ds = ctrl.RefDataSet;
            Assert.Equal("P", ds.XKOP.FindByNrEwidSySlow(NrEwid, "XKP").Status);
            // _Loaded marks the person's row in the dataset as fully read.
            Assert.True(ds.XKOP.FindByNrEwidSySlow(NrEwid, "XKP")._Loaded);
            Assert.Equal(new[] { "EKP/1" }, ds.KPKUPiC.Select("NrEwid = " + NrEwid).Select(r => r["NrUmowy"].ToString()).ToArray());
            Assert.Equal(2, ds.KPAbsenc.Select("NrEwid = " + NrEwid).Length);
        }
    }
}
