/*
 * Reads global parameter rows from the HBParGlob table for one period (okresO), either as a whole
 * table loaded into a caller's DataSet or as the text of a single parameter. Every method uses the
 * static baza set by SetBaza, so SetBaza must be called first.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using Infra.Bezpieczenstwo;

namespace Infra.NFK.Przelewy
{
    public partial class HBParGlob
    {
        /// <summary>
        /// Zwraca utworzony zestaw danych z tabeli XParGlob bez relacji.
        /// </summary>
        /// <param name="ds">Uchwyt zestawu danych</param>
        /// <returns>Utworzony zestaw danych</returns>
        public static DataSet DajWszystkoJakoXParGlob(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select * from HBParGlob where okreso = @0", "XParGlob", ds, okresO, DbType.Int16, 2);
            // Keying on OkresO and SyParam lets callers use Rows.Find with that pair, and setting
            // the key fails if the loaded rows repeat a pair.
            ds.Tables["XParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["XParGlob"].Columns["OkresO"], ds.Tables["XParGlob"].Columns["SyParam"] };
            return ds;
        }

        /// <summary>
        /// Zwraca wartość parametru (jako tekst).
        /// </summary>
        /// <param name="okresO">Okres</param>
        /// <param name="syParam">Symbol parametru</param>
        public static string DajWartosc(int okresO, string syParam)
        {
            string sql = @"SELECT	TekstParam
            FROM	HBParGlob
            WHERE	OkresO = @0
	        AND	SyParam = @1";
            string wartosc = null;
            // syParam must not be null, since its length sizes the ANSI string parameter.
            using (IDataReader rdr = baza.PolDajDataReader(sql, okresO, DbType.Int16, 2, syParam, DbType.AnsiString, syParam.Length))
            {
                // Only the first row is read, and both no row and a NULL TekstParam give null.
                if (rdr.Read())
                    if (!rdr.IsDBNull(0))
                        wartosc = rdr.GetString(0);
            }
            return wartosc;
        }

        public static DataSet DajWszystko(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("select okresO, syParam, typ, naParam, syGrupy, naGrupy, tekstParam, dodOpisParam, tabelaListaWartosci, status, aktywna, oper, dataCzas from HBParGlob where okreso=@0", "HBParGlob", ds, okresO, DbType.Int16, 2);
            // The columns come back as okresO and syParam, but the key still finds them because
            // DataTable column lookup by name ignores case when the name is unambiguous.
            ds.Tables["HBParGlob"].PrimaryKey = new DataColumn[] { ds.Tables["HBParGlob"].Columns["OkresO"], ds.Tables["HBParGlob"].Columns["SyParam"] };
            return ds;
        }

    }
}
