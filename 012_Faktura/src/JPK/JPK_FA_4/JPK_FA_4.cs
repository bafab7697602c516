// Klasy pliku JPK_FA (4) dla XmlSerializer: elementy w kolejności schematu JPK_FA (4), tylko te, które
// wypełnia i czyta CntrlPlikJPK_FA4.
using System;
using System.Xml.Serialization;

namespace Faktura.JPK.JPK_FA_4
{
    /// <summary>
    /// Maps a JPK_FA (4) file onto classes that XmlSerializer writes and reads. The root holds the
    /// header, the issuing entity, the invoice array with its control totals, and then the
    /// invoice-row array with its control totals. XmlSerializer emits fields in declaration order,
    /// so the field order in each class is the element order in the file. Every type shares the Ns
    /// namespace. Each optional value-type element is paired with an ignored bool named after it
    /// plus "Specified". The element is written only when that flag is true, and on reading the
    /// flag is set when the element is present.
    /// </summary>
    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    [XmlRoot(Namespace = JPK.Ns, IsNullable = false)]
    public class JPK
    {
        /// <summary>
        /// Namespace of every element and type here. Changing it moves the whole file into another
        /// namespace, and files written with the old one no longer deserialize into these classes.
        /// </summary>
        public const string Ns = "http://jpk.mf.gov.pl/wzor/2022/02/17/02171/";

        public JPKNaglowek Naglowek;
        public JPKPodmiot1 Podmiot1;
        /// <summary>
        /// XmlElement on an array writes each invoice as a repeated Faktura element directly under
        /// the root, with no wrapper element. A null array writes none.
        /// </summary>
        [XmlElement("Faktura")] public JPKFaktura[] Faktura;
        /// <summary>
        /// Comes after the invoices and before the rows only because of field order, so moving this
        /// field moves the element.
        /// </summary>
        public JPKFakturaCtrl FakturaCtrl;
        /// <summary>
        /// Rows form a separate flat list under the root and are not nested inside their invoice.
        /// </summary>
        [XmlElement("FakturaWiersz")] public JPKFakturaWiersz[] FakturaWiersz;
        public JPKFakturaWierszCtrl FakturaWierszCtrl;
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKNaglowek
    {
        public TNaglowekKodFormularza KodFormularza;
        public sbyte WariantFormularza;
        public sbyte CelZlozenia;
        /// <summary>
        /// Without a DataType this is written as a full date and time. DataOd and DataDo differ:
        /// the "date" type cuts them to the day.
        /// </summary>
        public DateTime DataWytworzeniaJPK;
        [XmlElement(DataType = "date")] public DateTime DataOd;
        [XmlElement(DataType = "date")] public DateTime DataDo;
        public TKodUS KodUrzedu;
    }

    [XmlType(Namespace = JPK.Ns)]
    public class TNaglowekKodFormularza
    {
        /// <summary>
        /// These initializers fill the attributes of every new header. The serializer always writes
        /// them because no DefaultValue attribute marks them as skippable.
        /// </summary>
        [XmlAttribute] public string kodSystemowy = "JPK_FA (4)";
        [XmlAttribute] public string wersjaSchemy = "1-0";
        /// <summary>
        /// XmlText makes the enum value the element's text, so the element reads JPK_FA with the
        /// two attributes above.
        /// </summary>
        [XmlText] public TKodFormularza Value;
    }

    [XmlType(Namespace = JPK.Ns)]
    public enum TKodFormularza
    {
        JPK_FA,
    }

