// Stands in for System.Data.SqlClient.SqlDataAdapter / SqlCommandBuilder (SQL Server): Fill and
// Update over PoleceniePg commands on PostgreSQL. The command builder writes INSERT/UPDATE/DELETE
// from the select command's schema (table and key columns as PostgreSQL reports them).
using System;
using System.Data;
using System.Data.Common;

namespace Stubs.SqlServer
{
    public sealed class AdapterPg : DbDataAdapter
    {
        public AdapterPg()
        {
        }

        public AdapterPg(DbCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        /// <summary>Raised before each row is sent by Update; the command builder uses it.</summary>
        public event EventHandler<RowUpdatingEventArgs> RowUpdating;

        protected override void OnRowUpdating(RowUpdatingEventArgs value)
        {
            RowUpdating?.Invoke(this, value);
        }
    }

    public sealed class BudowniczyPolecenPg : DbCommandBuilder
    {
        public BudowniczyPolecenPg()
        {
            // SqlCommandBuilder quotes names with '[' and ']'; this builder quotes them with
            // double quotes, as PostgreSQL needs.
            QuotePrefix = "\"";
            QuoteSuffix = "\"";
        }

        public BudowniczyPolecenPg(AdapterPg adapter) : this()
        {
            DataAdapter = adapter;
        }

        /// <summary>
        /// Unlike SqlCommandBuilder, which takes the provider type, precision and scale from the
        /// schema row, this sets only DbType, from the column's .NET type. A Guid, byte[] or Byte
        /// column leaves it unset.
        /// </summary>
        protected override void ApplyParameterInfo(DbParameter parameter, DataRow row, StatementType statementType, bool whereClause)
        {
            if (row["DataType"] is Type typ)
            {
                switch (Type.GetTypeCode(typ))
                {
                    case TypeCode.String: parameter.DbType = DbType.String; break;
                    case TypeCode.Boolean: parameter.DbType = DbType.Boolean; break;
                    case TypeCode.Int16: parameter.DbType = DbType.Int16; break;
                    case TypeCode.Int32: parameter.DbType = DbType.Int32; break;
                    case TypeCode.Int64: parameter.DbType = DbType.Int64; break;
                    case TypeCode.Decimal: parameter.DbType = DbType.Decimal; break;
                    case TypeCode.Double: parameter.DbType = DbType.Double; break;
                    case TypeCode.Single: parameter.DbType = DbType.Single; break;
                    case TypeCode.DateTime: parameter.DbType = DbType.DateTime; break;
                }
            }
        }

        protected override string GetParameterName(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        protected override string GetParameterName(string parameterName)
        {
            return "@" + parameterName;
        }

        protected override string GetParameterPlaceholder(int parameterOrdinal)
        {
            return "@p" + parameterOrdinal;
        }

        public override string QuoteIdentifier(string unquotedIdentifier)
        {
            return "\"" + unquotedIdentifier.Replace("\"", "\"\"") + "\"";
        }

        public override string UnquoteIdentifier(string quotedIdentifier)
        {
            string s = quotedIdentifier;
            if (s.Length >= 2 && s.StartsWith("\"") && s.EndsWith("\""))
                s = s.Substring(1, s.Length - 2).Replace("\"\"", "\"");
            return s;
        }

        protected override void SetRowUpdatingHandler(DbDataAdapter adapter)
        {
            AdapterPg a = (AdapterPg)adapter;
            if (a == DataAdapter)
                a.RowUpdating -= PrzyAktualizacji;
            else
                a.RowUpdating += PrzyAktualizacji;
        }

        private void PrzyAktualizacji(object sender, RowUpdatingEventArgs e)
        {
            RowUpdatingHandler(e);
        }
    }
}
