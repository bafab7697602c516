/*
 * Builds a contract's working calendar day by day and records absences against it. KPJakiKalPrac
 * finds, for each day, the calendar of the contract change in force and reads that day's kind and
 * nominal hours from KPKalenDaty. KPKalCzasRob totals working days and hours from those rows.
 * KPEKP_ABS_Zapisz validates through KPEKP_ABS_Valid, counts working time with KPKalCzasRob, then
 * inserts or modifies the KPAbsenc record. The static database access and start permissions must
 * be set through SetBaza and SetUprawnienia before calendars are read or instances are created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Logika
{
    /// <summary>
    /// Absencje umów i czas pracy z kalendarza umowy: kalendarz umowy w dniu (KPKHP.Kalendarz zmiany obowiązującej w dniu), dni kalendarza
    /// (KPKalenDaty: rodzaj dnia, godziny nominalne; dzień roboczy - z godzinami), rejestracja absencji (KPAbsenc)
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class CntrlAbsencje : ICntrlAbsencje
    {
        /// <summary>
        /// Shared by all instances; KPJakiKalPrac queries it, so SetBaza must run before any
        /// calendar is read.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Start permissions for the parameterless constructor; each instance keeps the value that
        /// was set when it was created, so later SetUprawnienia calls do not reach existing
        /// objects.
        /// </summary>
        private static Uprawnienia uprStart;
        private readonly Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { uprStart = upr1; }

        public CntrlAbsencje() : this(uprStart)
        {
        }

        public CntrlAbsencje(Uprawnienia upr)
        {
            this.upr = upr;
        }

        /// <inheritdoc />
        public bool KPKalCzasRob(DateTime dataOd, DateTime dataDo, int nrEwid, string typUmowy, string nrUmowy, out DniGodzRobocze dniGodzRobocze)
        {
            // Only the first character of typUmowy is used as the contract type code, so an empty
            // string throws here.
            return KPKalCzasRob(dataOd, dataDo, new UmowaIdentyfikator(nrEwid, typUmowy[0], nrUmowy), out dniGodzRobocze);
        }

        /// <inheritdoc />
        public bool KPKalCzasRob(DateTime dataOd, DateTime dataDo, UmowaIdentyfikator umowaId, out DniGodzRobocze dniGodzRobocze)
        {
            // Asks for every day of the range, including days without a calendar entry, so that
            // the return value below can report them.
            DSHarmonogramy.KPKalenDatyRow[] dni = KPJakiKalPrac(umowaId, true, dataOd, dataDo);
            dniGodzRobocze = new DniGodzRobocze { GodzinyRobocze = WymiarCzasuHMS.Zero };
            // Only days with positive nominal hours count as working days; e.g. three days with 8,
            // 0 and 8 hours give 2 days and 16 hours, summed as durations through WymiarCzasuHMS.
            foreach (DSHarmonogramy.KPKalenDatyRow dzien in dni.Where(d => !d.IsKPKalenDatyGodzNomNull() && d.KPKalenDatyGodzNom > 0))
            {
                dniGodzRobocze.DniRobocze++;
                dniGodzRobocze.GodzinyRobocze = dniGodzRobocze.GodzinyRobocze + WymiarCzasuHMS.FromInfraSqlHM(dzien.KPKalenDatyGodzNom);
            }
            // True only when every day found a calendar entry: rows read from KPKalenDaty always
            // get a day kind (an empty string at least), while days without an entry keep it null.
            // An empty range, with dataOd after dataDo, returns true and zero days.
            return dni.All(d => !d.IsKPKalenDatyRodzajDniaNull());
        }

        /// <inheritdoc />
        public DSHarmonogramy.KPKalenDatyRow KPJakiKalPrac(UmowaIdentyfikator umowaId, DateTime dzien)
        {
            // Passing true guarantees exactly one row for a one-day range, so index 0 always
            // exists.
            return KPJakiKalPrac(umowaId, true, dzien, dzien)[0];
        }

        /// <inheritdoc />
        public DSHarmonogramy.KPKalenDatyRow[] KPJakiKalPrac(UmowaIdentyfikator umowaId, bool takzeDniBezKalendarza, DateTime dataOd, DateTime dataDo)
        {
            // A fresh table, used only to build typed rows; nothing in this method writes it back
            // to the database.
            var tabela = new DSHarmonogramy().KPKalenDaty;
            var wynik = new List<DSHarmonogramy.KPKalenDatyRow>();
            string typUmowy = KPEnumRozszerzenia.DajKod(umowaId.TypUmowy);
            // Both ends are inclusive and times of day are dropped; the calendar is looked up
            // again for each day, so a change of calendar inside the range is honoured.
            for (DateTime dzien = dataOd.Date; dzien <= dataDo.Date; dzien = dzien.AddDays(1))
            {
                // The bound passed is the day after dzien, so a contract change dated on dzien
                // itself falls before the bound; a null NrUmowy is passed as an empty string.
                KPKHP zmiana = KPKHP.DajObiektOstatniPrzedDataTylkoPUA(umowaId.NrEwid, typUmowy[0], umowaId.NrUmowy ?? "", dzien.AddDays(1));
                var wiersz = tabela.NewKPKalenDatyRow();
                // With no contract change found, calendar number 0 is used for the query.
                wiersz.Kalendarz = zmiana?.kalendarz ?? 0;
                wiersz.KPKalenDatyDataDD = dzien;
                DataTable dt = baza.PolDajDT_DA("select RodzajDnia, GodzNom from KPKalenDaty where NrKal=@0 and DataDD=@1",
                    Par.L(Par.I(wiersz.Kalendarz), Par.Dt(dzien)));
                // A day missing from the calendar is kept, with null kind and hours, only when
                // takzeDniBezKalendarza is true; otherwise it is skipped.
                if (dt.Rows.Count > 0)
                {
                    // Null columns become an empty kind and 0 hours, so a found day never looks
                    // like a missing one.
                    wiersz.KPKalenDatyRodzajDnia = Kol.T(dt.Rows[0], "RodzajDnia") ?? "";
                    wiersz.KPKalenDatyGodzNom = Kol.D(dt.Rows[0], "GodzNom") ?? 0;
                }
                else if (!takzeDniBezKalendarza)
                    continue;
                tabela.AddKPKalenDatyRow(wiersz);
                wynik.Add(wiersz);
            }
            return wynik.ToArray();
        }

        /// <inheritdoc />
        public KPAbsenc[] DajAbsencjeWOkresie(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, bool bezAnulowanych)
        {
            return KPAbsenc.DajAbsencjeUmowyWOkresie(umowaId.NrEwid, KPEnumRozszerzenia.DajKod(umowaId.TypUmowy)[0], umowaId.NrUmowy, dataOd, dataDo, bezAnulowanych);
        }

        /// <inheritdoc />
        public KPAbsenc[] DajAbsencjeWOkresie(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, bool bezAnulowanych)
        {
            return DajAbsencjeWOkresie(umowaId, okres.DataOd ?? XKPConst.DataMinimalna, okres.DataDo ?? DateTime.MaxValue.Date, bezAnulowanych);
        }

        /// <inheritdoc />
        public bool KPEKP_ABS_Valid(int nrEwid, string typUmowy, string nrUmowy, string kodAbsencji, string symbolModulu, int rok, TrybUdzieleniaAbsencjiEnum trybUdzielenia,
            CzasAbsencjiEnum czasAbsencji, DateTime dataOd, DateTime dataDo, WymiarCzasuHMS godzRozpocz, WymiarCzasuHMS godzZakoncz, int? nrAbsencjiZmienianej,
            out string[] testy, bool czyKorekta)
        {
            // Every failed check is collected, so the caller gets all messages at once, not only
            // the first.
            var bledy = new List<string>();
            if (dataOd.Date > dataDo.Date)
                bledy.Add("Data początku absencji jest późniejsza niż data końca.");
            if (XSlSkPl.DajObiekt(kodAbsencji) == null)
                bledy.Add("Nie ma w słowniku kodu absencji " + kodAbsencji + ".");
            // An hourly absence must lie within one day and end after it starts; e.g. 10:00 to
            // 10:00 on the same day is rejected.
            if (czasAbsencji == CzasAbsencjiEnum.Godzinowa && (dataOd.Date != dataDo.Date || godzZakoncz <= godzRozpocz))
                bledy.Add("Absencja godzinowa musi się zaczynać i kończyć tego samego dnia, po godzinie rozpoczęcia.");
            KPKUPiC umowa = KPKUPiC.DajObiekt(typUmowy[0], nrEwid, nrUmowy);
            if (umowa == null)
                bledy.Add("Nie ma umowy " + nrUmowy + ".");
            else
            {
                // End of contract: the termination date if later than the minimum date, else the
                // agreed end date, else open-ended. A contract ending at month end rejects an
                // absence that lasts into the next day.
                DateTime koniec = umowa.dataZakoncz > XKPConst.DataMinimalna ? umowa.dataZakoncz
                    : umowa.dataUmowyDo > XKPConst.DataMinimalna ? umowa.dataUmowyDo : DateTime.MaxValue;
                if (dataOd.Date < umowa.dataUmowyOd || dataDo.Date > koniec)
                    bledy.Add("Absencja wykracza poza okres umowy " + nrUmowy + ".");
            }
            // Corrections skip the overlap check. When editing, a collision with the absence being
            // changed is not an error; for a new absence nrAbsencjiZmienianej is null, so any
            // collision counts.
            if (!czyKorekta)
            {
                KPAbsenc kolidujaca = KPAbsenc.DajKolidujaca(nrEwid, dataOd.Date, dataDo.Date);
                if (kolidujaca != null && kolidujaca.nrAbsencji != nrAbsencjiZmienianej)
                    bledy.Add(string.Format("Absencja koliduje z absencją {0} ({1:d} - {2:d}).", kolidujaca.kodAbsencji, kolidujaca.dataOd, kolidujaca.dataDo));
            }
            testy = bledy.ToArray();
            return testy.Length == 0;
        }

        /// <inheritdoc />
        public KPAbsenc KPEKP_ABS_Zapisz(int nrEwid, string typUmowy, string nrUmowy, string kodAbsencji, string symbolModulu, int rok, DateTime dataDD,
            TrybUdzieleniaAbsencjiEnum trybUdzielenia, CzasAbsencjiEnum czasAbsencji, DateTime dataOd, DateTime dataDo, WymiarCzasuHMS godzRozpocz,
            WymiarCzasuHMS godzZakoncz, bool zawiesza, string wymiarCzasu, string nrDokumentu, int? nrAbsencjiZmienianej, string opis, bool sprawdzPoprawnosc,
            bool wTransakcji, bool czyKorekta, DateTime? wniosekData, char? wniosekAkceptacja, string syDokumentu, string wniosekOperAkcept)
        {
            string[] testy;
            // Validation is optional; when it fails, ArgumentException carries one message per
            // line and nothing is saved.
            if (sprawdzPoprawnosc && !KPEKP_ABS_Valid(nrEwid, typUmowy, nrUmowy, kodAbsencji, symbolModulu, rok, trybUdzielenia, czasAbsencji, dataOd, dataDo,
                godzRozpocz, godzZakoncz, nrAbsencjiZmienianej, out testy, czyKorekta))
                throw new ArgumentException(string.Join(Environment.NewLine, testy));
            char typ = typUmowy[0];
            bool godzinowa = czasAbsencji == CzasAbsencjiEnum.Godzinowa;
            DniGodzRobocze dni;
            // The returned flag about days without a calendar is ignored; only the day and hour
            // totals are used.
            KPKalCzasRob(dataOd, dataDo, nrEwid, typUmowy, nrUmowy, out dni);
            KPKUPiC umowa = KPKUPiC.DajObiekt(typ, nrEwid, nrUmowy);
            // The edited absence keeps its number, a new one takes the next free number for the
            // type and employee; podstDodat falls back to 'P' when the contract is not found.
            // dniKalend counts both ends: the 3rd to the 5th gives 2 + 1 = 3. Hourly absences get
            // no working days and their hours are end minus start on the start day, e.g. 10:00 to
            // 13:30 gives 3:30; other absences take the calendar hours. opis10 keeps at most the
            // first 10 characters.
            var absencja = new KPAbsenc
            {
                typUmowy = typ, nrEwid = nrEwid, nrAbsencji = nrAbsencjiZmienianej ?? KPAbsenc.DajNastepnyNrAbsencji(typ, nrEwid), nrUmowy = nrUmowy,
                podstDodat = umowa?.podstDodat ?? 'P', kodAbsencji = kodAbsencji, dataOd = dataOd.Date, dataDo = dataDo.Date,
                dniKalend = (decimal)(dataDo.Date - dataOd.Date).TotalDays + 1, dniRobocze = godzinowa ? 0 : dni.DniRobocze,
                trybUdzielenia = KPEnumRozszerzenia.DajKod(trybUdzielenia), opis10 = opis == null || opis.Length <= 10 ? opis : opis.Substring(0, 10),
                zawiesza = zawiesza ? 'T' : 'N', anulowanie = false, nrDokumentu = nrDokumentu, syDokumentu = syDokumentu, wniosekData = wniosekData,
                wniosekAkceptacja = wniosekAkceptacja, wniosekOperAkcept = wniosekOperAkcept, godzinowa = godzinowa,
                godzRozpocz = godzinowa ? dataOd.Date + (TimeSpan)godzRozpocz : (DateTime?)null, godzZakoncz = godzinowa ? dataOd.Date + (TimeSpan)godzZakoncz : (DateTime?)null,
                godzRobocze = (godzinowa ? godzZakoncz - godzRozpocz : dni.GodzinyRobocze).InfraSqlHM, rodzGodz = RodzajGodzinPracyEnum.Podstawowe
            };
            // A new absence is inserted; an edited one is updated under its old number.
            if (nrAbsencjiZmienianej == null)
                absencja.Dopisz();
            else
                absencja.Modyfikuj();
            // Runs in both cases, after the record has been inserted or updated.
            absencja.ZapiszCzas();
            return absencja;
        }
    }
}
