using System.Data;
using System.IO;

namespace Infra.XInfra.EInfra.Import
{
    /// <summary>
    /// Pobieranie z portalu EInfra: kontrahenci dopisani albo zmienieni na stronie i faktury na niej wystawione (każde podawane
    /// raz; portal odsyła zbiór danych XML ze schematem). userWWW: konto klienta na portalu.
    /// </summary>
    public class CntrlEInfraImport
    {
        public string userWWW = PortalEInfra.Parametr("UZYTKOWNIK");

        /// <summary>Kontrahenci nowi i zmienieni (SySlowRdAnal, SlAnal, NazwaSkr, Nazwa1 … Nazwa6, Miasto, Ulica, KodPoczt, Regon, NIPNIPUE, NIPKlucz, PESEL)</summary>
        public DataTable DajNowychEdytowanychKth()
        {
            return Pobierz("kontrahenci").Tables["Kontrahenci"];
        }

        /// <summary>Faktury jeszcze nie pobrane: tabele FaktNag (nagłówki) i FaktPoz (pozycje; klucz Rejestr, NrFaktury, RokSprzedazy, MiesSprzedazy, Korekta)</summary>
        public DataSet DajFaktury()
        {
            return Pobierz("faktury");
        }

        static DataSet Pobierz(string co)
        {
            DataSet ds = new DataSet();
            using (var klient = PortalEInfra.Klient())
                ds.ReadXml(new StringReader(klient.DownloadString(PortalEInfra.Adres() + co)), XmlReadMode.ReadSchema);
            return ds;
        }
    }
}
