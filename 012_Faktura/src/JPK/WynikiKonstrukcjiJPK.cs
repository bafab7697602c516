using System.Xml;

namespace Faktura.JPK
{
    /// <summary>
    /// Wynik budowy pliku JPK: dokument XML (gdy się udało) i błędy oraz uwagi zebrane po drodze
    /// </summary>
    public class WynikiKonstrukcjiJPK
    {
        public XmlDocument PlikJPK;
        public bool CzyUtworzonoJPK;
        public string[] BledyIUwagi;
    }
}
