// Stands in for System.Data.SqlClient.SqlParameter / SqlParameterCollection (SQL Server): the
// parameters a caller sets on a PoleceniePg. They are copied into Npgsql parameters when the
// command runs (see PoleceniePg.Przygotuj).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace Stubs.SqlServer
{
    public sealed class ParametrPg : DbParameter
    {
        private DbType dbType = DbType.String;
        private string nazwa = "";
        private string zrodlo = "";

        /// <summary>Whether the caller set DbType; if not, Npgsql picks the type from the value.</summary>
        internal bool TypUstawiony { get; private set; }

        /// <summary>
        /// SqlParameter's DbType getter reports the type inferred from Value until one is set. This
        /// one reports String until set, and TypUstawiony tells the two cases apart.
        /// </summary>
        public override DbType DbType
        {
            get { return dbType; }
            set { dbType = value; TypUstawiony = true; }
        }

        public override void ResetDbType()
        {
            dbType = DbType.String;
            TypUstawiony = false;
        }

        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; }

        public override string ParameterName
        {
            get { return nazwa; }
            set { nazwa = value ?? ""; }
        }

        public override int Size { get; set; }

        public override string SourceColumn
        {
            get { return zrodlo; }
            set { zrodlo = value ?? ""; }
        }

        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }
        public override byte Precision { get; set; }
        public override byte Scale { get; set; }
    }

    public sealed class ParametryPg : DbParameterCollection
    {
        private readonly List<ParametrPg> lista = new List<ParametrPg>();

        internal IList<ParametrPg> Lista => lista;

        public override int Count => lista.Count;
        public override object SyncRoot => ((ICollection)lista).SyncRoot;

        public override int Add(object value)
        {
            lista.Add(Sprawdz(value));
            return lista.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object o in values)
                Add(o);
        }

        public override void Clear()
        {
            lista.Clear();
        }

        public override bool Contains(object value)
        {
            return value is ParametrPg p && lista.Contains(p);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)lista).CopyTo(array, index);
        }

        public override IEnumerator GetEnumerator()
        {
            return lista.GetEnumerator();
        }

        protected override DbParameter GetParameter(int index)
        {
            return lista[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            int i = IndexOf(parameterName);
            if (i < 0)
                throw new IndexOutOfRangeException("Brak parametru " + parameterName);
            return lista[i];
        }

        public override int IndexOf(object value)
        {
            return value is ParametrPg p ? lista.IndexOf(p) : -1;
        }

        // "@nazwa" and "nazwa" name the same parameter, case-insensitively, as in SqlClient.
        public override int IndexOf(string parameterName)
        {
            string szukana = BezMalpy(parameterName);
            for (int i = 0; i < lista.Count; i++)
                if (string.Equals(BezMalpy(lista[i].ParameterName), szukana, StringComparison.OrdinalIgnoreCase))
                    return i;
            return -1;
        }

        public override void Insert(int index, object value)
        {
            lista.Insert(index, Sprawdz(value));
        }

        public override void Remove(object value)
        {
            // A parameter that is not in the list is ignored here, where
            // SqlParameterCollection.Remove throws ArgumentException.
            lista.Remove(Sprawdz(value));
        }

        public override void RemoveAt(int index)
        {
            lista.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            // A name that is not found gives index -1 and so ArgumentOutOfRangeException, where
            // SqlParameterCollection throws IndexOutOfRangeException. Setting a parameter by name
            // below behaves the same way.
            lista.RemoveAt(IndexOf(parameterName));
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            lista[index] = Sprawdz(value);
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            lista[IndexOf(parameterName)] = Sprawdz(value);
        }

        internal static string BezMalpy(string nazwa)
        {
            return nazwa != null && nazwa.StartsWith("@") ? nazwa.Substring(1) : nazwa ?? "";
        }

        /// <summary>
        /// Unlike SqlParameterCollection, nothing stops a parameter being added twice or to a
        /// second collection, and an unnamed one gets no default name.
        /// </summary>
        private static ParametrPg Sprawdz(object value)
        {
            if (value is ParametrPg p)
                return p;
            throw new InvalidCastException("Oczekiwano parametru ParametrPg, jest " + (value?.GetType().FullName ?? "null"));
        }
    }
}
