/*
 * Stores and reads the results of staff-data verification checks in table KPKUPiCKontrola. An
 * instance carries one result row and writes it with Dopisz. Static methods read all rows, read
 * rows with the person's surname and first name joined from XKOP, list the distinct person
 * numbers, test whether a row with a given key exists, and delete rows. Every statement runs
 * through the static baza, so SetBaza must be called before any other member.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Zapis raportu weryfikacji danych kadrowych (tabela KPKUPiCKontrola): dzień zapisu, osoba, umowa, numer procedury
    /// sprawdzającej (1 niekompletna umowa, 2 brak kalendarza/etatu, 3 brak limitu urlopu, 4 koniec umowy, 5 badania,
    /// 6 kurs BHP, 7 umowy terminowe, 8 uprawnienia zawodowe, 10 wiek, 11 kod ZUS, 12 PPK, 14 aneks i składniki,
    /// 90+ staż), komentarz, liczba dni do terminu.
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public class KPKUPiCKontrola
    {
        public DateTime dataZapisu;
        public int nrEwid;
        public char typUmowy;
        public string nrUmowy;
        public int nrProcedury;
        public char podstDodat;
        public string komentarz256;
        public int iloscDni;
        public string oper;
        public string operKadr;
        public string operPlac;
        public DateTime dataCzas;

        /// <summary>
        /// Shared by all instances and null until SetBaza or SetUprawnienia runs; every query
        /// dereferences baza.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public static void SetUprawnienia(Uprawnienia upr1)
        {
            upr = upr1;
        }

        public KPKUPiCKontrola(DateTime dataZapisu, int nrEwid, char typUmowy, string nrUmowy, int nrProcedury, char podstDodat, string komentarz256,
            int iloscDni, string oper, string operKadr, string operPlac, DateTime dataCzas)
        {
            this.dataZapisu = dataZapisu;
            this.nrEwid = nrEwid;
            this.typUmowy = typUmowy;
            this.nrUmowy = nrUmowy;
            this.nrProcedury = nrProcedury;
            this.podstDodat = podstDodat;
            // Keeps at most the first 256 characters, so a 300-character comment is stored as its
            // first 256; null stays null here and Dopisz writes it as an empty string.
            this.komentarz256 = komentarz256 != null && komentarz256.Length > 256 ? komentarz256.Substring(0, 256) : komentarz256;
            this.iloscDni = iloscDni;
            this.oper = oper;
            this.operKadr = operKadr;
            this.operPlac = operPlac;
            this.dataCzas = dataCzas;
        }

        private const string Kolumny = "DataZapisu, NrEwid, TypUmowy, NrUmowy, NrProcedury, PodstDodat, Komentarz256, IloscDni, Oper, OperKadr, OperPlac, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from KPKUPiCKontrola order by NrEwid, NrProcedury", "KPKUPiCKontrola", ds);
            return ds;
        }

        /// <summary>
        /// The left join keeps result rows whose person has no XKOP entry with SySlow 'XKP'; for
        /// those rows Nazwisko and Imie1 come back null.
        /// </summary>
        private const string Widok = "select K.DataZapisu, K.NrEwid, K.TypUmowy, K.NrUmowy, K.NrProcedury, K.PodstDodat, K.Komentarz256, K.IloscDni, K.Oper, K.OperKadr, K.OperPlac, K.DataCzas, X.Nazwisko, X.Imie1 from KPKUPiCKontrola K left join XKOP X on X.SySlow='XKP' and X.NrEwid=K.NrEwid";

        /// <summary>Zapisy z nazwiskiem i imieniem osoby (tabela KPKUPiCKontrolaView)</summary>
        public static DataSet DajWszystkoView(DataSet ds)
        {
            baza.PolDajDS_DA(Widok + " order by X.Nazwisko, X.Imie1, K.NrEwid, K.NrProcedury", "KPKUPiCKontrolaView", ds);
            return ds;
        }

        /// <summary>Zapisy osoby z nazwiskiem i imieniem (tabela KPKUPiCKontrolaView)</summary>
        public static DataSet DajNrEwidView(DataSet ds, int nrEwid)
        {
            baza.PolDajDS_DA(Widok + " where K.NrEwid=@0 order by K.NrProcedury", "KPKUPiCKontrolaView", ds, nrEwid, DbType.Int32, 4);
            return ds;
        }

        /// <summary>Numery ewidencyjne osób, które mają zapisy (kolumna 0); posortowane malejąco albo rosnąco</summary>
        public static DataTable DajUnikalneNrEwid(bool malejaco)
        {
            // malejaco only appends desc; the distinct person numbers come back in a single
            // column.
            return baza.PolDajDT_DA("select distinct NrEwid from KPKUPiCKontrola order by NrEwid" + (malejaco ? " desc" : ""));
        }

        public static bool CzyIstnieje(DateTime dataZapisu, int nrEwid, char typUmowy, string nrUmowy, int nrProcedury)
        {
            // Matches all five columns DataZapisu, NrEwid, TypUmowy, NrUmowy and NrProcedury
            // exactly, including the time part of dataZapisu; a null nrUmowy is compared as an
            // empty string.
            return baza.PolDajInt("select count(*) from KPKUPiCKontrola where DataZapisu=@0 and NrEwid=@1 and TypUmowy=@2 and NrUmowy=@3 and NrProcedury=@4",
                dataZapisu, DbType.DateTime, 8, nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy ?? "", DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1),
                nrProcedury, DbType.Int32, 4) > 0;
        }

        public static void UsunWszystkieZapisy()
        {
            // Removes every row of the table, with no condition.
            baza.PolBezW("delete from KPKUPiCKontrola");
        }

        public static void UsunNrEwidencyjny(int nrEwid)
        {
            baza.PolBezW("delete from KPKUPiCKontrola where NrEwid=@0", nrEwid, DbType.Int32, 4);
        }

        public bool Dopisz()
        {
            // Null text values are sent as empty strings, and each text parameter's declared size
            // is its length but at least 1, so an empty value gets size 1. Oper, OperKadr,
            // OperPlac and DataCzas are written as the object holds them and are not filled by the
            // server.
            baza.PolBezW("insert into KPKUPiCKontrola (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)",
                dataZapisu, DbType.DateTime, 8, nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy ?? "", DbType.AnsiString, Math.Max((nrUmowy ?? "").Length, 1),
                nrProcedury, DbType.Int32, 4, podstDodat, DbType.AnsiStringFixedLength, 1, komentarz256 ?? "", DbType.AnsiString, Math.Max((komentarz256 ?? "").Length, 1),
                iloscDni, DbType.Int32, 4, oper ?? "", DbType.AnsiString, Math.Max((oper ?? "").Length, 1), operKadr ?? "", DbType.AnsiString, Math.Max((operKadr ?? "").Length, 1),
                operPlac ?? "", DbType.AnsiString, Math.Max((operPlac ?? "").Length, 1), dataCzas, DbType.DateTime, 8);
            // Returns true once the insert call has returned.
            return true;
        }
    }
}
