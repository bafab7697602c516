// Stands in for System.Data.SqlClient.SqlCommand (SQL Server): takes the program's T-SQL and
// parameters and runs them on PostgreSQL through Npgsql. Before each run the text goes through
// TlumaczTSql (only what PostgreSQL cannot parse is rewritten) and the parameters are copied
// into Npgsql ones; "@0", "@1", ... become "@p0", "@p1", ... in both.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;
using NpgsqlTypes;

namespace Stubs.SqlServer
{
    /// <summary>
    /// Each Execute call gets a new NpgsqlCommand from Przygotuj, built from the stored text,
    /// CommandType, timeout, connection, transaction and parameter list. After ExecuteNonQuery and
    /// ExecuteScalar that command is disposed; ExecuteDbDataReader hands it to CzytnikPg along with
    /// the reader. After non-query and scalar runs, the values of non-input parameters are copied
    /// back by position into the program's ParametrPg objects. Only the last command built is kept,
    /// for Cancel.
    /// </summary>
    public sealed class PoleceniePg : DbCommand
    {
        private readonly ParametryPg parametry = new ParametryPg();
        private PolaczeniePg polaczenie;
        private TransakcjaPg transakcja;
        private NpgsqlCommand biezace;
        private string tekst = "";

        public PoleceniePg()
        {
        }

        public PoleceniePg(string commandText, PolaczeniePg connection)
        {
            CommandText = commandText;
            polaczenie = connection;
        }

        public override string CommandText
        {
            get { return tekst; }
            set { tekst = value ?? ""; }
        }

        public override int CommandTimeout { get; set; } = 30;
        public override CommandType CommandType { get; set; } = CommandType.Text;
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; } = UpdateRowSource.Both;

        protected override DbConnection DbConnection
        {
            get { return polaczenie; }
            set { polaczenie = (PolaczeniePg)value; }
        }

        protected override DbParameterCollection DbParameterCollection => parametry;

        protected override DbTransaction DbTransaction
        {
            get { return transakcja; }
            set { transakcja = (TransakcjaPg)value; }
        }

        public override void Cancel()
        {
            biezace?.Cancel();
        }

        /// <summary>
        /// This does nothing in this stub, unlike SqlCommand.Prepare in SqlClient, which has the
        /// statement prepared on the server. Every run builds a new NpgsqlCommand anyway.
        /// </summary>
        public override void Prepare()
        {
        }

        protected override DbParameter CreateDbParameter()
        {
            return new ParametrPg();
        }

        public override int ExecuteNonQuery()
        {
            using (NpgsqlCommand c = Przygotuj(out _))
            {
                int n = WTransakcji(c, c.ExecuteNonQuery);
                OddajWyjscia(c);
                return n;
            }
        }

        public override object ExecuteScalar()
        {
            using (NpgsqlCommand c = Przygotuj(out _))
            {
                object wynik = WTransakcji(c, c.ExecuteScalar);
                OddajWyjscia(c);
                return wynik;
            }
        }

        /// <summary>
        /// In a transaction SQL Server ends only the statement that fails (e.g. on a duplicate key)
        /// and the transaction goes on, so the program may insert, catch the error and update;
        /// PostgreSQL would abort the whole transaction. A savepoint around the statement keeps
        /// SQL Server's behaviour.
        /// </summary>
        private static T WTransakcji<T>(NpgsqlCommand c, Func<T> wykonaj)
        {
            if (c.Transaction == null) return wykonaj();
            c.Transaction.Save("polecenie");
            try
            {
                T wynik = wykonaj();
                c.Transaction.Release("polecenie");
                return wynik;
            }
            catch (PostgresException)
            {
                c.Transaction.Rollback("polecenie");
                throw;
            }
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            NpgsqlCommand c = Przygotuj(out IDictionary<string, string> nazwy);
            try
            {
                return new CzytnikPg(c.ExecuteReader(behavior), nazwy, c);
            }
            catch
            {
                c.Dispose();
                throw;
            }
        }

        /// <summary>
        /// The Npgsql command for one run: the text rewritten for PostgreSQL (a stored procedure is
        /// called as a set-returning function with the input parameters in their order) and the
        /// parameters copied. nazwy maps lower-case column names to their spelling in the text.
        /// </summary>
        private NpgsqlCommand Przygotuj(out IDictionary<string, string> nazwy)
        {
            if (polaczenie == null)
                throw new InvalidOperationException("Polecenie nie ma połączenia z bazą.");
            NpgsqlCommand c = new NpgsqlCommand
            {
                Connection = polaczenie.Wewn,
                CommandTimeout = CommandTimeout
            };
            if (transakcja != null && transakcja.Wewn.Connection != null)
                c.Transaction = transakcja.Wewn;

            List<string> argumenty = new List<string>();
            foreach (ParametrPg p in parametry.Lista)
            {
                NpgsqlParameter np = NaNpgsql(p);
                c.Parameters.Add(np);
                if (p.Direction == ParameterDirection.Input || p.Direction == ParameterDirection.InputOutput)
                    argumenty.Add("@" + np.ParameterName);
            }

            if (CommandType == CommandType.StoredProcedure)
            {
                // SqlCommand passes procedure parameters by name, but here the input and
                // input-output values go in list order as positional arguments. Their order in
                // Parameters must match the function's arguments, and output-only parameters are
                // left out.
                c.CommandText = "select * from " + CommandText + "(" + string.Join(", ", argumenty) + ")";
                nazwy = null;
            }
            else
            {
                TlumaczTSql.Wynik t = TlumaczTSql.Tlumacz(CommandText);
                c.CommandText = t.Tekst;
                nazwy = t.Nazwy;
            }
            biezace = c;
            return c;
        }

