/*
 * Settles overtime with time off, prepares data for printing the working-time record and
 * working-time and overtime balances, and reads settlement periods, pay components and daily
 * norms. Data access goes through IDaneHarmonogramy, resolved from IoC on every call; each write
 * opens a transaction and commits only when the write finished. Hour values are decimals in the
 * InfraSqlHM form and are always added and subtracted through WymiarCzasuHMS, never as plain
 * decimals. Balance printouts filter rows once in WierszeBilansu, then group them by month,
 * employee or cell and sum each group with the SumujZbior methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    public partial class CntrlHarmonogramy
    {
        #region Odbiór czasu wolnego za godziny nadliczbowe

        /// <summary>
        /// Czy umowa ma w roku godziny nadliczbowe do odbioru w czasie wolnym
        /// </summary>
        public bool CzyDostepyOdbiorWolnego(UmowaIdentyfikator umowaId, int rok)
        {
            // The data layer decides alone; this class only resolves it and passes the call on.
            return IoC.DajObiekt<IDaneHarmonogramy>().CzyDostepyOdbiorWolnego(umowaId, rok);
        }

        /// <summary>
        /// Zapisy ewidencji z godzinami nadliczbowymi roku wraz z czasem już oddanym i pozostałym do odbioru
        /// </summary>
        public void DajDaneCzPEwidDoOdbioruWolnego(DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt, UmowaIdentyfikator umowaId, int rok)
        {
            IoC.DajObiekt<IDaneHarmonogramy>().DajDaneCzPEwidDoOdbioruWolnego(dt, umowaId, rok);
        }

        /// <summary>
        /// Sumy godzin nadliczbowych, oddanych i pozostałych do odbioru ze wszystkich zapisów tabeli
        /// </summary>
        public WskaznikiOdbioruWolnego DajWskaznikiDoOdbioruWolnego(DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt)
        {
            // All sums start at zero, so an empty table gives three zero totals.
            var wynik = new WskaznikiOdbioruWolnego();
            foreach (DSHarmonogramy.KPCzPEwidOdbiorWolnegoRow r in dt)
            {
                // Hour columns are summed as durations, not as raw decimals, so minutes carry into
                // hours correctly.
                wynik.GodzNadliczbowe += WymiarCzasuHMS.FromInfraSqlHM(r.GodzPracy);
                wynik.GodzOdebrane += WymiarCzasuHMS.FromInfraSqlHM(r.GodzOddane);
                wynik.GodzDoOdbioru += WymiarCzasuHMS.FromInfraSqlHM(r.GodzPozostale);
            }
            return wynik;
        }

        /// <summary>
        /// Zapisuje odbiór czasu wolnego za godziny nadliczbowe zapisu ewidencji czEwid. Czas wolny rozlicza
        /// czasWolny / przelicznik godzin nadliczbowych (na wniosek pracownika 1, z decyzji pracodawcy 1,5 godziny
        /// wolnego za godzinę). Zwraca godziny nadliczbowe zapisu, które pozostały do odbioru.
        /// </summary>
        public WymiarCzasuHMS KPCZPOdbiorWolnego(WymiarCzasuHMS czasWolny, DateTime dataOdbioru, DateTime? godzinaOdbioru, KPCzPEwid czEwid, decimal przelicznik,
            bool decyzjaPracodawcy)
        {
            // Resolved once and reused for the check, the insert and the transaction.
            var dane = IoC.DajObiekt<IDaneHarmonogramy>();
            var umowaId = new UmowaIdentyfikator(czEwid.nrEwid.Value, czEwid.typUmowy.Value, czEwid.nrUmowy);

            // Overtime settled by the time off; e.g. 3 hours off with ratio 1.5 settles 2 hours of
            // overtime, with ratio 1 it settles 3.
            WymiarCzasuHMS rozliczony = czasWolny / przelicznik;
            // Unsettled overtime of the record: its hours minus all time off already given against
            // the same lpZapisu.
            WymiarCzasuHMS pozostalo = WymiarCzasuHMS.FromInfraSqlHM(czEwid.godzPracy.Value) - dane.DajSumeOddanegoCzasuWolnego(umowaId, czEwid.lpZapisu.Value);
            // Checked before any write, so too much time off leaves the database unchanged and
            // reports both amounts.
            if (rozliczony > pozostalo)
                throw new ApplicationException("Do odbioru pozostało " + pozostalo.InfraSqlHM.ToString("0.00") + " godz. nadliczbowych z dnia "
                    + czEwid.dataDD.Value.ToShortDateString() + ", a czas wolny rozlicza " + rozliczony.InfraSqlHM.ToString("0.00"));

            // Closed below only when this call got true here, which lets the method join a
            // transaction that is already open.
            bool transakcja = dane.OtworzTransakcje();
            bool commitUdal = false;
            try
            {
                // lpPoz is read inside the transaction as the employee's next position; the record
                // stores the time off itself and the ratio, together with the operator from the
                // permissions and the current time.
                dane.DopiszOdbiorWolnego(new KPCzPOdbiorWolnego
                {
                    nrEwid = umowaId.NrEwid,
                    typUmowy = czEwid.typUmowy,
                    nrUmowy = umowaId.NrUmowy,
                    lpPoz = dane.DajKolejnyLPPozOdbiorWolnego(umowaId.NrEwid),
                    lpZapisu = czEwid.lpZapisu,
                    dataOdbioru = dataOdbioru.Date,
                    godzinaOdbioru = godzinaOdbioru,
                    czasWolny = czasWolny.InfraSqlHM,
                    przelicznik = przelicznik,
                    decyzjaPracodawcy = decyzjaPracodawcy,
                    oper = upr.Login,
                    dataCzas = DateTime.Now
                });
                // Reached only when the insert did not throw; otherwise the finally block closes
                // the transaction without commit.
                commitUdal = true;
            }
            finally
            {
                if (transakcja) dane.ZamknijTransakcje(commitUdal);
            }
            // Overtime still left after this settlement; e.g. 5 hours unsettled minus 2 settled
            // leaves 3.
            return pozostalo - rozliczony;
        }

        /// <summary>
        /// Odbiory czasu wolnego roku, które można odwołać
        /// </summary>
        public void DajDaneCzPOdwolajWolne(DSHarmonogramy.KPCzPOdwolajWolneDataTable dt, UmowaIdentyfikator umowaId, int rok)
        {
            IoC.DajObiekt<IDaneHarmonogramy>().DajDaneCzPOdwolajWolne(dt, umowaId, rok);
        }

        public KPCzPOdbiorWolnego DajWierszKPCzPOdbiorWolnego(int nrEwid, int lpPoz)
        {
            return IoC.DajObiekt<IDaneHarmonogramy>().DajWierszKPCzPOdbiorWolnego(nrEwid, lpPoz);
        }

        /// <summary>
        /// Odwołuje odbiór czasu wolnego: usuwa zapis odbioru (i jego absencję), godziny wracają do odbioru.
        /// False, gdy odbioru już nie ma albo bilans czasu pracy miesiąca odbioru jest zamknięty.
        /// </summary>
        public bool OdwolajWolne(KPCzPOdbiorWolnego wierszDoOdwolania)
        {
            var dane = IoC.DajObiekt<IDaneHarmonogramy>();
            // Reread by key, since the passed row may be stale; only its nrEwid and lpPoz are
            // used.
            KPCzPOdbiorWolnego wiersz = dane.DajWierszKPCzPOdbiorWolnego(wierszDoOdwolania.nrEwid.Value, wierszDoOdwolania.lpPoz.Value);
            if (wiersz == null) return false;
            var umowaId = new UmowaIdentyfikator(wiersz.nrEwid.Value, wiersz.typUmowy.Value, wiersz.nrUmowy);
            // A month whose working-time balance is closed cannot lose the time off, so nothing is
            // removed.
            if (dane.CzyBilansCzasuPracyZamknietyWMiesiacu(umowaId, new RokMiesiac(wiersz.dataOdbioru.Value))) return false;

            bool transakcja = dane.OtworzTransakcje();
            bool commitUdal = false;
            try
            {
                // The linked absence is removed before the time-off record, in the same
                // transaction, so both go or neither does.
                if (wiersz.nrAbsencji.HasValue)
                    dane.UsunAbsencjeZHarmonogramu(umowaId.NrEwid, umowaId.TypUmowy, wiersz.nrAbsencji.Value);
                dane.UsunWierszOdbioruWolnego(wiersz);
                commitUdal = true;
            }
            finally
            {
                if (transakcja) dane.ZamknijTransakcje(commitUdal);
            }
            // True even when this call joined an outer transaction that has not been committed
            // yet.
            return true;
        }

        public bool CzyDostepeOdwolanieWolnego(UmowaIdentyfikator umowaId, int rok)
        {
            return IoC.DajObiekt<IDaneHarmonogramy>().CzyDostepeOdwolanieWolnego(umowaId, rok);
        }

        /// <summary>
        /// Czy z zapisu ewidencji odebrano już czas wolny (takiego zapisu nie wolno zmienić ani usunąć)
        /// </summary>
        public bool CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(UmowaIdentyfikator umowaId, int lpZapisu)
        {
            return IoC.DajObiekt<IDaneHarmonogramy>().CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(umowaId, lpZapisu);
        }

        #endregion

        #region Wydruk ewidencji czasu pracy

        /// <summary>
        /// Przepisuje zapis ewidencji dnia do wiersza wydruku: godziny pracy, ich rodzaj, godziny nocne, w niedziele
        /// i święta, w dniu wolnym (bez godzin nominalnych), nadliczbowe, gotowości, na II i III zmianie (bez pory
        /// nocnej), rodzaj dnia i system czasu pracy. Bez zapisu (row null) wiersz dostaje tylko rodzaj dnia i system
        /// czasu pracy. Godziny nominalne dnia wiersz ma już od wołającego.
        /// </summary>
        private void PrzepiszDaneDoWydrukuKPCzPEwid(KPCzPEwidWydrukDanePracy wynik, DSHarmonogramy.KPCzPEwidRow row,
            KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast,
            Dictionary<DateTime, RodzajDnia> rodzajeDni, Dictionary<DateTime, char> systemyCzasuPracy)
        {
            RodzajDnia rodzajDnia;
            // Calendar defaults come first; the record below may override the day kind.
            if (rodzajeDni.TryGetValue(wynik.DataDD, out rodzajDnia)) wynik.RodzajDnia = rodzajDnia.Symbol;
            char system;
            if (systemyCzasuPracy.TryGetValue(wynik.DataDD, out system)) wynik.SystemCzasuPracy = system;
            // Without a record, only the day kind and the working-time system are filled in.
            if (row == null) return;

            // The record's own day kind wins over the calendar one; codes are copied even when
            // hours are missing.
            if (!row.IsKPCzPEwidRodzajDniaNull()) wynik.RodzajDnia = row.KPCzPEwidRodzajDnia;
            wynik.KodGodzin = row.IsKPCzPEwidKodGodzinNull() ? null : row.KPCzPEwidKodGodzin;
            wynik.RodzajGodzin = row.IsKPCzPEwidRodzGodzNull() ? null : row.KPCzPEwidRodzGodz;
            // Without both dates and the hour count there is no work period, so hour fields stay
            // empty.
            if (row.IsKPCzPEwidDataRozpNull() || row.IsKPCzPEwidDataZakNull() || row.IsKPCzPEwidGodzPracyNull()) return;
            wynik.DataRozp = row.KPCzPEwidDataRozp;
            wynik.GodzRozp = row.KPCzPEwidGodzRozp;
            wynik.DataZak = row.KPCzPEwidDataZak;
            wynik.GodzZak = row.KPCzPEwidGodzZak;
            decimal godzPracy = row.KPCzPEwidGodzPracy;
            wynik.GodzPracyHarm = godzPracy;
            wynik.GodzNocne = row.IsKPCzPEwidGodzNocneNull() ? (decimal?)null : row.KPCzPEwidGodzNocne;
            if (!row.IsKPCzPEwidGodzSWiNNull()) wynik.GodzSWiN = row.KPCzPEwidGodzSWiN;

            // Paid overtime and overtime taken as time off both count as overtime hours.
            if (wynik.RodzajGodzin == RodzajGodzinPracyEnum.NadliczbowePlatne.DajKod() || wynik.RodzajGodzin == RodzajGodzinPracyEnum.NadliczboweZaWolne.DajKod())
                wynik.GodzPracyNadl = godzPracy;
            if (wynik.RodzajGodzin == RodzajGodzinPracyEnum.CzasGotowosci.DajKod())
                wynik.GodzGotowosci = godzPracy;
            // A day with no or zero nominal hours counts as a day off, so all its hours go there;
            // GodzNom must already be set by the caller.
            if ((wynik.GodzNom ?? 0m) == 0m)
                wynik.GodzDniWolne = godzPracy;

            // The work period joins each date with its time of day, so work past midnight ends on
            // the next date.
            var okresPracy = new PrzedzialCzasu(wynik.DataRozp.Value.Date.Add((TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(row.KPCzPEwidGodzRozp)),
                wynik.DataZak.Value.Date.Add((TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(row.KPCzPEwidGodzZak)));
            // Shift hours are computed from this day's norm and its neighbours' norms, minus the
            // night-time hours.
            wynik.Godz2ZmBezNocy = WyliczIloscGodzinPracy2ZmMinusNoc(wynik.DataDD, okresPracy, normaDataPop, normaDataDD, normaDataNast).InfraSqlHM;
            wynik.Godz3ZmBezNocy = WyliczIloscGodzinPracy3ZmMinusNoc(wynik.DataDD, okresPracy, normaDataPop, normaDataDD, normaDataNast).InfraSqlHM;
        }

        /// <summary>
        /// Suma godzin wszystkich wierszy wydruku ewidencji
        /// </summary>
        public KPCzPEwidWydrukSumaDanychPrac WyliczSumeDanychPracyWydrukKPCzPEwid(KPCzPEwidWydrukDanePracy[] dane)
        {
            // Sums one nullable field over all rows as durations, null counting as zero; an empty
            // array gives zero everywhere.
            Func<Func<KPCzPEwidWydrukDanePracy, decimal?>, decimal> suma = pole =>
                dane.Aggregate(WymiarCzasuHMS.Zero, (s, d) => s + WymiarCzasuHMS.FromInfraSqlHM(pole(d) ?? 0m)).InfraSqlHM;
            return new KPCzPEwidWydrukSumaDanychPrac
            {
                GodzNom = suma(d => d.GodzNom),
                GodzPracyHarm = suma(d => d.GodzPracyHarm),
                GodzPracyNadl = suma(d => d.GodzPracyNadl),
                GodzNocne = suma(d => d.GodzNocne),
                GodzSWiN = suma(d => d.GodzSWiN),
                GodzDniWolne = suma(d => d.GodzDniWolne),
                GodzGotowosci = suma(d => d.GodzGotowosci),
                Godz2ZmBezNocy = suma(d => d.Godz2ZmBezNocy),
                Godz3ZmBezNocy = suma(d => d.Godz3ZmBezNocy),
                CzasAbsencji = suma(d => d.CzasAbsencji)
            };
        }

        /// <summary>
        /// Godziny pracy okresu na II zmianie (od 8 do 16 godzin po rozpoczęciu I zmiany), bez godzin w porze nocnej
        /// </summary>
        public WymiarCzasuHMS WyliczIloscGodzinPracy2ZmMinusNoc(
            DateTime dataDD, PrzedzialCzasu okresPracy, KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast)
        {
            return WyliczIloscGodzinPracyZmianyMinusNoc(2, dataDD, okresPracy, normaDataPop, normaDataDD, normaDataNast);
        }

        /// <summary>
        /// Godziny pracy okresu na III zmianie (od 16 do 24 godzin po rozpoczęciu I zmiany), bez godzin w porze nocnej
        /// </summary>
        public WymiarCzasuHMS WyliczIloscGodzinPracy3ZmMinusNoc(
            DateTime dataDD, PrzedzialCzasu okresPracy, KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast)
        {
            return WyliczIloscGodzinPracyZmianyMinusNoc(3, dataDD, okresPracy, normaDataPop, normaDataDD, normaDataNast);
        }

        /// <summary>
        /// Zmiany i pory nocne dnia poprzedniego, danego i następnego, każdego wg jego normy kalendarza (zmiana trwa
        /// 8 godzin od swojego rozpoczęcia - bez niego od rozpoczęcia I zmiany plus 8 godzin na zmianę; pora nocna 8
        /// godzin od jej rozpoczęcia); wynik to część okresu pracy na danej zmianie poza porą nocną.
        /// </summary>
        WymiarCzasuHMS WyliczIloscGodzinPracyZmianyMinusNoc(int zmiana, DateTime dataDD, PrzedzialCzasu okresPracy,
            KPKalenNorOkres normaDataPop, KPKalenNorOkres normaDataDD, KPKalenNorOkres normaDataNast)
        {
            // A missing or open-ended work period gives zero hours.
            if (okresPracy == null || okresPracy.DataOd == null || okresPracy.DataDo == null) return WymiarCzasuHMS.Zero;
            TimeSpan osiem = TimeSpan.FromHours(8), wynik = TimeSpan.Zero;
            var zmiany = new List<PrzedzialCzasu>();
            var noce = new List<PrzedzialCzasu>();
            // dni od przedwczoraj do jutra: pora nocna dnia sięga rana dnia następnego
            var normy = new[] { normaDataPop ?? normaDataDD, normaDataPop ?? normaDataDD, normaDataDD, normaDataNast ?? normaDataDD };
            for (int i = 0; i < normy.Length; i++)
            {
                KPKalenNorOkres n = normy[i];
                // Day i lies i - 2 days from dataDD.
                DateTime dzien = dataDD.Date.AddDays(i - 2);
                if (n == null) continue;
                // Every day with a night start adds an 8-hour night, so yesterday's night covers
                // the small hours of the given day.
                if (n.gRozNoc.HasValue)
                {
                    DateTime noc = dzien + (TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(n.gRozNoc.Value);
                    noce.Add(new PrzedzialCzasu(noc, noc + osiem));
                }
                // The day before yesterday adds only its night, and a norm without a first-shift
                // start adds no shift.
                if (i == 0 || !n.gRoz1Zm.HasValue) continue;
                decimal? rozpZmiany = zmiana == 2 ? n.gRoz2Zm : n.gRoz3Zm;
                // Without its own start, shift 2 starts 8 hours and shift 3 starts 16 hours after
                // shift 1; e.g. shift 1 at 6:00 gives shift 2 at 14:00 to 22:00 and shift 3 at
                // 22:00 to 6:00.
                DateTime poczatek = dzien + (rozpZmiany.HasValue ? (TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(rozpZmiany.Value)
                    : (TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(n.gRoz1Zm.Value) + TimeSpan.FromHours(8 * (zmiana - 1)));
                zmiany.Add(new PrzedzialCzasu(poczatek, poczatek + osiem));
            }
            foreach (var zm in zmiany)
            {
                // Work inside the shift; an empty overlap has its start at or after its end and is
                // skipped.
                var praca = okresPracy.CzescWspolna(zm);
                if (praca.DataOd >= praca.DataDo) continue;
                wynik += praca.WyliczDlugosc();
                foreach (var noc in noce)
                {
                    var wNocy = praca.CzescWspolna(noc);
                    // Night hours inside that work are taken off. E.g. work 13:00 to 23:00, shift
                    // 1 at 6:00, night from 22:00: shift 2 gives 8 hours with no night, shift 3
                    // gives 1 hour minus 1 night hour, so 0.
                    if (wNocy.DataOd < wNocy.DataDo) wynik -= wNocy.WyliczDlugosc();
                }
            }
            return new WymiarCzasuHMS(wynik);
        }

        /// <summary>
        /// Godziny pracy (wiersze z godzinami pracy) zsumowane wg kodu godzin, czyli składnika płacy, do którego się
        /// liczą; absencje rozlicza lista płac osobno.
        /// </summary>
        public KPCzPEwidWydrukZestawienieWgSklanikow WyliczGodzinyPracySkladnikowKPCzpEwidWydruk(KPCzPEwidWydrukDanePracy[] danePracy)
        {
            // Only rows with hours and a non-empty code count; hours are summed per code as
            // durations, and groups keep the order in which each code first appears.
            return new KPCzPEwidWydrukZestawienieWgSklanikow
            {
                SkladnikiPracy = danePracy.Where(d => d.GodzPracyHarm.HasValue && !string.IsNullOrEmpty(d.KodGodzin))
                    .GroupBy(d => d.KodGodzin)
                    .Select(g => new KPCzPEwidWydrukSkladnikPracy
                    {
                        KodSkladnika = g.Key,
                        Godziny = g.Aggregate(WymiarCzasuHMS.Zero, (s, d) => s + WymiarCzasuHMS.FromInfraSqlHM(d.GodzPracyHarm.Value)).InfraSqlHM
                    }).ToArray()
            };
        }

        #endregion

        #region Bilans czasu pracy i godzin nadliczbowych

        /// <summary>
        /// Wiersze bilansu czasu pracy umów grupy z miesięcy okresu
        /// </summary>
        public void DajDaneOBilansieCzasuPracyWydruk(DSHarmonogramy.KPCzPBilansDataTable dt, PrzedzialCzasu okresCzasu, TypUmowyOPraceEnum grupaUmow)
        {
            IoC.DajObiekt<IDaneHarmonogramy>().DajDaneBilansuCzasuPracyZOkresu(dt, okresCzasu, grupaUmow);
        }

        // Wiersze bilansu, które należą do wydruku: miesiące zachodzące na okres parametrów, komórki z parametrów (brak - wszystkie)
        static IEnumerable<DSHarmonogramy.KPCzPBilansRow> WierszeBilansu(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            // A null Okres keeps every month and a null or empty Komorki keeps every cell; a row
            // without a cell matches an empty string in Komorki.
            return dane.Where(r => (parametry.Okres == null || parametry.Okres.PrzecinaSieZ(new RokMiesiac(r.Rok, r.Miesiac).JakoPrzedzialCzasu()))
                && (parametry.Komorki == null || parametry.Komorki.Length == 0 || parametry.Komorki.Contains(r.IsKomorkaNull() ? "" : r.Komorka)));
        }

        static string Komorka(DSHarmonogramy.KPCzPBilansRow r)
        {
            // Grouping key for cells, with rows without a cell grouped under an empty string.
            return r.IsKomorkaNull() ? "" : r.Komorka;
        }

        static decimal Suma(decimal a, decimal b)
        {
            // Adds two InfraSqlHM values as durations and converts the sum back, so minutes carry
            // into hours.
            return (WymiarCzasuHMS.FromInfraSqlHM(a) + WymiarCzasuHMS.FromInfraSqlHM(b)).InfraSqlHM;
        }

        // Wiersz wydruku bilansu czasu pracy na każdy miesiąc (suma wierszy miesiąca)
        BilCzPWydrukDane[] BilansCzPWgMiesiecy(IEnumerable<DSHarmonogramy.KPCzPBilansRow> wiersze)
        {
            // One row per month in calendar order; overtime joins the 50% and 100% hours, and each
            // month's rows are summed into one.
            return wiersze.GroupBy(r => new RokMiesiac(r.Rok, r.Miesiac)).OrderBy(g => g.Key)
                .Select(g => SumujZbiorDanychBilCzPWydruk(g.Select(r => new BilCzPWydrukDane
                {
                    RokMiesiac = g.Key,
                    GodzNom = r.GodzNom,
                    GodzPracy = r.GodzPracy,
                    GodzNomOkresR = r.GodzNomOkresR,
                    GodzPracyOkresR = r.GodzPracyOkresR,
                    GodzNadl = Suma(r.GodzNadl50, r.GodzNadl100)
                }))).ToArray();
        }

        BilCzPWydrukPracDane[] BilansCzPWgPracownikow(IEnumerable<DSHarmonogramy.KPCzPBilansRow> wiersze)
        {
            // One entry per employee in NrEwid order, named from the first row of the group, with
            // that employee's months as details.
            return wiersze.GroupBy(r => r.NrEwid).OrderBy(g => g.Key).Select(g => new BilCzPWydrukPracDane
            {
                NrEwid = g.Key,
                NazwiskoImie = g.First().IsNazwiskoImieNull() ? "" : g.First().NazwiskoImie,
                DaneDlaPracownika = BilansCzPWgMiesiecy(g)
            }).ToArray();
        }

        // Wiersz wydruku bilansu godzin nadliczbowych na każdy miesiąc
        BilGodzNadlWydrukDane[] BilansGodzNadlWgMiesiecy(IEnumerable<DSHarmonogramy.KPCzPBilansRow> wiersze)
        {
            // One row per month in calendar order, summing each month's rows field by field.
            return wiersze.GroupBy(r => new RokMiesiac(r.Rok, r.Miesiac)).OrderBy(g => g.Key)
                .Select(g => SumujZbiorDanychBilGodzNadlWydruk(g.Select(r => new BilGodzNadlWydrukDane
                {
                    RokMiesiac = g.Key,
                    GodzNadl50 = r.GodzNadl50,
                    GodzNadl100 = r.GodzNadl100,
                    GodzDoOdbioru = r.GodzDoOdbioru,
                    GodzOdebrane = r.GodzOdebrane
                }))).ToArray();
        }

        // Jeden wiersz na pracownika: suma jego godzin nadliczbowych z okresu
        BilGodzNadlWydrukDane[] BilansGodzNadlWgPracownikow(IEnumerable<DSHarmonogramy.KPCzPBilansRow> wiersze)
        {
            return wiersze.GroupBy(r => r.NrEwid).OrderBy(g => g.Key).Select(g =>
            {
                // Months are summed first, then added into one total; the month is cleared because
                // the total spans the whole period.
                var suma = SumujZbiorDanychBilGodzNadlWydruk(BilansGodzNadlWgMiesiecy(g));
                suma.RokMiesiac = null;
                suma.NrEwid = g.Key;
                suma.NazwiskoImie = g.First().IsNazwiskoImieNull() ? "" : g.First().NazwiskoImie;
                return suma;
            }).ToArray();
        }

        /// <summary>
        /// Whole-organisation balance, one row per month.
        /// </summary>
        public BilCzPWydrukDane[] WyliczDaneOBilansieCzasuPracyWydrukOgolemStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            return BilansCzPWgMiesiecy(WierszeBilansu(parametry, dane));
        }

        public BilCzPWydrukKomorkaDane[] WyliczDaneOBilansieCzasuPracyWydrukWgKomStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            // Per cell in key order, with both symbol and description set to the cell code, and
            // months inside each cell.
            return WierszeBilansu(parametry, dane).GroupBy(Komorka).OrderBy(g => g.Key)
                .Select(g => new BilCzPWydrukKomorkaDane { Komorka = new SymbolOpis(g.Key, g.Key), DaneWKomorce = BilansCzPWgMiesiecy(g) }).ToArray();
        }

        public BilCzPWydrukPracDane[] WyliczDaneOBilansieCzasuPracyWydrukOgolemImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            return BilansCzPWgPracownikow(WierszeBilansu(parametry, dane));
        }

        public BilCzPWydrukKomorkaPracDane[] WyliczDaneOBilansieCzasuPracyWydrukWgKomImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            // Per cell, then per employee inside the cell, then per month for each employee.
            return WierszeBilansu(parametry, dane).GroupBy(Komorka).OrderBy(g => g.Key)
                .Select(g => new BilCzPWydrukKomorkaPracDane { Komorka = new SymbolOpis(g.Key, g.Key), DanePracWKomorce = BilansCzPWgPracownikow(g) }).ToArray();
        }

        /// <summary>
        /// Suma wierszy bilansu czasu pracy (z miesiącem pierwszego z nich)
        /// </summary>
        public BilCzPWydrukDane SumujZbiorDanychBilCzPWydruk(IEnumerable<BilCzPWydrukDane> dane)
        {
            // An empty input gives zero hours and a null month.
            var wynik = new BilCzPWydrukDane();
            foreach (var d in dane)
            {
                // The month comes from the first item that has one; later items only add hours.
                if (wynik.RokMiesiac == null) wynik.RokMiesiac = d.RokMiesiac;
                wynik.GodzNom = Suma(wynik.GodzNom, d.GodzNom);
                wynik.GodzPracy = Suma(wynik.GodzPracy, d.GodzPracy);
                wynik.GodzNomOkresR = Suma(wynik.GodzNomOkresR, d.GodzNomOkresR);
                wynik.GodzPracyOkresR = Suma(wynik.GodzPracyOkresR, d.GodzPracyOkresR);
                wynik.GodzNadl = Suma(wynik.GodzNadl, d.GodzNadl);
            }
            return wynik;
        }

        public BilGodzNadlWydrukDane[] WyliczDaneOBilansieGodzNadlWydrukOgolemStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            return BilansGodzNadlWgMiesiecy(WierszeBilansu(parametry, dane));
        }

        public BilGodzNadlWydrukKomorkaDane[] WyliczDaneOBilansieGodzNadlWydrukWgKomStat(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            return WierszeBilansu(parametry, dane).GroupBy(Komorka).OrderBy(g => g.Key)
                .Select(g => new BilGodzNadlWydrukKomorkaDane { Komorka = new SymbolOpis(g.Key, g.Key), DaneWKomorce = BilansGodzNadlWgMiesiecy(g) }).ToArray();
        }

        public BilGodzNadlWydrukDane[] WyliczDaneOBilansieGodzNadlWydrukOgolemImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            // One overtime total per employee over the filtered months.
            return BilansGodzNadlWgPracownikow(WierszeBilansu(parametry, dane));
        }

        public BilGodzNadlWydrukKomorkaDane[] WyliczDaneOBilansieGodzNadlWydrukWgKomImienny(ParametryWydrukuBilansu parametry, DSHarmonogramy.KPCzPBilansDataTable dane)
        {
            return WierszeBilansu(parametry, dane).GroupBy(Komorka).OrderBy(g => g.Key)
                .Select(g => new BilGodzNadlWydrukKomorkaDane { Komorka = new SymbolOpis(g.Key, g.Key), DaneWKomorce = BilansGodzNadlWgPracownikow(g) }).ToArray();
        }

        /// <summary>
        /// Suma wierszy bilansu godzin nadliczbowych (z miesiącem pierwszego z nich)
        /// </summary>
        public BilGodzNadlWydrukDane SumujZbiorDanychBilGodzNadlWydruk(IEnumerable<BilGodzNadlWydrukDane> dane)
        {
            // An empty input gives zero hours and a null month, as in the working-time sum.
            var wynik = new BilGodzNadlWydrukDane();
            foreach (var d in dane)
            {
                if (wynik.RokMiesiac == null) wynik.RokMiesiac = d.RokMiesiac;
                wynik.GodzNadl50 = Suma(wynik.GodzNadl50, d.GodzNadl50);
                wynik.GodzNadl100 = Suma(wynik.GodzNadl100, d.GodzNadl100);
                wynik.GodzDoOdbioru = Suma(wynik.GodzDoOdbioru, d.GodzDoOdbioru);
                wynik.GodzOdebrane = Suma(wynik.GodzOdebrane, d.GodzOdebrane);
            }
            return wynik;
        }

        #endregion

        #region Okres rozliczeniowy, składniki, normy

        /// <summary>
        /// Okres rozliczeniowy o podanych granicach: liczba jego miesięcy i świąt obniżających wymiar czasu pracy
        /// </summary>
        public DaneOkresuR DajDaneOkresuR(PrzedzialCzasu przedzialOkresR)
        {
            // Times are dropped from both ends; a period without a start or end throws here.
            DateTime od = przedzialOkresR.DataOd.Value.Date, @do = przedzialOkresR.DataDo.Value.Date;
            return new DaneOkresuR
            {
                Rok = od.Year,
                Przedzial = przedzialOkresR,
                LiczbaMiesiecy = (@do.Year - od.Year) * 12 + @do.Month - od.Month + 1,
                LiczbaSwiatObnizajacychWymiar = IoC.DajObiekt<IDaneHarmonogramy>().DajLiczbeSwiatObnizajacychWymiar(od, @do)
            };
        }

        /// <summary>
        /// Okres rozliczeniowy okresR kalendarza nrKal w roku
        /// </summary>
        public DaneOkresuR DajDaneOkresuR(int okresR, int nrKal, int rok)
        {
            // Rok, taken above from the start date, is replaced by the year asked for, and the
            // calendar and period numbers are added.
            DaneOkresuR wynik = DajDaneOkresuR(IoC.DajObiekt<IDaneHarmonogramy>().DajPoczatekIKoniecOkresuR(rok, nrKal, okresR));
            wynik.NrKal = nrKal;
            wynik.Rok = rok;
            wynik.OkresR = okresR;
            return wynik;
        }

        public XSlSkPl DajSkladnikPlac(string kodSkl)
        {
            return IoC.DajObiekt<IDaneHarmonogramy>().DajSkladnikPlac(kodSkl);
        }

        /// <summary>
        /// Norma kalendarza (okres normy) obowiązująca w dniu
        /// </summary>
        public KPKalenNorOkres DajNormeDobowaNaDzien(int nrKal, DateTime data)
        {
            // The norm period that covers the date in that calendar, as returned by the data
            // layer.
            return IoC.DajObiekt<IDaneHarmonogramy>().DajKPKalenNorOkresNaDzien(nrKal, data);
        }

        #endregion
    }
}
