/*
 * Manages module auxiliary dictionaries in two tables. XSlowPom holds each dictionary's code and
 * name per module, and XSlowPomPozycje holds its entries, tied by Modul plus KodSlownika equal to
 * the dictionary's Kod. Both classes list by module, insert, update the name and delete, stamping
 * Oper with upr.Login and DataCzas with server time. Deleting a dictionary first removes its
 * entries within one transaction. Each class has its own static baza and upr, so SetBaza and
 * SetUprawnienia must run for both.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Słownik pomocniczy modułu (tabela XSlowPom): kod i nazwa słownika</summary>
    [InitDb, InitUpr]
    public class XSlowPom
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string modul;
        public string kod;
        public string nazwa;
        public string oper;
        public DateTime? dataCzas;

        public static DataSet DajWszystkoDlaModulu(string modul, DataSet ds)
        {
            baza.PolDajDS_DA("select Modul, Kod, Nazwa, Oper, DataCzas from XSlowPom where Modul = @0 order by Kod", "XSlowPom", ds, Par.T(modul));
            return ds;
        }

        public static bool CzyIstnieje(string modul, string kod)
        {
            // A dictionary is identified by Modul and Kod together, so the same Kod may exist
            // under another module.
            return baza.PolDajInt("select count(*) from XSlowPom where Modul = @0 and Kod = @1", Par.L(Par.T(modul), Par.T(kod))) > 0;
        }

        public static XSlowPom DajObiekt(string modul, string kod)
        {
            DataTable dt = baza.PolDajDT_DA("select Modul, Kod, Nazwa, Oper, DataCzas from XSlowPom where Modul = @0 and Kod = @1", Par.L(Par.T(modul), Par.T(kod)));
            return dt.Rows.Count > 0 ? DataRow2XSlowPom(dt.Rows[0]) : null;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlowPom(Modul, Kod, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", Par.L(Par.T(modul), Par.T(kod), Par.T(nazwa), Par.T(upr.Login)));
            return true;
        }

        public bool Modyfikuj()
        {
            // Modul and Kod appear only in the WHERE clause, so only Nazwa and the stamp change.
            baza.PolBezW("update XSlowPom set Nazwa=@2, Oper=@3, DataCzas=GetDate() where Modul=@0 and Kod=@1", Par.L(Par.T(modul), Par.T(kod), Par.T(nazwa), Par.T(upr.Login)));
            return true;
        }

        /// <summary>Usuwa słownik razem z jego pozycjami</summary>
        public bool Usun()
        {
            // Commit, rollback and closing happen only when OtworzTransakcje returned true;
            // otherwise the transaction and connection are left as they are.
            bool trans = baza.OtworzTransakcje();
            try
            {
                // Entries are deleted before the dictionary, matched by Modul and KodSlownika
                // equal to this Kod, so no entry outlives its dictionary.
                baza.PolBezW("delete from XSlowPomPozycje where Modul = @0 and KodSlownika = @1", Par.L(Par.T(modul), Par.T(kod)));
                baza.PolBezW("delete from XSlowPom where Modul = @0 and Kod = @1", Par.L(Par.T(modul), Par.T(kod)));
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                // The exception is rethrown after the rollback, so a failed delete never returns
                // true.
                throw;
            }
            return true;
        }

        public static XSlowPom DataRow2XSlowPom(DataRow dr)
        {
            return new XSlowPom { modul = Kol.T(dr, "Modul"), kod = Kol.T(dr, "Kod"), nazwa = Kol.T(dr, "Nazwa"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }
    }

    /// <summary>Pozycja słownika pomocniczego (tabela XSlowPomPozycje): kod i nazwa pozycji w słowniku modułu</summary>
    [InitDb, InitUpr]
    public class XSlowPomPozycje
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string modul;
        public string kodSlownika;
        public string kod;
        public string nazwa;
        public string oper;
        public DateTime? dataCzas;

        public static DataSet DajWszystkoDlaModulu(string modul, DataSet ds)
        {
            // Returns the entries of every dictionary in the module, grouped by KodSlownika and
            // then Kod.
            baza.PolDajDS_DA("select Modul, KodSlownika, Kod, Nazwa, Oper, DataCzas from XSlowPomPozycje where Modul = @0 order by KodSlownika, Kod", "XSlowPomPozycje", ds, Par.T(modul));
            return ds;
        }

        object[] Wartosci() => Par.L(Par.T(modul), Par.T(kodSlownika), Par.T(kod), Par.T(nazwa), Par.T(upr.Login));

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlowPomPozycje(Modul, KodSlownika, Kod, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // The three key parts are only matched, so an entry cannot move to another dictionary
            // or code; only Nazwa and the stamp change.
            baza.PolBezW("update XSlowPomPozycje set Nazwa=@3, Oper=@4, DataCzas=GetDate() where Modul=@0 and KodSlownika=@1 and Kod=@2", Wartosci());
            return true;
        }

        public bool Usun()
        {
            baza.PolBezW("delete from XSlowPomPozycje where Modul = @0 and KodSlownika = @1 and Kod = @2", Par.L(Par.T(modul), Par.T(kodSlownika), Par.T(kod)));
            return true;
        }

        public static XSlowPomPozycje DataRow2XSlowPomPozycje(DataRow dr)
        {
            return new XSlowPomPozycje { modul = Kol.T(dr, "Modul"), kodSlownika = Kol.T(dr, "KodSlownika"), kod = Kol.T(dr, "Kod"), nazwa = Kol.T(dr, "Nazwa"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas") };
        }
    }
}
