/*
 * Manages the header rows of decree schemes in the FKSchematyWykaz table, keyed by period and
 * scheme symbol. It reads them into DataSets for lists, copies and printouts, filters them by
 * register kind and by validity on a given day, and inserts, updates and deletes them. Usun
 * removes a scheme together with its rows in FKSchematyDefDU, FKSchematyDefKont and FKSchematyDef
 * inside one transaction. Dopisz and Modyfikuj share Parametry, so one positional list fixes @0 to
 * @16 for both. The I_ methods answer key lookups for the firm's current period, taken from
 * CntrlXOkresy.DajOkresFirmy. SetBaza must be called before any database member.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>
    /// Schemat dekretacji okresu (tabela FKSchematyWykaz): rodzaj rejestru, którego dokumenty dekretuje, okres ważności
    /// (CzyOkresWaz; JakiOkresWaz 'S' - daty całego schematu, 'P' - daty każdej pozycji), rodzaj rozrachunku, sumowanie
    /// kont, algorytm treści dekretów (TR-S(NAG), TR-S(POZ), TR-S(ST) z TrescDoDekretu, TR-S(DEK)). Kluczem jest okres
    /// i symbol schematu; pozycje schematu są w FKSchematyDef.
    /// </summary>
    [InitDb]
    public class FKSchematyWykaz : IKlasaDziedzinowa
    {
        /// <summary>
        /// Fields correspond to the Kolumny names. jakiOkresWaz is a single character, and only 'S'
        /// takes part in the date filter of WarunekWaznosci.
        /// </summary>
        public int? okresO;
        public string sySchematu;
        public string rdRejestru;
        public string nzSchematu;
        public bool? czyOkresWaz;
        public char? jakiOkresWaz;
        public DateTime? dataWaznOd;
        public DateTime? dataWaznDo;
        public string syRozrachTran;
        public bool? czySumaKonto;
        public string trescSAlg;
        public string trescDoDekretu;
        public string opis255;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared static connection object for the whole class. It is null until SetBaza assigns
        /// it.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKSchematyWykaz()
        {
        }

        /// <summary>
        /// Assigns every field in the same order as Kolumny. DataRow2FKSchematyWykaz depends on
        /// this parameter order, so reordering here silently swaps values there.
        /// </summary>
        public FKSchematyWykaz(int? okresO, string sySchematu, string rdRejestru, string nzSchematu, bool? czyOkresWaz, char? jakiOkresWaz,
            DateTime? dataWaznOd, DateTime? dataWaznDo, string syRozrachTran, bool? czySumaKonto, string trescSAlg, string trescDoDekretu,
            string opis255, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.sySchematu = sySchematu;
            this.rdRejestru = rdRejestru;
            this.nzSchematu = nzSchematu;
            this.czyOkresWaz = czyOkresWaz;
            this.jakiOkresWaz = jakiOkresWaz;
            this.dataWaznOd = dataWaznOd;
            this.dataWaznDo = dataWaznDo;
            this.syRozrachTran = syRozrachTran;
            this.czySumaKonto = czySumaKonto;
            this.trescSAlg = trescSAlg;
            this.trescDoDekretu = trescDoDekretu;
            this.opis255 = opis255;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        internal const string Kolumny = "OkresO, SySchematu, RdRejestru, NzSchematu, CzyOkresWaz, JakiOkresWaz, DataWaznOd, DataWaznDo, SyRozrachTran," +
            " CzySumaKonto, TrescSAlg, TrescDoDekretu, Opis255, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        const string Wszystko = "select " + Kolumny + " from FKSchematyWykaz where OkresO=@0";

        /// <summary>Schemat okresu albo null</summary>
        public static FKSchematyWykaz DajObiekt(int? okresO, string sySchematu)
        {
            // Returns null without querying when either part of the key is missing.
            if (okresO == null || sySchematu == null) return null;
            DataTable dt = baza.PolDajDT_DA(Wszystko + " and SySchematu=@1", okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
            // At most the first row is used, and null means no such scheme in that period.
            return dt.Rows.Count > 0 ? DataRow2FKSchematyWykaz(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string sySchematu)
        {
            // A null symbol short-circuits to false without querying. Otherwise the scheme exists
            // when the row count is above zero.
            return sySchematu != null && baza.PolDajInt("select count(*) from FKSchematyWykaz where OkresO=@0 and SySchematu=@1",
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length) > 0;
        }

        /// <summary>Wszystkie schematy okresu do tabeli FKSchematyWykaz (kopiowanie do nowego okresu)</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Wszystko, "FKSchematyWykaz", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        public static DataSet DajWszystkoFrmSchematyDekretacji(DataSet ds, XOkresy okres)
        {
            return DajWszystko(okres.okresO, ds);
        }

        public static DataSet DajWszystkoFrmSchematyDekretacjiRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            return DajWszystkoFrmSchematyDekretacjiTabRdRejestru(ds, rdRejestru, okres);
        }

        /// <summary>Schematy podanych rodzajów rejestrów (lista rozdzielona przecinkami, np. "KA, BA")</summary>
        public static DataSet DajWszystkoFrmSchematyDekretacjiTabRdRejestru(DataSet ds, string rdRejestru, XOkresy okres)
        {
            List<object> p = new List<object> { okres.okresO, DbType.Int16, 2 };
            // The period must be the first entry of p because the SQL uses @0. Whatever
            // PolaFK.ListaRodzajow adds to p is bound after it, and its returned text fills the in
            // (...) list.
            baza.PolDajDS_DA(Wszystko + " and RdRejestru in (" + PolaFK.ListaRodzajow(rdRejestru, p) + ")", "FKSchematyWykaz", ds, p.ToArray());
            return ds;
        }

        /// <summary>Schemat do skopiowania (tabela FKSchematyWykaz)</summary>
        public static DataSet DajWszystkoFrmSchematyDekretacjiKopia(DataSet ds, string sySchematu, XOkresy okres)
        {
            // sySchematu must not be null, because its Length sizes the @1 parameter.
            baza.PolDajDS_DA(Wszystko + " and SySchematu=@1", "FKSchematyWykaz", ds, okres.okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
            return ds;
        }

        /// <summary>Wykaz schematów do wydruku, uporządkowany wg rodzaju rejestru i symbolu</summary>
        public static DataSet DajWszystkoFrmSchematyDekretacjiWydrukW(DataSet ds, XOkresy okres)
        {
            baza.PolDajDS_DA(Wszystko + " order by RdRejestru, SySchematu", "FKSchematyWykaz", ds, okres.okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Symbole i nazwy schematów rodzaju rejestru do listy wyboru (tabela o podanej nazwie)</summary>
        public static DataSet DajSySchematuNzSchematuOkresORdRejestru(DataSet ds, string rdRejestru, int okresO, string tabela)
        {
            // A null rdRejestru is sent as an empty string with size 0 instead of a null
            // parameter. Results fill the table named by the caller.
            baza.PolDajDS_DA("select SySchematu, NzSchematu from FKSchematyWykaz where OkresO=@0 and RdRejestru=@1 order by SySchematu", tabela, ds,
                okresO, DbType.Int16, 2, rdRejestru ?? "", DbType.AnsiString, (rdRejestru ?? "").Length);
            return ds;
        }

        /// <summary>
        /// Schematy rodzaju rejestru ważne w dniu: bez okresu ważności, ważne w całości (JakiOkresWaz 'S') w tym dniu,
        /// albo z datami pozycji ('P'), których ważność sprawdza się przy wykonaniu
        /// </summary>
        public static DataSet DajSySchematuNzSchematuOkresORdRejestru(DataSet ds, string rdRejestru, int okresO, DateTime data, string tabela)
        {
            // The order of p matters: @0 is the period and @1 the date used twice by
            // WarunekWaznosci, and the register kinds are appended after them. data.Date drops the
            // time, so a call at 14:30 compares midnight of that day; a scheme whose DataWaznDo is
            // that day at midnight still qualifies.
            List<object> p = new List<object> { okresO, DbType.Int16, 2, data.Date, DbType.DateTime, 8 };
            baza.PolDajDS_DA("select SySchematu, NzSchematu from FKSchematyWykaz where OkresO=@0 and " + WarunekWaznosci + " and RdRejestru in ("
                + PolaFK.ListaRodzajow(rdRejestru, p) + ") order by SySchematu", tabela, ds, p.ToArray());
            return ds;
        }

        /// <summary>Jak wyżej, dla kilku rodzajów rejestrów (lista rozdzielona przecinkami)</summary>
        public static DataSet DajSySchematuNzSchematuOkresOTabRdRejestru(DataSet ds, string rdRejestru, int okresO, DateTime data, string tabela)
        {
            // Same query as the overload it calls, which already accepts a comma-separated list.
            return DajSySchematuNzSchematuOkresORdRejestru(ds, rdRejestru, okresO, data, tabela);
        }

        /// <summary>
        /// Under SQL three-valued logic, a scheme with CzyOkresWaz = 1 and a null JakiOkresWaz
        /// fails the &lt;&gt; 'S' test. It then passes only through the date range. With 'S' and a
        /// null DataWaznOd or DataWaznDo the range test is never true, so such a scheme is left
        /// out.
        /// </summary>
        const string WarunekWaznosci = "(CzyOkresWaz is null or CzyOkresWaz = 0 or JakiOkresWaz <> 'S' or (DataWaznOd <= @1 and DataWaznDo >= @1))";

        public bool Dopisz()
        {
            // Binds all seventeen values by position to @0 to @16 through Parametry. The result is
            // always true; failures can only surface as exceptions.
            baza.PolBezW("insert into FKSchematyWykaz (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // The key @0 and @1 selects the row, and every other column is overwritten, including
            // OperZaloz and DataCzasZaloz. Fields left null on this object are therefore written
            // as null. Update and insert share Parametry, so the placeholder numbers must match
            // Kolumny positions.
            baza.PolBezW("update FKSchematyWykaz set RdRejestru=@2, NzSchematu=@3, CzyOkresWaz=@4, JakiOkresWaz=@5, DataWaznOd=@6, DataWaznDo=@7," +
                " SyRozrachTran=@8, CzySumaKonto=@9, TrescSAlg=@10, TrescDoDekretu=@11, Opis255=@12, OperZaloz=@13, DataCzasZaloz=@14, Oper=@15, DataCzas=@16" +
                " where OkresO=@0 and SySchematu=@1", Parametry());
            return true;
        }

        /// <summary>Usuwa schemat z jego pozycjami (dekretami, ich kontami i klasyfikacjami DU)</summary>
        public bool Usun()
        {
            // tr records whether this call opened the transaction. Only then does the method
            // commit or roll back and close the connection. Otherwise all of that is left to the
            // caller.
            bool tr = baza.OtworzTransakcje();
            try
            {
                // The dependent tables are deleted first and the header row last, all with the
                // same key. A null sySchematu throws inside the try block, which triggers the
                // rollback path.
                foreach (string tabela in new[] { "FKSchematyDefDU", "FKSchematyDefKont", "FKSchematyDef", "FKSchematyWykaz" })
                    baza.PolBezW("delete from " + tabela + " where OkresO=@0 and SySchematu=@1", okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, sySchematu.Length);
                if (tr) { baza.ZamknijTransakcje(true); baza.ZamknijPolaczenie(); }
            }
            catch
            {
                // Rolls back only a transaction this call opened, then rethrows the original
                // exception unchanged.
                if (tr) { baza.ZamknijTransakcje(false); baza.ZamknijPolaczenie(); }
                throw;
            }
            return true;
        }

        object[] Parametry()
        {
            // Positional values for @0 to @16 in Kolumny order. A null or '\0' jakiOkresWaz is
            // sent as null; otherwise the character becomes a one-letter string, so 'S' is sent as
            // "S", bound as fixed-length text of size 1.
            return new object[] {
                okresO, DbType.Int16, 2, sySchematu, DbType.AnsiString, 0, rdRejestru, DbType.AnsiString, 0, nzSchematu, DbType.AnsiString, 0,
                czyOkresWaz, DbType.Boolean, 1, jakiOkresWaz == null || jakiOkresWaz == '\0' ? null : jakiOkresWaz.ToString(), DbType.AnsiStringFixedLength, 1,
                dataWaznOd, DbType.DateTime, 8, dataWaznDo, DbType.DateTime, 8, syRozrachTran, DbType.AnsiString, 0, czySumaKonto, DbType.Boolean, 1,
                trescSAlg, DbType.AnsiString, 0, trescDoDekretu, DbType.AnsiString, 0, opis255, DbType.AnsiString, 0,
                operZaloz, DbType.AnsiString, 0, dataCzasZaloz, DbType.DateTime, 8, oper, DbType.AnsiString, 0, dataCzas, DbType.DateTime, 8 };
        }

        public static FKSchematyWykaz DataRow2FKSchematyWykaz(DataRow dr)
        {
            // The arguments follow the constructor's parameter order, which follows Kolumny.
            return new FKSchematyWykaz(PolaFK.I(dr, "OkresO"), PolaFK.T(dr, "SySchematu"), PolaFK.T(dr, "RdRejestru"), PolaFK.T(dr, "NzSchematu"),
                PolaFK.B(dr, "CzyOkresWaz"), PolaFK.Z(dr, "JakiOkresWaz"), PolaFK.D(dr, "DataWaznOd"), PolaFK.D(dr, "DataWaznDo"), PolaFK.T(dr, "SyRozrachTran"),
                PolaFK.B(dr, "CzySumaKonto"), PolaFK.T(dr, "TrescSAlg"), PolaFK.T(dr, "TrescDoDekretu"), PolaFK.T(dr, "Opis255"),
                PolaFK.T(dr, "OperZaloz"), PolaFK.D(dr, "DataCzasZaloz"), PolaFK.T(dr, "Oper"), PolaFK.D(dr, "DataCzas"));
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz)
        {
            // The key is the scheme symbol, looked up in the firm's current period. A missing
            // scheme gives null.
            return DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }

        public bool I_SprawdzPoprawnosc(string klucz)
        {
            // Validity means only that the symbol exists in the current period. Dates and register
            // kind are not checked.
            return CzyIstnieje(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
        }

        public string I_PobierzOpis(string klucz)
        {
            FKSchematyWykaz s = DajObiekt(CntrlXOkresy.DajOkresFirmy().okresO, klucz);
            // An unknown scheme yields an empty string instead of null.
            return s == null ? "" : s.nzSchematu;
        }

        public string I_DajKlucz()
        {
            return sySchematu;
        }
    }
}
