/*
 * Carries out leave plans and monthly working-time records for a single employment contract.
 * ZrealizujPlanUrlopu validates a planned leave, trims it to the contract end, then saves the
 * absence and the updated plan row inside one transaction. OtworzEwidencjeCzasuPracy opens the
 * month's time balance and generates its records, committing only if both steps finish.
 * DajDaneDoWydrukuKPCzPEwid builds the printout lines day by day. For each day it merges the
 * working-time register rows, the calendar norm periods for the previous, current and next day,
 * and the absences that start that day. Every collaborator is resolved through
 * Infra.Testy.IoC.DajObiekt rather than held in fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infra.Obliczenia;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    /// <inheritdoc />
    public partial class CntrlHarmonogramy : ICntrlHarmonogramy
    {
        /// <inheritdoc />
        public void ZrealizujPlanUrlopu(Infra.KP.Dziedzinowa.KPPlanUrlopu plan)
        {
            // The absence controller is used twice: first to validate the whole period, then to
            // save the absence once the period is final.
            ICntrlAbsencje absCntrl = Infra.Testy.IoC.DajObiekt<ICntrlAbsencje>();
            var daneHarmonogramy = Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPEKP.DostepDoDanych.IDaneHarmonogramy>();

            string wymiarCzasu = "WU";
            string dokument = "";
            // The registration date passed to KPEKP_ABS_Zapisz is the moment of the call.
            DateTime dataDD = DateTime.Now;
            string[] testy;

            // Sprawdź, czy absencja w ogóle może być zarejestrowana
            if (!absCntrl.KPEKP_ABS_Valid(
                plan.nrEwid.Value,
                plan.typUmowy.Value.ToString(),
                plan.nrUmowy,
                plan.kodAbsencji,
                Infra.XInfra.XKP.XKPConst.SymbolModulu,
                plan.okresOd.Value.Year,
                Infra.XInfra.XKP.StrukturyDanychKP.TrybUdzieleniaAbsencjiEnum.KalendarzoweMiesiace,
                Infra.XInfra.XKP.StrukturyDanychKP.CzasAbsencjiEnum.CałyOkres,
                plan.okresOd.Value,
                plan.okresDo.Value,
                new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(),
                new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(),
                null,
                out testy,
                false))
            {
                // The message has a fixed header followed by each validation message returned in
                // testy, one per line, so nothing is written when any check fails.
                throw new System.ArgumentException("Nie można zarejestrować absencji z powodu następujących błędów:" +
                    Environment.NewLine + string.Join(Environment.NewLine, testy));
            }

            // Ratunek przed akcja T_T, aby nie przenieść absencji na okres następny po umowie
            var cntrlZatr = Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPZATR.Logika.ICntrlZatrudnienie>();
            // The contract is looked up by employee number, contract type parsed from its string
            // form, and contract number. Its end date may shorten the plan before saving.
            var u = cntrlZatr.DajUmowe(new Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator(
                plan.nrEwid.Value,
                Infra.XInfra.XKP.KPEnumParser.DajTypUmowy(plan.typUmowy.Value.ToString()),
                plan.nrUmowy));
            // An end date not above XKPConst.DataMinimalna is not treated as an end, so the plan
            // keeps its period. Example: plan to 31 Aug, contract ending 15 Aug → okresDo becomes
            // 15 Aug.
            if (u.dataZakoncz > Infra.XInfra.XKP.XKPConst.DataMinimalna && u.dataZakoncz < plan.okresDo)
            {
                plan.okresDo = u.dataZakoncz;
            }

            // W transakcji 2 kroki:
            // - stwórz absencję
            // - zaktualizuj plan urlopu
            bool transakcja = daneHarmonogramy.OtworzTransakcje();
            // commitUdal turns true only after both writes succeed. If either throws, the finally
            // block closes the transaction without commit, and the exception propagates. The
            // transaction is closed only when OtworzTransakcje returned true.
            bool commitUdal = false; 
            try
            {
                // Saved with the possibly shortened okresDo, in calendar-month mode over the whole
                // period, with empty start and end time dimensions.
                var abs = absCntrl.KPEKP_ABS_Zapisz(
                plan.nrEwid.Value,
                plan.typUmowy.Value.ToString(),
                plan.nrUmowy,
                plan.kodAbsencji,
                Infra.XInfra.XKP.XKPConst.SymbolModulu,
                plan.okresOd.Value.Year,
                dataDD,
                Infra.XInfra.XKP.StrukturyDanychKP.TrybUdzieleniaAbsencjiEnum.KalendarzoweMiesiace,
                Infra.XInfra.XKP.StrukturyDanychKP.CzasAbsencjiEnum.CałyOkres,
                plan.okresOd.Value,
                plan.okresDo.Value,
                new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(),
                new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(),
                false,
                wymiarCzasu,
                dokument,
                null,
                "",
                true,
                true,
                false,
                null,
                null,
                "",
                "");

                // The new absence number is written onto the plan before the plan row is updated,
                // so the stored row refers to this absence.
                plan.nrAbsencji = abs.nrAbsencji.Value;
                daneHarmonogramy.ZmienWierszPlanUrlopu(plan);
                commitUdal = true;
            }
            finally
            {
                if (transakcja) daneHarmonogramy.ZamknijTransakcje(commitUdal);
            }
        }

        /// <inheritdoc />
        public void OtworzEwidencjeCzasuPracy(Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator umowaId, Infra.Typy.RokMiesiac rokMiesiac, Infra.Standardy.IRaportPostepu reporter)
        {
            // The generator is resolved from the container instead of calling this instance's
            // method directly.
            ICntrlHarmonogramy cntrlHarmonogramy = Infra.Testy.IoC.DajObiekt<ICntrlHarmonogramy>();
            var danePlan = Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPEKP.DostepDoDanych.IDaneHarmonogramy>();
            // Disposing the transaction commits only if ZatwierdzPrzyDispose was reached. An
            // exception from either step leaves the balance and the generated records uncommitted.
            using (var transakcja = Infra.Testy.IoC.DajObiekt<XInfra.Wspolne.ITransakcjaBD>())
            {
                // The balance is opened before generation, and generation covers the first to the
                // last day of the month.
                danePlan.OtworzBilansEwidencjiCzasuPracy(umowaId, rokMiesiac);
                cntrlHarmonogramy.KPEKP_CZEWID_Generuj(umowaId, rokMiesiac.PoczatekMiesiaca, rokMiesiac.KoniecMiesiaca, null, reporter);
                transakcja.ZatwierdzPrzyDispose();
            }
        }

        /// <inheritdoc />
        public Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy[] DajDaneDoWydrukuKPCzPEwid(Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator umowaId, Infra.Typy.RokMiesiac rokMiesiac,
            Infra.KP.Kadry.KPEKP.Model.DSHarmonogramy.KPCzPEwidDataTable daneKPCzPEwid)
        {
            List<Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy> wynik = new List<Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy>();
            var daneHarmonogramy = Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPEKP.DostepDoDanych.IDaneHarmonogramy>();
            var cntrlAbsencje = Infra.Testy.IoC.DajObiekt<ICntrlAbsencje>();
            var cntrlHarmonogramy = Infra.Testy.IoC.DajObiekt<ICntrlHarmonogramy>();

            // The typed register rows are enumerated lazily. Every per-day lookup below scans the
            // whole table again.
            var kpCzpeEwidParsed = daneKPCzPEwid.Cast<Infra.KP.Kadry.KPEKP.Model.DSHarmonogramy.KPCzPEwidRow>();

            var rodzajGodzinPodstawowe = Infra.XInfra.XKP.StrukturyDanychKP.KPEnumRozszerzenia.DajKod(Infra.XInfra.XKP.StrukturyDanychKP.RodzajGodzinPracyEnum.Podstawowe);

            // Daty 'pod uwagę' wraz ze zmianą godzin pracy
            DateTime dataDo = rokMiesiac.PoczatekMiesiaca;
            // The names are crossed: dataDo holds the month's first day and dataOd its last. They
            // are used with those values below.
            DateTime dataOd = rokMiesiac.KoniecMiesiaca;

            // Absence codes belonging to payroll components of type ("A", "GO") mark a line as
            // AbsencjaWyjsciePrywatne.
            var skladnikJakiPlaca = Infra.XInfra.XSlSkPl.DajSkladnikiPlacODanymTypie(new Infra.XInfra.XKP.StrukturyDanychKP.TypSkladnikaPlacy("A", "GO"));

            //przyspieszenie                       
            var umowa = Infra.Testy.IoC.DajObiekt<Infra.KP.Kadry.KPZATR.Logika.ICntrlZatrudnienie>().DajUmoweKrotkieDane(umowaId);
            // The contract's last day is DataZakoncz when set. Otherwise it is DataUmowyDo, or
            // DateTime.MaxValue if neither is set. DataUmowyDo is not checked when DataZakoncz
            // exists.
            DateTime dataOz = umowa.DataUmowyOd;
            DateTime dataDz = DateTime.MaxValue;
            if (umowa.DataZakoncz != null && umowa.DataZakoncz.Value < dataDz) dataDz = umowa.DataZakoncz.Value;
            else if (umowa.DataUmowyDo != null && umowa.DataUmowyDo.Value < dataDz) dataDz = umowa.DataUmowyDo.Value;

            var coJakAbsencja = cntrlAbsencje.DajAbsencjeWOkresie(umowaId, dataDo, dataOd, true);
            var skladnikiDelegacje = Infra.XInfra.XSlSkPl.DajSkladnikiOTypieLubSySlow("D", "D");
            // Absences whose code is among the ("D", "D") components are dropped and never reach
            // the printout.
            coJakAbsencja = coJakAbsencja.Where(f => (!skladnikiDelegacje.Contains(f.kodAbsencji))).ToArray();

            // Calendar rows reach one day before and one day after the month, so day kind and time
            // system are known for the neighbours of the first and last day.
            var kalJakiAbs = cntrlAbsencje.KPJakiKalPrac(umowaId, true, dataDo.AddDays(-1), rokMiesiac.KoniecMiesiaca.AddDays(1));
            Dictionary<DateTime, Infra.XInfra.XKP.StrukturyDanychKP.RodzajDnia> rodzDniTablica = new Dictionary<DateTime, Infra.XInfra.XKP.StrukturyDanychKP.RodzajDnia>();
            Dictionary<DateTime, char> systCzasu = new Dictionary<DateTime, char>();
            // The whole calendar dictionary is loaded once, then matched by calendar number for
            // each calendar row.
            var tempKalSlo = Infra.Bazy.Narzedzia.DataTable2Obiekt<Infra.XInfra.XKPSlowniki.KPSlKalen>(Infra.XInfra.XKPSlowniki.KPSlKalen.DajWszystko(new System.Data.DataSet()), Infra.XInfra.XKPSlowniki.KPSlKalen.DataRow2KPSlKalen);
            //przypisanie rodzaju dnia i systemu czasu
            foreach (var XKO in kalJakiAbs)
            {
                // Keyed by date with Add, so a date repeated in kalJakiAbs raises an exception.
                // Rows with no day kind are skipped.
                if (!XKO.IsKPKalenDatyRodzajDniaNull()) rodzDniTablica.Add(XKO.KPKalenDatyDataDD, Infra.XInfra.XKP.StrukturyDanychKP.RodzajDnia.RodzajDniaSymbol(XKO.KPKalenDatyRodzajDnia)); //znak to symbol odpowiedniego rodzaju dnia

                var nrKalend = XKO.Kalendarz;

                var aktKalendSlo = tempKalSlo.FirstOrDefault(OiO => OiO.nrKalend == nrKalend);
                // Days whose calendar is missing from the dictionary get no time-system entry.
                if (aktKalendSlo != null) systCzasu.Add(XKO.KPKalenDatyDataDD, aktKalendSlo.systemCzasuPracy);
            }

            // Norm periods for yesterday, today and tomorrow are cached across iterations. Each
            // one is refetched only when its date leaves the cached okresNOd..okresNDo range.
            Infra.XInfra.XKPSlowniki.KPKalenNorOkres okresWczoraj = null, okresDzis = null, okresJutro = null;

            // Days run from the later of contract start and month start to the earlier of month
            // end and contract end. Example: contract from the 10th in a 31-day month → days 10 to
            // 31.
            for (DateTime dataDD = Math2.Max(dataOz, rokMiesiac.PoczatekMiesiaca); dataDD <= Math2.Min(rokMiesiac.KoniecMiesiaca, dataDz); dataDD = dataDD.AddDays(1))
            {
                DateTime jutro = dataDD.AddDays(1), wczoraj = dataDD.AddDays(-1);

                #region ktory kalendarz
                // kalendarz dla wczoraj
                if (okresWczoraj == null || okresWczoraj.okresNOd > wczoraj || wczoraj > okresWczoraj.okresNDo)
                {
                    // A yesterday outside the contract has no norm period of its own.
                    if (dataOz <= wczoraj && wczoraj <= dataDz)
                    {
                        var z_wczoraj = cntrlAbsencje.KPJakiKalPrac(umowaId, wczoraj);
                        okresWczoraj = daneHarmonogramy.DajKPKalenNorOkresNaDzien(z_wczoraj.Kalendarz, wczoraj);
                        if (okresDzis == null)
                        {
                            // On the first fetch the same period seeds today and tomorrow, which
                            // are then rechecked below.
                            okresDzis = okresWczoraj;
                            okresJutro = okresWczoraj;
                        }
                    }
                    else
                        okresWczoraj = null;
                }

                // kalendarz dla dzisiaj
                if (okresDzis == null || okresDzis.okresNOd > dataDD || dataDD > okresDzis.okresNDo)
                {
                    // Refetching today also resets tomorrow to today's period and fills a missing
                    // yesterday with it.
                    var z_dzis = cntrlAbsencje.KPJakiKalPrac(umowaId, dataDD);
                    okresDzis = daneHarmonogramy.DajKPKalenNorOkresNaDzien(z_dzis.Kalendarz, dataDD);
                    okresJutro = okresDzis;
                    if (okresWczoraj == null) okresWczoraj = okresDzis;
                }

                // kalendarz dla jutra
                if (okresJutro == null || okresJutro.okresNOd > jutro || jutro > okresJutro.okresNDo)
                {
                    // A tomorrow past the contract end reuses today's period instead of querying.
                    if (dataOz <= jutro && jutro <= dataDz)
                    {
                        var z_jutro = cntrlAbsencje.KPJakiKalPrac(umowaId, jutro);
                        okresJutro = daneHarmonogramy.DajKPKalenNorOkresNaDzien(z_jutro.Kalendarz, jutro);
                    }
                    else
                        okresJutro = okresDzis; // przyspieszenie, zwykle wystarczy 
                }
                #endregion

                var wynikLin = new Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy();
                wynik.Add(wynikLin);
                wynikLin.DataDD = dataDD;

                Infra.XInfra.XKP.StrukturyDanychKP.DniGodzRobocze dgr;
                // GodzNom stays unset when KPKalCzasRob returns false for the day.
                if (cntrlAbsencje.KPKalCzasRob(dataDD, dataDD, umowaId, out dgr))
                    wynikLin.GodzNom = dgr.GodzinyRobocze.InfraSqlHM;


                //aby w zestawieniu pojawił się nagłówek pozycji rejestrów
                var godzinyPodstawoweCzEwid = kpCzpeEwidParsed.FirstOrDefault(f => f.KPCzPEwidDataDD == dataDD);

                // The day's main line takes the first register row for the date, which may be null
                // when the table has no row.
                PrzepiszDaneDoWydrukuKPCzPEwid(wynikLin, godzinyPodstawoweCzEwid, okresWczoraj, okresDzis, okresJutro, rodzDniTablica, systCzasu);


                // Absences are matched by start date only, so an absence is listed on the day it
                // begins.
                var absDane = coJakAbsencja.Where(f => f.dataOd.Value.Date == dataDD).ToArray();

                // A single absence on a day with no scheduled hours is folded into the main line,
                // using the nominal hours as its duration. Otherwise each absence gets its own
                // line after the main one.
                if (absDane.Length == 1 && wynikLin.GodzPracyHarm.HasValue == false) //jezeli nie udalo sie wyznaczyc absencji to liczb lecimy sytuowo
                {
                    wynikLin.CzasAbsencji = wynikLin.GodzNom;
                    wynikLin.KodGodzin = absDane[0].kodAbsencji;

                    if (skladnikJakiPlaca.Contains(absDane[0].kodAbsencji))
                        wynikLin.AbsencjaWyjsciePrywatne = true;
                }
                else
                {
                    foreach (var varKPAbs in absDane)
                    {
                        var wynikLinX = new Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy();
                        wynikLinX.DataDD = dataDD;
                        wynikLinX.KodGodzin = varKPAbs.kodAbsencji;
                        wynikLinX.CzasAbsencji = varKPAbs.godzRobocze;
                        // The day kind of the day line: the register row's, or the calendar's when
                        // the table has no row for this date.
                        wynikLinX.RodzajDnia = wynikLin.RodzajDnia;
                        // Only hourly absences carry start and end dates and times; day absences
                        // leave them empty.
                        if (varKPAbs.godzinowa.Value)
                        {
                            wynikLinX.DataRozp = varKPAbs.dataOd.Value.Date;
                            wynikLinX.DataZak = varKPAbs.dataDo.Value.Date;
                            wynikLinX.GodzRozp = new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(varKPAbs.godzRozpocz.Value).InfraSqlHM;
                            wynikLinX.GodzZak = new Infra.XInfra.XKP.StrukturyDanychKP.WymiarCzasuHMS(varKPAbs.godzZakoncz.Value).InfraSqlHM;
                        }
                        if (skladnikJakiPlaca.Contains(varKPAbs.kodAbsencji))
                            wynikLinX.AbsencjaWyjsciePrywatne = true;

                        wynik.Add(wynikLinX);
                    }
                }

                // Register rows for the date beyond the first each become an extra line. They
                // follow the absence lines, keeping every day's lines grouped in date order.
                foreach (var wierszCzEwid in kpCzpeEwidParsed.Where(f => f.KPCzPEwidDataDD == dataDD && f != godzinyPodstawoweCzEwid))
                {
                    var wynikLinR = new Infra.KP.Kadry.KPEKP.Model.KPCzPEwidWydrukDanePracy();
                    wynikLinR.DataDD = dataDD;
                    PrzepiszDaneDoWydrukuKPCzPEwid(wynikLinR, wierszCzEwid, okresWczoraj, okresDzis, okresJutro, rodzDniTablica, systCzasu);
                    wynik.Add(wynikLinR);
                }

            } // for (DateTime dataDD = Math2.Max(dataOz, rokMiesiac.PoczatekMiesiaca); dataDD <= Math2.Min(rokMiesiac.KoniecMiesiaca, dataDz); dataDD = dataDD.AddDays(1))

            // The result is one main line per day in the range, with absence and extra register
            // lines after it.
            return wynik.ToArray();
        }
    }
}
