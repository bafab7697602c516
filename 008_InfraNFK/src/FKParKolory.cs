/*
 * Stores per-OkresO window colours as ARGB integers in FKParKolory and turns them into
 * System.Drawing colours. DajKolorStosowany throws when the parameter is missing, and
 * DajKolorStosowanyLubDomyslny wraps it with a default supplied by the caller. SetBaza must run
 * before any of them.
 */
using System;
using System.Data;
using System.Drawing;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Parametr koloru okresu (tabela FKParKolory): kolor tła części okien FK (np. 10KolEw - pierwsza grupa pól okna
    /// ewidencji, 10KolOb - parametry obrotów i sald), domyślny i stosowany (ARGB). Kluczem jest okres i symbol parametru.
    /// </summary>
    [InitDb]
    public class FKParKolory
    {
        public int? okresO;
        public string syParam;
        public string naParam;
        public int? kolorDomyslny;
        public int? kolorStosowany;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, SyParam, NaParam, KolorDomyslny, KolorStosowany, Oper, DataCzas";

        /// <summary>Kolor stosowany parametru (wyjątek, gdy parametru nie ma)</summary>
        public static Color DajKolorStosowany(int okresO, string syParam)
        {
            // The SyParam parameter is sent with size 0 rather than its length.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKParKolory where OkresO=@0 and SyParam=@1", okresO, DbType.Int16, 2, syParam, DbType.AnsiString, 0);
            if (dt.Rows.Count == 0) throw new ApplicationException("Brak parametru koloru " + syParam);
            FKParKolory p = DataRow2FKParKolory(dt.Rows[0]);
            // The applied colour wins, and the default is used only when the applied one is null;
            // if both are null, .Value throws InvalidOperationException. FromArgb reads the int as
            // packed ARGB, so -16777216 (0xFF000000) gives opaque black.
            return Color.FromArgb((p.kolorStosowany ?? p.kolorDomyslny).Value);
        }

        /// <summary>Kolor stosowany parametru, a gdy go nie ma - podany</summary>
        public static Color DajKolorStosowanyLubDomyslny(int okresO, string syParam, Color domyslny)
        {
            // Every exception is swallowed, so a missing row, two null colours and a database
            // failure all return the caller's domyslny.
            try
            {
                return DajKolorStosowany(okresO, syParam);
            }
            catch
            {
                return domyslny;
            }
        }

        public static bool CzyIstnieje(int okresO, string syParam)
        {
            // A null syParam is sent as an empty string.
            return baza.PolDajInt("select count(*) from FKParKolory where OkresO=@0 and SyParam=@1", okresO, DbType.Int16, 2, syParam ?? "", DbType.AnsiString, 0) > 0;
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKParKolory where OkresO=@0 order by SyParam", "FKParKolory", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public bool Dopisz()
        {
            // Fields are bound as they stand, without null replacements; oper and dataCzas come
            // from the object, not from a login or the server clock.
            baza.PolBezW("insert into FKParKolory (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6)", okresO, DbType.Int16, 2, syParam, DbType.AnsiString, 0,
                naParam, DbType.AnsiString, 0, kolorDomyslny, DbType.Int32, 4, kolorStosowany, DbType.Int32, 4, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public static FKParKolory DataRow2FKParKolory(DataRow dr)
        {
            return new FKParKolory
            {
                okresO = PolaFK.I(dr, "OkresO"), syParam = PolaFK.T(dr, "SyParam"), naParam = PolaFK.T(dr, "NaParam"), kolorDomyslny = PolaFK.I(dr, "KolorDomyslny"),
                kolorStosowany = PolaFK.I(dr, "KolorStosowany"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
