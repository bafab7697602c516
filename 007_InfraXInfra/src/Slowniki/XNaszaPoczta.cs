/*
 * Reads and writes rows of the XNaszaPoczta mail account table through the static baza set by
 * SetBaza, while the static upr set by SetUprawnienia supplies the login stored in Oper. Both
 * setters must run before any other member, since every query goes through baza and every write
 * reads upr.Login. DajWszystko loads the whole table, DataRow2XNaszaPoczta turns one row into an
 * object, and Dopisz, Modyfikuj and Usun write one object back. The insert and the update both
 * build their values through Wartosci, so the placeholder numbers line up.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Nasze konta pocztowe (tabela XNaszaPoczta): adres, serwery SMTP/POP3, logowanie, konto domyślne
    /// </summary>
    [InitDb, InitUpr]
    public class XNaszaPoczta
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? idPoczty;
        public string nazwa;
        public string adresEmail;
        public string serwerSMTP;
        public int? portSMTP;
        public string serwerPOP3;
        public int? portPOP3;
        public string login;
        public string haslo;
        public bool? polaczenieSSL;
        public bool? domyslny;
        public string oper;
        public DateTime? dataCzas;

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select IdPoczty, Nazwa, AdresEmail, SerwerSMTP, PortSMTP, SerwerPOP3, PortPOP3, Login, Haslo, PolaczenieSSL, Domyslny, Oper, DataCzas from XNaszaPoczta order by IdPoczty", "XNaszaPoczta", ds);
            return ds;
        }

        object[] Wartosci()
        {
            return Par.L(Par.T(nazwa), Par.T(adresEmail), Par.T(serwerSMTP), Par.I(portSMTP), Par.T(serwerPOP3), Par.I(portPOP3),
                Par.T(login), Par.T(haslo), Par.B(polaczenieSSL ?? false), Par.B(domyslny ?? false), Par.T(upr.Login));
        }

        /// <summary>Dopisuje konto; idPoczty dostaje numer nadany przez bazę</summary>
        public bool Dopisz()
        {
            // The trailing select returns the identity created by the insert, and that value
            // replaces idPoczty, so the same object can go straight to Modyfikuj or Usun.
            idPoczty = baza.PolDajInt("insert into XNaszaPoczta(Nazwa, AdresEmail, SerwerSMTP, PortSMTP, SerwerPOP3, PortPOP3, Login, Haslo, PolaczenieSSL, Domyslny, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate()); SELECT @@IDENTITY", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // idPoczty is appended after the eleven shared values, so it binds to @11 in the where
            // clause.
            baza.PolBezW("update XNaszaPoczta set Nazwa=@0, AdresEmail=@1, SerwerSMTP=@2, PortSMTP=@3, SerwerPOP3=@4, PortPOP3=@5, Login=@6, Haslo=@7, PolaczenieSSL=@8, Domyslny=@9, Oper=@10, DataCzas=GetDate() where IdPoczty=@11", Par.L(Wartosci(), Par.I(idPoczty)));
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XNaszaPoczta where IdPoczty = @0", Par.I(idPoczty));
            return true;
        }

        public static XNaszaPoczta DataRow2XNaszaPoczta(DataRow dr)
        {
            return new XNaszaPoczta
            {
                idPoczty = Kol.I(dr, "IdPoczty"), nazwa = Kol.T(dr, "Nazwa"), adresEmail = Kol.T(dr, "AdresEmail"), serwerSMTP = Kol.T(dr, "SerwerSMTP"),
                portSMTP = Kol.I(dr, "PortSMTP"), serwerPOP3 = Kol.T(dr, "SerwerPOP3"), portPOP3 = Kol.I(dr, "PortPOP3"), login = Kol.T(dr, "Login"),
                haslo = Kol.T(dr, "Haslo"), polaczenieSSL = Kol.B(dr, "PolaczenieSSL"), domyslny = Kol.B(dr, "Domyslny"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }
}
