namespace Infra.KP.Wspolne.Model
{
    /// <summary>
    /// Klasa pomocnicza. Informacje o stanowisku pracy z umowy o pracę oraz propozycji umowy o pracę.
    /// </summary>
    public class StanowiskoPracyUmowy
    {
        /// <summary>
        /// Typ umowy o pracę
        /// </summary>
        public char TypUmowy { get; set; }
        /// <summary>
        /// Numer ewidencyjny pracownika
        /// </summary>
        public int NrEwid { get; set; }
        /// <summary>
        /// Numer umowy o pracę
        /// </summary>
        public string NrUmowy { get; set; }
        /// <summary>
        /// Zakład
        /// </summary>
        public string Zaklad { get; set; }
        /// <summary>
        /// Komórka
        /// </summary>
        public string Komorka { get; set; }
        /// <summary>
        /// Nazwa stanowiska pracy
        /// </summary>
        public string StanowiskoPracy { get; set; }
    }
}
