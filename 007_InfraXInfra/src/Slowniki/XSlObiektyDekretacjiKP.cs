/*
 * Reads and appends rows of XSlObiektyDekretacjiKP, which link a payroll posting object to a
 * ledger account within one period (OkresO). Every method uses the static baza, so SetBaza must
 * run before any call. DajWszystkoOkresO fills a DataSet table, DataRow2XSlObiektyDekretacjiKP
 * turns one row into an object, and Dopisz inserts an object's fields.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>Wiązanie księgi: obiekt dekretacji płac (KP) i konto, na które go księgować (tabela XSlObiektyDekretacjiKP), w okresie</summary>
    [InitDb]
    public class XSlObiektyDekretacjiKP
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int? okresO;
        public string syObiektu;
        public string konto;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekty okresu do pierwszej tabeli zbioru</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Parameters are passed as value, DbType, size triples. OkresO goes as a two-byte
            // Int16, so the period number must fit that range.
            return baza.PolDajDS_DA("select OkresO, SyObiektu, Konto, Oper, DataCzas from XSlObiektyDekretacjiKP where OkresO=@0 order by SyObiektu", "XSlObiektyDekretacjiKP", ds, okresO, DbType.Int16, 2);
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XSlObiektyDekretacjiKP (OkresO, SyObiektu, Konto, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                okresO, DbType.Int16, 2, syObiektu, DbType.AnsiString, 0, konto, DbType.AnsiString, 0, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static XSlObiektyDekretacjiKP DataRow2XSlObiektyDekretacjiKP(DataRow dr)
        {
            XSlObiektyDekretacjiKP x = new XSlObiektyDekretacjiKP();
            // A NULL OkresO leaves okresO null. SyObiektu is read without a NULL check, so a NULL
            // there becomes an empty string rather than null.
            if (!dr.IsNull("OkresO")) x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.syObiektu = dr["SyObiektu"].ToString();
            x.konto = dr.IsNull("Konto") ? null : dr["Konto"].ToString();
            x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
            if (!dr.IsNull("DataCzas")) x.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return x;
        }
    }
}
