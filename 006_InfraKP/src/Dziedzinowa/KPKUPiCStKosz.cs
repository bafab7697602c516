/*
 * Reads and writes the cost assignments of employment contracts in table KPKUPiCStKosz, each valid
 * from its DataZmiany until the next change for the same contract. DajUmowySTKosz lists contracts
 * from KPKUPiC with the assignment and organisational unit in force on a given day. Daj loads one
 * assignment from the contract key plus a date condition supplied by DajObiekt and both
 * DajObiektNajstarszyDoDaty variants. Dopisz and Modyfikuj share the array built by Parametry.
 * SetBaza must run before any query, and SetUprawnienia before Dopisz or Modyfikuj, because both
 * read upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Przydział umowy do kosztów od dnia (tabela KPKUPiCStKosz), klucz NrEwid, TypUmowy, NrUmowy, DataZmiany: zakład,
    /// stanowisko kosztów, konto kosztów i zlecenie. W dniu obowiązuje przydział o najpóźniejszej DataZmiany nie
    /// późniejszej niż ten dzień.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPKUPiCStKosz
    {
        public int? nrEwid;
        public char? typUmowy;
        public string nrUmowy;
        public DateTime? dataZmiany;
        public string syZak;
        public string syStan;
        public string kontoKosztow;
        public string syZlec;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        /// <summary>
        /// Umowy z przydziałem do kosztów obowiązującym w dniu (tabela KPKUPiCStKosz; bez przydziału kolumny kosztów
        /// puste) i komórką organizacyjną z ostatniej zmiany umowy do tego dnia. wszystkie: także umowy, które
        /// w tym dniu nie trwają; tylkoTypUmowy1: tylko umowy o pracę; tylkoBrakujace: tylko umowy bez przydziału.
        /// </summary>
        public static DataSet DajUmowySTKosz(DataSet ds, DateTime dataZmiany, bool tylkoTypUmowy1, bool tylkoBrakujace, bool wszystkie)
        {
            // @0 is the day. The Komorka subquery and the join to S each pick the row with the
            // largest DataZmiany not after @0, so a change dated after the day is ignored. The
            // flags arrive as 0/1 ints, and @1=0, @2=0 or @3=1 switches its filter off. A contract
            // is running when DataUmowyOd is not after the day and its end is empty or not before
            // the day; the end is DataZakoncz if set, otherwise DataUmowyDo. So a DataZakoncz
            // earlier than the day excludes the contract even when DataUmowyDo is later.
            string sql = @"SELECT K.NrEwid, K.TypUmowy, K.NrUmowy, X.Nazwisko, X.Imie1, K.PodstDodat, K.DataUmowyOd, K.DataUmowyDo, K.DataZakoncz,
    isnull((SELECT H.Komorka FROM KPKHP H WHERE H.NrEwid = K.NrEwid AND H.TypUmowy = K.TypUmowy AND H.NrUmowy = K.NrUmowy
        AND H.DataZmiany = (SELECT max(H2.DataZmiany) FROM KPKHP H2 WHERE H2.NrEwid = K.NrEwid AND H2.TypUmowy = K.TypUmowy AND H2.NrUmowy = K.NrUmowy AND H2.DataZmiany <= @0)), '') Komorka,
    S.DataZmiany, S.SyZak, S.SyStan, S.KontoKosztow, S.SyZlec, S.Oper, S.DataCzas
FROM KPKUPiC K
LEFT OUTER JOIN XKOP X ON X.SySlow = 'XKP' AND X.NrEwid = K.NrEwid
LEFT OUTER JOIN KPKUPiCStKosz S ON S.NrEwid = K.NrEwid AND S.TypUmowy = K.TypUmowy AND S.NrUmowy = K.NrUmowy
    AND S.DataZmiany = (SELECT max(S2.DataZmiany) FROM KPKUPiCStKosz S2 WHERE S2.NrEwid = K.NrEwid AND S2.TypUmowy = K.TypUmowy AND S2.NrUmowy = K.NrUmowy AND S2.DataZmiany <= @0)
WHERE (@1 = 0 OR K.TypUmowy = '1')
    AND (@2 = 0 OR S.NrEwid IS NULL)
    AND (@3 = 1 OR (K.DataUmowyOd <= @0 AND (isnull(K.DataZakoncz, K.DataUmowyDo) IS NULL OR isnull(K.DataZakoncz, K.DataUmowyDo) >= @0)))
ORDER BY X.Nazwisko, X.Imie1, K.NrEwid, K.TypUmowy, K.NrUmowy";
            // Only the date part of dataZmiany is sent, so a time of day in the argument does not
            // shift the comparisons.
            baza.PolDajDS_DA(sql, "KPKUPiCStKosz", ds, dataZmiany.Date, DbType.DateTime, 8, tylkoTypUmowy1 ? 1 : 0, DbType.Int32, 4,
                tylkoBrakujace ? 1 : 0, DbType.Int32, 4, wszystkie ? 1 : 0, DbType.Int32, 4);
            return ds;
        }

        public static KPKUPiCStKosz DajObiekt(int nrEwid, char typUmowy, string nrUmowy, DateTime dataZmiany)
        {
            // Needs an exact DataZmiany match; nrUmowy must not be null here, because Daj reads
            // its Length.
            return Daj("DataZmiany=@3", nrEwid, typUmowy, nrUmowy, dataZmiany);
        }

        /// <summary>Przydział umowy do kosztów obowiązujący w dniu (najpóźniej zmieniony do tego dnia); null, gdy go nie ma</summary>
        public static KPKUPiCStKosz DajObiektNajstarszyDoDaty(int nrEwid, char typUmowy, string nrUmowy, DateTime data)
        {
            // Rows on or before data are sorted newest first and Daj keeps only the first, which
            // gives the latest change not after data; a null nrUmowy becomes an empty string.
            return Daj("DataZmiany<=@3 order by DataZmiany desc", nrEwid, typUmowy, nrUmowy ?? "", data);
        }

        /// <summary>Przydział umowy do kosztów obowiązujący w dniu; null, gdy go nie ma</summary>
        public static KPKUPiCStKosz DajObiektNajstarszyDoDaty(Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator umowa, DateTime data)
        {
            // TypUmowy is the first character of the code returned by DajKod.
            return DajObiektNajstarszyDoDaty(umowa.NrEwid, Infra.XInfra.XKP.StrukturyDanychKP.KPEnumRozszerzenia.DajKod(umowa.TypUmowy)[0], umowa.NrUmowy, data);
        }

        private static KPKUPiCStKosz Daj(string warunek, int nrEwid, char typUmowy, string nrUmowy, DateTime dataZmiany)
        {
            // warunek is appended after the three key conditions and must use @3 for the date.
            DataTable dt = baza.PolDajDT_DA("select NrEwid, TypUmowy, NrUmowy, DataZmiany, SyZak, SyStan, KontoKosztow, SyZlec from KPKUPiCStKosz where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and " + warunek,
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), dataZmiany, DbType.DateTime, 8);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            // The key columns are read directly; the four cost columns stay null when they are
            // stored as NULL.
            return new KPKUPiCStKosz
            {
                nrEwid = Convert.ToInt32(r["NrEwid"]),
                typUmowy = r["TypUmowy"].ToString()[0],
                nrUmowy = r["NrUmowy"].ToString(),
                dataZmiany = Convert.ToDateTime(r["DataZmiany"]),
                syZak = r.IsNull("SyZak") ? null : r["SyZak"].ToString(),
                syStan = r.IsNull("SyStan") ? null : r["SyStan"].ToString(),
                kontoKosztow = r.IsNull("KontoKosztow") ? null : r["KontoKosztow"].ToString(),
                syZlec = r.IsNull("SyZlec") ? null : r["SyZlec"].ToString()
            };
        }

        private object[] Parametry()
        {
            // Nine value, DbType and size triples for @0..@8. Nulls are sent as DBNull.Value and
            // text sizes are at least 1. @8 is the current login, which is why upr must be set.
            return new object[] {
                (object)nrEwid ?? DBNull.Value, DbType.Int32, 4,
                (object)typUmowy ?? DBNull.Value, DbType.AnsiStringFixedLength, 1,
                (object)nrUmowy ?? DBNull.Value, DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1),
                (object)dataZmiany ?? DBNull.Value, DbType.DateTime, 8,
                (object)syZak ?? DBNull.Value, DbType.AnsiString, Math.Max((syZak ?? "").Length, 1),
                (object)syStan ?? DBNull.Value, DbType.AnsiString, Math.Max((syStan ?? "").Length, 1),
                (object)kontoKosztow ?? DBNull.Value, DbType.AnsiString, Math.Max((kontoKosztow ?? "").Length, 1),
                (object)syZlec ?? DBNull.Value, DbType.AnsiString, Math.Max((syZlec ?? "").Length, 1),
                upr.Login, DbType.AnsiString, upr.Login.Length };
        }

        public bool Dopisz()
        {
            // DataCzas comes from the server clock through getdate().
            baza.PolBezW("insert into KPKUPiCStKosz (NrEwid, TypUmowy, NrUmowy, DataZmiany, SyZak, SyStan, KontoKosztow, SyZlec, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, getdate())", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the four cost columns and the audit columns change. @0..@3 locate the row, so
            // this method cannot alter the key of an existing assignment.
            baza.PolBezW("update KPKUPiCStKosz set SyZak=@4, SyStan=@5, KontoKosztow=@6, SyZlec=@7, Oper=@8, DataCzas=getdate() where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany=@3", Parametry());
            return true;
        }
    }
}
