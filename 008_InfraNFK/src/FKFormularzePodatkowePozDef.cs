/*
 * Maps field definitions of a tax form in table FKFormularzePodatkowePozDef. It uses a shared
 * DostepBd from SetBaza and an Uprawnienia from SetUprawnienia, whose login is written on insert
 * and update. Parametry builds one array of fifteen triplets used by both Dopisz and Modyfikuj,
 * with the key in @0 to @4 and the login in @14. KluczFormularza binds @0 to @3, and NazwaPola
 * adds @4. DataRow2FKFormularzePodatkowePozDef accepts missing or NULL columns, and DajObiekt and
 * CzyIstnieje are built on it.
 */
using System;
using System.Data;
using Infra.Bazy;
using Infra.Bezpieczenstwo;
using Infra.Formy;
using Infra.Standardy;

namespace Infra.NFK
{
    /// <summary>
    /// Definicja pozycji (pola) formularza podatkowego: skąd pole formularza (symbol deklaracji, rok,
    /// numer wzoru) bierze wartość - typ wartości ('Z' suma zbiorcza VAT), rodzaj wartości
    /// ('N' netto, 'V' VAT, 'B' brutto) i suma zbiorcza (wzorzec od roku i miesiąca, symbol sumy,
    /// podsumowanie wg stawek). Kluczem jest okres, symbol deklaracji, rok, numer wzoru i nazwa pola.
    /// </summary>
    [InitDb]
    [InitUpr]
    public class FKFormularzePodatkowePozDef : IKlasaDziedzinowa
    {
        public int? okresO;
        public string symbDeklaracji;
        public int? rok;
        public int? numerWzoru;
        public string nazwaPola;
        public string numerPola;
        public string opisPola;
        public char? typWartosci;
        public char? rdWartosci;
        public int? rokObOd;
        public int? mcObOd;
        public string wzorzecSumyVat;
        public string sySumyVat;
        public int? lpSumyWgStawek;
        public string operZaloz;
        public DateTime? dataCzasZaloz;
        public string oper;
        public DateTime? dataCzas;

        private static DostepBd baza;
        private static Uprawnienia upr;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }
        public static void SetUprawnienia(Uprawnienia upr1) { upr = upr1; }

        /// <summary>
        /// Full select with its from clause; callers append KluczFormularza or their own where.
        /// </summary>
        const string Kolumny = "select okresO, symbDeklaracji, rok, numerWzoru, nazwaPola, numerPola, opisPola, typWartosci, rdWartosci, rokObOd, mcObOd," +
            " wzorzecSumyVat, sySumyVat, lpSumyWgStawek, operZaloz, dataCzasZaloz, oper, dataCzas from FKFormularzePodatkowePozDef";
        const string KluczFormularza = " where OkresO=@0 and SymbDeklaracji=@1 and Rok=@2 and NumerWzoru=@3";

