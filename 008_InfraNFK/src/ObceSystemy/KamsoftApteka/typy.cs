namespace Infra.NFK.ObceSystemy.KamsoftApteka {
    using System.Xml.Serialization;

    // Types of the pharmacy XML format that Kamsoft.cs and its siblings name and no file held;
    // written from their uses (element names as the attributes give them), with only what is read.

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="typ-cecha")]
    public class typcecha {
        /// <remarks/>
        [XmlAttributeAttribute()]
        public string nazwa { get; set; }
        /// <remarks/>
        [XmlTextAttribute()]
        public string Value { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="typ-okres")]
    public class typokres {
        /// <remarks/>
        public int rok { get; set; }
        /// <remarks/>
        public int miesiac { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="typ-forma-platnosci")]
    public class typformaplatnosci {
        /// <remarks/>
        public string forma { get; set; }
        /// <remarks/>
        public decimal kwota { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="typ-termin-platnosci")]
    public class typterminplatnosci {
        /// <remarks/>
        [XmlElementAttribute(DataType="date")]
        public System.DateTime termin { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(TypeName="typ-rachunek-bankowy")]
    public class typrachunekbankowy {
        /// <remarks/>
        [XmlElementAttribute("nr-rachunku")]
        public string nrrachunku { get; set; }
        /// <remarks/>
        public string bank { get; set; }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public enum typdoknaglowekRodzajdokumentu {
        /// <remarks/>
        zakup,
        /// <remarks/>
        sprzedaz,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public enum typdoknaglowekStatusfiskalny {
        /// <remarks/>
        fiskalny,
        /// <remarks/>
        niefiskalny,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public class typdokpozycjefkPozycjafk : typdokpozycjafk {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(AnonymousType=true)]
    public class typdokzalacznikiZalacznik : typdokzalacznik {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public enum ItemsChoiceType {
        /// <remarks/>
        nazwa,
        /// <remarks/>
        nazwa1,
        /// <remarks/>
        nazwa2,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public enum ItemsChoiceType1 {
        /// <remarks/>
        adres,
        /// <remarks/>
        [XmlEnumAttribute("nr-domu")]
        nrdomu,
        /// <remarks/>
        [XmlEnumAttribute("nr-lokalu")]
        nrlokalu,
        /// <remarks/>
        ulica,
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [XmlTypeAttribute(IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        /// <remarks/>
        plik,
        /// <remarks/>
        url,
    }
}
