/*
 * Reads and writes the posting lines of posting schemes in table FKSchematyDef. A row is keyed by
 * period, scheme symbol, entry position number and posting number. Positions and postings are also
 * keys of the child tables FKSchematyDefKont and FKSchematyDefDU, so renumbering, updates that
 * change numbers and deletes walk all three tables through the Tabele array. Modyfikuj and Usun
 * run inside a transaction. Inserts and updates build their parameters in one place, Parametry,
 * whose order must follow Kolumny. Readers return a list, one object, or fill table
 * "FKSchematyDef" of a caller's DataSet for the grid, print and copy screens.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Dekret schematu dekretacji (tabela FKSchematyDef), kluczem jest okres, schemat, numer pozycji księgowania i numer
    /// dekretu w pozycji: algorytm kwoty (KW(NAG), KW(POZ), KW(STA), KW(DEK), KW(BEZ)) z kodem kwoty, procentem, stawką VAT,
    /// pozycją ewidencji VAT i klasyfikatorem pozycji dokumentu; strony WN i MA (znak '+'/'-', algorytm konta, konto,
    /// obraz konta, tablica konwersji, czy klasyfikacja DU); treść dekretu. Poziomy kont stron są w FKSchematyDefKont,
    /// klasyfikacje DU w FKSchematyDefDU.
    /// </summary>
    [InitDb]
    public class FKSchematyDef
    {
        public int? okresO;
        public string sySchematu;
        public int? nrPozycjiKs;
        public int? nrDekretu;
        public string rdRejestru;
        public DateTime? dataWaznOd;
        public DateTime? dataWaznDo;
        public bool? ksRownolegle;
        public string kwotaAlg;
        public string syKlasyfPoz;
        public string pozEwVat;
        public string pozVat;
        public string kwotaKod;
        public string nzKwoty;
        public decimal? kwotaStala;
        public decimal? procKwoty;
        public int? kwotaZPozycji;
        public int? kwotaZDekretu;
        public string kwotaZStrony;
        public char? znakWN;
        public string kontoAlgWN;
        public string kontoWN;
        public string kontoObrazWN;
        public string syTabKonwWN;
        public bool? czyDefDUWN;
        public char? znakMA;
        public string kontoAlgMA;
        public string kontoMA;
        public string kontoObrazMA;
        public string syTabKonwMA;
        public bool? czyDefDUMA;
        public string trescDAlg;
        public string trescDekretu;
        public char? jakKwotaOpiNie;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Must be set through SetBaza before any other member is used; every method calls it.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        const string Kolumny = "OkresO, SySchematu, NrPozycjiKs, NrDekretu, RdRejestru, DataWaznOd, DataWaznDo, KsRownolegle, KwotaAlg, SyKlasyfPoz," +
            " PozEwVat, PozVat, KwotaKod, NzKwoty, KwotaStala, ProcKwoty, KwotaZPozycji, KwotaZDekretu, KwotaZStrony, ZnakWN, KontoAlgWN, KontoWN," +
            " KontoObrazWN, SyTabKonwWN, CzyDefDUWN, ZnakMA, KontoAlgMA, KontoMA, KontoObrazMA, SyTabKonwMA, CzyDefDUMA, TrescDAlg, TrescDekretu," +
            " JakKwotaOpiNie, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        /// <summary>
        /// Base select for one period; callers append further conditions that start with " and ".
        /// </summary>
        const string Wszystko = "select " + Kolumny + " from FKSchematyDef where OkresO=@0";
        /// <summary>
        /// The order of scheme, position and posting, which every reader that appends it returns.
        /// </summary>
        const string Porzadek = " order by SySchematu, NrPozycjiKs, NrDekretu";
        // do siatki schematów: znaczniki klasyfikacji DU stron
        const string DoSiatki = "select " + Kolumny + ", NzPozDok, CzyDefDUWN DUWN, CzyDefDUMA DUMA from FKSchematyDef where OkresO=@0";

        /// <summary>
        /// sySchematu must not be null, since its Length sets the parameter size. No match gives
        /// null.
        /// </summary>
        public static FKSchematyDef DajObiekt(int okresO, string sySchematu, int nrPozycjiKs, int nrDekretu)
        {
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and SySchematu=@1 and NrPozycjiKs=@2 and NrDekretu=@3",
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKSchematyDef(dt.Rows[0]) : null;
        }

        /// <summary>Dekrety schematu w kolejności pozycji i dekretów</summary>
        public static List<FKSchematyDef> DajWszystkoOkresOSySchematu(int okresO, string sySchematu)
        {
            List<FKSchematyDef> l = new List<FKSchematyDef>();
            // A null scheme symbol is sent as the empty string, not as DBNull. Each row is mapped
            // through DataRow2FKSchematyDef in the order set by Porzadek.
            foreach (DataRow r in baza.PolDajDT_DA(Wszystko + " and SySchematu=@1" + Porzadek, okresO, DbType.Int16, 2, sySchematu ?? "", DbType.AnsiString, 0).Rows)
                l.Add(DataRow2FKSchematyDef(r));
            return l;
        }

        /// <summary>Dekrety schematu do tabeli FKSchematyDef</summary>
        public static DataSet DajWszystkoOkresOSySchematu(DataSet ds, int okresO, string sySchematu)
        {
            // The DataSet version of the list above, with the same null-to-empty rule.
            baza.PolDajDS_DA(Wszystko + " and SySchematu=@1" + Porzadek, "FKSchematyDef", ds, okresO, DbType.Int16, 2, sySchematu ?? "", DbType.AnsiString, 0);
            return ds;
        }

        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Wszystko + Porzadek, "FKSchematyDef", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>
        /// The grid select also brings NzPozDok and the side flags again under the aliases DUWN and
        /// DUMA.
        /// </summary>
        public static DataSet DajWszystkoFrmSchematyDekretacji(DataSet ds, XOkresy okres)
        {
            baza.PolDajDS_DA(DoSiatki + Porzadek, "FKSchematyDef", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            // Only delegates; a single kind is handled by the list version.
            return DajWszystkoFrmSchematyDekretacjiTabRdRejestru(ds, rdRejestru, okres);
        }

        /// <summary>Dekrety schematów podanych rodzajów rejestrów (lista rozdzielona przecinkami)</summary>
        public static DataSet DajWszystkoFrmSchematyDekretacjiTabRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            // p starts with the period triple as @0. Arguments are evaluated left to right, so
            // PolaFK.ListaRodzajow builds the SQL text, with p as its argument, before p.ToArray()
            // is taken. Whatever it appends to p therefore reaches the query, and the text it
            // returns is placed inside the in (...).
            List<object> p = new List<object> { okres.okresO, DbType.Int16, 2 };
            baza.PolDajDS_DA(DoSiatki + " and SySchematu in (select SySchematu from FKSchematyWykaz where OkresO=@0 and RdRejestru in ("
                + PolaFK.ListaRodzajow(rdRejestru, p) + "))" + Porzadek, "FKSchematyDef", ds, p.ToArray());
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiKopia(DataSet ds, string sySchematu, XOkresy okres)
        {
            // Reads one scheme of the given period, in the same order as the other readers.
            return DajWszystkoOkresOSySchematu(ds, okres.okresO, sySchematu);
        }

        /// <summary>Dekrety wszystkich schematów okresu do wydruku, z nazwą i rodzajem schematu</summary>
        public static DataSet DajWszystkoFrmSchematyDekretacjiWydrukS(DataSet ds, XOkresy okres)
        {
            // d.* takes every column of FKSchematyDef, and the join adds the scheme's header
            // fields. The inner join drops postings whose scheme has no FKSchematyWykaz row in the
            // period. Rows are sorted by register kind first, so schemes print grouped by kind.
            baza.PolDajDS_DA("select d.*, w.NzSchematu, w.CzySumaKonto, w.SyRozrachTran, w.CzyOkresWaz, w.TrescSAlg from FKSchematyDef d" +
                " join FKSchematyWykaz w on w.OkresO = d.OkresO and w.SySchematu = d.SySchematu where d.OkresO=@0 order by d.RdRejestru, d.SySchematu, d.NrPozycjiKs, d.NrDekretu",
                "FKSchematyDef", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        public static int IleDefinicjiWSchemacie(string sySchematu, XOkresy okres)
        {
            // sySchematu must not be null. The result is 0 for a scheme with no postings.
            return baza.PolDajInt("select count(*) from FKSchematyDef where OkresO=@0 and SySchematu=@1", okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
        }

        /// <summary>
        /// Parent table first. Usun walks this array backwards and Modyfikuj skips index 0, so the
        /// order carries meaning.
        /// </summary>
        static readonly string[] Tabele = { "FKSchematyDef", "FKSchematyDefKont", "FKSchematyDefDU" };

        /// <summary>Pozycje schematu od podanej w górę przesuwa o jedną (z ich kontami i klasyfikacjami), zwalniając jej numer</summary>
        public static void PrzenumerujPozycje(string sySchematu, int? nrPozycjiKs, XOkresy okres)
        {
            // The same shift runs in all three tables, so child rows keep pointing at their
            // posting. Example: positions 1, 2, 3 with nrPozycjiKs 2 become 1, 3, 4, which leaves
            // 2 free for a new position. Each table is updated in its own call, outside any
            // transaction opened here.
            foreach (string t in Tabele)
                baza.PolBezW("update " + t + " set NrPozycjiKs = NrPozycjiKs + 1 where OkresO=@0 and SySchematu=@1 and NrPozycjiKs >= @2",
                    okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2);
        }

        /// <summary>Dekrety pozycji od podanego w górę przesuwa o jeden, zwalniając jego numer</summary>
        public static void PrzenumerujDekrety(string sySchematu, int? nrPozycjiKs, int? nrDekretu, XOkresy okres)
        {
            // Only postings of the one position move. Example: postings 1, 2, 3 with nrDekretu 1
            // become 2, 3, 4.
            foreach (string t in Tabele)
                baza.PolBezW("update " + t + " set NrDekretu = NrDekretu + 1 where OkresO=@0 and SySchematu=@1 and NrPozycjiKs = @2 and NrDekretu >= @3",
                    okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
        }

        /// <summary>Czyści treści dekretów schematu (gdy schemat przestaje mieć treść definiowaną dla dekretu)</summary>
        public static void WyczyscTrescDekretuDlaSySchematu(string sySchematu, XOkresy okres)
        {
            // Clears the text of every posting in the scheme in one statement and stores the empty
            // string, not NULL.
            baza.PolBezW("update FKSchematyDef set TrescDekretu = '' where OkresO=@0 and SySchematu=@1", okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
        }

        public bool Dopisz()
        {
            // Parametry also appends the two key numbers as @38 and @39, but this insert uses only
            // @0..@37. The audit fields are stored as the object holds them.
            baza.PolBezW("insert into FKSchematyDef (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19," +
                " @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, @35, @36, @37)", Parametry(nrPozycjiKs, nrDekretu));
            return true;
        }

        public bool Modyfikuj()
        {
            // Passes the current numbers as the old ones, so no child rows move. A null
            // nrPozycjiKs or nrDekretu throws InvalidOperationException from .Value.
            return Modyfikuj(nrPozycjiKs.Value, nrDekretu.Value);
        }

        /// <summary>Zapis dekretu, który miał numery pozycji i dekretu podane (z przeniesieniem jego kont i klasyfikacji DU na nowe numery)</summary>
        public bool Modyfikuj(int staryNrPozycjiKs, int staryNrDekretu)
        {
            // Commit or rollback, and closing the connection, happen only when OtworzTransakcje
            // returned true.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // The row is found by the old numbers (@38, @39) and gets the new ones (@2, @3).
                // OkresO and SySchematu (@0, @1) only select the row and are never changed.
                // Example: a posting saved as position 2 posting 1 and now set to 3/1 is located
                // at 2/1 and rewritten as 3/1.
                baza.PolBezW("update FKSchematyDef set NrPozycjiKs=@2, NrDekretu=@3, RdRejestru=@4, DataWaznOd=@5, DataWaznDo=@6, KsRownolegle=@7, KwotaAlg=@8," +
                    " SyKlasyfPoz=@9, PozEwVat=@10, PozVat=@11, KwotaKod=@12, NzKwoty=@13, KwotaStala=@14, ProcKwoty=@15, KwotaZPozycji=@16, KwotaZDekretu=@17," +
                    " KwotaZStrony=@18, ZnakWN=@19, KontoAlgWN=@20, KontoWN=@21, KontoObrazWN=@22, SyTabKonwWN=@23, CzyDefDUWN=@24, ZnakMA=@25, KontoAlgMA=@26," +
                    " KontoMA=@27, KontoObrazMA=@28, SyTabKonwMA=@29, CzyDefDUMA=@30, TrescDAlg=@31, TrescDekretu=@32, JakKwotaOpiNie=@33, OperZaloz=@34," +
                    " DataCzasZaloz=@35, Oper=@36, DataCzas=@37 where OkresO=@0 and SySchematu=@1 and NrPozycjiKs=@38 and NrDekretu=@39",
                    Parametry(staryNrPozycjiKs, staryNrDekretu));
                // The child rows follow only when a number really changed. They are moved after
                // the parent, inside the same transaction.
                if (staryNrPozycjiKs != nrPozycjiKs || staryNrDekretu != nrDekretu)
                    for (int i = 1; i < Tabele.Length; i++)
                        baza.PolBezW("update " + Tabele[i] + " set NrPozycjiKs=@2, NrDekretu=@3 where OkresO=@0 and SySchematu=@1 and NrPozycjiKs=@4 and NrDekretu=@5",
                            okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2,
                            staryNrPozycjiKs, DbType.Int16, 2, staryNrDekretu, DbType.Int16, 2);
                // Closing also runs on success, so the next call opens a new connection.
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // Any failure rolls back every update above before the exception is rethrown
                // unchanged.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        /// <summary>Usuwa dekret z jego kontami i klasyfikacjami DU</summary>
        public bool Usun()
        {
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Deletes run from the last table to the first, so the DU classifications and
                // account levels go before the posting row itself, all under one transaction.
                for (int i = Tabele.Length - 1; i >= 0; i--)
                    baza.PolBezW("delete from " + Tabele[i] + " where OkresO=@0 and SySchematu=@1 and NrPozycjiKs=@2 and NrDekretu=@3",
                        okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        object[] Parametry(int? klNrPozycjiKs, int? klNrDekretu)
        {
            // The value, DbType, size triples follow Kolumny exactly, so adding a column means
            // adding its triple at the same place. String sizes are passed as 0. The three char
            // fields go through PolaFK.Znak as fixed-length size 1, and the two key numbers passed
            // in become @38 and @39.
            return new object[] {
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, 0, nrPozycjiKs, DbType.Int16, 2, nrDekretu, DbType.Int16, 2,
                rdRejestru, DbType.AnsiString, 0, dataWaznOd, DbType.DateTime, 8, dataWaznDo, DbType.DateTime, 8, ksRownolegle, DbType.Boolean, 1,
                kwotaAlg, DbType.AnsiString, 0, syKlasyfPoz, DbType.AnsiString, 0, pozEwVat, DbType.AnsiString, 0, pozVat, DbType.AnsiString, 0,
                kwotaKod, DbType.AnsiString, 0, nzKwoty, DbType.AnsiString, 0, kwotaStala, DbType.Decimal, 9, procKwoty, DbType.Decimal, 9,
                kwotaZPozycji, DbType.Int32, 4, kwotaZDekretu, DbType.Int32, 4, kwotaZStrony, DbType.AnsiString, 0,
                PolaFK.Znak(znakWN), DbType.AnsiStringFixedLength, 1, kontoAlgWN, DbType.AnsiString, 0, kontoWN, DbType.AnsiString, 0,
                kontoObrazWN, DbType.AnsiString, 0, syTabKonwWN, DbType.AnsiString, 0, czyDefDUWN, DbType.Boolean, 1,
                PolaFK.Znak(znakMA), DbType.AnsiStringFixedLength, 1, kontoAlgMA, DbType.AnsiString, 0, kontoMA, DbType.AnsiString, 0,
                kontoObrazMA, DbType.AnsiString, 0, syTabKonwMA, DbType.AnsiString, 0, czyDefDUMA, DbType.Boolean, 1,
                trescDAlg, DbType.AnsiString, 0, trescDekretu, DbType.AnsiString, 0, PolaFK.Znak(jakKwotaOpiNie), DbType.AnsiStringFixedLength, 1,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8,
                klNrPozycjiKs, DbType.Int16, 2, klNrDekretu, DbType.Int16, 2 };
        }

        public static FKSchematyDef DataRow2FKSchematyDef(DataRow dr)
        {
            // A null row gives null, so a missing lookup result can be passed straight in. Each
            // field is read from the column of the same name.
            if (dr == null) return null;
            return new FKSchematyDef
            {
                okresO = PolaFK.I(dr, "OkresO"), sySchematu = PolaFK.T(dr, "SySchematu"), nrPozycjiKs = PolaFK.I(dr, "NrPozycjiKs"),
                nrDekretu = PolaFK.I(dr, "NrDekretu"), rdRejestru = PolaFK.T(dr, "RdRejestru"), dataWaznOd = PolaFK.D(dr, "DataWaznOd"),
                dataWaznDo = PolaFK.D(dr, "DataWaznDo"), ksRownolegle = PolaFK.B(dr, "KsRownolegle"), kwotaAlg = PolaFK.T(dr, "KwotaAlg"),
                syKlasyfPoz = PolaFK.T(dr, "SyKlasyfPoz"), pozEwVat = PolaFK.T(dr, "PozEwVat"), pozVat = PolaFK.T(dr, "PozVat"),
                kwotaKod = PolaFK.T(dr, "KwotaKod"), nzKwoty = PolaFK.T(dr, "NzKwoty"), kwotaStala = PolaFK.N(dr, "KwotaStala"),
                procKwoty = PolaFK.N(dr, "ProcKwoty"), kwotaZPozycji = PolaFK.I(dr, "KwotaZPozycji"), kwotaZDekretu = PolaFK.I(dr, "KwotaZDekretu"),
                kwotaZStrony = PolaFK.T(dr, "KwotaZStrony"), znakWN = PolaFK.Z(dr, "ZnakWN"), kontoAlgWN = PolaFK.T(dr, "KontoAlgWN"),
                kontoWN = PolaFK.T(dr, "KontoWN"), kontoObrazWN = PolaFK.T(dr, "KontoObrazWN"), syTabKonwWN = PolaFK.T(dr, "SyTabKonwWN"),
                czyDefDUWN = PolaFK.B(dr, "CzyDefDUWN"), znakMA = PolaFK.Z(dr, "ZnakMA"), kontoAlgMA = PolaFK.T(dr, "KontoAlgMA"),
                kontoMA = PolaFK.T(dr, "KontoMA"), kontoObrazMA = PolaFK.T(dr, "KontoObrazMA"), syTabKonwMA = PolaFK.T(dr, "SyTabKonwMA"),
                czyDefDUMA = PolaFK.B(dr, "CzyDefDUMA"), trescDAlg = PolaFK.T(dr, "TrescDAlg"), trescDekretu = PolaFK.T(dr, "TrescDekretu"),
                jakKwotaOpiNie = PolaFK.Z(dr, "JakKwotaOpiNie"), operZaloz = PolaFK.T(dr, "OperZaloz"), dataCzasZaloz = PolaFK.D(dr, "DataCzasZaloz"),
                oper = PolaFK.T(dr, "Oper"), dataCzas = PolaFK.D(dr, "DataCzas")
            };
        }
    }
}
