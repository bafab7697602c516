/*
 * Builds the message as a tree. Document holds one CstmrCdtTrfInitn with a group header and any
 * number of payment blocks. Each block carries the debtor, its account and bank, and its credit
 * transfer lines; each line carries its own ids, amount, creditor and remittance text.
 * XmlSerializer writes properties in declaration order, skips null references and null arrays, and
 * writes array items as sibling elements with no wrapper. All types share one namespace, so every
 * element is qualified in it.
 */
using System;
using System.Xml.Serialization;

// Komunikat polecenia przelewu ISO 20022 pain.001.001.09 (CustomerCreditTransferInitiationV09) do zapisu przez
// XmlSerializer: te elementy schematu, które wypełnia Pain001Eksporter, w kolejności schematu.
namespace Infra.NFK.Przelewy.Model
{
    [XmlRoot("Document", Namespace = Pain001Eksporter.NamespacePain001, IsNullable = false)]
    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class Document
    {
        public CustomerCreditTransferInitiationV09 CstmrCdtTrfInitn { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class CustomerCreditTransferInitiationV09
    {
        public GroupHeader85 GrpHdr { get; set; }
        [XmlElement("PmtInf")]
        public PaymentInstruction30[] PmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class GroupHeader85
    {
        public string MsgId { get; set; }
        public DateTime CreDtTm { get; set; }
        /// <summary>
        /// The schema defines NbOfTxs as numeric text, not a number, so it is kept as a string that
        /// the caller fills in.
        /// </summary>
        public string NbOfTxs { get; set; }
        public decimal CtrlSum { get; set; }
        /// <summary>
        /// XmlSerializer treats a bool named after a member plus Specified as an on/off switch.
        /// While it is false, CtrlSum is left out even though a decimal always has a value.
        /// XmlIgnore keeps the switch itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }
        public PartyIdentification135 InitgPty { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class PartyIdentification135
    {
        public string Nm { get; set; }
        public PostalAddress24 PstlAdr { get; set; }
        public Party38Choice Id { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class PostalAddress24
    {
        public string StrtNm { get; set; }
        public string BldgNb { get; set; }
        public string PstCd { get; set; }
        public string TwnNm { get; set; }
        public string Ctry { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class Party38Choice
    {
        /// <summary>
        /// The element name comes from the runtime type of Item. OrganisationIdentification29 is
        /// the only mapped type, so an object of any other type makes serialization throw.
        /// </summary>
        [XmlElement("OrgId", typeof(OrganisationIdentification29))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class OrganisationIdentification29
    {
        [XmlElement("Othr")]
        public GenericOrganisationIdentification1[] Othr { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class GenericOrganisationIdentification1
    {
        public string Id { get; set; }
        public OrganisationIdentificationSchemeName1Choice SchmeNm { get; set; }
    }

    /// <summary>
    /// The member names must match the element names on the choice property, because XmlSerializer
    /// maps each enum value to the element with the same name. IncludeInSchema false keeps the enum
    /// out of generated schemas.
    /// </summary>
    [XmlType(Namespace = Pain001Eksporter.NamespacePain001, IncludeInSchema = false)]
    public enum ItemChoiceType { Cd, Prtry }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class OrganisationIdentificationSchemeName1Choice
    {
        /// <summary>
        /// Cd and Prtry are both strings, so the type cannot pick the element and ItemElementName
        /// does. For example, Item X with ItemElementName Prtry writes a Prtry element holding X.
        /// </summary>
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class PaymentInstruction30
    {
        public string PmtInfId { get; set; }
        /// <summary>
        /// Enum values are written by member name, so TRF appears as the text TRF.
        /// </summary>
        public PaymentMethod3Code PmtMtd { get; set; }
        public string NbOfTxs { get; set; }
        /// <summary>
        /// This follows the same Specified rule as the group header: with CtrlSumSpecified false,
        /// the block's control sum is dropped.
        /// </summary>
        public decimal CtrlSum { get; set; }
        [XmlIgnore]
        public bool CtrlSumSpecified { get; set; }
        public PaymentTypeInformation26 PmtTpInf { get; set; }
        public DateAndDateTime2Choice ReqdExctnDt { get; set; }
        public PartyIdentification135 Dbtr { get; set; }
        public CashAccount38 DbtrAcct { get; set; }
        public BranchAndFinancialInstitutionIdentification6 DbtrAgt { get; set; }
        /// <summary>
        /// One element is written per array item, directly inside the payment block after DbtrAgt.
        /// </summary>
        [XmlElement("CdtTrfTxInf")]
        public CreditTransferTransaction34[] CdtTrfTxInf { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public enum PaymentMethod3Code { CHK, TRF, TRA }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class PaymentTypeInformation26
    {
        public LocalInstrument2Choice LclInstrm { get; set; }
        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001, IncludeInSchema = false)]
    public enum ItemChoiceType5 { Cd, Prtry }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class LocalInstrument2Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType5 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001, IncludeInSchema = false)]
    public enum ItemChoiceType6 { Cd, Prtry }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class CategoryPurpose1Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType6 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001, IncludeInSchema = false)]
    public enum ItemChoiceType7 { Dt, DtTm }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class DateAndDateTime2Choice
    {
        /// <summary>
        /// Both choices are DateTime, so ItemElementName picks the element. DataType date makes Dt
        /// carry only the calendar date, while DtTm is written with its time part.
        /// </summary>
        [XmlElement("Dt", typeof(DateTime), DataType = "date")]
        [XmlElement("DtTm", typeof(DateTime))]
        [XmlChoiceIdentifier("ItemElementName")]
        public DateTime Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType7 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class CashAccount38
    {
        public AccountIdentification4Choice Id { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class AccountIdentification4Choice
    {
        /// <summary>
        /// The runtime type picks the element: a string Item becomes IBAN and a
        /// GenericAccountIdentification1 becomes Othr. No choice identifier is needed because the
        /// two types differ.
        /// </summary>
        [XmlElement("IBAN", typeof(string))]
        [XmlElement("Othr", typeof(GenericAccountIdentification1))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class GenericAccountIdentification1
    {
        public string Id { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class BranchAndFinancialInstitutionIdentification6
    {
        public FinancialInstitutionIdentification18 FinInstnId { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class FinancialInstitutionIdentification18
    {
        public ClearingSystemMemberIdentification2 ClrSysMmbId { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class ClearingSystemMemberIdentification2
    {
        public ClearingSystemIdentification2Choice ClrSysId { get; set; }
        public string MmbId { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001, IncludeInSchema = false)]
    public enum ItemChoiceType2 { Cd, Prtry }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class ClearingSystemIdentification2Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType2 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class CreditTransferTransaction34
    {
        /// <summary>
        /// The order of these properties fixes the order of the children inside each CdtTrfTxInf,
        /// so reordering them changes the XML sequence that the schema checks.
        /// </summary>
        public PaymentIdentification6 PmtId { get; set; }
        public PaymentTypeInformation26 PmtTpInf { get; set; }
        public AmountType4Choice Amt { get; set; }
        public BranchAndFinancialInstitutionIdentification6 CdtrAgt { get; set; }
        public PartyIdentification135 Cdtr { get; set; }
        public CashAccount38 CdtrAcct { get; set; }
        public RemittanceInformation16 RmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class PaymentIdentification6
    {
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class AmountType4Choice
    {
        /// <summary>
        /// InstdAmt is the only mapped alternative, so Item must hold an
        /// ActiveOrHistoricCurrencyAndAmount.
        /// </summary>
        [XmlElement("InstdAmt", typeof(ActiveOrHistoricCurrencyAndAmount))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        /// <summary>
        /// The currency goes into an attribute and the amount into the element text. Ccy EUR with
        /// Value 12.50m gives an element with Ccy="EUR" and the text 12.50, keeping the decimal's
        /// own scale.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class RemittanceInformation16
    {
        /// <summary>
        /// Ustrd and Strd are written as sibling elements, the unstructured lines first because of
        /// declaration order; a null array writes none.
        /// </summary>
        [XmlElement("Ustrd")]
        public string[] Ustrd { get; set; }
        [XmlElement("Strd")]
        public StructuredRemittanceInformation16[] Strd { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class StructuredRemittanceInformation16
    {
        public TaxInformation7 TaxRmt { get; set; }
        /// <summary>
        /// The free-text lines follow the tax block inside each Strd.
        /// </summary>
        [XmlElement("AddtlRmtInf")]
        public string[] AddtlRmtInf { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class TaxInformation7
    {
        public TaxParty1 Cdtr { get; set; }
        public string RefNb { get; set; }
        /// <summary>
        /// The amount type is reused here, so the total tax amount also carries its currency
        /// attribute.
        /// </summary>
        public ActiveOrHistoricCurrencyAndAmount TtlTaxAmt { get; set; }
    }

    [XmlType(Namespace = Pain001Eksporter.NamespacePain001)]
    public class TaxParty1
    {
        public string TaxId { get; set; }
    }
}
