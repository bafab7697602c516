// Klasy pliku JPK_WB (1) (wyciąg bankowy): tylko elementy, które tworzy CntrlWyciagi.GenerujJPK_WB; nazwy, kolejność i przestrzenie
// nazw elementów jak w schemacie pliku.
using System;
using System.Xml.Serialization;
using Infra.NFK.FormularzePodatkowe.Katalog;

namespace Infra.NFK.Wyciagi.JPK_WB
{
    /// <summary>
    /// Namespace constants used by the XmlType and XmlRoot attributes. Main elements use Tns,
    /// identifier and address types use Etd, and currency and country code enums use Kck.
    /// </summary>
    internal static class Ns
    {
        public const string Tns = "http://jpk.mf.gov.pl/wzor/2016/03/09/03092/";
        public const string Etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2016/01/25/eD/DefinicjeTypy/";
        public const string Kck = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2013/05/23/eD/KodyCECHKRAJOW/";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    [XmlRoot(Namespace = Ns.Tns, IsNullable = false)]
    public partial class JPK
    {
        /// <summary>
        /// XmlSerializer writes these properties as child elements in declaration order, so the
        /// order of the properties is the order of elements in the file.
        /// </summary>
        public TNaglowek Naglowek { get; set; }
        public JPKPodmiot1 Podmiot1 { get; set; }
        public string NumerRachunku { get; set; }
        public JPKSalda Salda { get; set; }
        /// <summary>
        /// XmlElement on an array writes one WyciagWiersz element per item, with no wrapping
        /// element.
        /// </summary>
        [XmlElement("WyciagWiersz")]
        public JPKWyciagWiersz[] WyciagWiersz { get; set; }
        public JPKWyciagCtrl WyciagCtrl { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public partial class TNaglowek
    {
        public TNaglowekKodFormularza KodFormularza { get; set; }
        /// <summary>
        /// A signed byte is enough for these small numeric codes.
        /// </summary>
        public sbyte WariantFormularza { get; set; }
        public sbyte CelZlozenia { get; set; }
        /// <summary>
        /// Without a DataType this is written as a full date and time. DataOd and DataDo below
        /// write only the date.
        /// </summary>
        public DateTime DataWytworzeniaJPK { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataOd { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataDo { get; set; }
        public currCode_Type DomyslnyKodWaluty { get; set; }
        public TKodUS KodUrzedu { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TNaglowekKodFormularza
    {
        /// <summary>
        /// Together with the XmlText value, this gives an element that holds both the enum name as
        /// text and the two attributes.
        /// </summary>
        [XmlAttribute]
        public string kodSystemowy { get; set; }
        [XmlAttribute]
        public string wersjaSchemy { get; set; }
        [XmlText]
        public TKodFormularza Value { get; set; }
    }

    /// <summary>
    /// Holds a single member, so the form code text is always JPK_WB.
    /// </summary>
    [XmlType(Namespace = Ns.Tns)]
    public enum TKodFormularza
    {
        JPK_WB,
    }

    /// <summary>Kody walut (ISO 4217): waluta domyślna pliku</summary>
    [XmlType(Namespace = Ns.Kck)]
    public enum currCode_Type
    {
        PLN,
    }

    /// <summary>Kody krajów: adres polski</summary>
    [XmlType(Namespace = Ns.Kck)]
    public enum TKodKraju
    {
        PL,
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKPodmiot1
    {
        /// <summary>
        /// The member types are declared in the Etd namespace, so their child elements are written
        /// in that namespace and not in Tns.
        /// </summary>
        public TIdentyfikatorOsobyNiefizycznej IdentyfikatorPodmiotu { get; set; }
        public TAdresPolski AdresPodmiotu { get; set; }
    }

    [XmlType(Namespace = Ns.Etd)]
    public partial class TIdentyfikatorOsobyNiefizycznej
    {
        public string NIP { get; set; }
        public string PelnaNazwa { get; set; }
        public string REGON { get; set; }
    }

    [XmlType(Namespace = Ns.Etd)]
    public partial class TAdresPolski
    {
        public TKodKraju KodKraju { get; set; }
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
    public partial class JPKSalda
    {
        public decimal SaldoPoczatkowe { get; set; }
        public decimal SaldoKoncowe { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKWyciagWiersz
    {
        /// <summary>
        /// XmlSerializer accepts the "integer" data type only on a string property. The caller must
        /// put digits only in this value.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string NumerWiersza { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataOperacji { get; set; }
        public string NazwaPodmiotu { get; set; }
        public string OpisOperacji { get; set; }
        public decimal KwotaOperacji { get; set; }
        public decimal SaldoOperacji { get; set; }
        /// <summary>
        /// Written as an attribute of WyciagWiersz, not as a child element.
        /// </summary>
        [XmlAttribute]
        public string typ { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKWyciagCtrl
    {
        /// <summary>
        /// A string for the same "integer" reason. It must hold the row count as digits.
        /// </summary>
        [XmlElement(DataType = "integer")]
        public string LiczbaWierszy { get; set; }
        public decimal SumaObciazen { get; set; }
        public decimal SumaUznan { get; set; }
    }
}
