/*
 * Reads and writes the registers of an accounting period in FKRejestry, together with the account
 * from FKRejestryKonta and the dependent rows removed along with a register. All queries bind
 * parameters as value/DbType/size triples, with the period as a two-byte integer at @0. Lista
 * appends one triple per requested kind and names each from the running count. Daj combines a
 * chosen select (full list, numbering, documents or accounts) with a filter on journal kind or
 * register kinds, then fills a named DataSet table. Single registers come from DajObiekt through
 * DataRow2FKRejestry, which supplies defaults for NULL columns. The I_ methods resolve keys
 * against the company's current period.
 */
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Rejestr księgowy okresu obrachunkowego (kasa, bank, zakup, sprzedaż, …): rodzaj rejestru
    /// i dziennika, numeracja dowodów (JakNumeracja 'A' - automatyczna, 'R' - ręczna; JakOkresNum
    /// 'M' - miesięczna, 'R' - roczna; format numeru grupy dokumentów), obiekt ewidencyjny, waluta.
    /// Kluczem jest okres i symbol rejestru.
    /// </summary>
    [InitDb]
    public class FKRejestry : IKlasaDziedzinowa
    {
        public int? okresO;
        public string rdRejestru = "";
        public string syRejestru = "";
        /// <summary>
        /// The defaults 'O', 'N', 'A' and 'M' match those that DataRow2FKRejestry uses for NULL
        /// columns, so a new object and a read one with empty columns agree.
        /// </summary>
        public char? rdDziennika = 'O';
        public string nzRejestru = "";
        /// <summary>
        /// Sort position; registers are listed by it first and then by symbol.
        /// </summary>
        public int lpRejestru;
        public string sySlow;
        public char jakWaluta = 'N';
        public string syWaluty;
        public string jakDataVat;
        /// <summary>
        /// Null when the register does not use a bank rate; the constructor keeps it only when
        /// czyTKursuBank is true.
        /// </summary>
        public string tkursuBank;
        public bool? czyDokVat;
        public char? jakKsDokument = 'A';
        /// <summary>Jakie dokumenty VAT rejestr przyjmuje: S - sprzedaż, Z - zakup, R - oba</summary>
        public char? jakieDokVat;
        /// <summary>Czy rejestr zakupu przyjmuje zakupy do sprzedaży opodatkowanej i nieopodatkowanej (pozycje ewidencji OpiNie)</summary>
        public bool? czyZakupOpiNie = false;
        public string syAutoDekret;
        public char? jakNumeracja = 'A';
        public char? jakOkresNum = 'M';
        public string syFormatuNum;
        public string grupaDok = "DOW";
        public string opis = "";
        public bool czyAktywny = true;
        public string syRejestruVat;
        public string syFunKwVat;
        public string syStawkiVat;
        /// <summary>Konto rejestru (FKRejestryKonta); null, gdy rejestr go nie ma</summary>
        public string konto;
        public string operZaloz = "";
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        public FKRejestry() { }

        /// <summary>Rejestr z wartościami pól w kolejności kolumn tabeli (jak go zakłada import z obcych systemów)</summary>
        public FKRejestry(int? okresO, string rdRejestru, string syRejestru, char? rdDziennika, string nzRejestru, bool czyDokVat, int? lpRejestru,
            char jakWaluta, string syWaluty, string jakDataVat, bool czyTKursuBank, bool czyAktywny, char? jakKsDokument, string syAutoDekret,
            char? jakNumeracja, char? jakOkresNum, string syFormatuNum, string sySlow, string grupaDok, string opis, bool czyKonto, char jakieDokVat,
            string syRejestruVat, string syFunKwVat, string syStawkiVat, string tkursuBank, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.okresO = okresO; this.rdRejestru = rdRejestru; this.syRejestru = syRejestru; this.rdDziennika = rdDziennika; this.nzRejestru = nzRejestru;
            // A missing lpRejestru becomes 0.
            this.czyDokVat = czyDokVat; this.lpRejestru = lpRejestru ?? 0; this.jakWaluta = jakWaluta; this.syWaluty = syWaluty; this.jakDataVat = jakDataVat;
            // tkursuBank is kept only when czyTKursuBank is true; otherwise it is null.
            this.tkursuBank = czyTKursuBank ? tkursuBank : null; this.czyAktywny = czyAktywny; this.jakKsDokument = jakKsDokument; this.syAutoDekret = syAutoDekret;
            this.jakNumeracja = jakNumeracja; this.jakOkresNum = jakOkresNum; this.syFormatuNum = syFormatuNum; this.sySlow = sySlow; this.grupaDok = grupaDok;
            // A '\0' jakieDokVat means none and is stored as null.
            this.opis = opis; this.jakieDokVat = jakieDokVat == '\0' ? (char?)null : jakieDokVat; this.syRejestruVat = syRejestruVat; this.syFunKwVat = syFunKwVat;
            this.syStawkiVat = syStawkiVat; this.operZaloz = operZaloz; this.dataCzasZaloz = dataCzasZaloz; this.oper = oper; this.dataCzas = dataCzas;
        }

        /// <summary>Rodzaj rejestru okresu; pusty, gdy rejestru nie ma</summary>
        public static string DajRdRejestru(int okresO, string syRejestru)
        {
            // Goes through DajObiekt, so the account query also runs even though only the kind is
            // used.
            FKRejestry r = DajObiekt(okresO, syRejestru);
            return r == null ? "" : r.rdRejestru;
        }

        /// <summary>
        /// Shared by all instances; SetBaza must run before any method here.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// The alias r lets Daj append conditions such as r.RdDziennika to any of the selects that
        /// extend this one.
        /// </summary>
        const string kolumny = "select r.okresO, r.rdRejestru, r.syRejestru, r.rdDziennika, r.nzRejestru, r.lpRejestru, r.sySlow, r.jakWaluta, r.syWaluty," +
            " r.jakDataVat, r.tkursuBank, r.czyDokVat, r.jakKsDokument, r.syAutoDekret, r.jakNumeracja, r.jakOkresNum, r.syFormatuNum, r.grupaDok, r.opis," +
            " r.czyAktywny, r.syRejestruVat, r.syFunKwVat, r.syStawkiVat, r.jakieDokVat, r.czyZakupOpiNie, r.operZaloz, r.dataCzasZaloz, r.oper, r.dataCzas from FKRejestry r";

        /// <summary>Rejestr okresu (z kontem rejestru z FKRejestryKonta) albo null</summary>
        public static FKRejestry DajObiekt(int okresO, string syRejestru)
        {
            // The period is bound as Int16, so okresO must fit in two bytes. syRejestru must be
            // non-null, because its Length sizes the parameter.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where r.OkresO=@0 and r.SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
            if (dt.Rows.Count == 0) return null;
            FKRejestry x = DataRow2FKRejestry(dt.Rows[0]);
            // The select above has no account column, so the account is read from FKRejestryKonta
            // by the same period and symbol.
            x.konto = baza.PolDajStr("select Konto from FKRejestryKonta where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
            return x;
        }

        /// <summary>
        /// A null okresO throws from Value.
        /// </summary>
        public static FKRejestry DajObiekt(int? okresO, string syRejestru) => DajObiekt(okresO.Value, syRejestru);

        public static bool CzyIstnieje(int okresO, string syRejestru)
        {
            // count(*) over the key, so the result is true for any matching row.
            return baza.PolDajInt("select count(*) from FKRejestry where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length) > 0;
        }

        /// <summary>Symbole i nazwy rejestrów okresu podanych rodzajów (null: wszystkich)</summary>
        public static KodOpis[] DajWszystkoRdRejestruSkrot(int okresO, string[] rdRejestru)
        {
            // The period triple comes first, so the list parameters that Lista adds start at @1.
            List<object> parametry = new List<object> { okresO, DbType.Int16, 2 };
            // A null array means no kind filter. An empty array yields in (NULL), which matches no
            // rows.
            string warunek = rdRejestru == null ? "" : " and RdRejestru in (" + Lista(rdRejestru, parametry) + ")";
            List<KodOpis> l = new List<KodOpis>();
            // The reader is disposed by using, and a NULL name becomes an empty string.
            using (IDataReader dr = baza.PolDajDataReader("select SyRejestru, NzRejestru from FKRejestry where OkresO=@0" + warunek + " order by LpRejestru, SyRejestru", parametry.ToArray()))
                while (dr.Read())
                    l.Add(new KodOpis(dr.GetString(0), dr.IsDBNull(1) ? "" : dr.GetString(1)));
            return l.ToArray();
        }

        /// <summary>Parametry @1, @2, … z wartościami listy; zwraca ich nazwy rozdzielone przecinkiem ("NULL" dla pustej listy)</summary>
        static string Lista(string[] wartosci, List<object> parametry)
        {
            List<string> nazwy = new List<string>();
            foreach (string w in wartosci)
            {
                // The index comes from the triple count. With only the period triple (3 items),
                // the first value becomes @1 and the next @2, so {"KA", "BA"} gives "@1, @2".
                nazwy.Add("@" + parametry.Count / 3);
                // A null value is bound as an empty string with size 0.
                parametry.Add(w ?? "");
                parametry.Add(DbType.AnsiString);
                parametry.Add((w ?? "").Length);
            }
            return nazwy.Count > 0 ? string.Join(", ", nazwy) : "NULL";
        }

        /// <summary>Wiersze rejestrów do tabeli: wszystkie rejestry okresu, rodzaju dziennika albo podanych rodzajów</summary>
        static DataSet Daj(string sql, string tabela, DataSet ds, XOkresy okres, string rdDziennika, string[] rdRejestru)
        {
            // The period goes to @0 from okres.okresO.
            List<object> parametry = new List<object> { okres.okresO, DbType.Int16, 2 };
            // The journal kind takes precedence: when rdDziennika is given, rdRejestru is ignored
            // and the parameter is @1.
            if (rdDziennika != null)
            {
                sql += " and r.RdDziennika=@1";
                parametry.AddRange(new object[] { rdDziennika, DbType.AnsiString, rdDziennika.Length });
            }
            else if (rdRejestru != null)
                sql += " and r.RdRejestru in (" + Lista(rdRejestru, parametry) + ")";
            // Every variant uses the same order, so all lists follow LpRejestru and then the
            // symbol.
            baza.PolDajDS_DA(sql + " order by r.LpRejestru, r.SyRejestru", tabela, ds, parametry.ToArray());
            return ds;
        }

        // wykaz rejestrów (tabela FKRejestry)
        const string Wyk = kolumny + " where r.OkresO=@0";

        /// <summary>Wszystkie rejestry okresu do tabeli FKRejestry podanego DataSet</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Same rows as DajWszystkoFrmFKRejestry, but the period is given as a number rather
            // than an XOkresy.
            baza.PolDajDS_DA(Wyk + " order by r.LpRejestru, r.SyRejestru", "FKRejestry", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoFrmFKRejestry(DataSet ds, XOkresy okres) => Daj(Wyk, "FKRejestry", ds, okres, null, null);
        public static DataSet DajWszystkoFrmFKRejestryRdDziennika(DataSet ds, string rdDziennika, XOkresy okres) => Daj(Wyk, "FKRejestry", ds, okres, rdDziennika, null);
        public static DataSet DajWszystkoFrmFKRejestryRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres) => Daj(Wyk, "FKRejestry", ds, okres, null, rdRejestru);

        // numeracja dowodów rejestrów (tabela FKRejestryMaster)
        const string Num = "select r.SyRejestru, r.NzRejestru, case r.JakNumeracja when 'A' then 'Automatyczna' else 'Ręczna' end JakNumeracja, r.SyFormatuNum, r.RdRejestru," +
            " case r.JakOkresNum when 'M' then 'Miesięczna' else 'Roczna' end JakOkresNum, r.Oper, r.DataCzas, r.OperZaloz, r.DataCzasZaloz from FKRejestry r where r.OkresO=@0";

        /// <summary>
        /// Num turns JakNumeracja and JakOkresNum into display text. Anything but 'A' shows as
        /// Ręczna, and anything but 'M', NULL included, shows as Roczna.
        /// </summary>
        public static DataSet DajWszystkoFrmFKRejestryNum(DataSet ds, XOkresy okres) => Daj(Num, "FKRejestryMaster", ds, okres, null, null);
        public static DataSet DajWszystkoFrmFKRejestryNumRdDziennika(DataSet ds, string rdDziennika, XOkresy okres) => Daj(Num, "FKRejestryMaster", ds, okres, rdDziennika, null);
        public static DataSet DajWszystkoFrmFKRejestryNumRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres) => Daj(Num, "FKRejestryMaster", ds, okres, null, rdRejestru);

        // rejestry z dokumentami (tabela FKDokumentyMaster)
        const string Dok = "select r.SyRejestru, r.NzRejestru, r.RdRejestru, r.Oper, r.DataCzas from FKRejestry r where r.OkresO=@0";

        /// <summary>
        /// Dok keeps only the symbol, name, kind and audit columns for the document and object
        /// master lists.
        /// </summary>
        public static DataSet DajWszystkoFrmFKRejestryDok(DataSet ds, XOkresy okres) => Daj(Dok, "FKDokumentyMaster", ds, okres, null, null);
        public static DataSet DajWszystkoFrmFKRejestryDokRdDziennika(DataSet ds, string rdDziennika, XOkresy okres) => Daj(Dok, "FKDokumentyMaster", ds, okres, rdDziennika, null);
        public static DataSet DajWszystkoFrmFKRejestryDokRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres) => Daj(Dok, "FKDokumentyMaster", ds, okres, null, rdRejestru);

        // rejestry z obiektami ewidencyjnymi (tabela FKObiektyMaster)
        public static DataSet DajWszystkoFrmFKRejestryObi(DataTable dt, XOkresy okres) => Daj(Dok, dt.TableName, dt.DataSet, okres, null, null);
        /// <summary>
        /// These two write to the FKObiektyMaster table. DajWszystkoFrmFKRejestryObi instead fills
        /// the given DataTable through its own DataSet and name, so that table must belong to a
        /// DataSet.
        /// </summary>
        public static DataSet DajWszystkoFrmFKRejestryObiRdDziennika(DataSet ds, string rdDziennika, XOkresy okres) => Daj(Dok, "FKObiektyMaster", ds, okres, rdDziennika, null);
        public static DataSet DajWszystkoFrmFKRejestryObiRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres) => Daj(Dok, "FKObiektyMaster", ds, okres, null, rdRejestru);

        // relacja rejestr - konto (tabela RejestryKonta): rejestry okresu z kontami
        const string Konta = "select r.SyRejestru, r.NzRejestru, r.RdRejestru, k.Konto, k.Oper, k.DataCzas from FKRejestry r" +
            " left outer join FKRejestryKonta k on k.OkresO=r.OkresO and k.SyRejestru=r.SyRejestru where r.OkresO=@0";

        /// <summary>
        /// The left outer join keeps registers without an account; their Konto, Oper and DataCzas
        /// are null.
        /// </summary>
        public static DataSet DajWszystkoFrmFKRejestryKonta(DataSet ds, XOkresy okres) => Daj(Konta, "RejestryKonta", ds, okres, null, null);
        public static DataSet DajWszystkoFrmFKRejestryKontaRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres) => Daj(Konta, "RejestryKonta", ds, okres, null, rdRejestru);

        public bool Dopisz()
        {
            // Parametry(true) supplies 27 triples that bind @0 to @26 in column order.
            baza.PolBezW("insert into FKRejestry(OkresO, RdRejestru, SyRejestru, RdDziennika, NzRejestru, LpRejestru, SySlow, JakWaluta, SyWaluty, JakDataVat, TKursuBank," +
                " CzyDokVat, JakKsDokument, SyAutoDekret, JakNumeracja, JakOkresNum, SyFormatuNum, GrupaDok, Opis, CzyAktywny, SyRejestruVat, SyFunKwVat, SyStawkiVat," +
                " OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26)",
                Parametry(true));
            return true;
        }

        public bool Modyfikuj()
        {
            // Reuses the insert's triples but leaves @23 and @24 unused, so OperZaloz and
            // DataCzasZaloz keep their first values. @0 and @2 locate the row, so the period and
            // symbol are never changed here.
            baza.PolBezW("update FKRejestry set RdRejestru=@1, RdDziennika=@3, NzRejestru=@4, LpRejestru=@5, SySlow=@6, JakWaluta=@7, SyWaluty=@8, JakDataVat=@9," +
                " TKursuBank=@10, CzyDokVat=@11, JakKsDokument=@12, SyAutoDekret=@13, JakNumeracja=@14, JakOkresNum=@15, SyFormatuNum=@16, GrupaDok=@17, Opis=@18," +
                " CzyAktywny=@19, SyRejestruVat=@20, SyFunKwVat=@21, SyStawkiVat=@22, Oper=@25, DataCzas=@26 where OkresO=@0 and SyRejestru=@2",
                Parametry(false));
            return true;
        }

        object[] Parametry(bool nowy)
        {
            // Char fields go in as one-character fixed strings. rdRejestru, syRejestru and
            // nzRejestru must be non-null, because their Length is read.
            return new object[] {
                okresO, DbType.Int16, 2, rdRejestru, DbType.AnsiString, rdRejestru.Length, syRejestru, DbType.AnsiString, syRejestru.Length,
                rdDziennika.ToString(), DbType.AnsiStringFixedLength, 1, nzRejestru, DbType.AnsiString, nzRejestru.Length, lpRejestru, DbType.Int32, 4,
                sySlow, DbType.AnsiString, 0, jakWaluta.ToString(), DbType.AnsiStringFixedLength, 1, syWaluty, DbType.AnsiString, 0,
                jakDataVat, DbType.AnsiString, 0, tkursuBank, DbType.AnsiString, 0, czyDokVat ?? false, DbType.Boolean, 1,
                jakKsDokument.ToString(), DbType.AnsiStringFixedLength, 1, syAutoDekret, DbType.AnsiString, 0,
                jakNumeracja.ToString(), DbType.AnsiStringFixedLength, 1, jakOkresNum.ToString(), DbType.AnsiStringFixedLength, 1,
                syFormatuNum, DbType.AnsiString, 0, grupaDok, DbType.AnsiString, 0, opis ?? "", DbType.AnsiString, 0, czyAktywny, DbType.Boolean, 1,
                syRejestruVat, DbType.AnsiString, 0, syFunKwVat, DbType.AnsiString, 0, syStawkiVat, DbType.AnsiString, 0,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 4 };
        }

        /// <summary>Usuwa rejestr z jego tłumaczeniami, dokumentami, obiektami i kontami</summary>
        public bool Usun()
        {
            // tr tells whether this call opened the transaction; only then does the method commit
            // or roll back and close the connection itself.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // Dependent tables are emptied before FKRejestry itself, all by period and symbol,
                // inside one transaction; when tr is set, a failure in any delete rolls back the
                // others.
                foreach (string tabela in new[] { "FKRejestryJez", "FKRejestryDokumenty", "FKRejestryObEw", "FKRejestryKonta", "FKRejestry" })
                    baza.PolBezW("delete from " + tabela + " where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                // The exception is rethrown after the rollback, so the caller still sees it.
                throw;
            }
            return true;
        }

        /// <summary>
        /// Tekst maps DBNull to null.
        /// </summary>
        static string Tekst(DataRow dr, string kolumna) => dr[kolumna] == DBNull.Value ? null : dr[kolumna].ToString();
        /// <summary>
        /// Znak takes the first character, or the default when the text is null or empty.
        /// </summary>
        static char Znak(DataRow dr, string kolumna, char domyslny) => string.IsNullOrEmpty(Tekst(dr, kolumna)) ? domyslny : Tekst(dr, kolumna)[0];

        public static FKRejestry DataRow2FKRejestry(DataRow dr)
        {
            FKRejestry x = new FKRejestry();
            // Every column except JakieDokVat and CzyZakupOpiNie is read directly, so the row must
            // include them all, as the kolumny select does.
            x.okresO = Convert.ToInt32(dr["OkresO"]);
            x.rdRejestru = Tekst(dr, "RdRejestru") ?? "";
            x.syRejestru = Tekst(dr, "SyRejestru") ?? "";
            x.rdDziennika = Znak(dr, "RdDziennika", 'O');
            x.nzRejestru = Tekst(dr, "NzRejestru") ?? "";
            if (dr["LpRejestru"] != DBNull.Value) x.lpRejestru = Convert.ToInt32(dr["LpRejestru"]);
            x.sySlow = Tekst(dr, "SySlow");
            x.jakWaluta = Znak(dr, "JakWaluta", 'N');
            x.syWaluty = Tekst(dr, "SyWaluty");
            x.jakDataVat = Tekst(dr, "JakDataVat");
            if (dr["TKursuBank"] != DBNull.Value) x.tkursuBank = dr["TKursuBank"].ToString();
            // A NULL flag reads as false here, while a NULL CzyAktywny below reads as true.
            x.czyDokVat = dr["CzyDokVat"] != DBNull.Value && Convert.ToBoolean(dr["CzyDokVat"]);
            x.jakKsDokument = Znak(dr, "JakKsDokument", 'A');
            x.syAutoDekret = Tekst(dr, "SyAutoDekret");
            x.jakNumeracja = Znak(dr, "JakNumeracja", 'A');
            x.jakOkresNum = Znak(dr, "JakOkresNum", 'M');
            x.syFormatuNum = Tekst(dr, "SyFormatuNum");
            x.grupaDok = Tekst(dr, "GrupaDok");
            x.opis = Tekst(dr, "Opis") ?? "";
            x.czyAktywny = dr["CzyAktywny"] == DBNull.Value || Convert.ToBoolean(dr["CzyAktywny"]);
            x.syRejestruVat = Tekst(dr, "SyRejestruVat");
            x.syFunKwVat = Tekst(dr, "SyFunKwVat");
            x.syStawkiVat = Tekst(dr, "SyStawkiVat");
            // Set only when the column holds a value. An empty string gives 'R' through Znak,
            // while NULL leaves the field null.
            if (dr.Table.Columns.Contains("JakieDokVat") && Tekst(dr, "JakieDokVat") != null) x.jakieDokVat = Znak(dr, "JakieDokVat", 'R');
            if (dr.Table.Columns.Contains("CzyZakupOpiNie")) x.czyZakupOpiNie = dr["CzyZakupOpiNie"] != DBNull.Value && Convert.ToBoolean(dr["CzyZakupOpiNie"]);
            x.operZaloz = Tekst(dr, "OperZaloz") ?? "";
            // A NULL value keeps the field's default date.
            if (dr["DataCzasZaloz"] != DBNull.Value) x.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            x.oper = Tekst(dr, "Oper") ?? "";
            if (dr["DataCzas"] != DBNull.Value) x.dataCzas = (DateTime)dr["DataCzas"];
            return x;
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // Keys are resolved in the company's current period from CntrlXOkresy.
            return DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            return CzyIstnieje(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }

        public string I_PobierzOpis(string klucz)
        {
            FKRejestry r = DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
            return r == null ? "" : r.nzRejestru;
        }

        public string I_DajKlucz()
        {
            // Only the symbol is returned; the period is not part of the key.
            return syRejestru;
        }
    
        /// <summary>Nazwa rejestru okresu; pusta, gdy rejestru nie ma.</summary>
        public static string DajNazweRejestru(int okresO, string syRejestru)
        {
            DataTable dt = baza.PolDajDT_DA("select NzRejestru from FKRejestry where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
            // Empty for a missing register or a NULL name.
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? "" : (string)dt.Rows[0][0];
        }

        /// <summary>Rejestry okresu do dzienników (tabela "FKRejestry").</summary>
        public static void DajRejestryKontaDoDziennikow(int okresO, DataSet ds)
        {
            // Only the four columns that the journals need, with no order by clause.
            baza.PolDajDS_DA("select OkresO, SyRejestru, RdRejestru, NzRejestru from FKRejestry where OkresO=@0", "FKRejestry", ds, okresO, DbType.Int16, 2);
        }
        /// <summary>
        /// Rejestry dowodów okresu (tabela RejestryDoZaks: SyRejestru, NzRejestru) zarejestrowanych przez operatora albo (innych)
        /// przez pozostałych, o statusach z listy klauzulaStatus (np. "('B', 'BZ')") - okno dowodów do księgowania
        /// </summary>
        public static void DajRejestryFrmFKDowDoZaksOper(DataSet ds, string oper, string klauzulaStatus, bool innych, XInfra.XOkresy okres)
        {
            DajRejestryDowodowOperatora(ds, "RejestryDoZaks", oper, klauzulaStatus, innych, okres);
        }

        /// <summary>Jak DajRejestryFrmFKDowDoZaksOper, do tabeli RejestryDoZatw - okno dowodów do zatwierdzenia</summary>
        public static void DajRejestryFrmFKDowDoZatwOper(DataSet ds, string oper, string klauzulaStatus, bool innych, XInfra.XOkresy okres)
        {
            DajRejestryDowodowOperatora(ds, "RejestryDoZatw", oper, klauzulaStatus, innych, okres);
        }

        static void DajRejestryDowodowOperatora(DataSet ds, string tabela, string oper, string klauzulaStatus, bool innych, XInfra.XOkresy okres)
        {
            // Existing rows are cleared first so that the table holds only the registers from this
            // call.
            if (ds.Tables.Contains(tabela))
                ds.Tables[tabela].Rows.Clear();
            // klauzulaStatus is inserted into the SQL as written, so it must be a parenthesised
            // list such as "('B', 'BZ')". innych switches the operator test between = and <>, and
            // distinct lists each register once, however many proofs match.
            baza.PolDajDS_DA("select distinct r.SyRejestru, r.NzRejestru from FKDowNag n, FKRejestry r where r.OkresO=n.OkresO and r.SyRejestru=n.SyRejestru" +
                " and n.OkresO=@0 and n.DowodStatus in " + klauzulaStatus + " and n.OperRejestrujacy" + (innych ? "<>" : "=") + "@1 order by r.SyRejestru",
                tabela, ds, okres.okresO, DbType.Int16, 2, oper, DbType.AnsiString, oper.Length);
        }
}
}
