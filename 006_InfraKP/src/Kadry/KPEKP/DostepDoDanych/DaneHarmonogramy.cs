/*
 * Reads and writes schedules, the time register, monthly balances, time-off entries, leave and
 * remote-work plans and calendar norms with plain SQL. Database access and permissions are static
 * and set through SetBaza and SetUprawnienia, so every instance shares them. Reads either fill
 * typed DSHarmonogramy tables through Wypelnij or map rows to objects through Obiekty and Obiekt.
 * Writes use positional parameters in column-list order. Hour sums convert each GG.MM value to
 * minutes, add them and convert back, so 7.30 plus 0.45 gives 8.15, not 7.75.
 */
namespace Infra.KP.Kadry.KPEKP.DostepDoDanych {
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
    using Infra.XInfra.XKP.StrukturyDanychKP;
    using XKPSlowniki = Infra.XInfra.XKPSlowniki;

    /// <summary>
    /// Dostęp do danych harmonogramów, ewidencji i bilansu czasu pracy (tabele KPHarmCzP, KPCzPEwid,
    /// KPCzPBilans, KPCzPOdbiorWolnego, KPPlanUrlopu, KPPlanPracaZdalna, kalendarze KPSlKalen, KPKalenDaty,
    /// KPKalenNorOkres, KPKalenNorRok). Godziny w bazie są liczbami GG.MM; sumy liczone w minutach.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class DaneHarmonogramy : IDaneHarmonogramy {

        /// <summary>
        /// Shared by all instances and used by every method, so SetBaza must run before any call.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Yields an empty string when permissions were never set, so writes still fill Oper.
        /// </summary>
        static string Login { get { return upr == null ? "" : upr.Login; } }

        #region pomocnicze

        const string KolHarm = "NrEwid, TypUmowy, NrUmowy, DataDD, PodstDodat, NrKal, OkresR, RodzajDnia, NrZmiany, PlanRozpPracy, GodzNomin, KodAbsencji, NrAbsencji, Zamkniety, Oper, DataCzas";

        const string KolEwid = "NrEwid, TypUmowy, NrUmowy, LpZapisu, PodstDodat, DataDD, RodzajDnia, NrZmiany, KodGodzin, RodzGodz, DataRozp, GodzRozp, DataZak, GodzZak, GodzPracy, GodzNocne, GodzSWiN, Przelicznik, TypZapisu, AbsCzy, NrAbsencji, RCP, RCPZEW, Uwagi, Oper, DataCzas";

        const string KolPlan = "NrEwid, TypUmowy, NrUmowy, PodstDodat, OkresOd, OkresDo, KodAbsencji, NrAbsencji, Uwagi, Oper, DataCzas";

        const string KolOdbior = "NrEwid, LpPoz, TypUmowy, NrUmowy, LpZapisu, DataOdbioru, GodzinaOdbioru, CzasWolny, Przelicznik, NrAbsencji, DecyzjaPracodawcy, Oper, DataCzas";

        const string KolBilans = "NrEwid, TypUmowy, NrUmowy, PodstDodat, Rok, Miesiac, OkresR, NrKal, GodzNom, GodzPracy, GodzNomOkresR, GodzPracyOkresR, GodzPracyOkresRPrzel, GodzNadl50, GodzNadl100, GodzDoOdbioru, GodzOdebrane, Zamkniety, Oper, DataCzas";

        const string KolNorOkres = "NrKal, OkresNOd, OkresNDo, OkresR, NormaDobowa, GodzNom, DniNom, GRoz1Zm, GRoz2Zm, GRoz3Zm, GRozNoc, Oper, DataCzas";

        /// <summary>
        /// Takes the outer table's alias through string.Format, so Format(Osoba, "H") ties X.NrEwid
        /// to H.NrEwid. max returns one name when several rows match.
        /// </summary>
        const string Osoba = "(select max(X.Nazwisko + ' ' + X.Imie1) from XKOP X where X.SySlow = 'XKP' and X.NrEwid = {0}.NrEwid)";

        /// <summary>Umowa: NrEwid=@0, TypUmowy=@1, NrUmowy=@2</summary>
        static object[] ParUmowy(UmowaIdentyfikator u) {
            // Occupies @0..@2, so queries using it continue numbering from @3.
            return Par.L(Par.I(u.NrEwid), Par.T(u.TypUmowy.DajKod()), Par.T(u.NrUmowy));
        }

        /// <summary>Wiersze zapytania dopisane do tabeli (kolumny po nazwie, bez względu na wielkość liter)</summary>
        static void Wypelnij(DataTable dt, string sql, params object[] parametry) {
            // Appends rows to dt whatever it already holds. Result columns absent from dt are
            // ignored.
            DataTable wynik = baza.PolDajDT_DA(sql, parametry);
            // Suspends notifications and constraint checks during the load; EndLoadData checks
            // constraints again and can throw there.
            dt.BeginLoadData();
            foreach (DataRow r in wynik.Rows) {
                object[] w = new object[dt.Columns.Count];
                // Every field starts as DBNull, so dt columns the query lacks stay null, not
                // default values.
                for (int i = 0; i < w.Length; i++) w[i] = DBNull.Value;
                foreach (DataColumn k in wynik.Columns) {
                    int i = dt.Columns.IndexOf(k.ColumnName);
                    if (i >= 0 && !r.IsNull(k)) {
                        Type t = dt.Columns[i].DataType;
                        // Strings are trimmed on the right to drop padding. Other values are
                        // converted to the target column type, and Convert.ChangeType throws when
                        // that fails.
                        w[i] = t == typeof(string) ? r[k].ToString().TrimEnd() : Convert.ChangeType(r[k], t);
                    }
                }
                // With true, rows arrive accepted as Unchanged; when dt has a primary key, a row
                // with the same key is overwritten instead of duplicated.
                dt.LoadDataRow(w, true);
            }
            dt.EndLoadData();
        }

        static T[] Obiekty<T>(string sql, Func<DataRow, T> konwersja, params object[] parametry) {
            // Returns one object per row in query order; an empty result gives an empty array.
            return baza.PolDajDT_DA(sql, parametry).Rows.Cast<DataRow>().Select(konwersja).ToArray();
        }

        static T Obiekt<T>(string sql, Func<DataRow, T> konwersja, params object[] parametry) where T : class {
            // Returns the first row's object or null, so the query's order decides which row wins
            // when several match.
            return Obiekty(sql, konwersja, parametry).FirstOrDefault();
        }

        static int Minuty(decimal? godzMin) {
            // A null value counts as zero. The GG.MM value 7.30 becomes 450 minutes, and any
            // seconds are dropped by the cast.
            return (int)((TimeSpan)WymiarCzasuHMS.FromInfraSqlHM(godzMin ?? 0m)).TotalMinutes;
        }

        static decimal GodzMin(int minuty) {
            // Passes the whole duration as minutes to WymiarCzasuHMS and returns its GG.MM form.
            return Wymiar(minuty).InfraSqlHM;
        }

        static WymiarCzasuHMS Wymiar(int minuty) {
            return new WymiarCzasuHMS(0, minuty, 0);
        }

        static DateTime KoniecDnia(DateTime data) {
            // The last second of the day, so timestamps later on that day still compare as not
            // after it; 14:20 on day D is within D 23:59:59.
            return data.Date.AddDays(1).AddSeconds(-1);
        }

        #endregion

        #region transakcje

        public bool OtworzTransakcje() {
            // A running transaction is left as it is and false is returned, so the caller must not
            // close it. Otherwise the connection is opened and the transaction result returned.
            if (baza.CzyTransakcja()) return false;
            baza.OtworzPolaczenie();
            return baza.OtworzTransakcje();
        }

        public void ZamknijTransakcje(bool zatwierdzic) {
            // Also closes the connection that OtworzTransakcje opened.
            baza.ZamknijTransakcje(zatwierdzic);
            baza.ZamknijPolaczenie();
        }

        #endregion

        #region kalendarze