    /// <summary>Kody urzędów skarbowych (KodUrzedu): "Item" + czterocyfrowy kod urzędu</summary>
    [XmlType(Namespace = JPK.Ns)]
    public enum TKodUS
    {
        /// <summary>
        /// Identifiers cannot start with a digit, so each member is named Item plus the code, and
        /// XmlEnum supplies the four-digit text. Reading a code not listed here makes
        /// deserialization fail.
        /// </summary>
        [XmlEnum("0202")] Item0202, [XmlEnum("0271")] Item0271, [XmlEnum("0802")] Item0802,
        [XmlEnum("1010")] Item1010, [XmlEnum("1206")] Item1206, [XmlEnum("1207")] Item1207,
        [XmlEnum("1431")] Item1431, [XmlEnum("1435")] Item1435, [XmlEnum("1436")] Item1436,
        [XmlEnum("1438")] Item1438, [XmlEnum("1471")] Item1471, [XmlEnum("1601")] Item1601,
        [XmlEnum("1803")] Item1803, [XmlEnum("2004")] Item2004, [XmlEnum("2206")] Item2206,
        [XmlEnum("2403")] Item2403, [XmlEnum("2602")] Item2602, [XmlEnum("2812")] Item2812,
        [XmlEnum("3021")] Item3021, [XmlEnum("3206")] Item3206,
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKPodmiot1
    {
        public TIdentyfikatorOsobyNiefizycznej1 IdentyfikatorPodmiotu;
        /// <summary>
        /// The element name AdresPodmiotu is bound only to TAdresPolski1, so this object must hold
        /// a TAdresPolski1 or null. Any other type makes serialization throw.
        /// </summary>
        [XmlElement("AdresPodmiotu", typeof(TAdresPolski1))] public object Item;
    }

