/*
 * Manages the tax office dictionary XSlUS and, in XSlUSKontaB, each office's bank accounts keyed
 * by NrUS and payment title code. XSlUS lists offices joined to town names or as a short
 * number-and-name list, reads one office, checks existence, and inserts, updates and deletes.
 * Wartosci builds the one parameter list shared by insert and update. Deleting an office also
 * deletes its accounts within one transaction. SetBaza (and SetUprawnienia for XSlUS) must run
 * first: every method uses the static baza, and XSlUS writes use upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik urzędów skarbowych (tabela XSlUS): numer urzędu, nazwy, kod e-urzędu (KodEUS) i adres
    /// </summary>
    [InitDb, InitUpr]
    public class XSlUS
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string nrUS;
        public string nazwaSkr;
        public string nzUS1;
        public string nzUS2;
        public string kodEUS;
        public string ulica;
        public string nrDomu;
        public string nrMieszk;
        public string kodPoczt;
        public int? nrMiasta;
        public string oper;
        public DateTime? dataCzas;

        const string Kolumny = "select NrUS, NazwaSkr, NzUS1, NzUS2, KodEUS, Ulica, NrDomu, NrMieszk, KodPoczt, NrMiasta, Oper, DataCzas from XSlUS";

        /// <summary>Urzędy z nazwami ich miejscowości</summary>
        public static DataSet DajWszystkoMiasto(DataSet ds)
        {
            // The left outer join keeps offices with no matching XSlMiast row; their NMiasta is
            // NULL.
            baza.PolDajDS_DA("select u.NrUS, u.NazwaSkr, u.NzUS1, u.NzUS2, u.KodEUS, u.Ulica, u.NrDomu, u.NrMieszk, u.KodPoczt, u.NrMiasta, m.NMiasta, u.Oper, u.DataCzas from XSlUS u left outer join XSlMiast m on m.NrMiasta = u.NrMiasta order by u.NrUS", "XSlUS", ds);
            return ds;
        }

        public static DataSet DajWszystkoSymbolNazwaFrmDokumenty(DataSet ds)
        {
            baza.PolDajDS_DA("select NrUS, NazwaSkr from XSlUS order by NrUS", "XSlUS", ds);
            return ds;
        }

        public static XSlUS DajObiekt(string nrUS)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where NrUS = @0", Par.T(nrUS));
            return dt.Rows.Count > 0 ? DataRow2XSlUS(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(string nrUS)
        {
            return baza.PolDajInt("select count(*) from XSlUS where NrUS = @0", Par.T(nrUS)) > 0;
        }

        object[] Wartosci()
        {
            // The order runs from @0 NrUS to @10 Oper and must match both the insert and the
            // update text. Adding a column means renumbering both statements.
            return Par.L(Par.T(nrUS), Par.T(nazwaSkr), Par.T(nzUS1), Par.T(nzUS2), Par.T(kodEUS), Par.T(ulica), Par.T(nrDomu),
                Par.T(nrMieszk), Par.T(kodPoczt), Par.I(nrMiasta), Par.T(upr.Login));
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlUS(NrUS, NazwaSkr, NzUS1, NzUS2, KodEUS, Ulica, NrDomu, NrMieszk, KodPoczt, NrMiasta, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, GetDate())", Wartosci());
            return true;
        }

        /// <summary>Zapisuje zmiany urzędu (okres: okres, w którym pracuje program)</summary>
        public bool Modyfikuj(XOkresy okres)
        {
            // NrUS is only the WHERE key @0, so an office number cannot be changed here. DataCzas
            // comes from the server clock.
            baza.PolBezW("update XSlUS set NazwaSkr=@1, NzUS1=@2, NzUS2=@3, KodEUS=@4, Ulica=@5, NrDomu=@6, NrMieszk=@7, KodPoczt=@8, NrMiasta=@9, Oper=@10, DataCzas=GetDate() where NrUS=@0", Wartosci());
            return true;
        }

        /// <summary>Usuwa urząd razem z jego rachunkami bankowymi</summary>
        public bool Usun(XOkresy okres)
        {
            // The result of OtworzTransakcje decides who finishes the transaction. Only when it
            // returns true does this method commit or roll back and close the connection;
            // otherwise it leaves the transaction and connection as they are.
            bool trans = baza.OtworzTransakcje();
            try
            {
                // Account rows are deleted before the office row, so no step leaves accounts whose
                // NrUS has no office.
                baza.PolBezW("delete from XSlUSKontaB where NrUS = @0", Par.T(nrUS));
                baza.PolBezW("delete from XSlUS where NrUS = @0", Par.T(nrUS));
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                // After the rollback the exception is rethrown, so a failed delete never returns
                // true.
                throw;
            }
            return true;
        }

        public static XSlUS DataRow2XSlUS(DataRow dr)
        {
            return new XSlUS
            {
                nrUS = Kol.T(dr, "NrUS"), nazwaSkr = Kol.T(dr, "NazwaSkr"), nzUS1 = Kol.T(dr, "NzUS1"), nzUS2 = Kol.T(dr, "NzUS2"),
                kodEUS = Kol.T(dr, "KodEUS"), ulica = Kol.T(dr, "Ulica"), nrDomu = Kol.T(dr, "NrDomu"), nrMieszk = Kol.T(dr, "NrMieszk"),
                kodPoczt = Kol.T(dr, "KodPoczt"), nrMiasta = Kol.I(dr, "NrMiasta"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>
    /// Rachunki bankowe urzędów skarbowych (tabela XSlUSKontaB), po kodzie tytułu wpłaty
    /// </summary>
    [InitDb]
    public class XSlUSKontaB
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static DataSet DajWszystko(DataSet ds)
        {
            // NrBanku and SyWaluty are not selected here; only DajObiektDlaTytKonta reads them.
            baza.PolDajDS_DA("select NrUS, KodTytuluKonta, NrKonta, Opis, Oper, DataCzas from XSlUSKontaB order by NrUS, KodTytuluKonta", "XSlUSKontaB", ds);
            return ds;
        }

        public string nrUS;
        public string kodTytuluKonta;
        public string nrKonta;
        public string nrBanku;
        public string syWaluty;
        public string opis;

        /// <summary>Tytuły kont urzędu do tabeli "XSlUSKontaB_TytulyKonta" zbioru: KodTytuluKonta</summary>
        public static DataSet DajKodTytKontaDlaUS(string nrUS, DataSet ds)
        {
            // Rows go into the separate table name XSlUSKontaB_TytulyKonta, so they can share a
            // DataSet with the XSlUSKontaB table filled by DajWszystko.
            return baza.PolDajDS_DA("select KodTytuluKonta from XSlUSKontaB where NrUS = @0 order by KodTytuluKonta", "XSlUSKontaB_TytulyKonta", ds, Par.T(nrUS));
        }

        /// <summary>Konto urzędu dla tytułu albo null</summary>
        public static XSlUSKontaB DajObiektDlaTytKonta(string kodTytuluKonta, string nrUS)
        {
            // The title code is @0 and the office number @1, in the same order as the method's
            // arguments.
            DataTable dt = baza.PolDajDT_DA("select NrUS, KodTytuluKonta, NrKonta, NrBanku, SyWaluty, Opis from XSlUSKontaB where KodTytuluKonta = @0 and NrUS = @1",
                Par.L(Par.T(kodTytuluKonta), Par.T(nrUS)));
            // If several rows match, only the first is used.
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            return new XSlUSKontaB
            {
                nrUS = Kol.T(dr, "NrUS"), kodTytuluKonta = Kol.T(dr, "KodTytuluKonta"), nrKonta = Kol.T(dr, "NrKonta"), nrBanku = Kol.T(dr, "NrBanku"),
                syWaluty = Kol.T(dr, "SyWaluty"), opis = Kol.T(dr, "Opis")
            };
        }
    }
}
