// Stands in for System.Data.SqlClient.SqlConnection / SqlTransaction (SQL Server): a connection
// to PostgreSQL through Npgsql. The connection string is in Npgsql's form, e.g.
// "Host=127.0.0.1;Port=5432;Database=infra;Username=infra;Password=infra".
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Stubs.SqlServer
{
    public sealed class PolaczeniePg : DbConnection
    {
        internal readonly NpgsqlConnection Wewn;

        public PolaczeniePg()
        {
            Wewn = new NpgsqlConnection();
            Wewn.StateChange += (s, e) => OnStateChange(e);
        }

        public PolaczeniePg(string connectionString) : this()
        {
            Wewn.ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return Wewn.ConnectionString; }
            set { Wewn.ConnectionString = value; }
        }

        public override int ConnectionTimeout => Wewn.ConnectionTimeout;
        public override string Database => Wewn.Database;
        public override string DataSource => Wewn.DataSource;
        public override string ServerVersion => Wewn.ServerVersion;
        public override ConnectionState State => Wewn.State;

        public override void ChangeDatabase(string databaseName)
        {
            Wewn.ChangeDatabase(databaseName);
        }

        public override void Open()
        {
            Wewn.Open();
        }

        public override void Close()
        {
            Wewn.Close();
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new TransakcjaPg(this, isolationLevel == IsolationLevel.Unspecified
                ? Wewn.BeginTransaction() : Wewn.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new PoleceniePg { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Wewn.Dispose();
            base.Dispose(disposing);
        }
    }

    public sealed class TransakcjaPg : DbTransaction
    {
        private readonly PolaczeniePg polaczenie;
        internal readonly NpgsqlTransaction Wewn;

        internal TransakcjaPg(PolaczeniePg polaczenie, NpgsqlTransaction wewn)
        {
            this.polaczenie = polaczenie;
            Wewn = wewn;
        }

        // Like SqlTransaction, the connection is gone once the transaction has ended.
        protected override DbConnection DbConnection => Wewn.Connection == null ? null : polaczenie;
        public override IsolationLevel IsolationLevel => Wewn.IsolationLevel;

        public override void Commit()
        {
            Wewn.Commit();
        }

        public override void Rollback()
        {
            Wewn.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Wewn.Dispose();
            base.Dispose(disposing);
        }
    }
}
