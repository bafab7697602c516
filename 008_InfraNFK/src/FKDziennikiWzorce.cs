/*
 * Keeps print patterns for the journals of an accounting period, each identified by period,
 * operator (empty for shared ones), symbol and journal kind, in table FKDziennikiWzorce. The
 * static baza and upr must be set through SetBaza and SetUprawnienia before use. Every keyed
 * statement appends the Klucz clause and takes @0 to @3 from ParametryKlucza, while writes add @4
 * to @7 from ParametryOpisu, so both arrays must keep that order. The list readers fill a DataSet
 * table named after the class, and DajWzorceSkrot turns that list into code and name pairs.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;
using Infra.Typy;

namespace Infra.NFK
{
    /// <summary>
    /// Klasa/tabela: FKDziennikiWzorce – wzorzec wydruku dziennika danego rodzaju (DEKRETY, DOWODY, REJESTRY,
    /// RDREJESTRU): wspólny (Operat pusty) albo operatora; jego kolumny to FKDziennikiWzorceSzablony.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKDziennikiWzorce : IKlasaDziedzinowa
    {
        public int? okresO;
        public string operat;
        public string wzrDzSymb;
        public string wzrDzRodz;
        public string wzrDzNz;
        public string wzrDzOpis;
        public bool? czyWpisInstalacyjny;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;
        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        private const string Kolumny = "OkresO, Operat, WzrDzSymb, WzrDzRodz, WzrDzNz, WzrDzOpis, CzyWpisInstalacyjny, OperZaloz, DataCzasZaloz, Oper, DataCzas";
        /// <summary>
        /// Used here and also against FKDziennikiWzorceSzablony in Usun, so that table must have
        /// the same four key columns.
        /// </summary>
        private const string Klucz = " WHERE OkresO = @0 AND Operat = @1 AND WzrDzSymb = @2 AND WzrDzRodz = @3";

        public FKDziennikiWzorce() { }

        private object[] ParametryKlucza()
        {
            // A null operat is sent as the empty string, matching how DataRow2FKDziennikiWzorce
            // reads it back. Its size is length plus one, so an empty operator still gets size 1.
            // wzrDzSymb and wzrDzRodz must not be null, since their Length is read.
            return new object[] { okresO, DbType.Int16, 2, operat ?? "", DbType.AnsiString, (operat ?? "").Length + 1,
                wzrDzSymb, DbType.AnsiString, wzrDzSymb.Length, wzrDzRodz, DbType.AnsiString, wzrDzRodz.Length };
        }

        private static object[] ParametryKlucza(int okresO, string operat, string wzrDzSymb, string wzrDzRodz)
        {
            // Builds a short-lived instance only to reuse the instance key builder, so both paths
            // produce identical parameters.
            return new FKDziennikiWzorce { okresO = okresO, operat = operat, wzrDzSymb = wzrDzSymb, wzrDzRodz = wzrDzRodz }.ParametryKlucza();
        }

        public static FKDziennikiWzorce DajObiekt(int okresO, string operat, string wzrDzSymb, string wzrDzRodz)
        {
            DataTable dt = baza.PolDajDT_DA("SELECT " + Kolumny + " FROM FKDziennikiWzorce" + Klucz, ParametryKlucza(okresO, operat, wzrDzSymb, wzrDzRodz));
            return dt.Rows.Count == 0 ? null : DataRow2FKDziennikiWzorce(dt.Rows[0]);
        }

        public static bool CzyIstnieje(int okresO, string operat, string wzrDzSymb, string wzrDzRodz)
        {
            return baza.PolDajInt("SELECT COUNT(*) FROM FKDziennikiWzorce" + Klucz, ParametryKlucza(okresO, operat, wzrDzSymb, wzrDzRodz)) > 0;
        }

        public bool Dopisz()
        {
            // @7 is the logged-in operator from ParametryOpisu, stored as both creator and
            // modifier, and both timestamps come from the server clock; the fields operZaloz,
            // dataCzasZaloz, oper and dataCzas are not sent.
            baza.PolBezW("INSERT INTO FKDziennikiWzorce(" + Kolumny + ") VALUES (@0, @1, @2, @3, @4, @5, @6, @7, GetDate(), @7, GetDate())",
                ParametryKlucza().Concat(ParametryOpisu()).ToArray());
            return true;
        }

        public bool Modyfikuj()
        {
            // Key columns and creator data stay as stored; only the name, description, flag,
            // modifier and time change.
            baza.PolBezW("UPDATE FKDziennikiWzorce SET WzrDzNz = @4, WzrDzOpis = @5, CzyWpisInstalacyjny = @6, Oper = @7, DataCzas = GetDate()" + Klucz,
                ParametryKlucza().Concat(ParametryOpisu()).ToArray());
            return true;
        }

        /// <summary>Usuwa wzorzec razem z jego kolumnami.</summary>
        public bool Usun()
        {
            // Columns are deleted before the pattern, using the same key values, so no column row
            // is left for a removed pattern.
            baza.PolBezW("DELETE FROM FKDziennikiWzorceSzablony" + Klucz, ParametryKlucza());
            baza.PolBezW("DELETE FROM FKDziennikiWzorce" + Klucz, ParametryKlucza());
            return true;
        }

        private object[] ParametryOpisu()
        {
            // Nulls go as DBNull with size 1, and a name "Dz" gets size 3. A null
            // czyWpisInstalacyjny is written as false, so a later read returns false, not null.
            return new object[] { wzrDzNz ?? (object)DBNull.Value, DbType.AnsiString, wzrDzNz == null ? 1 : wzrDzNz.Length + 1,
                wzrDzOpis ?? (object)DBNull.Value, DbType.AnsiString, wzrDzOpis == null ? 1 : wzrDzOpis.Length + 1,
                czyWpisInstalacyjny ?? (object)false, DbType.Boolean, 1, upr.Login, DbType.AnsiString, upr.Login.Length };
        }

        public static FKDziennikiWzorce DataRow2FKDziennikiWzorce(DataRow dr)
        {
            return new FKDziennikiWzorce
            {
                okresO = Convert.ToInt32(dr["OkresO"]),
                operat = dr.IsNull("Operat") ? "" : (string)dr["Operat"],
                wzrDzSymb = (string)dr["WzrDzSymb"],
                wzrDzRodz = (string)dr["WzrDzRodz"],
                wzrDzNz = dr.IsNull("WzrDzNz") ? null : (string)dr["WzrDzNz"],
                wzrDzOpis = dr.IsNull("WzrDzOpis") ? null : (string)dr["WzrDzOpis"],
                czyWpisInstalacyjny = dr.IsNull("CzyWpisInstalacyjny") ? (bool?)null : Convert.ToBoolean(dr["CzyWpisInstalacyjny"]),
                operZaloz = dr.IsNull("OperZaloz") ? null : (string)dr["OperZaloz"],
                dataCzasZaloz = dr.IsNull("DataCzasZaloz") ? (DateTime?)null : (DateTime)dr["DataCzasZaloz"],
                oper = dr.IsNull("Oper") ? null : (string)dr["Oper"],
                dataCzas = dr.IsNull("DataCzas") ? (DateTime?)null : (DateTime)dr["DataCzas"]
            };
        }

        /// <summary>Wzorce okresu (do tabeli "FKDziennikiWzorce").</summary>
        public static DataSet DajWszystkoOkresO(DataSet ds, int okresO)
        {
            baza.PolDajDS_DA("SELECT " + Kolumny + " FROM FKDziennikiWzorce WHERE OkresO = @0", "FKDziennikiWzorce", ds, okresO, DbType.Int16, 2);
            return ds;
        }

        /// <summary>Wzorce operatora (pusty: wspólne) rodzaju dziennika (null: wszystkich rodzajów).</summary>
        public static void DajWszystkoOkresO(int okresO, string operat, string wzrDzRodz, DataSet ds)
        {
            operat = operat ?? "";
            // When wzrDzRodz is null, @2 is DBNull and the IS NULL test lets every kind through;
            // rows come ordered by kind, then by symbol.
            baza.PolDajDS_DA("SELECT " + Kolumny + " FROM FKDziennikiWzorce WHERE OkresO = @0 AND Operat = @1 AND (@2 IS NULL OR WzrDzRodz = @2) ORDER BY WzrDzRodz, WzrDzSymb",
                "FKDziennikiWzorce", ds, okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length + 1,
                wzrDzRodz ?? (object)DBNull.Value, DbType.AnsiString, wzrDzRodz == null ? 1 : wzrDzRodz.Length);
        }

        /// <summary>Rodzaje dzienników, dla których są wzorce operatora (pusty: wspólne).</summary>
        public static void DajWzorceRodzajeDziennikow(int okresO, string operat, DataTable dt)
        {
            operat = operat ?? "";
            // The rows land in dt through its owning DataSet and its table name, so dt must
            // already belong to a DataSet.
            baza.PolDajDS_DA("SELECT DISTINCT OkresO, WzrDzRodz FROM FKDziennikiWzorce WHERE OkresO = @0 AND Operat = @1", dt.TableName, dt.DataSet,
                okresO, DbType.Int16, 2, operat, DbType.AnsiString, operat.Length + 1);
        }

        /// <summary>Wzorce operatora (pusty: wspólne) rodzaju dziennika (null: wszystkich) jako "rodzaj|symbol" i nazwa.</summary>
        public static KodOpis[] DajWzorceSkrot(int okresO, string operat, string wzrDzRodz)
        {
            DataSet ds = new DataSet();
            DajWszystkoOkresO(okresO, operat, wzrDzRodz, ds);
            // For kind DEKRETY and symbol A the code is "DEKRETY|A"; a missing name becomes the
            // empty string.
            return ds.Tables["FKDziennikiWzorce"].Rows.Cast<DataRow>()
                .Select(r => new KodOpis(r["WzrDzRodz"] + "|" + r["WzrDzSymb"], r.IsNull("WzrDzNz") ? "" : (string)r["WzrDzNz"])).ToArray();
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
