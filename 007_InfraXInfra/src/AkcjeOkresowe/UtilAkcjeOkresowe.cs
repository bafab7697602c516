/*
 * Maps rows of table UtilAkcjeOkresowe to objects and back. DajWszystko fills a DataSet table
 * sorted by Kod, and DataRow2UtilAkcjeOkresowe turns one of its rows into an object. Dopisz and
 * Modyfikuj write an object's fields. SetBaza must run before any database method, because all of
 * them use the one shared static connection.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra.AkcjeOkresowe
{
    /// <summary>Akcja okresowa (tabela UtilAkcjeOkresowe): kod, nazwa, co ile dni, ostatnie uruchomienie, czy aktywna</summary>
    [InitDb]
    public class UtilAkcjeOkresowe
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string kod;
        public string nazwa;
        public int dniPomiedzy;
        public DateTime? ostatnieUruchomienie;
        public bool aktywna;
        public string oper;
        public DateTime? dataCzas;

        public UtilAkcjeOkresowe() { }

        public UtilAkcjeOkresowe(string kod, string nazwa, int dniPomiedzy, DateTime? ostatnieUruchomienie, bool aktywna, string oper, DateTime? dataCzas)
        {
            this.kod = kod;
            this.nazwa = nazwa;
            this.dniPomiedzy = dniPomiedzy;
            this.ostatnieUruchomienie = ostatnieUruchomienie;
            this.aktywna = aktywna;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select Kod, Nazwa, DniPomiedzy, OstatnieUruchomienie, Aktywna, Oper, DataCzas from UtilAkcjeOkresowe order by Kod", "UtilAkcjeOkresowe", ds);
            return ds;
        }

        object[] Wartosci() => Par.L(Par.T(kod), Par.T(nazwa), Par.I(dniPomiedzy), Par.Dt(ostatnieUruchomienie), Par.B(aktywna), Par.T(oper), Par.Dt(dataCzas));

        public bool Dopisz()
        {
            baza.PolBezW("insert into UtilAkcjeOkresowe(Kod, Nazwa, DniPomiedzy, OstatnieUruchomienie, Aktywna, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)", Wartosci());
            return true;
        }

        public bool Modyfikuj()
        {
            // Kod (@0) appears only in the where clause, so this finds the row by its code and
            // never changes the code of an existing action.
            baza.PolBezW("update UtilAkcjeOkresowe set Nazwa=@1, DniPomiedzy=@2, OstatnieUruchomienie=@3, Aktywna=@4, Oper=@5, DataCzas=@6 where Kod=@0", Wartosci());
            return true;
        }

        public static UtilAkcjeOkresowe DataRow2UtilAkcjeOkresowe(DataRow dr)
        {
            // A null DniPomiedzy becomes 0 and a null Aktywna becomes false, while null dates stay
            // null.
            return new UtilAkcjeOkresowe(Kol.T(dr, "Kod"), Kol.T(dr, "Nazwa"), Kol.I(dr, "DniPomiedzy") ?? 0, Kol.Dt(dr, "OstatnieUruchomienie"),
                Kol.B(dr, "Aktywna") ?? false, Kol.T(dr, "Oper"), Kol.Dt(dr, "DataCzas"));
        }
    }
}
