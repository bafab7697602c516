/*
 * Holds one year's WNP kind from table AMRodzWNP. The static DajWszystko fills a DataSet, while
 * Dopisz, Modyfikuj and Usun write one instance back. All database calls go through the static
 * baza, so SetBaza must run before any of them. Parametry lists the fields as value, DbType and
 * size triples in the order of placeholders @0 to @4 used by every statement.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Amor
{
    /// <summary>
    /// Rodzaj wartości niematerialnych i prawnych (tabela AMRodzWNP), słownik prowadzony na rok
    /// </summary>
    [InitDb]
    public class AMRodzWNP
    {
        /// <summary>
        /// Shared by all instances and null until SetBaza, so a database call made earlier throws
        /// NullReferenceException.
        /// </summary>
        static DostepBd baza;

        public int rok;
        /// <summary>Symbol rodzaju</summary>
        public string rodzWNP;
        public string nazwa;
        public string oper;
        public DateTime? dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public AMRodzWNP(int rok, string rodzWNP, string nazwa)
        {
            this.rok = rok;
            this.rodzWNP = rodzWNP;
            this.nazwa = nazwa;
        }

        /// <summary>
        /// Convert.ToInt32 throws on a null Rok, and Convert.ToString turns a null text into an
        /// empty string. The `as string` cast leaves a null Oper as null.
        /// </summary>
        public AMRodzWNP(DataRow r) : this(Convert.ToInt32(r["Rok"]), Convert.ToString(r["RodzWNP"]), Convert.ToString(r["Nazwa"]))
        {
            oper = r["Oper"] as string;
            dataCzas = AMUsuniete.Data(r["DataCzas"]);
        }

        /// <summary>Wczytuje rodzaje roku do tabeli AMRodzWNP zbioru danych</summary>
        public static void DajWszystko(int rok, DataSet ds)
        {
            baza.PolDajDS_DA("select Rok, RodzWNP, Nazwa, Oper, DataCzas from AMRodzWNP where Rok=@0 order by RodzWNP",
                "AMRodzWNP", ds, rok, DbType.Int32, 4);
        }

        public void Dopisz()
        {
            baza.PolBezW("insert into AMRodzWNP (Rok, RodzWNP, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4)", Parametry());
        }

        public void Modyfikuj()
        {
            // Rok and RodzWNP form the key in the where clause, so only the name and the stamp can
            // change. Zero affected rows means no record has that key.
            if (baza.PolBezW("update AMRodzWNP set Nazwa=@2, Oper=@3, DataCzas=@4 where Rok=@0 and RodzWNP=@1", Parametry()) == 0)
                throw new InvalidOperationException("Nie ma rodzaju WNP " + rodzWNP + " w roku " + rok);
        }

        /// <summary>Usuwa rodzaj, zapisując kto (oper) i kiedy (dataCzas) go usunął; false, gdy go nie było</summary>
        public bool Usun()
        {
            // The key text joins year and symbol with a slash: rok 3 and symbol A give "3/A".
            return AMUsuniete.Usun(baza, "AMRodzWNP", rok + "/" + rodzWNP, nazwa, oper, dataCzas,
                "delete from AMRodzWNP where Rok=@0 and RodzWNP=@1", Parametry());
        }

        object[] Parametry()
        {
            // The i-th triple feeds placeholder @i. The delete statement uses only @0 and @1, but
            // it receives all five.
            return new object[] { rok, DbType.Int32, 4, rodzWNP, DbType.AnsiString, 10, nazwa, DbType.AnsiString, 100,
                oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8 };
        }
    }
}
