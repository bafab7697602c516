/*
 * Reads one calendar's yearly working-time norm by calendar number and year through the shared
 * database handle, which SetBaza must set before DajObiekt runs. The first matching row is copied
 * field by field, with nulls kept as nulls.
 */
using System;
using System.Data;
using Infra.Bazy;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Norma czasu pracy kalendarza w roku (tabela KPKalenNorRok)
    /// </summary>
    [Formy.InitDb]
    public class KPKalenNorRok
    {
        public Nullable<Int32> nrKal;
        public Nullable<Int32> rok;
        public Nullable<Decimal> godzNom;
        public Nullable<Int32> dniNom;
        public String oper;
        public Nullable<DateTime> dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public static KPKalenNorRok DajObiekt(Nullable<Int32> nrKal, Nullable<Int32> rok)
        {
            // Parameters go as value, DbType, size triples bound to @0 and @1. A null key is sent
            // as DBNull, and since SQL's '=' never matches NULL, the lookup then finds no row and
            // returns null.
            DataTable dt = baza.PolDajDT_DA("select NrKal, Rok, GodzNom, DniNom, Oper, DataCzas from KPKalenNorRok where NrKal=@0 and Rok=@1",
                (object)nrKal ?? DBNull.Value, DbType.Int32, 4, (object)rok ?? DBNull.Value, DbType.Int16, 2);
            if (dt.Rows.Count == 0) return null;
            DataRow dr = dt.Rows[0];
            KPKalenNorRok x = new KPKalenNorRok();
            x.nrKal = dr.IsNull("NrKal") ? (int?)null : Convert.ToInt32(dr["NrKal"]);
            x.rok = dr.IsNull("Rok") ? (int?)null : Convert.ToInt32(dr["Rok"]);
            x.godzNom = dr.IsNull("GodzNom") ? (decimal?)null : Convert.ToDecimal(dr["GodzNom"]);
            x.dniNom = dr.IsNull("DniNom") ? (int?)null : Convert.ToInt32(dr["DniNom"]);
            x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
            x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]);
            return x;
        }
    }
}
