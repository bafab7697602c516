using System;
using System.Data;
using System.Data.Common;

namespace Infra.Bazy
{
    /// <summary>
    /// Dostęp do bazy danych: jedno połączenie, transakcja i zapytania z parametrami @0, @1, …
    /// podawanymi trójkami (wartość, DbType, rozmiar).
    /// </summary>
    public abstract class DostepBd
    {
        readonly DbProviderFactory fabryka;
        readonly string polaczenieTekst;
        DbConnection polaczenie;
        DbTransaction transakcja;
        int licznikOtwarc;
        bool wstrzymanaAutoryzacja;

        protected DostepBd(DbProviderFactory fabryka, string polaczenieTekst)
        {
            this.fabryka = fabryka;
            this.polaczenieTekst = polaczenieTekst;
        }

        /// <summary>Tekst połączenia z bazą</summary>
        public string ConnectionString => polaczenieTekst;

        /// <summary>Limit czasu wykonania polecenia w sekundach (0: bez limitu)</summary>
        public int nSekundNaWykonanie;

        /// <summary>Czy połączenie z bazą jest otwarte</summary>
        public bool CzyOtwarta() => polaczenie != null && polaczenie.State == ConnectionState.Open;

        /// <summary>Otwiera połączenie; każde otwarcie zamyka jedno ZamknijPolaczenie</summary>
        public void OtworzPolaczenie()
        {
            if (!CzyOtwarta())
            {
                polaczenie = fabryka.CreateConnection();
                polaczenie.ConnectionString = polaczenieTekst;
                polaczenie.Open();
                licznikOtwarc = 0;
            }
            licznikOtwarc++;
        }

        /// <summary>Zamyka połączenie otwarte przez OtworzPolaczenie (ostatnie zamknięcie zamyka je naprawdę)</summary>
        public void ZamknijPolaczenie()
        {
            if (!CzyOtwarta()) return;
            if (--licznikOtwarc > 0) return;
            if (transakcja != null) ZamknijTransakcje(false);
            polaczenie.Dispose();
            polaczenie = null;
            licznikOtwarc = 0;
        }

        /// <summary>
        /// Rozpoczyna transakcję, otwierając w razie potrzeby połączenie.
        /// Zwraca false, gdy transakcja już trwa (wtedy zamyka ją ten, kto ją otworzył).
        /// </summary>
        public bool OtworzTransakcje()
        {
            if (transakcja != null) return false;
            if (!CzyOtwarta()) OtworzPolaczenie();
            transakcja = polaczenie.BeginTransaction();
            return true;
        }

        /// <summary>Zatwierdza lub wycofuje bieżącą transakcję</summary>
        public void ZamknijTransakcje(bool t)
        {
            if (transakcja == null) return;
            try
            {
                if (t) transakcja.Commit(); else transakcja.Rollback();
            }
            finally
            {
                transakcja.Dispose();
                transakcja = null;
            }
        }

        /// <summary>Czy trwa transakcja</summary>
        public bool CzyTransakcja() => transakcja != null;

        /// <summary>
        /// Wyłącza dalsze sprawdzanie zalogowania przy dostępie (połączenie pracuje dalej po wylogowaniu).
        /// </summary>
        public void WstrzymajAutoryzacjeDostepu()
        {
            wstrzymanaAutoryzacja = true;
        }

        /// <summary>Zamyka dostęp przy wylogowaniu, chyba że wstrzymano autoryzację dostępu</summary>
        internal void Wyloguj()
        {
            if (wstrzymanaAutoryzacja) return;
            licznikOtwarc = 1;
            ZamknijPolaczenie();
        }

        /// <summary>Polecenie bez wyniku; zwraca liczbę zmienionych wierszy</summary>
        public int PolBezW(string sql, params object[] parametry)
        {
            return Wykonaj(sql, parametry, k => k.ExecuteNonQuery());
        }

        /// <summary>Zapytanie zwracające liczbę (pierwsza kolumna pierwszego wiersza; brak wiersza lub NULL daje 0)</summary>
        public int PolDajInt(string sql, params object[] parametry)
        {
            return Wykonaj(sql, parametry, k =>
            {
                object w = k.ExecuteScalar();
                return w == null || w == DBNull.Value ? 0 : Convert.ToInt32(w);
            });
        }

        /// <summary>Zapytanie zwracające tekst (pierwsza kolumna pierwszego wiersza; brak wiersza lub NULL daje null)</summary>
        public string PolDajStr(string sql, params object[] parametry)
        {
            return Wykonaj(sql, parametry, k =>
            {
                object w = k.ExecuteScalar();
                return w == null || w == DBNull.Value ? null : Convert.ToString(w);
            });
        }

        /// <summary>Zapytanie zwracające nową tabelę</summary>
        public DataTable PolDajDT_DA(string sql, params object[] parametry)
        {
            DataTable dt = new DataTable();
            Wykonaj(sql, parametry, k => Wypelnij(k, a => a.Fill(dt)));
            return dt;
        }

        /// <summary>Zapytanie dopisujące wiersze do tabeli o podanej nazwie w zbiorze danych</summary>
        public DataSet PolDajDS_DA(string sql, string tabela, DataSet ds, params object[] parametry)
        {
            Wykonaj(sql, parametry, k => Wypelnij(k, a => a.Fill(ds, tabela)));
            return ds;
        }

        /// <summary>Polecenie (zapytanie albo zmiana danych), którego wynik trafia do nowego zbioru danych</summary>
        public DataSet PolDajDS_DA(string sql, params object[] parametry)
        {
            DataSet ds = new DataSet();
            Wykonaj(sql, parametry, k => Wypelnij(k, a => a.Fill(ds)));
            return ds;
        }

