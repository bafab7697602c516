/*
 * Reads and writes versions of VAT qualification functions through a shared static DostepBd, which
 * SetBaza must set before any other call. Each version is keyed by symbol, year and month, and
 * versions are compared as year*100+month. The list queries keep every version up to the end month
 * of a chosen accounting period. Obowiazujace keeps, for each symbol, only the newest version not
 * later than a given month. The print and translation queries left-join FKFunKwVatJez on symbol
 * and language, so a function without a translation still appears. Rows come back as DataSet
 * tables or, through DataRow2FKFunKwVat, as objects whose Dopisz, Modyfikuj and Usun address one
 * version by its three key fields.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Funkcja kwalifikacji podatku VAT obowiązująca od roku i miesiąca (RokObOd, McObOd):
    /// symbol, rodzaj VAT ('A' - należny, 'B' - naliczony) i nazwy funkcji
    /// </summary>
    [InitDb]
    public class FKFunKwVat
    {
        public int rokObOd;
        public int mcObOd;
        public string syFunKwVat = "";
        public char jakiVat = 'A';
        public string nzFunkcji1 = "";
        public string nzFunkcji2 = "";
        public string operZaloz = "";
        /// <summary>
        /// Fixed default that DataRow2FKFunKwVat keeps when the column is null. Dopisz sends it
        /// unchanged unless the caller sets the field.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Shared by every static and instance method. It is null until SetBaza runs, and every
        /// query dereferences it.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        // funkcje obowiązujące do końca okresu obrachunkowego @0
        const string Wyk = "select f.rokObOd, f.mcObOd, f.syFunKwVat, f.jakiVat, f.nzFunkcji1, f.nzFunkcji2, f.operZaloz, f.dataCzasZaloz, f.oper, f.dataCzas" +
            " from FKFunKwVat f, XOkresy o where o.OkresO=@0 and f.RokObOd*100+f.McObOd <= year(o.DataDo)*100+month(o.DataDo)";

        public static DataSet DajWszystkoFrmFKFunKwVatWyk(DataSet ds, int okresO)
        {
            // Parameter arguments come as triples of value, DbType and size, bound to @0, @1 and
            // so on in order. A version is kept when its year*100+month is not later than that of
            // the period's DataDo. For example, month 11 of year Y gives Y*100+11, which is below
            // (Y+1)*100+2 for month 2 of the next year, because months never reach 100. An unknown
            // period yields no rows. Sorting by symbol and then version groups each function's
            // history, oldest first.
            baza.PolDajDS_DA(Wyk + " order by f.SyFunKwVat, f.RokObOd, f.McObOd", "FKFunKwVat", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKFunKwVatWykJakiVat(DataSet ds, int okresO, char jakiVat)
        {
            // jakiVat is bound as @1, a one-character fixed string. The rows land in the same
            // FKFunKwVat table as the unfiltered list.
            baza.PolDajDS_DA(Wyk + " and f.JakiVat=@1 order by f.SyFunKwVat, f.RokObOd, f.McObOd", "FKFunKwVat", ds,
                okresO, DbType.Int16, 2, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        // do wydruku: nazwy w języku @1, gdzie jest tłumaczenie
        const string Wydruk = "select f.rokObOd, f.mcObOd, f.syFunKwVat, f.jakiVat, isnull(j.NzFunkcjiJez1, f.NzFunkcji1) nzFunkcji1, isnull(j.NzFunkcjiJez2, f.NzFunkcji2) nzFunkcji2," +
            " f.operZaloz, f.dataCzasZaloz, f.oper, f.dataCzas from FKFunKwVat f left outer join FKFunKwVatJez j on j.SyFunKwVat=f.SyFunKwVat and j.SyJezyka=@1, XOkresy o" +
            " where o.OkresO=@0 and f.RokObOd*100+f.McObOd <= year(o.DataDo)*100+month(o.DataDo)";

        public static DataSet DajWszystkoFrmFKFunKwVatWykWydruk(DataSet ds, int okresO, string syJezyka)
        {
            // syJezyka must not be null, since its Length sets the parameter size. isnull falls
            // back to the base name column by column, so a translation with only the first name
            // filled still shows the second name from FKFunKwVat. Sorting is by symbol only, so
            // the order among versions of one symbol is left to the database.
            baza.PolDajDS_DA(Wydruk + " order by f.SyFunKwVat", "FKFunKwVat", ds, okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKFunKwVatWykJakiVatWydruk(DataSet ds, int okresO, string syJezyka, char jakiVat)
        {
            // jakiVat is @2 here because @1 is already taken by the language.
            baza.PolDajDS_DA(Wydruk + " and f.JakiVat=@2 order by f.SyFunKwVat", "FKFunKwVat", ds,
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        // tłumaczenia funkcji na język @1 (bez tłumaczenia: puste nazwy)
        const string Jez = "select f.RokObOd, f.McObOd, f.SyFunKwVat, case f.JakiVat when 'A' then 'Należny' else 'Naliczony' end JakiVat," +
            " f.NzFunkcji1, f.NzFunkcji2, j.NzFunkcjiJez1, j.NzFunkcjiJez2 from FKFunKwVat f left outer join FKFunKwVatJez j" +
            " on j.SyFunKwVat=f.SyFunKwVat and j.SyJezyka=@1, XOkresy o where o.OkresO=@0 and f.RokObOd*100+f.McObOd <= year(o.DataDo)*100+month(o.DataDo)";

        public static DataSet DajWszystkoFrmFKFunKwVatJez(DataSet ds, int okresO, string syJezyka)
        {
            // Functions without a translation return null in NzFunkcjiJez1 and NzFunkcjiJez2
            // through the left join. The case expression turns JakiVat into text, and any value
            // other than 'A', including 'B', reads as Naliczony. The rows go to a separate
            // FKFunKwVatJez table of the data set.
            baza.PolDajDS_DA(Jez + " order by f.SyFunKwVat", "FKFunKwVatJez", ds, okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKFunKwVatJezJakiVat(DataSet ds, int okresO, char jakiVat, string syJezyka)
        {
            // The parameters are bound as period, language, kind, even though the method takes
            // kind before language.
            baza.PolDajDS_DA(Jez + " and f.JakiVat=@2 order by f.SyFunKwVat", "FKFunKwVatJez", ds,
                okresO, DbType.Int16, 2, syJezyka, DbType.AnsiString, syJezyka.Length, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1);
            return ds;
        }

        /// <summary>Czy funkcja kwalifikacji VAT istnieje (od jakiegokolwiek miesiąca)</summary>
        public static bool CzyIstnieje(string syFunKwVat)
        {
            // Counts versions across all months. Math.Max keeps the parameter size at least 1 for
            // an empty symbol; a null symbol fails on Length.
            return baza.PolDajInt("select count(*) from FKFunKwVat where SyFunKwVat=@0", syFunKwVat, DbType.AnsiString, Math.Max(syFunKwVat.Length, 1)) > 0;
        }

        // ostatnia wersja każdej funkcji obowiązująca w miesiącu @1 (rok*100+miesiąc)
        const string Obowiazujace = "select f.rokObOd, f.mcObOd, f.syFunKwVat, f.jakiVat, f.nzFunkcji1, f.nzFunkcji2, f.operZaloz, f.dataCzasZaloz, f.oper, f.dataCzas from FKFunKwVat f" +
            " where f.RokObOd*100+f.McObOd = (select max(g.RokObOd*100+g.McObOd) from FKFunKwVat g where g.SyFunKwVat=f.SyFunKwVat and g.RokObOd*100+g.McObOd <= @1)";

        /// <summary>Funkcje rodzaju VAT ('A' należny, 'B' naliczony) obowiązujące w miesiącu daty, dopisywane do tabeli FKFunKwVat zbioru</summary>
        public static DataSet DajWszystkoJakiVatDataObOd(DataSet ds, char jakiVat, DateTime dataObOd)
        {
            // @1 is year*100+month of dataObOd, so day 15 of month 7 of year Y gives Y*100+7 and
            // the day is ignored. For each row, the subquery finds the largest version key of the
            // same symbol not above @1, so only that version survives. Symbols whose first version
            // comes later drop out. The jakiVat triple is passed first, so @0 is the kind even
            // though it appears after @1 in the text.
            baza.PolDajDS_DA(Obowiazujace + " and f.JakiVat=@0 order by f.SyFunKwVat", "FKFunKwVat", ds,
                jakiVat.ToString(), DbType.AnsiStringFixedLength, 1, dataObOd.Year * 100 + dataObOd.Month, DbType.Int32, 4);
            return ds;
        }

        /// <summary>Najnowsza wersja funkcji o danym symbolu albo null</summary>
        public static FKFunKwVat DajObiekt(string syFunKwVat)
        {
            // A null symbol is searched as an empty string. Sorting by year and then month
            // descending puts the newest version in row 0, and earlier versions are ignored.
            DataTable dt = baza.PolDajDT_DA("select f.rokObOd, f.mcObOd, f.syFunKwVat, f.jakiVat, f.nzFunkcji1, f.nzFunkcji2, f.operZaloz, f.dataCzasZaloz, f.oper, f.dataCzas from FKFunKwVat f" +
                " where f.SyFunKwVat=@0 order by f.RokObOd desc, f.McObOd desc", syFunKwVat ?? "", DbType.AnsiString, Math.Max(1, (syFunKwVat ?? "").Length));
            return dt.Rows.Count > 0 ? DataRow2FKFunKwVat(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int rokObOd, int mcObOd, string syFunKwVat)
        {
            // Checks one exact version. syFunKwVat must not be null because its Length is read.
            return baza.PolDajInt("select count(*) from FKFunKwVat where RokObOd=@0 and McObOd=@1 and SyFunKwVat=@2",
                rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2, syFunKwVat, DbType.AnsiString, syFunKwVat.Length) > 0;
        }

        public bool Dopisz()
        {
            // Inserts one version with all ten columns; a duplicate key is left to the database.
            // Every string field is read for Length, so none may be null; the field initializers
            // start them empty. The constant true does not report rows written.
            baza.PolBezW("insert into FKFunKwVat(RokObOd, McObOd, SyFunKwVat, JakiVat, NzFunkcji1, NzFunkcji2, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2, syFunKwVat, DbType.AnsiString, syFunKwVat.Length, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1,
                nzFunkcji1, DbType.AnsiString, nzFunkcji1.Length, nzFunkcji2, DbType.AnsiString, nzFunkcji2.Length,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // The three key fields only locate the row and are never changed. OperZaloz and
            // DataCzasZaloz keep their insert values. If rokObOd or mcObOd is changed on the
            // object, the update targets a different version.
            baza.PolBezW("update FKFunKwVat set JakiVat=@3, NzFunkcji1=@4, NzFunkcji2=@5, Oper=@6, DataCzas=@7 where RokObOd=@0 and McObOd=@1 and SyFunKwVat=@2",
                rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2, syFunKwVat, DbType.AnsiString, syFunKwVat.Length, jakiVat.ToString(), DbType.AnsiStringFixedLength, 1,
                nzFunkcji1, DbType.AnsiString, nzFunkcji1.Length, nzFunkcji2, DbType.AnsiString, nzFunkcji2.Length,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Usun()
        {
            // Deletes only the version named by the three key fields; other months of the same
            // symbol stay.
            baza.PolBezW("delete from FKFunKwVat where RokObOd=@0 and McObOd=@1 and SyFunKwVat=@2",
                rokObOd, DbType.Int16, 2, mcObOd, DbType.Int16, 2, syFunKwVat, DbType.AnsiString, syFunKwVat.Length);
            return true;
        }

        public static FKFunKwVat DataRow2FKFunKwVat(DataRow dr)
        {
            // A fresh object starts from the field defaults, which null or empty columns below
            // leave in place.
            FKFunKwVat x = new FKFunKwVat();
            // DataTable resolves column names case-insensitively, so rows from the lower-case
            // aliases above map the same way. A null year or month makes Convert.ToInt32 throw.
            x.rokObOd = Convert.ToInt32(dr["RokObOd"]);
            x.mcObOd = Convert.ToInt32(dr["McObOd"]);
            x.syFunKwVat = dr["SyFunKwVat"].ToString();
            string jv = dr["JakiVat"].ToString();
            // An empty JakiVat keeps the default 'A'; otherwise only the first character is kept.
            if (jv.Length > 0) x.jakiVat = jv[0];
            x.nzFunkcji1 = dr["NzFunkcji1"].ToString();
            x.nzFunkcji2 = dr["NzFunkcji2"].ToString();
            x.operZaloz = dr["OperZaloz"].ToString();
            // A null date keeps the fixed default instead of failing the cast.
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }
    }
}