        private void OddajWyjscia(NpgsqlCommand c)
        {
            for (int i = 0; i < parametry.Lista.Count; i++)
                if (parametry.Lista[i].Direction != ParameterDirection.Input)
                    parametry.Lista[i].Value = c.Parameters[i].Value;
        }

        /// <summary>"@0" and "0" give "p0" (Npgsql needs a name that starts with a letter); "@nazwa" gives "nazwa".</summary>
        internal static string NazwaPg(string nazwa)
        {
            string n = ParametryPg.BezMalpy(nazwa);
            return n.Length > 0 && char.IsDigit(n[0]) ? "p" + n : n;
        }

        private static NpgsqlParameter NaNpgsql(ParametrPg p)
        {
            NpgsqlParameter np = new NpgsqlParameter
            {
                ParameterName = NazwaPg(p.ParameterName),
                Direction = p.Direction,
                SourceColumn = p.SourceColumn
            };
            object v = p.Value ?? DBNull.Value;
            if (v is char znak)
                v = znak.ToString();
            if (p.TypUstawiony && p.DbType != DbType.Object)
            {
                Type docelowy;
                np.NpgsqlDbType = TypPg(p.DbType, out docelowy);
                if (v != DBNull.Value && docelowy != null && v.GetType() != docelowy)
                    v = Zamien(v, docelowy);
                if (p.Size > 0 && (docelowy == typeof(string) || p.DbType == DbType.Binary))
                    np.Size = p.Size;
            }
            // PostgreSQL text cannot hold the NUL character (SQL Server's can: code stores '\0' as an empty one-letter code)
            if (v is string tekst && tekst.IndexOf('\0') >= 0)
                v = tekst.Replace("\0", "");
            np.Value = v;
            return np;
        }

        private static NpgsqlDbType TypPg(DbType typ, out Type docelowy)
        {
            switch (typ)
            {
                case DbType.AnsiString:
                case DbType.String:
                case DbType.AnsiStringFixedLength:
                case DbType.StringFixedLength:
                case DbType.Xml:
                    docelowy = typeof(string); return NpgsqlDbType.Text;
                case DbType.Boolean:
                    docelowy = typeof(bool); return NpgsqlDbType.Boolean;
                case DbType.Byte:
                case DbType.SByte:
                case DbType.Int16:
                    docelowy = typeof(short); return NpgsqlDbType.Smallint;
                case DbType.Int32:
                case DbType.UInt16:
                    docelowy = typeof(int); return NpgsqlDbType.Integer;
                case DbType.Int64:
                case DbType.UInt32:
                    docelowy = typeof(long); return NpgsqlDbType.Bigint;
                case DbType.Single:
                    docelowy = typeof(float); return NpgsqlDbType.Real;
                case DbType.Double:
                    docelowy = typeof(double); return NpgsqlDbType.Double;
                case DbType.Date:
                    docelowy = typeof(DateTime); return NpgsqlDbType.Date;
                case DbType.DateTime:
                case DbType.DateTime2:
                    docelowy = typeof(DateTime); return NpgsqlDbType.Timestamp;
                case DbType.DateTimeOffset:
                    docelowy = null; return NpgsqlDbType.TimestampTz;
                case DbType.Time:
                    docelowy = typeof(TimeSpan); return NpgsqlDbType.Time;
                case DbType.Guid:
                    docelowy = typeof(Guid); return NpgsqlDbType.Uuid;
                case DbType.Binary:
                    docelowy = null; return NpgsqlDbType.Bytea;
                default: // Decimal, Currency, VarNumeric, UInt64
                    docelowy = typeof(decimal); return NpgsqlDbType.Numeric;
            }
        }

        // SqlClient converts a value to the parameter's type; so does this.
        private static object Zamien(object v, Type docelowy)
        {
            if (docelowy == typeof(TimeSpan))
                return v is DateTime d ? d.TimeOfDay : TimeSpan.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (docelowy == typeof(Guid))
                return new Guid(Convert.ToString(v, CultureInfo.InvariantCulture));
            if (docelowy == typeof(string))
                return Convert.ToString(v, CultureInfo.InvariantCulture);
            return v is IConvertible ? Convert.ChangeType(v, docelowy, CultureInfo.InvariantCulture) : v;
        }

        protected override void Dispose(bool disposing)
        {
            biezace = null;
            base.Dispose(disposing);
        }
    }
}
