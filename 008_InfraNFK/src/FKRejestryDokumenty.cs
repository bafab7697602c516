/*
 * Reads and writes rows of FKRejestryDokumenty, which link a register to a document kind it
 * accepts in a given period. One DostepBd, set once through SetBaza, is shared by every instance
 * and every static query, so SetBaza must run before any other call. The list queries share one
 * SQL text through the private helper Daj. Daj puts the period first as @0, appends the filter
 * parameters as further value, type and size triples, and fills a DataSet table. DajObiekt and
 * DataRow2FKRejestryDokumenty turn rows back into objects, and Dopisz and Usun insert or delete
 * one link by its key of period, register and document.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;

namespace Infra.NFK
{
    /// <summary>Powiązanie rejestru z rodzajem dokumentu, który można w nim wprowadzać (np. kasa - KP, KW)</summary>
    [InitDb]
    public class FKRejestryDokumenty
    {
        /// <summary>
        /// Period key; every query sends it as a 16-bit integer (DbType.Int16, size 2), so the
        /// value must fit that range.
        /// </summary>
        public int okresO;
        public string syRejestru = "";
        public string syDokumentu = "";
        public bool czyWpisInstalacyjny;
        public bool blokada;
        public string operZaloz = "";
        /// <summary>
        /// Creation stamp; it holds the class default date until assigned, and
        /// DataRow2FKRejestryDokumenty uses the same date for a database null.
        /// </summary>
        public DateTime dataCzasZaloz = Convert.ToDateTime("1-1-1753");
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Shared by all instances and static methods; it stays null until SetBaza is called, and
        /// every query here reads it.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        public FKRejestryDokumenty()
        {
        }

        public FKRejestryDokumenty(int okresO, string syRejestru, string syDokumentu, bool czyWpisInstalacyjny, bool blokada,
            string operZaloz, DateTime dataCzasZaloz, string oper, DateTime dataCzas)
        {
            this.okresO = okresO;
            this.syRejestru = syRejestru;
            this.syDokumentu = syDokumentu;
            this.czyWpisInstalacyjny = czyWpisInstalacyjny;
            this.blokada = blokada;
            this.operZaloz = operZaloz;
            this.dataCzasZaloz = dataCzasZaloz;
            this.oper = oper;
            this.dataCzas = dataCzas;
        }

        // dokumenty rejestrów (tabela FKDokumentyDetail)
        const string Det = "select rd.SyRejestru SyRejestruDetail, rd.SyDokumentu, d.NzDokumentu, rd.CzyWpisInstalacyjny, rd.Oper, rd.DataCzas" +
            " from FKRejestryDokumenty rd join FKRejestry r on r.OkresO=rd.OkresO and r.SyRejestru=rd.SyRejestru" +
            " left outer join FKDokumenty d on d.OkresO=rd.OkresO and d.SyDokumentu=rd.SyDokumentu where rd.OkresO=@0";

        static DataSet Daj(DataSet ds, XOkresy okres, string warunek, params object[] dodatkowe)
        {
            List<object> p = new List<object> { okres.okresO, DbType.Int16, 2 };
            p.AddRange(dodatkowe);
            // warunek is placed between the base WHERE and the ORDER BY, so it must begin with "
            // and"; rows come sorted by register, then by document.
            baza.PolDajDS_DA(Det + warunek + " order by rd.SyRejestru, rd.SyDokumentu", "FKDokumentyDetail", ds, p.ToArray());
            return ds;
        }

        public static DataSet DajWszystkoFrmFKRejestryDok(DataSet ds, XOkresy okres) => Daj(ds, okres, "");

        public static DataSet DajWszystkoFrmFKRejestryDokRdDziennika(DataSet ds, string rdDziennika, XOkresy okres)
            => Daj(ds, okres, " and r.RdDziennika=@1", rdDziennika, DbType.AnsiString, rdDziennika.Length);

        public static DataSet DajWszystkoFrmFKRejestryDokRdRejestru(DataSet ds, string[] rdRejestru, XOkresy okres)
        {
            List<object> p = new List<object>();
            List<string> nazwy = new List<string>();
            foreach (string rd in rdRejestru)
            {
                nazwy.Add("@" + (p.Count / 3 + 1));
                p.AddRange(new object[] { rd ?? "", DbType.AnsiString, (rd ?? "").Length });
            }
            // With an empty array the list becomes "in (NULL)", which matches no row, so the table
            // is filled with nothing rather than receiving invalid SQL.
            return Daj(ds, okres, " and r.RdRejestru in (" + (nazwy.Count > 0 ? string.Join(", ", nazwy) : "NULL") + ")", p.ToArray());
        }

        /// <summary>Dokumenty powiązane z rejestrem (tabela FKDokumenty)</summary>
        public static DataSet DajWszystkoFrmFKRejestryDokDM(DataSet ds, string syRejestru, XOkresy okres)
        {
            // Fills table FKDokumenty with the document symbols linked to one register and their
            // names. The left join keeps a link whose document has no FKDokumenty row, and
            // NzDokumentu is null for it.
            baza.PolDajDS_DA("select rd.SyDokumentu, d.NzDokumentu from FKRejestryDokumenty rd left outer join FKDokumenty d on d.OkresO=rd.OkresO and d.SyDokumentu=rd.SyDokumentu" +
                " where rd.OkresO=@0 and rd.SyRejestru=@1 order by rd.SyDokumentu", "FKDokumenty", ds, okres.okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
            return ds;
        }

        /// <summary>Dokumenty rejestrów okresu (tabela FKRejestryDokumenty)</summary>
        public static DataSet DajWszystko(int okresO, DataSet ds)
        {
            // Plain rows of the period, without joins or ordering, go into table
            // FKRejestryDokumenty; DataRow2FKRejestryDokumenty maps rows of this shape.
            return baza.PolDajDS_DA("select okresO, syRejestru, syDokumentu, czyWpisInstalacyjny, blokada, operZaloz, dataCzasZaloz, oper, dataCzas from FKRejestryDokumenty where OkresO=@0",
                "FKRejestryDokumenty", ds, okresO, DbType.Int16, 2);
        }

        /// <summary>
        /// Null flags become false and null timestamps become the class default date. String
        /// columns go through ToString, which gives an empty string for a database null.
        /// </summary>
        public static FKRejestryDokumenty DataRow2FKRejestryDokumenty(DataRow r)
        {
            return new FKRejestryDokumenty(Convert.ToInt32(r["OkresO"]), r["SyRejestru"].ToString(), r["SyDokumentu"].ToString(),
                r["CzyWpisInstalacyjny"] != DBNull.Value && Convert.ToBoolean(r["CzyWpisInstalacyjny"]), r["Blokada"] != DBNull.Value && Convert.ToBoolean(r["Blokada"]),
                r["OperZaloz"].ToString(), r["DataCzasZaloz"] == DBNull.Value ? Convert.ToDateTime("1-1-1753") : (DateTime)r["DataCzasZaloz"], r["Oper"].ToString(),
                r["DataCzas"] == DBNull.Value ? Convert.ToDateTime("1-1-1753") : (DateTime)r["DataCzas"]);
        }

        /// <summary>
        /// Looks up one link by its full key and returns null when there is none; only the first
        /// row is used.
        /// </summary>
        public static FKRejestryDokumenty DajObiekt(int okresO, string syRejestru, string syDokumentu)
        {
            DataTable dt = baza.PolDajDT_DA("select okresO, syRejestru, syDokumentu, czyWpisInstalacyjny, blokada, operZaloz, dataCzasZaloz, oper, dataCzas" +
                " from FKRejestryDokumenty where OkresO=@0 and SyRejestru=@1 and SyDokumentu=@2",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, syDokumentu, DbType.AnsiString, syDokumentu.Length);
            if (dt.Rows.Count == 0) return null;
            DataRow r = dt.Rows[0];
            return new FKRejestryDokumenty(Convert.ToInt32(r["OkresO"]), r["SyRejestru"].ToString(), r["SyDokumentu"].ToString(),
                r["CzyWpisInstalacyjny"] != DBNull.Value && Convert.ToBoolean(r["CzyWpisInstalacyjny"]), r["Blokada"] != DBNull.Value && Convert.ToBoolean(r["Blokada"]),
                r["OperZaloz"].ToString(), (DateTime)r["DataCzasZaloz"], r["Oper"].ToString(), (DateTime)r["DataCzas"]);
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into FKRejestryDokumenty(OkresO, SyRejestru, SyDokumentu, CzyWpisInstalacyjny, Blokada, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, syDokumentu, DbType.AnsiString, syDokumentu.Length,
                czyWpisInstalacyjny, DbType.Boolean, 1, blokada, DbType.Boolean, 1,
                operZaloz, DbType.AnsiString, operZaloz.Length, dataCzasZaloz, DbType.DateTime, 4, oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
            return true;
        }

        /// <summary>
        /// Deletes by the full key only; the flags, operators and timestamps of the object play no
        /// part.
        /// </summary>
        public bool Usun()
        {
            baza.PolBezW("delete from FKRejestryDokumenty where OkresO=@0 and SyRejestru=@1 and SyDokumentu=@2",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, syDokumentu, DbType.AnsiString, syDokumentu.Length);
            return true;
        }
    }
}
