// Stands in for SQL Server reached through System.Data.SqlClient (SqlClientFactory): the same
// ADO.NET surface, with PostgreSQL 15 through Npgsql behind it. Picked by the setting
// DostawcaSqlServer = "Stubs.SqlServer.SqlServerNaPostgreSql, Stubs.SqlServer"; the database
// needs tsql.sql (beside this file) run once.
using System.Data.Common;

namespace Stubs.SqlServer
{
    /// <summary>
    /// Fabryka obiektów ADO.NET: połączenie, polecenie, parametr, adapter i budowniczy poleceń,
    /// które przyjmują T-SQL programu i wykonują go na PostgreSQL.
    /// </summary>
    public sealed class SqlServerNaPostgreSql : DbProviderFactory
    {
        public static readonly SqlServerNaPostgreSql Instance = new SqlServerNaPostgreSql();

        private SqlServerNaPostgreSql()
        {
        }

        public override DbConnection CreateConnection()
        {
            return new PolaczeniePg();
        }

        public override DbCommand CreateCommand()
        {
            return new PoleceniePg();
        }

        public override DbParameter CreateParameter()
        {
            return new ParametrPg();
        }

        public override DbDataAdapter CreateDataAdapter()
        {
            return new AdapterPg();
        }

        public override DbCommandBuilder CreateCommandBuilder()
        {
            return new BudowniczyPolecenPg();
        }
    }
}
