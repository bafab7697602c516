// Stands in for SQL Server's own parser: rewrites, at run time, the parts of the program's T-SQL
// that PostgreSQL cannot parse; everything else is passed on as written (functions such as
// ISNULL, GETDATE, LEN and '+' between strings come from tsql.sql). The program's SQL strings
// themselves stay as they are.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Stubs.SqlServer
{
    /// <summary>
    /// T-SQL → PostgreSQL: TOP n → LIMIT n, [nazwa] → nazwa, N'…' → '…', #tymczasowa → temp table,
    /// the unit word of DATEPART/DATEADD/DATEDIFF → a string, CONVERT(typ, w[, styl]) → CAST or
    /// to_char, CAST types, OUTER/CROSS APPLY → LATERAL joins, COUNT → int, @@IDENTITY /
    /// SCOPE_IDENTITY() → lastval(), "…; SELECT @@ROWCOUNT", EXEC proc → select * from proc(…), UPDATE STATISTICS → ANALYZE,
    /// DELETE/UPDATE with an alias and FROM, WITH (NOLOCK), AS 'alias' → AS "alias", statements not split by ';',
    /// and parameters @0, @1, … → @p0, @p1, ….
    /// </summary>
    internal static class TlumaczTSql
    {
        internal sealed class Wynik
        {
            public string Tekst;
            /// <summary>Lower-case name → its spelling in the original text.</summary>
            public IDictionary<string, string> Nazwy;
        }

        private enum Rodzaj { Spacja, Komentarz, Tekst, Nazwa, Cytowana, Liczba, Parametr, Znak }

        private sealed class Token
        {
            public Rodzaj Rodzaj;
            public string Tekst;
            public Token(Rodzaj rodzaj, string tekst) { Rodzaj = rodzaj; Tekst = tekst; }
        }

        private static readonly ConcurrentDictionary<string, Wynik> pamiec = new ConcurrentDictionary<string, Wynik>();

        // Words that PostgreSQL reserves; a bracketed name like [Order] is quoted, not left bare.
        private static readonly HashSet<string> zastrzezone = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "all", "analyse", "analyze", "and", "any", "array", "as", "asc", "asymmetric", "authorization", "binary",
            "both", "case", "cast", "check", "collate", "collation", "column", "concurrently", "constraint", "create",
            "cross", "current_catalog", "current_date", "current_role", "current_schema", "current_time",
            "current_timestamp", "current_user", "default", "deferrable", "desc", "distinct", "do", "else", "end",
            "except", "false", "fetch", "for", "foreign", "freeze", "from", "full", "grant", "group", "having",
            "ilike", "in", "initially", "inner", "intersect", "into", "is", "isnull", "join", "lateral", "leading",
            "left", "like", "limit", "localtime", "localtimestamp", "natural", "not", "notnull", "null", "offset",
            "on", "only", "or", "order", "outer", "overlaps", "placing", "primary", "references", "returning",
            "right", "select", "session_user", "similar", "some", "symmetric", "table", "tablesample", "then", "to",
            "trailing", "true", "union", "unique", "user", "using", "variadic", "verbose", "when", "where", "window",
            "with"
        };

        private static readonly Dictionary<string, string> jednostki = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["year"] = "year", ["yy"] = "year", ["yyyy"] = "year",
            ["quarter"] = "quarter", ["qq"] = "quarter", ["q"] = "quarter",
            ["month"] = "month", ["mm"] = "month", ["m"] = "month",
            ["dayofyear"] = "dayofyear", ["dy"] = "dayofyear", ["y"] = "dayofyear",
            ["day"] = "day", ["dd"] = "day", ["d"] = "day",
            ["week"] = "week", ["wk"] = "week", ["ww"] = "week",
            ["weekday"] = "weekday", ["dw"] = "weekday", ["w"] = "weekday",
            ["hour"] = "hour", ["hh"] = "hour",
            ["minute"] = "minute", ["mi"] = "minute", ["n"] = "minute",
            ["second"] = "second", ["ss"] = "second", ["s"] = "second",
            ["millisecond"] = "millisecond", ["ms"] = "millisecond"
        };

        // SQL Server type names that PostgreSQL lacks or reads otherwise.
        private static readonly Dictionary<string, string> typy = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            ["bit"] = "boolean", ["datetime"] = "timestamp", ["datetime2"] = "timestamp", ["smalldatetime"] = "timestamp",
            ["nvarchar"] = "varchar", ["nchar"] = "char", ["ntext"] = "text", ["money"] = "numeric(19,4)",
            ["smallmoney"] = "numeric(10,4)", ["tinyint"] = "smallint", ["float"] = "double precision",
            ["uniqueidentifier"] = "uuid", ["image"] = "bytea", ["varbinary"] = "bytea", ["binary"] = "bytea"
        };

        // CONVERT(varchar, date, style): the to_char picture of each style.
        private static readonly Dictionary<string, string> style = new Dictionary<string, string>
        {
            ["1"] = "MM/DD/YY", ["101"] = "MM/DD/YYYY", ["2"] = "YY.MM.DD", ["102"] = "YYYY.MM.DD",
            ["3"] = "DD/MM/YY", ["103"] = "DD/MM/YYYY", ["4"] = "DD.MM.YY", ["104"] = "DD.MM.YYYY",
            ["5"] = "DD-MM-YY", ["105"] = "DD-MM-YYYY", ["8"] = "HH24:MI:SS", ["108"] = "HH24:MI:SS",
            ["10"] = "MM-DD-YY", ["110"] = "MM-DD-YYYY", ["11"] = "YY/MM/DD", ["111"] = "YYYY/MM/DD",
            ["12"] = "YYMMDD", ["112"] = "YYYYMMDD", ["20"] = "YYYY-MM-DD HH24:MI:SS", ["120"] = "YYYY-MM-DD HH24:MI:SS",
            ["21"] = "YYYY-MM-DD HH24:MI:SS.MS", ["121"] = "YYYY-MM-DD HH24:MI:SS.MS", ["23"] = "YYYY-MM-DD",
            ["126"] = "YYYY-MM-DD\"T\"HH24:MI:SS.MS"
        };

        public static Wynik Tlumacz(string sql)
        {
            if (pamiec.Count > 5000)     // texts built with values in them would fill it up
                pamiec.Clear();
            return pamiec.GetOrAdd(sql ?? "", s =>
            {
                List<Token> t = Tokeny(s, out Dictionary<string, string> nazwy);
                TabeleTymczasowe(t);
                Srednik(t);
                Domyslne(t);
                Identity(t);
                Exec(t);
                Statystyki(t);
                Delete(t);
                Update(t);
                Convert(t);
                Cast(t);
                Daty(t);
                Count(t);
                Top(t);
                Apply(t);
                NoLock(t);
                AliasTekstem(t);
                RowCount(t);
                return new Wynik { Tekst = string.Concat(t.Select(x => x.Tekst)), Nazwy = nazwy };
            });
        }

        #region Tokeny

        private static List<Token> Tokeny(string s, out Dictionary<string, string> nazwy)
        {
            List<Token> t = new List<Token>();
            // Spelling of each name: an alias (after AS or in brackets) first, then a name that ends a
            // select-list item, then any other.
            Dictionary<string, KeyValuePair<int, string>> zapisy = new Dictionary<string, KeyValuePair<int, string>>();
            int i = 0;
            while (i < s.Length)
            {
                char c = s[i];
                int j = i + 1;
                if (char.IsWhiteSpace(c))
                {
                    while (j < s.Length && char.IsWhiteSpace(s[j])) j++;
                    t.Add(new Token(Rodzaj.Spacja, s.Substring(i, j - i)));
                }
                else if (c == '-' && j < s.Length && s[j] == '-')
                {
                    while (j < s.Length && s[j] != '\n') j++;
                    t.Add(new Token(Rodzaj.Komentarz, s.Substring(i, j - i)));
                }
                else if (c == '/' && j < s.Length && s[j] == '*')
                {
                    int k = s.IndexOf("*/", j + 1, StringComparison.Ordinal);
                    j = k < 0 ? s.Length : k + 2;
                    t.Add(new Token(Rodzaj.Komentarz, s.Substring(i, j - i)));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && j < s.Length && s[j] == '\''))
                {
                    int p = c == '\'' ? i : j;
                    j = KoniecCytatu(s, p, '\'');
                    t.Add(new Token(Rodzaj.Tekst, s.Substring(p, j - p)));
                }
                else if (c == '$' && j < s.Length && s[j] == '$')
                {
                    // $$…$$: a PostgreSQL function body in the schema scripts, passed on untouched
                    int k = s.IndexOf("$$", j + 1, StringComparison.Ordinal);
                    j = k < 0 ? s.Length : k + 2;
                    t.Add(new Token(Rodzaj.Tekst, s.Substring(i, j - i)));
                }
                else if (c == '"')
                {
                    j = KoniecCytatu(s, i, '"');
                    t.Add(new Token(Rodzaj.Cytowana, s.Substring(i, j - i)));
                }
                else if (c == '[')
                {
                    // Unlike SQL Server, where ']]' inside brackets stands for one ']', the name
                    // ends at the first ']'. A plain name that is not reserved is left bare, so
                    // PostgreSQL folds it to lower case. A reserved one is quoted in lower case
                    // ([Order] → "order"), and any other name keeps its case inside double quotes.
                    int k = s.IndexOf(']', j);
                    j = k < 0 ? s.Length : k + 1;
                    string nazwa = s.Substring(i + 1, Math.Max(0, j - i - 2));
                    bool prosta = nazwa.Length > 0 && (char.IsLetter(nazwa[0]) || nazwa[0] == '_')
                        && nazwa.All(z => char.IsLetterOrDigit(z) || z == '_');
                    Zapisz(zapisy, nazwa, 0);
                    // 'MDT'[SyDanych]: a space keeps the alias apart from the literal.
                    string przed = t.Count > 0 && (t[t.Count - 1].Rodzaj == Rodzaj.Tekst || t[t.Count - 1].Rodzaj == Rodzaj.Liczba) ? " " : "";
                    if (prosta && !zastrzezone.Contains(nazwa))
                        t.Add(new Token(Rodzaj.Nazwa, przed + nazwa));
                    else
                        t.Add(new Token(Rodzaj.Cytowana, przed + "\"" + (prosta ? nazwa.ToLowerInvariant() : nazwa) + "\""));
                }
                else if (c == '@')
                {
                    if (j < s.Length && s[j] == '@') j++;
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || s[j] == '#')) j++;
                    t.Add(new Token(Rodzaj.Parametr, s.Substring(i, j - i)));
                }
                else if (char.IsLetter(c) || c == '_' || c == '#')
                {
                    while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_' || s[j] == '$' || s[j] == '#')) j++;
                    t.Add(new Token(Rodzaj.Nazwa, s.Substring(i, j - i)));
                }
                else if (char.IsDigit(c) || (c == '.' && j < s.Length && char.IsDigit(s[j])))
                {
                    while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++;
                    if (j < s.Length && (s[j] == 'e' || s[j] == 'E') && j + 1 < s.Length
                        && (char.IsDigit(s[j + 1]) || ((s[j + 1] == '-' || s[j + 1] == '+') && j + 2 < s.Length && char.IsDigit(s[j + 2]))))
                    {
                        j += 2;
                        while (j < s.Length && char.IsDigit(s[j])) j++;
                    }
                    t.Add(new Token(Rodzaj.Liczba, s.Substring(i, j - i)));
                }
                else
                {
                    t.Add(new Token(Rodzaj.Znak, c.ToString()));
                }
                i = j;
            }

            for (int k = 0; k < t.Count; k++)
            {
                if (t[k].Rodzaj != Rodzaj.Nazwa || t[k].Tekst.StartsWith("#") || zastrzezone.Contains(t[k].Tekst))
                    continue;
                int p = Poprz(t, k), n = Nast(t, k);
                int waga = p >= 0 && Slowo(t[p], "as") ? 0
                    : n >= t.Count || Znak(t[n], ",") || Slowo(t[n], "from") ? 1 : 2;
                Zapisz(zapisy, t[k].Tekst.Trim(), waga);
            }
            nazwy = zapisy.ToDictionary(x => x.Key, x => x.Value.Value);
            return t;
        }

        private static void Zapisz(Dictionary<string, KeyValuePair<int, string>> zapisy, string nazwa, int waga)
        {
            string klucz = nazwa.ToLowerInvariant();
            if (!zapisy.TryGetValue(klucz, out KeyValuePair<int, string> byl) || byl.Key > waga)
                zapisy[klucz] = new KeyValuePair<int, string>(waga, nazwa);
        }

        private static int KoniecCytatu(string s, int poczatek, char cudzyslow)
        {
            int j = poczatek + 1;
            while (j < s.Length)
            {
                if (s[j] == cudzyslow)
                {
                    if (j + 1 < s.Length && s[j + 1] == cudzyslow) { j += 2; continue; }
                    return j + 1;
                }
                j++;
            }
            return s.Length;
        }

        private static bool Znaczacy(Token t) => t.Rodzaj != Rodzaj.Spacja && t.Rodzaj != Rodzaj.Komentarz;

        private static int Nast(List<Token> t, int i)
        {
            i++;
            while (i < t.Count && !Znaczacy(t[i])) i++;
            return i;
        }

        private static int Poprz(List<Token> t, int i)
        {
            i--;
            while (i >= 0 && !Znaczacy(t[i])) i--;
            return i;
        }

        private static bool Slowo(Token t, string s) => t.Rodzaj == Rodzaj.Nazwa && string.Equals(t.Tekst.Trim(), s, StringComparison.OrdinalIgnoreCase);
        private static bool Slowo(List<Token> t, int i, string s) => i >= 0 && i < t.Count && Slowo(t[i], s);
        private static bool Znak(Token t, string s) => t.Rodzaj == Rodzaj.Znak && t.Tekst == s;
        private static bool Znak(List<Token> t, int i, string s) => i >= 0 && i < t.Count && Znak(t[i], s);

        /// <summary>The ')' that closes the '(' at i (t.Count if none).</summary>
        private static int Zamykajacy(List<Token> t, int i)
        {
            int g = 0;
            for (int k = i; k < t.Count; k++)
            {
                if (Znak(t[k], "(")) g++;
                else if (Znak(t[k], ")") && --g == 0) return k;
            }
            return t.Count;
        }

        /// <summary>
        /// The first token from i on, at the nesting depth of i, for which koniec holds, or the ')'
        /// that closes the enclosing parenthesis, or t.Count.
        /// </summary>
        private static int Szukaj(List<Token> t, int i, Func<Token, bool> koniec)
        {
            int g = 0;
            for (int k = i; k < t.Count; k++)
            {
                if (g == 0 && Znaczacy(t[k]) && koniec(t[k])) return k;
                if (Znak(t[k], "(")) g++;
                else if (Znak(t[k], ")") && --g < 0) return k;
            }
            return t.Count;
        }

        /// <summary>The arguments of the call whose '(' is at otw, split at the top-level commas (indices [od, do)).</summary>
        private static List<int[]> Argumenty(List<Token> t, int otw, int zamk)
        {
            List<int[]> a = new List<int[]>();
            int od = otw + 1;
            while (true)
            {
                int k = Szukaj(t, od, x => Znak(x, ","));
                if (k > zamk) k = zamk;
                a.Add(new[] { od, k });
                if (k >= zamk) return a;
                od = k + 1;
            }
        }

        private static List<Token> Nowe(params object[] czesci)
        {
            List<Token> w = new List<Token>();
            foreach (object o in czesci)
            {
                if (o is string s) w.Add(new Token(s.Trim().Length == 0 ? Rodzaj.Spacja : s == "(" || s == ")" || s == "," || s == ";" ? Rodzaj.Znak : Rodzaj.Nazwa, s));
                else if (o is IEnumerable<Token> l) w.AddRange(l);
                else if (o is Token tk) w.Add(tk);
            }
            return w;
        }

        private static List<Token> Wycinek(List<Token> t, int od, int @do) => t.GetRange(od, Math.Max(0, @do - od));

        private static void Zamien(List<Token> t, int od, int @do, List<Token> nowe)
        {
            t.RemoveRange(od, @do - od);
            t.InsertRange(od, nowe);
        }

        private static string Tekst(List<Token> t, int od, int @do) => string.Concat(Wycinek(t, od, @do).Select(x => x.Tekst)).Trim();

        #endregion

        #region Przepisania

        // CREATE TABLE #x → CREATE TEMP TABLE x; #x → x.
        private static void TabeleTymczasowe(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Rodzaj != Rodzaj.Nazwa || !t[i].Tekst.StartsWith("#")) continue;
                t[i].Tekst = t[i].Tekst.TrimStart('#');
                int p = Poprz(t, i);
                if (Slowo(t, p, "table") && Slowo(t, Poprz(t, p), "create"))
                    t[p].Tekst = "TEMP " + t[p].Tekst;
            }
        }

        // @@IDENTITY, SCOPE_IDENTITY() → lastval(); @0 → @p0.
        private static void Identity(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Rodzaj == Rodzaj.Parametr)
                {
                    // lastval() gives the last value any sequence produced in this session,
                    // including one a trigger used. So both @@IDENTITY and SCOPE_IDENTITY() act
                    // like @@IDENTITY here. Where no sequence has been used yet, PostgreSQL raises
                    // an error instead of giving NULL.
                    if (string.Equals(t[i].Tekst, "@@identity", StringComparison.OrdinalIgnoreCase))
                        t[i] = new Token(Rodzaj.Nazwa, "lastval()");
                    else if (t[i].Tekst.Length > 1 && char.IsDigit(t[i].Tekst[1]))
                        t[i].Tekst = "@p" + t[i].Tekst.Substring(1);
                }
                else if (Slowo(t[i], "scope_identity") && Znak(t, Nast(t, i), "("))
                {
                    int z = Zamykajacy(t, Nast(t, i));
                    Zamien(t, i, Math.Min(z + 1, t.Count), Nowe("lastval()"));
                }
            }
        }

        // EXEC[UTE] proc a, b → SELECT * FROM proc(a, b) (also after INSERT INTO x).
        private static void Exec(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Slowo(t[i], "exec") && !Slowo(t[i], "execute")) continue;
                int n = Nast(t, i);
                // EXEC followed by anything but a name, such as EXEC('…') or EXEC @zmienna, is
                // left as written.
                if (n >= t.Count || t[n].Rodzaj != Rodzaj.Nazwa) continue;
                int koniecNazwy = n;
                while (Znak(t, Nast(t, koniecNazwy), ".") && Nast(t, Nast(t, koniecNazwy)) < t.Count)
                    koniecNazwy = Nast(t, Nast(t, koniecNazwy));
                int koniec = Szukaj(t, koniecNazwy + 1, x => Znak(x, ";") || Slowo(x, "go"));
                int ostatni = Poprz(t, koniec);
                Zamien(t, i, ostatni + 1, Nowe("SELECT * FROM ", Wycinek(t, n, koniecNazwy + 1), "(",
                    Wycinek(t, koniecNazwy + 1, ostatni + 1), ")"));
            }
        }

        // DELETE x WHERE … → DELETE FROM x WHERE …;
        // DELETE a FROM tab a [INNER JOIN t2 ON w1] [WHERE w2] → DELETE FROM tab a [USING t2] WHERE w1 AND (w2).
        private static void Delete(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Slowo(t[i], "delete") || Slowo(t, Poprz(t, i), "on")) continue;
                int a = Nast(t, i);
                if (a >= t.Count || Slowo(t[a], "from") || t[a].Rodzaj != Rodzaj.Nazwa) continue;
                int f = Nast(t, a);
                if (!Slowo(t, f, "from"))
                {
                    t[i].Tekst += " FROM";
                    continue;
                }
                int koniec = Szukaj(t, f + 1, x => Znak(x, ";"));
                int gdzie = Szukaj(t, f + 1, x => Slowo(x, "where") || Znak(x, ";"));
                if (gdzie > koniec) gdzie = koniec;
                int join = Szukaj(t, f + 1, x => Slowo(x, "join") || Slowo(x, "where") || Znak(x, ";"));
                List<Token> nowe;
                if (join < gdzie)
                {
                    // Only a single inner join is turned into USING.
                    int on = Szukaj(t, join + 1, x => Slowo(x, "on") || Slowo(x, "join") || Slowo(x, "where"));
                    int przedJoin = Poprz(t, join);
                    bool zewnetrzne = Slowo(t, przedJoin, "left") || Slowo(t, przedJoin, "right") || Slowo(t, przedJoin, "outer")
                        || Slowo(t, przedJoin, "full") || Slowo(t, przedJoin, "cross");
                    int drugi = Szukaj(t, on + 1, x => Slowo(x, "join") || Slowo(x, "where") || Znak(x, ";"));
                    // A DELETE with an outer or cross join, a join without ON, or more than one
                    // join keeps its SQL Server form.
                    if (zewnetrzne || !Slowo(t, on, "on") || drugi < gdzie)
                        continue;
                    int koniecTabeli = Slowo(t, przedJoin, "inner") ? przedJoin : join;
                    List<Token> warunek = Wycinek(t, on + 1, gdzie);
                    nowe = Nowe("DELETE FROM ", Wycinek(t, f + 1, koniecTabeli), " USING ", Wycinek(t, join + 1, on), " WHERE ", warunek);
                    if (gdzie < koniec)
                        nowe.AddRange(Nowe(" AND (", Wycinek(t, Nast(t, gdzie), koniec), ")"));
                }
                else
                {
                    nowe = Nowe("DELETE FROM ", Wycinek(t, f + 1, koniec));
                }
                Zamien(t, i, koniec, nowe);
            }
        }

        // UPDATE a SET a.k = … FROM tab a WHERE … → UPDATE tab a SET k = … WHERE …; in every UPDATE
        // the SET targets lose their qualifier (x.k = → k =).
        private static void Update(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Slowo(t[i], "update") || Slowo(t, Poprz(t, i), "on") || Slowo(t, Poprz(t, i), "for")) continue;
                int set = Szukaj(t, i + 1, x => Slowo(x, "set") || Znak(x, ";"));
                if (!Slowo(t, set, "set")) continue;
                int k = Nast(t, set);
                while (k < t.Count)
                {
                    // Only a one-part qualifier is dropped: a.k = becomes k =, while dbo.t.k =
                    // stays as written.
                    if (t[k].Rodzaj == Rodzaj.Nazwa && Znak(t, Nast(t, k), ".") && Znak(t, Nast(t, Nast(t, Nast(t, k))), "="))
                        t.RemoveRange(k, Nast(t, Nast(t, k)) - k);
                    int dalej = Szukaj(t, k, x => Znak(x, ",") || Slowo(x, "from") || Slowo(x, "where") || Znak(x, ";"));
                    if (!Znak(t, dalej, ",")) break;
                    k = Nast(t, dalej);
                }
                int from = Szukaj(t, set + 1, x => Slowo(x, "from") || Slowo(x, "where") || Znak(x, ";"));
                if (!Slowo(t, from, "from")) continue;
                int koniecFrom = Szukaj(t, from + 1, x => Slowo(x, "where") || Znak(x, ";"));
                List<int> znaczace = Enumerable.Range(from + 1, Math.Max(0, koniecFrom - from - 1)).Where(x => Znaczacy(t[x])).ToList();
                // Only FROM tab, FROM tab a or FROM tab AS a is folded into the target, and only
                // when its name or alias is the UPDATE target. A join, a comma list or a
                // schema-qualified name (the '.' is not a name token) leaves the FROM as written.
                if (znaczace.Count < 1 || znaczace.Count > 3 || znaczace.Any(x => t[x].Rodzaj != Rodzaj.Nazwa)) continue;
                int cel = Nast(t, i);
                string alias = t[znaczace[znaczace.Count - 1]].Tekst;
                if (!string.Equals(t[cel].Tekst, alias, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(t[cel].Tekst, t[znaczace[0]].Tekst, StringComparison.OrdinalIgnoreCase)) continue;
                List<Token> tabela = Wycinek(t, znaczace[0], znaczace[znaczace.Count - 1] + 1);
                t.RemoveRange(from, koniecFrom - from);
                Zamien(t, cel, cel + 1, tabela);
            }
        }

        // CONVERT(typ, w) → CAST(w AS typ); CONVERT(varchar, data, styl) → to_char(data, '…');
        // CONVERT(datetime, tekst, 103/104/105) → to_timestamp(tekst, '…').
        private static void Convert(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int o = Nast(t, i);
                if (!Slowo(t[i], "convert") || !Znak(t, o, "(")) continue;
                int z = Zamykajacy(t, o);
                if (z >= t.Count) continue;
                List<int[]> a = Argumenty(t, o, z);
                if (a.Count < 2) continue;
                string typ = Tekst(t, a[0][0], a[0][1]);
                string typPg = TypPg(typ);
                List<Token> w = Wycinek(t, a[1][0], a[1][1]);
                string styl = a.Count > 2 ? Tekst(t, a[2][0], a[2][1]) : null;
                List<Token> nowe;
                string obraz;
                string baza = typ.Split('(')[0].Trim().ToLowerInvariant();
                bool tekstowy = baza.EndsWith("char") || baza == "text" || baza == "ntext";
                // A style that is not in the table, or a style on a type that is neither text nor
                // timestamp, is dropped, and the value gets PostgreSQL's own text form. SQL Server
                // gives varchar without a length 30 characters in CONVERT and CAST; the CAST to
                // varchar here has no such limit.
                if (styl != null && tekstowy && style.TryGetValue(styl, out obraz))
                    nowe = Nowe("to_char(", w, ", '" + obraz + "')");
                else if (styl != null && typPg == "timestamp" && (styl == "103" || styl == "104" || styl == "105"))
                    nowe = Nowe("CAST(to_timestamp(", w, ", '" + style[styl] + "') AS timestamp)");
                else
                    nowe = Nowe("CAST(", w, " AS " + typPg + ")");
                Zamien(t, i, z + 1, nowe);
            }
        }

        // CAST(w AS bit) → CAST(w AS boolean), and the other SQL Server types.
        private static void Cast(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int o = Nast(t, i);
                if (!Slowo(t[i], "cast") || !Znak(t, o, "(")) continue;
                int z = Zamykajacy(t, o);
                int @as = Szukaj(t, o + 1, x => Slowo(x, "as"));
                if (z >= t.Count || @as >= z) continue;
                string typ = Tekst(t, @as + 1, z);
                string typPg = TypPg(typ);
                if (typPg != typ)
                    Zamien(t, @as + 1, z, Nowe(" " + typPg));
            }
        }

        private static string TypPg(string typ)
        {
            string baza = typ.Split('(')[0].Trim();
            string reszta = typ.Substring(typ.Split('(')[0].Length);
            if (reszta.Replace(" ", "").Equals("(max)", StringComparison.OrdinalIgnoreCase))
                return "text";
            string pg;
            if (!typy.TryGetValue(baza, out pg))
                return typ;
            // float(n) always becomes double precision, while SQL Server makes float(1) to
            // float(24) a real. A mapped type that carries its own precision, like money →
            // numeric(19,4), drops whatever followed the name.
            return pg.Contains("(") || baza.Equals("float", StringComparison.OrdinalIgnoreCase) ? pg : pg + reszta;
        }

        // DATEPART(year, …) → datepart('year', …), likewise DATEADD, DATEDIFF, DATENAME.
        private static void Daty(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!(Slowo(t[i], "datepart") || Slowo(t[i], "dateadd") || Slowo(t[i], "datediff") || Slowo(t[i], "datename")))
                    continue;
                int o = Nast(t, i);
                int j = Nast(t, o);
                string jednostka;
                if (Znak(t, o, "(") && j < t.Count && t[j].Rodzaj == Rodzaj.Nazwa && Znak(t, Nast(t, j), ",")
                    && jednostki.TryGetValue(t[j].Tekst, out jednostka))
                    t[j] = new Token(Rodzaj.Tekst, "'" + jednostka + "'");
            }
        }

        // COUNT(…) → CAST(COUNT(…) AS int): SQL Server's COUNT is int, PostgreSQL's bigint.
        private static void Count(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int o = Nast(t, i);
                if (!Slowo(t[i], "count") || !Znak(t, o, "(")) continue;
                int z = Zamykajacy(t, o);
                if (z >= t.Count) continue;
                int koniec = z;
                int over = Nast(t, z);
                if (Slowo(t, over, "over") && Znak(t, Nast(t, over), "("))
                    koniec = Zamykajacy(t, Nast(t, over));
                if (koniec >= t.Count) continue;
                Zamien(t, i, koniec + 1, Nowe("CAST(", Wycinek(t, i, koniec + 1), " AS int)"));
                i += 1;
            }
        }

        // SELECT [DISTINCT] TOP n / TOP (n) … → SELECT … LIMIT n, at the end of that select.
        private static void Top(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Slowo(t[i], "select")) continue;
                int top = Nast(t, i);
                if (Slowo(t, top, "distinct") || Slowo(t, top, "all")) top = Nast(t, top);
                // Only TOP after SELECT, DISTINCT or ALL is moved; TOP in INSERT, UPDATE or DELETE
                // stays. PERCENT and WITH TIES have no LIMIT form, so those words are left in the
                // select list.
                if (!Slowo(t, top, "top")) continue;
                int n = Nast(t, top);
                if (n >= t.Count) continue;
                int koniecN = Znak(t[n], "(") ? Zamykajacy(t, n) : n;
                if (koniecN >= t.Count) continue;
                string ile = Znak(t[n], "(") ? Tekst(t, n + 1, koniecN) : t[n].Tekst;
                t.RemoveRange(top, koniecN + 1 - top);
                // LIMIT goes before the first ';' or set operator at this depth, or before the ')'
                // that closes a subquery. For example, SELECT TOP 5 a FROM t ORDER BY a ends as
                // SELECT a FROM t ORDER BY a LIMIT 5.
                int koniec = Szukaj(t, top, x => Znak(x, ";") || Slowo(x, "union") || Slowo(x, "except") || Slowo(x, "intersect"));
                int ostatni = Poprz(t, koniec);
                t.Insert(ostatni + 1, new Token(Rodzaj.Nazwa, " LIMIT " + ile));
            }
        }

        // OUTER APPLY (…) a → LEFT JOIN LATERAL (…) a ON true; CROSS APPLY → CROSS JOIN LATERAL.
        private static void Apply(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int ap = Nast(t, i);
                bool outer = Slowo(t[i], "outer");
                if (!(outer || Slowo(t[i], "cross")) || !Slowo(t, ap, "apply")) continue;
                Zamien(t, i, ap + 1, Nowe(outer ? "LEFT JOIN LATERAL" : "CROSS JOIN LATERAL"));
                if (!outer) continue;
                int k = Nast(t, i);
                while (k < t.Count && !Znak(t[k], "(")) k = Nast(t, k);   // dbo.f(…) or (select …)
                k = Zamykajacy(t, k);
                int al = Nast(t, k);
                if (Slowo(t, al, "as")) al = Nast(t, al);
                int po = k;
                if (al < t.Count && (t[al].Rodzaj == Rodzaj.Nazwa || t[al].Rodzaj == Rodzaj.Cytowana) && !zastrzezone.Contains(t[al].Tekst.Trim()))
                {
                    po = al;
                    if (Znak(t, Nast(t, al), "(")) po = Zamykajacy(t, Nast(t, al));
                }
                if (po < t.Count)
                    t.Insert(po + 1, new Token(Rodzaj.Nazwa, " ON true"));
            }
        }

        // UPDATE STATISTICS tabela → ANALYZE tabela.
        private static void Statystyki(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (!Slowo(t, i, "update")) continue;
                int n = Nast(t, i);
                if (!Slowo(t, n, "statistics")) continue;
                Zamien(t, i, n + 1, Nowe("analyze"));
            }
        }

        // WITH (NOLOCK) / (NOLOCK) → nothing.
        private static void NoLock(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int n = Nast(t, i);
                // The hint is simply dropped. PostgreSQL never reads uncommitted rows, so SQL
                // Server's dirty-read effect is not reproduced. Other table hints, such as UPDLOCK
                // or ROWLOCK, are left in.
                if (!Znak(t[i], "(") || !Slowo(t, n, "nolock") || !Znak(t, Nast(t, n), ")")) continue;
                int od = Slowo(t, Poprz(t, i), "with") ? Poprz(t, i) : i;
                Zamien(t, od, Nast(t, n) + 1, Nowe(" "));
            }
        }

        // "… AS 'Nazwa'": SQL Server takes a string after AS as a column alias; PostgreSQL needs a quoted name.
        private static void AliasTekstem(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                if (t[i].Rodzaj != Rodzaj.Tekst || !t[i].Tekst.StartsWith("'") || !Slowo(t, Poprz(t, i), "as")) continue;
                t[i] = new Token(Rodzaj.Cytowana, "\"" + t[i].Tekst.Substring(1, t[i].Tekst.Length - 2).Replace("''", "'").Replace("\"", "\"\"") + "\"");
            }
        }

        // SQL Server runs a batch of statements not split by ';' ("CREATE TABLE a (…) CREATE TABLE b
        // (…)", "DROP TABLE a DROP TABLE b", "SELECT … SELECT …"); PostgreSQL needs the ';'.
        // bit/datetime/… columns of CREATE TABLE get PostgreSQL types.
        private static void Srednik(List<Token> t)
        {
            string pierwsze = null;     // first word of the current statement
            bool glowny = false;        // WITH/INSERT: its own SELECT/VALUES has come
            int g = 0;
            for (int i = 0; i < t.Count; i++)
            {
                if (Znak(t[i], "(")) g++;
                else if (Znak(t[i], ")")) g--;
                if (g != 0 || !Znaczacy(t[i])) continue;
                if (Znak(t[i], ";")) { pierwsze = null; continue; }
                if (t[i].Rodzaj != Rodzaj.Nazwa) continue;
                string slowo = t[i].Tekst.Trim().ToLowerInvariant();
                int p = Poprz(t, i), n = Nast(t, i);
                bool tabela = Slowo(t, n, "table") || Slowo(t, n, "TEMP TABLE");
                if (pierwsze == null)
                {
                    // Only these words open a statement. In a batch that begins with DECLARE, IF,
                    // SET or EXEC, no ';' is put before the first statement that opens with one of
                    // them.
                    if (slowo == "select" || slowo == "insert" || slowo == "update" || slowo == "delete" || slowo == "with"
                        || slowo == "create" || slowo == "drop")
                    {
                        pierwsze = slowo;
                        glowny = slowo != "insert" && slowo != "with";
                        if (slowo == "create" && tabela) TypyKolumn(t, i);
                    }
                    continue;
                }
                bool nowa = false;
                switch (slowo)
                {
                    case "create":
                    case "drop":
                        nowa = tabela;
                        break;
                    case "insert":
                    case "update":
                    case "delete":
                        if (Slowo(t, p, "on") || Slowo(t, p, "for"))
                            break;
                        if (pierwsze == "with" && !glowny)
                        {
                            pierwsze = slowo;       // WITH … INSERT/UPDATE/DELETE
                            glowny = slowo != "insert";
                            break;
                        }
                        nowa = true;
                        break;
                    case "select":
                        if (Slowo(t, p, "union") || Slowo(t, p, "all") || Slowo(t, p, "except") || Slowo(t, p, "intersect") || Slowo(t, p, "as"))
                            break;
                        nowa = glowny;
                        glowny = true;
                        break;
                    case "values":
                        glowny = true;
                        break;
                }
                if (!nowa) continue;
                t.Insert(i++, new Token(Rodzaj.Znak, ";"));
                pierwsze = slowo;
                glowny = slowo != "insert" && slowo != "with";
                if (slowo == "create") TypyKolumn(t, i);
            }
        }

        private static void TypyKolumn(List<Token> t, int create)
        {
            int o = Szukaj(t, create, x => Znak(x, "(") || Znak(x, ";"));
            if (!Znak(t, o, "(")) return;
            int z = Zamykajacy(t, o);
            for (int k = o + 1; k < z && k < t.Count; k++)
            {
                int pk = Poprz(t, k);
                string pg;
                if (t[k].Rodzaj == Rodzaj.Nazwa && t[pk].Rodzaj == Rodzaj.Nazwa && typy.TryGetValue(t[k].Tekst, out pg)
                    && (Znak(t, Poprz(t, pk), "(") || Znak(t, Poprz(t, pk), ",")))
                    t[k].Tekst = pg;
            }
        }

        // f(a, default, default) → f(a): PostgreSQL fills omitted trailing arguments with their defaults.
        private static void Domyslne(List<Token> t)
        {
            for (int i = 0; i < t.Count; i++)
            {
                int p = Poprz(t, i);
                if (!Znak(t[i], "(") || p < 0 || t[p].Rodzaj != Rodzaj.Nazwa || zastrzezone.Contains(t[p].Tekst.Trim())
                    || Slowo(t[p], "values")) continue;
                int z = Zamykajacy(t, i);
                if (z >= t.Count) continue;
                List<int[]> a = Argumenty(t, i, z);
                int ile = a.Count;
                // Only trailing DEFAULT arguments are removed; a DEFAULT followed by a real
                // argument stays as written, though SQL Server accepts it anywhere.
                while (ile > 0 && Tekst(t, a[ile - 1][0], a[ile - 1][1]).Equals("default", StringComparison.OrdinalIgnoreCase))
                    ile--;
                if (ile == a.Count) continue;
                int od = ile == 0 ? i + 1 : a[ile - 1][1];
                t.RemoveRange(od, z - od);
            }
        }

        // INSERT/UPDATE/DELETE …; SELECT @@ROWCOUNT → WITH w AS (… RETURNING 1) SELECT count(*) FROM w.
        private static void RowCount(List<Token> t)
        {
            int rc = t.FindIndex(x => x.Rodzaj == Rodzaj.Parametr && string.Equals(x.Tekst, "@@rowcount", StringComparison.OrdinalIgnoreCase));
            if (rc < 0) return;
            int sel = Poprz(t, rc);
            int sr = Poprz(t, sel);
            int po = Nast(t, rc);
            // The rewrite happens only when the whole text is one INSERT, UPDATE or DELETE, then
            // ';', then SELECT @@ROWCOUNT, then at most a final ';'. Srednik has already put the
            // ';' into text like UPDATE … SELECT @@ROWCOUNT. In any other place, @@ROWCOUNT is
            // passed on as written.
            if (!Slowo(t, sel, "select") || !Znak(t, sr, ";") || !(po >= t.Count || (Znak(t[po], ";") && Nast(t, po) >= t.Count)))
                return;
            int pocz = Nast(t, -1);
            if (!(Slowo(t, pocz, "insert") || Slowo(t, pocz, "update") || Slowo(t, pocz, "delete"))) return;
            List<Token> dml = Wycinek(t, pocz, sr);
            t.Clear();
            t.AddRange(Nowe("WITH zmienione_wiersze AS (", dml, " RETURNING 1) SELECT CAST(count(*) AS int) FROM zmienione_wiersze"));
        }

        #endregion
    }
}
