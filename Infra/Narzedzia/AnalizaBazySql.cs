using System;
using System.Data;
using Infra.Bazy;

namespace Infra.Narzedzia
{
    /// <summary>
    /// Analiza bazy danych: wersja struktury, której wymaga program (największa wersja [DbVersion] jego klas),
    /// i wersja zapisana w bazie (tabela XWersjaBazy)
    /// </summary>
    public static class AnalizaBazySql
    {
        public const int WERSJAL1 = 4;
        public const int WERSJAL2 = 67;
        public const int WERSJAL3 = 0;

        /// <summary>Czy pokazywać komunikaty w oknach (false: tylko ostatniKomunikat)</summary>
        public static bool pokazujKomunikaty = true;

        /// <summary>Ostatni komunikat analizy</summary>
        public static string ostatniKomunikat = "";

        /// <summary>Wersja struktury zapisana w bazie; 0.0.0, gdy baza nie ma jeszcze tabeli wersji</summary>
        public static Version DajWersjeBazy(DostepBd baza)
        {
            try
            {
                DataTable dt = baza.PolDajDT_DA("select L1, L2, L3 from XWersjaBazy");
                if (dt.Rows.Count == 0) return new Version(0, 0, 0);
                return new Version(Convert.ToInt32(dt.Rows[0]["L1"]), Convert.ToInt32(dt.Rows[0]["L2"]), Convert.ToInt32(dt.Rows[0]["L3"]));
            }
            catch (Exception ex)
            {
                ostatniKomunikat = "Brak wersji struktury w bazie: " + ex.Message;
                return new Version(0, 0, 0);
            }
        }
    }
}
