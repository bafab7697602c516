namespace Infra.NFK.ObceSystemy.Reset
{
    // Nazwy elementów XML, z których pochodzi wartość pola z wyborem (XmlChoiceIdentifier) pozycji asortymentu dokumentu Dok2Dok.

    /// <summary>Cena pozycji: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        Cena,
        CenaWalutowa,
    }

    /// <summary>Cena po rabacie: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Item1ChoiceType
    {
        CenaPoRabacie,
        CenaWalutowaPoRabacie,
    }

    /// <summary>Wartość netto: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Item2ChoiceType
    {
        WartoscNetto,
        WartoscWalutowaNetto,
    }

    /// <summary>Wartość brutto: w złotych albo w walucie</summary>
    [System.Xml.Serialization.XmlTypeAttribute(IncludeInSchema = false)]
    public enum Item3ChoiceType
    {
        WartoscBrutto,
        WartoscWalutowaBrutto,
    }
}
