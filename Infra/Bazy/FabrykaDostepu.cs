using System.Configuration;

namespace Infra.Bazy
{
    /// <summary>
    /// Tworzy dostęp do bazy danych dla tekstu połączenia
    /// </summary>
    public static class FabrykaDostepu
    {
        /// <summary>Nazwa połączenia w ustawieniach programu</summary>
        public const string NazwaPolaczenia = "Infra";

        /// <summary>Dostęp do bazy z ustawień programu (connectionStrings "Infra")</summary>
        public static DostepBd DajDostepBd()
        {
            return DajDostepBd(ConfigurationManager.ConnectionStrings[NazwaPolaczenia].ConnectionString);
        }

        /// <summary>Dostęp do bazy SQL Server dla podanego tekstu połączenia</summary>
        public static DostepBd DajDostepBd(string polaczenie)
        {
            return new SqlServSQL(polaczenie);
        }
    }
}
