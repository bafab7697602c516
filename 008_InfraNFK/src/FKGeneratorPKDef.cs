/*
 * Stores the definitions (dekrety) of generator schemas, keyed by period, schema symbol, position
 * and dekret number, through a static DostepBd set by SetBaza. Kolumny, the @0 to @34 list in
 * Dopisz, Parametry and the SET list in Modyfikuj all depend on one order of 35 columns. The nth
 * column, placeholder @n and nth value triple must stay aligned, so a new column has to be added
 * to all of them and to DataRow2FKGeneratorPKDef. List queries append Porzadek, so each schema's
 * definitions come back in execution order. DajOstatniaKolejnosc and CzyIstniejeKolejnosc read the
 * highest Kolejnosc of a schema and test a given one.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>
    /// Definicja (dekret) schematu generatora PK (tabela FKGeneratorPKDef): pozycja i dekret, kolejność wykonania, funkcja
    /// etykiet (okres, grupa, kod), algorytm kwoty (FUNKCJA, STAŁA, BEZ) z kwotą stałą, strony WN i MA (znak, rodzaj pozycji,
    /// konto, cecha podatkowa z algorytmem i datą zobowiązania), treść, opis, numer i data dowodu (algorytmy i wartości),
    /// sumowanie kont, okres ważności. Kluczem jest okres, schemat, pozycja i dekret.
    /// </summary>
    [InitDb]
    public class FKGeneratorPKDef
    {
        public int? okresO;
        public string pKSymbol;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public int? kolejnosc;
        public int? okresOEtykiety;
        public string grupaEtykiet;
        public string kodFunkcjiEtykiet;
        public string kwotaAlg;
        public decimal? kwotaStala;
        public char? znakWN;
        public string pKPozycjaWN;
        public string pKKontoWN;
        public string pKPodatekWN;
        public string pKPodatekAlgWN;
        public DateTime? pKDataZobPodWN;
        public char? znakMA;
        public string pKPozycjaMA;
        public string pKKontoMA;
        public string pKPodatekMA;
        public string pKPodatekAlgMA;
        public DateTime? pKDataZobPodMA;
        public string pKAlgTrescdekret;
        public string pKTrescDekret;
        public string pKAlgOpisDekret;
        public string pKOpisDekret;
        public string pKAlgDokNr;
        public string pKAlgDokDtWys;
        public bool? czySumaKonto;
        public DateTime? dataWaznOd;
        public DateTime? dataWaznDo;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        internal const string Kolumny = "OkresO, PKSymbol, NrPozycjiKs, NrDekretu, Kolejnosc, OkresOEtykiety, GrupaEtykiet, KodFunkcjiEtykiet, KwotaAlg, KwotaStala," +
            " ZnakWN, PKPozycjaWN, PKKontoWN, PKPodatekWN, PKPodatekAlgWN, PKDataZobPodWN, ZnakMA, PKPozycjaMA, PKKontoMA, PKPodatekMA, PKPodatekAlgMA, PKDataZobPodMA," +
            " PKAlgTrescdekret, PKTrescDekret, PKAlgOpisDekret, PKOpisDekret, PKAlgDokNr, PKAlgDokDtWys, CzySumaKonto, DataWaznOd, DataWaznDo," +
            " OperZaloz, DataCzasZaloz, Oper, DataCzas";
        const string Wszystko = "select " + Kolumny + " from FKGeneratorPKDef where OkresO=@0";
        /// <summary>
        /// Sorts within a schema by execution order, then by position and dekret. Definitions with
        /// equal Kolejnosc still come in key order.
        /// </summary>
        const string Porzadek = " order by PKSymbol, Kolejnosc, NrPozycjiKs, NrDekretu";

        public static FKGeneratorPKDef DajObiekt(int? okresO, string pKSymbol, int nrPozycjiKs, int nrDekretu)
        {
            // A null symbol is searched as an empty string. Only row 0 is turned into an object;
            // with no match the result is null.
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and PKSymbol=@1 and NrPozycjiKs=@2 and NrDekretu=@3", okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0,
                nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKGeneratorPKDef(dt.Rows[0]) : null;
        }

        public static bool CzyIstniejeKolejnosc(int okresO, string pKSymbol, int kolejnosc)
        {
            // Checks within one schema only; the same Kolejnosc in another schema of the period is
            // not counted.
            return baza.PolDajInt("select count(*) from FKGeneratorPKDef where OkresO=@0 and PKSymbol=@1 and Kolejnosc=@2",
                okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0, kolejnosc, DbType.Int16, 2) > 0;
        }

        /// <summary>Największa kolejność definicji schematu (0, gdy definicji nie ma)</summary>
        public static int DajOstatniaKolejnosc(int okresO, string pKSymbol)
        {
            // isnull turns the empty case into 0. With orders 10 and 20 the result is 20, and with
            // no definitions it is 0.
            return baza.PolDajInt("select isnull(max(Kolejnosc), 0) from FKGeneratorPKDef where OkresO=@0 and PKSymbol=@1", okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0);
        }

        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Puts all schemas of the period in one table; Porzadek keeps each schema's
            // definitions together.
            baza.PolDajDS_DA(Wszystko + Porzadek, "FKGeneratorPKDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoDlaWykazu(int okresO, string pKSymbol, DataSet ds)
        {
            // Same columns and order as the full list, limited to one schema.
            baza.PolDajDS_DA(Wszystko + " and PKSymbol=@1" + Porzadek, "FKGeneratorPKDef", ds, okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0);
            return ds;
        }

        public static DataSet DajWszystkoOkresOGrupaEtykiet(int okresO, string grupaEtykiet, DataSet ds)
        {
            // Filters on the definition's own GrupaEtykiet, across every schema of the period.
            baza.PolDajDS_DA(Wszystko + " and GrupaEtykiet=@1" + Porzadek, "FKGeneratorPKDef", ds, okresO, DbType.Int16, 2, grupaEtykiet ?? "", DbType.AnsiString, 0);
            return ds;
        }

        /// <summary>Definicje schematów okresu do wykazu (z typem funkcji etykiet)</summary>
        public static DataSet DajWszystkoOkresOGeneratorPKWykaz(int okresO, DataSet ds)
        {
            // The left join keeps definitions with no matching label function, leaving
            // FKEtykietyFunkcjeWykTyp null. The function is looked up in period OkresOEtykiety,
            // not in the definition's own period. d.* returns every table column, so new columns
            // appear here without changing the query.
            baza.PolDajDS_DA("select d.*, f.TypFunkcji FKEtykietyFunkcjeWykTyp from FKGeneratorPKDef d left outer join FKEtykietyFunkcjeWyk f" +
                " on f.OkresO = d.OkresOEtykiety and f.GrupaEtykiet = d.GrupaEtykiet and f.KodFunkcjiEtykiet = d.KodFunkcjiEtykiet" +
                " where d.OkresO=@0 order by d.PKSymbol, d.Kolejnosc, d.NrPozycjiKs, d.NrDekretu", "FKGeneratorPKDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static void UsunWszystkoDlaWykazu(int okresO, string pKSymbol)
        {
            // Removes every definition of one schema at once; the schema row in FKGeneratorPKWykaz
            // stays.
            baza.PolBezW("delete from FKGeneratorPKDef where OkresO=@0 and PKSymbol=@1", okresO, DbType.Int16, 2, pKSymbol ?? "", DbType.AnsiString, 0);
        }

        public bool Dopisz()
        {
            // The Parametry array is passed as the whole params list, so its 35 triples bind to @0
            // to @34 in Kolumny order.
            baza.PolBezW("insert into FKGeneratorPKDef (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19," +
                " @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Sets @4 to @30, @33 and @34 but skips @31 and @32. OperZaloz and DataCzasZaloz
            // therefore keep their insert values, even though Parametry still supplies them. @0 to
            // @3 appear only in the key.
            baza.PolBezW("update FKGeneratorPKDef set Kolejnosc=@4, OkresOEtykiety=@5, GrupaEtykiet=@6, KodFunkcjiEtykiet=@7, KwotaAlg=@8, KwotaStala=@9, ZnakWN=@10," +
                " PKPozycjaWN=@11, PKKontoWN=@12, PKPodatekWN=@13, PKPodatekAlgWN=@14, PKDataZobPodWN=@15, ZnakMA=@16, PKPozycjaMA=@17, PKKontoMA=@18, PKPodatekMA=@19," +
                " PKPodatekAlgMA=@20, PKDataZobPodMA=@21, PKAlgTrescdekret=@22, PKTrescDekret=@23, PKAlgOpisDekret=@24, PKOpisDekret=@25, PKAlgDokNr=@26," +
                " PKAlgDokDtWys=@27, CzySumaKonto=@28, DataWaznOd=@29, DataWaznDo=@30, Oper=@33, DataCzas=@34" +
                " where OkresO=@0 and PKSymbol=@1 and NrPozycjiKs=@2 and NrDekretu=@3", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Builds its own four key triples; the symbol size is 0, as elsewhere in this class.
            baza.PolBezW("delete from FKGeneratorPKDef where OkresO=@0 and PKSymbol=@1 and NrPozycjiKs=@2 and NrDekretu=@3", okresO, DbType.Int16, 2, pKSymbol, DbType.AnsiString, 0,
                nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return true;
        }

        object[] Parametry()
        {
            // Each value is followed by its DbType and a size, and triple n becomes @n. ZnakWN and
            // ZnakMA pass through PolaFK.Znak and are bound as one-character fixed strings. Moving
            // any triple shifts every placeholder after it.
            return new object[] { okresO, DbType.Int16, 2, pKSymbol, DbType.AnsiString, 0, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2,
                kolejnosc, DbType.Int16, 2, okresOEtykiety, DbType.Int16, 2, grupaEtykiet, DbType.AnsiString, 0, kodFunkcjiEtykiet, DbType.AnsiString, 0,
                kwotaAlg, DbType.AnsiString, 0, kwotaStala, DbType.Decimal, 9,
                PolaFK.Znak(znakWN), DbType.AnsiStringFixedLength, 1, pKPozycjaWN, DbType.AnsiString, 0, pKKontoWN, DbType.AnsiString, 0,
                pKPodatekWN, DbType.AnsiString, 0, pKPodatekAlgWN, DbType.AnsiString, 0, pKDataZobPodWN, DbType.DateTime, 8,
                PolaFK.Znak(znakMA), DbType.AnsiStringFixedLength, 1, pKPozycjaMA, DbType.AnsiString, 0, pKKontoMA, DbType.AnsiString, 0,
                pKPodatekMA, DbType.AnsiString, 0, pKPodatekAlgMA, DbType.AnsiString, 0, pKDataZobPodMA, DbType.DateTime, 8,
                pKAlgTrescdekret, DbType.AnsiString, 0, pKTrescDekret, DbType.AnsiString, 0, pKAlgOpisDekret, DbType.AnsiString, 0, pKOpisDekret, DbType.AnsiString, 0,
                pKAlgDokNr, DbType.AnsiString, 0, pKAlgDokDtWys, DbType.AnsiString, 0, czySumaKonto, DbType.Boolean, 1,
                dataWaznOd, DbType.DateTime, 8, dataWaznDo, DbType.DateTime, 8,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8 };
        }

        public static FKGeneratorPKDef DataRow2FKGeneratorPKDef(DataRow dr)
        {
            // Reads all 35 Kolumny columns by name. The joined FKEtykietyFunkcjeWykTyp column of
            // the wykaz list is not mapped.
            return new FKGeneratorPKDef
            {
                okresO = PolaFK.I(dr, "OkresO"), pKSymbol = PolaFK.T(dr, "PKSymbol"), nrPozycjiKs = PolaFK.I(dr, "NrPozycjiKs"), nrDekretu = PolaFK.I(dr, "NrDekretu"),
                kolejnosc = PolaFK.I(dr, "Kolejnosc"), okresOEtykiety = PolaFK.I(dr, "OkresOEtykiety"), grupaEtykiet = PolaFK.T(dr, "GrupaEtykiet"),
                kodFunkcjiEtykiet = PolaFK.T(dr, "KodFunkcjiEtykiet"), kwotaAlg = PolaFK.T(dr, "KwotaAlg"), kwotaStala = PolaFK.N(dr, "KwotaStala"),
                znakWN = PolaFK.Z(dr, "ZnakWN"), pKPozycjaWN = PolaFK.T(dr, "PKPozycjaWN"), pKKontoWN = PolaFK.T(dr, "PKKontoWN"), pKPodatekWN = PolaFK.T(dr, "PKPodatekWN"),
                pKPodatekAlgWN = PolaFK.T(dr, "PKPodatekAlgWN"), pKDataZobPodWN = PolaFK.D(dr, "PKDataZobPodWN"), znakMA = PolaFK.Z(dr, "ZnakMA"),
                pKPozycjaMA = PolaFK.T(dr, "PKPozycjaMA"), pKKontoMA = PolaFK.T(dr, "PKKontoMA"), pKPodatekMA = PolaFK.T(dr, "PKPodatekMA"),
                pKPodatekAlgMA = PolaFK.T(dr, "PKPodatekAlgMA"), pKDataZobPodMA = PolaFK.D(dr, "PKDataZobPodMA"), pKAlgTrescdekret = PolaFK.T(dr, "PKAlgTrescdekret"),
                pKTrescDekret = PolaFK.T(dr, "PKTrescDekret"), pKAlgOpisDekret = PolaFK.T(dr, "PKAlgOpisDekret"), pKOpisDekret = PolaFK.T(dr, "PKOpisDekret"),
                pKAlgDokNr = PolaFK.T(dr, "PKAlgDokNr"), pKAlgDokDtWys = PolaFK.T(dr, "PKAlgDokDtWys"), czySumaKonto = PolaFK.B(dr, "CzySumaKonto"),
                dataWaznOd = PolaFK.D(dr, "DataWaznOd"), dataWaznDo = PolaFK.D(dr, "DataWaznDo"), operZaloz = PolaFK.T(dr, "OperZaloz"),
                dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"), oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
