/*
 * Maps cost circles (FKKragKosztowyWyk) and their account definitions (FKKragKosztowyDef) between
 * database rows and objects. Each class works through its own static database handle, which its
 * SetBaza must set first. Both tables share the period-and-circle key, and FKKragKosztowyWyk.Usun
 * removes a circle together with all its definitions in one transaction. Parameters are passed as
 * value, DbType and size triples, numbered @0, @1, ... in order.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Krąg kosztowy okresu (tabela FKKragKosztowyWyk): symbol, nazwa, kontrola analityki rodzajowej; jego definicje
    /// (konta wywołujące, rozliczające i zamykające kontrolę kręgu) są w FKKragKosztowyDef. Kluczem jest okres i symbol.
    /// </summary>
    [InitDb]
    public class FKKragKosztowyWyk
    {
        public int? okresO;
        public string syKregu;
        public string nzKregu;
        public string kontoAnalR;
        public string opis255;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, SyKregu, NzKregu, KontoAnalR, Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static FKKragKosztowyWyk DajObiekt(int okresO, string syKregu)
        {
            // A null symbol is sent as an empty string; only the first matching row becomes an
            // object, and no row gives null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from FKKragKosztowyWyk where OkresO=@0 and SyKregu=@1", okresO, DbType.Int16, 2, syKregu ?? "", DbType.AnsiString, 0);
            return dt.Rows.Count > 0 ? DataRow2FKKragKosztowyWyk(dt.Rows[0]) : null;
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from FKKragKosztowyWyk where OkresO=@0 order by SyKregu", "FKKragKosztowyWyk", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKKragKosztowyWyk (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Binds by index into the full Parametry array: NzKregu is @2, KontoAnalR @3, Opis255
            // @4, Oper @7 and DataCzas @8. The creation triples @5 and @6 are bound but not
            // referenced, so the creation stamp is kept.
            baza.PolBezW("update FKKragKosztowyWyk set NzKregu=@2, KontoAnalR=@3, Opis255=@4, Oper=@7, DataCzas=@8 where OkresO=@0 and SyKregu=@1", Parametry());
            return true;
        }

        /// <summary>Usuwa krąg z jego definicjami</summary>
        public bool Usun()
        {
            // The returned flag decides ownership: only when it is true does this method commit or
            // roll back and close the connection; when it is false, the method ends neither.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Definitions go first, then the circle itself; the table name in the SQL is taken
                // from this fixed two-item array.
                foreach (string t in new[] { "FKKragKosztowyDef", "FKKragKosztowyWyk" })
                    baza.PolBezW("delete from " + t + " where OkresO=@0 and SyKregu=@1", okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // On any failure, a transaction that this method opened is rolled back, undoing
                // the definition delete as well, and the exception is rethrown.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        object[] Parametry()
        {
            // Nine triples in Kolumny order; nullable fields are passed as they are.
            return new object[] { okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0, nzKregu, DbType.AnsiString, 0, kontoAnalR, DbType.AnsiString, 0,
                opis255, DbType.AnsiString, 0, operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8 };
        }

        public static FKKragKosztowyWyk DataRow2FKKragKosztowyWyk(DataRow dr)
        {
            // A null row gives null instead of an object.
            if (dr == null) return null;
            return new FKKragKosztowyWyk
            {
                okresO = PolaFK.I(dr, "OkresO"), syKregu = PolaFK.T(dr, "SyKregu"), nzKregu = PolaFK.T(dr, "NzKregu"), kontoAnalR = PolaFK.T(dr, "KontoAnalR"),
                opis255 = PolaFK.T(dr, "Opis255"), operZaloz = PolaFK.T(dr, "OperZaloz"), dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }

    /// <summary>
    /// Definicja kręgu kosztowego (tabela FKKragKosztowyDef): grupa kont (KragAlg 'W' - koszty wywołujące kontrolę kręgu [WN],
    /// 'R' - rozliczenie kosztów [MA], 'Z' - koszty zamykające kontrolę [WN]), akcja ('+' - włączone, '-' - wyłączone),
    /// konto planu kont albo maska kont zespołu (np. 4*), opis. Kluczem jest okres, krąg, grupa, akcja i konto/maska.
    /// </summary>
    [InitDb]
    public class FKKragKosztowyDef
    {
        public int? okresO;
        public string syKregu;
        public char? kragAlg;
        public string kragGrupa;
        public string kragNzGrupy;
        public char? kragAkcja;
        public string kontoMaska;
        public string kontoOpis;
        public string konto;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKKragKosztowyDef()
        {
        }

        public FKKragKosztowyDef(int? okresO, string syKregu, char? kragAlg, string kragGrupa, string kragNzGrupy, char? kragAkcja, string kontoMaska,
            string kontoOpis, string konto, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.syKregu = syKregu;
            this.kragAlg = kragAlg;
            this.kragGrupa = kragGrupa;
            this.kragNzGrupy = kragNzGrupy;
            this.kragAkcja = kragAkcja;
            this.kontoMaska = kontoMaska;
            this.kontoOpis = kontoOpis;
            this.konto = konto;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        const string Kolumny = "OkresO, SyKregu, KragAlg, KragGrupa, KragNzGrupy, KragAkcja, KontoMaska, KontoOpis, Konto, OperZaloz, DataCzasZaloz, Oper, DataCzas";

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Sorted by circle, then group, action and account mask.
            baza.PolDajDS_DA("select " + Kolumny + " from FKKragKosztowyDef where OkresO=@0 order by SyKregu, KragGrupa, KragAkcja, KontoMaska", "FKKragKosztowyDef", ds,
                okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Definicje kręgu</summary>
        public static DataSet DajWszystkoDlaKregu(int okresO, string syKregu, DataSet ds)
        {
            // Same columns and order as DajWszystko, limited to one circle; here a null symbol is
            // sent as is and is not replaced by an empty string.
            baza.PolDajDS_DA("select " + Kolumny + " from FKKragKosztowyDef where OkresO=@0 and SyKregu=@1 order by KragGrupa, KragAkcja, KontoMaska", "FKKragKosztowyDef", ds,
                okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0);
            return ds;
        }

        public bool Dopisz()
        {
            // The char? fields kragAlg and kragAkcja go through PolaFK.Znak and are bound as
            // one-character fixed-length ANSI strings.
            baza.PolBezW("insert into FKKragKosztowyDef (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0, PolaFK.Znak(kragAlg), DbType.AnsiStringFixedLength, 1, kragGrupa, DbType.AnsiString, 0,
                kragNzGrupy, DbType.AnsiString, 0, PolaFK.Znak(kragAkcja), DbType.AnsiStringFixedLength, 1, kontoMaska, DbType.AnsiString, 0, kontoOpis, DbType.AnsiString, 0,
                konto, DbType.AnsiString, 0, operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            return true;
        }

        public bool Usun()
        {
            // Matches on period, circle, group, action and mask; KragAlg is not part of the
            // filter, so every row that shares the other five values is removed.
            baza.PolBezW("delete from FKKragKosztowyDef where OkresO=@0 and SyKregu=@1 and KragGrupa=@2 and KragAkcja=@3 and KontoMaska=@4",
                okresO, DbType.Int16, 2, syKregu, DbType.AnsiString, 0, kragGrupa, DbType.AnsiString, 0, PolaFK.Znak(kragAkcja), DbType.AnsiStringFixedLength, 1,
                kontoMaska, DbType.AnsiString, 0);
            return true;
        }

        public static FKKragKosztowyDef DataRow2FKKragKosztowyDef(DataRow dr)
        {
            if (dr == null) return null;
            // Fields are read by column name and passed positionally to the full constructor,
            // whose parameter order follows Kolumny.
            return new FKKragKosztowyDef(PolaFK.I(dr, "OkresO"), PolaFK.T(dr, "SyKregu"), PolaFK.Z(dr, "KragAlg"), PolaFK.T(dr, "KragGrupa"), PolaFK.T(dr, "KragNzGrupy"),
                PolaFK.Z(dr, "KragAkcja"), PolaFK.T(dr, "KontoMaska"), PolaFK.T(dr, "KontoOpis"), PolaFK.T(dr, "Konto"), PolaFK.T(dr, "OperZaloz"),
                PolaFK.D(dr, "DataCzasZaloz"), PolaFK.T(dr, "Oper"), PolaFK.D(dr, "DataCzas"));
        }
    }
}
