using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Infra.NFK.FormularzePodatkowe.Katalog.JpkV7M_2
{
    /// <remarks />
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        P_540,
        P_55,
        P_56,
        P_560,
        P_57,
        P_58,
    }

    /// <remarks />
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        DataZaplaty,
        TerminPlatnosci,
    }
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(AnonymousType = false, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public enum TDowoduSprzedazy
    {
        RO,
        WEW,
        FP
    }

    /// <remarks />
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(AnonymousType = false, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public enum TDowoduZakupu
    {
        MK,
        VAT_RR,
        WEW
    }

    /// <remarks />
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(AnonymousType = false, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public enum TKodFormularza
    {
        JPK_VAT
    }
    /// <remarks />
    [GeneratedCode("xsd", "4.7.3081.0")]
    [Serializable]
    [XmlType(AnonymousType = false, Namespace = "http://crd.gov.pl/wzor/2021/12/27/11148/")]
    public enum TKodFormularzaVAT7
    {
        [XmlEnum("VAT-7")] VAT7
    }
}
