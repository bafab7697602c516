/*
 * Reads and inserts foreign-language names of XSlAnal objects in the XSlAnalJez table. Each
 * parameter is passed to the static baza as a triple of value, DbType and size, and SetBaza must
 * set baza first. DataRow2XSlAnalJez turns a loaded row back into an object.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Nazwa obiektu własnej analityki (XSlAnal) w języku obcym (tabela XSlAnalJez): okres, słownik, obiekt, język, nazwa</summary>
    [InitDb]
    public class XSlAnalJez
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string sySlow;
        public string syAnal;
        public string syJezyka;
        public string nazwaJez;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Nazwy obcojęzyczne okresu do tabeli XSlAnalJez zbioru</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            return baza.PolDajDS_DA("select OkresO, SySlow, SyAnal, SyJezyka, NazwaJez, Oper, DataCzas from XSlAnalJez where OkresO=@0", "XSlAnalJez", ds, okresO, DbType.Int16, 2);
        }

        public bool Dopisz()
        {
            // Only NazwaJez is sent as DbType.String, which carries Unicode text, while the
            // symbols and Oper go as AnsiString. Oper and DataCzas are written exactly as set on
            // the object, with no fallback to the login or the clock.
            baza.PolBezW("insert into XSlAnalJez (OkresO, SySlow, SyAnal, SyJezyka, NazwaJez, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6)",
                okresO, DbType.Int16, 2, sySlow, DbType.AnsiString, 0, syAnal, DbType.AnsiString, 0, syJezyka, DbType.AnsiString, 0,
                nazwaJez, DbType.String, 0, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static XSlAnalJez DataRow2XSlAnalJez(DataRow dr)
        {
            XSlAnalJez x = new XSlAnalJez();
            if (!dr.IsNull("OkresO")) x.okresO = Convert.ToInt32(dr["OkresO"]);
            // The key columns are read with ToString, so a database null comes back as an empty
            // string, whereas NazwaJez and Oper keep null.
            x.sySlow = dr["SySlow"].ToString();
            x.syAnal = dr["SyAnal"].ToString();
            x.syJezyka = dr["SyJezyka"].ToString();
            x.nazwaJez = dr.IsNull("NazwaJez") ? null : dr["NazwaJez"].ToString();
            x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
            if (!dr.IsNull("DataCzas")) x.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return x;
        }
    }
}
