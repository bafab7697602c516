/*
 * Builds and stores working-time schedules, working-time record entries and monthly balances for
 * an employment contract, and computes night and Sunday/holiday hours. All reads and writes go
 * through an IDaneHarmonogramy resolved from IoC. Schedule days are generated from the calendar
 * that the contract history assigns to each day, record entries are generated from schedule days,
 * and balances are summed from record entries by kind of hours, so the usual order is schedule,
 * then record, then balance and closing. Night and holiday hours are recomputed from calendar
 * norms and holiday parameters whenever an entry's time span is set. The operator's Uprawnienia
 * sits in a static field shared by all instances and supplies the login stamped on written rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.KP.Kadry.KPZATR.Logika;
using Infra.KP.Wspolne.Model;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    /// <summary>
    /// Harmonogramy czasu pracy, ewidencja czasu pracy, normy kalendarzy, zmiany, godziny nocne i świąteczne;
    /// tworzy się ją dla operatora i okresu (new CntrlHarmonogramy(upr, okres)) albo przez IoC
    /// </summary>
    [Infra.Formy.InitUpr()]
    public partial class CntrlHarmonogramy
    {
        /// <summary>
        /// Shared by every instance: SetUprawnienia and the two-argument constructor both overwrite
        /// it, so the last call wins for all objects. When it is null, written rows get a null
        /// operator, and PodzielKPCzPEwid keeps the source entry's operator instead.
        /// </summary>
        private static Uprawnienia upr;
        private XOkresy okres;

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public CntrlHarmonogramy()
        {
        }

        public CntrlHarmonogramy(Uprawnienia upr, XOkresy okres)
        {
            CntrlHarmonogramy.upr = upr;
            this.okres = okres;
        }

        /// <summary>
        /// Resolved again from IoC on every read. Methods that make several data calls copy it into
        /// a local first, so all their calls go to one instance.
        /// </summary>
        static IDaneHarmonogramy Dane => IoC.DajObiekt<IDaneHarmonogramy>();

        /// <summary>
        /// Converts a stored decimal hour value to a TimeSpan through
        /// WymiarCzasuHMS.FromInfraSqlHM. A null input counts as zero, so missing hours give
        /// TimeSpan.Zero rather than an exception.
        /// </summary>
        static TimeSpan CzasGGMM(decimal? godzMin)
        {
            return (TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(godzMin ?? 0m);
        }

        /// <summary>Kalendarz, według którego pracuje umowa w danym dniu (z historii umowy); 0 - brak</summary>
        static int DajNrKalUmowy(UmowaIdentyfikator umowaId, DateTime data)
        {
            var szukanie = new UmowyOPraceSzukanie();
            szukanie.InicjalizujZapisyUA(umowaId);
            // Only the date part is used for the lookup. When no conditions apply the method
            // returns 0, which callers treat as no calendar: DajDaneZKalendarzaDlaHarmonogramu
            // then returns null and the print header leaves the calendar name empty.
            KPKHP warunki = szukanie.DajWarunkiNaDzien(data.Date);
            return warunki == null ? 0 : warunki.kalendarz;
        }

        /// <summary>Łączna długość części wspólnych okresu z przedziałami</summary>
        static TimeSpan CzasWPrzedzialach(PrzedzialCzasu okresPracy, IEnumerable<PrzedzialCzasu> przedzialy)
        {
            TimeSpan suma = TimeSpan.Zero;
            foreach (var p in przedzialy)
            {
                // Only positive overlaps are added, so intervals that don't touch the work period
                // add nothing. Example: work 20:00–04:00 against night windows 22:00–06:00 of that
                // day and of the next day gives 6h from the first window and none from the second,
                // 6h in total.
                TimeSpan czesc = okresPracy.CzescWspolna(p).WyliczDlugosc();
                if (czesc > TimeSpan.Zero) suma += czesc;
            }
            return suma;
        }

        public bool CzyEwidencjaCzasuPracyOtwartaWMiesiacu(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac)
        {
            // Otwarta: karta (bilans) miesiąca założona i jeszcze niezamknięta
            var dane = Dane;
            // A month whose card was never generated counts as not open, even though it is not
            // closed either.
            return dane.CzyKartaCzasuPracyWygenerowanaWMiesiacu(umowaId, rokMiesiac) && !dane.CzyBilansCzasuPracyZamknietyWMiesiacu(umowaId, rokMiesiac);
        }

        public bool CzyHarmonogramZamknietyWMiesiacu(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo)
        {
            return Dane.CzyHarmonogramZamknietyWMiesiacu(umowaId, dataOd, dataDo);
        }

        public bool CzyMozliwaEdycjaHarmonogramu(DSHarmonogramy.KPHarmCzPDataTable dt)
        {
            // Edytować można harmonogram wczytany, otwarty, którego miesiąca ewidencja nie jest zamknięta
            if (dt.Count == 0 || !CzyHarmonogramOtwarty(dt)) return false;
            // Only the first row is read. Its contract identifies the balance to check, and its
            // DataDD supplies the month, so the table is expected to hold one contract's month.
            var w = dt[0];
            return !Dane.CzyBilansCzasuPracyZamknietyWMiesiacu(new UmowaIdentyfikator(w.NrEwid, w.TypUmowy[0], w.NrUmowy), new RokMiesiac(w.DataDD));
        }

        public bool CzyHarmonogramOtwarty(DSHarmonogramy.KPHarmCzPDataTable dt)
        {
            // A row whose Zamkniety is null counts as open. An empty table yields true, which is
            // why CzyMozliwaEdycjaHarmonogramu tests Count first.
            return dt.All(w => w.IsZamknietyNull() || !w.Zamkniety);
        }

        public bool CzyOkresPracyINrZmianyZgodnyZHarmLubKal(PrzedzialCzasu okresPracy, char nrZmiany, DateTime data, UmowaIdentyfikator umowaId)
        {
            char zmiana;
            PrzedzialCzasu czasPracy;
            DajGodzineRozpIZakPracyZHarmLubKal(data, umowaId, out zmiana, out czasPracy);
            // A match needs the same shift character and exactly equal start and end. When neither
            // the schedule nor the calendar yields a time span, the result is false even if the
            // shift number matches.
            return zmiana == nrZmiany && czasPracy != null && czasPracy.DataOd == okresPracy.DataOd && czasPracy.DataDo == okresPracy.DataDo;
        }

        public bool CzyPlanOkresuPoprawny(int nrEwid, DateTime dataOd, DateTime dataDo, out PrzedzialCzasu kolizja)
        {
            // The conflicting leave-plan period is handed back through the out parameter. The plan
            // is valid only when the data layer finds no overlap.
            kolizja = Dane.DajKolidujacyPlanUrlopu(nrEwid, dataOd, dataDo);
            return kolizja == null;
        }

        public bool CzyPracownikMaHarmonogramLubPracejeWgKal(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int? nrKal)
        {
            var dane = Dane;
            // A schedule tied to the calendar is enough. Otherwise the employee counts only when a
            // calendar number is given and he works by that calendar in the month. With a null
            // nrKal only the schedule check runs.
            return dane.CzyIstniejeHarmonogramDlaKal(umowaId, rokMiesiac, nrKal)
                || (nrKal.HasValue && dane.CzyPracownikPracujeZKalendarzem(umowaId, rokMiesiac, nrKal.Value));
        }

        public void DajDaneEwidencjaCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac)
        {
            Dane.DajDaneEwidencjaCzasuPracy(dt, umowaId, rokMiesiac);
        }

        public KPCzPEwidWydrukDaneNaglowkowe DajDaneNaglowkoweKPCzPEwidWydruk(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac)
        {
            var dane = Dane;
            // The calendar, department and post are all taken as of the month's last day, so after
            // a change in the middle of the month the printout shows the later values.
            int nrKal = DajNrKalUmowy(umowaId, rokMiesiac.KoniecMiesiaca);
            // A missing person record yields an empty name rather than failing.
            XKOP osoba = XKOP.DajObiekt(XKOP.DefaultSymbolXNagObEw, umowaId.NrEwid);
            return new KPCzPEwidWydrukDaneNaglowkowe
            {
                UmowaId = umowaId,
                RokMiesiac = rokMiesiac,
                NazwiskoImie = osoba == null ? "" : osoba.nazwisko + " " + osoba.imie1,
                Komorka = dane.DajKomorkePracownikaNaDzien(umowaId, rokMiesiac.KoniecMiesiaca),
                Stanowisko = dane.DajStanowiskoPracyPracNaDzien(umowaId, rokMiesiac.KoniecMiesiaca),
                NazwaKalendarza = nrKal == 0 ? "" : dane.DajNazweKalendarza((short)nrKal)
            };
        }

        public WymiarCzasuHMS? DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(UmowaIdentyfikator umowaId, DateTime dataDD)
        {
            return Dane.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowaId, dataDD);
        }

        public DaneHarmZKalen DajDaneZKalendarzaDlaHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD)
        {
            // Dzień kalendarza, według którego pracuje umowa: rodzaj dnia, godziny nominalne, początek pracy 1. zmiany
            var umowaId = new UmowaIdentyfikator(nrEwid, typUmowy[0], nrUmowy);
            int nrKal = DajNrKalUmowy(umowaId, dataDD);
            // No calendar in the contract history for this day means no calendar data.
            if (nrKal == 0) return null;
            var dane = Dane;
            var dt = new DSHarmonogramy().KPKalenDaty;
            dane.DajKPKalenDaty(dt, nrKal, dataDD.Date, typUmowy, nrUmowy, nrEwid);
            // A calendar that has no row for the date also returns null. Callers cannot tell this
            // case apart from a missing calendar.
            if (dt.Count == 0) return null;
            var dzien = dt[0];
            // Null nominal hours count as 0, which marks the day as non-working below.
            decimal godzNom = dzien.IsKPKalenDatyGodzNomNull() ? 0m : dzien.KPKalenDatyGodzNom;
            KPKalenNorOkres norma = dane.DajKPKalenNorOkresNaDzien(nrKal, dataDD.Date);
            DateTime? rozp = null;
            // Only days with hours get a planned start: the date plus the norm's first-shift
            // start. With no norm, CzasGGMM(null) is zero, so the start is midnight. Shift 1 is
            // set exactly when a start is set, so days off carry neither.
            if (godzNom != 0m)
                rozp = dataDD.Date + CzasGGMM(norma == null ? null : norma.gRoz1Zm);
            // OkresR is 0 when there is no norm for the day or the norm has no settlement period.
            return new DaneHarmZKalen
            {
                NrKal = nrKal,
                OkresR = norma == null ? (short)0 : norma.okresR ?? 0,
                RodzajDnia = dzien.IsKPKalenDatyRodzajDniaNull() ? null : dzien.KPKalenDatyRodzajDnia,
                GodzNom = godzNom,
                PlanRozpPracy = rozp,
                NrZmiany = rozp == null ? (int?)null : 1
            };
        }

        public DateTime? DajGodzZakoncz(DSHarmonogramy.KPHarmCzPRow row)
        {
            if (row.IsPlanRozpPracyNull()) return null;
            // End is the planned start plus the nominal hours. Example: a start at 07:00 and hours
            // converting to 8h give 15:00. Missing hours make the end equal the start, and a
            // missing start gives null.
            return row.PlanRozpPracy + CzasGGMM(row.IsGodzNominNull() ? 0m : row.GodzNomin);
        }

        public void DajHarmonogramDlaUmowyMiesiaca(DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, bool calyOkres = false)
        {
            var dane = Dane;
            if (!calyOkres)
            {
                dane.DajHarmonogramyUmowyZData(dt, umowaId, rokMiesiac);
                return;
            }
            // Cały okres rozliczeniowy, w którym leży miesiąc
            short nrKal = (short)DajNrKalUmowy(umowaId, rokMiesiac.PoczatekMiesiaca);
            short okresR = dane.DajOkresRDlaDaty(rokMiesiac.PoczatekMiesiaca, nrKal);
            PrzedzialCzasu p = dane.DajPoczatekIKoniecOkresuR(rokMiesiac.Rok, nrKal, okresR);
            dane.DajHarmonogramyUmowyZOkresu(dt, umowaId, p.DataOd.Value, p.DataDo.Value, okresR);
        }

        public SymbolOpis[] DajKodyUrlopuDoPlanu()
        {
            return Dane.DajKodyUrlopuDoPlanu();
        }

        public string DajNazweKalendarza(short nrKal)
        {
            return Dane.DajNazweKalendarza(nrKal);
        }

        public KPKanelNorOkresIdentyfikator[] DajNormyKalendarzaBezGRoz1ZmGRozNoc(DateTime dataOd, DateTime dataDo)
        {
            return Dane.DajNormyKalendarzaBezGRoz1ZmGRozNoc(dataOd, dataDo);
        }

        /// <summary>
        /// The data layer gives null when the day has no schedule row, and the method then falls
        /// back to shift 1.
        /// </summary>
        public int DajNrZmiany(UmowaIdentyfikator umowaId, DateTime dataDD)
        {
            // Zmiana z harmonogramu; bez harmonogramu pracuje się na 1. zmianie kalendarza
            return Dane.DajNrZmianyZHarmonogramu(umowaId, dataDD) ?? 1;
        }

        public int DajNrZmiany(UmowaIdentyfikator idUmowy, DateTime dataDD, WymiarCzasuHMS godzina)
        {
            // Zmiana, której początek (wg normy kalendarza) jest ostatnim nie późniejszym od godziny
            KPKalenNorOkres norma = Dane.DajKPKalenNorOkresNaDzien(DajNrKalUmowy(idUmowy, dataDD), dataDD.Date);
            // The shifts are tested from the third down, so the latest shift starting no later
            // than the hour wins. Example: second shift at 14:00 and third at 22:00 give 3 for
            // 23:00, 2 for 15:30 and 1 for 06:00. A missing norm or missing start hours fall
            // through to shift 1.
            TimeSpan g = (TimeSpan)godzina;
            if (norma == null) return 1;
            if (norma.gRoz3Zm.HasValue && g >= CzasGGMM(norma.gRoz3Zm)) return 3;
            if (norma.gRoz2Zm.HasValue && g >= CzasGGMM(norma.gRoz2Zm)) return 2;
            return 1;
        }

        public PrzedzialCzasu DajOkresNakladajasySieEwidencjiCzasuPracy(UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy, int? lpZapisuDoPominiecia)
        {
            return Dane.DajOkresNakladajasySieEwidencjiCzasuPracy(umowaId, okresPracy, lpZapisuDoPominiecia);
        }

        public void DajOsobyDoOtwarciaZamknieciaHarmonogramu(DSHarmonogramy.HarCzPOtwZamkMCDataTable dt, WarunkiAkcjiGrupowej warunki)
        {
            // Passes the group-action filters (calendar, year, month, departments, contract type)
            // unchanged to the data layer.
            Dane.DajDaneHarCzPOtworzZamknijMC(dt, warunki.NrKal, warunki.RokMiesiac.Rok, warunki.RokMiesiac.Miesiac, warunki.Komorki, warunki.TypUmowy);
        }

        public KPPlanUrlopu DajPlanUrlopu(int nrEwid, string podstDodat, DateTime odDnia)
        {
            return Dane.DajPlanUrlopu(nrEwid, podstDodat, odDnia);
        }

        public void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, int? rok)
        {
            Dane.DajPlanyUrlopow(dt, nrEwid, typUmowyOPrace, rok);
        }

        public void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, DateTime okresOd, DateTime okresDo)
        {
            Dane.DajPlanyUrlopow(dt, okresOd, okresDo);
        }

        public RodzajDnia DajRodzajDniaZHarmLubKal(UmowaIdentyfikator umowaId, DateTime dataDD)
        {
            string symbol = Dane.DajRodzajDniaZHarm(umowaId, dataDD);
            // The schedule's day-kind symbol takes priority. A null or empty symbol falls back to
            // the contract calendar for that day.
            return string.IsNullOrEmpty(symbol) ? DajRodzajDniaZKalen(umowaId, dataDD) : RodzajDnia.RodzajDniaSymbol(symbol);
        }

        public RodzajDnia DajRodzajDniaZKalen(UmowaIdentyfikator umowaId, DateTime dataDD)
        {
            // With no calendar in the contract history, calendar number 0 is passed to the data
            // layer.
            return RodzajDnia.RodzajDniaSymbol(Dane.DajRodzajDniaZKalen((short)DajNrKalUmowy(umowaId, dataDD), dataDD));
        }

        public SymbolOpis[] DajSkladnikiPlac(TypSkladnikaPlacy typSkladnika)
        {
            return Dane.DajSkladnikiPlac(typSkladnika);
        }

        public KPHarmCzP DajWierszHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD)
        {
            return Dane.DajWierszHarmonogramu(nrEwid, typUmowy, nrUmowy, dataDD);
        }

        public KPHarmCzP[] DajWierszeHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo)
        {
            return Dane.DajWierszeHarmonogramu(nrEwid, typUmowy, nrUmowy, dataOd, dataDo);
        }

        public KPCzPEwid DajWierszKPCzPEwid(UmowaIdentyfikator umowaId, int lpZapisu)
        {
            return Dane.DajWierszKPCzPEwid(umowaId, lpZapisu);
        }

        /// <summary>Norma dni i godzin umowy: miesiąca albo (okresR różny od -1) okresu rozliczeniowego</summary>
        WskaznikiHarmonogramu DajWskaznikiNormy(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int okresR, bool calyOkres)
        {
            var dane = Dane;
            int dni;
            decimal godz;
            // okresR -1 together with calyOkres false means the monthly norm. Every other
            // combination uses a settlement period.
            if (okresR == -1 && !calyOkres)
                dane.DajDaneNormyDlaUmowy(umowaId, rokMiesiac, out dni, out godz);
            else
            {
                short nrKal = (short)DajNrKalUmowy(umowaId, rokMiesiac.PoczatekMiesiaca);
                // -1 means the settlement period containing the month's first day. Any other value
                // is used as the period number, always with the month's year.
                if (okresR == -1) okresR = dane.DajOkresRDlaDaty(rokMiesiac.PoczatekMiesiaca, nrKal);
                PrzedzialCzasu p = dane.DajPoczatekIKoniecOkresuR(rokMiesiac.Rok, nrKal, okresR);
                dane.DajDaneNormyDlaUmowy(umowaId, okresR, p.DataOd.Value, p.DataDo.Value, out dni, out godz);
            }
            // Norm hours come from the data layer as a decimal and are converted with
            // FromInfraSqlHM. Work figures are filled in by the callers.
            return new WskaznikiHarmonogramu { DniNorma = dni, GodzNorma = WymiarCzasuHMS.FromInfraSqlHM(godz) };
        }

        public WskaznikiHarmonogramu DajWskaznikiDlaHarmonogramu(DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int okresR = -1, bool calyOkres = false)
        {
            WskaznikiHarmonogramu w = DajWskaznikiNormy(umowaId, rokMiesiac, okresR, calyOkres);
            // A working day is a row with non-null, non-zero nominal hours, and each row counts as
            // one day.
            var dniPracy = dt.Where(r => !r.IsGodzNominNull() && r.GodzNomin != 0m).ToArray();
            w.DniPracy = dniPracy.Length;
            // Hours are summed as ticks. Example: rows of 8h and 6h give DniPracy 2 and GodzPracy
            // 14h.
            w.GodzPracy = new WymiarCzasuHMS(new TimeSpan(dniPracy.Sum(r => CzasGGMM(r.GodzNomin).Ticks)));
            return w;
        }

        public WskaznikiHarmonogramu DajWskaznikiDlaKartyCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac)
        {
            WskaznikiHarmonogramu w = DajWskaznikiNormy(umowaId, rokMiesiac, -1, false);
            var praca = dt.Where(r => !r.IsKPCzPEwidGodzPracyNull() && r.KPCzPEwidGodzPracy != 0m).ToArray();
            // A date with several entries counts once, so two entries on one day give one day
            // while both add their hours to GodzPracy.
            w.DniPracy = praca.Select(r => r.KPCzPEwidDataDD).Distinct().Count();
            w.GodzPracy = new WymiarCzasuHMS(new TimeSpan(praca.Sum(r => CzasGGMM(r.KPCzPEwidGodzPracy).Ticks)));
            // Night hours are summed only over rows that have work hours. A null night value on
            // such a row is skipped.
            w.GodzNocne = new WymiarCzasuHMS(new TimeSpan(praca.Where(r => !r.IsKPCzPEwidGodzNocneNull()).Sum(r => CzasGGMM(r.KPCzPEwidGodzNocne).Ticks)));
            var nadliczbowe = new[] { RodzajGodzinPracyEnum.NadliczbowePlatne.DajKod(), RodzajGodzinPracyEnum.NadliczboweZaWolne.DajKod() };
            // Overtime is the work hours of rows whose kind is paid or time-off overtime. These
            // rows are already included in GodzPracy as well.
            w.GodzNadliczbowe = new WymiarCzasuHMS(new TimeSpan(praca.Where(r => !r.IsKPCzPEwidRodzGodzNull() && nadliczbowe.Contains(r.KPCzPEwidRodzGodz)).Sum(r => CzasGGMM(r.KPCzPEwidGodzPracy).Ticks)));
            return w;
        }

        public void DopiszEwidencjeCzasuPracy(KPCzPEwid kpCzPEwid)
        {
            var dane = Dane;
            // The transaction is closed here only when this call opened it, and it commits only
            // when both the numbering and the insert succeed.
            bool transakcja = dane.OtworzTransakcje();
            bool zatwierdz = false;
            try
            {
                // The next record number for the contract is assigned inside the transaction,
                // replacing any lpZapisu the caller set.
                kpCzPEwid.lpZapisu = dane.DajKolejnyLPZapisuCzPEwid(new UmowaIdentyfikator(kpCzPEwid.nrEwid.Value, kpCzPEwid.typUmowy.Value, kpCzPEwid.nrUmowy));
                dane.DopiszEwidencjeCzasuPracy(kpCzPEwid);
                zatwierdz = true;
            }
            finally
            {
                if (transakcja) dane.ZamknijTransakcje(zatwierdz);
            }
        }

        public void DopiszPlanUrlopu(KPPlanUrlopu kPPlanUrlopu)
        {
            Dane.DopiszPlanUrlopu(kPPlanUrlopu);
        }

        public void KPEKP_CZEWID_Generuj(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, string kodGodzin, IRaportPostepu reporter)
        {
            // Generation and update share one routine and differ only in the update flag, which
            // first deletes earlier schedule-generated entries.
            GenerujEwidencjeZHarmonogramu(umowaId, dataOd, dataDo, kodGodzin, reporter, false);
        }

        public void KPEKP_CZEWID_Aktualizuj(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, string kodGodzin, IRaportPostepu reporter)
        {
            GenerujEwidencjeZHarmonogramu(umowaId, dataOd, dataDo, kodGodzin, reporter, true);
        }

        /// <summary>
        /// Ewidencja czasu pracy z harmonogramu: każdy dzień okresu z godzinami w harmonogramie, bez absencji i bez wpisu w ewidencji
        /// dostaje wpis godzin podstawowych od planowanego początku pracy, z godzinami nocnymi. Aktualizacja najpierw usuwa wpisy
        /// wygenerowane wcześniej z harmonogramu (wpisy ręczne i z RCP zostają).
        /// </summary>
        void GenerujEwidencjeZHarmonogramu(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, string kodGodzin, IRaportPostepu reporter, bool aktualizacja)
        {
            var dane = Dane;
            // Schedule rows are loaded before the transaction starts, and their count is the total
            // reported for progress.
            KPHarmCzP[] harmonogram = dane.DajWierszeHarmonogramu(umowaId.NrEwid, umowaId.TypUmowy.DajKod(), umowaId.NrUmowy, dataOd, dataDo);
            if (reporter != null) reporter.RaportPoczatekPracy(harmonogram.Length);
            using (var transakcja = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                // Update mode deletes earlier schedule-generated entries for the range in the same
                // transaction, so the skip test below no longer sees them and those days are
                // rebuilt.
                if (aktualizacja)
                    dane.UsunWpisyCzasuPracyDlaUmowyITypieZapisu(umowaId, TypZapisuEnum.Harmonogram, dataOd, dataDo);
                int i = 0;
                foreach (KPHarmCzP dzien in harmonogram)
                {
                    if (reporter != null) reporter.RaportPostep(++i);
                    // A day is skipped when it has no hours, has no planned start, carries an
                    // absence, or already has any record entry. This is how entries of other kinds
                    // block generation for their day.
                    if ((dzien.godzNomin ?? 0m) == 0m || dzien.planRozpPracy == null || dzien.nrAbsencji != null
                        || dane.DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(umowaId, dzien.dataDD.Value) != null)
                        continue;
                    // The end can fall on the next day. Example: a 22:00 start with 8h ends at
                    // 06:00, and night and holiday hours are computed over that span across
                    // midnight.
                    DateTime rozp = dzien.planRozpPracy.Value, zak = rozp + CzasGGMM(dzien.godzNomin);
                    var okresPracy = new PrzedzialCzasu(rozp, zak);
                    WymiarCzasuHMS nocne = WyliczGodzinyNocne(umowaId, okresPracy);
                    // Each entry gets its own next record number. Its kind is basic hours and its
                    // record type is the Harmonogram code, which is what update mode deletes.
                    // Holiday hours are not reduced by night hours, and a null schedule calendar
                    // is passed as 0.
                    dane.DopiszEwidencjeCzasuPracy(new KPCzPEwid
                    {
                        nrEwid = umowaId.NrEwid,
                        typUmowy = dzien.typUmowy,
                        nrUmowy = umowaId.NrUmowy,
                        podstDodat = dzien.podstDodat,
                        lpZapisu = dane.DajKolejnyLPZapisuCzPEwid(umowaId),
                        dataDD = dzien.dataDD.Value.Date,
                        rodzajDnia = dzien.rodzajDnia,
                        nrZmiany = dzien.nrZmiany,
                        kodGodzin = kodGodzin,
                        rodzGodz = RodzajGodzinPracyEnum.Podstawowe.DajKod(),
                        dataRozp = rozp,
                        godzRozp = new WymiarCzasuHMS(rozp.TimeOfDay).InfraSqlHM,
                        dataZak = zak,
                        godzZak = new WymiarCzasuHMS(zak.TimeOfDay).InfraSqlHM,
                        godzPracy = dzien.godzNomin,
                        godzNocne = nocne.InfraSqlHM,
                        godzSWiN = WyliczGodzinySwiatINiedziel((short)(dzien.nrKal ?? 0), okresPracy, false, nocne).InfraSqlHM,
                        przelicznik = 1m,
                        typZapisu = TypZapisuEnum.Harmonogram.DajKod()[0],
                        absCzy = 0,
                        rCP = 0,
                        rCPZEW = 0,
                        oper = upr == null ? null : upr.Login,
                        dataCzas = DateTime.Now
                    });
                }
                // Commit is requested only after every day has been written. An exception earlier
                // leaves the transaction disposed without ZatwierdzPrzyDispose having been called.
                transakcja.ZatwierdzPrzyDispose();
            }
            // The end of work is reported only on normal completion, not after an exception.
            if (reporter != null) reporter.RaportKoniecPracy();
        }

        public void KPEKP_CZEWID_Zamknij_ALG(DSHarmonogramy.KPCzEwidZamknijDataTable dt, RokMiesiac rokMiesiac, bool symulacja, IRaportPostepu reporter)
        {
            // Zamknięcie kart pracy miesiąca: każdej wskazanej osobie bilans okresu rozliczeniowego (KPEKP_KPRACY_Wylicz_BZOR) i zamknięcie
            // bilansu miesiąca; symulacja liczy i opisuje wynik w Komunikat, niczego nie zapisując
            var dane = Dane;
            // Rows with a null Zamknac flag are processed too, not only rows marked true.
            var osoby = dt.Where(r => r.IsZamknacNull() || r.Zamknac).ToArray();
            if (reporter != null) reporter.RaportPoczatekPracy(osoby.Length);
            int i = 0;
            foreach (var r in osoby)
            {
                if (reporter != null)
                {
                    // Cancellation is checked before each person. The loop stops, later rows keep
                    // their Komunikat, and the end is still reported.
                    if (reporter.AnulowanieZadane) { reporter.AnulowaniePrzetworzone = true; break; }
                    reporter.RaportPostep(++i);
                }
                var umowaId = new UmowaIdentyfikator(r.NrEwid, r.TypUmowy[0], r.NrUmowy);
                TypUmowyOPraceEnum podstDodat = KPEnumParser.DajTypUmowyOPrace(r.PodstDodat);
                short nrKal = (short)r.NrKal;
                // Each person gets a separate try and transaction, so a failure stores that
                // person's exception message and the loop continues with the next one.
                try
                {
                    using (var transakcja = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
                    {
                        short okresR = dane.DajOkresRDlaDaty(rokMiesiac.PoczatekMiesiaca, nrKal);
                        // The whole settlement period containing the month's first day is
                        // recalculated before this month's balance is read. Because this runs in
                        // the same transaction, a simulation leaves those recalculated balances
                        // uncommitted as well.
                        KPEKP_KPRACY_Wylicz_BZOR(umowaId, podstDodat, nrKal, okresR, dane.DajPoczatekIKoniecOkresuR(rokMiesiac.Rok, nrKal, okresR));
                        KPCzPBilans bilans = dane.DajWierszKPCzPBilans(umowaId, rokMiesiac, podstDodat, okresR, nrKal);
                        // Leaving with continue disposes the transaction without a commit request.
                        if (bilans == null)
                        {
                            r.Komunikat = "Brak karty pracy w miesiącu " + rokMiesiac;
                            continue;
                        }
                        // Overtime is the 50% plus the 100% hours. Example: norm 160, work 168.5,
                        // nadl50 4 and nadl100 4.5 give "Norma 160.00, praca 168.50, nadliczbowe
                        // 8.50" (decimal separator per current culture).
                        r.Komunikat = string.Format("Norma {0:0.00}, praca {1:0.00}, nadliczbowe {2:0.00}",
                            bilans.godzNom ?? 0m, bilans.godzPracy ?? 0m, (bilans.godzNadl50 ?? 0m) + (bilans.godzNadl100 ?? 0m));
                        // Only a real run sets the closed flag and commits. A simulation gets the
                        // same message without the "Zamknięto" prefix.
                        if (!symulacja)
                        {
                            bilans.zamkniety = true;
                            dane.ZmienWierszKPCzPBilans(bilans);
                            transakcja.ZatwierdzPrzyDispose();
                            r.Komunikat = "Zamknięto: " + r.Komunikat;
                        }
                    }
                }
                catch (Exception ex)
                {
                    r.Komunikat = ex.Message;
                }
            }
            if (reporter != null) reporter.RaportKoniecPracy();
        }

        public void KPEKP_HARCZP_Generuj(int nrEwid, string typUmowy, string nrUmowy, int rokH, int miesiacH)
        {
            // Covers the whole calendar month from its first to its last day.
            var rm = new RokMiesiac(rokH, miesiacH);
            KPEKP_HARCZP_Generuj_Daty(nrEwid, typUmowy, nrUmowy, rm.PoczatekMiesiaca, rm.KoniecMiesiaca);
        }

        public KPHarmCzP[] KPEKP_HARCZP_Generuj_Daty(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo, bool zapiszDoBazy = true, bool bladGdyIstniejeHarm = false, bool bladGdyNieMaKalendarza = true)
        {
            // Harmonogram z kalendarza umowy na dni jej ważności; dzień, który ma już harmonogram, zostaje jak jest
            var dane = Dane;
            var umowaId = new UmowaIdentyfikator(nrEwid, typUmowy[0], nrUmowy);
            KrotkieDaneUmowy umowa = KPKUPiC.DajKrotkieDaneUmowy(umowaId);
            // The closed-month check applies only when saving, so a preview with zapiszDoBazy
            // false works for closed months too.
            if (zapiszDoBazy && dane.CzyHarmonogramZamknietyWMiesiacu(umowaId, dataOd, dataDo))
                throw new ApplicationException("Harmonogram jest zamknięty w okresie " + dataOd.ToShortDateString() + " - " + dataDo.ToShortDateString());
            var wynik = new List<KPHarmCzP>();
            // A transaction is opened only when saving. When OtworzTransakcje reports that it
            // opened none, nothing is closed in the finally block.
            bool transakcja = zapiszDoBazy && dane.OtworzTransakcje();
            bool zatwierdz = false;
            try
            {
                // The range is inclusive and time parts are ignored. Example: 1st to 31st for a
                // contract valid from the 15th yields 17 days.
                for (DateTime d = dataOd.Date; d <= dataDo.Date; d = d.AddDays(1))
                {
                    if (!umowa.CzyWaznaWDniu(d)) continue;
                    KPHarmCzP istniejacy = dane.DajWierszHarmonogramu(nrEwid, typUmowy, nrUmowy, d);
                    // An existing row is returned unchanged in the result unless
                    // bladGdyIstniejeHarm requires an error.
                    if (istniejacy != null)
                    {
                        if (bladGdyIstniejeHarm)
                            throw new ApplicationException("Istnieje harmonogram na dzień " + d.ToShortDateString());
                        wynik.Add(istniejacy);
                        continue;
                    }
                    DaneHarmZKalen kal = DajDaneZKalendarzaDlaHarmonogramu(nrEwid, typUmowy, nrUmowy, d);
                    // By default a day without calendar data aborts the whole run. With
                    // bladGdyNieMaKalendarza false the day is left out of the result.
                    if (kal == null)
                    {
                        if (bladGdyNieMaKalendarza)
                            throw new ApplicationException("Brak kalendarza umowy " + nrUmowy + " na dzień " + d.ToShortDateString());
                        continue;
                    }
                    var wiersz = new KPHarmCzP
                    {
                        nrEwid = nrEwid,
                        typUmowy = typUmowy[0],
                        nrUmowy = nrUmowy,
                        dataDD = d,
                        podstDodat = umowa.PodstDodat,
                        nrKal = kal.NrKal,
                        okresR = kal.OkresR,
                        rodzajDnia = kal.RodzajDnia,
                        godzNomin = kal.GodzNom,
                        planRozpPracy = kal.PlanRozpPracy,
                        nrZmiany = kal.NrZmiany,
                        zamkniety = false,
                        oper = upr == null ? null : upr.Login,
                        dataCzas = DateTime.Now
                    };
                    // In preview mode the rows are returned without being written.
                    if (zapiszDoBazy) dane.DopiszHarmonogram(wiersz);
                    wynik.Add(wiersz);
                }
                zatwierdz = true;
            }
            finally
            {
                if (transakcja) dane.ZamknijTransakcje(zatwierdz);
            }
            return wynik.ToArray();
        }

        public void KPEKP_KPRACY_Wylicz_BZOR(UmowaIdentyfikator umowaId, TypUmowyOPraceEnum podstDodat, short nrKal, short okresR, PrzedzialCzasu przedzialOkresR)
        {
            // Bilans czasu pracy każdego miesiąca okresu rozliczeniowego z założoną kartą pracy: norma i godziny podstawowe miesiąca i od
            // początku okresu, nadliczbowe płatne (50%), do odbioru, a w ostatnim miesiącu okresu przekroczenie normy okresu (100%);
            // bilans zamknięty zostaje jak jest
            var dane = Dane;
            DateTime okresOd = przedzialOkresR.DataOd.Value, okresDo = przedzialOkresR.DataDo.Value;
            int dniOkresu;
            decimal godzNomOkresu;
            // The norm of the whole settlement period is read once and used for the 100% overtime
            // of the last month.
            dane.DajDaneNormyDlaUmowy(umowaId, okresR, okresOd, okresDo, out dniOkresu, out godzNomOkresu);
            // Months are walked from the month of the period's start while the month start is not
            // after the period end.
            for (var rm = new RokMiesiac(okresOd); rm.PoczatekMiesiaca <= okresDo; rm = rm.DodajMiesiace(1))
            {
                // Months without a generated card get no balance, and a closed balance is never
                // recalculated.
                if (!dane.CzyKartaCzasuPracyWygenerowanaWMiesiacu(umowaId, rm)) continue;
                KPCzPBilans bilans = dane.DajWierszKPCzPBilans(umowaId, rm, podstDodat, okresR, nrKal);
                if (bilans != null && bilans.zamkniety == true) continue;
                bool nowy = bilans == null;
                if (nowy)
                    bilans = new KPCzPBilans
                    {
                        nrEwid = umowaId.NrEwid, typUmowy = umowaId.TypUmowy.DajKod()[0], nrUmowy = umowaId.NrUmowy, podstDodat = podstDodat.DajKod()[0],
                        rok = rm.Rok, miesiac = rm.Miesiac, okresR = okresR, nrKal = nrKal, zamkniety = false
                    };
                int dni;
                decimal godzNom;
                dane.DajDaneNormyDlaUmowy(umowaId, rm, out dni, out godzNom);
                var miesiac = rm.JakoPrzedzialCzasu();
                var odPoczatkuOkresu = new PrzedzialCzasu(okresOd, rm.KoniecMiesiaca);
                // Basic hours are summed cumulatively from the period start to this month's end.
                TimeSpan pracaOkresu = (TimeSpan)dane.DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowaId, odPoczatkuOkresu, RodzajGodzinPracyEnum.Podstawowe);
                // Cumulative work minus the whole-period norm. It is negative until the norm is
                // reached.
                TimeSpan ponadNorme = pracaOkresu - CzasGGMM(godzNomOkresu);
                bilans.godzNom = godzNom;
                bilans.godzPracy = dane.DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowaId, miesiac, RodzajGodzinPracyEnum.Podstawowe).InfraSqlHM;
                bilans.godzNomOkresR = godzNomOkresu;
                bilans.godzPracyOkresR = new WymiarCzasuHMS(pracaOkresu).InfraSqlHM;
                bilans.godzPracyOkresRPrzel = dane.DajSumeIloczynCzasPracyPrzelZEwidencjiDlaRodzGodz(umowaId, odPoczatkuOkresu, RodzajGodzinPracyEnum.Podstawowe).InfraSqlHM;
                bilans.godzNadl50 = dane.DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowaId, miesiac, RodzajGodzinPracyEnum.NadliczbowePlatne).InfraSqlHM;
                // Only the month whose end reaches the period end gets 100% hours, and only when
                // the excess is positive. Example: period norm 480h and 490h of basic work by the
                // last month give 10h there and 0 in earlier months.
                bilans.godzNadl100 = rm.KoniecMiesiaca >= okresDo && ponadNorme > TimeSpan.Zero ? new WymiarCzasuHMS(ponadNorme).InfraSqlHM : 0m;
                bilans.godzDoOdbioru = dane.DajSumeCzasPracyZEwidencjiDlaRodzGodz(umowaId, miesiac, RodzajGodzinPracyEnum.NadliczboweZaWolne).InfraSqlHM;
                bilans.oper = upr == null ? null : upr.Login;
                bilans.dataCzas = DateTime.Now;
                // A balance that did not exist is inserted, and an existing one is updated in
                // place.
                if (nowy) dane.DopiszBilansCzasuPracy(bilans);
                else dane.ZmienWierszKPCzPBilans(bilans);
            }
        }

        public void OtworzHarmonogramDlaOsob(DSHarmonogramy.HarCzPOtwZamkMCRow[] osoby, RokMiesiac rokMiesiac)
        {
            var dane = Dane;
            using (var transakcja = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                // All persons share one transaction, and the commit is requested only after every
                // schedule has been opened.
                foreach (var o in osoby)
                    dane.OtworzHarmonogram(o.TypUmowy, o.NrEwid, o.NrUmowy, rokMiesiac.Rok, rokMiesiac.Miesiac);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void DajGodzineRozpIZakPracyZHarmLubKal(DateTime data, UmowaIdentyfikator umowaId, out char nrZmiany, out PrzedzialCzasu czasPracy)
        {
            // Dzień kalendarza umowy jako wymiar roboczy dnia i norma okresu kalendarza
            DaneHarmZKalen kal = DajDaneZKalendarzaDlaHarmonogramu(umowaId.NrEwid, umowaId.TypUmowy.DajKod(), umowaId.NrUmowy, data);
            var dgr = new DniGodzRobocze();
            KPKalenNorOkres norma = null;
            if (kal != null)
            {
                // The calendar day becomes one working day when it has nominal hours, otherwise
                // zero, with its hours as the working hours.
                dgr.DniRobocze = kal.GodzNom != 0m ? 1 : 0;
                dgr.GodzinyRobocze = WymiarCzasuHMS.FromInfraSqlHM(kal.GodzNom);
                // The norm is fetched only when calendar data exists. Without it the overload
                // below returns no time span unless the schedule gives one.
                norma = Dane.DajKPKalenNorOkresNaDzien(kal.NrKal, data.Date);
            }
            DajGodzineRozpIZakPracyZHarmLubKal(data, umowaId, dgr, norma, out nrZmiany, out czasPracy);
        }

        public void DajGodzineRozpIZakPracyZHarmLubKal(DateTime data, UmowaIdentyfikator umowaId, DniGodzRobocze dniGodzRobocze, KPKalenNorOkres kalendarzNorma, out char nrZmiany, out PrzedzialCzasu czasPracy)
        {
            // Najpierw harmonogram dnia; bez niego 1. zmiana kalendarza: od jej początku przez godziny robocze dnia
            KPHarmCzP harm = Dane.DajHarmonogramDlaDnia(umowaId, data.Date);
            if (harm != null)
            {
                // A null schedule shift becomes '1'. The out value is the first character of the
                // shift number's text.
                nrZmiany = (harm.nrZmiany ?? 1).ToString()[0];
                // A schedule day without a planned start or with zero hours yields no time span.
                // The calendar is not consulted once a schedule row exists.
                czasPracy = harm.planRozpPracy == null || (harm.godzNomin ?? 0m) == 0m ? null
                    : new PrzedzialCzasu(harm.planRozpPracy, harm.planRozpPracy.Value + CzasGGMM(harm.godzNomin));
                return;
            }
            nrZmiany = '1';
            czasPracy = null;
            // The calendar fallback needs a working day and a norm. Example: a first-shift start
            // of 06:00 and 8 working hours give 06:00–14:00.
            if (dniGodzRobocze != null && dniGodzRobocze.DniRobocze > 0 && kalendarzNorma != null)
            {
                DateTime rozp = data.Date + CzasGGMM(kalendarzNorma.gRoz1Zm);
                czasPracy = new PrzedzialCzasu(rozp, rozp + (TimeSpan)dniGodzRobocze.GodzinyRobocze);
            }
        }

        public string UstalRodzajDniaDlaHarmonogramow(decimal godzNom, DateTime dataDD)
        {
            // Dzień z godzinami jest roboczy (R); bez godzin: niedziela (N), święto (S), inaczej dzień wolny (W)
            if (godzNom != 0m) return "R";
            if (dataDD.DayOfWeek == DayOfWeek.Sunday) return "N";
            if (Dane.DajSwietoDlaDaty(dataDD.Date) != null) return "S";
            return "W";
        }

        public void UsunEwidencjeCzasuPracy(UmowaIdentyfikator umowaId, int lpZapisu)
        {
            Dane.UsunEwidencjeCzasuPracy(umowaId, lpZapisu);
        }

        public void UsunPlanUrlopu(int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, DateTime odDnia)
        {
            Dane.UsunPlanUrlopu(nrEwid, typUmowyOPrace, odDnia);
        }

        public WymiarCzasuHMS WyliczGodzinyNocne(UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy)
        {
            // Pora nocna: 8 godzin od godziny rozpoczęcia nocy w normie kalendarza umowy, w każdej dobie, którą praca obejmuje
            DateTime od = okresPracy.DataOd.Value, doD = okresPracy.DataDo.Value;
            var dane = Dane;
            // The calendar is resolved once for the work start date and used for every day below.
            int nrKal = DajNrKalUmowy(umowaId, od);
            var noce = new List<PrzedzialCzasu>();
            // The loop starts one day before the work start, because a night window opening the
            // previous evening can reach into the start day. Example: night start 21:00 and work
            // 03:00–11:00 give 2h from the window of the day before.
            for (DateTime d = od.Date.AddDays(-1); d <= doD.Date; d = d.AddDays(1))
            {
                KPKalenNorOkres norma = dane.DajKPKalenNorOkresNaDzien(nrKal, d);
                // Days without a norm or without a night start contribute no window.
                if (norma == null || norma.gRozNoc == null) continue;
                DateTime noc = d + CzasGGMM(norma.gRozNoc);
                // Each window is a fixed 8 hours from the norm's night start, so it can cross
                // midnight.
                noce.Add(new PrzedzialCzasu(noc, noc.AddHours(8)));
            }
            return new WymiarCzasuHMS(CzasWPrzedzialach(okresPracy, noce));
        }

        public WymiarCzasuHMS WyliczGodzinyNocne(UmowaIdentyfikator umowaId, DateTime data, WymiarCzasuHMS godzRozpPracy, WymiarCzasuHMS czasPracy)
        {
            // The start is the given date plus the start hour, and the end adds the work duration,
            // which may cross midnight.
            DateTime rozp = data.Date + (TimeSpan)godzRozpPracy;
            return WyliczGodzinyNocne(umowaId, new PrzedzialCzasu(rozp, rozp + (TimeSpan)czasPracy));
        }

        public WymiarCzasuHMS WyliczGodzinySwiatINiedziel(short nrKal, PrzedzialCzasu okresPracy, bool pomniejszacOGodzinyNocne, WymiarCzasuHMS godzinyNocne)
        {
            // Holiday windows are built only around the start date (two days each side by
            // default), and their overlap with the work span is summed.
            TimeSpan wynik = CzasWPrzedzialach(okresPracy, DajNiedzieleISwietaWOtaczeniuDnia(nrKal, okresPracy.DataOd.Value.Date));
            if (pomniejszacOGodzinyNocne)
            {
                wynik -= (TimeSpan)godzinyNocne;
                // The optional night-hour reduction is clamped at zero. Example: 5h of holiday
                // time less 7h of night hours gives 0.
                if (wynik < TimeSpan.Zero) wynik = TimeSpan.Zero;
            }
            return new WymiarCzasuHMS(wynik);
        }

        public KPKalenNorRok DajKPKalenNorRok(int nrKal, int rok)
        {
            return Dane.DajKPKalenNorRok(nrKal, rok);
        }

        public PrzedzialCzasu[] DajNiedzieleISwietaWOtaczeniuDnia(short nrKal, DateTime dataSpr, int ileDniOtoczenia = 2)
        {
            // Doba niedzielna i świąteczna: od godziny z parametrów (KPParNiedziela) w sobotę albo w niedzielę/święto, przez ich liczbę godzin
            var dane = Dane;
            var wynik = new List<PrzedzialCzasu>();
            // The range covers 2 × ileDniOtoczenia + 1 days, five by default.
            for (DateTime d = dataSpr.Date.AddDays(-ileDniOtoczenia); d <= dataSpr.Date.AddDays(ileDniOtoczenia); d = d.AddDays(1))
            {
                bool swieto = dane.DajSwietoDlaDaty(d) != null;
                // The calendar's day kind is checked only when the holiday table has no entry and
                // a calendar is known, and only the symbol "S" counts.
                if (!swieto && nrKal != 0)
                {
                    string rodzaj = dane.DajRodzajDniaZKalen(nrKal, d);
                    swieto = rodzaj == "S";
                }
                // Only Sundays and holidays produce a window.
                if (d.DayOfWeek != DayOfWeek.Sunday && !swieto) continue;
                KPParNiedziela par = dane.DajPoczatekNiedzieliISwiat(d);
                DateTime pocz = d;
                double godzin = 24;
                if (par != null)
                {
                    pocz = d + CzasGGMM(par.godzPoczN);
                    // Without parameters the window is midnight plus 24h. With parameters it
                    // starts at their hour, moved back one day when the start-day code equals the
                    // Saturday code, for holidays as well as Sundays. Example: 22:00 Saturday and
                    // 24h make Sunday D run from D-1 22:00 to D 22:00.
                    if (par.dtPoczN.HasValue && par.dtPoczN.Value.ToString() == DzienTygodniaNiedzieliEnum.Sobota.DajKod()) pocz = pocz.AddDays(-1);
                    // A null hour count in the parameters falls back to 24.
                    godzin = (double)(par.iloscGodzin ?? 24m);
                }
                wynik.Add(new PrzedzialCzasu(pocz, pocz.AddHours(godzin)));
            }
            return wynik.ToArray();
        }

        public void ZamknijHarmonogramDlaOsob(UmowaIdentyfikator[] osoby, RokMiesiac rokMiesiac)
        {
            var dane = Dane;
            // All persons share one transaction, committed only after every schedule has been
            // closed.
            using (var transakcja = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                foreach (var o in osoby)
                    dane.ZamknijHarmonogram(o.TypUmowy.DajKod(), o.NrEwid, o.NrUmowy, rokMiesiac.Rok, rokMiesiac.Miesiac);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void ZapiszZmianyHarmonogramu(KPHarmCzP[] wiersze, bool poprawAbsencje, bool poprawKartePracy)
        {
            var dane = Dane;
            using (var transakcja = IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                foreach (var w in wiersze)
                {
                    // Each row is inserted or updated depending on whether a schedule row exists
                    // for its contract and date.
                    if (dane.DajWierszHarmonogramu(w.nrEwid.Value, w.typUmowy.ToString(), w.nrUmowy, w.dataDD.Value) == null)
                        dane.DopiszHarmonogram(w);
                    else
                        dane.ZmienWierszHarmonogramu(w);
                    // Absencja dnia liczy dni robocze według harmonogramu, a karta (ewidencja) otwartego miesiąca idzie za zmienionym dniem
                    if (poprawAbsencje && w.nrAbsencji != null)
                    {
                        // An absence missing from the data is skipped silently.
                        KPAbsenc abs = KPAbsenc.DajObiekt(w.typUmowy.Value, w.nrEwid.Value, w.nrAbsencji.Value);
                        if (abs != null)
                        {
                            // Working days are recounted from the schedule over the absence's
                            // whole date range, after this row has been saved, so the new hours
                            // already count.
                            abs.dniRobocze = dane.DajWierszeHarmonogramu(w.nrEwid.Value, w.typUmowy.ToString(), w.nrUmowy, abs.dataOd.Value, abs.dataDo.Value)
                                .Count(h => (h.godzNomin ?? 0m) != 0m);
                            abs.Modyfikuj();
                        }
                    }
                    var umowaId = new UmowaIdentyfikator(w.nrEwid.Value, w.typUmowy.Value, w.nrUmowy);
                    // Only months whose card is open get their record regenerated, and only for
                    // the one changed day, with no hours code and no progress reporting.
                    if (poprawKartePracy && CzyEwidencjaCzasuPracyOtwartaWMiesiacu(umowaId, new RokMiesiac(w.dataDD.Value)))
                        KPEKP_CZEWID_Aktualizuj(umowaId, w.dataDD.Value, w.dataDD.Value, null, null);
                }
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        public void ZapiszZmianyHarmonogramu(KPHarmCzP wiersz, bool poprawAbsencje, bool poprawKartePracy)
        {
            ZapiszZmianyHarmonogramu(new[] { wiersz }, poprawAbsencje, poprawKartePracy);
        }

        public void ZmienEwidencjeCzasuPracy(KPCzPEwid kpCzPEwid)
        {
            Dane.ZmienWierszEwidencjiCzasuPracy(kpCzPEwid);
        }

        public void DajOsobeDoZamknieciaKartyPracy(DSHarmonogramy.KPCzEwidZamknijDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac miesiac)
        {
            Dane.DajOsobeDoZamknieciaKartyPracy(dt, umowaId, miesiac);
        }

        public KPCzPEwid PodzielKPCzPEwid(KPCzPEwid zrodlo, WymiarCzasuHMS czasPracyZachowany)
        {
            // Źródło zachowuje czasPracyZachowany od swojego początku; zwracany wpis (bez numeru, niezapisany) ma resztę czasu;
            // godziny nocne i świąteczne obu części liczone na nowo
            var umowaId = new UmowaIdentyfikator(zrodlo.nrEwid.Value, zrodlo.typUmowy.Value, zrodlo.nrUmowy);
            DateTime rozp = zrodlo.dataRozp.Value, zak = zrodlo.dataZak.Value;
            // The split point is the source start plus the kept time. Example: an entry
            // 20:00–04:00 keeping 3h becomes 20:00–23:00, and the remainder is 23:00–04:00.
            DateTime podzial = rozp + (TimeSpan)czasPracyZachowany;
            // The remainder copies the identity and classification fields but gets no record
            // number and is not saved here.
            var reszta = new KPCzPEwid
            {
                nrEwid = zrodlo.nrEwid, typUmowy = zrodlo.typUmowy, nrUmowy = zrodlo.nrUmowy, podstDodat = zrodlo.podstDodat,
                dataDD = zrodlo.dataDD, rodzajDnia = zrodlo.rodzajDnia, nrZmiany = zrodlo.nrZmiany, kodGodzin = zrodlo.kodGodzin,
                rodzGodz = zrodlo.rodzGodz, przelicznik = zrodlo.przelicznik, typZapisu = zrodlo.typZapisu, absCzy = zrodlo.absCzy,
                nrAbsencji = zrodlo.nrAbsencji, rCP = zrodlo.rCP, rCPZEW = zrodlo.rCPZEW, uwagi = zrodlo.uwagi,
                oper = upr == null ? zrodlo.oper : upr.Login, dataCzas = DateTime.Now
            };
            // The remainder is set first, and both calls use the start and end captured earlier,
            // because the next call overwrites the source's times.
            UstawCzasWpisu(reszta, umowaId, podzial, zak);
            UstawCzasWpisu(zrodlo, umowaId, rozp, podzial);
            return reszta;
        }

        void UstawCzasWpisu(KPCzPEwid wpis, UmowaIdentyfikator umowaId, DateTime rozp, DateTime zak)
        {
            var okresPracy = new PrzedzialCzasu(rozp, zak);
            WymiarCzasuHMS nocne = WyliczGodzinyNocne(umowaId, okresPracy);
            wpis.dataRozp = rozp;
            wpis.godzRozp = new WymiarCzasuHMS(rozp.TimeOfDay).InfraSqlHM;
            wpis.dataZak = zak;
            wpis.godzZak = new WymiarCzasuHMS(zak.TimeOfDay).InfraSqlHM;
            // Work hours are the span length, so they always agree with the start and end just
            // set.
            wpis.godzPracy = new WymiarCzasuHMS(zak - rozp).InfraSqlHM;
            wpis.godzNocne = nocne.InfraSqlHM;
            // The calendar is resolved at the entry start, and holiday hours are not reduced by
            // night hours.
            wpis.godzSWiN = WyliczGodzinySwiatINiedziel((short)DajNrKalUmowy(umowaId, rozp), okresPracy, false, nocne).InfraSqlHM;
        }
    }
}
