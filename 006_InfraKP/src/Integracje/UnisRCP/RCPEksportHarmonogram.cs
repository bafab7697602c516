/*
 * Maps rows of the RCPEksportHarmonogram table to objects keyed by file name (Plik), and back. The
 * static methods read rows into a DataSet, a DataTable or a single object. The instance methods
 * insert, update or delete the row for the object's own plik. Every database call goes through the
 * static baza connection, and the operator recorded on writes comes from the static upr login, so
 * both setters must run before any other member. DataRow2RCPEksportHarmonogram is the shared
 * row-to-object conversion used by the lookup methods.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Standardy;
using Infra.Formy;

namespace Infra.KP.Integracje.UnisRCP
{
    [Infra.Formy.InitDb]
    [Infra.Formy.InitUpr]
    public class RCPEksportHarmonogram : Infra.Standardy.IKlasaDziedzinowa
    {
        /// <summary>
        /// Shared by all instances and static methods; stays null until SetBaza is called, so any
        /// query before that throws a NullReferenceException.
        /// </summary>
        static Infra.Bazy.DostepBd baza;
        /// <summary>
        /// Supplies Login, which Dopisz, Modyfikuj and Usun write into the Oper column instead of
        /// the oper field.
        /// </summary>
        static Infra.Bezpieczenstwo.Uprawnienia upr;
        public static void SetBaza(Infra.Bazy.DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Infra.Bezpieczenstwo.Uprawnienia upr1) { upr = upr1; }

        


        //############################################################################################
        // pola
        //############################################################################################

        public string plik = "";

        /// <summary>
        /// Starts at DateTime.MinValue rather than null, so an object built with the parameterless
        /// constructor is written with that minimum date, not DBNull.
        /// </summary>
        public DateTime? godzRozpoczecia = DateTime.MinValue;

        public string oper = "";

        /// <summary>
        /// Never sent to the database: inserts and updates set DataCzas from the server's
        /// GetDate().
        /// </summary>
        public DateTime? dataCzas = DateTime.MinValue;



        //############################################################################################
        // konstruktory
        //############################################################################################

        public RCPEksportHarmonogram(string plik, DateTime? godzRozpoczecia, string oper, DateTime? dataCzas)
        {
            this.plik = plik;
            this.godzRozpoczecia = godzRozpoczecia;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        /// <summary>
        /// Leaves the field defaults in place; DataRow2RCPEksportHarmonogram relies on this when a
        /// column cannot be read.
        /// </summary>
        public RCPEksportHarmonogram()
        {
        }



        //############################################################################################
        // metoda - dajwszystko; przemaplowanie z bazy (t, baza) do DataSeta (parametr zwracany)
        //############################################################################################

        public static System.Data.DataSet DajWszystko(System.Data.DataSet ds)
        {
            // Fills or creates the table named RCPEksportHarmonogram inside the caller's DataSet
            // and returns that same DataSet.
            baza.PolDajDS_DA("select plik, godzRozpoczecia, oper, dataCzas from RCPEksportHarmonogram", "RCPEksportHarmonogram", ds);
            // Column lookup by "Plik" matches the lower-case "plik" from the select, because
            // DataColumnCollection lookup ignores case when the match is unique; the key lets
            // callers use Rows.Find by file name.
            ds.Tables["RCPEksportHarmonogram"].PrimaryKey = new DataColumn[] { ds.Tables["RCPEksportHarmonogram"].Columns["Plik"]};
            return ds;
        }



        //############################################################################################
        // metoda - dajobiekt; przemaplowanie z bazy (tb, baza) na obiekt (parametr zwracany)
        //############################################################################################

        public static RCPEksportHarmonogram DajObiekt(string plik)
        {
            // Each parameter is passed as a triple of value, DbType and size; a null plik becomes
            // DBNull with size 1.
            var dt =
            baza.PolDajDT_DA(
                "select plik, godzRozpoczecia, oper, dataCzas from RCPEksportHarmonogram where Plik=@0",
                plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length);
            RCPEksportHarmonogram x = null;
            // With no matching row the result is null; with several, only the first is converted.
            if (dt.Rows.Count > 0)
                x = DataRow2RCPEksportHarmonogram(dt.Rows[0]);
            return x;
        }



        //############################################################################################
        // metoda - czy istnieje
        //############################################################################################

        public static bool CzyIstnieje(string plik)
        {
            // True when at least one row has this file name; a null plik is sent as DBNull.
            return baza.PolDajInt("select count(*) from RCPEksportHarmonogram where Plik=@0", plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length) > 0;
        }



        //############################################################################################
        // metoda - dodaj
        //############################################################################################
        public bool Dopisz()
        {
            // Oper comes from the current login and DataCzas from the server clock, so the oper
            // and dataCzas fields are ignored here.
            baza.PolBezW("insert into RCPEksportHarmonogram(Plik, GodzRozpoczecia, Oper, DataCzas) values (@0, @1, @2, GetDate())",
            plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length, godzRozpoczecia == null ? (object) DBNull.Value : godzRozpoczecia, DbType.DateTime, godzRozpoczecia == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length);
            // Returns true whenever PolBezW does not throw; a failure surfaces as an exception,
            // not as false.
            return true;
        }



        //############################################################################################
        // metoda - modyfikuj
        //############################################################################################

        public bool Modyfikuj()
        {
            // Plik serves both as the new value (@0) and as the key (@3), so this cannot rename a
            // row; it rewrites GodzRozpoczecia, Oper and DataCzas for the existing file.
            baza.PolBezW("update RCPEksportHarmonogram set Plik=@0, GodzRozpoczecia=@1, Oper=@2, DataCzas=GetDate() where Plik=@3",
            plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length, godzRozpoczecia == null ? (object) DBNull.Value : godzRozpoczecia, DbType.DateTime, godzRozpoczecia == null ? 1 : 4, upr.Login, DbType.AnsiString, upr.Login.Length, plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length);
            return true;
        }



        //############################################################################################
        // metoda - usun
        //############################################################################################

        public bool Usun()
        {
            // The connection is opened before the transaction so that the update and the delete
            // run on it together.
            baza.OtworzPolaczenie();
            bool trans = baza.OtworzTransakcje();

            // These set only the in-memory object; the row itself receives the login and server
            // time from Modyfikuj just below.
            this.oper = upr.Login;
            this.dataCzas = DateTime.Now;

            try
            {
                // The row is first stamped with the current operator and time, then deleted in the
                // same unit of work.
                Modyfikuj();

                baza.PolBezW("delete from RCPEksportHarmonogram where Plik=@0 ",
                plik == null ? (object)DBNull.Value : plik, DbType.AnsiString, plik == null ? 1 : plik.Length);

                // Only when trans is true does this method commit and close; otherwise the
                // transaction and connection are left to the caller.
                if (trans)
                {
                    baza.ZamknijTransakcje(true);
                    baza.ZamknijPolaczenie();
                }
            }
            catch (Exception e)
            {
                // Rolls back the update and delete together, but only for a transaction this call
                // opened, then rethrows.
                if (trans)
                {
                    baza.ZamknijTransakcje(false);
                    baza.ZamknijPolaczenie();
                }
                throw e;
            }

            return true;
        }

        //############################################################################################
        // DataRow 2 - pobieram obiekt z DataRow, np. z dataset w tescts
        //############################################################################################
        public static RCPEksportHarmonogram DataRow2RCPEksportHarmonogram(DataRow dr)
        {
            // Each field is read in its own try, so a missing column or unparsable value leaves
            // that field at its default ("" or DateTime.MinValue) and the rest still load.
            try
            {
                RCPEksportHarmonogram x = new RCPEksportHarmonogram();

                try { x.plik = dr.IsNull("Plik") ? null :  dr["Plik"].ToString(); }
                catch { }

                // The value goes through ToString and DateTime.Parse, so the round trip depends on
                // the current culture's date format.
                try { x.godzRozpoczecia = !dr.IsNull("GodzRozpoczecia") ? DateTime.Parse(dr["GodzRozpoczecia"].ToString()) : (DateTime?)null; }
                catch { }

                try { x.oper = dr.IsNull("Oper") ? null :  dr["Oper"].ToString(); }
                catch { }

                try { x.dataCzas = !dr.IsNull("DataCzas") ? DateTime.Parse(dr["DataCzas"].ToString()) : (DateTime?)null; }
                catch { }

                return x;
            }
            catch
            {
                return null;
            }
        }



        //############################################################################################
        // metoda - szukajpozwdt; wyszukuje w zadanym data table po wszystkich polach bazowych
        // obiekt przekazany
        //############################################################################################

        public static int SzukajPozWDT(RCPEksportHarmonogram x, DataTable dt)
        {
            // Linear scan comparing each row's Plik text with x.plik; e.g. with three rows and a
            // match at the second, i stops at 1 and 1 is returned.
            int i;
            if (x != null)
            {
                for (i = 0; i < dt.Rows.Count && dt.Rows[i]["Plik"].ToString() != x.plik.ToString(); i++) ;
                // When no row matches, i equals Rows.Count and the method falls through to -1; a
                // null x also gives -1.
                if (i != dt.Rows.Count)
                    return i;
            }

            return -1;
        }



        //############################################################################################
        // metoda - szukajpozwdt; wyszukuje w zadanym data table po polu analogicznym do nazwy
        // obiekt tworzony
        //############################################################################################

        public static RCPEksportHarmonogram SzukajPozWDTPoKolumnie(string nazwaKolumny, string wartKolumny, DataTable dt)
        {
            try
            {
                int i;
                // A DBNull cell converts to "", so an empty wartKolumny matches the first null
                // cell.
                for (i = 0; i < dt.Rows.Count && dt.Rows[i][nazwaKolumny].ToString() != wartKolumny; i++) ;
                if (i == dt.Rows.Count)
                    return null;
                return DataRow2RCPEksportHarmonogram(dt.Rows[i]);
            }
            catch
            {
                // An unknown column name throws inside the loop and ends here as null, the same
                // result as no match.
                return null;
            }
        }



        #region implementacja IKlasaDziedzinowa

        /// <summary>
        /// The interface members return fixed values: null, false and two empty strings, without
        /// reading the database.
        /// </summary>
        public Infra.Standardy.IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            return null;
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return false;
        }

        public string I_PobierzOpis(string klucz)
        {
            return "";
        }

        public string I_DajKlucz()
        {
            return "";
        }

        #endregion //implementacja IKlasaDziedzinowa


    }
}
