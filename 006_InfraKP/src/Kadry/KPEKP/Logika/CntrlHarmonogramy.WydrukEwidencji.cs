/*
 * Builds the printable rows of the work-time record for one contract and month, splitting a day
 * into separate work and absence rows when absences cut into scheduled hours. Days run from the
 * later of contract start and month start to the earlier of month end and contract end. For each
 * day, calendar norm periods for the previous, current and next day are cached and passed with the
 * stored row to PrzepiszDaneDoWydrukuKPCzPEwid. The filled row then decides how the day's absences
 * are laid out. Any further stored entries for the date follow as rows of their own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Infra.Typy;
using Infra.Testy;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPZATR.Logika;
using Infra.Obliczenia;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;
using Infra.XInfra.XKPSlowniki;
using Infra.KP.Dziedzinowa;
using Infra.Bazy;
using Infra.KP.Wspolne.Model;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    public partial class CntrlHarmonogramy : ICntrlHarmonogramy
    {

        /// <summary>
        /// Returns rows in date order; one day can yield several rows (work segments, absence
        /// segments and extra stored entries), and days outside the contract yield none.
        /// </summary>
        public KPCzPEwidWydrukDanePracy[] DajDaneDoWydrukuKPCzPEwidZPodzialemWgAbsencji(
                UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac,
                DSHarmonogramy.KPCzPEwidDataTable daneKPCzPEwid)
        {
            var wynik = new List<KPCzPEwidWydrukDanePracy>();

            var dostep = IoC.DajObiekt<IDaneHarmonogramy>(); ;
            var kntrlAbs = IoC.DajObiekt<ICntrlAbsencje>();
            var cntrlHarm = IoC.DajObiekt<ICntrlHarmonogramy>();

            // The cast is lazy, so every later FirstOrDefault or Where over it enumerates the
            // whole table again.
            var daneKPCzPEwidRow = daneKPCzPEwid.Cast<DSHarmonogramy.KPCzPEwidRow>();

            var rodzajGodzinPodstawoweKod = RodzajGodzinPracyEnum.Podstawowe.DajKod();
            var pierwszyDzienMiesiaca = rokMiesiac.PoczatekMiesiaca;
            var ostatniDzienMiesiaca = rokMiesiac.KoniecMiesiaca;

            // Absence codes found in this set mark their rows with AbsencjaWyjsciePrywatne.
            var skladnikiUrlopowe = XSlSkPl.DajSkladnikiPlacODanymTypie(new TypSkladnikaPlacy("A", "GO"));

            var daneUmowy = IoC.DajObiekt<ICntrlZatrudnienie>().DajUmoweKrotkieDane(umowaId);
            var dataUmowyOd = daneUmowy.DataUmowyOd;
            var dataUmowyKoniec = DateTime.MaxValue;
            // A set DataZakoncz takes priority, and then DataUmowyDo is ignored even if earlier;
            // with neither set the end stays DateTime.MaxValue, so only the month end bounds the
            // loop.
            if (daneUmowy.DataZakoncz.HasValue && daneUmowy.DataZakoncz.Value < dataUmowyKoniec)
            {
                dataUmowyKoniec = daneUmowy.DataZakoncz.Value;
            }
            else if (daneUmowy.DataUmowyDo.HasValue && daneUmowy.DataUmowyDo.Value < dataUmowyKoniec)
            {
                dataUmowyKoniec = daneUmowy.DataUmowyDo.Value;
            }

            var absencjeWMiesiacu = kntrlAbs.DajAbsencjeWOkresie(umowaId, pierwszyDzienMiesiaca, ostatniDzienMiesiaca, true);
            var skladnikiDelegacje = XSlSkPl.DajSkladnikiOTypieLubSySlow("D", "D");
            // Absences whose code is among the components returned above are dropped, so they
            // neither split a day nor appear as absence rows.
            absencjeWMiesiacu = absencjeWMiesiacu.Where(dia => !skladnikiDelegacje.Contains(dia.kodAbsencji)).ToArray();

            // The range is widened by one day on each side so the neighbours of the month's first
            // and last day also get day types and working-time systems.
            var dniKalendarzy =
                kntrlAbs.KPJakiKalPrac(umowaId, true, pierwszyDzienMiesiaca.AddDays(-1), ostatniDzienMiesiaca.AddDays(1));

            // Both maps are keyed by date and filled with Add, which throws if dniKalendarzy holds
            // the same date twice.
            var rodzajeDni = new Dictionary<DateTime, RodzajDnia>();
            var systemyCzasuPracy = new Dictionary<DateTime, Char>();
            // All calendars are loaded once; a day whose calendar number is not found gets no
            // entry in systemyCzasuPracy.
            var kalendarze = KPSlKalen.DajWszystko(new DataSet()).DataTable2Obiekt(KPSlKalen.DataRow2KPSlKalen);

            foreach (var item in dniKalendarzy)
            {
                // Days without a day type get no entry in rodzajeDni.
                if (!item.IsKPKalenDatyRodzajDniaNull())
                {
                    rodzajeDni.Add(item.KPKalenDatyDataDD, RodzajDnia.RodzajDniaSymbol(item.KPKalenDatyRodzajDnia));
                }

                var systemCzasuPracyDlaKalendarza = kalendarze.FirstOrDefault(dic => dic.nrKalend == item.Kalendarz);

                if (systemCzasuPracyDlaKalendarza != null)
                {
                    systemyCzasuPracy.Add(item.KPKalenDatyDataDD, systemCzasuPracyDlaKalendarza.systemCzasuPracy);
                }
            }
            // Norm periods for the day before, the day itself and the day after; each is reused
            // while its date stays within okresNOd..okresNDo, so lookups happen only when a date
            // crosses a period boundary.
            KPKalenNorOkres kalendNorma_poprzedniDzien = null;
            KPKalenNorOkres kalendNorma = null;
            KPKalenNorOkres kalendNorma_nastepnyDzien = null;
            // Example: a contract starting on day 10 and ending on day 20 limits the loop to days
            // 10 through 20.
            var szukanaData = Math2.Max(dataUmowyOd, pierwszyDzienMiesiaca);
            while (szukanaData <= Math2.Min(ostatniDzienMiesiaca, dataUmowyKoniec))
            {
                var dataDD = szukanaData;

                var nastepnyDzien = dataDD.AddDays(1);
                var poprzedniDzien = dataDD.AddDays(-1);

                if (kalendNorma_poprzedniDzien == null || !(kalendNorma_poprzedniDzien.okresNOd <= poprzedniDzien && poprzedniDzien <= kalendNorma_poprzedniDzien.okresNDo))
                {
                    // The previous day is looked up only when it lies within the contract;
                    // otherwise its period is cleared here and may be refilled from the current
                    // day below.
                    if (dataUmowyOd <= poprzedniDzien && poprzedniDzien <= dataUmowyKoniec)
                    {
                        var jakiKalPrac =
                            kntrlAbs.KPJakiKalPrac(umowaId, poprzedniDzien);

                        kalendNorma_poprzedniDzien = dostep.DajKPKalenNorOkresNaDzien(jakiKalPrac.Kalendarz, poprzedniDzien); ;

                        // TEN IF MOZE ZOSTAC SPORNY
                        if (kalendNorma == null)
                        {
                            // On the first lookup the current and next periods are seeded with the
                            // previous day's, so the checks below fetch again only if the current
                            // or next day falls outside that period.
                            kalendNorma = kalendNorma_poprzedniDzien;
                            kalendNorma_nastepnyDzien = kalendNorma_poprzedniDzien;
                        }
                    }
                    else
                    {
                        kalendNorma_poprzedniDzien = null;
                    }
                }

                if (kalendNorma == null ||
                        !(kalendNorma.okresNOd <= dataDD && dataDD <= kalendNorma.okresNDo))
                {
                    // When the current day leaves the cached period, the next-day period is reset
                    // to the new one so the check that follows compares the next day against it.
                    var jakiKalPrac = kntrlAbs.KPJakiKalPrac(umowaId, dataDD);
                    kalendNorma = dostep.DajKPKalenNorOkresNaDzien(jakiKalPrac.Kalendarz, dataDD);
                    kalendNorma_nastepnyDzien = kalendNorma;

                    // TEN IF MOZE ZOSTAC SPORNY
                    if (kalendNorma_poprzedniDzien == null)
                    {
                        // A previous day outside the contract borrows the current day's period.
                        kalendNorma_poprzedniDzien = kalendNorma;
                    }
                }

                if (kalendNorma_nastepnyDzien == null ||
                        !(kalendNorma_nastepnyDzien.okresNOd <= nastepnyDzien && nastepnyDzien <= kalendNorma_nastepnyDzien.okresNDo))
                {
                    if (dataUmowyOd <= nastepnyDzien && nastepnyDzien <= dataUmowyKoniec)
                    {
                        var jakiKalPrac =
                            kntrlAbs.KPJakiKalPrac(umowaId, nastepnyDzien);

                        kalendNorma_nastepnyDzien = dostep.DajKPKalenNorOkresNaDzien(jakiKalPrac.Kalendarz, nastepnyDzien);
                    }
                    else
                    {
                        // A next day outside the contract also borrows the current day's period.
                        kalendNorma_nastepnyDzien = kalendNorma;
                    }
                }


                var godzinyPracy = new KPCzPEwidWydrukDanePracy();

                godzinyPracy.DataDD = dataDD;

                DniGodzRobocze wymiar;
                // GodzNom is set only when KPKalCzasRob reports success; otherwise it stays unset.
                if (kntrlAbs.KPKalCzasRob(dataDD, dataDD, umowaId, out wymiar))
                {
                    godzinyPracy.GodzNom = wymiar.GodzinyRobocze.InfraSqlHM;
                }

                // wierszDnia is the first stored row for this date and may be null when the day has no
                // stored entry.
                var wierszDnia = daneKPCzPEwidRow.FirstOrDefault(die => die.KPCzPEwidDataDD == dataDD);
                // The fields this fills, GodzPracyHarm, DataRozp, GodzRozp and GodzZak, choose the
                // branch taken below.
                PrzepiszDaneDoWydrukuKPCzPEwid(godzinyPracy, wierszDnia, kalendNorma_poprzedniDzien, kalendNorma, kalendNorma_nastepnyDzien, rodzajeDni, systemyCzasuPracy);

                // Nullable comparisons are false when dataOd or dataDo is null, so such absences
                // never match a day.
                var absencjeDnia = absencjeWMiesiacu.Where(dif => dif.dataOd <= dataDD && dataDD <= dif.dataDo).ToArray();
                if (absencjeDnia.Length == 0)
                {
                    wynik.Add(godzinyPracy);
                }
                else if (absencjeDnia.Length == 1 && godzinyPracy.GodzPracyHarm == null)
                {
                    // The row is added before its fields are set; the list holds the same object,
                    // so the later assignments still show.
                    wynik.Add(godzinyPracy);

                    godzinyPracy.CzasAbsencji = godzinyPracy.GodzNom;
                    godzinyPracy.KodGodzin = absencjeDnia[0].kodAbsencji;

                    if (skladnikiUrlopowe.Contains(absencjeDnia[0].kodAbsencji))
                    {
                        godzinyPracy.AbsencjaWyjsciePrywatne = true;
                    }
                }
                else if (wierszDnia == null || !godzinyPracy.DataRozp.HasValue || !godzinyPracy.GodzRozp.HasValue || !godzinyPracy.GodzZak.HasValue)
                {
                    wynik.Add(godzinyPracy);
                }
                else
                {
                    // The work interval runs from the start time to the end time plus the day's
                    // summed absence hours (CustSumaGodzAbs). Example: 08:00 to 12:00 with 4h of
                    // absence gives an interval of 08:00 to 16:00, which is then cut by the
                    // absences. This branch is reached only when DataRozp, GodzRozp, GodzZak and
                    // wierszDnia are present.
                    var okres = new PrzedzialCzasu(godzinyPracy.DataRozp.Value.Add((TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(godzinyPracy.GodzRozp.Value)),
                        godzinyPracy.DataRozp.Value.Add((TimeSpan)(WymiarCzasuHMS.FromInfraSqlHM(godzinyPracy.GodzZak.Value) + WymiarCzasuHMS.FromInfraSqlHM(wierszDnia.CustSumaGodzAbs))));
                    // Only basic-hours absences cut the interval; they are sorted by start and
                    // keep their source object for the absence rows.
                    var absencje = absencjeDnia.Where(dif => dif.rodzGodz == RodzajGodzinPracyEnum.Podstawowe)
                        .OrderBy(dif => dif.dataOd.Value).Select(dif => new Tuple<PrzedzialCzasu, KPAbsenc>(new PrzedzialCzasu(dif.dataOd.Value, dif.dataDo.Value), dif)).ToArray();
                    // Work parts are the interval minus the absence periods; both kinds are merged
                    // and flagged by CzyPraca.
                    var czesciDnia = okres.Roznica(absencje.Select(dic => dic.Item1).ToArray()).Select(dic => new { CzyPraca = true, Okres = dic, ObiektAbsencji = (KPAbsenc)null })
                        .Union(absencje.Select(dic => new { CzyPraca = false, Okres = dic.Item1, ObiektAbsencji = dic.Item2 }));

                    var pierwszaPracaZapisana = false;
                    // Sorting by start interleaves the rows in time order. Example: for 08:00 to
                    // 16:00 with an absence at 10:00 to 12:00, if Roznica yields 08:00 to 10:00
                    // and 12:00 to 16:00, the rows are work, absence, work.
                    foreach (var item in czesciDnia.OrderBy(dic => dic.Okres.DataOd))
                    {
                        if (item.CzyPraca)
                        {
                            // Each work segment carries the day's hour code, kind of hours and
                            // working-time system, and its own length as GodzPracyHarm.
                            var nowaGodzina = new KPCzPEwidWydrukDanePracy();
                            nowaGodzina.DataDD = dataDD;
                            nowaGodzina.KodGodzin = godzinyPracy.KodGodzin;
                            nowaGodzina.DataRozp = item.Okres.DataOd.Value.Date;
                            nowaGodzina.DataZak = item.Okres.DataDo.Value.Date;
                            nowaGodzina.GodzRozp = new WymiarCzasuHMS(item.Okres.DataOd.Value).InfraSqlHM;
                            nowaGodzina.GodzZak = new WymiarCzasuHMS(item.Okres.DataDo.Value).InfraSqlHM;
                            nowaGodzina.GodzPracyHarm = new WymiarCzasuHMS(item.Okres.WyliczDlugosc()).InfraSqlHM;
                            nowaGodzina.RodzajGodzin = godzinyPracy.RodzajGodzin;
                            nowaGodzina.SystemCzasuPracy = godzinyPracy.SystemCzasuPracy;

                            // The day's totals (nominal, night, overtime, standby and the others)
                            // go only on the first work segment, so they appear once per day and
                            // not on every segment.
                            if (pierwszaPracaZapisana == false)
                            {
                                nowaGodzina.Godz2ZmBezNocy = godzinyPracy.Godz2ZmBezNocy;
                                nowaGodzina.Godz3ZmBezNocy = godzinyPracy.Godz3ZmBezNocy;
                                nowaGodzina.GodzDniWolne = godzinyPracy.GodzDniWolne;
                                nowaGodzina.GodzGotowosci = godzinyPracy.GodzGotowosci;
                                nowaGodzina.GodzNocne = godzinyPracy.GodzNocne;
                                nowaGodzina.GodzNom = godzinyPracy.GodzNom;
                                nowaGodzina.GodzPracyNadl = godzinyPracy.GodzPracyNadl;
                                nowaGodzina.GodzSWiN = godzinyPracy.GodzSWiN;
                            }

                            wynik.Add(nowaGodzina);
                            pierwszaPracaZapisana = true;
                        }
                        else
                        {
                            var absencja = item.ObiektAbsencji;

                            var nowaAbsencja = new KPCzPEwidWydrukDanePracy();
                            nowaAbsencja.DataDD = dataDD;
                            nowaAbsencja.KodGodzin = absencja.kodAbsencji;
                            // The absence row's time comes from the absence record's working
                            // hours, not from the segment length.
                            nowaAbsencja.CzasAbsencji = absencja.godzRobocze;
                            nowaAbsencja.DataRozp = absencja.dataOd.Value.Date;
                            nowaAbsencja.DataZak = absencja.dataDo.Value.Date;
                            // godzRozpocz and godzZakoncz are copied only when they have values; a
                            // whole-day absence without times leaves them unset.
                            if (absencja.godzRozpocz.HasValue)
                                nowaAbsencja.GodzRozp = new WymiarCzasuHMS(absencja.godzRozpocz.Value).InfraSqlHM;
                            if (absencja.godzZakoncz.HasValue)
                                nowaAbsencja.GodzZak = new WymiarCzasuHMS(absencja.godzZakoncz.Value).InfraSqlHM;

                            if (skladnikiUrlopowe.Contains(absencja.kodAbsencji))
                            {
                                nowaAbsencja.AbsencjaWyjsciePrywatne = true;
                            }

                            wynik.Add(nowaAbsencja);
                        }
                    }
                }

                // Other entries for the day are added as their own rows. The main row wierszDnia is
                // skipped, and so are absence rows and both RCP-sourced rows.
                foreach (var item3 in daneKPCzPEwidRow.Where(die => die != wierszDnia && die.KPCzPEwidDataDD == dataDD && die.KPCzPEwidAbsCzy == 0 && die.KPCzPEwidRCP == 0 && die.KPCzPEwidRCPZEW == 0))
                {
                    // Extra entries are filled with the same cached norm periods and maps as the
                    // main row.
                    var innaGodzina = new KPCzPEwidWydrukDanePracy();
                    innaGodzina.DataDD = dataDD;
                    PrzepiszDaneDoWydrukuKPCzPEwid(innaGodzina, item3, kalendNorma_poprzedniDzien, kalendNorma, kalendNorma_nastepnyDzien, rodzajeDni, systemyCzasuPracy);
                    wynik.Add(innaGodzina);
                }

                // Adding one day moves to the next date; the loop ends once the date passes the
                // earlier of month end and contract end.
                szukanaData = szukanaData.AddDays(1);
            }

            return wynik.ToArray();
        }

    }
}
