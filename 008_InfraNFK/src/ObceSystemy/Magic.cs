/*
 * Reads and removes the headers and postings that the MAGIC system prepares for booking in FK,
 * with a row mapper for each table. Both classes use one static DostepBd, which SetBaza must set
 * before any other call. The Daj methods fill a named table of the caller's DataSet. The DataRow2
 * methods turn each row into an object, and that object's Modyfikuj or Usun then works on the
 * database row with the same key. Query parameters are passed as groups of value, DbType and size,
 * matched in order to @0, @1 and so on.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Nagłówek dowodu przygotowanego przez system MAGIC do zaksięgowania w FK (tabela MagicDowNag, kolumny jak FKDowNag,
    /// Oper: operator, dla którego dowód przygotowano); po zaksięgowaniu usuwany
    /// </summary>
    [InitDb]
    public class MagicDowNag
    {
        /// <summary>
        /// Shared by every instance and static method. It stays null until SetBaza runs, and every
        /// query then fails with a NullReferenceException.
        /// </summary>
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public int rok;
        public int mies;
        public string dowodNr;
        public string oper;
        /// <summary>Błąd ostatniej próby zaksięgowania dowodu (kolumna ErrorInfo)</summary>
        public string errorInfo;

        /// <summary>Dowody okresu, do tabeli MagicDowNag zbioru</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Unlike DajDowod, this does not clear the target table first.
            return baza.PolDajDS_DA("select * from MagicDowNag where OkresO=@0 order by Rok, Mies, DowodNr", "MagicDowNag", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>Dowody okresu przygotowane dla operatora, do tabeli MagicDowNag zbioru</summary>
        public static DataSet DajWszystko(string oper, int okresO, DataSet ds)
        {
            // A null operator is sent as an empty string. Its size is raised to 1 so that a
            // parameter size is never 0.
            return baza.PolDajDS_DA("select * from MagicDowNag where OkresO=@0 and Oper=@1 order by Rok, Mies, DowodNr", "MagicDowNag", ds,
                okresO, DbType.Int16, 2, oper ?? "", DbType.AnsiString, Math.Max((oper ?? "").Length, 1));
        }

        public static MagicDowNag DataRow2MagicDowNag(DataRow dr)
        {
            // Oper becomes "" when it is null. ErrorInfo becomes null when the column is missing
            // from the loaded table or when its value is null, so rows read without that column
            // also map.
            return new MagicDowNag
            {
                okresO = Convert.ToInt32(dr["OkresO"]), rok = Convert.ToInt32(dr["Rok"]), mies = Convert.ToInt32(dr["Mies"]),
                dowodNr = dr["DowodNr"].ToString(), oper = dr.IsNull("Oper") ? "" : dr["Oper"].ToString(),
                errorInfo = dr.Table.Columns.Contains("ErrorInfo") && !dr.IsNull("ErrorInfo") ? dr["ErrorInfo"].ToString() : null
            };
        }

        public void Modyfikuj()
        {
            // Writes only ErrorInfo. The row is found by OkresO, Rok, Mies and DowodNr alone, so
            // Oper plays no part in the match. A null errorInfo is stored as DBNull with size 1.
            baza.PolBezW("update MagicDowNag set ErrorInfo=@4 where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3",
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(dowodNr.Length, 1),
                (object)errorInfo ?? DBNull.Value, DbType.AnsiString, Math.Max((errorInfo ?? "").Length, 1));
        }

        public void Usun()
        {
            // Deletes by the same four-column key as Modyfikuj, so the match does not depend on
            // the operator.
            baza.PolBezW("delete from MagicDowNag where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3",
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(dowodNr.Length, 1));
        }
    }

    /// <summary>
    /// Dekret dowodu przygotowanego przez system MAGIC (tabela MagicDekrety, kolumny jak FKDekrety, Oper: operator, dla którego
    /// dowód przygotowano); po zaksięgowaniu dowodu usuwany
    /// </summary>
    [InitDb]
    public class MagicDekrety
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public int okresO;
        public int rok;
        public int mies;
        public string dowodNr;
        public int nrPozycjiKs;
        public int nrDekretu;

        /// <summary>Dekrety dowodu w okresie, do tabeli MagicDekrety zbioru (wyczyszczonej)</summary>
        public static DataSet DajDowod(string dowodNr, int okresO, DataSet ds)
        {
            // Clearing first keeps the postings of a previously loaded document from staying in
            // the table. The DataSet must already hold a MagicDekrety table, or Clear throws a
            // NullReferenceException.
            ds.Tables["MagicDekrety"].Clear();
            return baza.PolDajDS_DA("select * from MagicDekrety where OkresO=@0 and DowodNr=@1 order by NrPozycjiKs, NrDekretu", "MagicDekrety", ds,
                okresO, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(dowodNr.Length, 1));
        }

        /// <summary>Dekrety dowodu operatora w okresie, do tabeli MagicDekrety zbioru (wyczyszczonej)</summary>
        public static DataSet DajDowod(string dowodNr, string oper, int okresO, DataSet ds)
        {
            ds.Tables["MagicDekrety"].Clear();
            // Same as the overload above, with Oper added to the filter. A null oper is sent as ""
            // with size 1.
            return baza.PolDajDS_DA("select * from MagicDekrety where OkresO=@0 and DowodNr=@1 and Oper=@2 order by NrPozycjiKs, NrDekretu", "MagicDekrety", ds,
                okresO, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(dowodNr.Length, 1), oper ?? "", DbType.AnsiString, Math.Max((oper ?? "").Length, 1));
        }

        public static MagicDekrety DataRow2MagicDekrety(DataRow dr)
        {
            return new MagicDekrety
            {
                okresO = Convert.ToInt32(dr["OkresO"]), rok = Convert.ToInt32(dr["Rok"]), mies = Convert.ToInt32(dr["Mies"]), dowodNr = dr["DowodNr"].ToString(),
                nrPozycjiKs = Convert.ToInt32(dr["NrPozycjiKs"]), nrDekretu = Convert.ToInt32(dr["NrDekretu"])
            };
        }

        public void Usun()
        {
            // A posting is identified by the header key plus NrPozycjiKs and NrDekretu. Both are
            // sent as Int16, so they must fit in a short.
            baza.PolBezW("delete from MagicDekrety where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and NrPozycjiKs=@4 and NrDekretu=@5",
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, Math.Max(dowodNr.Length, 1),
                nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
        }
    }
}
