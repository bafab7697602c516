/*
 * Enumerations and classes that XmlSerializer uses to read a Dok2Dok file: a root with Dokument
 * elements, plus the codes for currency, country, voivodeship, booking method and VAT settlement
 * method. Where a member has an XmlEnum attribute, the text in the file maps to that member. For
 * example, "data wystawienia" becomes datawystawienia. Members without the attribute must match
 * their name exactly, so the file must say PLN or łódzkie.
 */
namespace Infra.NFK.ObceSystemy.Reset {
    using System.Xml.Serialization;

    // Types of the Dok2Dok format that Interfejs_1.cs names and no file held; written from their uses
    // (CntrlObceSystemy.ImportReset reads the document's booking and VAT settlement kinds and its currency).

    [System.SerializableAttribute()]
    public enum typWaluta {
        PLN,
        EUR,
        USD,
        GBP,
        CHF,
    }

    [System.SerializableAttribute()]
    public enum typKraj {
        PL,
    }

    [System.SerializableAttribute()]
    public enum typWojewodztwo {
        /// <summary>
        /// The names have no hyphens or spaces, so the file text must use this spelling, for
        /// example kujawskopomorskie.
        /// </summary>
        dolnośląskie,
        kujawskopomorskie,
        lubelskie,
        lubuskie,
        łódzkie,
        małopolskie,
        mazowieckie,
        opolskie,
        podkarpackie,
        podlaskie,
        pomorskie,
        śląskie,
        świętokrzyskie,
        warmińskomazurskie,
        wielkopolskie,
        zachodniopomorskie,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public enum Dok2DokDokumentSposobKsiegowania {
        /// <summary>
        /// The file holds the full label, such as "S - Sprzedaż krajowa". Any other text makes
        /// deserialization fail.
        /// </summary>
        [XmlEnumAttribute("S - Sprzedaż krajowa")]
        SSprzedażkrajowa,
        [XmlEnumAttribute("D - Wewn. dost. tow.")]
        DWewndosttow,
        [XmlEnumAttribute("E - Eksport tow.")]
        EEksporttow,
        [XmlEnumAttribute("U - Eksport usług")]
        UEksportusług,
        [XmlEnumAttribute("F - Faktura wewn.")]
        FFakturawewn,
        [XmlEnumAttribute("nieksięgowany")]
        nieksięgowany,
    }

    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public enum Dok2DokDokumentSposobRozliczeniaVat {
        [XmlEnumAttribute("data sprzedaży (dost. tow. lub wykon. usł.)")]
        datasprzedażydosttowlubwykonusł,
        [XmlEnumAttribute("data wystawienia")]
        datawystawienia,
        [XmlEnumAttribute("data zapłaty")]
        datazapłaty,
        [XmlEnumAttribute("inna data")]
        innadata,
    }

    [System.SerializableAttribute()]
    public class Uwaga {
        /// <summary>
        /// Holds the text content of the element.
        /// </summary>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <summary>Korzeń pliku Dok2Dok: dokumenty pliku</summary>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    [XmlRootAttribute(Namespace="", IsNullable=false)]
    public class Dok2Dok {
        /// <summary>
        /// Dokument elements sit directly under the root with no wrapper element. When the file has
        /// none, the array stays null.
        /// </summary>
        [XmlElementAttribute("Dokument")]
        public Dok2DokDokument[] Dokument { get; set; }
    }
}
