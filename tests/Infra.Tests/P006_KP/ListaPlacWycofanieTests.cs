/*
 * Exercises CntrlListaPlac against the database reached through Srodowisko.Upr. Each test seeds a
 * payroll list for a period in 2031: a register header, person rows, components and related
 * records. It then runs a generation step or KPLPRejestr_Cofnij, answers the dialogs through
 * Okna.Obsluz, and reads the tables back to check the result. Each withdrawal call undoes only the
 * latest stage, so the tests call it repeatedly and check the header, person stages and
 * KPWyplatyRaport entries after each call. Every test uses its own NrEwid and NrListy and deletes
 * its own rows, so the tests share no data.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Infra.KP.ListaPlac;
using Infra.Typy;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Wycofanie etapów listy płac (CntrlListaPlac.KPLPRejestr_Cofnij) na liście rejestru P za maj 2031 zrobionej w teście</summary>
    public class ListaPlacWycofanieTests
    {
        /// <summary>
        /// Evaluated on every use, so each helper fetches its database access through
        /// Srodowisko.Upr at call time.
        /// </summary>
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        /// <summary>
        /// Key of the first test's list: register P, May 2031, number 9, for person 6407.
        /// </summary>
        const int NrEwid = 6407, NrListy = 9;

        /// <summary>
        /// Returns every row of that list in the given table, for all persons, filtered by year,
        /// month and list number.
        /// </summary>
        static DataTable Wiersze(string tabela, string kolumny) => Baza.PolDajDT_DA("select " + kolumny + " from " + tabela +
            " where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);

        /// <summary>
        /// Trim turns padded codes into comparable text, and DBNull.ToString() gives "", so an
        /// asserted "" means no stage at all. Returns null when the table has no row for the list.
        /// Throws if there is more than one row, so it is used only on tables that hold one row for
        /// this list.
        /// </summary>
        static string Etap(string tabela) => Wiersze(tabela, "Etap").Rows.Cast<DataRow>().Select(r => r[0].ToString().Trim()).SingleOrDefault();

        /// <summary>
        /// Sums WartoscWalutyLP over every row with the given code. A code that no longer exists
        /// gives 0, which lets the assertions check that a component is gone.
        /// </summary>
        static decimal Skladnik(string kod) => Wiersze("KPWyplatySkladniki", "KodSkPl, WartoscWalutyLP").Rows.Cast<DataRow>()
            .Where(r => r["KodSkPl"].ToString().Trim() == kod).Sum(r => Convert.ToDecimal(r["WartoscWalutyLP"]));

        /// <summary>
        /// Withdraws one stage of the May list and answers Yes to the question. Before answering,
        /// it asserts that the question contains the expected text, which identifies which stage
        /// the code is about to undo.
        /// </summary>
        static void Cofnij(CntrlListaPlac cntrl, string pytanie) =>
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 5), NrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains(pytanie, t)));

        /// <summary>
        /// Osoba 6407 po obliczeniach (etap 30): netto 5000 (X1N) gotówką (X2G), rachunek z kwotą stałą 1500; etap przelewów (40) z okna generowania,
        /// potem kolejne wycofania: przelewy (jeden przekazany do HB - odmowa), obliczenia, na końcu usunięcie pustej listy
        /// </summary>
        [Fact]
        public void WycofanieEtapowPrzelewowObliczenIUsuniecieListy()
        {
            // Builds list 9 up to the calculation stage through the shared ListaPlacTests helper,
            // including the person's bank accounts.
            ListaPlacTests.ListaPoObliczeniachZRachunkamiOsoby(NrEwid, 5, NrListy, "Płace maj");
            // Period 1 matches OkresO=1 in the register rows the tests use.
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // Generating transfers opens two forms in turn. The first handler picks the source
            // account and confirms with OK. The second handler closes the form that follows.
            Okna.Obsluz(() => { cntrl.KPLP_Przelew_Generuj(1, 'P', 2031, 5, NrListy, null); return true; },
                f =>
                {
                    // The combo is set by item value, so this text must equal an entry the form
                    // loaded.
                    Okna.Kontrolka<ComboBox>(f, "cmbRachunek").SelectedItem = "12102010260000010200000000";
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                },
                f => f.Close());
            // Generation created two transfer rows for the person.
            Assert.Equal(2, Wiersze("KPWyplatyPrzelewy", "Lp").Rows.Count);
            // Net 5000 is now split into a transfer component of 2000 and cash of 3000, and the
            // header is at stage 40.
            Assert.Equal(new object[] { 2000m, 3000m, "40" }, new object[] { Skladnik("X3P"), Skladnik("X2G"), Etap("KPWyplatyRejestr") });

            // przelew przekazany do HB: wycofania nie ma, lista bez zmian
            Sql("update KPWyplatyPrzelewy set PrzekazanyDoHB=true where NrEwid=@0 and Lp=1", NrEwid, DbType.Int32, 4);
            // Called directly instead of through Cofnij because this dialog is an information box
            // answered with OK, not a question. One transfer is flagged as passed to HB, so the
            // withdrawal is refused.
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 5), NrListy); return true; },
                Okna.Odpowiedz(DialogResult.OK, t => Assert.Contains("zrealizowane", t)));
            // The refusal left both transfers and the stage untouched.
            Assert.Equal(2, Wiersze("KPWyplatyPrzelewy", "Lp").Rows.Count);
            Assert.Equal("40", Etap("KPWyplatyRejestr"));

            // przelewy nieprzekazane (etap 41): usunięte, bez składnika przelewu, gotówką znowu całe netto, lista i osoba z powrotem na etapie 30
            Sql("update KPWyplatyPrzelewy set PrzekazanyDoHB=false where NrEwid=@0", NrEwid, DbType.Int32, 4);
            // With the HB flag cleared on all of the person's transfers, the withdrawal proceeds
            // after confirmation.
            Cofnij(cntrl, "programu bankowego");
            // All transfers are gone.
            Assert.Empty(Wiersze("KPWyplatyPrzelewy", "Lp").Rows);
            // X3P sums to 0 because no rows remain, and cash X2G again equals the whole net X1N of
            // 5000. Both the header and the person are back at 30.
            Assert.Equal(new object[] { 0m, 5000m, 5000m, "30", "30" },
                new object[] { Skladnik("X3P"), Skladnik("X2G"), Skladnik("X1N"), Etap("KPWyplatyRejestr"), Etap("KPWyplatyOsoby") });

            // etap obliczeń (30): składniki obliczone usunięte, osoba i lista bez etapu
            Cofnij(cntrl, "automatycznych obliczeń");
            // Undoing calculations removes every component of the list, not only those for one
            // code.
            Assert.Empty(Wiersze("KPWyplatySkladniki", "KodSkPl").Rows);
            // Both stages are now blank.
            Assert.Equal(new[] { "", "" }, new[] { Etap("KPWyplatyRejestr"), Etap("KPWyplatyOsoby") });

            // lista bez składników: usunięta z rejestru razem z osobą
            Cofnij(cntrl, "Czy usunąć listę o numerze 2031/05/9 z rejestru P");
            // With no components left, the third withdrawal deletes the register row itself.
            Assert.Empty(Wiersze("KPWyplatyRejestr", "Etap").Rows);
            // There is one report line per successful withdrawal, in IdRaportu order. The refused
            // HB attempt added none, so four calls leave three lines.
            Assert.Equal(new[] { "Wycofany etap: dopuszczenie przelewów do HB", "Wycofany etap obliczeń", "Lista usunięta z rejestru" },
                Baza.PolDajDT_DA("select Opis from KPWyplatyRaport where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy + " order by IdRaportu")
                    .Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            // Cleanup removes the report lines and any person rows still attached to the list.
            Sql("delete from KPWyplatyRaport where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);
            Sql("delete from KPWyplatyOsoby where RokObrach=2031 and McObrach=5 and NrListy=" + NrListy);
            // Also removes the bank account rows the person has under SySlow 'XKP'.
            Sql("delete from XKOPBank where SySlow='XKP' and NrEwid=@0", NrEwid, DbType.Int32, 4);
        }

        /// <summary>
        /// Lista rejestru C za sierpień 2031 po etapie generowania (10): osoba 6405 z wypłatą rachunku nr 17 do umowy (rachunek oznaczony jako wypłacony) i ratą
        /// pożyczki z programu pożyczek (parametr ProgPS 'T') pobraną na tę listę; wycofanie etapu zdejmuje oba
        /// </summary>
        [Fact]
        public void WycofanieEtapuGenerowaniaZdejmujeWyplateRachunkuIRatePozyczki()
        {
            // Register C, August 2031, list 12, person 6405.
            const int nrEwid = 6405, nrListy = 12;
            // Builds the FROM/WHERE tail for list 12, which callers prefix with "delete" or
            // "select column".
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=8 and NrListy=" + nrListy;
            // Clears leftovers first, so a rerun starts from an empty list.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete" + lista(t));
            Sql("delete from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4);
            // ProgPS is a global parameter (OkresO=0). 'T' enables the loan program for the
            // withdrawal, and the end of the test sets it back to 'N'.
            Sql("update KPParGlob set TekstParam='T' where OkresO=0 and SyParam='ProgPS'");
            // The header is inserted already at stage 10, as if generation had run.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap) values (1, 'C', 2031, 8, @0, 'Rachunki sierpień', '2031-08-28', '10')",
                nrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'C', 2031, 8, @0, @1, 'UC/6405', '2', 'P', '10')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            // Each tuple holds the code, the source document and IdPozycjiLP. Bill number 17
            // matches NrRachunku below. "2031/00005" follows the year/disposition form seen in the
            // stage 10 test, here for Rok 2031, NrDyspozycji 5. The code parameter has a fixed
            // size of 7 because both codes have seven characters.
            foreach (var s in new[] { ("TLCRACH", "17", 1), ("TLCRATA", "2031/00005", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, TypUmowy, NrUmowy, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, IdPozycjiLP, PochodzenieEtap, NrDokumZrodlo) values (1, 'C', 2031, 8, @0, @1, 'UC/6405', @2, '2', 'UC/6405', 300, 300, 300, @3, '10', @4)",
                    nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4, s.Item1, DbType.AnsiString, 7, s.Item3, DbType.Int32, 4, s.Item2, DbType.AnsiString, s.Item2.Length);
            // The bill is marked as paid. The withdrawal must clear this flag.
            Sql("insert into KPUCRachunki (NrEwid, TypUmowy, NrUmowy, NrRachunku, DataRachunku, WskWyplaty) values (@0, '2', 'UC/6405', 17, '2031-06-15', true)", nrEwid, DbType.Int32, 4);
            // The instalment is already tied to list 12 of August 2031. The withdrawal must
            // release it by nulling NrListy.
            Sql("insert into KdPotrPM (Rok, NrDyspozycji, NrEwid, Lp, Skl_KwotaRaty, KwotaRaty, RokObrach, MiesiacObrach, NrListy, DataListyPlac, OperatorPlac) " +
                "values (2031, 5, @0, 1, 'TLCRATA', 300, 2031, 8, @1, '20310828', 'ADMIN')", nrEwid, DbType.Int32, 4, nrListy, DbType.Int32, 4);

            // A fresh controller is enough here. The question must name the generation stage.
            Okna.Obsluz(() => { new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPRejestr_Cofnij('C', new RokMiesiac(2031, 8), nrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains("etap generowania", t)));

            // The generated components are gone.
            Assert.Empty(Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows);
            // The bill is no longer marked as paid.
            Assert.False(Convert.ToBoolean(Baza.PolDajDT_DA("select WskWyplaty from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]));
            // The loan instalment is free again.
            Assert.Equal(DBNull.Value, Baza.PolDajDT_DA("select NrListy from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]);
            // The header and the person remain, but with blank stages.
            Assert.Equal(new[] { "", "" }, new[] { Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyRejestr")).Rows[0][0].ToString().Trim(),
                Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyOsoby")).Rows[0][0].ToString().Trim() });
            // One report line records the withdrawn stage.
            Assert.Equal("Wycofany etap generowania", Baza.PolDajDT_DA("select Opis" + lista("KPWyplatyRaport")).Rows[0][0]);

            // Components are not deleted here because the assertion above already proved the table
            // is empty for this list.
            foreach (var t in new[] { "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                Sql("delete" + lista(t));
            Sql("delete from KPUCRachunki where NrEwid=@0", nrEwid, DbType.Int32, 4);
            Sql("delete from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4);
            // Restores the global loan parameter changed at the start.
            Sql("update KPParGlob set TekstParam='N' where OkresO=0 and SyParam='ProgPS'");
        }

        /// <summary>
        /// Lista P za sierpień 2031 (nr 13) z osobą 6408: umowa na kalendarzu, w którym dni od poniedziałku do piątku mają 8 godzin; harmonogram i karta
        /// pracy sierpnia z kalendarza, godziny pracy na składnik TL13GP; rata pożyczki 250 z odsetkami 12,50 do spłaty w sierpniu (parametr ProgPS 'T');
        /// wzorzec listy bierze czas pracy i pożyczki. Etap 10 (KPLPEtap10_Ster), potem jego wycofanie.
        /// </summary>
        [Fact]
        public void Etap10CzasPracyIPozyczkaIJegoWycofanie()
        {
            // The calendar number equals the person number, so the test owns a calendar no other
            // data uses.
            const int nrEwid = 6408, nrKal = 6408, nrListy = 13;
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=8 and NrListy=" + nrListy;
            // Removes everything the test creates. It runs before setup to clear leftovers and
            // again at the end. The shared dictionary rows inserted with on conflict are left in
            // place.
            Action usun = () =>
            {
                foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                    Sql("delete" + lista(t));
                foreach (var t in new[] { "KPCzPBilans", "KPCzPEwid", "KPHarmCzP", "KPKHP", "KPKUPiC", "KdPotrPM" })
                    Sql("delete from " + t + " where NrEwid=@0", nrEwid, DbType.Int32, 4);
                Sql("delete from XKOP where SySlow='XKP' and NrEwid=@0", nrEwid, DbType.Int32, 4);
                foreach (var t in new[] { "KPKalenDaty", "KPKalenNorOkres" })
                    Sql("delete from " + t + " where NrKal=@0", nrKal, DbType.Int32, 4);
                // Header of disposition 813, whose row in KdPotrPM is deleted per person above.
                Sql("delete from RdPotrPM where Rok=2031 and NrDyspozycji=813");
                Sql("delete from KPWyplatyWzorce where WzorzecLP='TL13'");
                Sql("update KPParGlob set TekstParam='N' where OkresO=0 and SyParam='ProgPS'");
            };
            usun();
            // Person record in the shared register under SySlow 'XKP'.
            Sql("insert into XKOP (SySlow, NrEwid, Nazwisko, Imie1, DataUrodz, Plec) values ('XKP', @0, 'Wycofany', 'Jan', '1980-01-01', 'M')", nrEwid, DbType.Int32, 4);
            // Contract UP/6408 with basis 'P', which matches the person row on the list.
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', 'UP/6408', 'P', '01', '2031-01-01')", nrEwid, DbType.Int32, 4);
            // Contract history linking the TL13 pay system and the test calendar from 2031-01-01.
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat, SysWynagr, Kalendarz) values (@0, '1', 'UP/6408', '2031-01-01', 'U', '2031-01-01', " +
                "'01L01M', 'TL13', @1)", nrEwid, DbType.Int32, 4, nrKal, DbType.Int32, 4);
            // Norm period for the whole of 2031. 168 hours over 21 days equals 21 × 8, the August
            // total asserted later.
            Sql("insert into KPKalenNorOkres (NrKal, OkresNOd, OkresNDo, OkresR, NormaDobowa, GodzNom, DniNom, GRoz1Zm, GRoz2Zm, GRoz3Zm, GRozNoc) " +
                "values (@0, '2031-01-01', '2031-12-31', 1, 8, 168, 21, 7, 14, 22, 22)", nrKal, DbType.Int32, 4);
            // Inclusive loop from 31 July to 1 September, so the days on either side of August
            // also exist in the calendar.
            for (DateTime d = new DateTime(2031, 7, 31); d <= new DateTime(2031, 9, 1); d = d.AddDays(1))
            {
                // Monday to Friday are 'R' with 8 hours, Sunday 'N' and Saturday 'W' with 0.
                // August 2031 starts on a Friday, giving 21 working days, or 168 hours.
                bool roboczy = d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", nrKal, DbType.Int32, 4, d, DbType.DateTime, 8,
                    roboczy ? "R" : d.DayOfWeek == DayOfWeek.Sunday ? "N" : "W", DbType.AnsiString, 1, roboczy ? 8m : 0m, DbType.Decimal, 9);
            }
            // The on conflict do nothing clause lets reruns keep dictionary entries that already
            // exist. These codes are what the later assertion expects.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('S', 'TL13GP', 'Godziny pracy', 'W', 'G'), ('P', 'TL13RATA', 'Rata pożyczki', 'P', 'W'), " +
                "('P', 'TL13ODS', 'Odsetki pożyczki', 'P', 'W') on conflict do nothing");
            Sql("insert into KPSlSysPl (Kod, Nazwa) values ('TL13', 'Godzinowy') on conflict do nothing");
            // Template TL13 has the flags that make stage 10 take working time and loans.
            Sql("insert into KPWyplatyWzorce (WzorzecLP, JakZSS_typU, JakZSE, JakZSP) values ('TL13', '0', '1', '1')");
            Sql("update KPParGlob set TekstParam='T' where OkresO=0 and SyParam='ProgPS'");
            // Repayment starts on 10 August, inside the list's month, so the instalment is due on
            // this list.
            Sql("insert into RdPotrPM (Rok, NrDyspozycji, DataSplatyOd) values (2031, 813, '2031-08-10')");
            // Instalment 250 and interest 12.50 under their component codes, not yet tied to any
            // list.
            Sql("insert into KdPotrPM (Rok, NrDyspozycji, NrEwid, Lp, Skl_KwotaRaty, Skl_KwotaOdsetek, NrParyFK, KwotaRaty, KwotaOdsetek) values (2031, 813, @0, 1, 'TL13RATA', 'TL13ODS', " +
                "'PS/7', 250, 12.5)", nrEwid, DbType.Int32, 4);
            // Header without a stage, as before generation.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2031, 8, @0, 'Płace sierpień', '2031-08-28')",
                nrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'P', 2031, 8, @0, @1, 'UP/6408', '1', 'P')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            // Builds the August schedule from the calendar, then the time record that writes
            // worked hours onto TL13GP.
            var harmonogramy = new Infra.KP.Kadry.KPEKP.Logika.CntrlHarmonogramy(Srodowisko.Upr, XOkresy.DajXOkres(1));
            harmonogramy.KPEKP_HARCZP_Generuj(nrEwid, "1", "UP/6408", 2031, 8);
            harmonogramy.KPEKP_CZEWID_Generuj(new Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator(nrEwid, '1', "UP/6408"), new DateTime(2031, 8, 1), new DateTime(2031, 8, 31), "TL13GP", null);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));

            // Runs stage 10 for register P, period 1, list 13 of August 2031, using template TL13.
            cntrl.KPLPEtap10_Ster('P', 1, 2031, 8, nrListy, 'P', "TL13", "", true, true, true, 2031, 8, "TL13", null);

            // karta pracy: 21 dni po 8 godzin na TL13GP; rata i odsetki z dyspozycji (dokument 2031/00813, opis: para FK), rata oznaczona listą 13
            Assert.Equal("TL13GP=168.00//10 TL13ODS=12.50/2031/00813/10 TL13RATA=250.00/2031/00813/10", string.Join(" ", Baza.PolDajDT_DA("select KodSkPl, WartoscLP, NrDokumZrodlo, " +
                "PochodzenieEtap" + lista("KPWyplatySkladniki") + " order by KodSkPl").Rows.Cast<DataRow>().Select(r => r[0] + "=" +
                Convert.ToDecimal(r[1]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" + r[2] + "/" + r[3])));
            // Generation tied the instalment to list 13.
            Assert.Equal(nrListy, Convert.ToInt32(Baza.PolDajDT_DA("select NrListy from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]));
            // The header is now at stage 10.
            Assert.Equal("10", Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyRejestr")).Rows[0][0].ToString().Trim());

            // Withdraws the stage just generated. The question must name generation.
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 8), nrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains("etap generowania", t)));

            // składniki etapu 10 usunięte, rata znowu do pobrania, lista i osoba bez etapu
            Assert.Empty(Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows);
            // The instalment is free again.
            Assert.Equal(DBNull.Value, Baza.PolDajDT_DA("select NrListy from KdPotrPM where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows[0][0]);
            // The header and the person are left with blank stages.
            Assert.Equal(new[] { "", "" }, new[] { Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyRejestr")).Rows[0][0].ToString().Trim(),
                Baza.PolDajDT_DA("select Etap" + lista("KPWyplatyOsoby")).Rows[0][0].ToString().Trim() });
            // Removes all seeded data and resets ProgPS.
            usun();
        }

        /// <summary>
        /// Lista P za sierpień 2031 (nr 14) z osobą 6409 (kalendarz: dni od poniedziałku do piątku po 8 godzin): urlop zarejestrowany od 28 lipca do 8 sierpnia
        /// (10 dni roboczych); wzorzec listy bierze absencje. Etap 10 dzieli urlop na lipiec (z miesięcy wstecz) i sierpień, wycofanie go zdejmuje.
        /// </summary>
        [Fact]
        public void Etap10AbsencjaNaPrzelomieMiesiecyIJegoWycofanie()
        {
            // Person, calendar and list 14 of August 2031. The calendar number again equals the
            // person number.
            const int nrEwid = 6409, nrKal = 6409, nrListy = 14;
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=8 and NrListy=" + nrListy;
            // Unlike the loan test, this cleanup leaves ProgPS alone and clears the absence
            // register.
            Action usun = () =>
            {
                foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                    Sql("delete" + lista(t));
                foreach (var t in new[] { "KPAbsenc", "KPKHP", "KPKUPiC" })
                    Sql("delete from " + t + " where NrEwid=@0", nrEwid, DbType.Int32, 4);
                Sql("delete from KPKalenDaty where NrKal=@0", nrKal, DbType.Int32, 4);
                Sql("delete from KPWyplatyWzorce where WzorzecLP='TL14'");
            };
            usun();
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', 'UP/6409', 'P', '01', '2031-01-01')", nrEwid, DbType.Int32, 4);
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat, SysWynagr, Kalendarz) values (@0, '1', 'UP/6409', '2031-01-01', 'U', '2031-01-01', " +
                "'01L01M', 'TL14', @1)", nrEwid, DbType.Int32, 4, nrKal, DbType.Int32, 4);
            // The calendar covers May to August so that it includes the July part of the leave and
            // earlier months.
            for (DateTime d = new DateTime(2031, 5, 1); d <= new DateTime(2031, 8, 31); d = d.AddDays(1))
            {
                bool roboczy = d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", nrKal, DbType.Int32, 4, d, DbType.DateTime, 8,
                    roboczy ? "R" : d.DayOfWeek == DayOfWeek.Sunday ? "N" : "W", DbType.AnsiString, 1, roboczy ? 8m : 0m, DbType.Decimal, 9);
            }
            // Leave component measured in days ('D'), which the later assertion counts.
            Sql("insert into XSlSkPl (SySlowSkPl, KodSkl, NazwaSkr, TypSkPl, RodzMiEw) values ('A', 'TL14UW', 'Urlop wypoczynkowy', 'GO', 'D') on conflict do nothing");
            Sql("insert into KPSlSysPl (Kod, Nazwa) values ('TL14', 'Miesięczny') on conflict do nothing");
            // JakZSA '1' makes the template take absences.
            Sql("insert into KPWyplatyWzorce (WzorzecLP, JakZSS_typU, JakZSA) values ('TL14', '0', '1')");
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', 2031, 8, @0, 'Płace sierpień', '2031-08-28')",
                nrListy, DbType.Int32, 4);
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat) values (1, 'P', 2031, 8, @0, @1, 'UP/6409', '1', 'P')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            // The leave runs from 28 July to 8 August and is saved through the absence controller
            // instead of by direct insert.
            new Infra.KP.Kadry.KPEKP.Logika.CntrlAbsencje(Srodowisko.Upr).KPEKP_ABS_Zapisz(nrEwid, "1", "UP/6409", "TL14UW", "NKP", 2031, DateTime.Now,
                Infra.XInfra.XKP.StrukturyDanychKP.TrybUdzieleniaAbsencjiEnum.Wniosek, Infra.XInfra.XKP.StrukturyDanychKP.CzasAbsencjiEnum.CałyOkres, new DateTime(2031, 7, 28),
                new DateTime(2031, 8, 8), new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(), new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(), false, "WU", "", null, "",
                true, true, false, null, null, "", "");
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));

            // 28 July 2031 is a Monday, so 28–31 July gives 4 working days and 1–8 August gives 6
            // (Friday 1, then Monday 4 to Friday 8). The result is two TL14UW rows split at the
            // month boundary.
            cntrl.KPLPEtap10_Ster('P', 1, 2031, 8, nrListy, 'P', "TL14", "", true, true, true, 2031, 8, "TL14", null);

            // lipiec 28-31: 4 dni robocze (miesiąc wstecz), sierpień 1-8: 6 dni roboczych (48 godzin)
            Assert.Equal("TL14UW=4.00/2031-07-28/2031-07-31/10 TL14UW=6.00/2031-08-01/2031-08-08/10", string.Join(" ", Baza.PolDajDT_DA("select KodSkPl, WartoscLP, OkresAbsOd, OkresAbsDo, " +
                "PochodzenieEtap" + lista("KPWyplatySkladniki") + " order by OkresAbsOd").Rows.Cast<DataRow>().Select(r => r[0] + "=" +
                Convert.ToDecimal(r[1]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "/" + Convert.ToDateTime(r[2]).ToString("yyyy-MM-dd") + "/" +
                Convert.ToDateTime(r[3]).ToString("yyyy-MM-dd") + "/" + r[4])));

            // Withdrawing generation must also remove the row for the earlier month.
            Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 8), nrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains("etap generowania", t)));
            // No leave rows remain.
            Assert.Empty(Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows);
            // Removes all seeded data.
            usun();
        }

        /// <summary>
        /// Osoba 6410 (kalendarz: dni od poniedziałku do piątku po 8 godzin) z zaakceptowanymi wnioskami o pracę zdalną we wrześniu 2031: okazjonalną
        /// 1-3 września i na wniosek 8-9 września (bez planu dni: pełny dzień z kalendarza). Składniki pracy zdalnej na liście P nr 15.
        /// </summary>
        [Fact]
        public void PracaZdalnaUmowyNaLiscie()
        {
            // Person, calendar and list 15 of September 2031.
            const int nrEwid = 6410, nrKal = 6410, nrListy = 15;
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=9 and NrListy=" + nrListy;
            // Only the components are cleared for the list. This test inserts no header or person
            // row.
            Action usun = () =>
            {
                Sql("delete" + lista("KPWyplatySkladniki"));
                foreach (var t in new[] { "KPWnioskiPracaZdalna", "KPKHP", "KPKUPiC" })
                    Sql("delete from " + t + " where NrEwid=@0", nrEwid, DbType.Int32, 4);
                Sql("delete from KPKalenDaty where NrKal=@0", nrKal, DbType.Int32, 4);
            };
            // Starts from a clean state in case an earlier run left rows behind.
            usun();
            Sql("insert into KPKUPiC (NrEwid, TypUmowy, NrUmowy, PodstDodat, KodUmowy, DataUmowyOd) values (@0, '1', 'UP/6410', 'P', '01', '2031-01-01')", nrEwid, DbType.Int32, 4);
            Sql("insert into KPKHP (NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, Etat, Kalendarz) values (@0, '1', 'UP/6410', '2031-01-01', 'U', '2031-01-01', '01L01M', @1)",
                nrEwid, DbType.Int32, 4, nrKal, DbType.Int32, 4);
            // 1 September 2031 is a Monday.
            for (DateTime d = new DateTime(2031, 9, 1); d <= new DateTime(2031, 9, 30); d = d.AddDays(1))
            {
                // Working days get 8 hours, so a full day of remote work counts as 8 hours.
                bool roboczy = d.DayOfWeek != DayOfWeek.Saturday && d.DayOfWeek != DayOfWeek.Sunday;
                Sql("insert into KPKalenDaty (NrKal, DataDD, RodzajDnia, GodzNom) values (@0, @1, @2, @3)", nrKal, DbType.Int32, 4, d, DbType.DateTime, 8,
                    roboczy ? "R" : d.DayOfWeek == DayOfWeek.Sunday ? "N" : "W", DbType.AnsiString, 1, roboczy ? 8m : 0m, DbType.Decimal, 9);
            }
            // Both requests are accepted. 'O' covers 1–3 September (Monday to Wednesday, 3 days)
            // and 'W' covers 8–9 September (Monday and Tuesday, 2 days).
            Sql("insert into KPWnioskiPracaZdalna (NrEwid, TypUmowy, NrUmowy, PodstDodat, DataWniosku, NumerWniosku, OdDnia, DoDnia, TrybUdzielenia, Akceptacja) values " +
                "(@0, '1', 'UP/6410', 'P', '2031-08-25', '2031/901', '2031-09-01', '2031-09-03', 'O', true), (@0, '1', 'UP/6410', 'P', '2031-08-26', '2031/902', '2031-09-08', '2031-09-09', 'W', true)",
                nrEwid, DbType.Int32, 4);

            // Calls the remote work step of stage 10 directly for the whole of September. The list
            // needs no header or person row for the components to be written.
            new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1)).KPLPEtap10Petla_Zdalne(new DateTime(2031, 9, 1), new DateTime(2031, 9, 30), 'P', 2031, 9, nrListy, 1, 'P', null);

            // dni: 5 zdalnych, w tym 3 okazjonalne; godziny (godz.min): 40 i 24
            Assert.Equal("EZD=5.00 EZDO=3.00 EZG=40.00 EZGO=24.00", string.Join(" ", Baza.PolDajDT_DA("select KodSkPl, WartoscLP" + lista("KPWyplatySkladniki") +
                " and NrEwid=@0 order by KodSkPl", nrEwid, DbType.Int32, 4).Rows.Cast<DataRow>().Select(r => r[0] + "=" +
                Convert.ToDecimal(r[1]).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture))));
            // Removes the seeded rows.
            usun();
        }

        /// <summary>
        /// Lista P za październik 2031 (nr 16) przekazana do FK i zamknięta (zapis podatkowy osoby 6411 z tej listy), ze składnikiem obliczonym (etap 20)
        /// i jego poprawką (etap 31): kolejne wycofania zdejmują przekazanie do FK, zamknięcie (z zapisem podatkowym), poprawkę
        /// </summary>
        [Fact]
        public void WycofaniePrzekazaniaDoFKZamknieciaIPoprawki()
        {
            // Register P, October 2031, list 16, person 6411.
            const int nrEwid = 6411, nrListy = 16;
            // Builds the FROM/WHERE tail for list 16.
            Func<string, string> lista = t => " from " + t + " where RokObrach=2031 and McObrach=10 and NrListy=" + nrListy;
            // Cleanup of the list rows and the person's tax records.
            Action usun = () =>
            {
                foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyOsoby", "KPWyplatyRejestr", "KPWyplatyRaport" })
                    Sql("delete" + lista(t));
                Sql("delete from KPPodatki where NrEwid=@0", nrEwid, DbType.Int32, 4);
            };
            // Starts from a clean state.
            usun();
            // The header is at stage 31, closed on 29 October and passed to FK on 30 October.
            // These are three separate layers that must be undone one at a time.
            Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty, Etap, DataZamkniecia, OperZamyka, DataPrzekazFK, OperPrzekazFK) " +
                "values (1, 'P', 2031, 10, @0, 'Płace październik', '2031-10-28', '31', '2031-10-29', 'ADMIN', '2031-10-30', 'ADMIN')", nrListy, DbType.Int32, 4);
            // The person row is also at stage 31.
            Sql("insert into KPWyplatyOsoby (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, TypUmowy, PodsDodat, Etap) values (1, 'P', 2031, 10, @0, @1, 'UP/6411', '1', 'P', '31')",
                nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4);
            // X1N comes from stage 20 and TLKOR is its correction from stage 31. Each uses
            // IdPozycjiLP 1 and 2. The stage text has a size of 2.
            foreach (var s in new[] { ("X1N", "20", 1), ("TLKOR", "31", 2) })
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, WartoscLP, " +
                    "IdPozycjiLP, PochodzenieEtap) values (1, 'P', 2031, 10, @0, @1, 'UP/6411', @2, 4000, 4000, 4000, @3, @4)", nrListy, DbType.Int32, 4, nrEwid, DbType.Int32, 4,
                    s.Item1, DbType.AnsiString, s.Item1.Length, s.Item3, DbType.Int32, 4, s.Item2, DbType.AnsiString, 2);
            // The person's tax record is tied to list 16. Undoing the closure must delete it.
            Sql("insert into KPPodatki (NrEwid, LpZapisu, RejestrLp, RokObrach, McObrach, NrListy, TypPodatku, Przychod) values (@0, 1, 'P', 2031, 10, @1, 'Z', 4000)",
                nrEwid, DbType.Int32, 4, nrListy, DbType.Int32, 4);
            var cntrl = new CntrlListaPlac(Srodowisko.Upr, XOkresy.DajXOkres(1));
            // Withdraws one stage of the October list. Before answering Yes, it asserts that the
            // question contains the given text.
            Action<string> cofnij = pytanie => Okna.Obsluz(() => { cntrl.KPLPRejestr_Cofnij('P', new RokMiesiac(2031, 10), nrListy); return true; },
                Okna.Odpowiedz(DialogResult.Yes, t => Assert.Contains(pytanie, t)));
            // Re-reads the header on every call. Columns 0 to 4 are the FK date and operator, the
            // closure date and operator, and the stage.
            Func<DataRow> naglowek = () => Baza.PolDajDT_DA("select DataPrzekazFK, OperPrzekazFK, DataZamkniecia, OperZamyka, Etap" + lista("KPWyplatyRejestr")).Rows[0];

            // przekazanie do FK: data pusta, operator '', lista dalej zamknięta
            cofnij("nie przekazano do FK");
            // Only the FK layer is undone. The closure date is still 29 October.
            Assert.Equal(new object[] { DBNull.Value, "", new DateTime(2031, 10, 29) }, new[] { naglowek()[0], naglowek()[1].ToString().Trim(), naglowek()[2] });
            // zamknięcie: lista otwarta, zapis podatkowy z listy usunięty, składniki bez zmian
            cofnij("Czy otworzyć ponownie listę płac 2031/10/16");
            // The list is open again, with a null closure date and a blank operator.
            Assert.Equal(new object[] { DBNull.Value, "" }, new[] { naglowek()[2], naglowek()[3].ToString().Trim() });
            // The tax record from the list is gone.
            Assert.Empty(Baza.PolDajDT_DA("select LpZapisu from KPPodatki where NrEwid=@0", nrEwid, DbType.Int32, 4).Rows);
            // Both components are still there after reopening.
            Assert.Equal(2, Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows.Count);
            // poprawka (etap 31) usunięta, wynik algorytmu (etap 20) został; osoba i lista na etapie 20
            cofnij("przywróci wyniki");
            // Only the stage 20 result remains.
            Assert.Equal("X1N", Baza.PolDajDT_DA("select KodSkPl" + lista("KPWyplatySkladniki")).Rows.Cast<DataRow>().Single()[0].ToString().Trim());
            // The header drops back to the stage of the remaining component.
            Assert.Equal("20", naglowek()[4].ToString().Trim());
            // Three report lines, in the order of the withdrawals.
            Assert.Equal(new[] { "Wycofany etap: przekazanie do FK", "Lista ponowanie otwarta", "Wycofany etap 3x" },
                Baza.PolDajDT_DA("select Opis" + lista("KPWyplatyRaport") + " order by IdRaportu").Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray());
            // Removes the list rows and tax records.
            usun();
        }
    }
}
