/*
 * Reads, inserts and deletes the account levels of scheme decrees in the FKSchematyDefKont table,
 * always within one period. Level 0 is the synthetic account and higher levels are analytic parts,
 * and each row carries both the WN and MA side. Queries are assembled from Wszystko (period as
 * @0), Dekretu (scheme, position and decree as @1 to @3, bound by KluczDekretu) and Porzadek. They
 * either fill a named table in a caller's DataSet or return objects built by
 * DataRow2FKSchematyDefKont. DajKontaStrony splits one side out for the decree window.
 * DajSymboleSlownikowZeSchematu gathers the dictionaries used on both sides together with their
 * names. As in the sibling classes, SetBaza must run first, because every method uses the one
 * static baza.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Poziom konta dekretu schematu (tabela FKSchematyDefKont), kluczem jest dekret (okres, schemat, pozycja, dekret)
    /// i poziom (0 - syntetyka, dalej analityki). Jeden wiersz niesie poziom obu stron: algorytm analityki (A-ZNAG,
    /// A-SYSLOW, A-UZUP, A-PLKONT, A-KONW), człon konta, jego obraz, słownik i tablicę konwersji strony WN i MA.
    /// </summary>
    [InitDb]
    public class FKSchematyDefKont
    {
        /// <summary>
        /// Fields map one to one onto the Kolumny names. poziom 0 means the synthetic account; the
        /// WN and MA groups describe the same level for each side.
        /// </summary>
        public int? okresO;
        public string sySchematu;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public int? poziom;
        public string rdRejestru;
        public string poziomAlgWN;
        public string poziomKontoWN;
        public string poziomKontoObrazWN;
        public string sySlowWN;
        public string syTabKonwWN;
        public string poziomAlgMA;
        public string poziomKontoMA;
        public string poziomKontoObrazMA;
        public string sySlowMA;
        public string syTabKonwMA;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all static and instance members. It is null until SetBaza runs, and any call
        /// before that throws NullReferenceException.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, SySchematu, NrPozycjiKs, NrDekretu, Poziom, RdRejestru, PoziomAlgWN, PoziomKontoWN, PoziomKontoObrazWN, SySlowWN," +
            " SyTabKonwWN, PoziomAlgMA, PoziomKontoMA, PoziomKontoObrazMA, SySlowMA, SyTabKonwMA, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        const string Wszystko = "select " + Kolumny + " from FKSchematyDefKont where OkresO=@0";
        /// <summary>
        /// Orders by the key, so within one decree the levels come in ascending order starting from
        /// the synthetic level 0.
        /// </summary>
        const string Porzadek = " order by SySchematu, NrPozycjiKs, NrDekretu, Poziom";
        const string Dekretu = " and SySchematu=@1 and NrPozycjiKs=@2 and NrDekretu=@3";

        static object[] KluczDekretu(int okresO, string sySchematu, int nrPozycjiKs, int nrDekretu)
        {
            return new object[] { okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2 };
        }

        public static FKSchematyDefKont DajObiekt(int? okresO, string sySchematu, int? nrPozycjiKs, int? nrDekretu, int poziom)
        {
            // okresO, nrPozycjiKs and nrDekretu are dereferenced with .Value, so a null in any of
            // them throws InvalidOperationException. The level is appended as the fifth triple,
            // which makes it @4 after the four key parameters.
            List<object> p = new List<object>(KluczDekretu(okresO.Value, sySchematu, nrPozycjiKs.Value, nrDekretu.Value)) { poziom, DbType.Int16, 2 };
            DataTable dt = baza.PolDajDT_DA(Wszystko + Dekretu + " and Poziom=@4", p.ToArray());
            // Returns only the first matching row, or null when the decree has no such level.
            return dt.Rows.Count > 0 ? DataRow2FKSchematyDefKont(dt.Rows[0]) : null;
        }

        /// <summary>Poziomy kont dekretu od syntetyki</summary>
        public static FKSchematyDefKont[] DajWszystkoSySchematuNrPozycjiKsNrDekretu(string sySchematu, int nrPozycjiKs, int nrDekretu, int okresO)
        {
            // The result follows Porzadek, so element 0 is level 0 when that level exists. A
            // decree with no rows yields an empty array, never null.
            List<FKSchematyDefKont> l = new List<FKSchematyDefKont>();
            foreach (DataRow r in baza.PolDajDT_DA(Wszystko + Dekretu + Porzadek, KluczDekretu(okresO, sySchematu, nrPozycjiKs, nrDekretu)).Rows)
                l.Add(DataRow2FKSchematyDefKont(r));
            return l.ToArray();
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Wszystko + Porzadek, "FKSchematyDefKont", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Poziomy kont dekretów schematu do tabeli FKSchematyDefKont</summary>
        public static DataSet DajWszystko(int okresO, string sySchematu, DataSet ds)
        {
            // The scheme symbol becomes @1 after the period, and rows of all positions and decrees
            // of that scheme are returned.
            baza.PolDajDS_DA(Wszystko + " and SySchematu=@1" + Porzadek, "FKSchematyDefKont", ds, okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKSchematyDekretacjiOkno2DM(DataSet ds, XOkresy okres)
        {
            return DajWszystko(okres.okresO, ds);
        }

        public static DataSet DajWszystkoFrmFKSchematyDekretacjiOkno2DMRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            return DajWszystkoFrmFKSchematyDekretacjiOkno2DMTabRdRejestru(ds, rdRejestru, okres);
        }

        /// <summary>Poziomy kont schematów podanych rodzajów rejestrów (lista rozdzielona przecinkami)</summary>
        public static DataSet DajWszystkoFrmFKSchematyDekretacjiOkno2DMTabRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            // The period must stay the first triple because the SQL refers to it as @0. The list
            // is then handed to PolaFK.ListaRodzajow, whose returned text goes inside in (...),
            // and everything in p is passed as parameters.
            List<object> p = new List<object> { okres.okresO, DbType.Int16, 2 };
            // The subquery picks the schemes of the same period (@0) from FKSchematyWykaz whose
            // register kind is in the list. Only their levels are returned.
            baza.PolDajDS_DA(Wszystko + " and SySchematu in (select SySchematu from FKSchematyWykaz where OkresO=@0 and RdRejestru in ("
                + PolaFK.ListaRodzajow(rdRejestru, p) + "))" + Porzadek, "FKSchematyDefKont", ds, p.ToArray());
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiKopia(DataSet ds, string sySchematu, XOkresy okres)
        {
            return DajWszystko(okres.okresO, sySchematu, ds);
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiWydrukS(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            baza.PolDajDS_DA(Wszystko + Dekretu + Porzadek, "FKSchematyDefKont", ds, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
            return ds;
        }

        public static DataSet DajKontaFrmFKSchematyDekretacjiOkno2DMStronaWN(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            return DajKontaStrony(ds, "WN", sySchematu, nrPozycjiKs, nrDekretu, okres);
        }

        public static DataSet DajKontaFrmFKSchematyDekretacjiOkno2DMStronaMA(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            return DajKontaStrony(ds, "MA", sySchematu, nrPozycjiKs, nrDekretu, okres);
        }

        /// <summary>Poziomy konta jednej strony dekretu do siatki okna dekretu (tabela FKSchematyDefKontWN / FKSchematyDefKontMA)</summary>
        static DataSet DajKontaStrony(DataSet ds, string strona, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            // A constant Strona column and the side-free aliases (SymbolAlg, PoziomKonto, SySlow)
            // give the WN and MA tables the same shape. Poziom is turned into display text: 0
            // gives "0 - Syntetyka", and 2 gives "2 - Analityka". Levels with no account part on
            // this side are dropped. Rows are ordered by level only, because the key is fixed to
            // one decree.
            baza.PolDajDS_DA("select OkresO, SySchematu, NrPozycjiKs, NrDekretu, '" + strona + "' Strona," +
                " case when Poziom = 0 then '0 - Syntetyka' else cast(Poziom as varchar(5)) + ' - Analityka' end Poziom, RdRejestru," +
                " PoziomAlg" + strona + " SymbolAlg, PoziomKonto" + strona + " PoziomKonto, PoziomKontoObraz" + strona + " PoziomKontoObraz," +
                " SyTabKonw" + strona + " SyTabKonw, SySlow" + strona + " SySlow, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKSchematyDefKont" +
                " where OkresO=@0" + Dekretu + " and PoziomKonto" + strona + " is not null order by Poziom",
                "FKSchematyDefKont" + strona, ds, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
            return ds;
        }

        /// <summary>Słowniki analityk poziomów kont schematu (z nazwami słowników)</summary>
        public static KodOpis[] DajSymboleSlownikowZeSchematu(int okresO, string sySchematu)
        {
            List<KodOpis> l = new List<KodOpis>();
            // The union merges the WN and MA dictionary columns and drops duplicates, so a
            // dictionary used on both sides appears once. For example, WN using A and MA using A
            // and B yields A and B. The left join keeps dictionaries without an entry in XNagObEw,
            // and isnull turns the missing name into an empty string. Null and empty symbols are
            // excluded. A null sySchematu is sent as an empty string rather than a null parameter.
            using (IDataReader dr = baza.PolDajDataReader("select s.SySlow, isnull(n.NzSlow, '') from (select SySlowWN SySlow from FKSchematyDefKont where OkresO=@0 and SySchematu=@1" +
                " union select SySlowMA from FKSchematyDefKont where OkresO=@0 and SySchematu=@1) s left outer join XNagObEw n on n.SySlow = s.SySlow" +
                " where s.SySlow is not null and s.SySlow <> '' order by s.SySlow", okresO, DbType.Int16, 2, sySchematu ?? "", DbType.AnsiString, 0))
                while (dr.Read())
                    l.Add(new KodOpis(dr.GetString(0).Trim(), dr.GetString(1)));
            // Symbols are trimmed before being returned, and the reader has already been disposed
            // by the using block.
            return l.ToArray();
        }

        public static void UsunKontaDlaDekretu(string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            // Deletes all levels of one decree, both sides at once, because each row carries WN
            // and MA together.
            baza.PolBezW("delete from FKSchematyDefKont where OkresO=@0" + Dekretu, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
        }

        public bool Dopisz()
        {
            // Binds all twenty fields by position to @0 to @19 in Kolumny order. String sizes are
            // passed as 0.
            baza.PolBezW("insert into FKSchematyDefKont (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19)",
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, 0, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, poziom, DbType.Int16, 2,
                rdRejestru, DbType.AnsiString, 0, poziomAlgWN, DbType.AnsiString, 0, poziomKontoWN, DbType.AnsiString, 0, poziomKontoObrazWN, DbType.AnsiString, 0,
                sySlowWN, DbType.AnsiString, 0, syTabKonwWN, DbType.AnsiString, 0, poziomAlgMA, DbType.AnsiString, 0, poziomKontoMA, DbType.AnsiString, 0,
                poziomKontoObrazMA, DbType.AnsiString, 0, sySlowMA, DbType.AnsiString, 0, syTabKonwMA, DbType.AnsiString, 0,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            // Unconditionally true; an insert failure can only surface as an exception from
            // PolBezW.
            return true;
        }

        public static FKSchematyDefKont DataRow2FKSchematyDefKont(DataRow dr)
        {
            // Needs the full Kolumny column names. Tables from DajKontaStrony use aliased columns
            // (SymbolAlg, PoziomKonto) and a text Poziom, so their rows do not fit here.
            return new FKSchematyDefKont
            {
                okresO = PolaFK.I(dr, "OkresO"), sySchematu = PolaFK.T(dr, "SySchematu"), nrPozycjiKs = PolaFK.I(dr, "NrPozycjiKs"),
                nrDekretu = PolaFK.I(dr, "NrDekretu"), poziom = PolaFK.I(dr, "Poziom"), rdRejestru = PolaFK.T(dr, "RdRejestru"),
                poziomAlgWN = PolaFK.T(dr, "PoziomAlgWN"), poziomKontoWN = PolaFK.T(dr, "PoziomKontoWN"), poziomKontoObrazWN = PolaFK.T(dr, "PoziomKontoObrazWN"),
                sySlowWN = PolaFK.T(dr, "SySlowWN"), syTabKonwWN = PolaFK.T(dr, "SyTabKonwWN"), poziomAlgMA = PolaFK.T(dr, "PoziomAlgMA"),
                poziomKontoMA = PolaFK.T(dr, "PoziomKontoMA"), poziomKontoObrazMA = PolaFK.T(dr, "PoziomKontoObrazMA"), sySlowMA = PolaFK.T(dr, "SySlowMA"),
                syTabKonwMA = PolaFK.T(dr, "SyTabKonwMA"), operZaloz = PolaFK.T(dr, "OperZaloz"), dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
