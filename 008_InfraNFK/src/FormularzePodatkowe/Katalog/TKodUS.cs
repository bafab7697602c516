using System.Xml.Serialization;

namespace Infra.NFK.FormularzePodatkowe.Katalog
{
    /// <summary>
    /// Kod urzędu skarbowego w plikach JPK (wartość elementu KodUrzedu). Członek "Item" + kod; są tu tylko kody
    /// urzędów, które ma słownik XSlUS (KodEUS) danych startowych.
    /// </summary>
    [XmlType(Namespace = "http://crd.gov.pl/xml/schematy/dziedzinowe/mf/2022/09/13/eD/DefinicjeTypy/")]
    public enum TKodUS
    {
        [XmlEnum("1471")]
        Item1471,
    }
}
