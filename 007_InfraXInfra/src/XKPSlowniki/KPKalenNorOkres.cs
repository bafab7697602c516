/*
 * Holds one row of a calendar's working-time norm for a period and copies a DataRow into it. Every
 * column is read by name, so the row must carry all thirteen columns. A database null becomes a
 * null field rather than a default value. The class has no database access of its own; the caller
 * supplies the row from its own query.
 */
using System;
using System.Data;

namespace Infra.XInfra.XKPSlowniki
{
    /// <summary>
    /// Norma czasu pracy kalendarza w okresie (tabela KPKalenNorOkres): okres normy, jego numer w roku
    /// (okres rozliczeniowy), norma dobowa i godziny rozpoczęcia zmian i pory nocnej (liczby GG.MM)
    /// </summary>
    public class KPKalenNorOkres
    {
        public Nullable<Int32> nrKal;
        public Nullable<DateTime> okresNOd;
        public Nullable<DateTime> okresNDo;
        public Nullable<Int16> okresR;
        public Nullable<Decimal> normaDobowa;
        public Nullable<Decimal> godzNom;
        public Nullable<Int32> dniNom;
        public Nullable<Decimal> gRoz1Zm;
        public Nullable<Decimal> gRoz2Zm;
        public Nullable<Decimal> gRoz3Zm;
        public Nullable<Decimal> gRozNoc;
        public String oper;
        public Nullable<DateTime> dataCzas;

        /// <summary>
        /// Each column follows the same pattern: IsNull picks null, otherwise Convert turns the
        /// stored value into the field's type, so a smallint OkresR or a numeric norm arrives as
        /// short or decimal whatever provider type holds it. A column missing from the row makes
        /// IsNull throw instead of yielding null.
        /// </summary>
        public static KPKalenNorOkres DataRow2KPKalenNorOkres(DataRow dr)
        {
            KPKalenNorOkres x = new KPKalenNorOkres();
            x.nrKal = dr.IsNull("NrKal") ? (int?)null : Convert.ToInt32(dr["NrKal"]);
            x.okresNOd = dr.IsNull("OkresNOd") ? (DateTime?)null : Convert.ToDateTime(dr["OkresNOd"]);
            x.okresNDo = dr.IsNull("OkresNDo") ? (DateTime?)null : Convert.ToDateTime(dr["OkresNDo"]);
            x.okresR = dr.IsNull("OkresR") ? (short?)null : Convert.ToInt16(dr["OkresR"]);
            x.normaDobowa = dr.IsNull("NormaDobowa") ? (decimal?)null : Convert.ToDecimal(dr["NormaDobowa"]);
            x.godzNom = dr.IsNull("GodzNom") ? (decimal?)null : Convert.ToDecimal(dr["GodzNom"]);
            x.dniNom = dr.IsNull("DniNom") ? (int?)null : Convert.ToInt32(dr["DniNom"]);
            x.gRoz1Zm = dr.IsNull("GRoz1Zm") ? (decimal?)null : Convert.ToDecimal(dr["GRoz1Zm"]);
            x.gRoz2Zm = dr.IsNull("GRoz2Zm") ? (decimal?)null : Convert.ToDecimal(dr["GRoz2Zm"]);
            x.gRoz3Zm = dr.IsNull("GRoz3Zm") ? (decimal?)null : Convert.ToDecimal(dr["GRoz3Zm"]);
            x.gRozNoc = dr.IsNull("GRozNoc") ? (decimal?)null : Convert.ToDecimal(dr["GRozNoc"]);
            x.oper = dr.IsNull("Oper") ? null : dr["Oper"].ToString();
            x.dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(dr["DataCzas"]);
            return x;
        }
    }
}