    [XmlType(Namespace = JPK.Ns)]
    public class TIdentyfikatorOsobyNiefizycznej1
    {
        /// <summary>
        /// XmlChoiceIdentifier takes the element name for Item from ItemElementName. The choice
        /// enum has only NIP, so the value is always written as NIP.
        /// </summary>
        [XmlElement("NIP", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item;
        [XmlIgnore] public ItemChoiceType ItemElementName;
        public string PelnaNazwa;
    }

    /// <summary>
    /// IncludeInSchema false keeps this helper enum out of generated schemas; it serves only to
    /// name the choice.
    /// </summary>
    [XmlType(Namespace = JPK.Ns, IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        NIP,
    }

    [XmlType(Namespace = JPK.Ns)]
    public class TAdresPolski1
    {
        public TKodKraju KodKraju;
        public string Wojewodztwo;
        public string Powiat;
        public string Gmina;
        public string Ulica;
        public string NrDomu;
        public string NrLokalu;
        public string Miejscowosc;
        public string KodPocztowy;
    }

    [XmlType(Namespace = JPK.Ns)]
    public enum TKodKraju
    {
        PL, DE, CZ, SK, LT, UA, BY, RU, GB, US,
    }

    /// <summary>Kody walut (ISO 4217)</summary>
    [XmlType(Namespace = JPK.Ns)]
    public enum TKodWaluty
    {
        PLN, EUR, USD, GBP, CHF, CZK, SEK, NOK, DKK, HUF, RON, BGN, JPY, CAD, AUD, UAH, CNY,
    }

    /// <summary>Kody państw członkowskich UE</summary>
    [XmlType(Namespace = JPK.Ns)]
    public enum TKodyKrajowUE
    {
        AT, BE, BG, CY, CZ, DK, EE, FI, FR, DE, EL, HR, HU, IE, IT, LV, LT, LU, MT, NL, PL, PT, RO, SK, SI, ES, SE, XI,
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKFaktura
    {
        public TKodWaluty KodWaluty;
        [XmlElement(DataType = "date")] public DateTime P_1;
        public string P_2A;
        public string P_3A;
        public string P_3B;
        public string P_3C;
        public string P_3D;
        public TKodyKrajowUE P_4A;
        /// <summary>
        /// P_4A is an enum, so without this flag it would always be written with its default value
        /// AT. The flag keeps the element out while it is false.
        /// </summary>
        [XmlIgnore] public bool P_4ASpecified;
        public string P_4B;
        public TKodyKrajowUE P_5A;
        [XmlIgnore] public bool P_5ASpecified;
        public string P_5B;
        [XmlElement(DataType = "date")] public DateTime P_6;
        /// <summary>
        /// P_6 is written only when P_6Specified is true. If the flag is set while the DateTime is
        /// left at its default, that default date is written.
        /// </summary>
        [XmlIgnore] public bool P_6Specified;
        /// <summary>
        /// Each amount pairs with its own Specified flag. Setting an amount without its flag drops
        /// it silently, while a zero with the flag true is written as 0.
        /// </summary>
        public decimal P_13_1;
        [XmlIgnore] public bool P_13_1Specified;
        public decimal P_14_1;
        [XmlIgnore] public bool P_14_1Specified;
        public decimal P_14_1W;
        [XmlIgnore] public bool P_14_1WSpecified;
        public decimal P_13_2;
        [XmlIgnore] public bool P_13_2Specified;
        public decimal P_14_2;
        [XmlIgnore] public bool P_14_2Specified;
        public decimal P_14_2W;
        [XmlIgnore] public bool P_14_2WSpecified;
        public decimal P_13_3;
        [XmlIgnore] public bool P_13_3Specified;
        public decimal P_14_3;
        [XmlIgnore] public bool P_14_3Specified;
        public decimal P_14_3W;
        [XmlIgnore] public bool P_14_3WSpecified;
        public decimal P_13_4;
        [XmlIgnore] public bool P_13_4Specified;
        public decimal P_14_4;
        [XmlIgnore] public bool P_14_4Specified;
        public decimal P_14_4W;
        [XmlIgnore] public bool P_14_4WSpecified;
        public decimal P_13_5;
        [XmlIgnore] public bool P_13_5Specified;
        public decimal P_14_5;
        [XmlIgnore] public bool P_14_5Specified;
        public decimal P_13_6;
        [XmlIgnore] public bool P_13_6Specified;
        public decimal P_13_7;
        [XmlIgnore] public bool P_13_7Specified;
        /// <summary>
        /// P_15 has no flag, so it is always written, even when it is zero.
        /// </summary>
        public decimal P_15;
        /// <summary>
        /// These bools have no flags and are always written as true or false.
        /// </summary>
        public bool P_16;
        public bool P_17;
        public bool P_18;
        public bool P_19;
        public bool P_20;
        public bool P_21;
        public bool P_22;
        [XmlElement(DataType = "date")] public DateTime P_22A;
        [XmlIgnore] public bool P_22ASpecified;
        public bool P_23;
        public bool P_106E_2;
        public bool P_106E_3;
        /// <summary>
        /// The enum name is written as the text, for example KOREKTA.
        /// </summary>
        public JPKFakturaRodzajFaktury RodzajFaktury;
        public string PrzyczynaKorekty;
        public string NrFaKorygowanej;
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public enum JPKFakturaRodzajFaktury
    {
        VAT, KOREKTA, ZAL,
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKFakturaCtrl
    {
        /// <summary>
        /// A string carrying the nonNegativeInteger data type, so the caller must supply the
        /// digits, for example "3" for three invoices.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")] public string LiczbaFaktur;
        public decimal WartoscFaktur;
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKFakturaWiersz
    {
        public string P_2B;
        public string P_7;
        public string P_8A;
        public decimal P_8B;
        [XmlIgnore] public bool P_8BSpecified;
        public decimal P_9A;
        [XmlIgnore] public bool P_9ASpecified;
        public decimal P_9B;
        [XmlIgnore] public bool P_9BSpecified;
        public decimal P_10;
        [XmlIgnore] public bool P_10Specified;
        public decimal P_11;
        [XmlIgnore] public bool P_11Specified;
        public decimal P_11A;
        [XmlIgnore] public bool P_11ASpecified;
        /// <summary>
        /// P_12 is an enum whose default is Item23, so it would be written as 23 unless
        /// P_12Specified is false.
        /// </summary>
        public JPKFakturaWierszP_12 P_12;
        [XmlIgnore] public bool P_12Specified;
        public decimal P_12_XII;
        [XmlIgnore] public bool P_12_XIISpecified;
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public enum JPKFakturaWierszP_12
    {
        /// <summary>
        /// Numeric rates are named Item plus the number, and XmlEnum gives the text: Item8 is
        /// written as 8. The members zw, oo and np are written under their own names.
        /// </summary>
        [XmlEnum("23")] Item23, [XmlEnum("22")] Item22, [XmlEnum("8")] Item8, [XmlEnum("7")] Item7,
        [XmlEnum("5")] Item5, [XmlEnum("4")] Item4, [XmlEnum("3")] Item3, [XmlEnum("0")] Item0,
        zw, oo, np,
    }

    [XmlType(AnonymousType = true, Namespace = JPK.Ns)]
    public class JPKFakturaWierszCtrl
    {
        /// <summary>
        /// Like LiczbaFaktur, the row count is digit text that the caller supplies.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")] public string LiczbaWierszyFaktur;
        public decimal WartoscWierszyFaktur;
    }
}