        /// <summary>Definicje pól wszystkich formularzy okresu (tabela FKFormularzePodatkowePozDef)</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " where OkresO=@0 order by SymbDeklaracji, Rok, NumerWzoru, NazwaPola", "FKFormularzePodatkowePozDef", ds, okresO, DbType.Int32, 4);
            return ds;
        }

        /// <summary>Definicje pól jednego formularza (tabela FKFormularzePodatkowePozDef)</summary>
        public static DataSet DajWszystkoDlaFormularzaOkresO(int okresO, string symbDeklaracji, int rok, int numerWzoru, DataSet dataSet)
        {
            // symbDeklaracji must not be null, since its Length sets the parameter size.
            baza.PolDajDS_DA(Kolumny + KluczFormularza + " order by NazwaPola", "FKFormularzePodatkowePozDef", dataSet,
                okresO, DbType.Int32, 4, symbDeklaracji, DbType.AnsiString, symbDeklaracji.Length, rok, DbType.Int32, 4, numerWzoru, DbType.Int32, 4);
            return dataSet;
        }

        public static FKFormularzePodatkowePozDef DajObiekt(int okresO, string symbDeklaracji, int rok, int numerWzoru, string nazwaPola)
        {
            // symbDeklaracji and nazwaPola must not be null. Returns null when no row matches,
            // otherwise the first row.
            DataTable dt = baza.PolDajDT_DA(Kolumny + KluczFormularza + " and NazwaPola=@4",
                okresO, DbType.Int32, 4, symbDeklaracji, DbType.AnsiString, symbDeklaracji.Length, rok, DbType.Int32, 4, numerWzoru, DbType.Int32, 4,
                nazwaPola, DbType.AnsiString, nazwaPola.Length);
            return dt.Rows.Count > 0 ? DataRow2FKFormularzePodatkowePozDef(dt.Rows[0]) : null;
        }

        public static bool CzyIstnieje(int okresO, string symbDeklaracji, int rok, int numerWzoru, string nazwaPola)
        {
            // Runs the full read of DajObiekt and only checks the result for null.
            return DajObiekt(okresO, symbDeklaracji, rok, numerWzoru, nazwaPola) != null;
        }

        /// <summary>
        /// Turns null into DBNull.Value so that the column is stored as NULL.
        /// </summary>
        static object W(object wartosc) => wartosc ?? DBNull.Value;

        object[] Parametry()
        {
            return new object[] {
                okresO, DbType.Int32, 4, symbDeklaracji, DbType.AnsiString, 0, rok, DbType.Int32, 4, numerWzoru, DbType.Int32, 4,
                nazwaPola, DbType.AnsiString, 0, W(numerPola), DbType.AnsiString, 0, W(opisPola), DbType.AnsiString, 0,
                W(typWartosci?.ToString()), DbType.AnsiStringFixedLength, 1, W(rdWartosci?.ToString()), DbType.AnsiStringFixedLength, 1,
                W(rokObOd), DbType.Int32, 4, W(mcObOd), DbType.Int32, 4, W(wzorzecSumyVat), DbType.AnsiString, 0, W(sySumyVat), DbType.AnsiString, 0,
                W(lpSumyWgStawek), DbType.Int32, 4, upr.Login, DbType.AnsiString, upr.Login.Length };
        }

        public bool Dopisz()
        {
            // @14 fills both OperZaloz and Oper, and GetDate() fills both timestamps, so the
            // object's operZaloz, dataCzasZaloz, oper and dataCzas are not used. Always returns
            // true.
            baza.PolBezW("insert into FKFormularzePodatkowePozDef(OkresO, SymbDeklaracji, Rok, NumerWzoru, NazwaPola, NumerPola, OpisPola, TypWartosci, RdWartosci," +
                " RokObOd, McObOd, WzorzecSumyVat, SySumyVat, LpSumyWgStawek, OperZaloz, DataCzasZaloz, Oper, DataCzas)" +
                " values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, GetDate(), @14, GetDate())", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Changes only @5 to @13 plus the modifier and time. The key @0 to @4 selects the row,
            // and OperZaloz and DataCzasZaloz stay as inserted.
            baza.PolBezW("update FKFormularzePodatkowePozDef set NumerPola=@5, OpisPola=@6, TypWartosci=@7, RdWartosci=@8, RokObOd=@9, McObOd=@10," +
                " WzorzecSumyVat=@11, SySumyVat=@12, LpSumyWgStawek=@13, Oper=@14, DataCzas=GetDate()" + KluczFormularza + " and NazwaPola=@4", Parametry());
            return true;
        }

        public bool Usun()
        {
            // Binds only the five key values, so upr is not needed here.
            baza.PolBezW("delete from FKFormularzePodatkowePozDef" + KluczFormularza + " and NazwaPola=@4",
                okresO, DbType.Int32, 4, symbDeklaracji, DbType.AnsiString, 0, rok, DbType.Int32, 4, numerWzoru, DbType.Int32, 4, nazwaPola, DbType.AnsiString, 0);
            return true;
        }

        public static FKFormularzePodatkowePozDef DataRow2FKFormularzePodatkowePozDef(DataRow dr)
        {
            // w gives null when the column is absent from the row's table or holds NULL. A row
            // from a narrower select therefore still converts, leaving those fields null.
            Func<string, object> w = k => dr.Table.Columns.Contains(k) && !dr.IsNull(k) ? dr[k] : null;
            Func<string, int?> liczba = k => w(k) == null ? (int?)null : Convert.ToInt32(w(k));
            // Empty text also gives null; otherwise only the first character is kept.
            Func<string, char?> znak = k => string.IsNullOrEmpty(w(k)?.ToString()) ? (char?)null : w(k).ToString()[0];
            return new FKFormularzePodatkowePozDef
            {
                okresO = liczba("OkresO"),
                symbDeklaracji = w("SymbDeklaracji")?.ToString(),
                rok = liczba("Rok"),
                numerWzoru = liczba("NumerWzoru"),
                nazwaPola = w("NazwaPola")?.ToString(),
                numerPola = w("NumerPola")?.ToString(),
                opisPola = w("OpisPola")?.ToString(),
                typWartosci = znak("TypWartosci"),
                rdWartosci = znak("RdWartosci"),
                rokObOd = liczba("RokObOd"),
                mcObOd = liczba("McObOd"),
                wzorzecSumyVat = w("WzorzecSumyVat")?.ToString(),
                sySumyVat = w("SySumyVat")?.ToString(),
                lpSumyWgStawek = liczba("LpSumyWgStawek"),
                operZaloz = w("OperZaloz")?.ToString(),
                dataCzasZaloz = (DateTime?)w("DataCzasZaloz"),
                oper = w("Oper")?.ToString(),
                dataCzas = (DateTime?)w("DataCzas")
            };
        }

        public IKlasaDziedzinowa I_PobierzObiekt(string klucz) { return null; }
        public bool I_SprawdzPoprawnosc(string klucz) { return false; }
        public string I_PobierzOpis(string klucz) { return ""; }
        public string I_DajKlucz() { return ""; }
    }
}
