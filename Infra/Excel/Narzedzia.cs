using System;

namespace Infra.Excel
{
    /// <summary>Narzędzia arkusza kalkulacyjnego</summary>
    public static class Narzedzia
    {
        /// <summary>Czy na komputerze jest zarejestrowany program Excel (obiekt Excel.Application)</summary>
        public static bool CzyExcelZainstalowany()
        {
            try { return Type.GetTypeFromProgID("Excel.Application") != null; }
            catch (Exception) { return false; }
        }
    }
}
