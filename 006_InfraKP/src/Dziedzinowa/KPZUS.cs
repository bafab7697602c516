/*
 * Reads and writes the personnel tables used by the ZUS exports. Every class queries through its
 * own static accessor baza, which its SetBaza call sets, so SetBaza must run before any query. The
 * partial classes KPKHP, KPKUPiC and KPAbsenc gain lookups by contract and period. Each of the
 * other classes maps one table: a column list feeds a select, a DataRow converter builds an object
 * with defaults for nulls, and methods insert, update or delete by the table key. Period queries
 * use the overlap test start ≤ period end and end ≥ period start, where a null end means
 * open-ended.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    public partial class KPKHP
    {
        /// <summary>Ostatnia zmiana 'U' (umowa) albo 'A' (aneks) umowy do dnia włącznie; null, gdy takiej nie ma</summary>
        public static KPKHP DajObiektOstatniPrzedDataTylkoUA(int nrEwid, char typUmowy, string nrUmowy, DateTime data)
        {
            // Rows come newest first, so the first row is the latest change on or before data.
            // Changes of other types are ignored, and changes on the same date have no further
            // order.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany<=@3 and TypZmiany in ('U', 'A') order by DataZmiany desc",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.T(nrUmowy), Par.Dt(data)));
            return dt.Rows.Count > 0 ? DataRow2KPKHP(dt.Rows[0]) : null;
        }
    }

    public partial class KPKUPiC
    {
        /// <summary>Podstawowa ('P') czy dodatkowa ('D') jest umowa; 'P', gdy jej nie ma</summary>
        public static char DajPodstDodat(int nrEwid, char typUmowy, string nrUmowy)
        {
            KPKUPiC k = DajObiekt(typUmowy, nrEwid, nrUmowy);
            // A missing contract and a contract with no group stored are both treated as basic
            // ('P').
            return k == null || !k.podstDodat.HasValue ? 'P' : k.podstDodat.Value;
        }

        /// <summary>Umowy osoby w typie i grupie (podstawowe/dodatkowe) trwające choć jeden dzień okresu od - do</summary>
        public static DataTable DajWazneUmowyPracownikaWOkresie(int nrEwid, DateTime dataOd, DateTime dataDo, char podstDodat, char typUmowy)
        {
            // @3 is dataOd and @4 is dataDo, so the test is start ≤ period end and end ≥ period
            // start. The end is DataZakoncz when set, else DataUmowyDo, and both null means
            // open-ended. Example: a contract from 2024-03-15 to 2024-05-31 matches the period
            // 2024-04-01 to 2024-04-30.
            return baza.PolDajDT_DA("select " + Kolumny + " from KPKUPiC where NrEwid=@0 and TypUmowy=@1 and PodstDodat=@2 and DataUmowyOd<=@4 " +
                "and (isnull(DataZakoncz, DataUmowyDo) is null or isnull(DataZakoncz, DataUmowyDo)>=@3) order by DataUmowyOd",
                Par.L(Par.I(nrEwid), Par.C(typUmowy), Par.C(podstDodat), Par.Dt(dataOd), Par.Dt(dataDo)));
        }

        /// <summary>Najwcześniejszy koniec umowy spośród umów zakończonych przed dniem; sam dzień, gdy takich nie ma</summary>
        public static DateTime DajNajdawniejszaDateZakonczeniaUmowyPrzedData(DateTime data)
        {
            // There is no NrEwid filter, so the minimum runs over every contract in the table. The
            // aggregate returns one row even when nothing qualifies, holding null, and the next
            // line maps that back to data.
            DataTable dt = baza.PolDajDT_DA("select min(isnull(DataZakoncz, DataUmowyDo)) from KPKUPiC where isnull(DataZakoncz, DataUmowyDo)<@0", Par.Dt(data));
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? data : Convert.ToDateTime(dt.Rows[0][0]);
        }
    }

    public partial class KPAbsenc
    {
        /// <summary>
        /// Nieanulowane absencje trwające w miesiącu, za które wypłaca się świadczenie ZUS o kodzie do 200 (kod świadczenia
        /// składnika absencji), do tabeli "KPAbsenc" zbioru; DCiagAbsencji - początek ciągu (gdy pusty: początek absencji)
        /// </summary>
        public static DataSet DajAbsencje_ZusPdo200_ExportZusRaport41(DataSet ds, int rok, int miesiac)
        {
            // The month runs from od to od.AddMonths(1).AddDays(-1). For rok 2024 and miesiac 2
            // that is 2024-02-01 to 2024-02-29, and an absence matches when it overlaps those
            // days.
            DateTime od = new DateTime(rok, miesiac, 1);
            // Empty and null KodZusP values are excluded before the '<200' test, which compares
            // text. The inner join keeps only absences whose code exists in XSlSkPl.
            baza.PolDajDS_DA("select A.TypUmowy, A.NrEwid, A.NrAbsencji, A.NrUmowy, A.KodAbsencji, A.DataOd, A.DataDo, isnull(A.DCiagAbsencji, A.DataOd) DCiagAbsencji " +
                "from KPAbsenc A join XSlSkPl S on S.KodSkl=A.KodAbsencji where isnull(A.Anulowanie, 'N')<>'T' and isnull(S.KodZusP, '')<>'' and S.KodZusP<'200' " +
                "and A.DataOd<=@1 and A.DataDo>=@0 order by A.NrEwid, A.DataOd", "KPAbsenc", ds, Par.L(Par.Dt(od), Par.Dt(od.AddMonths(1).AddDays(-1))));
            // The rows go into the DataSet that was passed in, and that same set is returned, so
            // callers can fill several tables into one set.
            return ds;
        }
    }

    /// <summary>
    /// Dokumenty zgłoszeniowe ZUS wysłane za osobę (tabela KPZUSDokZglosz), klucz SyForm (ZUA, ZZA, ZIUA, ZWUA, ZCNA, ZSWA),
    /// DataDok, NrEwid, LpCzR (członek rodziny, 0 - sama osoba): dane zgłoszone do ZUS (PESEL, NIP, dokument, nazwisko, imię,
    /// data urodzenia, pokrewieństwo, utrzymanie, wspólne gospodarstwo, niepełnosprawność)
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPZUSDokZglosz
    {
        /// <summary>
        /// Part of the key together with dataDok, nrEwid and lpCzR; every lookup and delete matches
        /// all four.
        /// </summary>
        public string syForm;
        public DateTime dataDok;
        public int nrEwid;
        public int lpCzR;
        public string pesel;
        public string nIPZUS;
        public string dokumentZUS;
        public string nazwiskoZUS;
        public string imie1ZUS;
        public DateTime? dataUrodz;
        public string kodPokrewZUS;
        public char czyUtrzymOsUbezp;
        public char czyWspolneGospDom;
        public char kodStNiepelnospr;
        public string oper;
        /// <summary>
        /// Record time; it is the second sort key in DajObiektMaxDataBezZCNA when two documents
        /// share a dataDok.
        /// </summary>
        public DateTime dataCzas;

        /// <summary>
        /// Both are set once, through SetBaza and SetUprawnienia. upr is read only in Dopisz, for
        /// the login when oper is null.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public KPZUSDokZglosz()
        {
        }

        public KPZUSDokZglosz(string syForm, DateTime dataDok, int nrEwid, int lpCzR, string pesel, string nIPZUS, string dokumentZUS, string nazwiskoZUS, string imie1ZUS,
            DateTime? dataUrodz, string kodPokrewZUS, char czyUtrzymOsUbezp, char czyWspolneGospDom, char kodStNiepelnospr, string oper, DateTime dataCzas)
        {
            this.syForm = syForm; this.dataDok = dataDok; this.nrEwid = nrEwid; this.lpCzR = lpCzR; this.pesel = pesel; this.nIPZUS = nIPZUS; this.dokumentZUS = dokumentZUS;
            this.nazwiskoZUS = nazwiskoZUS; this.imie1ZUS = imie1ZUS; this.dataUrodz = dataUrodz; this.kodPokrewZUS = kodPokrewZUS; this.czyUtrzymOsUbezp = czyUtrzymOsUbezp;
            this.czyWspolneGospDom = czyWspolneGospDom; this.kodStNiepelnospr = kodStNiepelnospr; this.oper = oper; this.dataCzas = dataCzas;
        }

        private const string Kolumny = "SyForm, DataDok, NrEwid, LpCzR, Pesel, NIPZUS, DokumentZUS, NazwiskoZUS, Imie1ZUS, DataUrodz, KodPokrewZUS, CzyUtrzymOsUbezp, " +
            "CzyWspolneGospDom, KodStNiepelnospr, Oper, DataCzas";

        private static KPZUSDokZglosz DataRow2KPZUSDokZglosz(DataRow r)
        {
            // SyForm, DataDok and NrEwid are read as required values. Other nulls become defaults:
            // empty text, 'N' for the two flags, '0' for the disability code, 0 for LpCzR and
            // DateTime.MinValue for DataCzas. DataUrodz and Oper stay null.
            return new KPZUSDokZglosz(Kol.T(r, "SyForm"), Kol.Dt(r, "DataDok").Value, Kol.I(r, "NrEwid").Value, Kol.I(r, "LpCzR") ?? 0, Kol.T(r, "Pesel") ?? "",
                Kol.T(r, "NIPZUS") ?? "", Kol.T(r, "DokumentZUS") ?? "", Kol.T(r, "NazwiskoZUS") ?? "", Kol.T(r, "Imie1ZUS") ?? "", Kol.Dt(r, "DataUrodz"),
                Kol.T(r, "KodPokrewZUS") ?? "", Kol.C(r, "CzyUtrzymOsUbezp") ?? 'N', Kol.C(r, "CzyWspolneGospDom") ?? 'N', Kol.C(r, "KodStNiepelnospr") ?? '0',
                Kol.T(r, "Oper"), Kol.Dt(r, "DataCzas") ?? DateTime.MinValue);
        }

        public static KPZUSDokZglosz DajObiekt(string syForm, DateTime dataDok, int nrEwid, int lpCzR)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPZUSDokZglosz where SyForm=@0 and DataDok=@1 and NrEwid=@2 and LpCzR=@3",
                Par.L(Par.T(syForm), Par.Dt(dataDok), Par.I(nrEwid), Par.I(lpCzR)));
            // The four columns form the key, so only the first row is used.
            return dt.Rows.Count == 0 ? null : DataRow2KPZUSDokZglosz(dt.Rows[0]);
        }

        /// <summary>Ostatnio wysłany dokument osoby (bez zgłoszeń członków rodziny ZCNA); null, gdy go nie ma</summary>
        public static KPZUSDokZglosz DajObiektMaxDataBezZCNA(int nrEwid)
        {
            // Newest DataDok comes first and DataCzas breaks ties, so the first row is the latest
            // document; family-member forms (ZCNA) never appear.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPZUSDokZglosz where NrEwid=@0 and SyForm<>'ZCNA' order by DataDok desc, DataCzas desc", Par.I(nrEwid));
            return dt.Rows.Count == 0 ? null : DataRow2KPZUSDokZglosz(dt.Rows[0]);
        }

        public bool Dopisz()
        {
            // Null texts are written as empty strings. A null oper is replaced by the current
            // login, so SetUprawnienia must have been called first. dataUrodz may go in as null.
            baza.PolBezW("insert into KPZUSDokZglosz (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15)",
                Par.L(Par.T(syForm), Par.Dt(dataDok), Par.I(nrEwid), Par.I(lpCzR), Par.T(pesel ?? ""), Par.T(nIPZUS ?? ""), Par.T(dokumentZUS ?? ""), Par.T(nazwiskoZUS ?? ""),
                Par.T(imie1ZUS ?? ""), Par.Dt(dataUrodz), Par.T(kodPokrewZUS ?? ""), Par.C(czyUtrzymOsUbezp), Par.C(czyWspolneGospDom), Par.C(kodStNiepelnospr),
                Par.T(oper ?? upr.Login), Par.Dt(dataCzas)));
            // The result is always true, whatever the insert did.
            return true;
        }

        public bool Usun()
        {
            // Deletes by the full key taken from this object's fields, so all four must hold the
            // stored values.
            baza.PolBezW("delete from KPZUSDokZglosz where SyForm=@0 and DataDok=@1 and NrEwid=@2 and LpCzR=@3", Par.L(Par.T(syForm), Par.Dt(dataDok), Par.I(nrEwid), Par.I(lpCzR)));
            return true;
        }
    }

    /// <summary>
    /// Praca osoby w szczególnych warunkach lub o szczególnym charakterze (tabela KPKOPWarunkiSzczegolne): umowa, okres od - do
    /// i kod pracy (wykazu ZUS)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPKOPWarunkiSzczegolne
    {
        /// <summary>
        /// All fields are nullable because DajObiektyWRoku fills only the contract, group, clipped
        /// period and kodZUS and leaves the rest null.
        /// </summary>
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public char? podstDodat;
        public DateTime? odDnia;
        public DateTime? doDnia;
        public string kodZUS;
        public int? rok;
        public string stanowPr;
        public string kodWarunku;
        public int? liczbaDni;
        public string opis;
        public char? metodaObliczDni;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public KPKOPWarunkiSzczegolne()
        {
        }

        /// <summary>Okres pracy w warunkach szczególnych wyliczony z warunku stanowiska</summary>
        public KPKOPWarunkiSzczegolne(int nrEwid, int rok, char podstDodat, DateTime odDnia, string nrUmowy, char typUmowy, DateTime doDnia, string stanowPr,
            string kodWarunku, string kodZUS, int liczbaDni, string opis, char metodaObliczDni, string oper, DateTime dataCzas)
        {
            this.nrEwid = nrEwid; this.rok = rok; this.podstDodat = podstDodat; this.odDnia = odDnia; this.nrUmowy = nrUmowy; this.typUmowy = typUmowy;
            this.doDnia = doDnia; this.stanowPr = stanowPr; this.kodWarunku = kodWarunku; this.kodZUS = kodZUS; this.liczbaDni = liczbaDni; this.opis = opis;
            this.metodaObliczDni = metodaObliczDni; this.oper = oper; this.dataCzas = dataCzas;
        }

        public void Dopisz()
        {
            // Nullable chars are sent as text, and a null char stays null through ?.ToString().
            // kodZUS, stanowPr and kodWarunku become empty strings when null, while opis and oper
            // are passed unchanged.
            baza.PolBezW("insert into KPKOPWarunkiSzczegolne (NrEwid, TypUmowy, NrUmowy, OdDnia, DoDnia, KodZUS, Rok, PodstDodat, StanowPr, KodWarunku, LiczbaDni, Opis, " +
                "MetodaObliczDni, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14)",
                Par.L(Par.I(nrEwid), Par.T(typUmowy?.ToString()), Par.T(nrUmowy), Par.Dt(odDnia), Par.Dt(doDnia), Par.T(kodZUS ?? ""), Par.I(rok),
                    Par.T(podstDodat?.ToString()), Par.T(stanowPr ?? ""), Par.T(kodWarunku ?? ""), Par.I(liczbaDni), Par.T(opis), Par.T(metodaObliczDni?.ToString()),
                    Par.T(oper), Par.Dt(dataCzas)));
        }

        /// <summary>
        /// Usuwa okresy roku zaczęte w miesiącu, wyliczone z warunków stanowisk grupy grupaWar (ich kod warunku jest w słowniku
        /// KPSlWarSzczeg_StanowSl tej grupy)
        /// </summary>
        public static void UsunNaliczenieDlaRokMcZrodloDanych(int rok, int mc, char grupaWar)
        {
            // Removes rows with Rok equal to rok and OdDnia in [first of month, first of next
            // month). AddMonths carries the year, so rok 2024, mc 12 gives 2024-12-01 up to
            // 2025-01-01. Only rows whose KodWarunku belongs to grupaWar are removed.
            baza.PolBezW("delete from KPKOPWarunkiSzczegolne where Rok=@0 and OdDnia>=@1 and OdDnia<@2 and KodWarunku in " +
                "(select Kod from KPSlWarSzczeg_StanowSl where GrupaWar=@3)",
                Par.L(Par.I(rok), Par.Dt(new DateTime(rok, mc, 1)), Par.Dt(new DateTime(rok, mc, 1).AddMonths(1)), Par.T(grupaWar.ToString())));
        }

        /// <summary>Okresy pracy trwające w roku (osoby albo - gdy nrEwid null - wszystkich), okresy przycięte do roku, w kolejności osób i dat; null, gdy ich nie ma</summary>
        public static List<KPKOPWarunkiSzczegolne> DajObiektyWRoku(int? nrEwid, int rok)
        {
            // These year bounds are used both in the query and for clipping the returned periods.
            DateTime od = new DateTime(rok, 1, 1), @do = new DateTime(rok, 12, 31);
            // @0 appears twice, so a null nrEwid switches the person filter off. The left join
            // keeps periods whose contract is missing from KPKUPiC and gives them group 'P'. A
            // null DoDnia counts as open-ended.
            DataTable dt = baza.PolDajDT_DA("select W.NrEwid, W.TypUmowy, W.NrUmowy, isnull(K.PodstDodat, 'P') PodstDodat, W.OdDnia, W.DoDnia, W.KodZUS from KPKOPWarunkiSzczegolne W " +
                "left join KPKUPiC K on K.NrEwid=W.NrEwid and K.TypUmowy=W.TypUmowy and K.NrUmowy=W.NrUmowy where (@0 is null or W.NrEwid=@0) and W.OdDnia<=@2 " +
                "and (W.DoDnia is null or W.DoDnia>=@1) order by W.NrEwid, W.OdDnia", Par.L(Par.I(nrEwid), Par.Dt(od), Par.Dt(@do)));
            // Callers get null, not an empty list, when no period overlaps the year.
            if (dt.Rows.Count == 0)
                return null;
            // Periods are clipped to the year: for rok 2024, a period starting 2023-11-10 with no
            // end becomes 2024-01-01 to 2024-12-31.
            return dt.AsEnumerable().Select(r => new KPKOPWarunkiSzczegolne
            {
                nrEwid = Kol.I(r, "NrEwid"), typUmowy = Kol.C(r, "TypUmowy"), nrUmowy = Kol.T(r, "NrUmowy"), podstDodat = Kol.C(r, "PodstDodat"),
                odDnia = Kol.Dt(r, "OdDnia") < od ? od : Kol.Dt(r, "OdDnia"), doDnia = Kol.Dt(r, "DoDnia") == null || Kol.Dt(r, "DoDnia") > @do ? @do : Kol.Dt(r, "DoDnia"),
                kodZUS = Kol.T(r, "KodZUS") ?? ""
            }).ToList();
        }
    }

    /// <summary>Oświadczenia roczne osoby (tabela KPKOPOswiadczRok): rodzaj ('2' - kod przekroczenia dla RCA), rok, pozycja, treść</summary>
    [Infra.Formy.InitDb()]
    public class KPKOPOswiadczRok
    {
        public int nrEwid;
        public char rodzaj;
        public int rok;
        public int lp;
        public string tekst;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static KPKOPOswiadczRok DajObiekt(int nrEwid, char rodzaj, int rok, int lp)
        {
            DataTable dt = baza.PolDajDT_DA("select Tekst from KPKOPOswiadczRok where NrEwid=@0 and Rodzaj=@1 and Rok=@2 and Lp=@3", Par.L(Par.I(nrEwid), Par.C(rodzaj), Par.I(rok), Par.I(lp)));
            // Only Tekst is read. The key fields are copied from the arguments, and a null text
            // becomes empty.
            return dt.Rows.Count == 0 ? null : new KPKOPOswiadczRok { nrEwid = nrEwid, rodzaj = rodzaj, rok = rok, lp = lp, tekst = Kol.T(dt.Rows[0], "Tekst") ?? "" };
        }

        public static void Dopisz(int nrEwid, char rodzaj, int rok, int lp, string tekst)
        {
            // A plain insert with no existence check.
            baza.PolBezW("insert into KPKOPOswiadczRok (NrEwid, Rodzaj, Rok, Lp, Tekst) values (@0, @1, @2, @3, @4)", Par.L(Par.I(nrEwid), Par.C(rodzaj), Par.I(rok), Par.I(lp), Par.T(tekst)));
        }
    }

    /// <summary>
    /// Limity zatrudnienia osób niepełnosprawnych w miesiącu (tabela KPLimityZUSNiepelnosp), klucz RokMc (100 * rok + miesiąc):
    /// stan zatrudnienia w etatach (rzeczywisty i limit) i wskaźnik zatrudnienia niepełnosprawnych (rzeczywisty i limit)
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPLimityZUSNiepelnosp
    {
        public int rokMc;
        public decimal stanZatrAllEtatyMcReal;
        public decimal stanZatrAllEtatyMcLimit;
        public decimal wskZatrInwalMcReal;
        public decimal wskZatrInwalMcLimit;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// rokMc follows 100 * rok + miesiąc, e.g. 202403 for March 2024.
        /// </summary>
        public static KPLimityZUSNiepelnosp DajObiekt(int rokMc)
        {
            DataTable dt = baza.PolDajDT_DA("select RokMc, StanZatrAllEtatyMcReal, StanZatrAllEtatyMcLimit, WskZatrInwalMcReal, WskZatrInwalMcLimit from KPLimityZUSNiepelnosp where RokMc=@0", Par.I(rokMc));
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            // A missing row gives null, while null columns in a stored row become 0.
            return new KPLimityZUSNiepelnosp
            {
                rokMc = rokMc, stanZatrAllEtatyMcReal = Kol.D(r, "StanZatrAllEtatyMcReal") ?? 0, stanZatrAllEtatyMcLimit = Kol.D(r, "StanZatrAllEtatyMcLimit") ?? 0,
                wskZatrInwalMcReal = Kol.D(r, "WskZatrInwalMcReal") ?? 0, wskZatrInwalMcLimit = Kol.D(r, "WskZatrInwalMcLimit") ?? 0
            };
        }
    }

    /// <summary>
    /// Oświadczenia podatkowe osoby na rok (tabela KPPodatkiOswiadczRok): zaniechanie poboru podatku od - do, ulga dla seniorów
    /// (PIT-0) od - do
    /// </summary>
    [Infra.Formy.InitDb()]
    public class KPPodatkiOswiadczRok
    {
        public int? nrEwid;
        public int? rok;
        public DateTime? dataOdZaniechaniaPodatku;
        public DateTime? dataDoZaniechaniaPodatku;
        public bool? pIT0Senior;
        public DateTime? pIT0SeniorOdDnia;
        public DateTime? pIT0SeniorDoDnia;
        public decimal? kwotaZaniechaniaPodatku;
        /// <summary>
        /// The deduction kinds default to empty strings, also for objects created with new.
        /// </summary>
        public string rodzajOdliczOdPrzych = "", rodzajOdliczOdPodatk = "";
        public decimal? kwotaOdliczOdPrzych, kwotaOdliczOdPodat;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        /// <summary>
        /// Holds the whole select up to the table name; callers append only the where and order
        /// clauses.
        /// </summary>
        private const string Kolumny = "select NrEwid, Rok, DataOdZaniechaniaPodatku, DataDoZaniechaniaPodatku, KwotaZaniechaniaPodatku, PIT0Senior, PIT0SeniorOdDnia, " +
            "PIT0SeniorDoDnia, RodzajOdliczOdPrzych, KwotaOdliczOdPrzych, RodzajOdliczOdPodatk, KwotaOdliczOdPodat from KPPodatkiOswiadczRok";

        public static DataSet DajWszystkoRok(int rok, DataSet ds)
        {
            // Fills the table named KPPodatkiOswiadczRok in ds with every person's statement for
            // the year, ordered by NrEwid. DataRow2KPPodatkiOswiadczRok turns these rows into
            // objects.
            baza.PolDajDS_DA(Kolumny + " where Rok=@0 order by NrEwid", "KPPodatkiOswiadczRok", ds, Par.I(rok));
            return ds;
        }

        public static KPPodatkiOswiadczRok DataRow2KPPodatkiOswiadczRok(DataRow r)
        {
            return new KPPodatkiOswiadczRok
            {
                nrEwid = Kol.I(r, "NrEwid"), rok = Kol.I(r, "Rok"), dataOdZaniechaniaPodatku = Kol.Dt(r, "DataOdZaniechaniaPodatku"),
                dataDoZaniechaniaPodatku = Kol.Dt(r, "DataDoZaniechaniaPodatku"), pIT0Senior = Kol.B(r, "PIT0Senior"), pIT0SeniorOdDnia = Kol.Dt(r, "PIT0SeniorOdDnia"),
                pIT0SeniorDoDnia = Kol.Dt(r, "PIT0SeniorDoDnia"), kwotaZaniechaniaPodatku = Kol.D(r, "KwotaZaniechaniaPodatku"),
                rodzajOdliczOdPrzych = Kol.T(r, "RodzajOdliczOdPrzych") ?? "", kwotaOdliczOdPrzych = Kol.D(r, "KwotaOdliczOdPrzych"),
                rodzajOdliczOdPodatk = Kol.T(r, "RodzajOdliczOdPodatk") ?? "", kwotaOdliczOdPodat = Kol.D(r, "KwotaOdliczOdPodat")
            };
        }

        /// <summary>Oświadczenie osoby na rok; null, gdy go nie ma</summary>
        public static KPPodatkiOswiadczRok DajObiekt(int nrEwid, int rok)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where NrEwid=@0 and Rok=@1", Par.L(Par.I(nrEwid), Par.I(rok)));
            return dt.Rows.Count == 0 ? null : DataRow2KPPodatkiOswiadczRok(dt.Rows[0]);
        }

        public bool Modyfikuj()
        {
            // Updates by NrEwid and Rok and writes only the tax-waiver dates and amount and the
            // PIT-0 fields; deduction kinds and amounts keep their stored values. Nothing is
            // inserted when no row matches.
            baza.PolBezW("update KPPodatkiOswiadczRok set DataOdZaniechaniaPodatku=@2, DataDoZaniechaniaPodatku=@3, PIT0Senior=@4, PIT0SeniorOdDnia=@5, PIT0SeniorDoDnia=@6, " +
                "KwotaZaniechaniaPodatku=@7 where NrEwid=@0 and Rok=@1", Par.L(Par.I(nrEwid), Par.I(rok), Par.Dt(dataOdZaniechaniaPodatku), Par.Dt(dataDoZaniechaniaPodatku),
                Par.B(pIT0Senior), Par.Dt(pIT0SeniorOdDnia), Par.Dt(pIT0SeniorDoDnia), Par.D(kwotaZaniechaniaPodatku)));
            // Returns true whatever number of rows the update touched.
            return true;
        }
    }
}
