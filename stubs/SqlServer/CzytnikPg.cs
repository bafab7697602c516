// Stands in for System.Data.SqlClient.SqlDataReader (SQL Server). PostgreSQL folds unquoted
// names to lower case; SQL Server returns them as the query writes them. This reader gives each
// column the spelling found in the command text (a name not found there, e.g. from "select *",
// stays lower case), and reads a value as the type asked for, as SqlDataReader does for
// COUNT/SUM results that PostgreSQL makes bigint or numeric.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Npgsql;

namespace Stubs.SqlServer
{
    public sealed class CzytnikPg : DbDataReader
    {
        private readonly NpgsqlDataReader wewn;
        private readonly IDictionary<string, string> nazwy;
        private readonly NpgsqlCommand polecenie;

        internal CzytnikPg(NpgsqlDataReader wewn, IDictionary<string, string> nazwy, NpgsqlCommand polecenie)
        {
            this.wewn = wewn;
            this.nazwy = nazwy;
            this.polecenie = polecenie;
        }

        public override object this[int ordinal] => GetValue(ordinal);
        public override object this[string name] => GetValue(GetOrdinal(name));
        public override int Depth => wewn.Depth;
        public override int FieldCount => wewn.FieldCount;
        public override bool HasRows => wewn.HasRows;
        public override bool IsClosed => wewn.IsClosed;
        public override int RecordsAffected => wewn.RecordsAffected;
        public override int VisibleFieldCount => wewn.VisibleFieldCount;

        public override string GetName(int ordinal)
        {
            return Nazwa(wewn.GetName(ordinal));
        }

        /// <summary>
        /// Only a name that comes back wholly in lower case is respelt. A mixed-case one, such as a
        /// quoted alias, is kept as Npgsql gives it.
        /// </summary>
        private string Nazwa(string nazwa)
        {
            string zapis;
            if (nazwy != null && nazwa != null && nazwa == nazwa.ToLowerInvariant()
                && nazwy.TryGetValue(nazwa, out zapis))
                return zapis;
            return nazwa;
        }

        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < FieldCount; i++)
                if (GetName(i) == name)
                    return i;
            for (int i = 0; i < FieldCount; i++)
                if (string.Equals(GetName(i), name, StringComparison.OrdinalIgnoreCase))
                    return i;
            throw new IndexOutOfRangeException(name);
        }

        public override DataTable GetSchemaTable()
        {
            DataTable schemat = wewn.GetSchemaTable();
            if (schemat != null && schemat.Columns.Contains("ColumnName"))
                foreach (DataRow w in schemat.Rows)
                    if (w["ColumnName"] is string n)
                        w["ColumnName"] = Nazwa(n);
            return schemat;
        }

        public override string GetDataTypeName(int ordinal) => wewn.GetDataTypeName(ordinal);
        public override Type GetFieldType(int ordinal) => wewn.GetFieldType(ordinal);
        public override object GetValue(int ordinal) => wewn.GetValue(ordinal);
        public override int GetValues(object[] values) => wewn.GetValues(values);
        public override bool IsDBNull(int ordinal) => wewn.IsDBNull(ordinal);

        /// <summary>
        /// Unlike SqlDataReader, which throws InvalidCastException when the stored value is of
        /// another type, this getter and the numeric ones below convert the value with the
        /// invariant culture.
        /// </summary>
        public override bool GetBoolean(int ordinal)
        {
            object v = wewn.GetValue(ordinal);
            return v is bool b ? b : Convert.ToBoolean(v, CultureInfo.InvariantCulture);
        }

        public override byte GetByte(int ordinal) => Convert.ToByte(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override char GetChar(int ordinal) => wewn.GetChar(ordinal);
        public override DateTime GetDateTime(int ordinal) => wewn.GetDateTime(ordinal);
        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override double GetDouble(int ordinal) => Convert.ToDouble(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override float GetFloat(int ordinal) => Convert.ToSingle(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override Guid GetGuid(int ordinal) => wewn.GetGuid(ordinal);
        public override short GetInt16(int ordinal) => Convert.ToInt16(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override int GetInt32(int ordinal) => Convert.ToInt32(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);
        public override long GetInt64(int ordinal) => Convert.ToInt64(wewn.GetValue(ordinal), CultureInfo.InvariantCulture);

        /// <summary>
        /// A non-string value gives its invariant-culture text, where SqlDataReader would throw
        /// InvalidCastException.
        /// </summary>
        public override string GetString(int ordinal)
        {
            object v = wewn.GetValue(ordinal);
            return v as string ?? Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
            => wewn.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
            => wewn.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this, true);
        }

        public override bool NextResult() => wewn.NextResult();
        public override bool Read() => wewn.Read();

        /// <summary>
        /// Closing also disposes the NpgsqlCommand given at construction; SqlDataReader.Close does
        /// not dispose its command.
        /// </summary>
        public override void Close()
        {
            wewn.Close();
            polecenie.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Close();
            base.Dispose(disposing);
        }
    }
}
