/*
 * Maps the parts of an ISO 20022 camt.053.001.12 bank statement that the parser reads onto plain
 * classes for XmlSerializer, with Document as the root. Every type is bound to the one namespace
 * in Camt053Ns.N, so a file whose root element is in another namespace makes Deserialize throw
 * instead of returning a partial result. Data nests as Document, then statements, then balances
 * and entries, then entry details, then transactions with their references, parties and remittance
 * text. Choices are modelled either as an object Item whose runtime type shows which element was
 * read, or as a typed Item paired with an ItemElementName enum.
 */
using System;
using System.Xml.Serialization;

// Wyciąg bankowy ISO 20022 camt.053.001.12 (BankToCustomerStatementV12) do odczytu przez XmlSerializer: te elementy
// schematu, które czyta Camt053Parser (pozostałe elementy pliku są pomijane).
namespace Infra.NFK.Przelewy_I_Wyciagi.Wyciagi.Parsers.XmlIso20022
{
    static class Camt053Ns
    {
        /// <summary>
        /// All the XmlRoot and XmlType attributes below use this URI, and the version suffix is
        /// part of it, so a statement in another camt.053 version matches no mapped element.
        /// </summary>
        internal const string N = "urn:iso:std:iso:20022:tech:xsd:camt.053.001.12";
    }

