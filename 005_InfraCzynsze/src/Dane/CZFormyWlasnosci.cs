/*
 * Reads and writes rows of table CZFormyWlasnosci. The static readers run the shared select in
 * Pola through the static DostepBd, and DataRow2CZFormyWlasnosci turns a row into an object.
 * Dopisz, Modyfikuj and Usun write the object's own fields back by KodFormy. SetBaza and
 * SetUprawnienia must run before any other member, because every query uses baza and every write
 * stamps upr.Login.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Forma własności lokalu (tabela CZFormyWlasnosci), klucz: kod formy
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZFormyWlasnosci
    {
        /// <summary>
        /// Shared by all instances and every static reader; stays unset until SetBaza is called.
        /// </summary>
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kodFormy = "";
        public string nazwaFormy = "";
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// One column list for every read, so DataRow2CZFormyWlasnosci always finds the same four
        /// columns whichever query filled the row.
        /// </summary>
        const string Pola = "select KodFormy, NazwaFormy, Oper, DataCzas from CZFormyWlasnosci";

        /// <summary>Wszystkie formy własności (tabela CZFormyWlasnosci zbioru), według kodu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " order by KodFormy", "CZFormyWlasnosci", ds);
        }

        /// <summary>Forma o kodzie; null, gdy jej nie ma</summary>
        public static CZFormyWlasnosci DajObiekt(string kodFormy)
        {
            // Parameters bind by position: @0 takes the first value passed to CZPola.Par.
            DataTable dt = baza.PolDajDT_DA(Pola + " where KodFormy=@0", CZPola.Par(kodFormy));
            // Only the first row is used; with KodFormy as the key at most one row can match.
            return dt.Rows.Count == 0 ? null : DataRow2CZFormyWlasnosci(dt.Rows[0]);
        }

        public static CZFormyWlasnosci DataRow2CZFormyWlasnosci(DataRow dr)
        {
            return new CZFormyWlasnosci
            {
                kodFormy = CZPola.Str(dr, "KodFormy"),
                nazwaFormy = CZPola.Str(dr, "NazwaFormy"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        public void Dopisz()
        {
            // Operator and time are set on the object before the insert, so after Dopisz the
            // object holds exactly what was stored.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            baza.PolBezW("insert into CZFormyWlasnosci (KodFormy, NazwaFormy, Oper, DataCzas) values (@0, @1, @2, @3)",
                CZPola.Par(kodFormy, nazwaFormy, oper, dataCzas.Value));
        }

        public void Modyfikuj()
        {
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // KodFormy is only the filter and is never changed here; a code that is not in the
            // table matches no rows.
            baza.PolBezW("update CZFormyWlasnosci set NazwaFormy=@1, Oper=@2, DataCzas=@3 where KodFormy=@0",
                CZPola.Par(kodFormy, nazwaFormy, oper, dataCzas.Value));
        }

        /// <summary>Usuwa formę; forma przypisana lokatorom zostaje (wyjątek)</summary>
        public void Usun()
        {
            // Any lokator still using the code stops the method before the delete, so the delete
            // only runs when the count is zero.
            if (baza.PolDajInt("select count(*) from CZLokatorzy where KodFormy=@0", CZPola.Par(kodFormy)) > 0)
                throw new InvalidOperationException("Forma własności " + kodFormy + " jest przypisana lokatorom");
            baza.PolBezW("delete from CZFormyWlasnosci where KodFormy=@0", CZPola.Par(kodFormy));
        }
    }
}
