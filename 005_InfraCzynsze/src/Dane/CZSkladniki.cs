/*
 * Reads and updates the charge components in table CZSkladniki. Every reader shares the column
 * list Pola and fills a table named CZSkladniki in the caller's DataSet, either unfiltered or
 * filtered by one grouping column or by price-list number. DataRow2CZSkladniki maps a row to an
 * object, and Modyfikuj writes all non-key columns back under the current operator and time.
 * SetBaza and SetUprawnienia must be called first.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.Czynsze
{
    /// <summary>
    /// Składnik opłat czynszowych (tabela CZSkladniki), klucz: kod składnika. Cenę podaje cennik nrCennika; ilość
    /// wynika z jednostki naliczenia (M - m² lokalu, O - osoby w lokalu, L - lokal). Grupy łączą składnik z fakturą,
    /// kosztami i zawiadomieniem.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class CZSkladniki
    {
        static DostepBd baza;
        static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        public string kodSkladnika = "";
        public string nazwaSkladnika = "";
        /// <summary>
        /// Nullable, like procVat and jednostkaNaliczenia, because their columns are read through
        /// the nullable converters CZPola.Int and CZPola.Znak.
        /// </summary>
        public int? nrCennika;
        public char? jednostkaNaliczenia;
        public int? procVat;
        public string grupaOplatDoFaktury = "";
        public string grupaOplatDoKosztow = "";
        public string grupaOplatDoZawiad = "";
        public string oper = "";
        public DateTime? dataCzas;

        /// <summary>
        /// The ten columns match the fields one to one, so a column added here also has to go into
        /// DataRow2CZSkladniki and Modyfikuj.
        /// </summary>
        const string Pola = "select KodSkladnika, NazwaSkladnika, NrCennika, JednostkaNaliczenia, ProcVat, GrupaOplatDoFaktury, GrupaOplatDoKosztow, GrupaOplatDoZawiad, Oper, DataCzas from CZSkladniki";

        /// <summary>Wszystkie składniki (tabela CZSkladniki zbioru), według kodu</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // All DajWszystko variants fill the same table name and return the caller's DataSet,
            // so a form bound to ds.CZSkladniki can use any of them.
            return baza.PolDajDS_DA(Pola + " order by KodSkladnika", "CZSkladniki", ds);
        }

        /// <summary>Składniki grupy do faktur</summary>
        public static DataSet DajWszystkoGrupaFakt(string grupa, DataSet ds)
        {
            // Plain SQL equality: an empty grupa matches rows holding an empty string, never rows
            // where the column is NULL. The same holds for the two group readers below.
            return baza.PolDajDS_DA(Pola + " where GrupaOplatDoFaktury=@0 order by KodSkladnika", "CZSkladniki", ds, CZPola.Par(grupa));
        }

        /// <summary>Składniki grupy kosztów</summary>
        public static DataSet DajWszystkoGrupaKoszt(string grupa, DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " where GrupaOplatDoKosztow=@0 order by KodSkladnika", "CZSkladniki", ds, CZPola.Par(grupa));
        }

        /// <summary>Składniki grupy do zawiadomień</summary>
        public static DataSet DajWszystkoGrupaZawiad(string grupa, DataSet ds)
        {
            return baza.PolDajDS_DA(Pola + " where GrupaOplatDoZawiad=@0 order by KodSkladnika", "CZSkladniki", ds, CZPola.Par(grupa));
        }

        /// <summary>Składniki wyceniane cennikiem o numerze</summary>
        public static DataSet DajWszystkoDlaCennika(int nrCennika, DataSet ds)
        {
            // Selects the components priced by one price list, compared with NrCennika as an
            // integer.
            return baza.PolDajDS_DA(Pola + " where NrCennika=@0 order by KodSkladnika", "CZSkladniki", ds, CZPola.Par(nrCennika));
        }

        /// <summary>Składnik o kodzie; null, gdy go nie ma</summary>
        public static CZSkladniki DajObiekt(string kodSkladnika)
        {
            DataTable dt = baza.PolDajDT_DA(Pola + " where KodSkladnika=@0", CZPola.Par(kodSkladnika));
            return dt.Rows.Count == 0 ? null : DataRow2CZSkladniki(dt.Rows[0]);
        }

        /// <summary>
        /// Empty columns in the row come back as null in the nullable fields.
        /// </summary>
        public static CZSkladniki DataRow2CZSkladniki(DataRow dr)
        {
            return new CZSkladniki
            {
                kodSkladnika = CZPola.Str(dr, "KodSkladnika"),
                nazwaSkladnika = CZPola.Str(dr, "NazwaSkladnika"),
                nrCennika = CZPola.Int(dr, "NrCennika"),
                jednostkaNaliczenia = CZPola.Znak(dr, "JednostkaNaliczenia"),
                procVat = CZPola.Int(dr, "ProcVat"),
                grupaOplatDoFaktury = CZPola.Str(dr, "GrupaOplatDoFaktury"),
                grupaOplatDoKosztow = CZPola.Str(dr, "GrupaOplatDoKosztow"),
                grupaOplatDoZawiad = CZPola.Str(dr, "GrupaOplatDoZawiad"),
                oper = CZPola.Str(dr, "Oper"),
                dataCzas = CZPola.Dat(dr, "DataCzas")
            };
        }

        public void Modyfikuj()
        {
            // Operator and time are stamped on the object first, so they are both stored and left
            // visible to the caller.
            oper = upr.Login;
            dataCzas = DateTime.Now;
            // @0 is the key in the where clause and @1 to @9 follow the order of CZPola.Par; a
            // column added here has to be numbered in the SQL and placed in the Par list at the
            // same position.
            baza.PolBezW("update CZSkladniki set NazwaSkladnika=@1, NrCennika=@2, JednostkaNaliczenia=@3, ProcVat=@4, GrupaOplatDoFaktury=@5, GrupaOplatDoKosztow=@6, GrupaOplatDoZawiad=@7, Oper=@8, DataCzas=@9 where KodSkladnika=@0",
                CZPola.Par(kodSkladnika, nazwaSkladnika, nrCennika, jednostkaNaliczenia, procVat, grupaOplatDoFaktury, grupaOplatDoKosztow, grupaOplatDoZawiad, oper, dataCzas.Value));
        }
    }
}
