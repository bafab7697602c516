/*
 * Declares the types that XmlSerializer maps to elements of the Bestia sprawozdanie package. Enum
 * values are written by member name and properties become child elements. Each bool ending in
 * Specified is not written itself, but it decides whether its sibling value is written.
 */
namespace Infra.NFK.CAS.Bestia
{
    using System.Xml.Serialization;

    /// <summary>Rodzaj okresu sprawozdania (schemat Bestii)</summary>
    public enum t_OkresTypOkresu
    {
        Miesiac,
    }

    /// <summary>Typ jednostki samorządu (schemat Bestii)</summary>
    public enum t_JednostkaTyp
    {
        /// <summary>
        /// Its member names match t_JednostkaSprawozdaniaTyp one for one, and the Rb-28S form
        /// offers these names as text.
        /// </summary>
        Gmina,
        Powiat,
        Wojewodztwo,
        Zwiazek,
    }

    /// <summary>Typ jednostki w danych sprawozdania (schemat Bestii)</summary>
    public enum t_JednostkaSprawozdaniaTyp
    {
        Gmina,
        Powiat,
        Wojewodztwo,
        Zwiazek,
    }

    /// <summary>Nagłówek sprawozdania: wersja, data, czy dostępne grupy paragrafów</summary>
    public partial class t_Naglowek
    {
        public int Wersja { get; set; }

        /// <summary>
        /// DataType date makes the serializer write only the day, without a time of day.
        /// </summary>
        [XmlElement(DataType = "date")]
        public System.DateTime DataSprawozdania { get; set; }

        public bool DostepneGrupyParagrafow { get; set; }

        /// <summary>
        /// False by default, so DostepneGrupyParagrafow is left out of the XML until this is set to
        /// true; after reading, it shows whether the element was present.
        /// </summary>
        [XmlIgnore]
        public bool DostepneGrupyParagrafowSpecified { get; set; }
    }

    /// <summary>Jednostka, której dotyczy sprawozdanie</summary>
    public partial class t_JednostkaSprawozdania
    {
        public string Nazwa { get; set; }
        public t_JednostkaSprawozdaniaTyp Typ { get; set; }
        public string Symbol { get; set; }
        public string Regon { get; set; }
        public string WK { get; set; }
        public string PK { get; set; }
        public string GK { get; set; }
        public string GT { get; set; }
        public string PT { get; set; }
        public string KodMSWiA { get; set; }
    }

    /// <summary>Sprawozdanie Rb-28S z wykonania planu wydatków</summary>
    public partial class t_Rb28S
    {
        public t_Okres Okres { get; set; }
        public t_JednostkaSprawozdania Jednostka { get; set; }
        public t_Naglowek Naglowek { get; set; }

        /// <summary>
        /// Each array entry is written as a Pozycja element inside Pozycje, and IsNullable false
        /// means null entries are left out instead of being written as nil elements.
        /// </summary>
        [XmlArrayItem("Pozycja", IsNullable = false)]
        public t_Rb28SPozycja[] Pozycje { get; set; }

        /// <summary>
        /// Written as an attribute of the element rather than as a child element.
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }
    }

    /// <summary>Pozycja Rb-28S: klasyfikacja budżetowa, plan, zaangażowanie, wykonanie, zobowiązania</summary>
    public partial class t_Rb28SPozycja
    {
        public string Dzial { get; set; }
        public string Rozdzial { get; set; }
        public string Grupa { get; set; }
        public string Paragraf { get; set; }
        public string P4 { get; set; }
        public decimal PL { get; set; }
        /// <summary>
        /// The same pattern applies to all four amounts: a new position with PL = 100 but
        /// PLSpecified left false writes no PL element at all.
        /// </summary>
        [XmlIgnore]
        public bool PLSpecified { get; set; }
        public decimal ZA { get; set; }
        [XmlIgnore]
        public bool ZASpecified { get; set; }
        public decimal WW { get; set; }
        [XmlIgnore]
        public bool WWSpecified { get; set; }
        public decimal ZO { get; set; }
        [XmlIgnore]
        public bool ZOSpecified { get; set; }
    }

    /// <summary>Pozostałe sprawozdania i elementy paczki, których program nie wypełnia</summary>
    public partial class t_Rb27S { }
    public partial class t_Rb27ZZ { }
    public partial class t_Rb28NWS { }
    public partial class t_Rb30 { }
    public partial class t_Rb30s { }
    public partial class t_Rb31 { }
    public partial class t_Rb32 { }
    public partial class t_Rb33 { }
    public partial class t_Rb34 { }
    public partial class t_Rb34s { }
    public partial class t_RbZN { }
    public partial class t_SP1 { }
    public partial class t_FInfSzczegoly { }
    public partial class SignatureType { }
}
