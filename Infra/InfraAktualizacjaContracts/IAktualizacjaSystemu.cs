using System;

namespace InfraAktualizacjaContracts
{
    /// <summary>
    /// Kontrakt wtyczki aktualizacji bazy danych, którą ładuje program aktualizujący
    /// </summary>
    public interface IAktualizacjaSystemu
    {
        /// <summary>Wersja struktury bazy, do której wtyczka aktualizuje</summary>
        Version DajWersjeBazy();

        /// <summary>Aktualizuje strukturę bazy o podanym tekście połączenia</summary>
        void AktualizujBaze(string connectionString);

        /// <summary>Wpisuje dane instalacyjne do bazy o podanym tekście połączenia</summary>
        void WczytajDaneInstalacyjne(string connectionString);

        /// <summary>Czy wtyczka współpracuje z tą wersją programu aktualizującego</summary>
        bool CzyWersjaLoginManagerWspierana(Version wersjaLM);
    }
}
