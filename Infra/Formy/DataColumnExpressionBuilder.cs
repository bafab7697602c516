using System.Data;

namespace Infra.Formy
{
    /// <summary>Fragmenty wyrażeń kolumn wyliczanych (DataColumn.Expression)</summary>
    public static class DataColumnExpressionBuilder
    {
        /// <summary>Data kolumny jako tekst krótkiej daty (pierwsze 10 znaków daty w formacie ustawień regionalnych tabeli)</summary>
        public static string ShortDateString(DataColumn kolumna)
        {
            return "SUBSTRING(CONVERT(" + kolumna.ColumnName + ", 'System.String'), 1, 10)";
        }
    }
}