        public void DajKPKalenDaty(DSHarmonogramy.KPKalenDatyDataTable dt, int nrKal, DateTime DataDD, string typUmowy, string nrUmowy, int nrEwid) {
            // Aliases rename the columns to the dataset's names so Wypelnij can match them; the
            // time part of DataDD is dropped.
            Wypelnij(dt, "select NrKal as Kalendarz, DataDD as KPKalenDatyDataDD, RodzajDnia as KPKalenDatyRodzajDnia, GodzNom as KPKalenDatyGodzNom from KPKalenDaty where NrKal = @0 and DataDD = @1",
                Par.L(Par.I(nrKal), Par.Dt(DataDD.Date)));
        }

        public XKPSlowniki.KPKalenNorOkres DajKPKalenNorOkresNaDzien(int nrKal, DateTime data) {
            // Finds the norm period that contains the day, with @1 used for both bounds.
            return Obiekt("select " + KolNorOkres + " from KPKalenNorOkres where NrKal = @0 and OkresNOd <= @1 and OkresNDo >= @1",
                XKPSlowniki.KPKalenNorOkres.DataRow2KPKalenNorOkres, Par.L(Par.I(nrKal), Par.Dt(data.Date)));
        }

        public XKPSlowniki.KPKalenNorRok DajKPKalenNorRok(int nrKal, int rok) {
            return XKPSlowniki.KPKalenNorRok.DajObiekt(nrKal, rok);
        }

        public KPKanelNorOkresIdentyfikator[] DajNormyKalendarzaBezGRoz1ZmGRozNoc(DateTime dataOd, DateTime dataDo) {
            // A period qualifies when it overlaps dataOd..dataDo: it starts on or before the end
            // and ends on or after the start. It must also lack GRoz1Zm or GRozNoc.
            return Obiekty("select NrKal, OkresNOd from KPKalenNorOkres where OkresNOd <= @1 and OkresNDo >= @0 and (GRoz1Zm is null or GRozNoc is null) order by NrKal, OkresNOd",
                r => new KPKanelNorOkresIdentyfikator(Convert.ToInt32(r["NrKal"]), Convert.ToDateTime(r["OkresNOd"])), Par.L(Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public string DajNazweKalendarza(short nrKal) {
            return baza.PolDajStr("select Nazwa from KPSlKalen where NrKal = @0", Par.I(nrKal));
        }

        public string DajRodzajDniaZKalen(short nrKal, DateTime dataDD) {
            // Trimmed on the right to drop padding; no calendar day gives null.
            string w = baza.PolDajStr("select RodzajDnia from KPKalenDaty where NrKal = @0 and DataDD = @1", Par.L(Par.I(nrKal), Par.Dt(dataDD.Date)));
            return w == null ? null : w.TrimEnd();
        }

        public XSwieta DajSwietoDlaDaty(DateTime dataDD) {
            // Holiday for the date with its time part dropped, or null when there is none.
            return Obiekt("select Data, Nazwa, Oper from XSwieta where Data = @0",
                r => new XSwieta { data = Convert.ToDateTime(r["Data"]), nazwa = Kol.T(r, "Nazwa"), oper = Kol.T(r, "Oper") }, Par.Dt(dataDD.Date));
        }

        public int DajLiczbeSwiatObnizajacychWymiar(DateTime dataOd, DateTime dataDo) {
            // święto w dniu innym niż niedziela obniża wymiar czasu pracy
            return baza.PolDajDT_DA("select Data from XSwieta where Data between @0 and @1", Par.L(Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)))
                .Rows.Cast<DataRow>().Count(r => Convert.ToDateTime(r["Data"]).DayOfWeek != DayOfWeek.Sunday);
        }

        public PrzedzialCzasu DajPoczatekIKoniecOkresuR(int rok, int nrKal, int okresR) {
            // Takes norm periods of settlement period okresR that start within year rok. A period
            // starting in December of rok is included even if it ends in the next year, and its
            // end becomes the result's end.
            DataTable dt = baza.PolDajDT_DA("select min(OkresNOd), max(OkresNDo) from KPKalenNorOkres where NrKal = @0 and OkresR = @1 and OkresNOd >= @2 and OkresNOd < @3",
                Par.L(Par.I(nrKal), Par.I(okresR), Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok + 1, 1, 1))));
            // An aggregate always returns one row, so a null first column is the no-match case.
            if (dt.Rows.Count == 0 || dt.Rows[0].IsNull(0)) return null;
            return new PrzedzialCzasu(Convert.ToDateTime(dt.Rows[0][0]), Convert.ToDateTime(dt.Rows[0][1]));
        }

        public short DajOkresRDlaDaty(DateTime data, short nrKal) {
            // Settlement period of the norm period covering the date, with the time part dropped.
            return (short)baza.PolDajInt("select OkresR from KPKalenNorOkres where NrKal = @0 and OkresNOd <= @1 and OkresNDo >= @1", Par.L(Par.I(nrKal), Par.Dt(data.Date)));
        }

        public XKPSlowniki.KPParNiedziela[] DajPoczatekNiedzieliISwiat() {
            DataSet ds = XKPSlowniki.KPParNiedziela.DajWszystko(new DataSet());
            // Converts every row of the dictionary table, in the order the table holds them.
            return ds.Tables["KPParNiedziela"].Rows.Cast<DataRow>().Select(XKPSlowniki.KPParNiedziela.DataRow2KPParNiedziela).ToArray();
        }

        public XKPSlowniki.KPParNiedziela DajPoczatekNiedzieliISwiat(DateTime data) {
            return XKPSlowniki.KPParNiedziela.DajObiektDlaDaty(data);
        }

        #endregion

        #region harmonogram

        object[] ParHarm(KPHarmCzP h) {
            // A null zamkniety is stored as false, and Oper is always the current login.
            return Par.L(Par.I(h.nrEwid), Par.C(h.typUmowy), Par.T(h.nrUmowy), Par.Dt(h.dataDD), Par.C(h.podstDodat), Par.I(h.nrKal), Par.I(h.okresR), Par.T(h.rodzajDnia),
                Par.I(h.nrZmiany), Par.Dt(h.planRozpPracy), Par.D(h.godzNomin), Par.T(h.kodAbsencji), Par.I(h.nrAbsencji), Par.B(h.zamkniety ?? false), Par.T(Login));
        }

        public void DopiszHarmonogram(KPHarmCzP harmonogram) {
            baza.PolBezW("insert into KPHarmCzP(" + KolHarm + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate())", ParHarm(harmonogram));
        }

        public void ZmienWierszHarmonogramu(KPHarmCzP wiersz) {
            // NrEwid, TypUmowy, NrUmowy and DataDD only locate the row and are never changed;
            // every other column including Oper is overwritten.
            baza.PolBezW("update KPHarmCzP set PodstDodat = @4, NrKal = @5, OkresR = @6, RodzajDnia = @7, NrZmiany = @8, PlanRozpPracy = @9, GodzNomin = @10, KodAbsencji = @11,"
                + " NrAbsencji = @12, Zamkniety = @13, Oper = @14, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD = @3", ParHarm(wiersz));
        }

