/*
 * Enumerations for the XIDokDod XML format that XmlSerializer matches by member name within the
 * format's namespace. ItemChoiceType is kept out of the schema. It tells which date element filled
 * a choice member, sale date or receipt date, and the Importer compares TRodzajDokumentow with
 * Zakup to choose the document kind.
 */
namespace Infra.NFK.ObceSystemy.XIDokDodXML_INFRA
{
    // Enumerations of the XIDokDod_1-0 format that Dokumenty.cs and XIDokDod_INFRA.cs name and no file
    // held; written from their uses.

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public enum TRodzajDokumentow
    {
        Sprzedaz,
        Zakup,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public enum TTypDokumentu
    {
        Faktura,
        Korekta,
        Paragon,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0")]
    public enum TRodzajStawkiVAT
    {
        zw,
        np,
        oo,
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://infra.pl/Infra/ERP/XIDokDod_1-0", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        DataSprzedazy,
        DataWplywu,
    }
}
