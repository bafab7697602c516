/*
 * Defines how the foreign documents of a group are posted to FK, and records the documents
 * themselves. Three definition tables (registers and schemes, amounts, and Info fields) share one
 * key of period, group, subgroup and start date OdDnia, whose where clause and parameters come
 * from DefGrupyObcej. A definition takes effect from its OdDnia, so lookups for a given day take
 * the newest row with OdDnia on or before it. XIDokNagDoD keeps posted and waiting documents under
 * a nine-column key, where an empty DowodNr marks a document not yet posted. XTabKonwXNagObEw maps
 * foreign dictionary symbols to program dictionaries, and every class needs SetBaza and
 * SetUprawnienia called before use.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Wspólne zapytania definicji grupy dokumentów obcych (klucz: okres, grupa, podgrupa, od dnia)</summary>
    internal static class DefGrupyObcej
    {
        internal const string KluczGrupy = " where OkresO = @0 and GrupaDokRodzSystemu = @1 and PodgrupaNrSystemu = @2";

        internal static object[] ParGrupy(int? okresO, char? grupa, char? podgrupa, params object[][] dalsze)
        {
            // Extra parameters go after the three key values, so they become @3, @4 and so on. For
            // example, ParGrupy(o, g, p, Par.Dt(d), Par.I(5)) binds d to @3 and 5 to @4; with no
            // extras only the three key parameters are produced.
            object[][] p = new object[3 + dalsze.Length][];
            p[0] = Par.I(okresO); p[1] = Par.C(grupa); p[2] = Par.C(podgrupa);
            Array.Copy(dalsze, 0, p, 3, dalsze.Length);
            return Par.L(p);
        }

        internal static DataSet DajDlaGrupy(DostepBd baza, string tabela, XIDokObceGrupy grupa, DataSet ds, string warunek = "")
        {
            // warunek is appended after the date condition, so it must start with " and" or "
            // order by". The rows fill the table of that name in ds, and ds is returned.
            baza.PolDajDS_DA("select * from " + tabela + KluczGrupy + " and OdDnia = @3" + warunek, tabela, ds,
                ParGrupy(grupa.okresO, grupa.grupaDokRodzSystemu, grupa.podgrupaNrSystemu, Par.Dt(grupa.odDnia)));
            return ds;
        }

        internal static DataSet DajOkresu(DostepBd baza, string tabela, int okresO, DataSet ds)
        {
            // Every row of the period, across all groups, subgroups and start dates.
            baza.PolDajDS_DA("select * from " + tabela + " where OkresO = @0", tabela, ds, Par.I(okresO));
            return ds;
        }
    }

    /// <summary>
    /// Rejestr i schemat dekretacji FK dokumentów obcych grupy (tabela XIDokObceRejestrySchematy): wg Info1..Info3 dokumentu
    /// (tyle, ile mówi poziom dekretacji grupy) symbol rejestru FK i schematu
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokObceRejestrySchematy
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public char? grupaDokRodzSystemu;
        public char? podgrupaNrSystemu;
        public DateTime? odDnia;
        public string info1;
        public string info2;
        public string info3;
        public string syRejestruFK;
        public string sySchematu;
        public string oper;
        public DateTime? dataCzas;

        const string Tabela = "XIDokObceRejestrySchematy";

        public XIDokObceRejestrySchematy() { }

        public XIDokObceRejestrySchematy(int? okresO, char? grupaDokRodzSystemu, char? podgrupaNrSystemu, DateTime? odDnia, string info1, string info2, string info3,
            string syRejestruFK, string sySchematu, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO; this.grupaDokRodzSystemu = grupaDokRodzSystemu; this.podgrupaNrSystemu = podgrupaNrSystemu; this.odDnia = odDnia;
            this.info1 = info1; this.info2 = info2; this.info3 = info3; this.syRejestruFK = syRejestruFK; this.sySchematu = sySchematu;
            this.oper = oper; this.dataCzas = dataCzas;
        }

        public static XIDokObceRejestrySchematy DataRow2XIDokObceRejestrySchematy(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokObceRejestrySchematy>(dr);
        }

        static XIDokObceRejestrySchematy Pierwszy(string sql, object[] p)
        {
            // Only the first row is used, so every query passed here must order its rows to put
            // the wanted one first.
            DataTable dt = baza.PolDajDT_DA(sql, p);
            return dt.Rows.Count > 0 ? DataRow2XIDokObceRejestrySchematy(dt.Rows[0]) : null;
        }

        /// <summary>Wiersz definicji grupy (od dnia) dla Info1 (i Info2, Info3, gdy podane) albo null</summary>
        public static XIDokObceRejestrySchematy DajObiekt(int okresO, char? grupa, char? podgrupa, DateTime? odDnia, string info1, string info2 = "", string info3 = "")
        {
            // Info values are compared exactly: null becomes '' and the defaults are ''. A call
            // with only info1 therefore finds the row whose Info2 and Info3 are empty, not a row
            // with any Info2 or Info3.
            return Pierwszy("select * from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia = @3 and Info1 = @4 and Info2 = @5 and Info3 = @6",
                DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(odDnia), Par.T(info1 ?? ""), Par.T(info2 ?? ""), Par.T(info3 ?? "")));
        }

        public static bool CzyIstnieje(int okresO, char? grupa, char? podgrupa, DateTime? odDnia, string info1, string info2 = "", string info3 = "")
        {
            return DajObiekt(okresO, grupa, podgrupa, odDnia, info1, info2, info3) != null;
        }

        /// <summary>Wiersz z najnowszej definicji grupy sprzed dnia (włącznie) dla Info1..Info3 albo null</summary>
        public static XIDokObceRejestrySchematy DajObiektPrzedData(int? okresO, char? grupa, char? podgrupa, DateTime dzien, string info1, string info2 = "", string info3 = "")
        {
            // Ordering by OdDnia descending puts the newest definition not later than dzien first.
            // For example, with definitions starting on the 1st and the 20th of a month, dzien on
            // the 15th picks the 1st's row, and a day before the 1st gives null. Unlike DajObiekt,
            // the Info values are trimmed here.
            return Pierwszy("select * from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia <= @3 and Info1 = @4 and Info2 = @5 and Info3 = @6 order by OdDnia desc",
                DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(dzien), Par.T((info1 ?? "").Trim()), Par.T((info2 ?? "").Trim()), Par.T((info3 ?? "").Trim())));
        }

        /// <summary>Wiersze grupy (wszystkich dat) bez rejestru albo bez schematu</summary>
        public static DataSet DajPusteSyRejPusteSySchemWOkresieGrupaPodgrupa(int okresO, char grupa, char podgrupa, DataSet ds)
        {
            // coalesce counts null and '' alike as a missing register or scheme.
            baza.PolDajDS_DA("select * from " + Tabela + DefGrupyObcej.KluczGrupy + " and (coalesce(SyRejestruFK, '') = '' or coalesce(SySchematu, '') = '') " +
                "order by OdDnia, Info1, Info2, Info3", Tabela, ds, DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa));
            return ds;
        }

        /// <summary>Wiersze definicji grupy; tylkoNowe: tylko te bez rejestru albo bez schematu</summary>
        public static DataSet DajWszystkoDlaGrupy(XIDokObceGrupy grupa, DataSet ds, bool tylkoNowe = false)
        {
            // The optional filter comes before the ordering because DajDlaGrupy appends the whole
            // string after the date condition.
            return DefGrupyObcej.DajDlaGrupy(baza, Tabela, grupa, ds,
                (tylkoNowe ? " and (coalesce(SyRejestruFK, '') = '' or coalesce(SySchematu, '') = '')" : "") + " order by Info1, Info2, Info3");
        }

        public static DataSet DajWszystkoWOkresie(int okresO, DataSet ds) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        /// <summary>
        /// The same query as DajWszystkoWOkresie, with the arguments in the other order.
        /// </summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        public bool Dopisz()
        {
            // Stamps the operator and the time, overwriting any value the caller set.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // Empty strings rather than null keep the row findable, since every lookup compares
            // missing Info1..Info3 values as ''.
            info1 = info1 ?? ""; info2 = info2 ?? ""; info3 = info3 ?? "";
            Rekord.Dopisz(baza, Tabela, this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The listed field names are the key columns, the same ones Usun deletes by, so all
            // seven must match the stored row.
            Rekord.Modyfikuj(baza, Tabela, this, "okresO", "grupaDokRodzSystemu", "podgrupaNrSystemu", "odDnia", "info1", "info2", "info3");
            return true;
        }

        public bool Usun()
        {
            // Deletes the one row under the full key, with null Info values matched as ''.
            baza.PolBezW("delete from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia = @3 and Info1 = @4 and Info2 = @5 and Info3 = @6",
                DefGrupyObcej.ParGrupy(okresO, grupaDokRodzSystemu, podgrupaNrSystemu, Par.Dt(odDnia), Par.T(info1 ?? ""), Par.T(info2 ?? ""), Par.T(info3 ?? "")));
            return true;
        }
    }

    /// <summary>
    /// Kwoty dokumentów obcych grupy do dekretacji (tabela XIDokObceKwoty): nagłówka ('N': 100 brutto, 101.. netto, 201.. VAT)
    /// albo pozycji ('P': Kwota1..Kwota11), z opisem, kwotą (symbolem) do dekretacji FK, klasyfikacją i pozycją ewidencji VAT
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokObceKwoty
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public char? grupaDokRodzSystemu;
        public char? podgrupaNrSystemu;
        public DateTime? odDnia;
        public char? naglCzyPozycja;
        public int? nrKwoty;
        public string opisKwoty;
        public string kwotaDoDekretacjiFK;
        public string syKlasyfikacjiKwotyFK;
        public string pozEwVat;
        public string oper;
        public DateTime? dataCzas;

        const string Tabela = "XIDokObceKwoty";

        public static XIDokObceKwoty DataRow2XIDokObceKwoty(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokObceKwoty>(dr);
        }

        /// <summary>Kwota z najnowszej definicji grupy sprzed dnia (włącznie) albo null</summary>
        public static XIDokObceKwoty DajObiektMaxOdDnia(int? okresO, char? grupa, char? podgrupa, DateTime dzien, char naglCzyPozycja, int nrKwoty)
        {
            // As in DajObiektPrzedData, the descending order puts the newest definition with
            // OdDnia not after dzien first; no such definition gives null.
            DataTable dt = baza.PolDajDT_DA("select * from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia <= @3 and NaglCzyPozycja = @4 and NrKwoty = @5 order by OdDnia desc",
                DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(dzien), Par.C(naglCzyPozycja), Par.I(nrKwoty)));
            return dt.Rows.Count > 0 ? DataRow2XIDokObceKwoty(dt.Rows[0]) : null;
        }

        public static DataSet DajWszystkoDlaGrupy(XIDokObceGrupy grupa, DataSet ds)
        {
            // Header rows ('N') sort before item rows ('P'), and each kind is ordered by amount
            // number.
            return DefGrupyObcej.DajDlaGrupy(baza, Tabela, grupa, ds, " order by NaglCzyPozycja, NrKwoty");
        }

        public static DataSet DajWszystkoWOkresie(int okresO, DataSet ds) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, Tabela, this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // Six key fields, NaglCzyPozycja and NrKwoty included, matching those Usun deletes by.
            Rekord.Modyfikuj(baza, Tabela, this, "okresO", "grupaDokRodzSystemu", "podgrupaNrSystemu", "odDnia", "naglCzyPozycja", "nrKwoty");
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia = @3 and NaglCzyPozycja = @4 and NrKwoty = @5",
                DefGrupyObcej.ParGrupy(okresO, grupaDokRodzSystemu, podgrupaNrSystemu, Par.Dt(odDnia), Par.C(naglCzyPozycja), Par.I(nrKwoty)));
            return true;
        }
    }

    /// <summary>
    /// Obiekty (pola Info1..Info6) dokumentów obcych grupy (tabela XIDokObceObiekty): numer i opis pola, słownik, którego
    /// symbolem jest pole; czyRejFK: pole niesie rejestr FK, czyDokFK: dokument FK
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokObceObiekty
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public char? grupaDokRodzSystemu;
        public char? podgrupaNrSystemu;
        public DateTime? odDnia;
        public int? nrPolaInfo;
        public string opisPolaInfo;
        public string sySlow;
        public bool? czyRejFK;
        public bool? czyDokFK;
        public bool? czyJestSlownikiemInnymNiz;
        public string oper;
        public DateTime? dataCzas;

        const string Tabela = "XIDokObceObiekty";

        public static XIDokObceObiekty DataRow2XIDokObceObiekty(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokObceObiekty>(dr);
        }

        static XIDokObceObiekty Pierwszy(string warunek, object[] p)
        {
            // Unlike the Pierwszy above, the caller passes only the extra condition; the table and
            // the group key are added here.
            DataTable dt = baza.PolDajDT_DA("select * from " + Tabela + DefGrupyObcej.KluczGrupy + warunek, p);
            return dt.Rows.Count > 0 ? DataRow2XIDokObceObiekty(dt.Rows[0]) : null;
        }

        /// <summary>Pole definicji grupy (od dnia), które niesie dokument FK (czyDokFK) albo null</summary>
        public static XIDokObceObiekty DajObiekt(int okresO, char? grupa, char? podgrupa, DateTime? odDnia, bool czyDokFK)
        {
            // coalesce counts a null CzyDokFK as false, so with czyDokFK false this returns the
            // lowest-numbered field that does not carry the FK document.
            return Pierwszy(" and OdDnia = @3 and coalesce(CzyDokFK, false) = @4 order by NrPolaInfo",
                DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(odDnia), Par.B(czyDokFK)));
        }

        /// <summary>Pole niosące rejestr FK z definicji grupy od dnia (i późniejszych) albo null</summary>
        public static XIDokObceObiekty DajObiektDataZmianyWiekszaOdCzyRejFKTrue(int? okresO, char? grupa, char? podgrupa, DateTime? odDnia)
        {
            // Looks forward: it takes the earliest definition on or after odDnia, lowest field
            // number first. Rows with a null CzyRejFK are not matched.
            return Pierwszy(" and OdDnia >= @3 and CzyRejFK = true order by OdDnia, NrPolaInfo", DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(odDnia)));
        }

        /// <summary>Pole o numerze z najnowszej definicji grupy sprzed dnia (włącznie) albo null</summary>
        public static XIDokObceObiekty DajObiektDataZmianyWiekszaRownaOd(int? okresO, char? grupa, char? podgrupa, DateTime? dzien, int nrPolaInfo)
        {
            // Looks back: it takes the newest definition not after dzien that has this field
            // number.
            return Pierwszy(" and OdDnia <= @3 and NrPolaInfo = @4 order by OdDnia desc", DefGrupyObcej.ParGrupy(okresO, grupa, podgrupa, Par.Dt(dzien), Par.I(nrPolaInfo)));
        }

        public static DataSet DajWszystkoDlaGrupy(XIDokObceGrupy grupa, DataSet ds)
        {
            return DefGrupyObcej.DajDlaGrupy(baza, Tabela, grupa, ds, " order by NrPolaInfo");
        }

        public static DataSet DajWszystkoWOkresie(int okresO, DataSet ds) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO) => DefGrupyObcej.DajOkresu(baza, Tabela, okresO, ds);

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, Tabela, this);
            return true;
        }

        public bool Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Modyfikuj(baza, Tabela, this, "okresO", "grupaDokRodzSystemu", "podgrupaNrSystemu", "odDnia", "nrPolaInfo");
            // Five key fields, the same ones Usun deletes by.
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from " + Tabela + DefGrupyObcej.KluczGrupy + " and OdDnia = @3 and NrPolaInfo = @4",
                DefGrupyObcej.ParGrupy(okresO, grupaDokRodzSystemu, podgrupaNrSystemu, Par.Dt(odDnia), Par.I(nrPolaInfo)));
            return true;
        }
    }

    /// <summary>
    /// Dokument obcy zadekretowany albo czekający na dekretację (tabela XIDokNagDoD): okres, rok i miesiąc, symbol dokumentu
    /// (grupa i podgrupa), rejestr, numer dokumentu, numer dowodu FK (pusty: niezadekretowany), słownik i analityka kontrahenta
    /// </summary>
    [InitDb, InitUpr]
    public class XIDokNagDoD
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? okresO;
        public int? rok;
        public int? mies;
        public string syDokumentu;
        public string syRejestru;
        public string dokNr;
        public string dowodNr;
        public DateTime? dataDok;
        public string opisDok;
        public string sySlow;
        public string analityka;
        public string operOtw;
        public DateTime? dataOtw;
        public string oper;
        public DateTime? dataCzas;

        const string Tabela = "XIDokNagDoD";

        public XIDokNagDoD() { }

        public XIDokNagDoD(int? okresO, int rok, int mies, string syDokumentu, string syRejestru, string dokNr, string dowodNr, DateTime? dataDok, string opisDok,
            string sySlow, string analityka, string operOtw, DateTime? dataOtw, string oper, DateTime? dataCzas)
        {
            // The key parts syRejestru, dowodNr, sySlow and analityka turn null into '', as
            // ParKlucza does, so an object built here matches its row on lookup.
            this.okresO = okresO; this.rok = rok; this.mies = mies; this.syDokumentu = syDokumentu; this.syRejestru = syRejestru ?? ""; this.dokNr = dokNr;
            this.dowodNr = dowodNr ?? ""; this.dataDok = dataDok; this.opisDok = opisDok; this.sySlow = sySlow ?? ""; this.analityka = analityka ?? "";
            this.operOtw = operOtw; this.dataOtw = dataOtw; this.oper = oper; this.dataCzas = dataCzas;
        }
        const string Klucz = " where OkresO = @0 and Rok = @1 and Mies = @2 and SyDokumentu = @3 and SyRejestru = @4 and DokNr = @5 and DowodNr = @6 and SySlow = @7 and Analityka = @8";

        static object[] ParKlucza(int? okresO, int? rok, int? mies, string syDokumentu, string syRejestru, string dokNr, string dowodNr, string sySlow, string analityka)
        {
            // Every text key part maps null to '', so null and '' address the same row.
            return Par.L(Par.I(okresO), Par.I(rok), Par.I(mies), Par.T(syDokumentu ?? ""), Par.T(syRejestru ?? ""), Par.T(dokNr ?? ""), Par.T(dowodNr ?? ""),
                Par.T(sySlow ?? ""), Par.T(analityka ?? ""));
        }

        public static XIDokNagDoD DataRow2XIDokNagDoD(DataRow dr)
        {
            return Rekord.ZWiersza<XIDokNagDoD>(dr);
        }

        /// <summary>Dokumenty miesiąca o symbolu dokumentu; niezadekretowane: tylko bez numeru dowodu</summary>
        public static DataSet DajWszystkoRokMc(int? okresO, int rok, int mies, string syDokumentu, DataSet ds, bool niezadekretowane = false)
        {
            // Adds the group (first character of SyDokumentu) and the subgroup (second character)
            // as columns, so 'AB' gives 'A' and 'B', and repeats DowodNr as Status. With
            // niezadekretowane set, only rows with an empty DowodNr are returned.
            baza.PolDajDS_DA("select n.*, substring(n.SyDokumentu, 1, 1) as GrupaDokRodzSystemu, substring(n.SyDokumentu, 2, 1) as PodgrupaNrSystemu, n.DowodNr as Status " +
                "from XIDokNagDoD n where n.OkresO = @0 and n.Rok = @1 and n.Mies = @2 and n.SyDokumentu = @3" + (niezadekretowane ? " and n.DowodNr = ''" : "") +
                " order by n.DokNr", Tabela, ds, Par.L(Par.I(okresO), Par.I(rok), Par.I(mies), Par.T(syDokumentu)));
            return ds;
        }

        /// <summary>Dokumenty roku o symbolu dokumentu, dniu dokumentu i numerze dowodu (tabela XIDokNagDoD zbioru)</summary>
        public static DataSet DajWszystkoRokSyDokumentuDokDtWysDowodNr(int rok, string syDokumentu, DateTime dataDok, string dowodNr, DataSet ds)
        {
            // Compares only the date part, so a document dated at any time that day matches; a
            // null dowodNr looks for documents without a document number.
            baza.PolDajDS_DA("select * from XIDokNagDoD where Rok = @0 and SyDokumentu = @1 and cast(DataDok as date) = @2 and DowodNr = @3 order by DokNr", Tabela, ds,
                Par.L(Par.I(rok), Par.T(syDokumentu), Par.Dt(dataDok.Date), Par.T(dowodNr ?? "")));
            return ds;
        }

        public static bool CzyIstnieje(int? okresO, int rok, int mies, string syDokumentu, string syRejestru, string dokNr, string dowodNr, string sySlow, string analityka)
        {
            // Counts rows over the full key and returns true when at least one matches.
            return baza.PolDajInt("select count(*) from " + Tabela + Klucz, ParKlucza(okresO, rok, mies, syDokumentu, syRejestru, dokNr, dowodNr, sySlow, analityka)) > 0;
        }

        /// <summary>Zmienia analitykę kontrahenta dokumentu</summary>
        public static void ZmienAnalityke(int? okresO, int rok, int mies, string syDokumentu, string syRejestru, string dokNr, string dowodNr, string sySlow,
            string analityka, string nowaAnalityka)
        {
            object[] p = ParKlucza(okresO, rok, mies, syDokumentu, syRejestru, dokNr, dowodNr, sySlow, analityka);
            // Each parameter built by Par takes three slots, as the copy lengths show, so one more
            // parameter needs three more slots; it becomes @9, right after the nine key
            // parameters.
            object[] wszystkie = new object[p.Length + 3];
            Array.Copy(p, wszystkie, p.Length);
            Array.Copy(Par.T(nowaAnalityka ?? ""), 0, wszystkie, p.Length, 3);
            // The old analytic value is still in the key, so the row is found by it and then given
            // the new one.
            baza.PolBezW("update " + Tabela + " set Analityka = @9" + Klucz, wszystkie);
        }

        public bool Dopisz()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, Tabela, this);
            return true;
        }

        /// <summary>Zapisuje dokument pod kluczem, w którym numer dowodu był dotąd dowodNrPoprzedni</summary>
        public bool Modyfikuj(string dowodNrPoprzedni)
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // The key uses dowodNrPoprzedni, so the row is found under its old document number
            // while DowodNr is set to the current one. For example, a document found with '' gets
            // its new number stored.
            object[] p = ParKlucza(okresO, rok, mies, syDokumentu, syRejestru, dokNr, dowodNrPoprzedni, sySlow, analityka);
            object[] wszystkie = new object[p.Length + 9];
            Array.Copy(p, wszystkie, p.Length);
            // Three new values take nine slots and bind as @9 DowodNr, @10 Oper and @11 DataCzas.
            Array.Copy(Par.L(Par.T(dowodNr ?? ""), Par.T(oper), Par.Dt(dataCzas)), 0, wszystkie, p.Length, 9);
            // True whenever PolBezW returns zero or more, so a key that matches no row also yields
            // true.
            return baza.PolBezW("update " + Tabela + " set DowodNr = @9, Oper = @10, DataCzas = @11" + Klucz, wszystkie) >= 0;
        }

        public bool Modyfikuj()
        {
            // With the current number passed as the old one, DowodNr keeps its value and only Oper
            // and DataCzas change.
            return Modyfikuj(dowodNr);
        }

        public bool Usun()
        {
            // Removes the row only if all nine key values still match the stored ones.
            baza.PolBezW("delete from " + Tabela + Klucz, ParKlucza(okresO, rok, mies, syDokumentu, syRejestru, dokNr, dowodNr, sySlow, analityka));
            return true;
        }
    }
}

namespace Infra.XInfra
{
    /// <summary>
    /// Konwersja symbolu słownika obcego systemu (We) na słownik analityk programu (Wy, np. słownik kontrahentów XSLKTH)
    /// (tabela XTabKonwXNagObEw)
    /// </summary>
    [InitDb, InitUpr]
    public class XTabKonwXNagObEw
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string sySlowWe;
        public string naSlowWe;
        public char? typSlowWe;
        public string opisWe;
        public string sySlowWy;
        public char? typSlowWy;
        public string tabelaWy;
        public string opisWy;
        public string oper;
        public DateTime? dataCzas;

        public XTabKonwXNagObEw() { }

        /// <summary>
        /// Leaves oper and dataCzas unset; Dopisz fills them.
        /// </summary>
        public XTabKonwXNagObEw(string sySlowWe, string naSlowWe, char typSlowWe, string opisWe, string sySlowWy, char typSlowWy, string tabelaWy, string opisWy)
        {
            this.sySlowWe = sySlowWe; this.naSlowWe = naSlowWe; this.typSlowWe = typSlowWe; this.opisWe = opisWe;
            this.sySlowWy = sySlowWy; this.typSlowWy = typSlowWy; this.tabelaWy = tabelaWy; this.opisWy = opisWy;
        }

        /// <summary>Wszystkie konwersje, do tabeli XTabKonwXNagObEw zbioru</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select * from XTabKonwXNagObEw order by SySlowWe", "XTabKonwXNagObEw", ds);
            return ds;
        }

        /// <summary>Konwersja symbolu obcego albo null</summary>
        public static XTabKonwXNagObEw DajObiekt_SySlowWe(string sySlowWe)
        {
            // Only the first matching row is used; no match gives null.
            DataTable dt = baza.PolDajDT_DA("select * from XTabKonwXNagObEw where SySlowWe = @0", Par.T(sySlowWe));
            return dt.Rows.Count > 0 ? Rekord.ZWiersza<XTabKonwXNagObEw>(dt.Rows[0]) : null;
        }

        public bool Dopisz()
        {
            // Stamps the operator and the time before the insert.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            Rekord.Dopisz(baza, "XTabKonwXNagObEw", this);
            return true;
        }
    }
}
