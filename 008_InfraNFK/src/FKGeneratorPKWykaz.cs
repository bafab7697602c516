/*
 * Keeps the generator schemas of a period, one row per period and symbol, through a static
 * DostepBd set by SetBaza. As in FKGeneratorPKDef, Kolumny, the @0 to @16 insert list, Parametry
 * and Modyfikuj share one 17-column order, with CzySumaKonto last. Lists are sorted by Kolejnosc,
 * and the wykaz variant adds a text column describing the label period. Deleting a schema here
 * leaves its definitions in FKGeneratorPKDef, which has its own delete for one schema.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Schemat generatora poleceń księgowań (PK) okresu (tabela FKGeneratorPKWykaz): symbol, nazwa, kolejność wykonania,
    /// grupa etykiet (kwot) i okres, z którego ją brać, algorytm, okres ważności (CzyOkresWazn; JakiOkresWazn 'S' - schemat,
    /// 'P' - pozycja schematu). Definicje (dekrety) schematu są w FKGeneratorPKDef. Kluczem jest okres i symbol.
    /// </summary>
    [InitDb]
    public class FKGeneratorPKWykaz
    {
        public int? okresO;
        public string pKSymbol;
        public string nazwa;
        public int? kolejnosc;
        public int? okresOEtykiet;
        public string grupaEtykiet;
        public string algorytm;
        public bool? czyOkresWazn;
        public string jakiOkresWazn;
        public DateTime? dataWaznOd;
        public DateTime? dataWaznDo;
        public string opis255;
        /// <summary>Czy dekrety schematu sumować po kontach (bez numeru pozycji księgowania)</summary>
        public bool? czySumaKonto;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        internal const string Kolumny = "OkresO, PKSymbol, Nazwa, Kolejnosc, OkresOEtykiet, GrupaEtykiet, Algorytm, CzyOkresWazn, JakiOkresWazn, DataWaznOd, DataWaznDo," +
            " Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas, CzySumaKonto";
        const string Wszystko = "select " + Kolumny + " from FKGeneratorPKWykaz where OkresO=@0";

        public static FKGeneratorPKWykaz DajObiekt(int? okresO, string pKSymbol)
        {
            // A null symbol is searched as an empty string. Only row 0 is used; if the schema is
            // missing the result is null.
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and PKSymbol=@1", okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0);
            return dt.Rows.Count > 0 ? DataRow2FKGeneratorPKWykaz(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string pKSymbol)
        {
            return baza.PolDajInt("select count(*) from FKGeneratorPKWykaz where OkresO=@0 and PKSymbol=@1", okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0) > 0;
        }

        public static bool CzyIstniejeKolejnosc(int okresO, int kolejnosc)
        {
            // Checks one Kolejnosc across all schemas of the period, unlike the per-schema check
            // in FKGeneratorPKDef.
            return baza.PolDajInt("select count(*) from FKGeneratorPKWykaz where OkresO=@0 and Kolejnosc=@1", okresO, DbType.Int16, 2, kolejnosc, DbType.Int16, 2) > 0;
        }

        /// <summary>Największa kolejność schematu okresu (0, gdy schematów nie ma)</summary>
        public static int DajOstatniaKolejnosc(int okresO)
        {
            // Returns 0 when the period has no schemas; with orders 1, 2 and 5 it returns 5.
            return baza.PolDajInt("select isnull(max(Kolejnosc), 0) from FKGeneratorPKWykaz where OkresO=@0", okresO, DbType.Int16, 2);
        }

        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Wszystko + " order by Kolejnosc", "FKGeneratorPKWykaz", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Schematy okresu do wykazu (z opisem okresu etykiet, "okres n")</summary>
        public static DataSet DajWszystkoOkresOGeneratorPKWykaz(int okresO, DataSet ds)
        {
            // Lists the columns explicitly instead of using Kolumny. It adds
            // XOkresyOpisOkresOEtykiet, built as 'okres ' followed by OkresOEtykiet as text, so 3
            // becomes okres 3. Rows go to the same FKGeneratorPKWykaz table name as the plain
            // list.
            baza.PolDajDS_DA("select w.OkresO, w.PKSymbol, w.Nazwa, w.Kolejnosc, w.OkresOEtykiet, w.GrupaEtykiet, w.Algorytm, w.CzyOkresWazn, w.JakiOkresWazn," +
                " w.DataWaznOd, w.DataWaznDo, w.Opis255, w.OperZaloz, w.DataCzasZaloz, w.Oper, w.DataCzas, w.CzySumaKonto, 'okres ' + cast(w.OkresOEtykiet as varchar(10)) XOkresyOpisOkresOEtykiet" +
                " from FKGeneratorPKWykaz w where w.OkresO=@0 order by w.Kolejnosc", "FKGeneratorPKWykaz", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoOkresOGrupaEtykiet(int okresO, string grupaEtykiet, DataSet ds)
        {
            // Filters on the schema's own GrupaEtykiet.
            baza.PolDajDS_DA(Wszystko + " and GrupaEtykiet=@1 order by Kolejnosc", "FKGeneratorPKWykaz", ds, okresO, DbType.Int16, 2, grupaEtykiet ?? "", DbType.AnsiString, 0);
            return ds;
        }

        public bool Dopisz()
        {
            // Parametry is passed as the whole params list, binding its 17 triples to @0 to @16.
            baza.PolBezW("insert into FKGeneratorPKWykaz (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // @12 and @13 are not set, so the creation data stays; @0 and @1 only locate the row.
            baza.PolBezW("update FKGeneratorPKWykaz set Nazwa=@2, Kolejnosc=@3, OkresOEtykiet=@4, GrupaEtykiet=@5, Algorytm=@6, CzyOkresWazn=@7, JakiOkresWazn=@8," +
                " DataWaznOd=@9, DataWaznDo=@10, Opis255=@11, Oper=@14, DataCzas=@15, CzySumaKonto=@16 where OkresO=@0 and PKSymbol=@1", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Removes only the schema row. Definitions with the same period and symbol in
            // FKGeneratorPKDef remain.
            baza.PolBezW("delete from FKGeneratorPKWykaz where OkresO=@0 and PKSymbol=@1", okresO, DbType.Int16, 2, pKSymbol, DbType.AnsiString, 0);
            return true;
        }

        object[] Parametry()
        {
            // Triple n becomes @n in Kolumny order. A null czySumaKonto is sent as false, so the
            // column never receives null from this class.
            return new object[] { okresO, DbType.Int16, 2, pKSymbol, DbType.AnsiString, 0, nazwa, DbType.AnsiString, 0, kolejnosc, DbType.Int16, 2,
                okresOEtykiet, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, 0, algorytm, DbType.AnsiString, 0, czyOkresWazn, DbType.Boolean, 1,
                jakiOkresWazn, DbType.AnsiString, 0, dataWaznOd, DbType.DateTime, 8, dataWaznDo, DbType.DateTime, 8, opis255, DbType.AnsiString, 0,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8, czySumaKonto ?? false, DbType.Boolean, 1 };
        }

        public static FKGeneratorPKWykaz DataRow2FKGeneratorPKWykaz(DataRow dr)
        {
            // CzySumaKonto is read only when the source table has that column; otherwise it stays
            // null, so data sets filled without it still map. All other columns are read by name.
            return new FKGeneratorPKWykaz
            {
                okresO = PolaFK.I(dr, "OkresO"), pKSymbol = PolaFK.T(dr, "PKSymbol"), nazwa = PolaFK.T(dr, "Nazwa"), kolejnosc = PolaFK.I(dr, "Kolejnosc"),
                okresOEtykiet = PolaFK.I(dr, "OkresOEtykiet"), grupaEtykiet = PolaFK.T(dr, "GrupaEtykiet"), algorytm = PolaFK.T(dr, "Algorytm"),
                czyOkresWazn = PolaFK.B(dr, "CzyOkresWazn"), jakiOkresWazn = PolaFK.T(dr, "JakiOkresWazn"), dataWaznOd = PolaFK.D(dr, "DataWaznOd"),
                dataWaznDo = PolaFK.D(dr, "DataWaznDo"), opis255 = PolaFK.T(dr, "Opis255"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas"),
                czySumaKonto = dr.Table.Columns.Contains("CzySumaKonto") ? PolaFK.B(dr, "CzySumaKonto") : null
            };
        }
    }
}
