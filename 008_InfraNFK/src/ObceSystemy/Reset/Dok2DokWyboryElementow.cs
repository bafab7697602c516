namespace Infra.NFK.ObceSystemy.Reset
{
    // Nazwy elementów XML (Netto: kwota w złotych, Walutowa: w walucie), z których pochodzi wartość pola z wyborem (XmlChoiceIdentifier) pozycji asortymentu dokumentu Dok2Dok.

    /// <summary>Cena pozycji: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Dok2DokDokumentAsortymentItemElementName
    {
        [System.Xml.Serialization.XmlEnumAttribute("Cena")]
        Netto,
        [System.Xml.Serialization.XmlEnumAttribute("CenaWalutowa")]
        Walutowa,
    }

    /// <summary>Cena po rabacie: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Dok2DokDokumentAsortymentItem1ElementName
    {
        [System.Xml.Serialization.XmlEnumAttribute("CenaPoRabacie")]
        Netto,
        [System.Xml.Serialization.XmlEnumAttribute("CenaWalutowaPoRabacie")]
        Walutowa,
    }

    /// <summary>Wartość netto: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Dok2DokDokumentAsortymentItem2ElementName
    {
        [System.Xml.Serialization.XmlEnumAttribute("WartoscNetto")]
        Netto,
        [System.Xml.Serialization.XmlEnumAttribute("WartoscWalutowaNetto")]
        Walutowa,
    }

    /// <summary>Wartość brutto: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Dok2DokDokumentAsortymentItem3ElementName
    {
        [System.Xml.Serialization.XmlEnumAttribute("WartoscBrutto")]
        Netto,
        [System.Xml.Serialization.XmlEnumAttribute("WartoscWalutowaBrutto")]
        Walutowa,
    }
}
