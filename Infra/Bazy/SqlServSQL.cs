using System;
using System.Configuration;
using System.Data.Common;
using System.Data.SqlClient;

namespace Infra.Bazy
{
    /// <summary>
    /// Dostęp do bazy SQL Server. Dostawcę ADO.NET można wskazać w ustawieniach programu
    /// (appSettings "DostawcaSqlServer": typ z polem statycznym Instance); domyślnie System.Data.SqlClient.
    /// </summary>
    public class SqlServSQL : DostepBd
    {
        public SqlServSQL(string polaczenie) : base(DajFabryke(), polaczenie)
        {
        }

        static DbProviderFactory DajFabryke()
        {
            string dostawca = ConfigurationManager.AppSettings["DostawcaSqlServer"];
            if (string.IsNullOrEmpty(dostawca)) return SqlClientFactory.Instance;
            Type t = Type.GetType(dostawca, true);
            return (DbProviderFactory)t.GetField("Instance").GetValue(null);
        }
    }
}