        public KPHarmCzP DajWierszHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataDD) {
            // Returns null when the contract has no schedule row for the day.
            return Obiekt("select " + KolHarm + " from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD = @3", KPHarmCzP.DataRow2KPHarmCzP,
                Par.L(Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.Dt(dataDD.Date)));
        }

        public KPHarmCzP[] DajWierszeHarmonogramu(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo) {
            // Both ends are inclusive after their time parts are dropped.
            return Obiekty("select " + KolHarm + " from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4 order by DataDD", KPHarmCzP.DataRow2KPHarmCzP,
                Par.L(Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public KPHarmCzP DajHarmonogramDlaDnia(UmowaIdentyfikator umowaId, DateTime dataDD) {
            return DajWierszHarmonogramu(umowaId.NrEwid, umowaId.TypUmowy.DajKod(), umowaId.NrUmowy, dataDD);
        }

        public void DajHarmonogramyUmowyZData(DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            // Covers the whole calendar month of rokMiesiac.
            DajHarmonogramyUmowyZOkresu(dt, umowaId, rokMiesiac.PoczatekMiesiaca, rokMiesiac.KoniecMiesiaca);
        }

        public void DajHarmonogramyUmowyZOkresu(DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo) {
            Wypelnij(dt, "select " + KolHarm + " from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4 order by DataDD",
                Par.L(ParUmowy(umowaId), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public void DajHarmonogramyUmowyZOkresu(DSHarmonogramy.KPHarmCzPDataTable dt, UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, int okresR) {
            // Like the overload above, with one more condition that keeps only days of settlement
            // period okresR.
            Wypelnij(dt, "select " + KolHarm + " from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4 and OkresR = @5 order by DataDD",
                Par.L(ParUmowy(umowaId), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date), Par.I(okresR)));
        }

        public void DajDaneHarCzPOtworzZamknijMC(DSHarmonogramy.HarCzPOtwZamkMCDataTable dt, int? nrKal, int rok, int miesiac, string[] komorki, TypUmowyOPraceEnum typUmowy) {
            RokMiesiac rm = new RokMiesiac(rok, miesiac);
            // Builds one row per contract that has schedule days in the month in the given group.
            // PodstDodat and NrKal are maxima over those days. Komorka comes from the latest
            // history entry dated on or before the month's last day. Zamkniety is the minimum day
            // flag, so the month counts as closed only when every day is. @3 = 0 switches the
            // calendar filter off.
            string sql = "select H.NrEwid, H.TypUmowy, H.NrUmowy, max(H.PodstDodat) as PodstDodat, " + string.Format(Osoba, "H") + " as NazwiskoImie,"
                + " (select max(K.Komorka) from KPKHP K where K.NrEwid = H.NrEwid and K.TypUmowy = H.TypUmowy and K.NrUmowy = H.NrUmowy and K.DataZmiany = (select max(K2.DataZmiany) from KPKHP K2"
                + " where K2.NrEwid = H.NrEwid and K2.TypUmowy = H.TypUmowy and K2.NrUmowy = H.NrUmowy and K2.DataZmiany <= @1)) as Komorka,"
                + " max(H.NrKal) as NrKal, min(cast(H.Zamkniety as int)) as Zamkniety"
                + " from KPHarmCzP H where H.DataDD between @0 and @1 and H.PodstDodat = @2 and (@3 = 0 or H.NrKal = @3)"
                + " group by H.NrEwid, H.TypUmowy, H.NrUmowy order by H.NrEwid, H.TypUmowy, H.NrUmowy";
            // Loaded into a temporary table so the unit filter can run in memory.
            DSHarmonogramy.HarCzPOtwZamkMCDataTable wszystkie = new DSHarmonogramy.HarCzPOtwZamkMCDataTable();
            Wypelnij(wszystkie, sql, Par.L(Par.Dt(rm.PoczatekMiesiaca), Par.Dt(rm.KoniecMiesiaca), Par.T(typUmowy.DajKod()), Par.I(nrKal ?? 0)));
            foreach (DSHarmonogramy.HarCzPOtwZamkMCRow r in wszystkie) {
                // A non-empty list keeps only listed units; a contract without a unit matches only
                // an empty-string entry.
                if (komorki != null && komorki.Length > 0 && !komorki.Contains(r.IsKomorkaNull() ? "" : r.Komorka)) continue;
                // Every row enters dt unselected.
                r.Wybrany = false;
                dt.ImportRow(r);
            }
        }

        void UstawZamkniecieHarmonogramu(string typUmowy, int nrEwid, string nrUmowy, int rok, int miesiac, bool zamkniety) {
            RokMiesiac rm = new RokMiesiac(rok, miesiac);
            // Changes every day of the month for one contract and stamps Oper and DataCzas.
            baza.PolBezW("update KPHarmCzP set Zamkniety = @5, Oper = @6, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4",
                Par.L(Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.Dt(rm.PoczatekMiesiaca), Par.Dt(rm.KoniecMiesiaca), Par.B(zamkniety), Par.T(Login)));
        }

        public void OtworzHarmonogram(string typUmowy, int nrEwid, string nrUmowy, int rok, int miesiac) {
            UstawZamkniecieHarmonogramu(typUmowy, nrEwid, nrUmowy, rok, miesiac, false);
        }

        public void ZamknijHarmonogram(string typUmowy, int nrEwid, string nrUmowy, int rok, int miesiac) {
            UstawZamkniecieHarmonogramu(typUmowy, nrEwid, nrUmowy, rok, miesiac, true);
        }

        public bool CzyHarmonogramZamknietyWMiesiacu(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo) {
            // True when at least one day in the range is closed, not only when all are.
            return baza.PolDajInt("select count(*) from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4 and Zamkniety = @5",
                Par.L(ParUmowy(umowaId), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date), Par.B(true))) > 0;
        }

        public bool CzyIstniejeHarmonogramDlaKal(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int? nrKal) {
            // The calendar condition is appended only when nrKal is given. The fifth parameter is
            // passed either way.
            return baza.PolDajInt("select count(*) from KPHarmCzP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4" + (nrKal == null ? "" : " and NrKal = @5"),
                Par.L(ParUmowy(umowaId), Par.Dt(rokMiesiac.PoczatekMiesiaca), Par.Dt(rokMiesiac.KoniecMiesiaca), Par.I(nrKal ?? 0))) > 0;
        }

        /// <summary>
        /// Example: calendar 2 is in force at the month start and calendar 3 from mid-month, so
        /// both numbers return true.
        /// </summary>
        public bool CzyPracownikPracujeZKalendarzem(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, int nrKal) {
            // kalendarz umowy z historii (KPKHP): obowiązujący w miesiącu, albo zmieniony w nim
            return baza.PolDajInt("select count(*) from KPKHP K where K.NrEwid = @0 and K.TypUmowy = @1 and K.NrUmowy = @2 and K.Kalendarz = @5"
                + " and (K.DataZmiany between @3 and @4 or K.DataZmiany = (select max(K2.DataZmiany) from KPKHP K2 where K2.NrEwid = K.NrEwid and K2.TypUmowy = K.TypUmowy"
                + " and K2.NrUmowy = K.NrUmowy and K2.DataZmiany <= @3))",
                Par.L(ParUmowy(umowaId), Par.Dt(rokMiesiac.PoczatekMiesiaca), Par.Dt(rokMiesiac.KoniecMiesiaca), Par.I(nrKal))) > 0;
        }

        public int? DajNrZmianyZHarmonogramu(UmowaIdentyfikator umowaId, DateTime dataDD) {
            KPHarmCzP h = DajHarmonogramDlaDnia(umowaId, dataDD);
            // Null when the day has no schedule row, or when the row has no shift number.
            return h == null ? null : h.nrZmiany;
        }

        public string DajRodzajDniaZHarm(UmowaIdentyfikator umowaId, DateTime dataDD) {
            KPHarmCzP h = DajHarmonogramDlaDnia(umowaId, dataDD);
            return h == null ? null : h.rodzajDnia;
        }

        public void UsunAbsencjeZHarmonogramu(int nrEwid, TypUmowyEnum typUmowy, int nrAbsencji) {
            // Clears the link on every schedule row of that person and contract type with this
            // absence number; NrUmowy is not part of the filter.
            baza.PolBezW("update KPHarmCzP set KodAbsencji = null, NrAbsencji = null, Oper = @3, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrAbsencji = @2",
                Par.L(Par.I(nrEwid), Par.T(typUmowy.DajKod()), Par.I(nrAbsencji), Par.T(Login)));
        }

        public bool DajDaneNormyDlaUmowy(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, out int dniRobNorma, out decimal godzRobNorma) {
            return DajNormeZKalendarza(umowaId, rokMiesiac.PoczatekMiesiaca, rokMiesiac.KoniecMiesiaca, out dniRobNorma, out godzRobNorma);
        }

        public bool DajDaneNormyDlaUmowy(UmowaIdentyfikator umowaId, int okresR, DateTime dataOd, DateTime dataDo, out int dniRobNorma, out decimal godzRobNorma) {
            return DajNormeZKalendarza(umowaId, dataOd, dataDo, out dniRobNorma, out godzRobNorma);
        }

        /// <summary>
        /// Norma umowy: dni robocze i godziny nominalne z dni kalendarza obowiązującego umowę w każdym dniu
        /// (historia KPKHP); false, gdy kalendarz nie ma żadnego dnia w okresie
        /// </summary>
        bool DajNormeZKalendarza(UmowaIdentyfikator umowaId, DateTime dataOd, DateTime dataDo, out int dniRobNorma, out decimal godzRobNorma) {
            // For each calendar day in the range, the calendar comes from the history entry with
            // the latest DataZmiany not after that day. A mid-range change therefore switches
            // calendars from its date. Days before the first history entry match no calendar and
            // are left out.
            DataTable dt = baza.PolDajDT_DA("select D.RodzajDnia, D.GodzNom from KPKalenDaty D where D.DataDD between @3 and @4 and D.NrKal = (select max(K.Kalendarz) from KPKHP K"
                + " where K.NrEwid = @0 and K.TypUmowy = @1 and K.NrUmowy = @2 and K.DataZmiany = (select max(K2.DataZmiany) from KPKHP K2 where K2.NrEwid = @0 and K2.TypUmowy = @1"
                + " and K2.NrUmowy = @2 and K2.DataZmiany <= D.DataDD))",
                Par.L(ParUmowy(umowaId), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
            int minuty = 0;
            dniRobNorma = 0;
            foreach (DataRow r in dt.Rows) {
                int m = Minuty(Kol.D(r, "GodzNom"));
                // A day counts as working only when its nominal time is positive. Days of 8.00,
                // 8.00 and 0.00 give 2 days and 16.00.
                if (m > 0) dniRobNorma++;
                minuty += m;
            }
            godzRobNorma = GodzMin(minuty);
            // True when any calendar day was found, even when all of them have zero norm.
            return dt.Rows.Count > 0;
        }

        #endregion

        #region plany urlopów

        object[] ParPlanu(KPPlanUrlopu p) {
            return Par.L(Par.I(p.nrEwid), Par.C(p.typUmowy), Par.T(p.nrUmowy), Par.C(p.podstDodat), Par.Dt(p.okresOd), Par.Dt(p.okresDo), Par.T(p.kodAbsencji), Par.I(p.nrAbsencji),
                Par.T(p.uwagi), Par.T(Login));
        }

        public void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, int? rok) {
            // P. is put before every column. When rok is null the year condition is dropped, so
            // plans of every year are returned; otherwise only plans starting within that year are
            // returned.
            Wypelnij(dt, "select P." + KolPlan.Replace(", ", ", P.") + ", " + string.Format(Osoba, "P") + " as NazwiskoImie from KPPlanUrlopu P where P.NrEwid = @0 and P.PodstDodat = @1"
                + (rok == null ? "" : " and P.OkresOd >= @2 and P.OkresOd < @3") + " order by P.OkresOd",
                Par.L(Par.I(nrEwid), Par.T(typUmowyOPrace.DajKod()), Par.Dt(new DateTime(rok ?? 2000, 1, 1)), Par.Dt(new DateTime((rok ?? 2000) + 1, 1, 1))));
        }

        public void DajPlanyUrlopow(DSHarmonogramy.KPPlanUrlopuDataTable dt, DateTime okresOd, DateTime okresDo) {
            // Overlap test: a plan without an end date is open-ended and matches any range after
            // its start.
            Wypelnij(dt, "select P." + KolPlan.Replace(", ", ", P.") + ", " + string.Format(Osoba, "P") + " as NazwiskoImie from KPPlanUrlopu P where P.OkresOd <= @1 and (P.OkresDo is null or P.OkresDo >= @0)"
                + " order by P.NrEwid, P.OkresOd", Par.L(Par.Dt(okresOd.Date), Par.Dt(okresDo.Date)));
        }

        /// <summary>
        /// Same query as DajSkladnikiPlac, with the dictionary and type codes fixed.
        /// </summary>
        public SymbolOpis[] DajKodyUrlopuDoPlanu() {
            // składniki urlopów wypoczynkowych (typ GO słownika składników absencji)
            return Obiekty("select KodSkl, NazwaSkr from XSlSkPl where SySlowSkPl = @0 and TypSkPl = @1 order by KodSkl",
                r => new SymbolOpis(Kol.T(r, "KodSkl"), Kol.T(r, "NazwaSkr")), Par.L(Par.T("A"), Par.T("GO")));
        }

        public void DopiszPlanUrlopu(KPPlanUrlopu kPPlanUrlopu) {
            baza.PolBezW("insert into KPPlanUrlopu(" + KolPlan + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, GetDate())", ParPlanu(kPPlanUrlopu));
        }

        public void ZmienWierszPlanUrlopu(KPPlanUrlopu plan) {
            // NrEwid, PodstDodat and OkresOd only locate the row, so the start date cannot change
            // here; TypUmowy and NrUmowy can.
            baza.PolBezW("update KPPlanUrlopu set TypUmowy = @1, NrUmowy = @2, OkresDo = @5, KodAbsencji = @6, NrAbsencji = @7, Uwagi = @8, Oper = @9, DataCzas = GetDate()"
                + " where NrEwid = @0 and PodstDodat = @3 and OkresOd = @4", ParPlanu(plan));
        }

        public void UsunPlanUrlopu(int nrEwid, TypUmowyOPraceEnum typUmowyOPrace, DateTime odDnia) {
            // Matches OkresOd exactly, so any time part of odDnia must equal the stored value.
            baza.PolBezW("delete from KPPlanUrlopu where NrEwid = @0 and PodstDodat = @1 and OkresOd = @2", Par.L(Par.I(nrEwid), Par.T(typUmowyOPrace.DajKod()), Par.Dt(odDnia)));
        }

        public KPPlanUrlopu DajPlanUrlopu(int nrEwid, string podstDodat, DateTime odDnia) {
            return Obiekt("select " + KolPlan + " from KPPlanUrlopu where NrEwid = @0 and PodstDodat = @1 and OkresOd = @2", KPPlanUrlopu.DataRow2KPPlanUrlopu,
                Par.L(Par.I(nrEwid), Par.T(podstDodat), Par.Dt(odDnia)));
        }

        public PrzedzialCzasu DajKolidujacyPlanUrlopu(int nrEwid, DateTime dataOd, DateTime dataDo) {
            // Returns the earliest plan of any group of the person that overlaps dataOd..dataDo;
            // both comparisons are inclusive, so sharing one day counts.
            KPPlanUrlopu p = Obiekt("select " + KolPlan + " from KPPlanUrlopu where NrEwid = @0 and OkresOd <= @2 and (OkresDo is null or OkresDo >= @1) order by OkresOd",
                KPPlanUrlopu.DataRow2KPPlanUrlopu, Par.L(Par.I(nrEwid), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
            return p == null ? null : new PrzedzialCzasu(p.okresOd, p.okresDo);
        }

        #endregion

        #region ewidencja czasu pracy

        /// <summary>Kolumny KPCzPEwid z przedrostkiem nazwy tabeli (kolumny DSHarmonogramy.KPCzPEwid)</summary>
        static readonly string KolEwidDS = string.Join(", ", KolEwid.Split(new[] { ", " }, StringSplitOptions.None).Select(k => "E." + k + " as KPCzPEwid" + k));

        object[] ParEwid(KPCzPEwid e) {
            // Null absCzy, rCP and rCPZEW are stored as 0.
            return Par.L(Par.I(e.nrEwid), Par.C(e.typUmowy), Par.T(e.nrUmowy), Par.I(e.lpZapisu), Par.C(e.podstDodat), Par.Dt(e.dataDD), Par.T(e.rodzajDnia), Par.I(e.nrZmiany),
                Par.T(e.kodGodzin), Par.T(e.rodzGodz), Par.Dt(e.dataRozp), Par.D(e.godzRozp), Par.Dt(e.dataZak), Par.D(e.godzZak), Par.D(e.godzPracy), Par.D(e.godzNocne), Par.D(e.godzSWiN),
                Par.D(e.przelicznik), Par.C(e.typZapisu), Par.I(e.absCzy ?? 0), Par.I(e.nrAbsencji), Par.I(e.rCP ?? 0), Par.I(e.rCPZEW ?? 0), Par.T(e.uwagi), Par.T(Login));
        }

        public void DopiszEwidencjeCzasuPracy(KPCzPEwid czpEwid) {
            baza.PolBezW("insert into KPCzPEwid(" + KolEwid + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, GetDate())",
                ParEwid(czpEwid));
        }

        public void ZmienWierszEwidencjiCzasuPracy(KPCzPEwid kpCzPEwid) {
            // The four key columns are only in the where clause; everything else, including
            // DataDD, is rewritten.
            baza.PolBezW("update KPCzPEwid set PodstDodat = @4, DataDD = @5, RodzajDnia = @6, NrZmiany = @7, KodGodzin = @8, RodzGodz = @9, DataRozp = @10, GodzRozp = @11, DataZak = @12,"
                + " GodzZak = @13, GodzPracy = @14, GodzNocne = @15, GodzSWiN = @16, Przelicznik = @17, TypZapisu = @18, AbsCzy = @19, NrAbsencji = @20, RCP = @21, RCPZEW = @22, Uwagi = @23,"
                + " Oper = @24, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and LpZapisu = @3", ParEwid(kpCzPEwid));
        }

        public KPCzPEwid DajWierszKPCzPEwid(UmowaIdentyfikator umowaId, int lpZapisu) {
            return Obiekt("select " + KolEwid + " from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and LpZapisu = @3", KPCzPEwid.DataRow2KPCzPEwid,
                Par.L(ParUmowy(umowaId), Par.I(lpZapisu)));
        }

        public void UsunEwidencjeCzasuPracy(UmowaIdentyfikator umowaId, int lpZapisu) {
            baza.PolBezW("delete from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and LpZapisu = @3", Par.L(ParUmowy(umowaId), Par.I(lpZapisu)));
        }

        public int DajKolejnyLPZapisuCzPEwid(UmowaIdentyfikator umowaId) {
            // Numbering is per contract: the first record gets 1, and later ones get the current
            // maximum plus 1.
            return baza.PolDajInt("select isnull(max(LpZapisu), 0) + 1 from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2", ParUmowy(umowaId));
        }

        public void DajCzasPracyDlaUmowyIOkresu(DSHarmonogramy.KPCzPEwidCzasPracyDataTable dt, UmowaIdentyfikator umowaId, TypZapisuEnum typZapisu, DateTime dataOd, DateTime dataDo) {
            // Only records of the given type, ordered by day and then start time.
            Wypelnij(dt, "select " + KolEwid + " from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and TypZapisu = @3 and DataDD between @4 and @5 order by DataDD, DataRozp",
                Par.L(ParUmowy(umowaId), Par.T(typZapisu.DajKod()), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public void UsunWpisyCzasuPracyDlaUmowyITypieZapisu(UmowaIdentyfikator umowaId, TypZapisuEnum typZapisu, DateTime dataOd, DateTime dataDo) {
            // Leaves records of other types in the range untouched.
            baza.PolBezW("delete from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and TypZapisu = @3 and DataDD between @4 and @5",
                Par.L(ParUmowy(umowaId), Par.T(typZapisu.DajKod()), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public void DajDaneEwidencjaCzasuPracy(DSHarmonogramy.KPCzPEwidDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            // zapisy miesiąca z harmonogramem dnia; CustSumaGodzAbs: suma godzin (GG.MM, liczona w minutach) zapisów absencji dnia (AbsCzy <> 0)
            Wypelnij(dt, "select " + KolEwidDS + ", H.GodzNomin as KPHarmCzPGodzNomin, H.PlanRozpPracy as KPHarmCzPPlanRozpPracy"
                + " from KPCzPEwid E left join KPHarmCzP H on H.NrEwid = E.NrEwid and H.TypUmowy = E.TypUmowy and H.NrUmowy = E.NrUmowy and H.DataDD = E.DataDD"
                + " where E.NrEwid = @0 and E.TypUmowy = @1 and E.NrUmowy = @2 and E.DataDD between @3 and @4 order by E.DataDD, E.DataRozp, E.LpZapisu",
                Par.L(ParUmowy(umowaId), Par.Dt(rokMiesiac.PoczatekMiesiaca), Par.Dt(rokMiesiac.KoniecMiesiaca)));
            // For each row, adds the working time in minutes of every absence record of the same
            // day, so all rows of a day carry the same sum. Absence records of 4.00 and 3.30 give
            // 7.30 on every row of that day.
            foreach (DSHarmonogramy.KPCzPEwidRow r in dt)
                r.CustSumaGodzAbs = GodzMin(dt.Where(a => a.KPCzPEwidDataDD == r.KPCzPEwidDataDD && a.KPCzPEwidAbsCzy != 0 && !a.IsKPCzPEwidGodzPracyNull()).Sum(a => Minuty(a.KPCzPEwidGodzPracy)));
            // Accepted so the computed column does not leave rows marked as modified.
            dt.AcceptChanges();
        }

        public WymiarCzasuHMS? DajOstatniaGodzineZakonczeniaPracyEwidencjaCzasuPracy(UmowaIdentyfikator umowaId, DateTime dataDD) {
            DataTable dt = baza.PolDajDT_DA("select max(DataZak) from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD = @3", Par.L(ParUmowy(umowaId), Par.Dt(dataDD.Date)));
            if (dt.Rows.Count == 0 || dt.Rows[0].IsNull(0)) return null;
            DateTime koniec = Convert.ToDateTime(dt.Rows[0][0]);
            // Only the time of day of the latest DataZak is kept, so a record ending after
            // midnight yields an early hour such as 01:15.
            return new WymiarCzasuHMS(koniec.Hour, koniec.Minute, koniec.Second);
        }

        public PrzedzialCzasu DajOkresNakladajasySieEwidencjiCzasuPracy(UmowaIdentyfikator umowaId, PrzedzialCzasu okresPracy, int? lpZapisuDoPominiecia) {
            // pierwszy zapis umowy, którego praca (DataRozp..DataZak) zachodzi na okresPracy (stykające się końce nie kolidują)
            DataTable dt = baza.PolDajDT_DA("select DataRozp, DataZak from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataRozp < @4 and DataZak > @3"
                + (lpZapisuDoPominiecia == null ? "" : " and LpZapisu <> @5") + " order by DataRozp",
                Par.L(ParUmowy(umowaId), Par.Dt(okresPracy.DataOd), Par.Dt(okresPracy.DataDo), Par.I(lpZapisuDoPominiecia ?? 0)));
            if (dt.Rows.Count == 0) return null;
            return new PrzedzialCzasu(Convert.ToDateTime(dt.Rows[0]["DataRozp"]), Convert.ToDateTime(dt.Rows[0]["DataZak"]));
        }

        public void DajOsobeDoZamknieciaKartyPracy(DSHarmonogramy.KPCzEwidZamknijDataTable dt, UmowaIdentyfikator umowaId, RokMiesiac miesiac) {
            Wypelnij(dt, "select B.NrEwid, B.TypUmowy, B.NrUmowy, B.PodstDodat, " + string.Format(Osoba, "B") + " as NazwiskoImie, B.NrKal, B.OkresR, B.Rok, B.Miesiac"
                + " from KPCzPBilans B where B.NrEwid = @0 and B.TypUmowy = @1 and B.NrUmowy = @2 and B.Rok = @3 and B.Miesiac = @4 and B.Zamkniety = @5",
                Par.L(ParUmowy(umowaId), Par.I(miesiac.Rok), Par.I(miesiac.Miesiac), Par.B(false)));
            // Zamknac is not among the selected columns, so every loaded row starts marked for
            // closing.
            foreach (DSHarmonogramy.KPCzEwidZamknijRow r in dt) if (r.IsZamknacNull()) r.Zamknac = true;
            dt.AcceptChanges();
        }

        public bool CzyKartaCzasuPracyWygenerowanaWMiesiacu(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            // A month counts as generated when it has a balance row or any register record; the
            // second query runs only when the first finds nothing.
            return baza.PolDajInt("select count(*) from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and Rok = @3 and Miesiac = @4",
                    Par.L(ParUmowy(umowaId), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac))) > 0
                || baza.PolDajInt("select count(*) from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataDD between @3 and @4",
                    Par.L(ParUmowy(umowaId), Par.Dt(rokMiesiac.PoczatekMiesiaca), Par.Dt(rokMiesiac.KoniecMiesiaca))) > 0;
        }

        /// <summary>Zapisy ewidencji umowy w okresie danego rodzaju godzin (kod RodzGodz)</summary>
        DataRow[] DajZapisyRodzGodz(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, RodzajGodzinPracyEnum rodzajGodzin) {
            // Both ends of okres must be set; .Value on an empty end throws
            // InvalidOperationException.
            return baza.PolDajDT_DA("select GodzPracy, Przelicznik from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and RodzGodz = @3 and DataDD between @4 and @5",
                Par.L(ParUmowy(umowaId), Par.T(rodzajGodzin.DajKod()), Par.Dt(okres.DataOd.Value.Date), Par.Dt(okres.DataDo.Value.Date))).Rows.Cast<DataRow>().ToArray();
        }

        public WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodzPrzel1(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, RodzajGodzinPracyEnum rodzajGodzin) {
            // A null multiplier counts as 1. With records of 2.00 at 1 and 1.30 at 1.5, this gives
            // 2.00 and the next method gives 1.30.
            return Wymiar(DajZapisyRodzGodz(umowaId, okres, rodzajGodzin).Where(r => (Kol.D(r, "Przelicznik") ?? 1m) == 1m).Sum(r => Minuty(Kol.D(r, "GodzPracy"))));
        }

        public WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodzPrzelNie1(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, RodzajGodzinPracyEnum rodzajGodzin) {
            return Wymiar(DajZapisyRodzGodz(umowaId, okres, rodzajGodzin).Where(r => (Kol.D(r, "Przelicznik") ?? 1m) != 1m).Sum(r => Minuty(Kol.D(r, "GodzPracy"))));
        }

        public WymiarCzasuHMS DajSumeIloczynCzasPracyPrzelZEwidencjiDlaRodzGodz(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, RodzajGodzinPracyEnum rodzajGodzin) {
            // Each record's minutes times its multiplier, rounded once at the end to even: 45
            // minutes at 1.5 give 67.5, rounded to 68, and 35 at 1.5 give 52.5, rounded to 52.
            return Wymiar((int)decimal.Round(DajZapisyRodzGodz(umowaId, okres, rodzajGodzin).Sum(r => Minuty(Kol.D(r, "GodzPracy")) * (Kol.D(r, "Przelicznik") ?? 1m))));
        }

        public WymiarCzasuHMS DajSumeCzasPracyZEwidencjiDlaRodzGodz(UmowaIdentyfikator umowaId, PrzedzialCzasu okres, RodzajGodzinPracyEnum rodzajGodzin) {
            // Adds all records of the kind regardless of multiplier: 2.00 and 1.30 give 3.30.
            return Wymiar(DajZapisyRodzGodz(umowaId, okres, rodzajGodzin).Sum(r => Minuty(Kol.D(r, "GodzPracy"))));
        }

        const string KolAbs = "A.NrEwid, A.TypUmowy, A.NrUmowy, A.NrAbsencji, A.KodAbsencji, A.DataOd, A.DataDo, A.Godzinowa, A.GodzRozpocz, A.GodzZakoncz, A.DniRobocze, A.GodzRobocze";

        /// <summary>
        /// The left join keeps absences whose code has no dictionary entry; isnull gives them an
        /// empty type, so they are included. The upper bound is the end day's last second, so a
        /// DataOd with a time part on that day still counts.
        /// </summary>
        public void DajAbsencjeWOkresieOTypieNieNiNieGW(DSHarmonogramy.AbsencjeDataTable dt, UmowaIdentyfikator umowaId, PrzedzialCzasu okres) {
            // absencje umowy w okresie, których składnik nie jest typu NI (nieobecność nieusprawiedliwiona) ani GW (czas wolny za nadgodziny)
            Wypelnij(dt, "select " + KolAbs + " from KPAbsenc A left join XSlSkPl S on S.SySlowSkPl = 'A' and S.KodSkl = A.KodAbsencji"
                + " where A.NrEwid = @0 and A.TypUmowy = @1 and A.NrUmowy = @2 and A.DataOd <= @4 and A.DataDo >= @3 and isnull(S.TypSkPl, '') not in ('NI', 'GW') order by A.DataOd",
                Par.L(ParUmowy(umowaId), Par.Dt(okres.DataOd.Value.Date), Par.Dt(KoniecDnia(okres.DataDo.Value))));
        }

        public void DajAbsencjeWOkresieOTypieGW(DSHarmonogramy.AbsencjeDataTable dt, UmowaIdentyfikator umowaId, PrzedzialCzasu okres) {
            // The inner join keeps only absences whose code has a dictionary entry of type GW.
            Wypelnij(dt, "select " + KolAbs + " from KPAbsenc A join XSlSkPl S on S.SySlowSkPl = 'A' and S.KodSkl = A.KodAbsencji"
                + " where A.NrEwid = @0 and A.TypUmowy = @1 and A.NrUmowy = @2 and A.DataOd <= @4 and A.DataDo >= @3 and S.TypSkPl = 'GW' order by A.DataOd",
                Par.L(ParUmowy(umowaId), Par.Dt(okres.DataOd.Value.Date), Par.Dt(KoniecDnia(okres.DataDo.Value))));
        }

        #endregion

        #region bilans czasu pracy

        object[] ParBilansu(KPCzPBilans b) {
            // A null zamkniety is stored as false.
            return Par.L(Par.I(b.nrEwid), Par.C(b.typUmowy), Par.T(b.nrUmowy), Par.C(b.podstDodat), Par.I(b.rok), Par.I(b.miesiac), Par.I(b.okresR), Par.I(b.nrKal), Par.D(b.godzNom),
                Par.D(b.godzPracy), Par.D(b.godzNomOkresR), Par.D(b.godzPracyOkresR), Par.D(b.godzPracyOkresRPrzel), Par.D(b.godzNadl50), Par.D(b.godzNadl100), Par.D(b.godzDoOdbioru),
                Par.D(b.godzOdebrane), Par.B(b.zamkniety ?? false), Par.T(Login));
        }

        public void DopiszBilansCzasuPracy(KPCzPBilans bilans) {
            baza.PolBezW("insert into KPCzPBilans(" + KolBilans + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, GetDate())", ParBilansu(bilans));
        }

        public void ZmienWierszKPCzPBilans(KPCzPBilans bilans) {
            // All eight columns from NrEwid to NrKal form the key and stay unchanged.
            baza.PolBezW("update KPCzPBilans set GodzNom = @8, GodzPracy = @9, GodzNomOkresR = @10, GodzPracyOkresR = @11, GodzPracyOkresRPrzel = @12, GodzNadl50 = @13, GodzNadl100 = @14,"
                + " GodzDoOdbioru = @15, GodzOdebrane = @16, Zamkniety = @17, Oper = @18, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and PodstDodat = @3"
                + " and Rok = @4 and Miesiac = @5 and OkresR = @6 and NrKal = @7", ParBilansu(bilans));
        }

        public KPCzPBilans DajWierszKPCzPBilans(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, TypUmowyOPraceEnum podstDodat, short okresR, short nrKal) {
            return Obiekt("select " + KolBilans + " from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and PodstDodat = @3 and Rok = @4 and Miesiac = @5 and OkresR = @6 and NrKal = @7",
                KPCzPBilans.DataRow2KPCzPBilans, Par.L(ParUmowy(umowaId), Par.T(podstDodat.DajKod()), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.I(okresR), Par.I(nrKal)));
        }

        public void DajSumeGodzinPracyOkresBilansCzP(UmowaIdentyfikator umowaId, short rok, TypUmowyOPraceEnum podstDodat, short okresR, short nrKal,
            out WymiarCzasuHMS godzPracyOkresR, out WymiarCzasuHMS godzNom, out WymiarCzasuHMS godzPracyOkresRPrzel) {
            // Covers every month of the year for that settlement period and calendar; no rows give
            // three zeros.
            DataRow[] w = baza.PolDajDT_DA("select GodzPracy, GodzNom, GodzPracyOkresRPrzel from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and PodstDodat = @3"
                + " and Rok = @4 and OkresR = @5 and NrKal = @6",
                Par.L(ParUmowy(umowaId), Par.T(podstDodat.DajKod()), Par.I(rok), Par.I(okresR), Par.I(nrKal))).Rows.Cast<DataRow>().ToArray();
            // The monthly GodzPracy column feeds the settlement-period total.
            godzPracyOkresR = Wymiar(w.Sum(r => Minuty(Kol.D(r, "GodzPracy"))));
            godzNom = Wymiar(w.Sum(r => Minuty(Kol.D(r, "GodzNom"))));
            godzPracyOkresRPrzel = Wymiar(w.Sum(r => Minuty(Kol.D(r, "GodzPracyOkresRPrzel"))));
        }

        public void UsunWierszeKPCzPBilansNiezamkniete(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac, TypUmowyOPraceEnum podstDodat) {
            // Only open rows go; closed rows of the month stay.
            baza.PolBezW("delete from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and PodstDodat = @3 and Rok = @4 and Miesiac = @5 and Zamkniety = @6",
                Par.L(ParUmowy(umowaId), Par.T(podstDodat.DajKod()), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.B(false)));
        }

        public bool CzyBilansCzasuPracyZamknietyWMiesiacu(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            return baza.PolDajInt("select count(*) from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and Rok = @3 and Miesiac = @4 and Zamkniety = @5",
                Par.L(ParUmowy(umowaId), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.B(true))) > 0;
        }

        public void OtworzBilansEwidencjiCzasuPracy(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            // Reopens every balance row of the month, whatever its group.
            baza.PolBezW("update KPCzPBilans set Zamkniety = @5, Oper = @6, DataCzas = GetDate() where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and Rok = @3 and Miesiac = @4",
                Par.L(ParUmowy(umowaId), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.B(false), Par.T(Login)));
        }

        public string DajOperatoraTworzacegoKPCzPBilans(UmowaIdentyfikator umowaId, RokMiesiac rokMiesiac) {
            // With several operators, max returns the alphabetically last login.
            return baza.PolDajStr("select max(Oper) from KPCzPBilans where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and Rok = @3 and Miesiac = @4",
                Par.L(ParUmowy(umowaId), Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac)));
        }

        public UmowaIdentyfikator[] DajUmowyZOtwartaKartaPracy(RokMiesiac rokMiesiac, TypUmowyOPraceEnum grupaUmow) {
            // distinct is needed because one contract can have several balance rows in a month,
            // with different settlement periods or calendars.
            return Obiekty("select distinct NrEwid, TypUmowy, NrUmowy from KPCzPBilans where Rok = @0 and Miesiac = @1 and PodstDodat = @2 and Zamkniety = @3 order by NrEwid, TypUmowy, NrUmowy",
                r => new UmowaIdentyfikator(Convert.ToInt32(r["NrEwid"]), Kol.C(r, "TypUmowy").Value, Kol.T(r, "NrUmowy")),
                Par.L(Par.I(rokMiesiac.Rok), Par.I(rokMiesiac.Miesiac), Par.T(grupaUmow.DajKod()), Par.B(false)));
        }

        public void DajDaneBilansuCzasuPracyZOkresu(DSHarmonogramy.KPCzPBilansDataTable dt, PrzedzialCzasu okresCzasu, TypUmowyOPraceEnum grupaUmow) {
            // Months are compared as year*100+month: month 11 of year Y through month 2 of Y+1 is
            // the range Y*100+11 to (Y+1)*100+2. The unit is read from the history as of DataDo.
            RokMiesiac od = new RokMiesiac(okresCzasu.DataOd.Value), @do = new RokMiesiac(okresCzasu.DataDo.Value);
            Wypelnij(dt, "select B." + KolBilans.Replace(", ", ", B.") + ", " + string.Format(Osoba, "B") + " as NazwiskoImie,"
                + " (select max(K.Komorka) from KPKHP K where K.NrEwid = B.NrEwid and K.TypUmowy = B.TypUmowy and K.NrUmowy = B.NrUmowy and K.DataZmiany = (select max(K2.DataZmiany) from KPKHP K2"
                + " where K2.NrEwid = B.NrEwid and K2.TypUmowy = B.TypUmowy and K2.NrUmowy = B.NrUmowy and K2.DataZmiany <= @2)) as Komorka"
                + " from KPCzPBilans B where B.Rok * 100 + B.Miesiac between @0 and @1 and B.PodstDodat = @3 order by B.NrEwid, B.Rok, B.Miesiac",
                Par.L(Par.I(od.Rok * 100 + od.Miesiac), Par.I(@do.Rok * 100 + @do.Miesiac), Par.Dt(okresCzasu.DataDo), Par.T(grupaUmow.DajKod())));
        }

        #endregion

        #region odbiór czasu wolnego

        object[] ParOdbioru(KPCzPOdbiorWolnego o) {
            return Par.L(Par.I(o.nrEwid), Par.I(o.lpPoz), Par.C(o.typUmowy), Par.T(o.nrUmowy), Par.I(o.lpZapisu), Par.Dt(o.dataOdbioru), Par.Dt(o.godzinaOdbioru), Par.D(o.czasWolny),
                Par.D(o.przelicznik), Par.I(o.nrAbsencji), Par.B(o.decyzjaPracodawcy ?? false), Par.T(Login));
        }

        /// <summary>Rozliczone nadgodziny wpisów odbioru (czas wolny / przelicznik), w minutach</summary>
        static int MinutyRozliczone(IEnumerable<DataRow> wpisy) {
            // Each entry's free time in minutes is divided by its multiplier, with null or 0
            // counted as 1. The sum is rounded once: 90 minutes at 1.5 give 60, and with 45
            // minutes at 1 the total is 105.
            return (int)decimal.Round(wpisy.Sum(r => Minuty(Kol.D(r, "CzasWolny")) / ((Kol.D(r, "Przelicznik") ?? 1m) == 0m ? 1m : (Kol.D(r, "Przelicznik") ?? 1m))));
        }

        public WymiarCzasuHMS DajSumeOddanegoCzasuWolnego(UmowaIdentyfikator umowaId, int lpZapisu) {
            // Adds the entries taken against one register record of overtime.
            return Wymiar(MinutyRozliczone(baza.PolDajDT_DA("select CzasWolny, Przelicznik from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and LpZapisu = @3",
                Par.L(ParUmowy(umowaId), Par.I(lpZapisu))).Rows.Cast<DataRow>()));
        }

        public WymiarCzasuHMS DajSumeRozliczonegoCzasuWolnego(int nrEwid, TypUmowyEnum typUmowy, int nrAbsencji) {
            // Adds the entries linked to one absence on any contract of that type.
            return Wymiar(MinutyRozliczone(baza.PolDajDT_DA("select CzasWolny, Przelicznik from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrAbsencji = @2",
                Par.L(Par.I(nrEwid), Par.T(typUmowy.DajKod()), Par.I(nrAbsencji))).Rows.Cast<DataRow>()));
        }

        public void DajDaneCzPEwidDoOdbioruWolnego(DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt, UmowaIdentyfikator umowaId, int rok) {
            // nadgodziny do odebrania (rodzaj godzin W) w roku, z tym, co z nich już rozliczono i co zostało
            DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable zapisy = new DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable();
            // DataDD runs from January 1 to December 31 of the year, both inclusive.
            Wypelnij(zapisy, "select NrEwid, TypUmowy, NrUmowy, LpZapisu, DataDD, KodGodzin, RodzGodz, GodzPracy, Przelicznik from KPCzPEwid where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2"
                + " and RodzGodz = @3 and DataDD between @4 and @5 order by DataDD, LpZapisu",
                Par.L(ParUmowy(umowaId), Par.T(RodzajGodzinPracyEnum.NadliczboweZaWolne.DajKod()), Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok, 12, 31))));
            foreach (DSHarmonogramy.KPCzPEwidOdbiorWolnegoRow r in zapisy) {
                // Runs one extra query per record, converting the sum to GG.MM and back to
                // minutes.
                int oddane = Minuty(DajSumeOddanegoCzasuWolnego(umowaId, r.LpZapisu).InfraSqlHM);
                // A record of 3.00 with 1.30 already taken leaves 90 minutes, shown as 1.30. Fully
                // used or overdrawn records are skipped.
                int pozostale = Minuty(r.IsGodzPracyNull() ? 0m : r.GodzPracy) - oddane;
                if (pozostale <= 0) continue;
                r.GodzOddane = GodzMin(oddane);
                r.GodzPozostale = GodzMin(pozostale);
                dt.ImportRow(r);
            }
            // Accepted so the imported rows and computed columns are not reported as changes.
            dt.AcceptChanges();
        }

        public bool CzyDostepyOdbiorWolnego(UmowaIdentyfikator umowaId, int rok) {
            DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable dt = new DSHarmonogramy.KPCzPEwidOdbiorWolnegoDataTable();
            // Reuses the full calculation, so access exists only when some record still has time
            // left.
            DajDaneCzPEwidDoOdbioruWolnego(dt, umowaId, rok);
            return dt.Count > 0;
        }

        public int DajKolejnyLPPozOdbiorWolnego(int nrEwid) {
            // Numbering runs per person across all contracts, matching the key NrEwid, LpPoz.
            return baza.PolDajInt("select isnull(max(LpPoz), 0) + 1 from KPCzPOdbiorWolnego where NrEwid = @0", Par.I(nrEwid));
        }

        public void DopiszOdbiorWolnego(KPCzPOdbiorWolnego odbior) {
            baza.PolBezW("insert into KPCzPOdbiorWolnego(" + KolOdbior + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, GetDate())", ParOdbioru(odbior));
        }

        public void DajDaneCzPOdwolajWolne(DSHarmonogramy.KPCzPOdwolajWolneDataTable dt, UmowaIdentyfikator umowaId, int rok) {
            // Entries whose time-off date falls within the year, with both ends inclusive.
            Wypelnij(dt, "select " + KolOdbior + " from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataOdbioru between @3 and @4 order by DataOdbioru, LpPoz",
                Par.L(ParUmowy(umowaId), Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok, 12, 31))));
        }

        public bool CzyDostepeOdwolanieWolnego(UmowaIdentyfikator umowaId, int rok) {
            // True when the contract has any entry dated within the year.
            return baza.PolDajInt("select count(*) from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataOdbioru between @3 and @4",
                Par.L(ParUmowy(umowaId), Par.Dt(new DateTime(rok, 1, 1)), Par.Dt(new DateTime(rok, 12, 31)))) > 0;
        }

        public bool CzyAbsencjaPowiazanaWOdbiorzeWolnego(int nrEwid, TypUmowyEnum typUmowy, int nrAbsencji) {
            return baza.PolDajInt("select count(*) from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrAbsencji = @2",
                Par.L(Par.I(nrEwid), Par.T(typUmowy.DajKod()), Par.I(nrAbsencji))) > 0;
        }

        public void UsunOdbiorWolnegoZwiazanyZAbsencja(int nrEwid, TypUmowyEnum typUmowy, int nrAbsencji) {
            // Removes every entry linked to the absence on any contract of that type.
            baza.PolBezW("delete from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrAbsencji = @2", Par.L(Par.I(nrEwid), Par.T(typUmowy.DajKod()), Par.I(nrAbsencji)));
        }

        public KPCzPOdbiorWolnego DajWierszKPCzPOdbiorWolnego(int nrEwid, int lpPoz) {
            return Obiekt("select " + KolOdbior + " from KPCzPOdbiorWolnego where NrEwid = @0 and LpPoz = @1", KPCzPOdbiorWolnego.DataRow2KPCzPOdbiorWolnego, Par.L(Par.I(nrEwid), Par.I(lpPoz)));
        }

        public void UsunWierszOdbioruWolnego(KPCzPOdbiorWolnego wiersz) {
            baza.PolBezW("delete from KPCzPOdbiorWolnego where NrEwid = @0 and LpPoz = @1", Par.L(Par.I(wiersz.nrEwid), Par.I(wiersz.lpPoz)));
        }

        public bool CzyEwidencjaCzasuPracyPowiazanaWOdbiorzeWolnego(UmowaIdentyfikator umowaId, int lpZapisu) {
            return baza.PolDajInt("select count(*) from KPCzPOdbiorWolnego where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and LpZapisu = @3", Par.L(ParUmowy(umowaId), Par.I(lpZapisu))) > 0;
        }

        #endregion

        #region słowniki i dane umowy

        public SymbolOpis[] DajSkladnikiPlac(TypSkladnikaPlacy typSkladnika) {
            return Obiekty("select KodSkl, NazwaSkr from XSlSkPl where SySlowSkPl = @0 and TypSkPl = @1 order by KodSkl",
                r => new SymbolOpis(Kol.T(r, "KodSkl"), Kol.T(r, "NazwaSkr")), Par.L(Par.T(typSkladnika.SySlowSkPl), Par.T(typSkladnika.TypSkPl)));
        }

        public SymbolOpis DajSkladnikPlacSkrot(string kodSkl) {
            XSlSkPl s = XSlSkPl.DajObiekt(kodSkl);
            return s == null ? null : new SymbolOpis(s.kodSkl, s.nazwaSkr);
        }

        public XSlSkPl DajSkladnikPlac(string kodSkl) {
            return XSlSkPl.DajObiekt(kodSkl);
        }

        /// <summary>Kolumna wiersza historii umowy (KPKHP) obowiązującego w danym dniu</summary>
        string DajZHistoriiUmowy(string kolumna, UmowaIdentyfikator umowaId, DateTime dzien) {
            // Reads the history entry with the latest DataZmiany not after dzien; an entry dated
            // that same day counts. kolumna goes straight into the select list, and the callers
            // pass Komorka and StanowPr. Null when the history starts after dzien.
            string w = baza.PolDajStr("select " + kolumna + " from KPKHP where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataZmiany = (select max(DataZmiany) from KPKHP"
                + " where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataZmiany <= @3)", Par.L(ParUmowy(umowaId), Par.Dt(dzien)));
            return w == null ? null : w.TrimEnd();
        }

        public SymbolOpis DajKomorkePracownikaNaDzien(UmowaIdentyfikator umowaId, DateTime dzien) {
            string komorka = DajZHistoriiUmowy("Komorka", umowaId, dzien);
            if (komorka == null) return null;
            // The unit name is looked up separately by code.
            return new SymbolOpis(komorka, baza.PolDajStr("select Nazwa from KPSlKOrg where Kod = @0", Par.T(komorka)));
        }

        public SymbolOpis DajStanowiskoPracyPracNaDzien(UmowaIdentyfikator umowaId, DateTime dzien) {
            string stanowisko = DajZHistoriiUmowy("StanowPr", umowaId, dzien);
            // The position code serves as both symbol and description.
            return stanowisko == null ? null : new SymbolOpis(stanowisko, stanowisko);
        }

        #endregion

        #region praca zdalna

        public void DajDaneKPPlanPracaZdalna(DSHarmonogramy.KPPlanPracaZdalnaDataTable dt, int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo) {
            // Plans of one contract whose working day falls in the range, with the time parts
            // dropped.
            Wypelnij(dt, "select NrEwid, TypUmowy, GrupaUmow, NrUmowy, DataPracy, IloscGodzin, OdGodz, ZlecajacyStrona, Zlecajacy, AdresPracyZdalnej, CzyPracaZdalna, Oper, DataCzas"
                + " from KPPlanPracaZdalna where NrEwid = @0 and TypUmowy = @1 and NrUmowy = @2 and DataPracy between @3 and @4 order by DataPracy",
                Par.L(Par.I(nrEwid), Par.T(typUmowy), Par.T(nrUmowy), Par.Dt(dataOd.Date), Par.Dt(dataDo.Date)));
        }

        public void UsunDaneKPPlanPracaZdalna(int nrEwid, string typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo) {
            // Passes the arguments unchanged to KPPlanPracaZdalna's own delete.
            KPPlanPracaZdalna.UsunDaneKPPlanPracaZdalna(nrEwid, typUmowy, nrUmowy, dataOd, dataDo);
        }

        #endregion
    }
}