    [XmlRoot("Document", Namespace = Camt053Ns.N, IsNullable = false)]
    [XmlType(Namespace = Camt053Ns.N)]
    public class Document
    {
        public BankToCustomerStatementV12 BkToCstmrStmt { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BankToCustomerStatementV12
    {
        /// <summary>
        /// XmlElement on an array makes XmlSerializer collect repeated Stmt siblings directly,
        /// without a wrapper element; the same pattern is used for Bal, Ntry, NtryDtls, TxDtls and
        /// the other arrays below.
        /// </summary>
        [XmlElement("Stmt")]
        public AccountStatement13[] Stmt { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class AccountStatement13
    {
        public string Id { get; set; }
        public Pagination1 StmtPgntn { get; set; }
        public DateTime CreDtTm { get; set; }
        /// <summary>
        /// XmlSerializer sets CreDtTmSpecified to true only when CreDtTm is present in the file;
        /// otherwise CreDtTm keeps DateTime.MinValue, which is not a real creation time.
        /// </summary>
        [XmlIgnore]
        public bool CreDtTmSpecified { get; set; }
        public DateTimePeriod1 FrToDt { get; set; }
        public CashAccount41 Acct { get; set; }
        [XmlElement("Bal")]
        public CashBalance8[] Bal { get; set; }
        [XmlElement("Ntry")]
        public ReportEntry14[] Ntry { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class Pagination1
    {
        public string PgNb { get; set; }
        public bool LastPgInd { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class DateTimePeriod1
    {
        public DateTime FrDtTm { get; set; }
        public DateTime ToDtTm { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class CashAccount41
    {
        public AccountIdentification4Choice Id { get; set; }
        public string Ccy { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class CashAccount40
    {
        public AccountIdentification4Choice Id { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class AccountIdentification4Choice
    {
        /// <summary>
        /// Holds a string when the account is given as IBAN and a GenericAccountIdentification1
        /// when it is given as Othr, so readers switch on the runtime type; any other
        /// identification element leaves Item null.
        /// </summary>
        [XmlElement("IBAN", typeof(string))]
        [XmlElement("Othr", typeof(GenericAccountIdentification1))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class GenericAccountIdentification1
    {
        public string Id { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class CashBalance8
    {
        public BalanceType13 Tp { get; set; }
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        public DateAndDateTime2Choice Dt { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BalanceType13
    {
        public BalanceType10Choice CdOrPrtry { get; set; }
    }

    /// <summary>
    /// Choice-identifier enum kept out of generated schemas; its member names must equal the
    /// element names Cd and Prtry, because that is how XmlSerializer records which alternative was
    /// read.
    /// </summary>
    [XmlType(Namespace = Camt053Ns.N, IncludeInSchema = false)]
    public enum ItemChoiceType9 { Cd, Prtry }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BalanceType10Choice
    {
        /// <summary>
        /// Both alternatives are strings, so only ItemElementName tells a code from a proprietary
        /// value; for example, &lt;Prtry&gt;ABC&lt;/Prtry&gt; gives Item "ABC" and ItemElementName
        /// Prtry.
        /// </summary>
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType9 ItemElementName { get; set; }
    }

    /// <summary>
    /// The element text must be exactly CRDT or DBIT, or deserialization fails; CRDT is the zero
    /// value that an unset property holds.
    /// </summary>
    [XmlType(Namespace = Camt053Ns.N)]
    public enum CreditDebitCode { CRDT, DBIT }

    [XmlType(Namespace = Camt053Ns.N)]
    public class ActiveOrHistoricCurrencyAndAmount
    {
        /// <summary>
        /// The currency comes from the Ccy attribute and the amount from the element text, which is
        /// parsed as xs:decimal with a dot separator whatever the culture; for example, &lt;Amt
        /// Ccy="PLN"&gt;1234.50&lt;/Amt&gt; gives Ccy PLN and Value 1234.50.
        /// </summary>
        [XmlAttribute]
        public string Ccy { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N, IncludeInSchema = false)]
    public enum ItemChoiceType8 { Dt, DtTm }

    [XmlType(Namespace = Camt053Ns.N)]
    public class DateAndDateTime2Choice
    {
        /// <summary>
        /// Dt is read as xs:date, so its time part is midnight, while DtTm keeps the full
        /// timestamp; ItemElementName tells the two apart when the time matters.
        /// </summary>
        [XmlElement("Dt", typeof(DateTime), DataType = "date")]
        [XmlElement("DtTm", typeof(DateTime))]
        [XmlChoiceIdentifier("ItemElementName")]
        public DateTime Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType8 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class ReportEntry14
    {
        public string NtryRef { get; set; }
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        /// <summary>
        /// RvslIndSpecified is true only when RvslInd appears in the entry; an absent indicator
        /// reads as false.
        /// </summary>
        public bool RvslInd { get; set; }
        [XmlIgnore]
        public bool RvslIndSpecified { get; set; }
        public EntryStatus1Choice Sts { get; set; }
        public DateAndDateTime2Choice BookgDt { get; set; }
        public string AcctSvcrRef { get; set; }
        public BankTransactionCodeStructure4 BkTxCd { get; set; }
        [XmlElement("NtryDtls")]
        public EntryDetails13[] NtryDtls { get; set; }
        public string AddtlNtryInf { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N, IncludeInSchema = false)]
    public enum ItemChoiceType10 { Cd, Prtry }

    [XmlType(Namespace = Camt053Ns.N)]
    public class EntryStatus1Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType10 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BankTransactionCodeStructure4
    {
        public BankTransactionCodeStructure5 Domn { get; set; }
        public ProprietaryBankTransactionCodeStructure1 Prtry { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BankTransactionCodeStructure5
    {
        public string Cd { get; set; }
        public BankTransactionCodeStructure6 Fmly { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class BankTransactionCodeStructure6
    {
        public string Cd { get; set; }
        public string SubFmlyCd { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class ProprietaryBankTransactionCodeStructure1
    {
        public string Cd { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class EntryDetails13
    {
        [XmlElement("TxDtls")]
        public EntryTransaction14[] TxDtls { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class EntryTransaction14
    {
        public TransactionReferences6 Refs { get; set; }
        public ActiveOrHistoricCurrencyAndAmount Amt { get; set; }
        public CreditDebitCode CdtDbtInd { get; set; }
        /// <summary>
        /// At transaction level the direction is optional: when it is absent, CdtDbtIndSpecified is
        /// false and CdtDbtInd holds CRDT, so check the flag before relying on the direction.
        /// </summary>
        [XmlIgnore]
        public bool CdtDbtIndSpecified { get; set; }
        public BankTransactionCodeStructure4 BkTxCd { get; set; }
        public PaymentTypeInformation27 PmtTpInf { get; set; }
        public TransactionParties12 RltdPties { get; set; }
        public RemittanceInformation22 RmtInf { get; set; }
        public string AddtlTxInf { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class TransactionReferences6
    {
        public string AcctSvcrRef { get; set; }
        public string InstrId { get; set; }
        public string EndToEndId { get; set; }
        public string TxId { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class PaymentTypeInformation27
    {
        [XmlElement("SvcLvl")]
        public ServiceLevel8Choice[] SvcLvl { get; set; }
        public CategoryPurpose1Choice CtgyPurp { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N, IncludeInSchema = false)]
    public enum ItemChoiceType16 { Cd, Prtry }

    [XmlType(Namespace = Camt053Ns.N)]
    public class ServiceLevel8Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType16 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N, IncludeInSchema = false)]
    public enum ItemChoiceType15 { Cd, Prtry }

    [XmlType(Namespace = Camt053Ns.N)]
    public class CategoryPurpose1Choice
    {
        [XmlElement("Cd", typeof(string))]
        [XmlElement("Prtry", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public string Item { get; set; }
        [XmlIgnore]
        public ItemChoiceType15 ItemElementName { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class TransactionParties12
    {
        public Party50Choice Dbtr { get; set; }
        public CashAccount40 DbtrAcct { get; set; }
        public Party50Choice Cdtr { get; set; }
        public CashAccount40 CdtrAcct { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class Party50Choice
    {
        /// <summary>
        /// Only the Pty alternative is mapped, so Item is either a PartyIdentification272 or null.
        /// </summary>
        [XmlElement("Pty", typeof(PartyIdentification272))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class PartyIdentification272
    {
        public string Nm { get; set; }
        public PostalAddress27 PstlAdr { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class PostalAddress27
    {
        public string StrtNm { get; set; }
        public string BldgNb { get; set; }
        public string PstCd { get; set; }
        public string TwnNm { get; set; }
        /// <summary>
        /// Repeated AdrLine elements collect into one array in document order, alongside the
        /// separate street, building, postcode and town fields.
        /// </summary>
        [XmlElement("AdrLine")]
        public string[] AdrLine { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class RemittanceInformation22
    {
        /// <summary>
        /// Unstructured lines and structured blocks are kept in separate arrays; each repeats
        /// without a wrapper element.
        /// </summary>
        [XmlElement("Ustrd")]
        public string[] Ustrd { get; set; }
        [XmlElement("Strd")]
        public StructuredRemittanceInformation18[] Strd { get; set; }
    }

    [XmlType(Namespace = Camt053Ns.N)]
    public class StructuredRemittanceInformation18
    {
        [XmlElement("AddtlRmtInf")]
        public string[] AddtlRmtInf { get; set; }
    }
}
