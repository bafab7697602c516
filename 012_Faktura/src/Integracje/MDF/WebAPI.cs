// Klient usługi SOAP MDF (WebAPI.asmx): przesyłanie kontrahentów i pobieranie faktur wystawionych w miesiącu.
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Xml.Serialization;

namespace Faktura.MDF
{
    /// <summary>
    /// Each operation's Action is the namespace plus the operation name, and ReplyAction "*"
    /// accepts a reply with any action. XmlSerializerFormat serializes the messages with
    /// XmlSerializer, so the attributes on the data classes below decide the layout on the wire.
    /// </summary>
    [ServiceContract(Namespace = WebAPISoapClient.Ns, ConfigurationName = "MDF.WebAPISoap")]
    public interface WebAPISoap
    {
        /// <summary>
        /// Every call carries two login and password pairs as plain arguments, sent with each
        /// request.
        /// </summary>
        [OperationContract(Action = WebAPISoapClient.Ns + "MDFDopiszModyfikujKontrahenta", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        string MDFDopiszModyfikujKontrahenta(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, MDFKontrahent kontrah);

        /// <summary>
        /// mies, rok and rejestr are sent as given. The reply is read into an array of MDFFaktura.
        /// </summary>
        [OperationContract(Action = WebAPISoapClient.Ns + "MDFDajFakturyWystawioneWMiesiacu", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        MDFFaktura[] MDFDajFakturyWystawioneWMiesiacu(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, int mies, int rok, string rejestr);
    }

    public partial class WebAPISoapClient : ClientBase<WebAPISoap>, WebAPISoap
    {
        public const string Ns = "http://www.kontrahenci-webapi.example/WebAPI/";

        /// <summary>
        /// Binding and address come from the caller, so the endpoint does not have to be in the
        /// application configuration.
        /// </summary>
        public WebAPISoapClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public string MDFDopiszModyfikujKontrahenta(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, MDFKontrahent kontrah)
        {
            // Each method only forwards its arguments to the WCF channel and returns the reply
            // unchanged. SOAP faults and communication errors surface as exceptions from these
            // calls.
            return Channel.MDFDopiszModyfikujKontrahenta(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, kontrah);
        }

        public MDFFaktura[] MDFDajFakturyWystawioneWMiesiacu(string MDFUser, string MDFUserPassword, string MDFAPIUser, string MDFAPIUserPassword, int mies, int rok, string rejestr)
        {
            return Channel.MDFDajFakturyWystawioneWMiesiacu(MDFUser, MDFUserPassword, MDFAPIUser, MDFAPIUserPassword, mies, rok, rejestr);
        }
    }

    [XmlType(Namespace = WebAPISoapClient.Ns)]
    public class MDFKontrahent
    {
        /// <summary>
        /// Plain string properties; XmlSerializer leaves out any that are null.
        /// </summary>
        public string Identyfikator { get; set; }
        public string NazwaPelna { get; set; }
        public string Ulica_NrDomu { get; set; }
        public string Kod_Miejscowosc { get; set; }
        public string NIP { get; set; }
        public string NIPKlucz { get; set; }
        public string Email { get; set; }
    }

    [XmlType(Namespace = WebAPISoapClient.Ns)]
    public class MDFFaktura
    {
        public string rejestr { get; set; }
        /// <summary>
        /// IsNullable true writes a missing value as an empty element marked xsi:nil instead of
        /// leaving it out, and reads such an element back as null. The same holds for the other
        /// nullable fields here.
        /// </summary>
        [XmlElement(IsNullable = true)] public int? nrFaktury { get; set; }
        [XmlElement(IsNullable = true)] public int? miesSprzedazy { get; set; }
        [XmlElement(IsNullable = true)] public int? rokSprzedazy { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? dataSprzedazy { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? dataWystawienia { get; set; }
        [XmlElement(IsNullable = true)] public DateTime? terminZaplaty { get; set; }
        public string platnikNazwaSkrIdentyfikator { get; set; }
        public string platnikNIP { get; set; }
        /// <summary>
        /// Each invoice carries its own lines; a null array writes no pozycje element.
        /// </summary>
        public MDFPozycjaFaktury[] pozycje { get; set; }
    }

    [XmlType(Namespace = WebAPISoapClient.Ns)]
    public class MDFPozycjaFaktury
    {
        /// <summary>
        /// The rate is a double, while the amounts below are decimals.
        /// </summary>
        [XmlElement(IsNullable = true)] public double? procentVAT { get; set; }
        [XmlElement(IsNullable = true)] public decimal? wartNetto { get; set; }
        [XmlElement(IsNullable = true)] public decimal? wartVAT { get; set; }
        [XmlElement(IsNullable = true)] public decimal? wartBrutto { get; set; }
    }
}
