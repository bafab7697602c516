/*
 * Keeps ready-made entry descriptions per register in FKOpisyDekrety, keyed by register symbol and
 * text. Writes take every value from the object's fields, including the operator and both
 * timestamps. A filtered read fills a DataSet, the mapper turns one of its rows back into an
 * object, and Modyfikuj takes the old key so that an edit can change the register or the text.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Opis do dekretacji: gotowa treść dla dowodu, dekretu lub dokumentu danego rejestru.
    /// Kluczem jest rejestr i treść opisu.
    /// </summary>
    [InitDb]
    public class FKOpisyDekrety
    {
        /// <summary>
        /// Fields default to empty strings and false so a fresh object can be written at once; the
        /// write methods read Length of each string and would throw on null.
        /// </summary>
        public string syRejestru = "";
        public string opisTresc = "";
        public bool? opisDowod = false;
        public bool? opisDekret = false;
        public bool? opisDokument = false;
        public string operZaloz = "";
        /// <summary>
        /// Kept when the row holds no creation time, since DataRow2FKOpisyDekrety overwrites it
        /// only for non-null values; dataCzas below works the same way.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>
        /// Opisy rejestru (null: wszystkich rejestrów); ustawiona flaga musiByc… zostawia tylko opisy
        /// przeznaczone dla dowodu, dekretu albo dokumentu
        /// </summary>
        public static DataSet DajWszystkoFiltry(string filtrRejestr, bool musiBycDowod, bool musiBycDekret, bool musiBycDokument, DataSet ds)
        {
            // Each filter is switched off by its parameter: a null register matches all registers,
            // and a false flag means any value, while true demands that the column be 1. For
            // example, musiBycDekret true and the other two false return every description marked
            // for entries, from one register or from all.
            baza.PolDajDS_DA(
                "select syRejestru, opisTresc, opisDowod, opisDekret, opisDokument, operZaloz, dataCzasZaloz, oper, dataCzas from FKOpisyDekrety" +
                " where (@0 is null or SyRejestru=@0) and (@1=0 or OpisDowod=1) and (@2=0 or OpisDekret=1) and (@3=0 or OpisDokument=1)" +
                " order by SyRejestru, OpisTresc",
                "FKOpisyDekrety", ds,
                filtrRejestr, DbType.AnsiString, filtrRejestr == null ? 0 : filtrRejestr.Length,
                musiBycDowod, DbType.Boolean, 1,
                musiBycDekret, DbType.Boolean, 1,
                musiBycDokument, DbType.Boolean, 1);
            return ds;
        }

        public bool Dopisz()
        {
            // Null flags are stored as false, and the creation operator and time come from the
            // fields, not from any login or server clock.
            baza.PolBezW(
                "insert into FKOpisyDekrety(SyRejestru, OpisTresc, OpisDowod, OpisDekret, OpisDokument, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                syRejestru, DbType.AnsiString, syRejestru.Length,
                opisTresc, DbType.AnsiString, opisTresc.Length,
                opisDowod ?? false, DbType.Boolean, 1,
                opisDekret ?? false, DbType.Boolean, 1,
                opisDokument ?? false, DbType.Boolean, 1,
                operZaloz, DbType.AnsiString, operZaloz.Length,
                dataCzasZaloz, DbType.DateTime, 4,
                oper, DbType.AnsiString, oper.Length,
                dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>
        /// Zapisuje opis w miejsce wiersza o dawnym rejestrze i treści (klucz może się zmienić)
        /// </summary>
        public bool Modyfikuj(string staryRejestr, string staraTresc)
        {
            // The where clause finds the row by the old key, so the new syRejestru and opisTresc
            // may differ from it. OperZaloz and DataCzasZaloz are not in the set list and keep
            // their stored values.
            baza.PolBezW(
                "update FKOpisyDekrety set SyRejestru=@0, OpisTresc=@1, OpisDowod=@2, OpisDekret=@3, OpisDokument=@4, Oper=@5, DataCzas=@6" +
                " where SyRejestru=@7 and OpisTresc=@8",
                syRejestru, DbType.AnsiString, syRejestru.Length,
                opisTresc, DbType.AnsiString, opisTresc.Length,
                opisDowod ?? false, DbType.Boolean, 1,
                opisDekret ?? false, DbType.Boolean, 1,
                opisDokument ?? false, DbType.Boolean, 1,
                oper, DbType.AnsiString, oper.Length,
                dataCzas, DbType.DateTime, 4,
                staryRejestr, DbType.AnsiString, staryRejestr.Length,
                staraTresc, DbType.AnsiString, staraTresc.Length);
            return true;
        }

        public bool Usun()
        {
            // Removes by the current key, so after a key edit the object must already hold the new
            // values.
            baza.PolBezW("delete from FKOpisyDekrety where SyRejestru=@0 and OpisTresc=@1",
                syRejestru, DbType.AnsiString, syRejestru.Length,
                opisTresc, DbType.AnsiString, opisTresc.Length);
            return true;
        }

        public static FKOpisyDekrety DataRow2FKOpisyDekrety(DataRow dr)
        {
            FKOpisyDekrety ent = new FKOpisyDekrety();
            // Columns are read by name without a Contains check, so the row must carry all nine
            // columns of the select.
            ent.syRejestru = dr["SyRejestru"].ToString();
            ent.opisTresc = dr["OpisTresc"].ToString();
            // as bool? turns DBNull into null, which ?? then replaces with false.
            ent.opisDowod = dr["OpisDowod"] as bool? ?? false;
            ent.opisDekret = dr["OpisDekret"] as bool? ?? false;
            ent.opisDokument = dr["OpisDokument"] as bool? ?? false;
            ent.operZaloz = dr["OperZaloz"].ToString();
            if (dr["DataCzasZaloz"] != DBNull.Value) ent.dataCzasZaloz = (DateTime)dr["DataCzasZaloz"];
            ent.oper = dr["Oper"].ToString();
            if (dr["DataCzas"] != DBNull.Value) ent.dataCzas = (DateTime)dr["DataCzas"];
            return ent;
        }
    }
}
