/*
 * Reads and writes employee absence records in the KPAbsenc table through static database access,
 * mapping rows onto the public fields of this class. SetBaza and SetUprawnienia must be called
 * first, because every query uses baza and saving uses upr for the operator login. Query methods
 * either map the first matching row with DataRow2KPAbsenc or return raw tables for grids. Dopisz
 * and Modyfikuj write the fields back through Parametry, whose list order fixes the @0 to @21
 * placeholders that both statements use, and Kolumny keeps that same column order for the insert
 * and for the selects.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Absencja pracownika w umowie (tabela KPAbsenc), klucz TypUmowy, NrEwid, NrAbsencji. Absencja z wniosku
    /// e-usługi ma SyDokumentu "EU", NrDokumentu - numer wniosku, WniosekData; akceptację zapisują
    /// WniosekAkceptacja ('T' albo 'N'), WniosekDataAkcept, WniosekOperAkcept.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public partial class KPAbsenc
    {
        public char? typUmowy;
        public int? nrEwid;
        public int? nrAbsencji;
        public string nrUmowy;
        public char? podstDodat;
        public string kodAbsencji;
        public DateTime? dataOd;
        public DateTime? dataDo;
        public decimal? dniKalend;
        public decimal? dniRobocze;
        public string trybUdzielenia;
        public string opis10;
        public char? zawiesza;
        public bool? anulowanie;
        public DateTime? dataAnul;
        public string nrDokumentu;
        public string syDokumentu;
        public char? wniosekAkceptacja;
        public DateTime? wniosekDataAkcept;
        public DateTime? wniosekData;
        public string wniosekOperAkcept;
        public string oper;
        public DateTime? dataCzas;
        /// <summary>Początek ciągu absencji (pierwszy dzień nieprzerwanej niezdolności, do której należy)</summary>
        public DateTime? dCiagAbsencji;

        private static DostepBd baza;
        private static Uprawnienia upr;

        /// <summary>
        /// Shared by all instances and static methods; no query works until this is set.
        /// </summary>
        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        private const string Kolumny = "TypUmowy, NrEwid, NrAbsencji, NrUmowy, PodstDodat, KodAbsencji, DataOd, DataDo, DniKalend, DniRobocze, TrybUdzielenia, Opis10, Zawiesza, Anulowanie, DataAnul, NrDokumentu, SyDokumentu, WniosekAkceptacja, WniosekDataAkcept, WniosekData, WniosekOperAkcept, Oper, DataCzas";

        public static KPAbsenc DajObiekt(char typUmowy, int nrEwid, int nrAbsencji)
        {
            // Only this query also reads DCiagAbsencji, so only here does dCiagAbsencji come from
            // the table rather than from dataOd.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + ", DCiagAbsencji from KPAbsenc where TypUmowy=@0 and NrEwid=@1 and NrAbsencji=@2",
                typUmowy, DbType.AnsiStringFixedLength, 1, nrEwid, DbType.Int32, 4, nrAbsencji, DbType.Int32, 4);
            return dt.Rows.Count > 0 ? DataRow2KPAbsenc(dt.Rows[0]) : null;
        }

        /// <summary>Absencja zapisana z dokumentu (np. wniosku e-usługi "EU" o numerze); null, gdy jej nie ma</summary>
        public static KPAbsenc DajObiektDokumentu(string syDokumentu, string nrDokumentu)
        {
            // If several absences share the document, the first row returned is used.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPAbsenc where SyDokumentu=@0 and NrDokumentu=@1",
                syDokumentu, DbType.AnsiString, syDokumentu.Length, nrDokumentu, DbType.AnsiString, nrDokumentu.Length);
            return dt.Rows.Count > 0 ? DataRow2KPAbsenc(dt.Rows[0]) : null;
        }

        /// <summary>Pierwsza nieanulowana absencja osoby, która zachodzi na okres od-do; null, gdy takiej nie ma</summary>
        public static KPAbsenc DajKolidujaca(int nrEwid, DateTime dataOd, DateTime dataDo)
        {
            // Two periods overlap when each starts on or before the other's end, with both ends
            // inclusive: an absence from the 10th to the 15th collides with a request from the
            // 15th to the 20th. Cancelled absences ('T') are skipped, and ordering by DataOd makes
            // the earliest collision the one returned.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPAbsenc where NrEwid=@0 and DataOd<=@2 and DataDo>=@1 and isnull(Anulowanie, 'N')<>'T' order by DataOd",
                nrEwid, DbType.Int32, 4, dataOd, DbType.DateTime, 8, dataDo, DbType.DateTime, 8);
            return dt.Rows.Count > 0 ? DataRow2KPAbsenc(dt.Rows[0]) : null;
        }

        /// <summary>Kolejny numer absencji osoby w typie umowy</summary>
        public static int DajNastepnyNrAbsencji(char typUmowy, int nrEwid)
        {
            // Max plus one, so a person with numbers 1, 2 and 5 gets 6, and a person with none
            // gets 1.
            return baza.PolDajInt("select isnull(max(NrAbsencji), 0) + 1 from KPAbsenc where TypUmowy=@0 and NrEwid=@1",
                typUmowy, DbType.AnsiStringFixedLength, 1, nrEwid, DbType.Int32, 4);
        }

        /// <summary>Czy kod jest kodem urlopu, o który pracownik wnioskuje (słownik absencji 'A', typ 'W')</summary>
        public static bool CzyKodUrlopuNaWniosek(string kodAbsencji)
        {
            // A null code is searched as an empty string, and the parameter size is at least 1 so
            // that the empty string can be bound.
            return baza.PolDajInt("select count(*) from XSlSkPl where SySlowSkPl='A' and TypSkPl='W' and KodSkl=@0",
                kodAbsencji ?? "", DbType.AnsiString, Math.Max((kodAbsencji ?? "").Length, 1)) > 0;
        }

        /// <summary>Kody absencji (KodSkl, NazwaSkr) słownika 'A' danego typu</summary>
        public static DataTable DajKodyAbsencji(string typSkPl)
        {
            return baza.PolDajDT_DA("select KodSkl, NazwaSkr from XSlSkPl where SySlowSkPl='A' and TypSkPl=@0 order by KodSkl",
                typSkPl, DbType.AnsiString, Math.Max(typSkPl.Length, 1));
        }

        /// <summary>
        /// Trwające lub przyszłe, nieanulowane absencje umowy, do których trzeba dopisać dodatkowe ubezpieczenie ZUS:
        /// urlopy wychowawcze (typ 'Y') i macierzyńskie (typ 'M') słownika absencji
        /// </summary>
        public static DataSet KPKUPIC_Kontrola_NrEwid(int nrEwid, char typUmowy, string nrUmowy)
        {
            DataSet ds = new DataSet();
            // The Replace turns the column list into A.TypUmowy, A.NrEwid and so on, prefixing
            // every name after the first, which gets its prefix from "select A.". DataDo on or
            // after today keeps absences that are still running or have yet to start.
            baza.PolDajDS_DA("select A." + Kolumny.Replace(", ", ", A.") + " from KPAbsenc A join XSlSkPl S on S.SySlowSkPl='A' and S.KodSkl=A.KodAbsencji " +
                "where A.NrEwid=@0 and A.TypUmowy=@1 and A.NrUmowy=@2 and S.TypSkPl in ('Y', 'M') and A.DataDo>=@3 and isnull(A.Anulowanie, 'N')<>'T' order by A.DataOd", "KPAbsenc", ds,
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), DateTime.Today, DbType.DateTime, 8);
            return ds;
        }

        /// <summary>Wnioski e-usługi czekające na akceptację (tabela "KPAbsenc" z nazwiskiem i imieniem osoby)</summary>
        public static DataSet DajWnioskiDoAkceptacji(DataSet ds)
        {
            // A request is waiting when it has a WniosekData, has no decision in WniosekAkceptacja
            // and is not cancelled. The left join keeps requests whose person has no XKOP entry,
            // with empty name fields, and the oldest requests come first.
            baza.PolDajDS_DA("select A.TypUmowy, A.NrEwid, A.NrAbsencji, A.NrUmowy, X.Nazwisko, X.Imie1, A.KodAbsencji, A.DataOd, A.DataDo, A.DniKalend, A.DniRobocze, A.Opis10, A.WniosekData, A.NrDokumentu, A.SyDokumentu " +
                "from KPAbsenc A left join XKOP X on X.SySlow='XKP' and X.NrEwid=A.NrEwid " +
                "where A.WniosekData is not null and A.WniosekAkceptacja is null and isnull(A.Anulowanie, 'N')<>'T' order by A.WniosekData, A.NrEwid, A.DataOd", "KPAbsenc", ds);
            return ds;
        }

        /// <summary>
        /// Absencje osoby do tabeli KPAbsenc zbioru karty pracy (Anulowanie jako znacznik); osoba w tabeli XKOP zbioru
        /// oznaczona jako wczytana
        /// </summary>
        public static void DajWszystkoNrEwid(int nrEwid, Kadry.KPEKP.KPEKPDataSet ds)
        {
            // Anulowanie comes back as 1 for 'T' and 0 for anything else, null included.
            baza.PolDajDS_DA("select TypUmowy, NrEwid, NrAbsencji, NrUmowy, KodAbsencji, DataOd, DataDo, DniKalend, DniRobocze, Opis10, " +
                "case when Anulowanie='T' then 1 else 0 end Anulowanie, DataAnul from KPAbsenc where NrEwid=@0 order by DataOd", "KPAbsenc", ds,
                nrEwid, DbType.Int32, 4);
            // Every XKOP row of this person in the data set gets _Loaded set.
            foreach (Kadry.KPEKP.KPEKPDataSet.XKOPRow r in ds.XKOP.Select("NrEwid = " + nrEwid))
                r._Loaded = true;
        }

        public static KPAbsenc DataRow2KPAbsenc(DataRow r)
        {
            KPAbsenc a = new KPAbsenc();
            // Text columns are trimmed; a one-letter field takes the first character of the
            // trimmed text, and empty text becomes null.
            a.typUmowy = Znak(r, "TypUmowy");
            a.nrEwid = r.IsNull("NrEwid") ? (int?)null : Convert.ToInt32(r["NrEwid"]);
            a.nrAbsencji = r.IsNull("NrAbsencji") ? (int?)null : Convert.ToInt32(r["NrAbsencji"]);
            a.nrUmowy = Tekst(r, "NrUmowy");
            a.podstDodat = Znak(r, "PodstDodat");
            a.kodAbsencji = Tekst(r, "KodAbsencji");
            a.dataOd = Data(r, "DataOd");
            a.dataDo = Data(r, "DataDo");
            a.dniKalend = Liczba(r, "DniKalend");
            a.dniRobocze = Liczba(r, "DniRobocze");
            a.trybUdzielenia = Tekst(r, "TrybUdzielenia");
            a.opis10 = Tekst(r, "Opis10");
            a.zawiesza = Znak(r, "Zawiesza");
            // True only for 'T'; any other letter gives false, and a missing or null column gives
            // null.
            a.anulowanie = Znak(r, "Anulowanie") == null ? (bool?)null : Znak(r, "Anulowanie") == 'T';
            // Falls back to dataOd when the query did not select DCiagAbsencji, as in every query
            // here except DajObiekt.
            a.dCiagAbsencji = Data(r, "DCiagAbsencji") ?? a.dataOd;
            a.dataAnul = Data(r, "DataAnul");
            a.nrDokumentu = Tekst(r, "NrDokumentu");
            a.syDokumentu = Tekst(r, "SyDokumentu");
            a.wniosekAkceptacja = Znak(r, "WniosekAkceptacja");
            a.wniosekDataAkcept = Data(r, "WniosekDataAkcept");
            a.wniosekData = Data(r, "WniosekData");
            a.wniosekOperAkcept = Tekst(r, "WniosekOperAkcept");
            a.oper = Tekst(r, "Oper");
            a.dataCzas = Data(r, "DataCzas");
            // These columns are not in Kolumny, so for rows from the queries here Jest finds no
            // such column and these fields stay null.
            a.godzinowa = Jest(r, "Godzinowa") ? Convert.ToBoolean(r["Godzinowa"]) : (bool?)null;
            a.godzRobocze = Liczba(r, "GodzRobocze");
            a.godzRozpocz = Data(r, "GodzRozpocz");
            a.godzZakoncz = Data(r, "GodzZakoncz");
            // An empty or missing RodzGodz gives null; otherwise KPEnumParser maps the text.
            a.rodzGodz = string.IsNullOrEmpty(Tekst(r, "RodzGodz")) ? (Infra.XInfra.XKP.StrukturyDanychKP.RodzajGodzinPracyEnum?)null
                : Infra.XInfra.XKP.KPEnumParser.DajRodzajGodzinPracy(Tekst(r, "RodzGodz"));
            return a;
        }

        /// <summary>
        /// A column missing from the row's table counts the same as a null value, which lets one
        /// mapper serve queries with different column lists.
        /// </summary>
        static bool Jest(DataRow r, string k) => r.Table.Columns.Contains(k) && !r.IsNull(k);
        static string Tekst(DataRow r, string k) => Jest(r, k) ? r[k].ToString().Trim() : null;
        static char? Znak(DataRow r, string k) { string s = Tekst(r, k); return string.IsNullOrEmpty(s) ? (char?)null : s[0]; }
        static DateTime? Data(DataRow r, string k) => Jest(r, k) ? Convert.ToDateTime(r[k]) : (DateTime?)null;
        static decimal? Liczba(DataRow r, string k) => Jest(r, k) ? Convert.ToDecimal(r[k]) : (decimal?)null;

        private object[] Parametry()
        {
            // Each value is followed by its DbType and size, and a null string gets size 1 because
            // its length cannot be taken. The position of each triple gives the placeholder
            // number, from @0 for TypUmowy to @21 for the login. Anulowanie is written back as 'T'
            // or 'N', the reverse of the mapping in DataRow2KPAbsenc.
            return new object[] {
                (object)typUmowy ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                (object)nrEwid ?? DBNull.Value, DbType.Int32, 4,
                (object)nrAbsencji ?? DBNull.Value, DbType.Int32, 4,
                (object)nrUmowy ?? DBNull.Value, DbType.AnsiString, nrUmowy == null ? 1 : nrUmowy.Length,
                (object)podstDodat ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                (object)kodAbsencji ?? DBNull.Value, DbType.AnsiString, kodAbsencji == null ? 1 : kodAbsencji.Length,
                (object)dataOd ?? DBNull.Value, DbType.DateTime, 8,
                (object)dataDo ?? DBNull.Value, DbType.DateTime, 8,
                (object)dniKalend ?? DBNull.Value, DbType.Decimal, 9,
                (object)dniRobocze ?? DBNull.Value, DbType.Decimal, 9,
                (object)trybUdzielenia ?? DBNull.Value, DbType.AnsiString, trybUdzielenia == null ? 1 : trybUdzielenia.Length,
                (object)opis10 ?? DBNull.Value, DbType.AnsiString, opis10 == null ? 1 : opis10.Length,
                (object)zawiesza ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                anulowanie == null ? DBNull.Value : (object)(anulowanie.Value ? "T" : "N"), DbType.AnsiStringFixedLength, 1,
                (object)dataAnul ?? DBNull.Value, DbType.DateTime, 8,
                (object)nrDokumentu ?? DBNull.Value, DbType.AnsiString, nrDokumentu == null ? 1 : nrDokumentu.Length,
                (object)syDokumentu ?? DBNull.Value, DbType.AnsiString, syDokumentu == null ? 1 : syDokumentu.Length,
                (object)wniosekAkceptacja ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                (object)wniosekDataAkcept ?? DBNull.Value, DbType.DateTime, 8,
                (object)wniosekData ?? DBNull.Value, DbType.DateTime, 8,
                (object)wniosekOperAkcept ?? DBNull.Value, DbType.AnsiString, wniosekOperAkcept == null ? 1 : wniosekOperAkcept.Length,
                upr.Login, DbType.AnsiString, upr.Login.Length };
        }

        public bool Dopisz()
        {
            // All 22 parameters are bound; the operator login goes to Oper, and the database clock
            // sets DataCzas.
            baza.PolBezW("insert into KPAbsenc (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, getdate())", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // The key, @0 to @2, only selects the row and is never changed; every other column is
            // overwritten, including those left null in the object.
            baza.PolBezW("update KPAbsenc set NrUmowy=@3, PodstDodat=@4, KodAbsencji=@5, DataOd=@6, DataDo=@7, DniKalend=@8, DniRobocze=@9, TrybUdzielenia=@10, Opis10=@11, Zawiesza=@12, Anulowanie=@13, DataAnul=@14, NrDokumentu=@15, SyDokumentu=@16, WniosekAkceptacja=@17, WniosekDataAkcept=@18, WniosekData=@19, WniosekOperAkcept=@20, Oper=@21, DataCzas=getdate() where TypUmowy=@0 and NrEwid=@1 and NrAbsencji=@2", Parametry());
            return true;
        }
    }
}
