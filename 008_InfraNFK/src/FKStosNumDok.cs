/*
 * Keeps, in table FKStosNumDok, the last number issued for each period, document group, numbering
 * key, year and month. Callers can read that number, insert or update it, hand back the latest
 * one, or load whole numbering lists into DataSets for forms. Dopisz creates a row, Modyfikuj
 * changes only its number and last-change stamp, and ZwrocNumer moves the stored number back by
 * one. Every member works through the static baza, so SetBaza must run before any call. Queries
 * pass parameters as triples of value, DbType and size, referenced in the SQL as @0, @1 and so on.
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
    /// Stos numerów dokumentów: ostatni nadany numer w grupie dokumentów (np. DOW - dowody) dla klucza
    /// numeracji (np. symbolu rejestru), roku i miesiąca; miesiąc 0 to numeracja roczna.
    /// </summary>
    [InitDb]
    public class FKStosNumDok
    {
        /// <summary>
        /// okresO, grupaDok, rok, mies and kluczNumeracji together identify a row: Modyfikuj,
        /// DajObiekt and ZwrocNumer all match on exactly these five columns.
        /// </summary>
        public int okresO;
        public string grupaDok = "";
        public int rok;
        public int mies;
        /// <summary>Miesiąc numeracji (mies)</summary>
        public int miesiac { get { return mies; } set { mies = value; } }
        public string kluczNumeracji = "";
        public int numer;
        public string operZaloz = "";
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Shared by all instances and static methods, and null until SetBaza runs.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKStosNumDok()
        {
        }

        public FKStosNumDok(int okresO, string grupaDok, int rok, int mies, string kluczNumeracji, int numer, string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.okresO = okresO;
            this.grupaDok = grupaDok;
            this.rok = rok;
            this.mies = mies;
            this.kluczNumeracji = kluczNumeracji;
            this.numer = numer;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        const string kolumny = "select s.okresO, s.grupaDok, s.rok, s.mies, s.kluczNumeracji, s.numer, s.operZaloz, s.dataCzasZaloz, s.oper, s.dataCzas from FKStosNumDok s";

        /// <summary>Czy klucz numeracji ma w okresie wpis roczny (miesiąc 0) roku</summary>
        public static bool CzyJestWpisZerowy(int okresO, string grupaDok, string kluczNumeracji, int rok)
        {
            // Counts only rows with Mies=0, so a year that has monthly rows but no yearly row
            // gives false. Both strings must be non-null because their Length is read.
            return baza.PolDajInt("select count(*) from FKStosNumDok where OkresO=@0 and GrupaDok=@1 and KluczNumeracji=@2 and Rok=@3 and Mies=0",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, kluczNumeracji, DbType.AnsiString, kluczNumeracji.Length, rok, DbType.Int16, 2) > 0;
        }

        /// <summary>Numeracja dowodów rejestru w okresie (tabela FKStosNumDok)</summary>
        public static DataSet DajWszystkoFrmFKRejestryD(DataSet ds, int okresO, string kluczNumeracji)
        {
            // Reads only the group 'DOW' and fills DataSet table FKStosNumDok with every year and
            // month of the key, oldest first.
            baza.PolDajDS_DA(kolumny + " where s.OkresO=@0 and s.GrupaDok='DOW' and s.KluczNumeracji=@1 order by s.Rok, s.Mies", "FKStosNumDok", ds,
                okresO, DbType.Int16, 2, kluczNumeracji, DbType.AnsiString, kluczNumeracji.Length);
            return ds;
        }

        // numery rejestrów (tabela FKNumeryDetail, wiersze rejestrów z FKRejestryMaster)
        const string Num = "select s.KluczNumeracji SyRejestruDetail, s.Rok, s.Mies, s.Numer, s.Oper, s.DataCzas from FKStosNumDok s";

        /// <summary>
        /// Fills table FKNumeryDetail with the period's numbers for the group. A given rdDziennika
        /// wins over rdRejestru and keeps only keys whose FKRejestry row in the same period has
        /// that RdDziennika. Otherwise rdRejestru keeps keys whose register has one of the listed
        /// RdRejestru values. With both null, every key of the group is returned.
        /// </summary>
        static DataSet DajNum(DataSet ds, string grupaDok, XOkresy okres, string rdDziennika, string[] rdRejestru)
        {
            string sql = Num + " where s.OkresO=@0 and s.GrupaDok=@1";
            List<object> p = new List<object> { okres.okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length };
            if (rdDziennika != null)
            {
                sql += " and exists (select 1 from FKRejestry r where r.OkresO=s.OkresO and r.SyRejestru=s.KluczNumeracji and r.RdDziennika=@2)";
                p.AddRange(new object[] { rdDziennika, DbType.AnsiString, rdDziennika.Length });
            }
            else if (rdRejestru != null)
            {
                List<string> nazwy = new List<string>();
                foreach (string rd in rdRejestru)
                {
                    // Names follow the triples already in p. The two base triples are 6 items, so
                    // the first entry becomes @2 and the next @3, giving "in (@2, @3)". A null
                    // entry is sent as an empty string.
                    nazwy.Add("@" + p.Count / 3);
                    p.AddRange(new object[] { rd ?? "", DbType.AnsiString, (rd ?? "").Length });
                }
                // An empty array yields "in (NULL)", which in SQL matches no register, so the
                // result is empty rather than unfiltered.
                sql += " and exists (select 1 from FKRejestry r where r.OkresO=s.OkresO and r.SyRejestru=s.KluczNumeracji and r.RdRejestru in ("
                    + (nazwy.Count > 0 ? string.Join(", ", nazwy) : "NULL") + "))";
            }
            baza.PolDajDS_DA(sql + " order by s.KluczNumeracji, s.Rok, s.Mies", "FKNumeryDetail", ds, p.ToArray());
            return ds;
        }

        /// <summary>
        /// These three wrappers pick DajNum's filter: none, by RdDziennika, or by a list of
        /// RdRejestru values.
        /// </summary>
        public static DataSet DajWszystkoFrmFKRejestryNum(DataSet ds, string grupaDok, XOkresy okres) => DajNum(ds, grupaDok, okres, null, null);
        public static DataSet DajWszystkoFrmFKRejestryNumRdDziennika(DataSet ds, string rdDziennika, string grupaDok, XOkresy okres) => DajNum(ds, grupaDok, okres, rdDziennika, null);
        public static DataSet DajWszystkoFrmFKRejestryNumRdRejestru(DataSet ds, string[] rdRejestru, string grupaDok, XOkresy okres) => DajNum(ds, grupaDok, okres, null, rdRejestru);

        /// <summary>Numery grupy dokumentów innej niż dowody (klucz numeracji to grupa)</summary>
        public static DataSet DajWszystkoFrmFKDokumentyNum(DataSet ds, string grupaDok, XOkresy okres)
        {
            // Fills the same FKNumeryDetail shape as DajNum, with the group symbol in the
            // SyRejestruDetail column instead of the numbering key.
            baza.PolDajDS_DA("select s.GrupaDok SyRejestruDetail, s.Rok, s.Mies, s.Numer, s.Oper, s.DataCzas from FKStosNumDok s where s.OkresO=@0 and s.GrupaDok=@1 order by s.Rok, s.Mies",
                "FKNumeryDetail", ds, okres.okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length);
            return ds;
        }

        /// <summary>Usuwa numerację klucza w grupie dokumentów okresu</summary>
        public static void UsunStosDlaGrupaDokKluczNumeracji(string grupaDok, string kluczNumeracji, XOkresy okres)
        {
            // Removes every year and month of the key, yearly rows included.
            baza.PolBezW("delete from FKStosNumDok where OkresO=@0 and GrupaDok=@1 and KluczNumeracji=@2",
                okres.okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, kluczNumeracji, DbType.AnsiString, kluczNumeracji.Length);
        }

        public bool Dopisz()
        {
            // Writes every field, including the creation operator and time. All four strings must
            // be non-null because their Length is taken.
            baza.PolBezW("insert into FKStosNumDok(OkresO, GrupaDok, Rok, Mies, KluczNumeracji, Numer, OperZaloz, DataCzasZaloz, Oper, DataCzas) values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, rok, DbType.Int16, 2, mies, DbType.Int16, 2,
                kluczNumeracji, DbType.AnsiString, kluczNumeracji.Length, numer, DbType.Int32, 4,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public bool Modyfikuj()
        {
            // Changes only Numer, Oper and DataCzas of the row named by the five key fields, and
            // the creation fields stay as stored. When no row matches, nothing changes and true is
            // still returned.
            baza.PolBezW("update FKStosNumDok set Numer=@5, Oper=@6, DataCzas=@7 where OkresO=@0 and GrupaDok=@1 and Rok=@2 and Mies=@3 and KluczNumeracji=@4",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, grupaDok.Length, rok, DbType.Int16, 2, mies, DbType.Int16, 2,
                kluczNumeracji, DbType.AnsiString, kluczNumeracji.Length, numer, DbType.Int32, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        public static FKStosNumDok DataRow2FKStosNumDok(DataRow dr)
        {
            // OkresO, Rok and Mies must hold values, because Convert.ToInt32 throws on DBNull. A
            // null Numer becomes 0, null timestamps become the current time, and null strings
            // become empty through ToString.
            return new FKStosNumDok(Convert.ToInt32(dr["OkresO"]), dr["GrupaDok"].ToString(), Convert.ToInt32(dr["Rok"]), Convert.ToInt32(dr["Mies"]),
                dr["KluczNumeracji"].ToString(), dr["Numer"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Numer"]),
                dr["OperZaloz"].ToString(), dr["DataCzasZaloz"] == DBNull.Value ? DateTime.Now : (DateTime)dr["DataCzasZaloz"],
                dr["Oper"].ToString(), dr["DataCzas"] == DBNull.Value ? DateTime.Now : (DateTime)dr["DataCzas"]);
        }

        /// <summary>Stos numerów klucza numeracji w grupie dokumentów, roku i miesiącu (0 - numeracja roczna) albo null</summary>
        public static FKStosNumDok DajObiekt(int okresO, string grupaDok, int rok, int mies, string kluczNumeracji)
        {
            // Math.Max(1, ...) keeps the declared parameter size at least 1, so an empty group or
            // key still gets a valid size. Only the first matching row is converted.
            DataTable dt = baza.PolDajDT_DA("select OkresO, GrupaDok, Rok, Mies, KluczNumeracji, Numer, OperZaloz, DataCzasZaloz, Oper, DataCzas from FKStosNumDok " +
                "where OkresO=@0 and GrupaDok=@1 and Rok=@2 and Mies=@3 and KluczNumeracji=@4",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, Math.Max(1, grupaDok.Length), rok, DbType.Int16, 2, mies, DbType.Int16, 2,
                kluczNumeracji, DbType.AnsiString, Math.Max(1, kluczNumeracji.Length));
            return dt.Rows.Count > 0 ? DataRow2FKStosNumDok(dt.Rows[0]) : null;
        }

        /// <summary>
        /// Zwraca numer do stosu: gdy jest on ostatnim nadanym numerem, stos cofa się o jeden (następny pobrany
        /// numer będzie znów tym numerem); numer wcześniejszy zostaje wolny, bez zmiany stosu.
        /// </summary>
        public void ZwrocNumer()
        {
            // The Numer=@5 condition makes the decrement conditional. With a stored 17, returning
            // 17 stores 16, so 17 is issued again; returning 15 matches no row and leaves 17.
            // DataCzas takes the server time, and the object's own numer is not changed.
            baza.PolBezW("update FKStosNumDok set Numer=Numer-1, DataCzas=GetDate() where OkresO=@0 and GrupaDok=@1 and Rok=@2 and Mies=@3 and KluczNumeracji=@4 and Numer=@5",
                okresO, DbType.Int16, 2, grupaDok, DbType.AnsiString, Math.Max(1, grupaDok.Length), rok, DbType.Int16, 2, mies, DbType.Int16, 2,
                kluczNumeracji, DbType.AnsiString, Math.Max(1, kluczNumeracji.Length), numer, DbType.Int32, 4);
        }
    }
}
