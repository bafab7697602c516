using System;
using System.Configuration;
using System.Data.Common;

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

        /// <summary>
        /// Dostęp do bazy dla podanego tekstu połączenia: SQL Server, chyba że tekst wskazuje innego
        /// dostawcę OLE DB (Provider=…), którego fabryka nie rozpoznaje
        /// </summary>
        public static DostepBd DajDostepBd(string polaczenie)
        {
            DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = polaczenie };
            if (b.TryGetValue("Provider", out object dostawca) && !dostawca.ToString().StartsWith("SQL", StringComparison.OrdinalIgnoreCase))
                throw new NieRozpoznanoBazyException("Nie rozpoznano bazy danych dostawcy " + dostawca);
            return new SqlServSQL(polaczenie);
        }
    }
}
