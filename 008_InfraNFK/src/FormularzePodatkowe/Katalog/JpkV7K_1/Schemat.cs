// Klasy pliku JPK_V7K (1) (z deklaracją VAT-7K (15)): tylko elementy, które tworzy CntrlDeklaracja; nazwy, kolejność
// i przestrzenie nazw elementów według wzoru pliku JPK Ministerstwa Finansów.
using System;
using System.Xml.Serialization;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_1
{
    /// <summary>Przestrzenie nazw wzoru: pliku (Tns) i definicji typów (Etd)</summary>
    internal static class Ns
    {
        /// <summary>
        /// Used for the root and every element declared in classes typed with it, including Email
        /// and Telefon of both kinds of entity.
        /// </summary>
        public const string Tns = "http://crd.gov.pl/wzor/2020/05/08/9394/";
        /// <summary>
        /// Applied member by member, only to the NIP, first name, surname and birth date of a
        /// physical person.
        /// </summary>
        public const string Etd = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2020/03/11/eD/DefinicjeTypy/";
    }

    [XmlRoot("JPK", Namespace = Ns.Tns, IsNullable = false)]
    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPK
    {
        /// <summary>
        /// Declaration order is the element order: header, entity, declaration, then records.
        /// </summary>
        public JPKNaglowek Naglowek { get; set; }
        public JPKPodmiot1 Podmiot1 { get; set; }
        public JPKDeklaracja Deklaracja { get; set; }
        public JPKEwidencja Ewidencja { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKNaglowek
    {
        public TNaglowekKodFormularza KodFormularza { get; set; }
        public sbyte WariantFormularza { get; set; }
        /// <summary>
        /// No DataType, so this is written as a full dateTime with time, unlike the date-only
        /// fields.
        /// </summary>
        public DateTime DataWytworzeniaJPK { get; set; }
        public string NazwaSystemu { get; set; }
        /// <summary>
        /// Written as an element with a poz attribute and numeric text, not as a plain number.
        /// </summary>
        public TNaglowekCelZlozenia CelZlozenia { get; set; }
        public TKodUS KodUrzedu { get; set; }
        /// <summary>
        /// gYear on a string writes the text unchanged, so the caller must pass the four-digit
        /// year.
        /// </summary>
        [XmlElement(DataType = "gYear")]
        public string Rok { get; set; }
        /// <summary>
        /// A month number from 1 to 12 fits the sbyte range.
        /// </summary>
        public sbyte Miesiac { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TNaglowekKodFormularza
    {
        /// <summary>
        /// By default the code element carries kodSystemowy "JPK_V7K (1)" and wersjaSchemy "1-2E",
        /// and its text is the enum name JPK_VAT.
        /// </summary>
        [XmlAttribute]
        public string kodSystemowy { get; set; } = "JPK_V7K (1)";
        [XmlAttribute]
        public string wersjaSchemy { get; set; } = "1-2E";
        [XmlText]
        public TKodFormularza Value { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TNaglowekCelZlozenia
    {
        /// <summary>
        /// poz is fixed to "P_7" unless changed, and the purpose code goes into the element text.
        /// </summary>
        [XmlAttribute]
        public string poz { get; set; } = "P_7";
        [XmlText]
        public sbyte Value { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKPodmiot1
    {
        /// <summary>
        /// The runtime type of Item picks the element name. A TPodmiotDowolnyBezAdresuOsobaFizyczna
        /// is written as OsobaFizyczna and a TPodmiotDowolnyBezAdresuOsobaNiefizyczna as
        /// OsobaNiefizyczna. Any other type makes XmlSerializer throw, and null writes neither.
        /// </summary>
        [XmlElement("OsobaFizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaFizyczna))]
        [XmlElement("OsobaNiefizyczna", typeof(TPodmiotDowolnyBezAdresuOsobaNiefizyczna))]
        public object Item { get; set; }
        /// <summary>
        /// Defaults to "Podatnik", so callers need not set it.
        /// </summary>
        [XmlAttribute]
        public string rola { get; set; } = "Podatnik";
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TPodmiotDowolnyBezAdresuOsobaFizyczna
    {
        /// <summary>
        /// Only these four members name the definition namespace; Email and Telefon below stay in
        /// the file namespace of the declaring class.
        /// </summary>
        [XmlElement(Namespace = Ns.Etd)]
        public string NIP { get; set; }
        [XmlElement(Namespace = Ns.Etd)]
        public string ImiePierwsze { get; set; }
        [XmlElement(Namespace = Ns.Etd)]
        public string Nazwisko { get; set; }
        /// <summary>
        /// There is no Specified flag, so the birth date is always written, as the default DateTime
        /// when left unset.
        /// </summary>
        [XmlElement(Namespace = Ns.Etd, DataType = "date")]
        public DateTime DataUrodzenia { get; set; }
        /// <summary>
        /// A null Email or Telefon is left out of the output.
        /// </summary>
        public string Email { get; set; }
        public string Telefon { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class TPodmiotDowolnyBezAdresuOsobaNiefizyczna
    {
        /// <summary>
        /// For a legal entity every member stays in the file namespace.
        /// </summary>
        public string NIP { get; set; }
        public string PelnaNazwa { get; set; }
        public string Email { get; set; }
        public string Telefon { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDeklaracja
    {
        /// <summary>
        /// Its own Naglowek, distinct from the file header, sits inside Deklaracja.
        /// </summary>
        public JPKDeklaracjaNaglowek Naglowek { get; set; }
        public JPKDeklaracjaPozycjeSzczegolowe PozycjeSzczegolowe { get; set; }
        /// <summary>
        /// Written on every declaration as a decimal element, because it has no Specified flag.
        /// </summary>
        public decimal Pouczenia { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDeklaracjaNaglowek
    {
        public JPKDeklaracjaNaglowekKodFormularzaDekl KodFormularzaDekl { get; set; }
        public sbyte WariantFormularzaDekl { get; set; }
        /// <summary>
        /// The quarter number is held as sbyte.
        /// </summary>
        public sbyte Kwartal { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDeklaracjaNaglowekKodFormularzaDekl
    {
        /// <summary>
        /// By default the declaration code element gets kodSystemowy "VAT-7K (15)", kodPodatku
        /// "VAT", rodzajZobowiazania "Z" and wersjaSchemy "1-2E".
        /// </summary>
        [XmlAttribute]
        public string kodSystemowy { get; set; } = "VAT-7K (15)";
        [XmlAttribute]
        public string kodPodatku { get; set; } = "VAT";
        [XmlAttribute]
        public string rodzajZobowiazania { get; set; } = "Z";
        [XmlAttribute]
        public string wersjaSchemy { get; set; } = "1-2E";
        [XmlText]
        public TKodFormularzaVATK Value { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKDeklaracjaPozycjeSzczegolowe
    {
        /// <summary>
        /// Fields are strings written as-is: null leaves the element out, and the caller formats
        /// each amount. Declaration order is element order, so the P_ fields and the choice slot
        /// must stay in this sequence.
        /// </summary>
        public string P_10 { get; set; }
        public string P_11 { get; set; }
        public string P_12 { get; set; }
        public string P_13 { get; set; }
        public string P_14 { get; set; }
        public string P_15 { get; set; }
        public string P_16 { get; set; }
        public string P_17 { get; set; }
        public string P_18 { get; set; }
        public string P_19 { get; set; }
        public string P_20 { get; set; }
        public string P_21 { get; set; }
        public string P_22 { get; set; }
        public string P_23 { get; set; }
        public string P_24 { get; set; }
        public string P_25 { get; set; }
        public string P_26 { get; set; }
        public string P_27 { get; set; }
        public string P_28 { get; set; }
        public string P_29 { get; set; }
        public string P_30 { get; set; }
        public string P_31 { get; set; }
        public string P_32 { get; set; }
        public string P_33 { get; set; }
        public string P_34 { get; set; }
        public string P_35 { get; set; }
        public string P_36 { get; set; }
        public string P_37 { get; set; }
        public string P_38 { get; set; }
        public string P_39 { get; set; }
        public string P_40 { get; set; }
        public string P_41 { get; set; }
        public string P_42 { get; set; }
        public string P_43 { get; set; }
        public string P_44 { get; set; }
        public string P_45 { get; set; }
        public string P_46 { get; set; }
        public string P_47 { get; set; }
        public string P_48 { get; set; }
        public string P_49 { get; set; }
        public string P_50 { get; set; }
        public string P_51 { get; set; }
        public string P_52 { get; set; }
        public string P_53 { get; set; }
        public string P_54 { get; set; }
        /// <summary>
        /// One choice slot covers P_55 to P_58. ItemElementName names the element that is written,
        /// so at most one of the four appears. For example, ItemElementName P_56, Item 1 and
        /// ItemSpecified true produce a P_56 element with text 1.
        /// </summary>
        [XmlElement("P_55", typeof(sbyte))]
        [XmlElement("P_56", typeof(sbyte))]
        [XmlElement("P_57", typeof(sbyte))]
        [XmlElement("P_58", typeof(sbyte))]
        [XmlChoiceIdentifier("ItemElementName")]
        public sbyte Item { get; set; }
        /// <summary>
        /// False by default, which leaves all four choice elements out.
        /// </summary>
        [XmlIgnore]
        public bool ItemSpecified { get; set; }
        /// <summary>
        /// Must be set together with Item; the serializer uses it only to choose the element name.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
        /// <summary>
        /// The fields after the choice slot follow it in the output in declaration order.
        /// </summary>
        public string P_59 { get; set; }
        public string P_60 { get; set; }
        public string P_61 { get; set; }
        public string P_62 { get; set; }
        public string P_63 { get; set; }
        public string P_64 { get; set; }
        public string P_65 { get; set; }
        public string P_66 { get; set; }
        public string P_67 { get; set; }
        public string P_68 { get; set; }
        public string P_69 { get; set; }
        public string P_ORDZU { get; set; }
    }

    /// <summary>
    /// Names must match the XmlElement names on Item exactly. IncludeInSchema false keeps this
    /// helper enum out of any schema generated from these classes.
    /// </summary>
    [XmlType(Namespace = Ns.Tns, IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        P_55,
        P_56,
        P_57,
        P_58,
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKEwidencja
    {
        /// <summary>
        /// Each array writes repeated elements straight under Ewidencja, with no wrapper. Sales
        /// rows come first, then their control element, then the purchase rows and their control
        /// element.
        /// </summary>
        [XmlElement("SprzedazWiersz")]
        public JPKEwidencjaSprzedazWiersz[] SprzedazWiersz { get; set; }
        /// <summary>
        /// Always written when set, after the last sales row.
        /// </summary>
        public JPKEwidencjaSprzedazCtrl SprzedazCtrl { get; set; }
        [XmlElement("ZakupWiersz")]
        public JPKEwidencjaZakupWiersz[] ZakupWiersz { get; set; }
        public JPKEwidencjaZakupCtrl ZakupCtrl { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKEwidencjaSprzedazWiersz
    {
        /// <summary>
        /// nonNegativeInteger on a string writes the text unchanged, so numbering is up to the
        /// caller.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpSprzedazy { get; set; }
        public string KodKrajuNadaniaTIN { get; set; }
        public string NrKontrahenta { get; set; }
        public string NazwaKontrahenta { get; set; }
        public string DowodSprzedazy { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataWystawienia { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataSprzedazy { get; set; }
        /// <summary>
        /// DataSprzedazy is written only when this is true; DataWystawienia above has no flag and
        /// is always written.
        /// </summary>
        [XmlIgnore]
        public bool DataSprzedazySpecified { get; set; }
        /// <summary>
        /// An enum cannot be null, so only its flag decides whether a document type appears.
        /// </summary>
        public TDowoduSprzedazy TypDokumentu { get; set; }
        [XmlIgnore]
        public bool TypDokumentuSpecified { get; set; }
        /// <summary>
        /// Each sbyte field from GTU_01 through KorektaPodstawyOpodt follows the same pattern: the
        /// value is written only when its Specified flag is true. For example, GTU_01 = 1 with
        /// GTU_01Specified = true produces a GTU_01 element with text 1.
        /// </summary>
        public sbyte GTU_01 { get; set; }
        [XmlIgnore]
        public bool GTU_01Specified { get; set; }
        public sbyte GTU_02 { get; set; }
        [XmlIgnore]
        public bool GTU_02Specified { get; set; }
        public sbyte GTU_03 { get; set; }
        [XmlIgnore]
        public bool GTU_03Specified { get; set; }
        public sbyte GTU_04 { get; set; }
        [XmlIgnore]
        public bool GTU_04Specified { get; set; }
        public sbyte GTU_05 { get; set; }
        [XmlIgnore]
        public bool GTU_05Specified { get; set; }
        public sbyte GTU_06 { get; set; }
        [XmlIgnore]
        public bool GTU_06Specified { get; set; }
        public sbyte GTU_07 { get; set; }
        [XmlIgnore]
        public bool GTU_07Specified { get; set; }
        public sbyte GTU_08 { get; set; }
        [XmlIgnore]
        public bool GTU_08Specified { get; set; }
        public sbyte GTU_09 { get; set; }
        [XmlIgnore]
        public bool GTU_09Specified { get; set; }
        public sbyte GTU_10 { get; set; }
        [XmlIgnore]
        public bool GTU_10Specified { get; set; }
        public sbyte GTU_11 { get; set; }
        [XmlIgnore]
        public bool GTU_11Specified { get; set; }
        public sbyte GTU_12 { get; set; }
        [XmlIgnore]
        public bool GTU_12Specified { get; set; }
        public sbyte GTU_13 { get; set; }
        [XmlIgnore]
        public bool GTU_13Specified { get; set; }
        public sbyte SW { get; set; }
        [XmlIgnore]
        public bool SWSpecified { get; set; }
        public sbyte EE { get; set; }
        [XmlIgnore]
        public bool EESpecified { get; set; }
        public sbyte TP { get; set; }
        [XmlIgnore]
        public bool TPSpecified { get; set; }
        public sbyte TT_WNT { get; set; }
        [XmlIgnore]
        public bool TT_WNTSpecified { get; set; }
        public sbyte TT_D { get; set; }
        [XmlIgnore]
        public bool TT_DSpecified { get; set; }
        public sbyte MR_T { get; set; }
        [XmlIgnore]
        public bool MR_TSpecified { get; set; }
        public sbyte MR_UZ { get; set; }
        [XmlIgnore]
        public bool MR_UZSpecified { get; set; }
        public sbyte I_42 { get; set; }
        [XmlIgnore]
        public bool I_42Specified { get; set; }
        public sbyte I_63 { get; set; }
        [XmlIgnore]
        public bool I_63Specified { get; set; }
        public sbyte B_SPV { get; set; }
        [XmlIgnore]
        public bool B_SPVSpecified { get; set; }
        public sbyte B_SPV_DOSTAWA { get; set; }
        [XmlIgnore]
        public bool B_SPV_DOSTAWASpecified { get; set; }
        public sbyte B_MPV_PROWIZJA { get; set; }
        [XmlIgnore]
        public bool B_MPV_PROWIZJASpecified { get; set; }
        public sbyte MPP { get; set; }
        [XmlIgnore]
        public bool MPPSpecified { get; set; }
        public sbyte KorektaPodstawyOpodt { get; set; }
        [XmlIgnore]
        public bool KorektaPodstawyOpodtSpecified { get; set; }
        /// <summary>
        /// K_10 to K_36 use the same flag pattern. A flagged decimal keeps its scale, so 100.50m is
        /// written as 100.50, and an unflagged amount is omitted rather than written as 0.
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
        /// <summary>
        /// Follows the same flag pattern as the K_ amounts.
        /// </summary>
        public decimal SprzedazVAT_Marza { get; set; }
        [XmlIgnore]
        public bool SprzedazVAT_MarzaSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKEwidencjaSprzedazCtrl
    {
        /// <summary>
        /// Row count kept as text and written unchanged.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszySprzedazy { get; set; }
        /// <summary>
        /// Has no flag, so it is always written, as 0 when unset.
        /// </summary>
        public decimal PodatekNalezny { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKEwidencjaZakupWiersz
    {
        /// <summary>
        /// Numbered as text, like LpSprzedazy.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LpZakupu { get; set; }
        public string KodKrajuNadaniaTIN { get; set; }
        public string NrDostawcy { get; set; }
        public string NazwaDostawcy { get; set; }
        public string DowodZakupu { get; set; }
        /// <summary>
        /// DataZakupu has no flag and is always written; DataWplywu below appears only with its
        /// flag.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime DataZakupu { get; set; }
        [XmlElement(DataType = "date")]
        public DateTime DataWplywu { get; set; }
        [XmlIgnore]
        public bool DataWplywuSpecified { get; set; }
        /// <summary>
        /// Written only when DokumentZakupuSpecified is true.
        /// </summary>
        public TDowoduZakupu DokumentZakupu { get; set; }
        [XmlIgnore]
        public bool DokumentZakupuSpecified { get; set; }
        /// <summary>
        /// MPP and IMP follow the same flag pattern as the sbyte fields of a sales row.
        /// </summary>
        public sbyte MPP { get; set; }
        [XmlIgnore]
        public bool MPPSpecified { get; set; }
        public sbyte IMP { get; set; }
        [XmlIgnore]
        public bool IMPSpecified { get; set; }
        /// <summary>
        /// K_40 to K_47 and ZakupVAT_Marza are omitted unless their own flag is set.
        /// </summary>
        public decimal K_40 { get; set; }
        [XmlIgnore]
        public bool K_40Specified { get; set; }
        public decimal K_41 { get; set; }
        [XmlIgnore]
        public bool K_41Specified { get; set; }
        public decimal K_42 { get; set; }
        [XmlIgnore]
        public bool K_42Specified { get; set; }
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
        public decimal ZakupVAT_Marza { get; set; }
        [XmlIgnore]
        public bool ZakupVAT_MarzaSpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = Ns.Tns)]
    public partial class JPKEwidencjaZakupCtrl
    {
        [XmlElement(DataType = "nonNegativeInteger")]
        public string LiczbaWierszyZakupow { get; set; }
        /// <summary>
        /// Has no flag, so it is always written.
        /// </summary>
        public decimal PodatekNaliczony { get; set; }
    }

    [XmlType(Namespace = Ns.Tns)]
    public enum TKodFormularza
    {
        /// <summary>
        /// Written as the text JPK_VAT of KodFormularza.
        /// </summary>
        JPK_VAT,
    }

    [XmlType(Namespace = Ns.Tns)]
    public enum TKodFormularzaVATK
    {
        /// <summary>
        /// XmlEnum makes the output "VAT-7K", a value that cannot be a C# identifier, while code
        /// refers to it as VAT7K.
        /// </summary>
        [XmlEnum("VAT-7K")] VAT7K,
    }

    [XmlType(Namespace = Ns.Tns)]
    public enum TDowoduSprzedazy
    {
        /// <summary>
        /// Member names are the written codes. An unset TypDokumentu holds RO, the zero member, but
        /// is omitted unless its flag is set.
        /// </summary>
        RO,
        WEW,
        FP,
    }

    [XmlType(Namespace = Ns.Tns)]
    public enum TDowoduZakupu
    {
        /// <summary>
        /// There is no XmlEnum here, so VAT_RR is written with its underscore, exactly as named.
        /// </summary>
        MK,
        VAT_RR,
        WEW,
    }

    /// <summary>Wiersz ewidencji pliku z numerem danych dokumentu i kluczem dokumentu, z którego powstał</summary>
    internal class JPKSprzedazIdDanych
    {
        /// <summary>
        /// The class is internal and not reachable from JPK, and XmlSerializer handles only public
        /// types, so this class stays out of the file.
        /// </summary>
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        /// <summary>
        /// Holds the same row type that JPKEwidencja.SprzedazWiersz collects, so the row can go
        /// into the file while its data number and key stay alongside it here.
        /// </summary>
        public JPKEwidencjaSprzedazWiersz SprzedazWiersz { get; set; }
    }

    /// <summary>Wiersz ewidencji pliku z numerem danych dokumentu i kluczem dokumentu, z którego powstał</summary>
    internal class JPKZakupIdDanych
    {
        public int IdDanych { get; set; }
        public KluczDokumentu KluczDokumentu { get; set; }
        /// <summary>
        /// Holds the same row type that JPKEwidencja.ZakupWiersz collects, alongside its data
        /// number and key.
        /// </summary>
        public JPKEwidencjaZakupWiersz ZakupWiersz { get; set; }
    }
}
