/*
 * Keeps a contract's history of changes in KPKHP: each row holds the contract terms valid from
 * DataZmiany. Read methods filter by contract and date and turn rows into objects through
 * DataRow2KPKHP. Writes go through Dopisz, while Modyfikuj deletes the row of the stored day and
 * inserts the object again inside one transaction, so the day itself can move. The static baza and
 * upr must be set through SetBaza and SetUprawnienia before any database call.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;

namespace Infra.KP.Dziedzinowa
{
    /// <summary>
    /// Zmiana w historii umowy (tabela KPKHP), klucz NrEwid, TypUmowy, NrUmowy, DataZmiany: TypZmiany 'U' umowa,
    /// 'A' aneks, 'P' zmiana płacowa; warunki umowy od tego dnia (zakład, komórka, stanowisko, system wynagradzania,
    /// miejsce wypłaty i pracy, kalendarz, etat, ważność).
    /// </summary>
    [Infra.Formy.InitDb()]
    [Infra.Formy.InitUpr()]
    public partial class KPKHP
    {
        public int nrEwid;
        public char typUmowy;
        public string nrUmowy;
        public DateTime dataZmiany;
        public char typZmiany;
        public DateTime? dataUmowy;
        /// <summary>
        /// Text fields start as "", so an object built by a constructor is sent as empty strings,
        /// not DBNull.
        /// </summary>
        public string kodUmowy = "", zaklad = "", komorka = "", stanowPr = "", sysWynagr = "", miejsceWypl = "", miejscePracy = "", etat = "";
        public int kalendarz;
        /// <summary>Praca zdalna (na odległość) w warunkach umowy: 'T' albo 'N'</summary>
        public char pracaNaOdleglosc = 'N';
        /// <summary>
        /// PracaNaOdleglosc is not in Kolumny: Dopisz never writes it, and only
        /// DajUmowyDlaNrEwidTypUmowyNrUmowyUA reads it; objects from other reads keep 'N'.
        /// </summary>
        public DateTime? dataWazn;
        public string nzSysWynagr = "", nzMiejsceWypl = "";
        public string oper;
        public DateTime? dataCzas;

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

        public KPKHP()
        {
        }

        public KPKHP(int nrEwid, char typUmowy, string nrUmowy, DateTime dataZmiany)
        {
            this.nrEwid = nrEwid;
            this.typUmowy = typUmowy;
            this.nrUmowy = nrUmowy;
            this.dataZmiany = dataZmiany;
        }

        private const string Kolumny = "NrEwid, TypUmowy, NrUmowy, DataZmiany, TypZmiany, DataUmowy, KodUmowy, Zaklad, Komorka, StanowPr, SysWynagr, MiejsceWypl, MiejscePracy, Kalendarz, Etat, DataWazn, NzSysWynagr, NzMiejsceWypl, Oper, DataCzas";

        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA("select " + Kolumny + " from KPKHP order by NrEwid, TypUmowy, NrUmowy, DataZmiany", "KPKHP", ds);
            return ds;
        }

        /// <summary>Zmiany 'U' i 'A' umowy w kolejności dat</summary>
        public static DataTable DajUmowyDlaNrEwidTypUmowyNrUmowyUA(int nrEwid, string typUmowy, string nrUmowy)
        {
            // Unlike the other reads, typUmowy is a string here and is sent as AnsiString with its
            // own length; a null typUmowy or nrUmowy throws NullReferenceException at .Length.
            return baza.PolDajDT_DA("select " + Kolumny + ", PracaNaOdleglosc from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and TypZmiany in ('U', 'A') order by DataZmiany",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiString, Math.Max(typUmowy.Length, 1), nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1));
        }

        /// <summary>Zmiany 'U', 'A' i 'P' umowy w kolejności dat, jako pierwsza tabela zbioru</summary>
        public static DataSet ZapisyHistoriaUmowyUAP(int nrEwid, char typUmowy, string nrUmowy, DataSet ds)
        {
            // Rows go into the dataset's KPKHP table and the same dataset is returned.
            baza.PolDajDS_DA("select " + Kolumny + " from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and TypZmiany in ('U', 'A', 'P') order by DataZmiany", "KPKHP", ds,
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1));
            return ds;
        }

        /// <summary>Ostatnia zmiana 'P', 'U' albo 'A' umowy przed dniem; null, gdy takiej nie ma</summary>
        public static KPKHP DajObiektOstatniPrzedDataTylkoPUA(int nrEwid, char typUmowy, string nrUmowy, DateTime data)
        {
            // The comparison is strict, so a change on the given day is left out. Example: with
            // changes on 1 January and 1 March and data = 1 March, the rows are ordered newest
            // first and the 1 January change is returned.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany<@3 and TypZmiany in ('P', 'U', 'A') order by DataZmiany desc",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), data, DbType.DateTime, 8);
            return dt.Rows.Count > 0 ? DataRow2KPKHP(dt.Rows[0]) : null;
        }

        public static KPKHP DataRow2KPKHP(DataRow r)
        {
            // The local T turns a null column into "" and trims text, so codes read here carry no
            // surrounding spaces.
            string T(string k) => r.IsNull(k) ? "" : r[k].ToString().Trim();
            // TypUmowy must be non-empty, because T("TypUmowy")[0] throws IndexOutOfRangeException
            // on ""; an empty TypZmiany gives ' ', a null Kalendarz gives 0, and PracaNaOdleglosc
            // defaults to 'N' when the column is absent or empty.
            return new KPKHP
            {
                nrEwid = Convert.ToInt32(r["NrEwid"]),
                typUmowy = T("TypUmowy")[0],
                nrUmowy = T("NrUmowy"),
                dataZmiany = Convert.ToDateTime(r["DataZmiany"]),
                typZmiany = T("TypZmiany").Length > 0 ? T("TypZmiany")[0] : ' ',
                dataUmowy = r.IsNull("DataUmowy") ? (DateTime?)null : Convert.ToDateTime(r["DataUmowy"]),
                kodUmowy = T("KodUmowy"),
                zaklad = T("Zaklad"),
                komorka = T("Komorka"),
                stanowPr = T("StanowPr"),
                sysWynagr = T("SysWynagr"),
                miejsceWypl = T("MiejsceWypl"),
                miejscePracy = T("MiejscePracy"),
                kalendarz = r.IsNull("Kalendarz") ? 0 : Convert.ToInt32(r["Kalendarz"]),
                pracaNaOdleglosc = r.Table.Columns.Contains("PracaNaOdleglosc") && T("PracaNaOdleglosc").Length > 0 ? T("PracaNaOdleglosc")[0] : 'N',
                etat = T("Etat"),
                dataWazn = r.IsNull("DataWazn") ? (DateTime?)null : Convert.ToDateTime(r["DataWazn"]),
                nzSysWynagr = T("NzSysWynagr"),
                nzMiejsceWypl = T("NzMiejsceWypl"),
                oper = T("Oper"),
                dataCzas = r.IsNull("DataCzas") ? (DateTime?)null : Convert.ToDateTime(r["DataCzas"])
            };
        }

        public bool Dopisz()
        {
            // The 20 values follow Kolumny as (value, type, size) triples; dataUmowy and dataWazn
            // are cast to object so that a null can become DBNull. A null oper becomes the current
            // login and a null dataCzas the current time; most codes are sent with size 10 and the
            // two names with size 40.
            baza.PolBezW("insert into KPKHP (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19)",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), dataZmiany, DbType.DateTime, 8,
                typZmiany, DbType.AnsiStringFixedLength, 1, (object)dataUmowy ?? DBNull.Value, DbType.DateTime, 8,
                kodUmowy ?? "", DbType.AnsiString, 10, zaklad ?? "", DbType.AnsiString, 10, komorka ?? "", DbType.AnsiString, 10, stanowPr ?? "", DbType.AnsiString, 10,
                sysWynagr ?? "", DbType.AnsiString, 10, miejsceWypl ?? "", DbType.AnsiString, 10, miejscePracy ?? "", DbType.AnsiString, 10, kalendarz, DbType.Int32, 4,
                etat ?? "", DbType.AnsiString, 10, (object)dataWazn ?? DBNull.Value, DbType.DateTime, 8, nzSysWynagr ?? "", DbType.AnsiString, 40,
                nzMiejsceWypl ?? "", DbType.AnsiString, 40, oper ?? upr.Login, DbType.AnsiString, 10, dataCzas ?? DateTime.Now, DbType.DateTime, 8);
            return true;
        }

        /// <summary>Zmiana umowy z dnia; null, gdy jej nie ma</summary>
        public static KPKHP DajObiekt(int nrEwid, char typUmowy, string nrUmowy, DateTime dataZmiany)
        {
            // Matches the day exactly, so it finds the change only when DataZmiany equals
            // dataZmiany, time part included.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany=@3",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), dataZmiany, DbType.DateTime, 8);
            return dt.Rows.Count > 0 ? DataRow2KPKHP(dt.Rows[0]) : null;
        }

        /// <summary>Zapisuje zmianę w miejsce zapisanej z dnia dataZmianyZapisana (dzień zmiany może być nowy)</summary>
        public bool Modyfikuj(DateTime dataZmianyZapisana)
        {
            // The old row is deleted first so that, when the day has not changed, the insert does
            // not meet the row it replaces. Example: moving a change from 1 March to 15 March
            // deletes the 1 March row and inserts the object with dataZmiany 15 March. The commit
            // call is reached only after both steps finish.
            using (Infra.XInfra.Wspolne.ITransakcjaBD t = Infra.Testy.IoC.DajObiekt<Infra.XInfra.Wspolne.ITransakcjaBD>())
            {
                UsunZDnia(dataZmianyZapisana);
                Dopisz();
                t.ZatwierdzPrzyDispose();
            }
            return true;
        }

        public bool Usun()
        {
            // Deletes the row of the object's own dataZmiany and returns true whether or not such
            // a row existed.
            UsunZDnia(dataZmiany);
            return true;
        }

        private void UsunZDnia(DateTime dzien)
        {
            baza.PolBezW("delete from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany=@3",
                nrEwid, DbType.Int32, 4, typUmowy, DbType.AnsiStringFixedLength, 1, nrUmowy, DbType.AnsiString, Math.Max(nrUmowy.Length, 1), dzien, DbType.DateTime, 8);
        }

        /// <summary>System wynagradzania umowy w dniu (z ostatniej zmiany umowy do dnia): symbol i nazwa; null, gdy zmian nie ma</summary>
        public static Infra.XInfra.XKP.StrukturyDanychKP.SymbolOpis DajSystemWynagrodzeniaPracyPracownika(Infra.XInfra.XKP.StrukturyDanychKP.UmowaIdentyfikator umowaId, DateTime dzien)
        {
            // Unlike DajObiektOstatniPrzedDataTylkoPUA, this includes a change on the day itself
            // and any TypZmiany; the contract type is sent as the first character of its code. The
            // newest row at or before dzien gives the symbol sysWynagr and the name nzSysWynagr,
            // both trimmed and "" when null.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from KPKHP where NrEwid=@0 and TypUmowy=@1 and NrUmowy=@2 and DataZmiany<=@3 order by DataZmiany desc",
                umowaId.NrEwid, DbType.Int32, 4, Infra.XInfra.XKP.StrukturyDanychKP.KPEnumRozszerzenia.DajKod(umowaId.TypUmowy)[0], DbType.AnsiStringFixedLength, 1,
                umowaId.NrUmowy, DbType.AnsiString, Math.Max(umowaId.NrUmowy.Length, 1), dzien, DbType.DateTime, 8);
            if (dt.Rows.Count == 0)
                return null;
            KPKHP k = DataRow2KPKHP(dt.Rows[0]);
            return new Infra.XInfra.XKP.StrukturyDanychKP.SymbolOpis(k.sysWynagr, k.nzSysWynagr);
        }
    }
}
