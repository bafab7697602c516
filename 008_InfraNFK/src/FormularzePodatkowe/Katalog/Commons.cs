namespace Infra.NFK.FormularzePodatkowe.Katalog
{
    #region usings
    using System.Xml;

    #endregion

    /// <summary>
    /// Klasa zawierająca informację o wartości pola w formularzu podatkowym
    /// <para>Przechowuje: numer pola w formularzu, wartość pola oraz definicję pola</para>
    /// </summary>
    public class WartoscPolaFormularza
    {
        /// <summary>
        /// Zwraca numer pola formularza w takim formacie w jakim wymagany jest przez e-Podatnika 
        /// </summary>
        public string NumerPolaEPodatnik { get; private set; }

        /// <summary>
        /// Zwraca wartość pola formularza w takmi formacie w jakim wymagany jest przez e-Podatnika 
        /// </summary>
        public string WartoscPolaEPodatnik { get; private set; }

        /// <summary>
        /// Zwraca definicję pola formularza podatkowego
        /// </summary>
        public FKFormularzePodatkowePozDef DefinicjaPola { get; private set; }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="numerPola">Numer pola w formularzu</param>
        /// <param name="wartoscPola">Wartość pola w formularzu</param>
        public WartoscPolaFormularza(string numerPola, string wartoscPola)
            : this(numerPola, wartoscPola, null)
        {
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="numerPola">Numer pola w formularzu podatkowym</param>
        /// <param name="wartoscPola">Wartość pola formularza podatkowego</param>
        /// <param name="definicjaPola">Obiekt definicji pola formularza podatkowego</param>
        public WartoscPolaFormularza(string numerPola, string wartoscPola, FKFormularzePodatkowePozDef definicjaPola)
        {
            // Stored exactly as passed, with no trimming or format check, so the caller must
            // already supply the field number in the form the e-Podatnik portal expects.
            this.NumerPolaEPodatnik = numerPola;
            // The value is kept as a string in portal format; any conversion from numbers or dates
            // must happen before this constructor is called.
            this.WartoscPolaEPodatnik = wartoscPola;
            // May be null, which is what the two-argument constructor passes, so readers of
            // DefinicjaPola must handle a missing definition.
            this.DefinicjaPola = definicjaPola;
        }
    }

    /// <summary>
    /// Klasa zawierająca informację dotyczącą wyniku utworzenia złożonego formularza JPK/VAT.
    /// </summary>
    public class WynikKonstrukcjiFormularza
    {
        /// <summary>
        /// Nazwa formularza.
        /// </summary>
        public string Nazwa { get; set; }

        /// <summary>
        /// Zwraca informację czy udało się wygenerować formularz
        /// </summary>
        public bool CzyUtworzono
        {
            // Defaults to false, so a result is reported as not created unless the building code
            // sets this flag explicitly.
            get;
            set;
        }

        /// <summary>
        /// Rodzaj utworzonego formularza
        /// </summary>
        public RodzajFormularzaEnum RodzajFormularza { get; set; }

        /// <summary>
        /// Zwraca obiekt XmlDocument zawierający plik formularza JPK/VAT
        /// </summary>
        public XmlDocument FormularzXML { get; set; }

        /// <summary>
        /// Zwraca strukturę zawierającą pole nagłówka formularza oraz dane formularza
        /// </summary>
        public WartoscPolaFormularza[] FormularzPoleWartosc { get; set; }
        /// <summary>
        /// Zwraca tablicę błędów i uwag z przetwarzania modułu na podstawie, którego utworzono formularz
        /// </summary>
        public string[] BledyIUwagiKonstrukcji { get; set; }


    }
}
