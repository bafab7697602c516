namespace Faktura.KSEF_FA_3 {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TTypKorekty {
        
        [System.Xml.Serialization.XmlEnumAttribute("1")]
        Item1 = 0,
        
        [System.Xml.Serialization.XmlEnumAttribute("2")]
        Item2 = 1,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3 = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2025/06/25/13775/")]
    public enum TStawkaPodatku {
        
        [System.Xml.Serialization.XmlEnumAttribute("23")]
        Item23 = 0,
        
        [System.Xml.Serialization.XmlEnumAttribute("22")]
        Item22 = 1,
        
        [System.Xml.Serialization.XmlEnumAttribute("8")]
        Item8 = 2,
        
        [System.Xml.Serialization.XmlEnumAttribute("7")]
        Item7 = 3,
        
        [System.Xml.Serialization.XmlEnumAttribute("5")]
        Item5 = 4,
        
        [System.Xml.Serialization.XmlEnumAttribute("4")]
        Item4 = 5,
        
        [System.Xml.Serialization.XmlEnumAttribute("3")]
        Item3 = 6,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 KR")]
        Item0KR = 7,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 WDT")]
        Item0WDT = 8,
        
        [System.Xml.Serialization.XmlEnumAttribute("0 EX")]
        Item0EX = 9,
        
        zw,
        
        oo,
        
        [System.Xml.Serialization.XmlEnumAttribute("np I")]
        npI,
        
        [System.Xml.Serialization.XmlEnumAttribute("np II")]
        npII,
    }
}
