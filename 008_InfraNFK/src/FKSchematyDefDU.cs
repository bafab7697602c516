/*
 * Reads, inserts and deletes the DU classification rows of scheme decrees in the FKSchematyDefDU
 * table, always within one period (OkresO). Every query starts from the shared Wszystko text with
 * the period as @0, optionally narrows it with Dekretu (@1 to @3 bound by KluczDekretu), and
 * appends Porzadek. Parameters are passed to the static baza object as flat triples of value,
 * DbType and size. SetBaza must be called before any other member, because every method uses that
 * one shared connection object. DajStrone reshapes one side (WN or MA) of a decree for the decree
 * window, and Dopisz writes one instance back in the column order fixed by Kolumny.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Klasyfikacja DU (dodatkowe urządzenia, np. klasyfikacja budżetowa) dekretu schematu (tabela FKSchematyDefDU),
    /// kluczem jest dekret i liczba porządkowa symbolu. Jeden wiersz niesie symbol obu stron: słownik, symbol DU, jego
    /// algorytm (DU(SYSLOW) - wybrany z listy, DU(NAG) - z nagłówka dokumentu), obraz i procent kwoty strony WN i MA.
    /// </summary>
    [InitDb]
    public class FKSchematyDefDU
    {
        /// <summary>
        /// Each field holds one column of Kolumny under the same name. All are nullable so that
        /// database nulls can be carried, and Dopisz writes them back in the same positional order.
        /// </summary>
        public int? okresO;
        public string sySchematu;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public int? lpDUSymbol;
        public string sySlowWN;
        public string sySlowMA;
        public string rdRejestru;
        public string dUSymbolWN;
        public string dUSymbolAlgWN;
        public string dUSymbolObrazWN;
        public decimal? procKwotyWN;
        public string dUSymbolMA;
        public string dUSymbolAlgMA;
        public string dUSymbolObrazMA;
        public decimal? procKwotyMA;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// One connection object shared by every instance and every static method of the class.
        /// Until SetBaza assigns it, any query here dereferences null and throws
        /// NullReferenceException.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, SySchematu, NrPozycjiKs, NrDekretu, LpDUSymbol, SySlowWN, SySlowMA, RdRejestru, DUSymbolWN, DUSymbolAlgWN," +
            " DUSymbolObrazWN, ProcKwotyWN, DUSymbolMA, DUSymbolAlgMA, DUSymbolObrazMA, ProcKwotyMA, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        const string Wszystko = "select " + Kolumny + " from FKSchematyDefDU where OkresO=@0";
        /// <summary>
        /// The sort follows the key, so rows come grouped by scheme, position and decree, and
        /// within a decree in ascending LpDUSymbol.
        /// </summary>
        const string Porzadek = " order by SySchematu, NrPozycjiKs, NrDekretu, LpDUSymbol";
        const string Dekretu = " and SySchematu=@1 and NrPozycjiKs=@2 and NrDekretu=@3";

        static object[] KluczDekretu(int okresO, string sySchematu, int nrPozycjiKs, int nrDekretu)
        {
            // Twelve items, meaning four value, DbType and size triples for @0 to @3. The scheme
            // symbol is sized by its own length, so a null sySchematu throws
            // NullReferenceException here before any query runs.
            return new object[] { okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2 };
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Wszystko + Porzadek, "FKSchematyDefDU", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiKopia(DataSet ds, string sySchematu, XOkresy okres)
        {
            baza.PolDajDS_DA(Wszystko + " and SySchematu=@1" + Porzadek, "FKSchematyDefDU", ds, okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiWydrukS(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            baza.PolDajDS_DA(Wszystko + Dekretu + Porzadek, "FKSchematyDefDU", ds, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
            return ds;
        }

        public static DataSet DajKontaFrmFKSchematyDekretacjiOkno2DMStronaWN(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            return DajStrone(ds, "WN", sySchematu, nrPozycjiKs, nrDekretu, okres);
        }

        public static DataSet DajKontaFrmFKSchematyDekretacjiOkno2DMStronaMA(DataSet ds, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            return DajStrone(ds, "MA", sySchematu, nrPozycjiKs, nrDekretu, okres);
        }

        /// <summary>Symbole DU jednej strony dekretu do siatki okna dekretu (tabela FKSchematyDefDUWN / FKSchematyDefDUMA)</summary>
        static DataSet DajStrone(DataSet ds, string strona, string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            // Columns are aliased without the side suffix, so the WN and MA tables share one
            // shape. Any algorithm other than DU(SYSLOW), null included, is shown as taken from
            // the document header. Rows with no dictionary on this side are left out. ProcKwoty
            // arrives as varchar and the loop below turns it into a decimal rendered in the
            // current culture with at most four decimals, so "100.0000" becomes "100". A null
            // ProcKwoty is not a string and stays DBNull.
            baza.PolDajDS_DA("select SySlow" + strona + " SySlow, DUSymbol" + strona + " DUSymbol," +
                " case when DUSymbolAlg" + strona + " = 'DU(SYSLOW)' then 'Symbol DU wybrany z listy' else 'Symbol DU z nagłówka dokumentu' end DUSymbolAlg," +
                " DUSymbolObraz" + strona + " DUSymbolObraz, cast(ProcKwoty" + strona + " as varchar(20)) ProcKwoty from FKSchematyDefDU" +
                " where OkresO=@0" + Dekretu + " and SySlow" + strona + " is not null order by LpDUSymbol",
                "FKSchematyDefDU" + strona, ds, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
            // okno dekretu czyta procenty w kulturze użytkownika
            foreach (DataRow r in ds.Tables["FKSchematyDefDU" + strona].Rows)
                if (r["ProcKwoty"] is string p) r["ProcKwoty"] = decimal.Parse(p, CultureInfo.InvariantCulture).ToString("0.####");
            return ds;
        }

        public static void UsunDUDlaDekretu(string sySchematu, int nrPozycjiKs, int nrDekretu, XOkresy okres)
        {
            // Removes every LpDUSymbol row of the decree in one statement. If nothing matches,
            // nothing happens.
            baza.PolBezW("delete from FKSchematyDefDU where OkresO=@0" + Dekretu, KluczDekretu(okres.okresO, sySchematu, nrPozycjiKs, nrDekretu));
        }

        public bool Dopisz()
        {
            // Binds the twenty fields positionally to @0 to @19 in Kolumny order. String sizes are
            // given as 0 here, not as the value length used by the readers.
            baza.PolBezW("insert into FKSchematyDefDU (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19)",
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, 0, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2, lpDUSymbol, DbType.Int16, 2,
                sySlowWN, DbType.AnsiString, 0, sySlowMA, DbType.AnsiString, 0, rdRejestru, DbType.AnsiString, 0, dUSymbolWN, DbType.AnsiString, 0,
                dUSymbolAlgWN, DbType.AnsiString, 0, dUSymbolObrazWN, DbType.AnsiString, 0, procKwotyWN, DbType.Decimal, 9, dUSymbolMA, DbType.AnsiString, 0,
                dUSymbolAlgMA, DbType.AnsiString, 0, dUSymbolObrazMA, DbType.AnsiString, 0, procKwotyMA, DbType.Decimal, 9,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8);
            // The result is unconditionally true, so a failed insert can only show up as an
            // exception from PolBezW.
            return true;
        }

        public static FKSchematyDefDU DataRow2FKSchematyDefDU(DataRow dr)
        {
            // Expects a row with the full Kolumny column names, such as rows from DajWszystko or
            // DajWszystkoFrmSchematyDekretacjiWydrukS. Tables filled by DajStrone carry aliased
            // columns (SySlow, DUSymbol) instead.
            return new FKSchematyDefDU
            {
                okresO = PolaFK.I(dr, "OkresO"), sySchematu = PolaFK.T(dr, "SySchematu"), nrPozycjiKs = PolaFK.I(dr, "NrPozycjiKs"),
                nrDekretu = PolaFK.I(dr, "NrDekretu"), lpDUSymbol = PolaFK.I(dr, "LpDUSymbol"), sySlowWN = PolaFK.T(dr, "SySlowWN"),
                sySlowMA = PolaFK.T(dr, "SySlowMA"), rdRejestru = PolaFK.T(dr, "RdRejestru"), dUSymbolWN = PolaFK.T(dr, "DUSymbolWN"),
                dUSymbolAlgWN = PolaFK.T(dr, "DUSymbolAlgWN"), dUSymbolObrazWN = PolaFK.T(dr, "DUSymbolObrazWN"), procKwotyWN = PolaFK.N(dr, "ProcKwotyWN"),
                dUSymbolMA = PolaFK.T(dr, "DUSymbolMA"), dUSymbolAlgMA = PolaFK.T(dr, "DUSymbolAlgMA"), dUSymbolObrazMA = PolaFK.T(dr, "DUSymbolObrazMA"),
                procKwotyMA = PolaFK.N(dr, "ProcKwotyMA"), operZaloz = PolaFK.T(dr, "OperZaloz"), dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
