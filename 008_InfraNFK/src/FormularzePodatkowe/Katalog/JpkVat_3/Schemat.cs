// Klasy pliku JPK_VAT (3): tylko elementy, które tworzy CntrlDeklaracja; nazwy, kolejność i przestrzenie nazw
// elementów według wzoru pliku JPK Ministerstwa Finansów.
using System;
using System.Xml.Serialization;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkVat_3
{
    /// <summary>Przestrzenie nazw wzoru: pliku (Tns), definicji typów (Etd) i kodów (Kck)</summary>
    internal static class Ns
    {
        /// <summary>
        /// Namespace of the root and of every class and enum marked Ns.Tns. Changing it moves every
        /// element into another namespace.
        /// </summary>
        public const string Tns = "http://jpk.mf.gov.pl/wzor/2017/11/13/1113/";
        public const string Etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/";
    }

    [XmlRoot("JPK", Namespace = Ns.Tns, IsNullable = false)]
    [XmlType(Namespace = Ns.Tns)]
    public partial class JPK
    {
        /// <summary>
        /// The serializer follows declaration order, so this order must match the schema sequence:
        /// header, subject, sales rows, sales control, purchases, purchase control. Null members
        /// are omitted.
        /// </summary>
        public TNaglowek Naglowek { get; set; }
        public JPKPodmiot1 Podmiot1 { get; set; }
        /// <summary>
        /// Items are written as repeated SprzedazWiersz elements directly under JPK. A null or
        /// empty array writes no rows.
        /// </summary>
        [XmlElement("SprzedazWiersz")]
        public JPKSprzedazWiersz[] SprzedazWiersz { get; set; }
        /// <summary>
        /// The count and tax total are not computed here and must be set to agree with the rows.
        /// </summary>
        public JPKSprzedazCtrl SprzedazCtrl { get; set; }
        [XmlElement("ZakupWiersz")]
        public JPKZakupWiersz[] ZakupWiersz { get; set; }
        public JPKZakupCtrl ZakupCtrl { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class TNaglowek
    {
        public TNaglowekKodFormularza KodFormularza { get; set; }
        public sbyte WariantFormularza { get; set; }
        /// <summary>
        /// A string in this header, written exactly as assigned, and omitted when null.
        /// </summary>
        public string CelZlozenia { get; set; }
        /// <summary>
        /// Written as a full date and time, while DataOd and DataDo keep only the date.
        /// </summary>
        public DateTime DataWytworzeniaJPK { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataOd { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataDo { get; set; }
        /// <summary>
        /// A string that is omitted when left null.
        /// </summary>
        public string NazwaSystemu { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class TNaglowekKodFormularza
    {
        /// <summary>
        /// New instances carry "JPK_VAT (3)" and "1-1" from the initializers, and both attributes
        /// are always written.
        /// </summary>
        [XmlAttribute]
        public string kodSystemowy { get; set; } = "JPK_VAT (3)";
        [XmlAttribute]
        public string wersjaSchemy { get; set; } = "1-1";
        /// <summary>
        /// The enum name JPK_VAT is written as the element text.
        /// </summary>
        [XmlText]
        public TKodFormularza Value { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class JPKPodmiot1
    {
        /// <summary>
        /// These are plain string children of Podmiot1, with no nested identifier or address
        /// element. Any of them left null is not written.
        /// </summary>
        public string NIP { get; set; }
        public string PelnaNazwa { get; set; }
        public string Email { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class JPKSprzedazWiersz
    {
        /// <summary>
        /// Text ordinal supplied by the caller, such as "2" for the second row.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpSprzedazy { get; set; }
        public string NrKontrahenta { get; set; }
        public string NazwaKontrahenta { get; set; }
        public string AdresKontrahenta { get; set; }
        public string DowodSprzedazy { get; set; }
        /// <summary>
        /// Always written, with no flag. If never set, it appears as 0001-01-01.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime DataWystawienia { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataSprzedazy { get; set; }
        /// <summary>
        /// DataSprzedazy is written only when this is true. XmlIgnore hides the flag itself, and
        /// its false default leaves the date out.
        /// </summary>
        [XmlIgnore]
        public bool DataSprzedazySpecified { get; set; }
        /// <summary>
        /// K_10 to K_39 each need their Specified flag: K_20 = 50 with K_20Specified false writes
        /// no K_20. Amounts use a dot decimal separator whatever the culture.
        /// </summary>
        public decimal K_10 { get; set; }
        [XmlIgnore]
        public bool K_10Specified { get; set; }
        public decimal K_11 { get; set; }
        [XmlIgnore]
        public bool K_11Specified { get; set; }
        public decimal K_12 { get; set; }
        [XmlIgnore]
        public bool K_12Specified { get; set; }
        public decimal K_13 { get; set; }
        [XmlIgnore]
        public bool K_13Specified { get; set; }
        public decimal K_14 { get; set; }
        [XmlIgnore]
        public bool K_14Specified { get; set; }
        public decimal K_15 { get; set; }
        [XmlIgnore]
        public bool K_15Specified { get; set; }
        public decimal K_16 { get; set; }
        [XmlIgnore]
        public bool K_16Specified { get; set; }
        public decimal K_17 { get; set; }
        [XmlIgnore]
        public bool K_17Specified { get; set; }
        public decimal K_18 { get; set; }
        [XmlIgnore]
        public bool K_18Specified { get; set; }
        public decimal K_19 { get; set; }
        [XmlIgnore]
        public bool K_19Specified { get; set; }
        public decimal K_20 { get; set; }
        [XmlIgnore]
        public bool K_20Specified { get; set; }
        public decimal K_21 { get; set; }
        [XmlIgnore]
        public bool K_21Specified { get; set; }
        public decimal K_22 { get; set; }
        [XmlIgnore]
        public bool K_22Specified { get; set; }
        public decimal K_23 { get; set; }
        [XmlIgnore]
        public bool K_23Specified { get; set; }
        public decimal K_24 { get; set; }
        [XmlIgnore]
        public bool K_24Specified { get; set; }
        public decimal K_25 { get; set; }
        [XmlIgnore]
        public bool K_25Specified { get; set; }
        public decimal K_26 { get; set; }
        [XmlIgnore]
        public bool K_26Specified { get; set; }
        public decimal K_27 { get; set; }
        [XmlIgnore]
        public bool K_27Specified { get; set; }
        public decimal K_28 { get; set; }
        [XmlIgnore]
        public bool K_28Specified { get; set; }
        public decimal K_29 { get; set; }
        [XmlIgnore]
        public bool K_29Specified { get; set; }
        public decimal K_30 { get; set; }
        [XmlIgnore]
        public bool K_30Specified { get; set; }
        public decimal K_31 { get; set; }
        [XmlIgnore]
        public bool K_31Specified { get; set; }
        public decimal K_32 { get; set; }
        [XmlIgnore]
        public bool K_32Specified { get; set; }
        public decimal K_33 { get; set; }
        [XmlIgnore]
        public bool K_33Specified { get; set; }
        public decimal K_34 { get; set; }
        [XmlIgnore]
        public bool K_34Specified { get; set; }
        public decimal K_35 { get; set; }
        [XmlIgnore]
        public bool K_35Specified { get; set; }
        public decimal K_36 { get; set; }
        [XmlIgnore]
        public bool K_36Specified { get; set; }
        public decimal K_37 { get; set; }
        [XmlIgnore]
        public bool K_37Specified { get; set; }
        public decimal K_38 { get; set; }
        [XmlIgnore]
        public bool K_38Specified { get; set; }
        /// <summary>
        /// K_39 is the last member of the row. The class declares no typ attribute, so
        /// SprzedazWiersz elements are written without attributes.
        /// </summary>
        public decimal K_39 { get; set; }
        [XmlIgnore]
        public bool K_39Specified { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class JPKSprzedazCtrl
    {
        /// <summary>
        /// Should equal the number of SprzedazWiersz items, as text.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszySprzedazy { get; set; }
        /// <summary>
        /// Has no flag, so it is always written, 0 by default.
        /// </summary>
        public decimal PodatekNalezny { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class JPKZakupWiersz
    {
        /// <summary>
        /// Text ordinal, formatted by the caller.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpZakupu { get; set; }
        public string NrDostawcy { get; set; }
        public string NazwaDostawcy { get; set; }
        public string AdresDostawcy { get; set; }
        public string DowodZakupu { get; set; }
        /// <summary>
        /// DataZakupu is always written. DataWplywu appears only when DataWplywuSpecified is true.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime DataZakupu { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataWplywu { get; set; }
        [XmlIgnore]
        public bool DataWplywuSpecified { get; set; }
        /// <summary>
        /// K_43 to K_50 are each written only when their own Specified flag is true. The row ends
        /// without any attribute.
        /// </summary>
        public decimal K_43 { get; set; }
        [XmlIgnore]
        public bool K_43Specified { get; set; }
        public decimal K_44 { get; set; }
        [XmlIgnore]
        public bool K_44Specified { get; set; }
        public decimal K_45 { get; set; }
        [XmlIgnore]
        public bool K_45Specified { get; set; }
        public decimal K_46 { get; set; }
        [XmlIgnore]
        public bool K_46Specified { get; set; }
        public decimal K_47 { get; set; }
        [XmlIgnore]
        public bool K_47Specified { get; set; }
        public decimal K_48 { get; set; }
        [XmlIgnore]
        public bool K_48Specified { get; set; }
        public decimal K_49 { get; set; }
        [XmlIgnore]
        public bool K_49Specified { get; set; }
        public decimal K_50 { get; set; }
        [XmlIgnore]
        public bool K_50Specified { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class JPKZakupCtrl
    {
        /// <summary>
        /// Row count of ZakupWiersz written as text, for example "4" for four purchase rows.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszyZakupow { get; set; }
        /// <summary>
        /// Always written, as 0 when not set.
        /// </summary>
        public decimal PodatekNaliczony { get; set; }
    }

    /// <summary>Wiersz ewidencji pliku z numerem danych dokumentu i kluczem dokumentu, z którego powstał</summary>
    internal class JPKSprzedazIdDanych
    {
        /// <summary>
        /// This class is never serialized: it has no XML attributes and JPK does not reference it.
        /// SprzedazWiersz can be the same object placed in the JPK array, so edits through either
        /// reference are shared.
        /// </summary>
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKSprzedazWiersz SprzedazWiersz { get; set; }
    }

    /// <summary>Wiersz ewidencji pliku z numerem danych dokumentu i kluczem dokumentu, z którego powstał</summary>
    internal class JPKZakupIdDanych
    {
        /// <summary>
        /// Not serialized either. ZakupWiersz can share its row object with JPK.ZakupWiersz.
        /// </summary>
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        public JPKZakupWiersz ZakupWiersz { get; set; }
    }

    /// <summary>
    /// The only member is also the default, so KodFormularza writes JPK_VAT without being assigned.
    /// </summary>
    [XmlType(Namespace = Ns.Tns)]
    public enum TKodFormularza
    {
        JPK_VAT,
    }
}
