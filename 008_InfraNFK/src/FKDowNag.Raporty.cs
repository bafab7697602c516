/*
 * Selects voucher keys for reports and builds the voucher filter for journals. Stored selection
 * definitions, taken either from FKWyborDokDef or from the VAT sum rows in FKRejVatSumy, become
 * FKWyborDokDef objects. WybierzDowody applies them in order to the voucher headers of one period
 * or of all periods. The resulting keys go into the caller's DataTable or into #WybraneDokumenty,
 * which must already exist on the same connection. WarunekDowodowDoDziennikow builds a WHERE
 * fragment while appending its value, type and size parameter triples to a shared list, and
 * DajDowodyKontaDoDziennikow runs that fragment.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Typy;
using Infra.NFK.ZarzadzanieRaportami;

namespace Infra.NFK
{
    /// <summary>
    /// Dowody do raportów: wybór dokumentów wg definicji (FKWyborDokDef) i nagłówki dowodów do dzienników.
    /// </summary>
    public partial class FKDowNag
    {
        /// <summary>
        /// Dowody wybrane wg zapisanej definicji wyboru dokumentów (operator: login albo pusty) do tabeli dt
        /// (OkresO, Rok, Mies, DowodNr); zeWszystkichOkresow – dowody wszystkich okresów obrachunkowych.
        /// </summary>
        public static void WyborDokumentowWybierzDoDataTable(int okresO, string oper, string symbWybDok, bool zeWszystkichOkresow, DataTable dt)
        {
            // dt needs four columns in the object[] order OkresO, Rok, Mies, DowodNr; the first
            // three arrive as Int16 values.
            foreach (object[] klucz in WybierzDowodyWgDefinicji(okresO, oper, symbWybDok, zeWszystkichOkresow))
                dt.Rows.Add(klucz);
        }

        /// <summary>Dowody wybrane wg definicji do tabeli tymczasowej #WybraneDokumenty.</summary>
        public static void WyborDokumentowWybierzDoTabeliTymczasowej(int okresO, string oper, string symbWybDok, bool zeWszystkichOkresow)
        {
            // Each key is inserted with its own statement. A key already present in
            // #WybraneDokumenty breaks the table's primary key, and that insert fails.
            foreach (object[] k in WybierzDowodyWgDefinicji(okresO, oper, symbWybDok, zeWszystkichOkresow))
                baza.PolBezW("insert into #WybraneDokumenty(OkresO, Rok, Mies, DowodNr) values (@0, @1, @2, @3)",
                    Klucz(Convert.ToInt32(k[0]), Convert.ToInt32(k[1]), Convert.ToInt32(k[2]), (string)k[3]));
        }

        /// <summary>
        /// Dowody wybrane wg wyboru dokumentów sumy zbiorczej VAT (FKRejVatSumy: rodzaje rejestrów, rejestry) do tabeli dt.
        /// </summary>
        public static void WyborDokumentowVATWybierzDoDataTable(int okresO, int rokObOd, int mcObOd, string wzorzecSumyVat, string sySumyVat,
            bool zeWszystkichOkresow, DataTable dt)
        {
            // The rows of one VAT sum, ordered by LpWyborDok, are its selection definitions.
            DataTable def = baza.PolDajDT_DA(@"select LpWyborDok, WyborDokWg, WyborDokRodzDef, WyborDokKlucz, WyborDokKluczOd, WyborDokKluczDo from FKRejVatSumy
where OkresO=@0 and RokObOd=@1 and McObOd=@2 and WzorzecSumyVat=@3 and SySumyVat=@4 order by LpWyborDok",
                okresO, DbType.Int32, 4, rokObOd, DbType.Int32, 4, mcObOd, DbType.Int32, 4,
                wzorzecSumyVat, DbType.AnsiString, wzorzecSumyVat.Length, sySumyVat, DbType.AnsiString, sySumyVat.Length);
            // Every VAT definition adds ('+'), so the result is the union of all matches. A NULL
            // definition kind counts as a list value 'L', and WyborDokKlucz serves both as the
            // exact key and as the mask.
            List<FKWyborDokDef> definicje = def.Rows.Cast<DataRow>().Select(r => new FKWyborDokDef
            {
                wyborDokWg = r.IsNull("WyborDokWg") ? null : (string)r["WyborDokWg"],
                wyborDokDzialanie = '+',
                wyborDokRodzDef = r.IsNull("WyborDokRodzDef") ? 'L' : ((string)r["WyborDokRodzDef"])[0],
                wyborDokKlucz = r.IsNull("WyborDokKlucz") ? null : (string)r["WyborDokKlucz"],
                wyborDokKluczOd = r.IsNull("WyborDokKluczOd") ? null : (string)r["WyborDokKluczOd"],
                wyborDokKluczDo = r.IsNull("WyborDokKluczDo") ? null : (string)r["WyborDokKluczDo"],
                wyborDokKluczMaska = r.IsNull("WyborDokKlucz") ? null : (string)r["WyborDokKlucz"]
            }).ToList();
            foreach (object[] klucz in WybierzDowody(okresO, definicje, zeWszystkichOkresow))
                dt.Rows.Add(klucz);
        }

        private static List<object[]> WybierzDowodyWgDefinicji(int okresO, string oper, string symbWybDok, bool zeWszystkichOkresow)
        {
            // A null operator is read as the empty one before the definitions are loaded.
            oper = oper ?? "";
            DataSet ds = new DataSet();
            FKWyborDokDef.DajWszystkoSymbolDefOkresO(okresO, symbWybDok, oper, ds);
            List<FKWyborDokDef> definicje = ds.Tables["FKWyborDokDef"].Rows.Cast<DataRow>()
                .Select(r => FKWyborDokDef.DataRow2FKWyborDokDef(r)).OrderBy(d => d.wyborDokLpDef).ToList();
            return WybierzDowody(okresO, definicje, zeWszystkichOkresow);
        }

        /// <summary>
        /// Klucze dowodów spełniających definicje w kolejności: '+' dodaje, '-' odejmuje dowody, których rodzaj rejestru
        /// (10RR), rejestr (20SR), rodzaj dokumentu (30RD) albo numer dowodu (40DK) jest wskazany listą (L), przedziałem (P)
        /// albo maską (M: * dowolne znaki, ? jeden znak).
        /// </summary>
        private static List<object[]> WybierzDowody(int okresO, List<FKWyborDokDef> definicje, bool zeWszystkichOkresow)
        {
            // When zeWszystkichOkresow is false, only vouchers of okresO are read. The left join
            // leaves RdRejestru NULL for a voucher whose register row is missing, and that value
            // then compares as "".
            DataTable dowody = baza.PolDajDT_DA(@"select n.OkresO, n.Rok, n.Mies, n.DowodNr, n.SyRejestru, r.RdRejestru, n.SyDokumentu
from FKDowNag n left outer join FKRejestry r on r.OkresO = n.OkresO and r.SyRejestru = n.SyRejestru
where (@0 = 1 or n.OkresO = @1) order by n.OkresO, n.Rok, n.Mies, n.DowodNr",
                zeWszystkichOkresow ? 1 : 0, DbType.Int32, 4, okresO, DbType.Int16, 2);
            // Holds the DataRow objects themselves, so a voucher is selected at most once, however
            // many definitions match it.
            var wybrane = new HashSet<DataRow>();
            foreach (FKWyborDokDef d in definicje)
            {
                string kolumna;
                // A null or unrecognised criterion, 20SR included, falls back to the register
                // symbol.
                switch (d.wyborDokWg)
                {
                    case "10RR": kolumna = "RdRejestru"; break;
                    case "30RD": kolumna = "SyDokumentu"; break;
                    case "40DK": kolumna = "DowodNr"; break;
                    default: kolumna = "SyRejestru"; break;
                }
                foreach (DataRow r in dowody.Rows)
                {
                    // Stored values are trimmed, and so are the keys in Pasuje, so padding on
                    // either side does not block a match.
                    string wartosc = r.IsNull(kolumna) ? "" : ((string)r[kolumna]).Trim();
                    if (!Pasuje(wartosc, d))
                        continue;
                    // Example: '+' on register kind X followed by '-' on document type KW leaves
                    // the X vouchers except the KW ones. A '-' placed first removes nothing,
                    // because the set is still empty.
                    if (d.wyborDokDzialanie == '-')
                        wybrane.Remove(r);
                    else
                        wybrane.Add(r);
                }
            }
            // Keys keep the query order by period, year, month and number, not the order in which
            // definitions added them. With no definitions the list is empty.
            return dowody.Rows.Cast<DataRow>().Where(wybrane.Contains)
                .Select(r => new object[] { Convert.ToInt16(r["OkresO"]), Convert.ToInt16(r["Rok"]), Convert.ToInt16(r["Mies"]), (string)r["DowodNr"] }).ToList();
        }

        private static bool Pasuje(string wartosc, FKWyborDokDef d)
        {
            switch (d.wyborDokRodzDef)
            {
                case 'P':
                    // An ordinal range with both ends included. A missing bound becomes "", so a
                    // null upper bound matches only an empty value.
                    return string.CompareOrdinal(wartosc, (d.wyborDokKluczOd ?? "").Trim()) >= 0
                        && string.CompareOrdinal(wartosc, (d.wyborDokKluczDo ?? "").Trim()) <= 0;
                case 'M':
                    // Regex.Escape turns * and ? into \* and \?, which are then replaced by .* and
                    // . For example, mask "K?" gives ^K.$, which matches "KP" and "KW" but not "K"
                    // or "KPX".
                    string wzor = "^" + System.Text.RegularExpressions.Regex.Escape((d.wyborDokKluczMaska ?? "").Trim())
                        .Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
                    return System.Text.RegularExpressions.Regex.IsMatch(wartosc, wzor);
                default:
                    // The list kind is an exact, case-sensitive equality with one trimmed key.
                    return wartosc == (d.wyborDokKlucz ?? "").Trim();
            }
        }

        /// <summary>
        /// Warunek dowodów (alias Dowody) do dzienników: okres obrachunkowy @0, miesiące @1–@2 (rok*100+miesiąc), daty
        /// wystawienia @3–@4 i księgowania @5–@6 (null: bez ograniczenia), statusy i operatorzy rejestrujący (dalsze
        /// parametry); parametry dopisywane do p.
        /// </summary>
        internal static string WarunekDowodowDoDziennikow(List<object> p, int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo,
            string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo, DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo,
            string[] operatorzy)
        {
            // Months are compared as year*100+month. Month 7 of year Y gives Y*100+7, and month 90
            // gives Y*100+90, which sorts after month 12 of the same year. Missing bounds fall
            // back to 190001 and 999912.
            int okresOd = rokMiesiacOd != null ? rokMiesiacOd.Value.Rok * 100 + rokMiesiacOd.Value.Miesiac : 190001;
            int okresDo = rokMiesiacDo != null ? rokMiesiacDo.Value.Rok * 100 + rokMiesiacDo.Value.Miesiac : 999912;
            // These seven triples take @0 to @6. A null date is sent as DBNull, so its "IS NULL"
            // test switches that bound off.
            p.AddRange(new object[] {
                okresO, DbType.Int16, 2, okresOd, DbType.Int32, 4, okresDo, DbType.Int32, 4,
                dataWystawieniaOd ?? (object)DBNull.Value, DbType.DateTime, 8, dataWystawieniaDo ?? (object)DBNull.Value, DbType.DateTime, 8,
                dataKsiegowaniaOd ?? (object)DBNull.Value, DbType.DateTime, 8, dataKsiegowaniaDo ?? (object)DBNull.Value, DbType.DateTime, 8 });
            // Starts with a space because callers append it right after "WHERE". The caller's
            // query must provide the alias Dowody.
            string sql = @" Dowody.OkresO = @0 AND Dowody.Rok * 100 + Dowody.Mies BETWEEN @1 AND @2
    AND (@3 IS NULL OR Dowody.DowodDtSporzadzenia >= @3) AND (@4 IS NULL OR Dowody.DowodDtSporzadzenia <= @4)
    AND (@5 IS NULL OR Dowody.DowodDtKsiegowania >= @5) AND (@6 IS NULL OR Dowody.DowodDtKsiegowania <= @6)";
            if (statusyDowodow != null && statusyDowodow.Length > 0)
                sql += " AND Dowody.DowodStatus IN (" + ListaParametrow(p, statusyDowodow) + ")";
            if (operatorzy != null && operatorzy.Length > 0)
                sql += " AND Dowody.OperRejestrujacy IN (" + ListaParametrow(p, operatorzy) + ")";
            return sql;
        }

        private static string ListaParametrow(List<object> p, string[] wartosci)
        {
            return string.Join(", ", wartosci.Select(w =>
            {
                // The name relies on p holding only value, type, size triples. After the seven
                // fixed triples (21 items) the first status becomes @7, the next @8, and so on.
                string nazwa = "@" + (p.Count / 3);
                // A null value is sent as "", and the size is at least 1, so an empty string still
                // gets a valid length.
                p.Add(w ?? ""); p.Add(DbType.AnsiString); p.Add(Math.Max(1, (w ?? "").Length));
                return nazwa;
            }).ToArray());
        }

        /// <summary>
        /// Nagłówki dowodów okresu do dzienników (tabela "FKDowNag"); wyborKont – tylko dowody z dekretem na koncie z
        /// tabeli tymczasowej #WybraneKonta.
        /// </summary>
        public static void DajDowodyKontaDoDziennikow(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool wyborKont,
            string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo, DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo,
            string[] operatorzy, DataSet ds)
        {
            List<object> p = new List<object>();
            string sql = "SELECT Dowody.* FROM FKDowNag Dowody WHERE" + WarunekDowodowDoDziennikow(p, okresO, rokMiesiacOd, rokMiesiacDo, statusyDowodow,
                dataWystawieniaOd, dataWystawieniaDo, dataKsiegowaniaOd, dataKsiegowaniaDo, operatorzy);
            // Needs #WybraneKonta with a KontoTPK column on the same connection. A voucher passes
            // when any of its postings has an account from that table on either side.
            if (wyborKont)
                sql += @" AND EXISTS (SELECT 1 FROM FKDekrety Dek WHERE Dek.OkresO = Dowody.OkresO AND Dek.Rok = Dowody.Rok AND Dek.Mies = Dowody.Mies
        AND Dek.DowodNr = Dowody.DowodNr AND (Dek.KontoWN IN (SELECT KontoTPK FROM #WybraneKonta) OR Dek.KontoMA IN (SELECT KontoTPK FROM #WybraneKonta)))";
            // The rows go into the "FKDowNag" table of ds with every header column, ready for
            // DataRow2FKDowNag.
            baza.PolDajDS_DA(sql, "FKDowNag", ds, p.ToArray());
        }
    }
}
