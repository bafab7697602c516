/*
 * Holds one year's KŚT group from table AMSKRST. The static DajWszystko loads a year into a
 * DataSet, and Dopisz, Modyfikuj and Usun write one instance back. Every database call uses the
 * static baza, which SetBaza must set first. Parametry supplies the fields as value, DbType and
 * size triples matching placeholders @0 to @4.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Amor
{
    /// <summary>
    /// Grupa Klasyfikacji Środków Trwałych (KŚT, tabela AMSKRST), słownik prowadzony na rok
    /// </summary>
    [InitDb]
    public class AMSKRST
    {
        /// <summary>
        /// One connection shared by all instances; it stays null until SetBaza is called.
        /// </summary>
        static DostepBd baza;

        public int rok;
        /// <summary>Symbol KŚT</summary>
        public int krst;
        public string nazwa;
        public string oper;
        public DateTime? dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public AMSKRST(int rok, int krst, string nazwa)
        {
            this.rok = rok;
            this.krst = krst;
            this.nazwa = nazwa;
        }

        /// <summary>
        /// Convert.ToInt32 throws when Rok or KRST is null. A null name becomes an empty string,
        /// and a null Oper stays null.
        /// </summary>
        public AMSKRST(DataRow r) : this(Convert.ToInt32(r["Rok"]), Convert.ToInt32(r["KRST"]), Convert.ToString(r["Nazwa"]))
        {
            oper = r["Oper"] as string;
            dataCzas = AMUsuniete.Data(r["DataCzas"]);
        }

        /// <summary>Wczytuje grupy KŚT roku do tabeli AMSKRST zbioru danych</summary>
        public static void DajWszystko(int rok, DataSet ds)
        {
            baza.PolDajDS_DA("select Rok, KRST, Nazwa, Oper, DataCzas from AMSKRST where Rok=@0 order by KRST",
                "AMSKRST", ds, rok, DbType.Int32, 4);
        }

        public void Dopisz()
        {
            baza.PolBezW("insert into AMSKRST (Rok, KRST, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4)", Parametry());
        }

        public void Modyfikuj()
        {
            // Year and symbol select the row and cannot be changed here. When no row matches, zero
            // affected rows raises the exception.
            if (baza.PolBezW("update AMSKRST set Nazwa=@2, Oper=@3, DataCzas=@4 where Rok=@0 and KRST=@1", Parametry()) == 0)
                throw new InvalidOperationException("Nie ma KŚT " + krst + " w roku " + rok);
        }

        /// <summary>Usuwa grupę KŚT, zapisując kto (oper) i kiedy (dataCzas) ją usunął; false, gdy jej nie było</summary>
        public bool Usun()
        {
            // Year and symbol joined by a slash form the key text: rok 3 and krst 101 give
            // "3/101".
            return AMUsuniete.Usun(baza, "AMSKRST", rok + "/" + krst, nazwa, oper, dataCzas,
                "delete from AMSKRST where Rok=@0 and KRST=@1", Parametry());
        }

        object[] Parametry()
        {
            // Triple i feeds @i. The symbol is sent as a four-byte Int32, and the name may hold up
            // to 200 characters.
            return new object[] { rok, DbType.Int32, 4, krst, DbType.Int32, 4, nazwa, DbType.AnsiString, 200,
                oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8 };
        }
    }
}
