// Klasy pliku JPK_KR (1): tylko elementy, które tworzy CntrlDeklaracja; nazwy, kolejność i przestrzenie nazw
// elementów jak w schemacie pliku.
using System;
using System.Xml.Serialization;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkKr_1
{
    /// <summary>
    /// XmlSerializer writes each member in the namespace of the type that declares it, so these
    /// constants must match the schema exactly and decide where every element lands.
    /// </summary>
    internal static class Ns
    {
        /// <summary>
        /// This is the namespace of the root and of the header, ZOiS, Dziennik and KontoZapis
        /// elements.
        /// </summary>
        public const string Tns = "http://jpk.mf.gov.pl/wzor/2016/03/09/03091/";
        /// <summary>
        /// This namespace is used here by the entity identifier and the address types.
        /// </summary>
        public const string Etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/";
        /// <summary>
        /// This namespace is used only by the currency code enumeration.
        /// </summary>
        public const string Kck = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    [XmlRoot(Namespace = Ns.Tns, IsNullable = false)]
    public partial class JPK
    {
        /// <summary>
        /// Properties are written in declaration order, which is the element order the schema
        /// requires, so reordering them changes the file.
        /// </summary>
        public TNaglowek Naglowek { get; set; }
        public JPKPodmiot1 Podmiot1 { get; set; }
        /// <summary>
        /// XmlElement on an array writes each item as a repeated ZOiS element directly under JPK,
        /// with no wrapping list element. A null or empty array writes nothing.
        /// </summary>
        [XmlElement("ZOiS")]
        public JPKZOiS[] ZOiS { get; set; }
        [XmlElement("Dziennik")]
        public JPKDziennik[] Dziennik { get; set; }
        public JPKDziennikCtrl DziennikCtrl { get; set; }
        [XmlElement("KontoZapis")]
        public JPKKontoZapis[] KontoZapis { get; set; }
        public JPKKontoZapisCtrl KontoZapisCtrl { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class TNaglowek
    {
        public TNaglowekKodFormularza KodFormularza { get; set; }
        /// <summary>
        /// sbyte holds these small codes within -128 to 127.
        /// </summary>
        public sbyte WariantFormularza { get; set; }
        public sbyte CelZlozenia { get; set; }
        /// <summary>
        /// With no DataType this is written as a full dateTime including time, while DataOd and
        /// DataDo below keep only the date part.
        /// </summary>
        public DateTime DataWytworzeniaJPK { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataOd { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataDo { get; set; }
        /// <summary>
        /// It has no Specified flag, so it is always written; left unset it is the first enum
        /// member, AED.
        /// </summary>
        public currCode_Type DomyslnyKodWaluty { get; set; }
        public TKodUS KodUrzedu { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TNaglowekKodFormularza
    {
        /// <summary>
        /// By default the code element carries kodSystemowy "JPK_KR (1)" and wersjaSchemy "1-0" as
        /// attributes, with the enum name JPK_KR as its text.
        /// </summary>
        [XmlAttribute]
        public string kodSystemowy { get; set; } = "JPK_KR (1)";
        [XmlAttribute]
        public string wersjaSchemy { get; set; } = "1-0";
        [XmlText]
        public TKodFormularza Value { get; set; }
    }

    /// <summary>
    /// Member names are written as the element text, so they must be spelled exactly as the schema
    /// value.
    /// </summary>
    [XmlType(Namespace = Ns.Tns)]
    public enum TKodFormularza
    {
        JPK_KR,
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKPodmiot1
    {
        /// <summary>
        /// This element is in the file namespace, but its children take the definition-type
        /// namespace of the class that declares them.
        /// </summary>
        public TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu { get; set; }
        public TAdresPolski AdresPodmiotu { get; set; }
    }

    [XmlType(Namespace = Ns.Etd)]
    public partial class TIdentyfikatorOsobyNiefizycznej
    {
        /// <summary>
        /// A null member is left out, so an entity without REGON simply has no REGON element.
        /// </summary>
        public string NIP { get; set; }
        public string PelnaNazwa { get; set; }
        public string REGON { get; set; }
    }

    [XmlType(Namespace = Ns.Etd)]
    public partial class TAdresPolski
    {
        /// <summary>
        /// Every address defaults to country code PL, and address parts left null are omitted.
        /// </summary>
        public string KodKraju { get; set; } = "PL";
        public string Wojewodztwo { get; set; }
        public string Powiat { get; set; }
        public string Gmina { get; set; }
        public string Ulica { get; set; }
        public string NrDomu { get; set; }
        public string NrLokalu { get; set; }
        public string Miejscowosc { get; set; }
        public string KodPocztowy { get; set; }
        public string Poczta { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKZOiS
    {
        public string KodKonta { get; set; }
        public string OpisKonta { get; set; }
        public string TypKonta { get; set; }
        public string KodZespolu { get; set; }
        public string OpisZespolu { get; set; }
        public string KodKategorii { get; set; }
        public string OpisKategorii { get; set; }
        public string KodPodkategorii { get; set; }
        public string OpisPodkategorii { get; set; }
        /// <summary>
        /// Value-type amounts have no Specified flag, so all of them are written on every row, as 0
        /// when not set. A decimal keeps its scale, so 12.50m is written as 12.50.
        /// </summary>
        public decimal BilansOtwarciaWinien { get; set; }
        public decimal BilansOtwarciaMa { get; set; }
        public decimal ObrotyWinien { get; set; }
        public decimal ObrotyMa { get; set; }
        public decimal ObrotyWinienNarast { get; set; }
        public decimal ObrotyMaNarast { get; set; }
        public decimal SaldoWinien { get; set; }
        public decimal SaldoMa { get; set; }
        /// <summary>
        /// Defaults to "G" on every row, so callers need not set it.
        /// </summary>
        [XmlAttribute]
        public string typ { get; set; } = "G";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDziennik
    {
        /// <summary>
        /// Kept as a string, so the number appears exactly as the caller formats it.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string LpZapisuDziennika { get; set; }
        public string NrZapisuDziennika { get; set; }
        public string OpisDziennika { get; set; }
        public string NrDowoduKsiegowego { get; set; }
        public string RodzajDowodu { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataOperacji { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataDowodu { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataKsiegowania { get; set; }
        public string KodOperatora { get; set; }
        public string OpisOperacji { get; set; }
        public decimal DziennikKwotaOperacji { get; set; }
        [XmlAttribute]
        public string typ { get; set; } = "G";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDziennikCtrl
    {
        [XmlElement(DataType = "integer")]
        public string LiczbaWierszyDziennika { get; set; }
        /// <summary>
        /// Always written, since a decimal has no null state and there is no Specified flag.
        /// </summary>
        public decimal SumaKwotOperacji { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKKontoZapis
    {
        [XmlElement(DataType = "integer")]
        public string LpZapisu { get; set; }
        public string NrZapisu { get; set; }
        public string KodKontaWinien { get; set; }
        public decimal KwotaWinien { get; set; }
        public decimal KwotaWinienWaluta { get; set; }
        /// <summary>
        /// XmlSerializer writes the matching member only when this flag is true, and the flag
        /// itself is not written. Foreign-currency amounts therefore appear only on rows that set
        /// their flags.
        /// </summary>
        [XmlIgnore]
        public bool KwotaWinienWalutaSpecified { get; set; }
        /// <summary>
        /// An enum cannot be null, so this flag is the only way to leave the currency code out.
        /// </summary>
        public currCode_Type KodWalutyWinien { get; set; }
        [XmlIgnore]
        public bool KodWalutyWinienSpecified { get; set; }
        public string OpisZapisuWinien { get; set; }
        public string KodKontaMa { get; set; }
        public decimal KwotaMa { get; set; }
        public decimal KwotaMaWaluta { get; set; }
        [XmlIgnore]
        public bool KwotaMaWalutaSpecified { get; set; }
        public currCode_Type KodWalutyMa { get; set; }
        [XmlIgnore]
        public bool KodWalutyMaSpecified { get; set; }
        public string OpisZapisuMa { get; set; }
        [XmlAttribute]
        public string typ { get; set; } = "G";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKKontoZapisCtrl
    {
        /// <summary>
        /// Kept as a string and written unchanged, like the other integer counters.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string LiczbaWierszyKontoZapisj { get; set; }
        public decimal SumaWinien { get; set; }
        public decimal SumaMa { get; set; }
    }

    /// <summary>Kody walut (ISO 4217)</summary>
    [XmlType(Namespace = Ns.Kck)]
    public enum currCode_Type
    {
        /// <summary>
        /// Members are written by name, so their order matters only for the default: an unset
        /// currency is AED, the member with value 0.
        /// </summary>
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BOV, BRL, BSD, BTN, BWP, BYN, BYR, BZD,
        CAD, CDF, CHE, CHF, CHW, CLF, CLP, CNY, COP, COU, CRC, CUC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP, ERN, ETB, EUR, FJD, FKP, GBP, GEL,
        GHS, GIP, GMD, GNF, GTQ, GYD, HKD, HNL, HRK, HTG, HUF, IDR, ILS, INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD,
        KYD, KZT, LAK, LBP, LKR, LRD, LSL, LTL, LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRO, MUR, MVR, MWK, MXN, MXV, MYR, MZN, NAD, NGN, NIO,
        NOK, NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK, SGD, SHP, SLL, SOS, SRD, SSP,
        STD, SVC, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH, UGX, USD, USN, UYI, UYU, UZS, VEF, VND, VUV, WST, XAF, XAG, XAU,
        XBA, XBB, XBC, XBD, XCD, XDR, XOF, XPD, XPF, XPT, XSU, XTS, XUA, XXX, YER, ZAR, ZMW, ZWL,
    }
}