        /// <summary>Procedura składowana dopisująca wiersze do tabeli o podanej nazwie</summary>
        public DataSet ProcDajDS(string procedura, string tabela, DataSet ds, params object[] parametry)
        {
            Wykonaj(procedura, parametry, k =>
            {
                k.CommandType = CommandType.StoredProcedure;
                return Wypelnij(k, a => a.Fill(ds, tabela));
            });
            return ds;
        }

        /// <summary>
        /// Czytnik wyników; połączenie otwarte tylko dla niego zamyka się wraz z czytnikiem.
        /// </summary>
        public IDataReader PolDajDataReader(string sql, params object[] parametry)
        {
            bool otworzono = !CzyOtwarta();
            if (otworzono) OtworzPolaczenie();
            DbCommand k = UtworzPolecenie(sql, parametry);
            if (!otworzono) return k.ExecuteReader();
            // połączenie otwarte tylko dla czytnika: zamknięte razem z nim
            polaczenie = null;
            licznikOtwarc = 0;
            return k.ExecuteReader(CommandBehavior.CloseConnection);
        }

        /// <summary>Dopisuje wszystkie wiersze tabeli do tabeli bazy o tych samych nazwach kolumn</summary>
        public void PolBulkInsert(DataTable dane, string tabela)
        {
            if (dane.Rows.Count == 0) return;
            string kolumny = "";
            string wartosci = "";
            for (int i = 0; i < dane.Columns.Count; i++)
            {
                kolumny += (i > 0 ? ", " : "") + dane.Columns[i].ColumnName;
                wartosci += (i > 0 ? ", " : "") + "@" + i;
            }
            string sql = "insert into " + tabela + " (" + kolumny + ") values (" + wartosci + ")";
            // połączenie zamyka ten, kto je otworzył (otwarte wcześniej trzyma np. tabelę tymczasową)
            bool otworzono = !CzyOtwarta();
            bool trans = OtworzTransakcje();
            try
            {
                foreach (DataRow r in dane.Rows)
                {
                    object[] p = new object[dane.Columns.Count * 3];
                    for (int i = 0; i < dane.Columns.Count; i++)
                    {
                        p[i * 3] = r[i];
                        p[i * 3 + 1] = DajDbType(dane.Columns[i].DataType);
                        p[i * 3 + 2] = 0;
                    }
                    PolBezW(sql, p);
                }
                if (trans) ZamknijTransakcje(true);
                if (otworzono) ZamknijPolaczenie();
            }
            catch
            {
                if (trans) ZamknijTransakcje(false);
                if (otworzono) ZamknijPolaczenie();
                throw;
            }
        }

        static DbType DajDbType(Type t)
        {
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.Boolean: return DbType.Boolean;
                case TypeCode.Byte: return DbType.Byte;
                case TypeCode.Int16: return DbType.Int16;
                case TypeCode.Int32: return DbType.Int32;
                case TypeCode.Int64: return DbType.Int64;
                case TypeCode.Decimal: return DbType.Decimal;
                case TypeCode.Double: return DbType.Double;
                case TypeCode.Single: return DbType.Single;
                case TypeCode.DateTime: return DbType.DateTime;
                case TypeCode.String: return DbType.AnsiString;
                default: return t == typeof(byte[]) ? DbType.Binary : DbType.Object;
            }
        }

        int Wypelnij(DbCommand k, Func<DbDataAdapter, int> wypelnienie)
        {
            using (DbDataAdapter a = fabryka.CreateDataAdapter())
            {
                a.SelectCommand = k;
                return wypelnienie(a);
            }
        }

        T Wykonaj<T>(string sql, object[] parametry, Func<DbCommand, T> akcja)
        {
            bool otworzono = !CzyOtwarta();
            if (otworzono) OtworzPolaczenie();
            try
            {
                using (DbCommand k = UtworzPolecenie(sql, parametry))
                    return akcja(k);
            }
            finally
            {
                if (otworzono) ZamknijPolaczenie();
            }
        }

        /// <summary>
        /// Polecenie z parametrami: trójki (wartość, DbType, rozmiar) dają kolejno @0, @1, …; wartość,
        /// po której nie stoi DbType, jest parametrem bez typu i rozmiaru (typ wynika z wartości)
        /// </summary>
        DbCommand UtworzPolecenie(string sql, object[] parametry)
        {
            DbCommand k = fabryka.CreateCommand();
            k.Connection = polaczenie;
            k.Transaction = transakcja;
            k.CommandText = sql;
            k.CommandTimeout = nSekundNaWykonanie;
            if (parametry != null)
            {
                for (int i = 0, n = 0; i < parametry.Length; n++)
                {
                    DbParameter p = fabryka.CreateParameter();
                    p.ParameterName = "@" + n;
                    object wartosc = parametry[i++];
                    if (i < parametry.Length && parametry[i] is DbType)
                    {
                        p.DbType = (DbType)parametry[i++];
                        int rozmiar = i < parametry.Length ? Convert.ToInt32(parametry[i++]) : 0;
                        if (rozmiar > 0 && (p.DbType == DbType.AnsiString || p.DbType == DbType.String
                            || p.DbType == DbType.AnsiStringFixedLength || p.DbType == DbType.StringFixedLength))
                            p.Size = rozmiar;
                    }
                    Paczka paczka = wartosc as Paczka;
                    if (paczka != null)
                    {
                        p.Precision = paczka.precyzja;
                        p.Scale = paczka.skala;
                    }
                    p.Value = (paczka != null ? paczka.wartosc : wartosc) ?? DBNull.Value;
                    k.Parameters.Add(p);
                }
            }
            return k;
        }
    }
}
