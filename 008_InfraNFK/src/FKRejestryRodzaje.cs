/*
 * Reads and maintains kinds of accounting registers per period, each tied to a journal kind, in
 * table FKRejestryRodzaje. Every member goes through one static DostepBd that SetBaza must assign
 * first. Most list methods reuse the kolumny select and differ only in filter and order, filling a
 * DataSet table of the same name. The print variants use Wydruk instead, which swaps in a
 * translated name. Objects come from DataRow2FKRejestryRodzaje, and Usun removes a kind together
 * with its FKRejestryRodzajeJez rows in one transaction.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Rodzaj rejestru księgowego w okresie obrachunkowym (np. KA - raporty kasowe, BA - wyciągi
    /// bankowe), z rodzajem dziennika, do którego należą jego rejestry. Kluczem jest okres i rodzaj.
    /// </summary>
    [InitDb]
    public class FKRejestryRodzaje
    {
        /// <summary>
        /// Period key, always sent as a 16-bit integer, so it must fit the Int16 range.
        /// </summary>
        public int okresO;
        public string rdRejestru = "";
        public string nzRodzRej = "";
        /// <summary>
        /// Display order used by every sorted list here; it stays 0 when the column is null.
        /// </summary>
        public int lpPrezentacji;
        /// <summary>
        /// Journal kind; 'O' is kept when a row holds an empty value. It is written as a
        /// one-character fixed-length string.
        /// </summary>
        public char rdDziennika = 'O';
        /// <summary>Strona VAT rejestrów rodzaju wg dziennika (jak DajWszystkoSkrotOkresOJakVat): '1' VAT należny (S), '2' naliczony (Z), '3' obie</summary>
        public char jakVat => rdDziennika == 'S' ? '1' : rdDziennika == 'Z' ? '2' : '3';
        public bool czyWpisInstalacyjny;
        public string operZaloz = "";
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Static and shared by all members; it is null until SetBaza runs.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Common select without conditions; callers append WHERE and ORDER BY, and
        /// DataRow2FKRejestryRodzaje reads rows of this shape.
        /// </summary>
        const string kolumny = "select okresO, rdRejestru, nzRodzRej, lpPrezentacji, rdDziennika, czyWpisInstalacyjny, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryRodzaje";

        /// <summary>Rodzaje rejestrów okresu (tabela FKRejestryRodzaje)</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, XOkresy okres)
        {
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by LpPrezentacji, RdRejestru", "FKRejestryRodzaje", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Podane rodzaje rejestrów okresu</summary>
        public static DataSet DajWszystkoOkresORdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres)
        {
            // The period takes @0, and each requested kind then takes @1, @2, and so on via i + 1.
            // For {"KA", "BA"} the list becomes "in (@1, @2)". A null entry is sent as an empty
            // string.
            List<object> parametry = new List<object> { okres.okresO, DbType.Int16, 2 };
            string[] nazwy = new string[rdRejestru.Length];
            for (int i = 0; i < rdRejestru.Length; i++)
            {
                string rd = rdRejestru[i] ?? "";
                nazwy[i] = "@" + (i + 1);
                parametry.Add(rd);
                parametry.Add(DbType.AnsiString);
                parametry.Add(rd.Length);
            }
            // An empty array yields "in (NULL)", which matches nothing, so the table is filled
            // with no rows.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and RdRejestru in (" + (nazwy.Length > 0 ? string.Join(", ", nazwy) : "NULL") + ") order by LpPrezentacji, RdRejestru",
                "FKRejestryRodzaje", ds, parametry.ToArray());
            return ds;
        }

        /// <summary>Rodzaje rejestrów okresu (tabela FKRejestryRodzaje)</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds) => DajWszystkoFrmFKRejestryRodzajeWyk(ds, okresO);

        /// <summary>Wykaz rodzajów rejestrów okresu</summary>
        public static DataSet DajWszystkoFrmFKRejestryRodzajeWyk(DataSet ds, int okresO)
        {
            // Same rows and order as DajWszystkoOkresO, but the period is passed as a plain number
            // rather than an XOkresy.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 order by LpPrezentacji, RdRejestru", "FKRejestryRodzaje", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Wykaz rodzajów rejestrów okresu należących do rodzaju dziennika</summary>
        public static DataSet DajWszystkoFrmFKRejestryRodzajeWykRdDziennika(DataSet ds, int okresO, char rdDziennika)
        {
            // The journal kind is sent as a one-character fixed-length string to match how Dopisz
            // writes it.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and RdDziennika=@1 order by LpPrezentacji, RdRejestru", "FKRejestryRodzaje", ds,
                okresO, DbType.Int16, 2, rdDziennika.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        /// <summary>Wykaz do wydruku: nazwy w języku wydruku, gdzie jest tłumaczenie</summary>
        public static DataSet DajWszystkoFrmFKRejestryRodzajeWykWydruk(DataSet ds, int okresO, string syJezyka)
        {
            // Wydruk binds the language as @1 inside its join, so the triples must be period, then
            // language, even though the WHERE uses only @0.
            baza.PolDajDS_DA(Wydruk + " where f.OkresO=@0 order by f.LpPrezentacji, f.RdRejestru", "FKRejestryRodzaje", ds,
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKRejestryRodzajeWykRdDziennikaWydruk(DataSet ds, int okresO, char rdDziennika, string syJezyka)
        {
            // The journal kind is @2 because Wydruk already uses @1 for the language; the triples
            // must stay in the order period, language, journal.
            baza.PolDajDS_DA(Wydruk + " where f.OkresO=@0 and f.RdDziennika=@2 order by f.LpPrezentacji, f.RdRejestru", "FKRejestryRodzaje", ds,
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, rdDziennika.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        /// <summary>
        /// isnull falls back to NzRodzRej when there is no FKRejestryRodzajeJez row for the
        /// language. The column keeps the alias nzRodzRej, so print rows have the same shape as the
        /// plain query.
        /// </summary>
        const string Wydruk = "select f.okresO, f.rdRejestru, isnull(j.NazwaJez, f.NzRodzRej) nzRodzRej, f.lpPrezentacji, f.rdDziennika, f.czyWpisInstalacyjny," +
            " f.operZaloz, f.dataCzasZaloz, f.oper, f.dataCzas from FKRejestryRodzaje f left outer join FKRejestryRodzajeJez j" +
            " on j.OkresO=f.OkresO and j.RdRejestru=f.RdRejestru and j.SyJezyka=@1";

        /// <summary>Rodzaj rejestru okresu albo null</summary>
        public static FKRejestryRodzaje DajObiekt(int okresO, string rdRejestru)
        {
            // A null rdRejestru is sent as an empty string; the first matching row is converted,
            // and null is returned when none matches.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and RdRejestru=@1", okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, 0);
            return dt.Rows.Count > 0 ? DataRow2FKRejestryRodzaje(dt.Rows[0]) : null;
        }

        /// <summary>Nazwa rodzaju rejestru okresu; pusta, gdy rodzaju nie ma</summary>
        public static string DajNazweRodzajuRejestru(int okresO, string rdRejestru)
        {
            // Gives an empty string, not null, when the kind does not exist.
            FKRejestryRodzaje rodzaj = DajObiekt(okresO, rdRejestru);
            return rodzaj == null ? "" : rodzaj.nzRodzRej;
        }

        /// <summary>Rodzaje rejestrów okresu bez bilansu otwarcia (BO)</summary>
        public static DataSet DajWszystkoOkresOBezBO(DataSet ds, XOkresy okres)
        {
            // The kind with symbol BO is excluded by a literal in the SQL text.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and RdRejestru<>'BO' order by LpPrezentacji, RdRejestru", "FKRejestryRodzaje", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        public static bool CzyIstnieje(int okresO, string rdRejestru)
        {
            // True when count(*) over the period and kind key is above zero.
            return baza.PolDajInt("select count(*) from FKRejestryRodzaje where OkresO=@0 and RdRejestru=@1",
                okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length) > 0;
        }

        public bool Dopisz()
        {
            // Inserts every field, with rdDziennika as a one-character string; the result is true
            // whenever PolBezW returns without throwing.
            baza.PolBezW("insert into FKRejestryRodzaje(OkresO, RdRejestru, NzRodzRej, LpPrezentacji, RdDziennika, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length, nzRodzRej, DbType.AnsiString, nzRodzRej.Length,
                lpPrezentacji, DbType.Int32, 4, rdDziennika.ToString(), DbType.AnsiStringFixedLength, 1, czyWpisInstalacyjny, DbType.Boolean, 1,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Writes the name, order, journal kind and last-change stamp. The key, the creation
            // fields and czyWpisInstalacyjny stay unchanged.
            baza.PolBezW("update FKRejestryRodzaje set NzRodzRej=@2, LpPrezentacji=@3, RdDziennika=@4, Oper=@5, DataCzas=@6 where OkresO=@0 and RdRejestru=@1",
                okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length, nzRodzRej, DbType.AnsiString, nzRodzRej.Length,
                lpPrezentacji, DbType.Int32, 4, rdDziennika.ToString(), DbType.AnsiStringFixedLength, 1,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>Usuwa rodzaj rejestru razem z jego tłumaczeniami</summary>
        public bool Usun()
        {
            // Commit or rollback and closing the connection happen only when tr is true; when it
            // is false, both deletes run without this method ending anything.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Translations are deleted first, so no FKRejestryRodzajeJez row remains for a
                // kind that has already gone.
                baza.PolBezW("delete from FKRejestryRodzajeJez where OkresO=@0 and RdRejestru=@1", okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length);
                baza.PolBezW("delete from FKRejestryRodzaje where OkresO=@0 and RdRejestru=@1", okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // Rolls back both deletes when tr is true, then rethrows the original exception.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        public static FKRejestryRodzaje DataRow2FKRejestryRodzaje(DataRow dr)
        {
            // Starts from the field defaults, so null columns keep 0, false, 'O' or the default
            // date. Only the first character of RdDziennika is kept.
            FKRejestryRodzaje x = new FKRejestryRodzaje();
            x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.rdRejestru = dr["RdRejestru"].ToString();
            x.nzRodzRej = dr["NzRodzRej"].ToString();
            if (dr["LpPrezentacji"] != DBNull.Value) x.lpPrezentacji = Convert.ToInt32(dr["LpPrezentacji"]);
            string rd = dr["RdDziennika"].ToString();
            if (rd.Length > 0) x.rdDziennika = rd[0];
            if (dr["CzyWpisInstalacyjny"] != DBNull.Value) x.czyWpisInstalacyjny = Convert.ToBoolean(dr["CzyWpisInstalacyjny"]);
            x.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }
    
        /// <summary>Rodzaje rejestrów okresu: symbol i nazwa, wg kolejności prezentacji.</summary>
        public static Infra.Typy.KodOpis[] DajWszystkoSkrotOkresO(int okresO)
        {
            DataTable dt = baza.PolDajDT_DA("select RdRejestru, NzRodzRej from FKRejestryRodzaje where OkresO=@0 order by LpPrezentacji, RdRejestru", okresO, DbType.Int16, 2);
            // RdRejestru is cast straight to string, and a null name becomes an empty description.
            return dt.Rows.Cast<DataRow>().Select(r => new Infra.Typy.KodOpis((string)r[0], r.IsNull(1) ? "" : (string)r[1])).ToArray();
        }

        /// <summary>
        /// Rodzaje rejestrów okresu wg strony VAT ich dziennika: '1' VAT należny (dziennik sprzedaży S), '2' VAT naliczony
        /// (dziennik zakupów Z), '3' obie strony (dziennik VAT wewnętrznego W).
        /// </summary>
        public static Infra.Typy.KodOpis[] DajWszystkoSkrotOkresOJakVat(int okresO, char jakVat)
        {
            // '1' selects journal S and '2' selects Z; any other value, not only '3', selects W.
            string rdDziennika = jakVat == '1' ? "S" : jakVat == '2' ? "Z" : "W";
            DataTable dt = baza.PolDajDT_DA("select RdRejestru, NzRodzRej from FKRejestryRodzaje where OkresO=@0 and RdDziennika=@1 order by LpPrezentacji, RdRejestru",
                okresO, DbType.Int16, 2, rdDziennika, DbType.AnsiString, 1);
            return dt.Rows.Cast<DataRow>().Select(r => new Infra.Typy.KodOpis((string)r[0], r.IsNull(1) ? "" : (string)r[1])).ToArray();
        }

        /// <summary>Rodzaje rejestrów okresu do dzienników (tabela "FKRejestryRodzaje").</summary>
        public static void DajRodzajeRejestrowDoDziennikow(int okresO, DataSet ds)
        {
            // Loads only OkresO, RdRejestru and NzRodzRej, unsorted, into table FKRejestryRodzaje
            // of ds.
            baza.PolDajDS_DA("select OkresO, RdRejestru, NzRodzRej from FKRejestryRodzaje where OkresO=@0", "FKRejestryRodzaje", ds, okresO, DbType.Int16, 2);
        }
}
}
