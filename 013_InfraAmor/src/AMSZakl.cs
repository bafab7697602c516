/*
 * Holds one year's plant (zakład) from table AMSZakl. The static DajWszystko loads a year into a
 * DataSet, and Dopisz, Modyfikuj and Usun write one instance back. The static baza carries every
 * call, so SetBaza comes first. Parametry returns the value, DbType and size triples that fill
 * placeholders @0 to @4 in each statement.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.Amor
{
    /// <summary>
    /// Zakład (tabela AMSZakl), słownik prowadzony na rok
    /// </summary>
    [InitDb]
    public class AMSZakl
    {
        /// <summary>
        /// Shared by every instance; any database call before SetBaza meets a null connection.
        /// </summary>
        static DostepBd baza;

        public int rok;
        /// <summary>Symbol zakładu</summary>
        public string zaklad;
        public string nazwa;
        public string oper;
        public DateTime? dataCzas;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public AMSZakl(int rok, string zaklad, string nazwa)
        {
            this.rok = rok;
            this.zaklad = zaklad;
            this.nazwa = nazwa;
        }

        /// <summary>
        /// Convert.ToInt32 throws on a null Rok, and null texts become empty strings. A null Oper
        /// stays null because of the `as string` cast.
        /// </summary>
        public AMSZakl(DataRow r) : this(Convert.ToInt32(r["Rok"]), Convert.ToString(r["Zaklad"]), Convert.ToString(r["Nazwa"]))
        {
            oper = r["Oper"] as string;
            dataCzas = AMUsuniete.Data(r["DataCzas"]);
        }

        /// <summary>Wczytuje zakłady roku do tabeli AMSZakl zbioru danych</summary>
        public static void DajWszystko(int rok, DataSet ds)
        {
            baza.PolDajDS_DA("select Rok, Zaklad, Nazwa, Oper, DataCzas from AMSZakl where Rok=@0 order by Zaklad",
                "AMSZakl", ds, rok, DbType.Int32, 4);
        }

        public void Dopisz()
        {
            baza.PolBezW("insert into AMSZakl (Rok, Zaklad, Nazwa, Oper, DataCzas) values (@0, @1, @2, @3, @4)", Parametry());
        }

        public void Modyfikuj()
        {
            // Only the name and stamp are updated, because year and symbol form the where key.
            // Zero affected rows raises the exception.
            if (baza.PolBezW("update AMSZakl set Nazwa=@2, Oper=@3, DataCzas=@4 where Rok=@0 and Zaklad=@1", Parametry()) == 0)
                throw new InvalidOperationException("Nie ma zakładu " + zaklad + " w roku " + rok);
        }

        /// <summary>Usuwa zakład, zapisując kto (oper) i kiedy (dataCzas) go usunął; false, gdy go nie było</summary>
        public bool Usun()
        {
            // The key text joins year and plant symbol with a slash: rok 3 and zakład Z1 give
            // "3/Z1".
            return AMUsuniete.Usun(baza, "AMSZakl", rok + "/" + zaklad, nazwa, oper, dataCzas,
                "delete from AMSZakl where Rok=@0 and Zaklad=@1", Parametry());
        }

        object[] Parametry()
        {
            // Triple i fills @i. The sizes 10 and 100 bound the symbol and the name.
            return new object[] { rok, DbType.Int32, 4, zaklad, DbType.AnsiString, 10, nazwa, DbType.AnsiString, 100,
                oper, DbType.AnsiString, 10, dataCzas, DbType.DateTime, 8 };
        }
    }
}
