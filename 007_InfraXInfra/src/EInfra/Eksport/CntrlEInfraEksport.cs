/*
 * Posts the data of each given export table to the EInfra portal, at the portal address plus
 * "eksport/" and the table name, with one request per table over one shared client; a null Dane is
 * sent as an empty body.
 */
using Infra.Bezpieczenstwo;

namespace Infra.XInfra.EInfra.Eksport
{
    /// <summary>Wysyłanie tabel na portal EInfra (POST eksport/{Nazwa}, treść: Dane tabeli)</summary>
    public class CntrlEInfraEksport
    {
        Uprawnienia upr;
        XOkresy okres;

        public CntrlEInfraEksport(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public void EksportDanych(TablicaEksport[] tablice)
        {
            using (var klient = PortalEInfra.Klient())
                foreach (TablicaEksport t in tablice)
                    klient.UploadString(PortalEInfra.Adres() + "eksport/" + t.Nazwa, "POST", t.Dane ?? "");
        }
    }
}
