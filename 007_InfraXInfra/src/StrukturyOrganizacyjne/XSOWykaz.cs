/*
 * Maps three related tables with static data access: XSOWykaz for models of a period, XSOUser for
 * modules using a model, and XSODef for a model's segments ordered by level Lp. Each class
 * receives its DostepBd and Uprawnienia through its static setters, which must be called before
 * any query runs. The current login is written as Oper on every insert and update. Numbers are
 * allocated as max plus one within the key, and deleting a model cascades to its segments and
 * users inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Model (definicja) struktury organizacyjnej okresu (tabela XSOWykaz): numer, nazwa, opis, status
    /// (A aktywny, Z zamknięty); moduły, które go używają: XSOUser; jego segmenty: XSODef
    /// </summary>
    [InitDb, InitUpr]
    public class XSOWykaz
    {
        /// <summary>
        /// Shared static state for every XSOWykaz instance, set through SetBaza and SetUprawnienia.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? nrDef;
        public int? okresO;
        public string nazwa;
        public string opis;
        /// <summary>
        /// New models start as active ('A'). The other status used in the code is 'Z' for closed.
        /// </summary>
        public char? status = 'A';
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Modele okresu ze statusem słownie</summary>
        public static DataSet DajWszystkoStatusSlownie(int okresO, DataSet ds)
        {
            // The StatusSlownie column turns 'A' and 'Z' into words and gives an empty string for
            // any other value.
            baza.PolDajDS_DA("select NrDef, OkresO, Nazwa, Opis, Status, case Status when 'A' then 'Aktywny' when 'Z' then 'Zamknięty' else '' end StatusSlownie, Oper, DataCzas from XSOWykaz where OkresO = @0 order by NrDef", "XSOWykaz", ds, Par.I(okresO));
            return ds;
        }

        /// <summary>Numery modeli modułu w okresie, które mają wszystkie podane segmenty</summary>
        public static int[] DajNumeryDefinicjiDlaModeliZSegmentami(int okresO, string modul, params string[] symboleSegmentow)
        {
            // Reads the NrDef and SySlow pairs only for models that the given module uses in the
            // period.
            DataTable dt = baza.PolDajDT_DA("select d.NrDef, d.SySlow from XSODef d join XSOUser u on u.NrDef = d.NrDef and u.OkresO = d.OkresO where d.OkresO = @0 and u.SymbolModulu = @1",
                Par.L(Par.I(okresO), Par.T(modul)));
            // Keeps the models that have every requested symbol. For example, rows (1,A), (1,B)
            // and (2,A) with symbols A and B give [1]. With no symbols at all, every model of the
            // module that has at least one segment qualifies.
            return dt.Rows.Cast<DataRow>().GroupBy(r => Convert.ToInt32(r["NrDef"]))
                .Where(g => symboleSegmentow.All(s => g.Any(r => r["SySlow"].ToString() == s)))
                .Select(g => g.Key).OrderBy(n => n).ToArray();
        }

        object[] Wartosci() => Par.L(Par.I(nrDef), Par.I(okresO), Par.T(nazwa), Par.T(opis), Par.C(status), Par.T(upr.Login));

        /// <summary>Następny numer modelu w okresie</summary>
        public static int DajNastepnyNumer(int okresO)
        {
            // Takes the highest NrDef in the period plus one. For example, an existing maximum of
            // 4 gives 5.
            return baza.PolDajInt("select max(NrDef) from XSOWykaz where OkresO = @0", Par.I(okresO)) + 1;
        }

        /// <summary>Dopisuje model; bez numeru dostaje następny numer okresu</summary>
        public bool Dopisz()
        {
            // A number already supplied by the caller, such as the one set in FrmXSOWykazD, is
            // kept. Only a missing number is allocated here.
            if (nrDef == null) nrDef = DajNastepnyNumer(okresO.Value);
            baza.PolBezW("insert into XSOWykaz(NrDef, OkresO, Nazwa, Opis, Status, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, GetDate())", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // Only the name, description, status and audit columns change, because the key is used
            // only in the where clause.
            baza.PolBezW("update XSOWykaz set Nazwa=@2, Opis=@3, Status=@4, Oper=@5, DataCzas=GetDate() where NrDef=@0 and OkresO=@1", Wartosci());
            return true;
        }

        /// <summary>Usuwa model razem z jego segmentami i modułami, które go używają</summary>
        public bool Usun()
        {
            object[] klucz = Par.L(Par.I(nrDef), Par.I(okresO));
            // trans records whether this call opened the transaction, and only then does it commit
            // or roll back and close the connection here.
            bool trans = baza.OtworzTransakcje();
            try
            {
                // Segments and users are deleted before the model row, so no XSODef or XSOUser row
                // is left pointing at a deleted model.
                baza.PolBezW("delete from XSODef where NrDef = @0 and OkresO = @1", klucz);
                baza.PolBezW("delete from XSOUser where NrDef = @0 and OkresO = @1", klucz);
                baza.PolBezW("delete from XSOWykaz where NrDef = @0 and OkresO = @1", klucz);
                if (trans) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (trans) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                // After a rollback the original exception is rethrown unchanged.
                throw;
            }
            return true;
        }

        public static XSOWykaz DataRow2XSOWykaz(DataRow dr)
        {
            return new XSOWykaz
            {
                nrDef = Kol.I(dr, "NrDef"), okresO = Kol.I(dr, "OkresO"), nazwa = Kol.T(dr, "Nazwa"), opis = Kol.T(dr, "Opis"),
                status = Kol.C(dr, "Status"), oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }
    }

    /// <summary>Moduł używający modelu struktury organizacyjnej (tabela XSOUser)</summary>
    [InitDb, InitUpr]
    public class XSOUser
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? nrDef;
        public int? okresO;
        public string symbolModulu;

        public static DataSet DajModulyModelu(int nrDef, int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select u.NrDef, u.OkresO, u.SymbolModulu, m.Nazwa, u.Oper, u.DataCzas from XSOUser u left outer join XModuly m on m.SymbolModulu = u.SymbolModulu where u.NrDef = @0 and u.OkresO = @1 order by u.SymbolModulu", "XSOUser", ds, Par.L(Par.I(nrDef), Par.I(okresO)));
            return ds;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSOUser(NrDef, OkresO, SymbolModulu, Oper, DataCzas) values (@0, @1, @2, @3, GetDate())", Par.L(Par.I(nrDef), Par.I(okresO), Par.T(symbolModulu), Par.T(upr.Login)));
            return true;
        }
    }

    /// <summary>Segment modelu struktury organizacyjnej (tabela XSODef): słownik segmentu na kolejnym poziomie</summary>
    [InitDb, InitUpr]
    public class XSODef
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public int? nrDef;
        public int? okresO;
        public int? lp;
        public string sySlow;

        public static DataSet DajSegmentyModelu(int nrDef, int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select d.NrDef, d.OkresO, d.Lp, d.SySlow, n.NzSlow, d.Oper, d.DataCzas from XSODef d left outer join XNagObEw n on n.SySlow = d.SySlow where d.NrDef = @0 and d.OkresO = @1 order by d.Lp", "XSODef", ds, Par.L(Par.I(nrDef), Par.I(okresO)));
            return ds;
        }

        /// <summary>Dopisuje segment na następnym poziomie modelu</summary>
        public bool Dopisz()
        {
            // The new segment takes the next level after the model's highest Lp. For example,
            // levels 1 and 2 give 3. The computed lp stays on the object.
            lp = baza.PolDajInt("select max(Lp) from XSODef where NrDef = @0 and OkresO = @1", Par.L(Par.I(nrDef), Par.I(okresO))) + 1;
            baza.PolBezW("insert into XSODef(NrDef, OkresO, Lp, SySlow, Oper, DataCzas) values (@0, @1, @2, @3, @4, GetDate())", Par.L(Par.I(nrDef), Par.I(okresO), Par.I(lp), Par.T(sySlow), Par.T(upr.Login)));
            return true;
        }

        public bool Usun()
        {
            // The level Lp is part of the key, so only that one segment is deleted and the other
            // levels keep their numbers.
            baza.PolBezW("delete from XSODef where NrDef = @0 and OkresO = @1 and Lp = @2", Par.L(Par.I(nrDef), Par.I(okresO), Par.I(lp)));
            return true;
        }

        public static XSODef DataRow2XSODef(DataRow dr) => new XSODef { nrDef = Kol.I(dr, "NrDef"), okresO = Kol.I(dr, "OkresO"), lp = Kol.I(dr, "Lp"), sySlow = Kol.T(dr, "SySlow") };
    }
}
