/*
 * Maps FKDokKontrahenci rows, the counterparty data stored with one entry of a document, to
 * objects and back. A row is keyed by period, year, month, document number and DokLp, and
 * DajObiekt, CzyIstnieje, Modyfikuj and Usun all match on those five values.
 * DataRow2FKDokKontrahenci turns a fetched row into an object, while DajWszystkoModyfikacja and
 * DajWszystko fill table "FKDokKontrahenci" of a DataSet. SetBaza and SetUprawnienia must run
 * first, because every query uses the static baza and every write reads upr.Login.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Dane kontrahenta zapisane z dokumentem dowodu (nazwy, adres, NIP, rachunek)</summary>
    [InitDb]
    [InitUpr]
    public partial class FKDokKontrahenci
    {
        /// <summary>
        /// The five fields up to dokLp form the key. Modyfikuj and Usun find the row using their
        /// current values.
        /// </summary>
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
        public int? dokLp;
        public string syKraj;
        public string naSkrKth;
        public string naKth1;
        public string naKth2;
        public string naKth3;
        public string naKth4;
        public string kodPoczt;
        public string nMiasta;
        /// <summary>
        /// The only integer outside the key that is sent as Int32 with size 4; the other numeric
        /// fields are sent as Int16 with size 2.
        /// </summary>
        public int? nrMiasta;
        public string ulica;
        public string nrDomu;
        public string nrLokalu;
        public string nIP;
        public string nIPKlucz;
        public string nrKonta;
        /// <summary>
        /// Creator stamp. Dopisz replaces a null operZaloz with the current login and a null
        /// dataCzasZaloz with server time, while Modyfikuj writes both as they stand, nulls
        /// included.
        /// </summary>
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        /// <summary>
        /// Never written from these fields: every write stores upr.Login as Oper and the server's
        /// GetDate() as DataCzas.
        /// </summary>
        public string oper;
        public DateTime? dataCzas;

        /// <summary>
        /// Shared by every instance and null until SetBaza runs, so any query before that throws
        /// NullReferenceException.
        /// </summary>
        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Both DataSet loaders use this list, so the table they fill has exactly these columns.
        /// </summary>
        const string kolumny = "select OkresO, Rok, Mies, DowodNr, DokLp, SyKraj, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, KodPoczt, NMiasta, NrMiasta, Ulica, NrDomu, NrLokalu, NIP, NIPKlucz, NrKonta, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKDokKontrahenci";

        /// <summary>
        /// Leaves every field null. DataRow2FKDokKontrahenci starts from this object.
        /// </summary>
        public FKDokKontrahenci()
        {
        }

        public FKDokKontrahenci(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp, string syKraj, string naSkrKth, string naKth1, string naKth2, string naKth3, string naKth4, string kodPoczt, string nMiasta, int? nrMiasta, string ulica, string nrDomu, string nrLokalu, string nIP, string nIPKlucz, string nrKonta, string operZaloz, DateTime? dataCzasZaloz, string oper, DateTime? dataCzas)
        {
            this.okresO = okresO;
            this.rok = rok;
            this.mies = mies;
            this.dowodNr = dowodNr;
            this.dokLp = dokLp;
            this.syKraj = syKraj;
            this.naSkrKth = naSkrKth;
            this.naKth1 = naKth1;
            this.naKth2 = naKth2;
            this.naKth3 = naKth3;
            this.naKth4 = naKth4;
            this.kodPoczt = kodPoczt;
            this.nMiasta = nMiasta;
            this.nrMiasta = nrMiasta;
            this.ulica = ulica;
            this.nrDomu = nrDomu;
            this.nrLokalu = nrLokalu;
            this.nIP = nIP;
            this.nIPKlucz = nIPKlucz;
            this.nrKonta = nrKonta;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        public static FKDokKontrahenci DajObiekt(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            // A null dowodNr is sent as DBNull, which no equality in SQL matches, so the lookup
            // then returns null. The numeric parts go in unchanged, and only the first matching
            // row is converted.
            DataTable dt = baza.PolDajDT_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return dt.Rows.Count > 0 ? DataRow2FKDokKontrahenci(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int? okresO, int? rok, int? mies, string dowodNr, int? dokLp)
        {
            // Uses the same where clause as DajObiekt but counts the rows; true when at least one
            // exists.
            return baza.PolDajInt("select count(*) from FKDokKontrahenci where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2) > 0;
        }

        public bool Dopisz()
        {
            // The statement has 24 columns but 23 parameters, because DataCzas is always server
            // time, and isnull(@21, GetDate()) gives a null dataCzasZaloz the server time as well.
            // @20 falls back to upr.Login, and its size is the length of whichever string is sent.
            // Each text field goes as AnsiString sized by its length but at least 1, so a
            // 10-character nIP gives 10 and an empty one gives 1.
            baza.PolBezW("insert into FKDokKontrahenci(OkresO, Rok, Mies, DowodNr, DokLp, SyKraj, NaSkrKth, NaKth1, NaKth2, NaKth3, NaKth4, KodPoczt, NMiasta, NrMiasta, Ulica, NrDomu, NrLokalu, NIP, NIPKlucz, NrKonta, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, isnull(@21, GetDate()), @22, GetDate())",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syKraj ?? (object)DBNull.Value, DbType.AnsiString, syKraj == null ? 1 : Math.Max(1, syKraj.Length),
                naSkrKth ?? (object)DBNull.Value, DbType.AnsiString, naSkrKth == null ? 1 : Math.Max(1, naSkrKth.Length),
                naKth1 ?? (object)DBNull.Value, DbType.AnsiString, naKth1 == null ? 1 : Math.Max(1, naKth1.Length),
                naKth2 ?? (object)DBNull.Value, DbType.AnsiString, naKth2 == null ? 1 : Math.Max(1, naKth2.Length),
                naKth3 ?? (object)DBNull.Value, DbType.AnsiString, naKth3 == null ? 1 : Math.Max(1, naKth3.Length),
                naKth4 ?? (object)DBNull.Value, DbType.AnsiString, naKth4 == null ? 1 : Math.Max(1, naKth4.Length),
                kodPoczt ?? (object)DBNull.Value, DbType.AnsiString, kodPoczt == null ? 1 : Math.Max(1, kodPoczt.Length),
                nMiasta ?? (object)DBNull.Value, DbType.AnsiString, nMiasta == null ? 1 : Math.Max(1, nMiasta.Length),
                nrMiasta ?? (object)DBNull.Value, DbType.Int32, 4,
                ulica ?? (object)DBNull.Value, DbType.AnsiString, ulica == null ? 1 : Math.Max(1, ulica.Length),
                nrDomu ?? (object)DBNull.Value, DbType.AnsiString, nrDomu == null ? 1 : Math.Max(1, nrDomu.Length),
                nrLokalu ?? (object)DBNull.Value, DbType.AnsiString, nrLokalu == null ? 1 : Math.Max(1, nrLokalu.Length),
                nIP ?? (object)DBNull.Value, DbType.AnsiString, nIP == null ? 1 : Math.Max(1, nIP.Length),
                nIPKlucz ?? (object)DBNull.Value, DbType.AnsiString, nIPKlucz == null ? 1 : Math.Max(1, nIPKlucz.Length),
                nrKonta ?? (object)DBNull.Value, DbType.AnsiString, nrKonta == null ? 1 : Math.Max(1, nrKonta.Length),
                operZaloz ?? upr.Login, DbType.AnsiString, (operZaloz ?? upr.Login).Length,
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length);
            // Returns true as soon as PolBezW returns; nothing here checks how many rows were
            // inserted.
            return true;
        }

        public bool Modyfikuj()
        {
            // The key columns are set from the fields and matched from the same fields (@23 to
            // @27), so this call cannot move a row to another document or entry. If no row has
            // that key, nothing changes and true is still returned. A null operZaloz is written as
            // NULL here, not replaced by the login as in Dopisz.
            baza.PolBezW("update FKDokKontrahenci set OkresO=@0, Rok=@1, Mies=@2, DowodNr=@3, DokLp=@4, SyKraj=@5, NaSkrKth=@6, NaKth1=@7, NaKth2=@8, NaKth3=@9, NaKth4=@10, KodPoczt=@11, NMiasta=@12, NrMiasta=@13, Ulica=@14, NrDomu=@15, NrLokalu=@16, NIP=@17, NIPKlucz=@18, NrKonta=@19, OperZaloz=@20, DataCzasZaloz=@21, Oper=@22, DataCzas=GetDate() where OkresO=@23 and Rok=@24 and Mies=@25 and DowodNr=@26 and DokLp=@27",
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2,
                syKraj ?? (object)DBNull.Value, DbType.AnsiString, syKraj == null ? 1 : Math.Max(1, syKraj.Length),
                naSkrKth ?? (object)DBNull.Value, DbType.AnsiString, naSkrKth == null ? 1 : Math.Max(1, naSkrKth.Length),
                naKth1 ?? (object)DBNull.Value, DbType.AnsiString, naKth1 == null ? 1 : Math.Max(1, naKth1.Length),
                naKth2 ?? (object)DBNull.Value, DbType.AnsiString, naKth2 == null ? 1 : Math.Max(1, naKth2.Length),
                naKth3 ?? (object)DBNull.Value, DbType.AnsiString, naKth3 == null ? 1 : Math.Max(1, naKth3.Length),
                naKth4 ?? (object)DBNull.Value, DbType.AnsiString, naKth4 == null ? 1 : Math.Max(1, naKth4.Length),
                kodPoczt ?? (object)DBNull.Value, DbType.AnsiString, kodPoczt == null ? 1 : Math.Max(1, kodPoczt.Length),
                nMiasta ?? (object)DBNull.Value, DbType.AnsiString, nMiasta == null ? 1 : Math.Max(1, nMiasta.Length),
                nrMiasta ?? (object)DBNull.Value, DbType.Int32, 4,
                ulica ?? (object)DBNull.Value, DbType.AnsiString, ulica == null ? 1 : Math.Max(1, ulica.Length),
                nrDomu ?? (object)DBNull.Value, DbType.AnsiString, nrDomu == null ? 1 : Math.Max(1, nrDomu.Length),
                nrLokalu ?? (object)DBNull.Value, DbType.AnsiString, nrLokalu == null ? 1 : Math.Max(1, nrLokalu.Length),
                nIP ?? (object)DBNull.Value, DbType.AnsiString, nIP == null ? 1 : Math.Max(1, nIP.Length),
                nIPKlucz ?? (object)DBNull.Value, DbType.AnsiString, nIPKlucz == null ? 1 : Math.Max(1, nIPKlucz.Length),
                nrKonta ?? (object)DBNull.Value, DbType.AnsiString, nrKonta == null ? 1 : Math.Max(1, nrKonta.Length),
                operZaloz ?? (object)DBNull.Value, DbType.AnsiString, operZaloz == null ? 1 : Math.Max(1, operZaloz.Length),
                dataCzasZaloz ?? (object)DBNull.Value, DbType.DateTime, 8,
                upr.Login, DbType.AnsiString, upr.Login.Length,
                okresO ?? (object)DBNull.Value, DbType.Int16, 2,
                rok ?? (object)DBNull.Value, DbType.Int16, 2,
                mies ?? (object)DBNull.Value, DbType.Int16, 2,
                dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length),
                dokLp ?? (object)DBNull.Value, DbType.Int16, 2);
            return true;
        }

        public bool Usun()
        {
            // The numeric key parts are passed as they are. Only dowodNr is turned into DBNull
            // when null, and that then matches no row.
            baza.PolBezW("delete from FKDokKontrahenci where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3 and DokLp=@4", okresO, DbType.Int16, 2, rok, DbType.Int16, 2, mies, DbType.Int16, 2, dowodNr ?? (object)DBNull.Value, DbType.AnsiString, dowodNr == null ? 1 : Math.Max(1, dowodNr.Length), dokLp, DbType.Int16, 2);
            return true;
        }

        public static FKDokKontrahenci DataRow2FKDokKontrahenci(DataRow dr)
        {
            FKDokKontrahenci ob = new FKDokKontrahenci();
            // A column is copied only when the table has it and its value is not null, so partial
            // selects still convert and missing values stay null. Integer columns, including the
            // Int32 NrMiasta, go through Convert.ToInt32.
            if (dr.Table.Columns.Contains("OkresO") && !dr.IsNull("OkresO")) ob.okresO = Convert.ToInt32(dr["OkresO"]);
            if (dr.Table.Columns.Contains("Rok") && !dr.IsNull("Rok")) ob.rok = Convert.ToInt32(dr["Rok"]);
            if (dr.Table.Columns.Contains("Mies") && !dr.IsNull("Mies")) ob.mies = Convert.ToInt32(dr["Mies"]);
            if (dr.Table.Columns.Contains("DowodNr") && !dr.IsNull("DowodNr")) ob.dowodNr = dr["DowodNr"].ToString();
            if (dr.Table.Columns.Contains("DokLp") && !dr.IsNull("DokLp")) ob.dokLp = Convert.ToInt32(dr["DokLp"]);
            if (dr.Table.Columns.Contains("SyKraj") && !dr.IsNull("SyKraj")) ob.syKraj = dr["SyKraj"].ToString();
            if (dr.Table.Columns.Contains("NaSkrKth") && !dr.IsNull("NaSkrKth")) ob.naSkrKth = dr["NaSkrKth"].ToString();
            if (dr.Table.Columns.Contains("NaKth1") && !dr.IsNull("NaKth1")) ob.naKth1 = dr["NaKth1"].ToString();
            if (dr.Table.Columns.Contains("NaKth2") && !dr.IsNull("NaKth2")) ob.naKth2 = dr["NaKth2"].ToString();
            if (dr.Table.Columns.Contains("NaKth3") && !dr.IsNull("NaKth3")) ob.naKth3 = dr["NaKth3"].ToString();
            if (dr.Table.Columns.Contains("NaKth4") && !dr.IsNull("NaKth4")) ob.naKth4 = dr["NaKth4"].ToString();
            if (dr.Table.Columns.Contains("KodPoczt") && !dr.IsNull("KodPoczt")) ob.kodPoczt = dr["KodPoczt"].ToString();
            if (dr.Table.Columns.Contains("NMiasta") && !dr.IsNull("NMiasta")) ob.nMiasta = dr["NMiasta"].ToString();
            if (dr.Table.Columns.Contains("NrMiasta") && !dr.IsNull("NrMiasta")) ob.nrMiasta = Convert.ToInt32(dr["NrMiasta"]);
            if (dr.Table.Columns.Contains("Ulica") && !dr.IsNull("Ulica")) ob.ulica = dr["Ulica"].ToString();
            if (dr.Table.Columns.Contains("NrDomu") && !dr.IsNull("NrDomu")) ob.nrDomu = dr["NrDomu"].ToString();
            if (dr.Table.Columns.Contains("NrLokalu") && !dr.IsNull("NrLokalu")) ob.nrLokalu = dr["NrLokalu"].ToString();
            if (dr.Table.Columns.Contains("NIP") && !dr.IsNull("NIP")) ob.nIP = dr["NIP"].ToString();
            if (dr.Table.Columns.Contains("NIPKlucz") && !dr.IsNull("NIPKlucz")) ob.nIPKlucz = dr["NIPKlucz"].ToString();
            if (dr.Table.Columns.Contains("NrKonta") && !dr.IsNull("NrKonta")) ob.nrKonta = dr["NrKonta"].ToString();
            if (dr.Table.Columns.Contains("OperZaloz") && !dr.IsNull("OperZaloz")) ob.operZaloz = dr["OperZaloz"].ToString();
            if (dr.Table.Columns.Contains("DataCzasZaloz") && !dr.IsNull("DataCzasZaloz")) ob.dataCzasZaloz = Convert.ToDateTime(dr["DataCzasZaloz"]);
            if (dr.Table.Columns.Contains("Oper") && !dr.IsNull("Oper")) ob.oper = dr["Oper"].ToString();
            if (dr.Table.Columns.Contains("DataCzas") && !dr.IsNull("DataCzas")) ob.dataCzas = Convert.ToDateTime(dr["DataCzas"]);
            return ob;
        }

        /// <summary>Wiersze dowodu do tabeli FKDokKontrahenci zbioru (do modyfikacji dowodu)</summary>
        public static DataSet DajWszystkoModyfikacja(DataSet ds, FKDowNag dowod)
        {
            // Loads every entry of the document given by dowod into table "FKDokKontrahenci" of
            // ds. dowod.dowodNr must be non-null. Its length is used as the size without the
            // minimum of 1 applied in the other methods, so an empty number gives size 0.
            return baza.PolDajDS_DA(kolumny + " where OkresO=@0 and Rok=@1 and Mies=@2 and DowodNr=@3", "FKDokKontrahenci", ds,
                dowod.okresO, DbType.Int16, 2, dowod.rok, DbType.Int16, 2, dowod.mies, DbType.Int16, 2, dowod.dowodNr, DbType.AnsiString, dowod.dowodNr.Length);
        }


        /// <summary>Kontrahenci wszystkich dokumentów (tabela FKDokKontrahenci zbioru, np. DSFKDokKontrahenci)</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            // No where clause and no parameters: every row of the table is loaded into
            // "FKDokKontrahenci" of ds, and the DataSet that PolDajDS_DA returns is passed back.
            return baza.PolDajDS_DA(kolumny, "FKDokKontrahenci", ds);
        }
    }
}
