using System;
using System.Data;

namespace Infra.XInfra
{
    /// <summary>Odczyt i parametry kolumn tabel wyciągów (HBWB…) typów, których Kol i Par nie mają: bigint, float, znak</summary>
    internal static class ParWB
    {
        public static long? L(DataRow dr, string k) { string w = Kol.T(dr, k); return w == null ? (long?)null : Convert.ToInt64(dr[k]); }
        public static double? F(DataRow dr, string k) { string w = Kol.T(dr, k); return w == null ? (double?)null : Convert.ToDouble(dr[k]); }
        public static char Z(DataRow dr, string k) => Kol.C(dr, k) ?? '\0';
        public static object[] PL(long? w) => new object[] { (object)w ?? DBNull.Value, DbType.Int64, w.HasValue ? 8 : 1 };
        public static object[] PF(double? w) => new object[] { (object)w ?? DBNull.Value, DbType.Double, w.HasValue ? 8 : 1 };
        public static object[] PZ(char w) => Par.T(w == '\0' ? null : w.ToString());
    }
}
