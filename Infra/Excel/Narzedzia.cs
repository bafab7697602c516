using System;

namespace Infra.Excel
{
    /// <summary>
    /// Narzędzia arkuszy Excel
    /// </summary>
    public static class Narzedzia
    {
        /// <summary>Czy jest zainstalowany Excel (zarejestrowany serwer Excel.Application; tylko Windows)</summary>
        public static bool CzyExcelZainstalowany()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return false;
            return Type.GetTypeFromProgID("Excel.Application") != null;
        }
    }
}
