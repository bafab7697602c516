namespace Infra.KP.ExportZUS
{
    /// <summary>
    /// Klasa reprezentujaca adres
    /// </summary>
    public class ZusAdres
    {
        /// <summary>
        /// Kod pocztowy w formacie "XX-XXX"
        /// </summary>
        public string KodPocztowy { get; set; }
        /// <summary>
        /// Miejscowość
        /// </summary>
        public string Miejscowosc { get; set; }
        /// <summary>
        /// Gmina
        /// </summary>
        public string Gmina { get; set; }
        /// <summary>
        /// Ulica
        /// </summary>
        public string Ulica { get; set; }
        /// <summary>
        /// Numer domu
        /// </summary>
        public string NrDomu { get; set; }
        /// <summary>
        /// Numer lokalu
        /// </summary>
        public string NrLokalu { get; set; }
        /// <summary>
        /// Numer telefonu
        /// </summary>
        public string NrTelefonu { get; set; }
        /// <summary>
        /// Symbol panstwa
        /// </summary>
        public string SymbolPanstwa { get;set;}
        /// <summary>
        /// adres email
        /// </summary>
        public string AdresEmail { get; set; }
        /// <summary>
        /// Sprawdza czy adres jest wypelniony
        /// </summary>
        public bool CzyAdresWypelniony => !string.IsNullOrEmpty(Miejscowosc)
                                             || !string.IsNullOrEmpty(Ulica)
                                             || !string.IsNullOrEmpty(NrDomu)
                                             || !string.IsNullOrEmpty(NrLokalu);
    }
}
