/*
 * Runs the non-public PIT-0 cost correction routine by reflection on rows written straight into
 * the database, then reads back the tax records and yearly declaration it changes. A third test
 * drives the PIT form dictionary window to copy one year into the next. CzyscKorekte runs before
 * each correction test and again in finally. Both tests share one person, one year and the global
 * parameters, so leftover rows would collide with the inserts or skew the sums. The dictionary
 * test clears its two PIT-11T years the same way.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infra.KP.ExportPIT;
using Infra.XInfra;
using Xunit;

namespace Infra.Tests.P006
{
    /// <summary>Podatki kadr i płac: korekta kosztów PIT-0 roku (KPPodatkiOblicz) i słownik formularzy PIT (FrmSlPitView, CntrlExpPit) na danych testu</summary>
    public class PodatkiTests
    {
        static Bazy.DostepBd Baza => Srodowisko.Upr.DajDostepBd();

        static void Sql(string sql, params object[] p) => Baza.PolBezW(sql, p);

        /// <summary>
        /// Every person-specific row the correction tests insert and delete is keyed by these two
        /// values, so cleanup leaves other people and years alone.
        /// </summary>
        const int NrEwid = 6461, Rok = 2046;

        /// <summary>
        /// Osoba z oświadczeniem o zaniechaniu poboru od lutego 2046 i zapisami podatkowymi: luty (odliczono już 78000), marzec i kwiecień
        /// z list płac, na których jest 5000 składników klucza DOPIT0 (oznaczone do odliczenia: SumaOdliczOdPrzych=1, koszty 250);
        /// na liście marcowej podatek do rozliczenia 300 i składka zdrowotna 400
        /// </summary>
        [Fact]
        public void KorektaKosztowPIT0OdliczaDoLimituRokuIZerujeKoszty()
        {
            CzyscKorekte();
            // Global parameters with OkresO 0. GFSPODODROCZ names TPPOD, the component code given
            // 300 on the March list, and the PodatekRozliczenie expected below is that same 300.
            Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'GFSPODODROCZ', 'TPPOD'), (0, 'PrzychWynag', '01'), (0, 'GFSULGA', 'TPULG')");
            // Makes TPPW a component of key DOPIT0; TPPW carries the 5000 on both lists. The
            // conflict clause tolerates a row that already exists.
            Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('DOPIT0', 'TPPW') on conflict do nothing");
            // The declaration starts in February with a non-zero amount, which the later
            // assertions expect to be cleared.
            Sql("insert into KPPodatkiOswiadczRok (NrEwid, Rok, DataOdZaniechaniaPodatku, KwotaZaniechaniaPodatku) values (@0, @1, '2046-02-01', 100)",
                NrEwid, DbType.Int32, 4, Rok, DbType.Int32, 4);
            try
            {
                // Tuples are LpZapisu, month, list number and SumaOdliczOdPrzych. February has
                // list 0 and 78000 already deducted, while March and April carry 1 as the
                // deduction marker on lists 31 and 41. Every row has Przychod 5000 and
                // KosztyUzyskania 250, dated the 28th of its month.
                foreach (var z in new[] { (1, 2, 0, 78000m), (2, 3, 31, 1m), (3, 4, 41, 1m) })
                    Sql("insert into KPPodatki (NrEwid, LpZapisu, RejestrLp, RokObrach, McObrach, NrListy, TypPodatku, DataPrzychodu, KodPrzych, KosztyKategoria, UlgaKategoria, " +
                        "SyZak, TypZapisu, Przychod, KosztyUzyskania, KosztyKorekta, SkladkiZUS, SkladkiUZ, SkladkiUZOdlicz, StopaPodatku, SumaOdliczOdPrzych, SumaOdliczOdPodat, " +
                        "PodatekPobrany, PodatekRozliczenie, PodatekZaniechany, Ulga, UlgaKorekta) values (@0, @1, 'P', @2, @3, @4, 'Z', @5, '01', '', '', '', 'L', 5000, 250, 0, " +
                        "0, 0, 0, 12, @6, 0, 0, 0, 0, 0, 0)", NrEwid, DbType.Int32, 4, z.Item1, DbType.Int32, 4, Rok, DbType.Int32, 4, z.Item2, DbType.Int32, 4,
                        z.Item3, DbType.Int32, 4, new DateTime(Rok, z.Item2, 28), DbType.DateTime, 8, z.Item4, DbType.Decimal, 9);
                // Registers for lists 31 and 41 use OkresO 1, the same period later passed to the
                // routine. February gets no register, so it has no DOPIT0 components.
                foreach (var l in new[] { (3, 31), (4, 41) })
                    Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', @0, @1, @2, 'Płace', @3)",
                        Rok, DbType.Int32, 4, l.Item1, DbType.Int32, 4, l.Item2, DbType.Int32, 4, new DateTime(Rok, l.Item1, 28), DbType.DateTime, 8);
                // Tuples are month, list, component code, value and IdPozycjiLP; @5 fills all
                // three value columns. Only March gets TPPOD 300 and SZU 400, which is why only
                // its row ends with 300 and 400.
                foreach (var s in new[] { (3, 31, "TPPW", 5000m, 1), (3, 31, "TPPOD", 300m, 2), (3, 31, "SZU", 400m, 3), (4, 41, "TPPW", 5000m, 1) })
                    Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                        "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP) values (1, 'P', @0, @1, @2, @3, 'UP/6461', @4, @5, @5, @5, 1, 1, @6)",
                        Rok, DbType.Int32, 4, s.Item1, DbType.Int32, 4, s.Item2, DbType.Int32, 4, NrEwid, DbType.Int32, 4, s.Item3, DbType.AnsiString, s.Item3.Length,
                        s.Item4, DbType.Decimal, 9, s.Item5, DbType.Int32, 4);

                // The routine is non-public and static, so it is looked up by name in the assembly
                // of CntrlExpPit. A renamed type or method makes the lookup return null, and
                // exceptions thrown inside arrive wrapped in TargetInvocationException.
                typeof(CntrlExpPit).Assembly.GetType("Infra.KP.Kadry.KPPLA.KPPodatkiOblicz")
                    .GetMethod("KPPodatki_Korekta_Koszty_PIT0_Selector", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { Srodowisko.Upr, XOkresy.DajXOkres(1), Rok });

                // marzec mieści się w limicie 85528 w całości: koszty przechodzą do korekty; kwiecień tylko do limitu (85528-83002), koszty zostają
                DataTable zapisy = Baza.PolDajDT_DA("select McObrach, SumaOdliczOdPrzych, KosztyUzyskania, KosztyKorekta, PodatekRozliczenie, SkladkiUZ from KPPodatki " +
                    "where NrEwid=@0 order by LpZapisu", NrEwid, DbType.Int32, 4);
                // Rows are ordered by LpZapisu, so February, March, April, and every column is
                // formatted with no decimals. March moves its 250 of costs into KosztyKorekta as
                // -250, while February stays as inserted.
                Assert.Equal(new[] { "2:78000:250:0:0:0", "3:5000:0:-250:300:400", "4:2526:250:0:0:0" },
                    zapisy.Rows.Cast<DataRow>().Select(r => string.Join(":", r.ItemArray.Select(v => Convert.ToDecimal(v).ToString("0")))).ToArray());

                // oświadczenie o zaniechaniu przechodzi na PIT-0 senior do końca roku
                DataRow osw = Baza.PolDajDT_DA("select PIT0Senior, PIT0SeniorOdDnia, PIT0SeniorDoDnia, DataOdZaniechaniaPodatku, KwotaZaniechaniaPodatku " +
                    "from KPPodatkiOswiadczRok where NrEwid=@0", NrEwid, DbType.Int32, 4).Rows[0];
                // The February start and amount inserted above must become a PIT0Senior range from
                // 1 February to 31 December, with the old fields cleared.
                Assert.True(Convert.ToBoolean(osw["PIT0Senior"]));
                Assert.Equal(new DateTime(Rok, 2, 1), osw["PIT0SeniorOdDnia"]);
                Assert.Equal(new DateTime(Rok, 12, 31), osw["PIT0SeniorDoDnia"]);
                Assert.True(osw.IsNull("DataOdZaniechaniaPodatku"));
                Assert.Equal(0m, Convert.ToDecimal(osw["KwotaZaniechaniaPodatku"]));
            }
            finally
            {
                CzyscKorekte();
            }
        }

        /// <summary>Usuwa dane korekty kosztów PIT-0 osoby testowej: parametry, klucz DOPIT0, zapisy podatkowe, oświadczenia, listy 31 i 41</summary>
        static void CzyscKorekte()
        {
            // These global parameter rows are removed whoever added them, unlike the NrEwid-keyed
            // deletes below.
            Sql("delete from KPParGlob where OkresO=0 and SyParam in ('GFSPODODROCZ', 'PrzychWynag', 'GFSULGA')");
            Sql("delete from KPOpisKlZal where KodKlucza='DOPIT0' and KodSkl='TPPW'");
            Sql("delete from KPPodatki where NrEwid=@0", NrEwid, DbType.Int32, 4);
            Sql("delete from KPPodatkiOswiadczRok where NrEwid=@0", NrEwid, DbType.Int32, 4);
            // Payroll rows are matched by year and list numbers 31 and 41 only, not by person, so
            // other lists of 2046 remain.
            foreach (var t in new[] { "KPWyplatySkladniki", "KPWyplatyRejestr" })
                Sql("delete from " + t + " where RokObrach=@0 and NrListy in (31, 41)", Rok, DbType.Int32, 4);
        }

        /// <summary>
        /// Rok bez oświadczeń o zaniechaniu: zapis marca oznaczony do odliczenia (SumaOdliczOdPrzych=1, koszty 250) i tak dostaje odliczenie
        /// 5000 składników klucza DOPIT0, a koszty przechodzą do korekty
        /// </summary>
        [Fact]
        public void KorektaKosztowPIT0OdliczaTakzeWRokuBezOswiadczen()
        {
            // Called outside try, because the key insert below has no conflict clause and relies
            // on this delete having removed any earlier row.
            CzyscKorekte();
            try
            {
                Sql("insert into KPParGlob (OkresO, SyParam, TekstParam) values (0, 'GFSPODODROCZ', 'TPPOD'), (0, 'PrzychWynag', '01'), (0, 'GFSULGA', 'TPULG')");
                Sql("insert into KPOpisKlZal (KodKlucza, KodSkl) values ('DOPIT0', 'TPPW')");
                // A single March record on list 31 with SumaOdliczOdPrzych 1; after cleanup no
                // KPPodatkiOswiadczRok row exists for this person.
                Sql("insert into KPPodatki (NrEwid, LpZapisu, RejestrLp, RokObrach, McObrach, NrListy, TypPodatku, DataPrzychodu, KodPrzych, KosztyKategoria, UlgaKategoria, " +
                    "SyZak, TypZapisu, Przychod, KosztyUzyskania, KosztyKorekta, SkladkiZUS, SkladkiUZ, SkladkiUZOdlicz, StopaPodatku, SumaOdliczOdPrzych, SumaOdliczOdPodat, " +
                    "PodatekPobrany, PodatekRozliczenie, PodatekZaniechany, Ulga, UlgaKorekta) values (@0, 1, 'P', @1, 3, 31, 'Z', @2, '01', '', '', '', 'L', 5000, 250, 0, " +
                    "0, 0, 0, 12, 1, 0, 0, 0, 0, 0, 0)", NrEwid, DbType.Int32, 4, Rok, DbType.Int32, 4, new DateTime(Rok, 3, 28), DbType.DateTime, 8);
                Sql("insert into KPWyplatyRejestr (OkresO, RejestrLP, RokObrach, McObrach, NrListy, TytulListy, DataWyplaty) values (1, 'P', @0, 3, 31, 'Płace', @1)",
                    Rok, DbType.Int32, 4, new DateTime(Rok, 3, 28), DbType.DateTime, 8);
                Sql("insert into KPWyplatySkladniki (OkresO, RejestrLP, RokObrach, McObrach, NrListy, NrEwid, NrUmowyWyplaty, KodSkPl, WartoscBilansowa, WartoscWalutyLP, " +
                    "WartoscLP, KursDoWalutyBilansowej, KursDoWalutyLP, IdPozycjiLP) values (1, 'P', @0, 3, 31, @1, 'UP/6461', 'TPPW', 5000, 5000, 5000, 1, 1, 1)",
                    Rok, DbType.Int32, 4, NrEwid, DbType.Int32, 4);

                typeof(CntrlExpPit).Assembly.GetType("Infra.KP.Kadry.KPPLA.KPPodatkiOblicz")
                    .GetMethod("KPPodatki_Korekta_Koszty_PIT0_Selector", BindingFlags.NonPublic | BindingFlags.Static)
                    .Invoke(null, new object[] { Srodowisko.Upr, XOkresy.DajXOkres(1), Rok });

                DataRow zapis = Baza.PolDajDT_DA("select SumaOdliczOdPrzych, KosztyUzyskania, KosztyKorekta from KPPodatki where NrEwid=@0", NrEwid, DbType.Int32, 4).Rows[0];
                Assert.Equal("5000:0:-250", string.Join(":", zapis.ItemArray.Select(v => Convert.ToDecimal(v).ToString("0"))));
            }
            finally
            {
                CzyscKorekte();
            }
        }

        /// <summary>
        /// Słownik formularzy PIT roku 2047: pusty, kopia z 2046 (PIT-11 wzór 29 z polem przychodu 29 dla kodu 01) przenosi formularz i definicje pól,
        /// wybrany formularz wraca z okna
        /// </summary>
        [Fact]
        public void SlownikFormularzyPITKopiujeRokPoprzedniIZwracaWybrany()
        {
            // Setup runs before try. Both years are cleared so 2047 starts empty, then 2046 gets
            // one PIT-11T form and one field definition to copy.
            Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='PIT-11T' and Rok in (2046, 2047)");
            Sql("delete from KPTPrzychPIT where SymbDeklaracji='PIT-11T' and Rok in (2046, 2047)");
            Sql("insert into XSlFormularzePodatkowe (SymbDeklaracji, Rok, NumerWzoru, NzFormularza) values ('PIT-11T', 2046, 29, 'Informacja o dochodach')");
            Sql("insert into KPTPrzychPIT (SymbDeklaracji, Rok, KodPrzych, NrPolaPrzych) values ('PIT-11T', 2046, '01', 29)");
            try
            {
                var cntrl = new CntrlExpPit(Srodowisko.Upr, XOkresy.DajXOkres(1));
                FrmSlPitView okno = null;
                int przedKopia = -1, poKopii = -1;
                // The first delegate creates the window and returns the result of PokazFormularze;
                // the second receives the shown form and clicks through it.
                DialogResult wynik = Okna.Obsluz(() =>
                {
                    okno = new FrmSlPitView(Srodowisko.Upr, cntrl) { Rok = 2047, RokMax = 2047 };
                    return okno.PokazFormularze(null);
                }, f =>
                {
                    // Counts PIT-11T rows in the data set held by cntrl. Rows in Deleted state are
                    // skipped, because reading a field of a deleted DataRow throws.
                    Func<int> wiersze = () => cntrl.DsExportPIT.XSlFormularzePodatkowe.Count(r => r.RowState != DataRowState.Deleted && r["SymbDeklaracji"].ToString() == "PIT-11T");
                    przedKopia = wiersze();
                    Okna.Kontrolka<Button>(f, "btnKopiaPoprzRoku").PerformClick();
                    poKopii = wiersze();
                    Okna.Kontrolka<Button>(f, "btnOK").PerformClick();
                });

                Assert.Equal(DialogResult.OK, wynik);
                Assert.Equal(0, przedKopia);
                Assert.Equal(1, poKopii);
                // Xslformularze holds the form chosen when OK closed the window, carrying the
                // window's year rather than 2046.
                Assert.Equal("PIT-11T", okno.Xslformularze.symbDeklaracji);
                Assert.Equal((int?)2047, okno.Xslformularze.rok);
                // The copy must also write KPTPrzychPIT for 2047, reusing field 29 for income code
                // 01 from 2046.
                Assert.Equal(29, Convert.ToInt32(KPTPrzychPIT.DajDlaFormularza("PIT-11T", 2047).Rows.Cast<DataRow>().Single(r => r["KodPrzych"].ToString() == "01")["NrPolaPrzych"]));
            }
            finally
            {
                Sql("delete from XSlFormularzePodatkowe where SymbDeklaracji='PIT-11T' and Rok in (2046, 2047)");
                Sql("delete from KPTPrzychPIT where SymbDeklaracji='PIT-11T' and Rok in (2046, 2047)");
            }
        }
    }
}
