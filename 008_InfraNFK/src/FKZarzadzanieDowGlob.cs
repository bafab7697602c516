/*
 * Maps rows of the FKZarzadzanieDowGlob table, keyed by OkresO and SymbolAkcji, to objects with
 * nullable public fields, and reads and writes them through a static DostepBd. Statements pass
 * each parameter as a value, DbType and size triple, matched in order to @0, @1 and so on, and
 * most of them turn null fields into DBNull. Dopisz and Modyfikuj take the last operator from the
 * login in the static Uprawnienia and the time from the server's GetDate, not from the oper and
 * dataCzas fields. DataRow2FKZarzadzanieDowGlob accepts selects that omit columns, so rows from
 * narrower queries map too.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Globalne ustawienie zarządzania dowodami okresu (akcja o symbolu SymbolAkcji w grupie i funkcji, aktywna lub nie, z wartością); operator może mieć własne (FKZarzadzanieDowOper)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKZarzadzanieDowGlob
    {
        /// <summary>
        /// Every field is nullable, so a column that is null in the database stays null in the
        /// object instead of taking a default value.
        /// </summary>
        public int? okresO;
        public string symbolAkcji;
        public string syGrupa;
        public string syFunkcja;
        public string opisAkcja1;
        public string opisAkcja2;
        public bool? edycjaGlob;
        public bool? edycjaIndyw;
        public bool? aktywny;
        public string akcja;
        public double? wartoscNum;
        public string wartoscChr;
        public bool? wartoscBit;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Both fields are static and shared by all instances. SetBaza must run before any query,
        /// and SetUprawnienia before Dopisz or Modyfikuj, because both read upr.Login.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// DajObiekt and DajWszystko share this column list so their rows have the same shape, and
        /// each appends its own where clause.
        /// </summary>
        const string kolumny = "select OkresO, SymbolAkcji, SyGrupa, SyFunkcja, OpisAkcja1, OpisAkcja2, EdycjaGlob, EdycjaIndyw, Aktywny, Akcja, WartoscNum, WartoscChr, WartoscBit, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKZarzadzanieDowGlob";

        public FKZarzadzanieDowGlob()
        {
        }

        public FKZarzadzanieDowGlob(int? okresO, string symbolAkcji, string syGrupa, string syFunkcja, string opisAkcja1, string opisAkcja2, bool? edycjaGlob, bool? edycjaIndyw, bool? aktywny, string akcja, double? wartoscNum, string wartoscChr, bool? wartoscBit, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.symbolAkcji = symbolAkcji;
            this.syGrupa = syGrupa;
            this.syFunkcja = syFunkcja;
            this.opisAkcja1 = opisAkcja1;
            this.opisAkcja2 = opisAkcja2;
            this.edycjaGlob = edycjaGlob;
            this.edycjaIndyw = edycjaIndyw;
            this.aktywny = aktywny;
            this.akcja = akcja;
            this.wartoscNum = wartoscNum;
            this.wartoscChr = wartoscChr;
            this.wartoscBit = wartoscBit;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKZarzadzanieDowGlob DajObiekt(int? okresO, string symbolAkcji)
        {
            // A null symbolAkcji is sent as DBNull with size 1. A non-null one is sent with its
            // length but at least 1, so "AB" gets size 2 and an empty string gets size 1. okresO
            // is passed as the nullable itself, without conversion to DBNull.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and SymbolAkcji=@1", okresO, DbType.Int16, 2, symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length));
            return dt.Rows.Count > 0 ? DataRow2FKZarzadzanieDowGlob(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, string symbolAkcji)
        {
            // Uses the same key parameters as DajObiekt and returns true when at least one row
            // matches.
            return baza.PolDajInt("select count(*) from FKZarzadzanieDowGlob where OkresO=@0 and SymbolAkcji=@1", okresO, DbType.Int16, 2, symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length)) > 0;
        }

        public bool Dopisz()
        {
            // A null operZaloz falls back to the current login, and a null dataCzasZaloz becomes
            // the server time through isnull(@14, GetDate()). Oper is always the login and
            // DataCzas always GetDate, whatever the oper and dataCzas fields hold. The sixteen
            // triples must stay in the order of @0..@15.
            baza.PolBezW("insert into FKZarzadzanieDowGlob(OkresO, SymbolAkcji, SyGrupa, SyFunkcja, OpisAkcja1, OpisAkcja2, EdycjaGlob, EdycjaIndyw, Aktywny, Akcja, WartoscNum, WartoscChr, WartoscBit, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, isnull(@14, GetDate()), @15, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length),
                syGrupa ?? (object)DBNull.Value, DbType.AnsiString, syGrupa == null ? 1 : Math.Max(1, syGrupa.Length),
                syFunkcja ?? (object)DBNull.Value, DbType.AnsiString, syFunkcja == null ? 1 : Math.Max(1, syFunkcja.Length),
                opisAkcja1 ?? (object)DBNull.Value, DbType.AnsiString, opisAkcja1 == null ? 1 : Math.Max(1, opisAkcja1.Length),
                opisAkcja2 ?? (object)DBNull.Value, DbType.AnsiString, opisAkcja2 == null ? 1 : Math.Max(1, opisAkcja2.Length),
                edycjaGlob ?? (object)DBNull.Value, DbType.Boolean, 1,
                edycjaIndyw ?? (object)DBNull.Value, DbType.Boolean, 1,
                aktywny ?? (object)DBNull.Value, DbType.Boolean, 1,
                akcja ?? (object)DBNull.Value, DbType.AnsiString, akcja == null ? 1 : Math.Max(1, akcja.Length),
                wartoscNum ?? (object)DBNull.Value, DbType.Double, 8,
                wartoscChr ?? (object)DBNull.Value, DbType.AnsiString, wartoscChr == null ? 1 : Math.Max(1, wartoscChr.Length),
                wartoscBit ?? (object)DBNull.Value, DbType.Boolean, 1,
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            return true;
        }

        public bool Modyfikuj()
        {
            // Both key columns are set from the same fields the where clause uses (@0 with @16, @1
            // with @17), so this update never moves a row to another key. Unlike Dopisz, a null
            // operZaloz or dataCzasZaloz here writes NULL over the stored creator values.
            baza.PolBezW("update FKZarzadzanieDowGlob set OkresO=@0, SymbolAkcji=@1, SyGrupa=@2, SyFunkcja=@3, OpisAkcja1=@4, OpisAkcja2=@5, EdycjaGlob=@6, EdycjaIndyw=@7, Aktywny=@8, Akcja=@9, WartoscNum=@10, WartoscChr=@11, WartoscBit=@12, OperZaloz=@13, DataCzasZaloz=@14, Oper=@15, DataCzas=GetDate() where OkresO=@16 and SymbolAkcji=@17",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length),
                syGrupa ?? (object)DBNull.Value, DbType.AnsiString, syGrupa == null ? 1 : Math.Max(1, syGrupa.Length),
                syFunkcja ?? (object)DBNull.Value, DbType.AnsiString, syFunkcja == null ? 1 : Math.Max(1, syFunkcja.Length),
                opisAkcja1 ?? (object)DBNull.Value, DbType.AnsiString, opisAkcja1 == null ? 1 : Math.Max(1, opisAkcja1.Length),
                opisAkcja2 ?? (object)DBNull.Value, DbType.AnsiString, opisAkcja2 == null ? 1 : Math.Max(1, opisAkcja2.Length),
                edycjaGlob ?? (object)DBNull.Value, DbType.Boolean, 1,
                edycjaIndyw ?? (object)DBNull.Value, DbType.Boolean, 1,
                aktywny ?? (object)DBNull.Value, DbType.Boolean, 1,
                akcja ?? (object)DBNull.Value, DbType.AnsiString, akcja == null ? 1 : Math.Max(1, akcja.Length),
                wartoscNum ?? (object)DBNull.Value, DbType.Double, 8,
                wartoscChr ?? (object)DBNull.Value, DbType.AnsiString, wartoscChr == null ? 1 : Math.Max(1, wartoscChr.Length),
                wartoscBit ?? (object)DBNull.Value, DbType.Boolean, 1,
                operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : Math.Max(1, operZaloz.Length),
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length));
            return true;
        }

        public bool Usun()
        {
            // Deletes by this object's key fields only. No operator or time is recorded before the
            // row goes.
            baza.PolBezW("delete from FKZarzadzanieDowGlob where OkresO=@0 and SymbolAkcji=@1", okresO, DbType.Int16, 2, symbolAkcji ?? (object)DBNull.Value, DbType.AnsiString, symbolAkcji == null ? 1 : Math.Max(1, symbolAkcji.Length));
            return true;
        }

        public static FKZarzadzanieDowGlob DataRow2FKZarzadzanieDowGlob(DataRow dr)
        {
            FKZarzadzanieDowGlob ob = new FKZarzadzanieDowGlob();
            // Each column is read only when the row's table has it and its value is not null. A
            // row from a narrower select therefore leaves the missing fields null instead of
            // throwing.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("SymbolAkcji") && !dr.IsNull("SymbolAkcji")) ob.symbolAkcji = dr["SymbolAkcji"].ToString();
            if (dr.Table.Columns.Contains("SyGrupa") && !dr.IsNull("SyGrupa")) ob.syGrupa = dr["SyGrupa"].ToString();
            if (dr.Table.Columns.Contains("SyFunkcja") && !dr.IsNull("SyFunkcja")) ob.syFunkcja = dr["SyFunkcja"].ToString();
            if (dr.Table.Columns.Contains("OpisAkcja1") && !dr.IsNull("OpisAkcja1")) ob.opisAkcja1 = dr["OpisAkcja1"].ToString();
            if (dr.Table.Columns.Contains("OpisAkcja2") && !dr.IsNull("OpisAkcja2")) ob.opisAkcja2 = dr["OpisAkcja2"].ToString();
            if (dr.Table.Columns.Contains("EdycjaGlob") && !dr.IsNull("EdycjaGlob")) ob.edycjaGlob = Convert.ToBoolean(dr["EdycjaGlob"]);
            if (dr.Table.Columns.Contains("EdycjaIndyw") && !dr.IsNull("EdycjaIndyw")) ob.edycjaIndyw = Convert.ToBoolean(dr["EdycjaIndyw"]);
            if (dr.Table.Columns.Contains("Aktywny") && !dr.IsNull("Aktywny")) ob.aktywny = Convert.ToBoolean(dr["Aktywny"]);
            if (dr.Table.Columns.Contains("Akcja") && !dr.IsNull("Akcja")) ob.akcja = dr["Akcja"].ToString();
            if (dr.Table.Columns.Contains("WartoscNum") && !dr.IsNull("WartoscNum")) ob.wartoscNum = Convert.ToDouble(dr["WartoscNum"]);
            if (dr.Table.Columns.Contains("WartoscChr") && !dr.IsNull("WartoscChr")) ob.wartoscChr = dr["WartoscChr"].ToString();
            if (dr.Table.Columns.Contains("WartoscBit") && !dr.IsNull("WartoscBit")) ob.wartoscBit = Convert.ToBoolean(dr["WartoscBit"]);
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }


        /// <summary>Ustawienia okresu (tabela FKZarzadzanieDowGlob zbioru)</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Loads rows of one period only, without sorting. Unlike FKWykazWzorceTPK.DajWszystko,
            // no primary key is set on the resulting table.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0", "FKZarzadzanieDowGlob", ds, okresO, DbType.Int16, 2);
        }
    }
}
