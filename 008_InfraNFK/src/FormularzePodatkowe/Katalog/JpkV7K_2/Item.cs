using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7K_2
{
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/")]
    public enum TKodFormularzaVATK {
        
        [XmlEnumAttribute("VAT-7K")]
        VAT7K,
    }
    
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/")]
    public enum TKodFormularza {
        
        JPK_VAT,
    }

    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/", IncludeInSchema=false)]
    public enum ItemChoiceType {
        
        P_540,
        
        P_55,
        
        P_56,
        
        P_560,
        
        P_57,
        
        P_58,
    }
    
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/", IncludeInSchema=false)]
    public enum ItemChoiceType1 {
        
        DataZaplaty,
        
        TerminPlatnosci,
    }
    
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/")]
    public enum TDowoduSprzedazy {
        
        RO,
        
        WEW,
        
        FP,
    }
    
    [GeneratedCodeAttribute("xsd", "4.7.3081.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://crd.gov.pl/wzor/2021/12/27/11149/")]
    public enum TDowoduZakupu {
        
        MK,
        
        VAT_RR,
        
        WEW,
    }
}
