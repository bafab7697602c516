/*
 * Maps voucher headers in table FKDowNag to objects and back, and serves the lists, counters and
 * temporary key tables built on them. Every method reaches the database through the static
 * DostepBd set by SetBaza. The writers stamp Oper with the login from the Uprawnienia set by
 * SetUprawnienia, so both setters must run first. A voucher is identified by period, year, month
 * and number. Klucz packs that key into the triples the database calls take, and the same key
 * drives reads, the multi-table delete in Usun and inserts into #WybraneDokumenty. DopiszNowy
 * inserts a header and then raises the register's number stack in FKStosNumDok.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Nagłówek dowodu księgowego: kluczem jest okres obrachunkowy, rok, miesiąc i numer dowodu; status dowodu (N niezbilansowany, B/BW/BZ zbilansowany, BK zaksięgowany, Z/ZW zamknięty), numer z numeracji rejestru, daty i operatorzy rejestracji, zatwierdzenia i księgowania, blokada edycji (TrybEdycji, OperEdycji)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDowNag
    {
        /// <summary>
        /// Every field is nullable, so an unset value is written as DBNull. okresO, rok, mies and
        /// dowodNr together form the key used in every where clause.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public string syDanych;
        public int? okresStatusRej;
        public string dowodStatus;
        public string syRejestru;
        public string syDokumentu;
        public int? dowodLpDz;
        public int? dowodLpDzKolWpr;
        public DateTime? dowodDtSporzadzenia;
        public DateTime? dowodDtOperacji;
        public DateTime? dowodDtWpisuWKsiegach;
        public string dowodTresc;
        public string dowodOpis;
        public decimal? dowodObWN;
        public decimal? dowodObMA;
        public string operRejestrujacy;
        public DateTime? dowodDtrejestracji;
        public string operZatwierdzajacy;
        public DateTime? dowodDtZatwierdzenia;
        public string operKsiegujacy;
        public DateTime? dowodDtKsiegowania;
        /// <summary>
        /// The edit lock flag, cleared by OdblokujEdycje. The static lock queries identify the lock
        /// owner by the Oper column, not by operEdycji.
        /// </summary>
        public bool? trybEdycji;
        public string operEdycji;
        public DateTime? dowodDtEdycji;
        public bool? korekta;
        public int? dowKorOkresO;
        public int? dowKorMies;
        public int? dowKorRok;
        public string dowKorDowodNr;
        /// <summary>
        /// The voucher's sequence number in its register. DopiszNowy carries it into FKStosNumDok,
        /// and the "last added" queries use it to break ties.
        /// </summary>
        public int? dowodNrStos;
        public bool? bzBo;
        /// <summary>
        /// Dopisz and Modyfikuj do not write this field; they store the current login in the Oper
        /// column instead.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by all instances; every call throws until SetBaza has run.
        /// </summary>
        private static DostepBd baza;
        /// <summary>
        /// Only its Login is read, when Oper is written in Dopisz, Modyfikuj and DopiszNowy; while
        /// upr is unset, those methods throw.
        /// </summary>
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// A select of all 36 header columns with no where clause; callers append " where ..." and
        /// their own parameters.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, SyDanych, OkresStatusRej, DowodStatus, SyRejestru, SyDokumentu, DowodLpDz, DowodLpDzKolWpr, DowodDtSporzadzenia, DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, OperZatwierdzajacy, DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, DowodDtEdycji, Korekta, DowKorOkresO, DowKorMies, DowKorRok, DowKorDowodNr, DowodNrStos, BzBo, Oper, DataCzas from FKDowNag";

        public FKDowNag()
        {
        }

        public FKDowNag(int? okresO, int? rok, int? mies, string dowodNr, string syDanych, int? okresStatusRej, string dowodStatus, string syRejestru, string syDokumentu, int? dowodLpDz, int? dowodLpDzKolWpr, DateTime? dowodDtSporzadzenia, DateTime? dowodDtOperacji, DateTime? dowodDtWpisuWKsiegach, string dowodTresc, string dowodOpis, decimal? dowodObWN, decimal? dowodObMA, string operRejestrujacy, DateTime? dowodDtrejestracji, string operZatwierdzajacy, DateTime? dowodDtZatwierdzenia, string operKsiegujacy, DateTime? dowodDtKsiegowania, bool? trybEdycji, string operEdycji, DateTime? dowodDtEdycji, bool? korekta, int? dowKorOkresO, int? dowKorMies, int? dowKorRok, string dowKorDowodNr, int? dowodNrStos, bool? bzBo, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.syDanych = syDanych;
            this.okresStatusRej = okresStatusRej;
            this.dowodStatus = dowodStatus;
            this.syRejestru = syRejestru;
            this.syDokumentu = syDokumentu;
            this.dowodLpDz = dowodLpDz;
            this.dowodLpDzKolWpr = dowodLpDzKolWpr;
            this.dowodDtSporzadzenia = dowodDtSporzadzenia;
            this.dowodDtOperacji = dowodDtOperacji;
            this.dowodDtWpisuWKsiegach = dowodDtWpisuWKsiegach;
            this.dowodTresc = dowodTresc;
            this.dowodOpis = dowodOpis;
            this.dowodObWN = dowodObWN;
            this.dowodObMA = dowodObMA;
            this.operRejestrujacy = operRejestrujacy;
            this.dowodDtrejestracji = dowodDtrejestracji;
            this.operZatwierdzajacy = operZatwierdzajacy;
            this.dowodDtZatwierdzenia = dowodDtZatwierdzenia;
            this.operKsiegujacy = operKsiegujacy;
            this.dowodDtKsiegowania = dowodDtKsiegowania;
            this.trybEdycji = trybEdycji;
            this.operEdycji = operEdycji;
            this.dowodDtEdycji = dowodDtEdycji;
            this.korekta = korekta;
            this.dowKorOkresO = dowKorOkresO;
            this.dowKorMies = dowKorMies;
            this.dowKorRok = dowKorRok;
            this.dowKorDowodNr = dowKorDowodNr;
            this.dowodNrStos = dowodNrStos;
            this.bzBo = bzBo;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDowNag DajObiekt(int? okresO, int? rok, int? mies, string dowodNr)
        {
            // The key parts are sent as Int16. A null number is sent as DBNull with size 1, and
            // since "=" never matches NULL, such a call finds nothing.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length));
            // Only the first row is used; the result is null when the key has no header.
            return dt.Rows.Count > 0 ? DataRow2FKDowNag(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr)
        {
            // True when the four-part key has a header; a null number gives false, for the same
            // reason as in DajObiekt.
            return baza.PolDajInt("select count(*) from FKDowNag where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length)) > 0;
        }

        public bool Dopisz()
        {
            // Parameters @0 to @34 follow the column list in order. DataCzas comes from the
            // server's GetDate(), and @34 is the current login, not the oper field. Text
            // parameters are sized by their length with a floor of 1, so both null and "" stay
            // valid.
            baza.PolBezW("insert into FKDowNag(OkresO, Rok, Mies, DowodNr, SyDanych, OkresStatusRej, DowodStatus, SyRejestru, SyDokumentu, DowodLpDz, DowodLpDzKolWpr, DowodDtSporzadzenia, DowodDtOperacji, DowodDtWpisuWKsiegach, DowodTresc, DowodOpis, DowodObWN, DowodObMA, OperRejestrujacy, DowodDtrejestracji, OperZatwierdzajacy, DowodDtZatwierdzenia, OperKsiegujacy, DowodDtKsiegowania, TrybEdycji, OperEdycji, DowodDtEdycji, Korekta, DowKorOkresO, DowKorMies, DowKorRok, DowKorDowodNr, DowodNrStos, BzBo, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24, @25, @26, @27, @28, @29, @30, @31, @32, @33, @34, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                syDanych ?? (object)DBNull.Value, DbType.AnsiString, syDanych == null ? 1 : Math.Max(1, syDanych.Length),
                okresStatusRej ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodStatus ?? (object)DBNull.Value, DbType.AnsiString, dowodStatus == null ? 1 : Math.Max(1, dowodStatus.Length),
                syRejestru ?? (object)DBNull.Value, DbType.AnsiString, syRejestru == null ? 1 : Math.Max(1, syRejestru.Length),
                syDokumentu ?? (object)DBNull.Value, DbType.AnsiString, syDokumentu == null ? 1 : Math.Max(1, syDokumentu.Length),
                dowodLpDz ?? (object)DBNull.Value, DbType.Int32, 4,
                dowodLpDzKolWpr ?? (object)DBNull.Value, DbType.Int32, 4,
                dowodDtSporzadzenia ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodDtOperacji ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodDtWpisuWKsiegach ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodTresc ?? (object)DBNull.Value, DbType.AnsiString, dowodTresc == null ? 1 : Math.Max(1, dowodTresc.Length),
                dowodOpis ?? (object)DBNull.Value, DbType.AnsiString, dowodOpis == null ? 1 : Math.Max(1, dowodOpis.Length),
                dowodObWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                dowodObMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                operRejestrujacy ?? (object)DBNull.Value, DbType.AnsiString, operRejestrujacy == null ? 1 : Math.Max(1, operRejestrujacy.Length),
                dowodDtrejestracji ?? (object)DBNull.Value, DbType.DateTime, 8,
                operZatwierdzajacy ?? (object)DBNull.Value, DbType.AnsiString, operZatwierdzajacy == null ? 1 : Math.Max(1, operZatwierdzajacy.Length),
                dowodDtZatwierdzenia ?? (object)DBNull.Value, DbType.DateTime, 8,
                operKsiegujacy ?? (object)DBNull.Value, DbType.AnsiString, operKsiegujacy == null ? 1 : Math.Max(1, operKsiegujacy.Length),
                dowodDtKsiegowania ?? (object)DBNull.Value, DbType.DateTime, 8,
                trybEdycji ?? (object)DBNull.Value, DbType.Boolean, 1,
                operEdycji ?? (object)DBNull.Value, DbType.AnsiString, operEdycji == null ? 1 : Math.Max(1, operEdycji.Length),
                dowodDtEdycji ?? (object)DBNull.Value, DbType.DateTime, 8,
                korekta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dowKorOkresO ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorMies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorRok ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorDowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowKorDowodNr == null ? 1 : Math.Max(1, dowKorDowodNr.Length),
                dowodNrStos ?? (object)DBNull.Value, DbType.Int32, 4,
                bzBo ?? (object)DBNull.Value, DbType.Boolean, 1,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Always true; the affected row count is not checked.
            return true;
        }

        public bool Modyfikuj()
        {
            // The where clause @35 to @38 takes the same four fields as the new key values @0 to
            // @3. The update therefore rewrites the row in place and cannot move a voucher to
            // another key.
            baza.PolBezW("update FKDowNag set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, SyDanych=@4, OkresStatusRej=@5, DowodStatus=@6, SyRejestru=@7, SyDokumentu=@8, DowodLpDz=@9, DowodLpDzKolWpr=@10, DowodDtSporzadzenia=@11, DowodDtOperacji=@12, DowodDtWpisuWKsiegach=@13, DowodTresc=@14, DowodOpis=@15, DowodObWN=@16, DowodObMA=@17, OperRejestrujacy=@18, DowodDtrejestracji=@19, OperZatwierdzajacy=@20, DowodDtZatwierdzenia=@21, OperKsiegujacy=@22, DowodDtKsiegowania=@23, TrybEdycji=@24, OperEdycji=@25, DowodDtEdycji=@26, Korekta=@27, DowKorOkresO=@28, DowKorMies=@29, DowKorRok=@30, DowKorDowodNr=@31, DowodNrStos=@32, BzBo=@33, Oper=@34, DataCzas=GetDate() where OkresO=@35 and Rok=@36 and Mies=@37 and DowodNr=@38",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                syDanych ?? (object)DBNull.Value, DbType.AnsiString, syDanych == null ? 1 : Math.Max(1, syDanych.Length),
                okresStatusRej ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodStatus ?? (object)DBNull.Value, DbType.AnsiString, dowodStatus == null ? 1 : Math.Max(1, dowodStatus.Length),
                syRejestru ?? (object)DBNull.Value, DbType.AnsiString, syRejestru == null ? 1 : Math.Max(1, syRejestru.Length),
                syDokumentu ?? (object)DBNull.Value, DbType.AnsiString, syDokumentu == null ? 1 : Math.Max(1, syDokumentu.Length),
                dowodLpDz ?? (object)DBNull.Value, DbType.Int32, 4,
                dowodLpDzKolWpr ?? (object)DBNull.Value, DbType.Int32, 4,
                dowodDtSporzadzenia ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodDtOperacji ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodDtWpisuWKsiegach ?? (object)DBNull.Value, DbType.DateTime, 8,
                dowodTresc ?? (object)DBNull.Value, DbType.AnsiString, dowodTresc == null ? 1 : Math.Max(1, dowodTresc.Length),
                dowodOpis ?? (object)DBNull.Value, DbType.AnsiString, dowodOpis == null ? 1 : Math.Max(1, dowodOpis.Length),
                dowodObWN ?? (object)DBNull.Value, DbType.Decimal, 17,
                dowodObMA ?? (object)DBNull.Value, DbType.Decimal, 17,
                operRejestrujacy ?? (object)DBNull.Value, DbType.AnsiString, operRejestrujacy == null ? 1 : Math.Max(1, operRejestrujacy.Length),
                dowodDtrejestracji ?? (object)DBNull.Value, DbType.DateTime, 8,
                operZatwierdzajacy ?? (object)DBNull.Value, DbType.AnsiString, operZatwierdzajacy == null ? 1 : Math.Max(1, operZatwierdzajacy.Length),
                dowodDtZatwierdzenia ?? (object)DBNull.Value, DbType.DateTime, 8,
                operKsiegujacy ?? (object)DBNull.Value, DbType.AnsiString, operKsiegujacy == null ? 1 : Math.Max(1, operKsiegujacy.Length),
                dowodDtKsiegowania ?? (object)DBNull.Value, DbType.DateTime, 8,
                trybEdycji ?? (object)DBNull.Value, DbType.Boolean, 1,
                operEdycji ?? (object)DBNull.Value, DbType.AnsiString, operEdycji == null ? 1 : Math.Max(1, operEdycji.Length),
                dowodDtEdycji ?? (object)DBNull.Value, DbType.DateTime, 8,
                korekta ?? (object)DBNull.Value, DbType.Boolean, 1,
                dowKorOkresO ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorMies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorRok ?? (object)DBNull.Value, DbType.Int16, 2,
                dowKorDowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowKorDowodNr == null ? 1 : Math.Max(1, dowKorDowodNr.Length),
                dowodNrStos ?? (object)DBNull.Value, DbType.Int32, 4,
                bzBo ?? (object)DBNull.Value, DbType.Boolean, 1,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length));
            // True even when no row matched the key.
            return true;
        }

        /// <summary>Tabele wierszy dowodu (dekrety, dokumenty, obiekty ewidencyjne), usuwane razem z nagłówkiem: ZapiszDowod zapisuje je od nowa</summary>
        static readonly string[] tabeleDowodu = { "FKRDekrety", "FKDekretyWaluta", "FKDekretyDU", "FKDekrety", "FKDokVat", "FKDokPozObEw", "FKDokPozDodatkowe", "FKDokPozWaluta", "FKDokPoz", "FKDokZnaczniki", "FKDokKontrahenci", "FKDokNagWaluta", "FKDokNag", "FKDowObEw", "FKDowNag" };

        public bool Usun()
        {
            // Every table is cleared by the same four-part key in the listed order, which ends
            // with the header itself. Unlike FKDokumenty.Usun, this method opens no transaction of
            // its own.
            foreach (string tabela in tabeleDowodu)
                baza.PolBezW("delete from " + tabela + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length));
            return true;
        }

        /// <summary>
        /// A column is copied only when the row's table has it and its value is not NULL. Rows from
        /// partial selects, such as the list query or the WybierzDowody query, therefore map too,
        /// and their missing fields stay null.
        /// </summary>
        public static FKDowNag DataRow2FKDowNag(DataRow dr)
        {
            FKDowNag ob = new FKDowNag();
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("SyDanych") && !dr.IsNull("SyDanych")) ob.syDanych = dr["SyDanych"].ToString();
            if (dr.Table.Columns.Contains("OkresStatusRej") && !dr.IsNull("OkresStatusRej")) ob.okresStatusRej = Convert.ToInt32(dr["OkresStatusRej"]);
            if (dr.Table.Columns.Contains("DowodStatus") && !dr.IsNull("DowodStatus")) ob.dowodStatus = dr["DowodStatus"].ToString();
            if (dr.Table.Columns.Contains("SyRejestru") && !dr.IsNull("SyRejestru")) ob.syRejestru = dr["SyRejestru"].ToString();
            if (dr.Table.Columns.Contains("SyDokumentu") && !dr.IsNull("SyDokumentu")) ob.syDokumentu = dr["SyDokumentu"].ToString();
            if (dr.Table.Columns.Contains("DowodLpDz") && !dr.IsNull("DowodLpDz")) ob.dowodLpDz = Convert.ToInt32(dr["DowodLpDz"]);
            if (dr.Table.Columns.Contains("DowodLpDzKolWpr") && !dr.IsNull("DowodLpDzKolWpr")) ob.dowodLpDzKolWpr = Convert.ToInt32(dr["DowodLpDzKolWpr"]);
            if (dr.Table.Columns.Contains("DowodDtSporzadzenia") && !dr.IsNull("DowodDtSporzadzenia")) ob.dowodDtSporzadzenia = Convert.ToDateTime(dr["DowodDtSporzadzenia"]);
            if (dr.Table.Columns.Contains("DowodDtOperacji") && !dr.IsNull("DowodDtOperacji")) ob.dowodDtOperacji = Convert.ToDateTime(dr["DowodDtOperacji"]);
            if (dr.Table.Columns.Contains("DowodDtWpisuWKsiegach") && !dr.IsNull("DowodDtWpisuWKsiegach")) ob.dowodDtWpisuWKsiegach = Convert.ToDateTime(dr["DowodDtWpisuWKsiegach"]);
            if (dr.Table.Columns.Contains("DowodTresc") && !dr.IsNull("DowodTresc")) ob.dowodTresc = dr["DowodTresc"].ToString();
            if (dr.Table.Columns.Contains("DowodOpis") && !dr.IsNull("DowodOpis")) ob.dowodOpis = dr["DowodOpis"].ToString();
            if (dr.Table.Columns.Contains("DowodObWN") && !dr.IsNull("DowodObWN")) ob.dowodObWN = Convert.ToDecimal(dr["DowodObWN"]);
            if (dr.Table.Columns.Contains("DowodObMA") && !dr.IsNull("DowodObMA")) ob.dowodObMA = Convert.ToDecimal(dr["DowodObMA"]);
            if (dr.Table.Columns.Contains("OperRejestrujacy") && !dr.IsNull("OperRejestrujacy")) ob.operRejestrujacy = dr["OperRejestrujacy"].ToString();
            if (dr.Table.Columns.Contains("DowodDtrejestracji") && !dr.IsNull("DowodDtrejestracji")) ob.dowodDtrejestracji = Convert.ToDateTime(dr["DowodDtrejestracji"]);
            if (dr.Table.Columns.Contains("OperZatwierdzajacy") && !dr.IsNull("OperZatwierdzajacy")) ob.operZatwierdzajacy = dr["OperZatwierdzajacy"].ToString();
            if (dr.Table.Columns.Contains("DowodDtZatwierdzenia") && !dr.IsNull("DowodDtZatwierdzenia")) ob.dowodDtZatwierdzenia = Convert.ToDateTime(dr["DowodDtZatwierdzenia"]);
            if (dr.Table.Columns.Contains("OperKsiegujacy") && !dr.IsNull("OperKsiegujacy")) ob.operKsiegujacy = dr["OperKsiegujacy"].ToString();
            if (dr.Table.Columns.Contains("DowodDtKsiegowania") && !dr.IsNull("DowodDtKsiegowania")) ob.dowodDtKsiegowania = Convert.ToDateTime(dr["DowodDtKsiegowania"]);
            if (dr.Table.Columns.Contains("TrybEdycji") && !dr.IsNull("TrybEdycji")) ob.trybEdycji = Convert.ToBoolean(dr["TrybEdycji"]);
            if (dr.Table.Columns.Contains("OperEdycji") && !dr.IsNull("OperEdycji")) ob.operEdycji = dr["OperEdycji"].ToString();
            if (dr.Table.Columns.Contains("DowodDtEdycji") && !dr.IsNull("DowodDtEdycji")) ob.dowodDtEdycji = Convert.ToDateTime(dr["DowodDtEdycji"]);
            if (dr.Table.Columns.Contains("Korekta") && !dr.IsNull("Korekta")) ob.korekta = Convert.ToBoolean(dr["Korekta"]);
            if (dr.Table.Columns.Contains("DowKorOkresO") && !dr.IsNull("DowKorOkresO")) ob.dowKorOkresO = Convert.ToInt32(dr["DowKorOkresO"]);
            if (dr.Table.Columns.Contains("DowKorMies") && !dr.IsNull("DowKorMies")) ob.dowKorMies = Convert.ToInt32(dr["DowKorMies"]);
            if (dr.Table.Columns.Contains("DowKorRok") && !dr.IsNull("DowKorRok")) ob.dowKorRok = Convert.ToInt32(dr["DowKorRok"]);
            if (dr.Table.Columns.Contains("DowKorDowodNr") && !dr.IsNull("DowKorDowodNr")) ob.dowKorDowodNr = dr["DowKorDowodNr"].ToString();
            if (dr.Table.Columns.Contains("DowodNrStos") && !dr.IsNull("DowodNrStos")) ob.dowodNrStos = Convert.ToInt32(dr["DowodNrStos"]);
            if (dr.Table.Columns.Contains("BzBo") && !dr.IsNull("BzBo")) ob.bzBo = Convert.ToBoolean(dr["BzBo"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDowNag zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // dowod.dowodNr must not be null, because its Length sizes the parameter. The rows go
            // into the "FKDowNag" table of ds.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDowNag", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        static object[] Klucz(int? okresO, int? rok, int? mies, string dowodNr)
        {
            return new object[] { okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? "", DbType.AnsiString, Math.Max(1, (dowodNr ?? "").Length) };
        }

        /// <summary>Czy w okresie jest dowód o numerze (w dowolnym roku i miesiącu)</summary>
        public static bool CzyIstnieje(int? okresO, string dowodNr)
        {
            // Ignores year and month, so a number used in any month of the period counts.
            return baza.PolDajInt("select count(*) from FKDowNag where OkresO=@0 and DowodNr=@1", okresO, DbType.Int16, 2, dowodNr ?? "", DbType.AnsiString, Math.Max(1, (dowodNr ?? "").Length)) > 0;
        }

        /// <summary>
        /// Dopisuje nowy dowód i zapamiętuje w stosie numerów rejestru jego numer kolejny (DowodNrStos),
        /// gdy jest większy od ostatnio nadanego (numeracja miesięczna albo roczna rejestru).
        /// </summary>
        public bool DopiszNowy()
        {
            // The header is written first, so the number stack below changes only after that
            // insert has run.
            Dopisz();
            // Only a positive sequence number on a voucher with a register moves the stack. okresO
            // and mies must then be set, because their .Value is read.
            if (dowodNrStos.HasValue && dowodNrStos.Value > 0 && syRejestru != null)
            {
                FKRejestry rejestr = FKRejestry.DajObiekt(okresO.Value, syRejestru);
                // A register with jakOkresNum 'R' numbers per year, so its stack row uses month 0.
                // Any other register, or one that DajObiekt does not find, keeps one stack per
                // month.
                int miesStosu = rejestr != null && rejestr.jakOkresNum == 'R' ? 0 : mies.Value;
                // One parameter array serves all three statements: @0 to @3 are period, group
                // "DOW", year and stack month, @4 is the register symbol, @5 the number and @6 the
                // login.
                object[] p = { okresO, DbType.Int16, 2, "DOW", DbType.AnsiString, 3, rok, DbType.Int16, 2, miesStosu, DbType.Int16, 2,
                    syRejestru, DbType.AnsiString, Math.Max(1, syRejestru.Length), dowodNrStos, DbType.Int32, 4, upr.Login, DbType.AnsiString, upr.Login.Length };
                // The update can only raise the stack. With 15 stored, number 12 matches no row;
                // the count then finds the existing row, nothing is inserted, and the stack stays
                // at 15. A new row with 12 is inserted only when the key has no stack row at all.
                if (baza.PolBezW("update FKStosNumDok set Numer=@5, Oper=@6, DataCzas=GetDate() where OkresO=@0 and GrupaDok=@1 and Rok=@2 and Mies=@3 and KluczNumeracji=@4 and Numer<@5", p) == 0
                    && baza.PolDajInt("select count(*) from FKStosNumDok where OkresO=@0 and GrupaDok=@1 and Rok=@2 and Mies=@3 and KluczNumeracji=@4", p) == 0)
                    baza.PolBezW("insert into FKStosNumDok(OkresO, GrupaDok, Rok, Mies, KluczNumeracji, Numer, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, GetDate(), @6, GetDate())", p);
            }
            return true;
        }

        /// <summary>Zdejmuje blokadę edycji dowodu (TrybEdycji)</summary>
        public void OdblokujEdycje()
        {
            // The field is changed before the database, so the object matches the row afterwards;
            // dowodNr must not be null.
            trybEdycji = false;
            baza.PolBezW("update FKDowNag set TrybEdycji=@4 where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3",
                okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr, DbType.AnsiString, dowodNr.Length, false, DbType.Boolean, 1);
        }

        /// <summary>Zdejmuje blokady edycji wszystkich dowodów zajętych przez operatora</summary>
        public static void OdblokujEdycje(string oper)
        {
            // Matches rows by the Oper column, the operator who last wrote the header, and only
            // those still flagged true; oper must not be null.
            baza.PolBezW("update FKDowNag set TrybEdycji=@1 where TrybEdycji=@2 and Oper=@0", oper, DbType.AnsiString, oper.Length, false, DbType.Boolean, 1, true, DbType.Boolean, 1);
        }

        /// <summary>Dowody zablokowane do edycji przez operatora</summary>
        public static Pomocnicze.KluczDowodu[] DajDowodyZablokowanePrzezOperatora(string oper)
        {
            // Uses the same filter as the static OdblokujEdycje, so it lists exactly the vouchers
            // that call would release, ordered by key.
            return baza.PolDajDT_DA("select OkresO, Rok, Mies, DowodNr from FKDowNag where TrybEdycji=@1 and Oper=@0 order by OkresO, Rok, Mies, DowodNr", oper, DbType.AnsiString, oper.Length, true, DbType.Boolean, 1)
                .DataTable2Obiekt(r => new Pomocnicze.KluczDowodu(Convert.ToInt32(r["OkresO"]), Convert.ToInt32(r["Rok"]), Convert.ToInt32(r["Mies"]), r["DowodNr"].ToString()));
        }

        public static DataSet DajWszystko(DataSet ds)
        {
            // Reads the whole table without a filter into the "FKDowNag" table of ds.
            return baza.PolDajDS_DA(kolumny, "FKDowNag", ds);
        }

        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            // Every header of the period, all years and months included.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0", "FKDowNag", ds, okresO, DbType.Int16, 2);
        }

        public static DataSet DajWszystkoOkresORokMies(DataSet ds, int okresO, int rok, int mies)
        {
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2", "FKDowNag", ds, okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2);
        }

        /// <summary>Nagłówek dowodu do podanej tabeli (np. FKDowNag zbioru dowodu)</summary>
        public static DataTable DajObiektDoDataTable(DataTable dt, int okresO, int rok, int mies, string dowodNr)
        {
            // dt must belong to a DataSet; the row is loaded into that set's table named like dt.
            baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", dt.TableName, dt.DataSet, Klucz(okresO, rok, mies, dowodNr));
            return dt;
        }

        /// <summary>Następny numer kolejności wprowadzenia dowodu w okresie (DowodLpDzKolWpr)</summary>
        public static int DajNastDowodLpDzKolWprOkresO(int okresO)
        {
            // The highest entry order number in the period plus one; for example, 41 gives 42.
            return baza.PolDajInt("select max(DowodLpDzKolWpr) from FKDowNag where OkresO=@0", okresO, DbType.Int16, 2) + 1;
        }

        public static int DajLiczbeDowodWRejestrzeWMiesiacu(int okresO, string syRejestru, int rok, int mies)
        {
            // Counts by register and exact month, so the month codes 0, 90 and 91 are counted
            // separately from the calendar months.
            return baza.PolDajInt("select count(*) from FKDowNag where OkresO=@0 and SyRejestru=@1 and Rok=@2 and Mies=@3",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, rok, DbType.Int16, 2, mies, DbType.Int16, 2);
        }

        public static int DajLiczbeDowodWRejestrzeWRoku(int okresO, string syRejestru, int rok)
        {
            // Counts over every month of the year, the codes 0, 90 and 91 included.
            return baza.PolDajInt("select count(*) from FKDowNag where OkresO=@0 and SyRejestru=@1 and Rok=@2",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, rok, DbType.Int16, 2);
        }

        /// <summary>Numer dowodu ostatnio dopisanego do rejestru w miesiącu (null: brak dowodów)</summary>
        public static string DajOstatnioDodanyDowodWRejestrzeWMiesiacu(int okresO, string syRejestru, int rok, int mies)
        {
            // The latest registration time wins, and DowodNrStos breaks ties between vouchers
            // registered at the same moment.
            return baza.PolDajStr("select top 1 DowodNr from FKDowNag where OkresO=@0 and SyRejestru=@1 and Rok=@2 and Mies=@3 order by DowodDtrejestracji desc, DowodNrStos desc",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, rok, DbType.Int16, 2, mies, DbType.Int16, 2);
        }

        public static string DajOstatnioDodanyDowodWRejestrzeWRoku(int okresO, string syRejestru, int rok)
        {
            return baza.PolDajStr("select top 1 DowodNr from FKDowNag where OkresO=@0 and SyRejestru=@1 and Rok=@2 order by DowodDtrejestracji desc, DowodNrStos desc",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, rok, DbType.Int16, 2);
        }

        /// <summary>Data ostatniej operacji na dowodach okresu (ostatnia zmiana nagłówka; 1753-01-01, gdy okres nie ma dowodów)</summary>
        public static DateTime DajDateOstOper(int okresO)
        {
            DataTable dt = baza.PolDajDT_DA("select max(DataCzas) from FKDowNag where OkresO=@0", okresO, DbType.Int16, 2);
            // Takes the maximum DataCzas, which Dopisz and Modyfikuj set from GetDate() on every
            // write. A period without rows gives a NULL maximum and so the fixed fallback date.
            return dt.Rows.Count == 0 || dt.Rows[0].IsNull(0) ? new DateTime(1753, 1, 1) : Convert.ToDateTime(dt.Rows[0][0]);
        }

        /// <summary>Operatorzy, którzy rejestrowali dowody</summary>
        public static string[] DajOperatorowRejestrujacych()
        {
            List<string> l = new List<string>();
            // Distinct, non-empty names in alphabetical order; SQL leaves out NULL and "".
            foreach (DataRow r in baza.PolDajDT_DA("select distinct OperRejestrujacy from FKDowNag where OperRejestrujacy is not null and OperRejestrujacy<>'' order by OperRejestrujacy").Rows)
                l.Add(r[0].ToString());
            return l.ToArray();
        }

        const string kolumnyListy = "select n.OkresO, n.Rok, n.Mies, n.DowodNr, n.SyRejestru, n.SyDokumentu, n.DowodNrStos, n.DowodDtSporzadzenia, n.DowodDtOperacji," +
            " n.DowodTresc, n.DowodOpis, n.DowodObWN, n.DowodObMA, n.DowodStatus, n.DowodLpDz, n.OperRejestrujacy, n.DowodDtrejestracji, n.OperZatwierdzajacy," +
            " n.DowodDtZatwierdzenia, n.OperKsiegujacy, n.DowodDtKsiegowania, n.TrybEdycji, n.SyDanych, n.Oper, n.DataCzas," +
            // kolumny Okres i Status listy: miesiąc jako rok/MM (BO, BZ, BK), status z opisem (CntrlObslugaDowodow.DajOpisStatusuDowodu)
            " cast(n.Rok as varchar(4)) + '/' + case n.Mies when 0 then 'BO' when 90 then 'BZ' when 91 then 'BK' else right('0' + cast(n.Mies as varchar(2)), 2) end as OkresOpis," +
            " case n.DowodStatus when 'N' then 'N - niezbilansowany' when 'B' then 'B - do zatwierdzenia' when 'BZ' then 'BZ - do księgowania'" +
            " when 'BK' then 'BK - zaksięgowany' when 'BW' then 'BW - wstrzymany' when 'Z' then 'Z - zamknięty' else n.DowodStatus end as DowodStatusOpis" +
            " from FKDowNag n where n.OkresO=@0";

        /// <summary>
        /// Dowody okresu do listy okna obsługi dowodów (tabela DowodyOperatora): zarejestrowane przez operatora albo
        /// (innych) przez pozostałych operatorów, o statusach z listy klauzulaStatus (np. "('N','B')").
        /// </summary>
        public static DataSet FrmFKDowOperFirstLoadOperatora(DataSet ds, string oper, string klauzulaStatus, bool innych, XInfra.XOkresy okres)
        {
            // The same list, loaded into the table DowodyOperatora.
            return FrmFKDowDoZaksOperFirstLoadOperatora(ds, oper, klauzulaStatus, "DowodyOperatora", innych, okres);
        }

        /// <summary>Jak FrmFKDowOperFirstLoadOperatora, do podanej tabeli zbioru (dowody do zatwierdzenia, do księgowania)</summary>
        public static DataSet FrmFKDowDoZaksOperFirstLoadOperatora(DataSet ds, string oper, string klauzulaStatus, string tabela, bool innych, XInfra.XOkresy okres)
        {
            // innych switches the registering-operator test between = and <>. klauzulaStatus goes
            // into the SQL text as it is, so it must be a complete parenthesized list. Rows are
            // sorted by year, month, register and number.
            return baza.PolDajDS_DA(kolumnyListy + " and n.OperRejestrujacy" + (innych ? "<>" : "=") + "@1 and n.DowodStatus in " + klauzulaStatus +
                " order by n.Rok, n.Mies, n.SyRejestru, n.DowodNr", tabela, ds, okres.okresO, DbType.Int16, 2, oper, DbType.AnsiString, oper.Length);
        }

        /// <summary>Tworzy tabelę tymczasową #WybraneDokumenty (klucze dowodów) w bieżącym połączeniu</summary>
        public static void WyborDokumentowTworzTabeleTymczasowa()
        {
            // A local temporary table exists only on its connection, so creating it, filling it
            // and every query that reads it must share one connection. Creating it again before
            // WyborDokumentowUsunTabeleTymczasowa runs fails, and the primary key refuses
            // duplicate voucher keys.
            baza.PolBezW("CREATE TABLE #WybraneDokumenty (OkresO SMALLINT NOT NULL, Rok SMALLINT NOT NULL, Mies SMALLINT NOT NULL, DowodNr VARCHAR(30) NOT NULL, PRIMARY KEY (OkresO, Rok, Mies, DowodNr))");
        }

        public static void WyborDokumentowUsunTabeleTymczasowa()
        {
            // Drops the table created by WyborDokumentowTworzTabeleTymczasowa; it fails when the
            // table does not exist on this connection.
            baza.PolBezW("DROP TABLE #WybraneDokumenty");
        }

        public static void WyborDokumentowWstawDokumentyDoTabeliTymczasowej(Pomocnicze.KluczDowodu[] dowody)
        {
            // One insert per key through Klucz; a key already in the table breaks the primary key.
            foreach (Pomocnicze.KluczDowodu d in dowody)
                baza.PolBezW("insert into #WybraneDokumenty(OkresO, Rok, Mies, DowodNr) values (@0, @1, @2, @3)", Klucz(d.OkresO, d.Rok, d.Mies, d.DowodNr));
        }

        /// <summary>
        /// Nagłówki wybranych dowodów (do nadawania numerów zapisów dziennika) do tabeli FKDowNag zbioru.
        /// </summary>
        public static DataSet DajDowodyDoNadawaniaLpDziennika(Pomocnicze.KluczDowodu[] dowody, DataSet ds)
        {
            // One query per key, each appending its row to the same "FKDowNag" table of ds, so
            // rows follow the order of dowody. A key with no header adds nothing.
            foreach (Pomocnicze.KluczDowodu d in dowody)
                baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDowNag", ds, Klucz(d.OkresO, d.Rok, d.Mies, d.DowodNr));
            return ds;
        }
    }
}
