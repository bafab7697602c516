namespace Infra.NFK.CAS.Trezor.Trezor3.RB28
{
    /// <summary>Kod rozdziału wiersza bilansu sprawozdania RB-28 (Trezor)</summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://trezor.mf.gov.pl/ReportsSchema")]
    public enum BALANCE_ROWTypeCHAPTER_CODE
    {
        [System.Xml.Serialization.XmlEnumAttribute("RB28.P")]
        RB28P,
    }

    /// <summary>Pierwszy atrybut wiersza bilansu sprawozdania RB-28 (Trezor)</summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://trezor.mf.gov.pl/ReportsSchema")]
    public enum BALANCE_ROWTypeUATTRIBUTE01
    {
        [System.Xml.Serialization.XmlEnumAttribute("RB28.P.1")]
        RB28P1,
    }
}
