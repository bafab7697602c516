/*
 * Reads and writes the per-period import parameters of a bank account in the HBWBKontoParametr
 * table, where OkresO and KontoKlucz form the key. Every method uses one static DostepBd, so
 * SetBaza must be called before any of them. DajObiekt returns a single account's parameters as an
 * object, or null. DajWszystkoOkresO loads all accounts of a period into a DataSet table. Dopisz
 * inserts a row, and UsunWszystkoOkresO deletes a whole period. Column names come from one
 * constant, and Wartosci supplies the values in that order as @0 to @16.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;
using Infra.Typy;

namespace Infra.XInfra
{
    /// <summary>
    /// Parametry identyfikacji danych wyciągów konta bankowego w okresie (tabela HBWBKontoParametr): rejestr i konto księgowe banku,
    /// folder i maska plików importu, słowniki kontrahentów (dostawców, odbiorców; kody rozdzielone '|'), algorytmy ustalania kontrahenta
    /// i numeru pary, symbole dokumentów pary rozrachunku, rozdzielanie wyciągu na uznania i obciążenia.
    /// </summary>
    [InitDb]
    public partial class HBWBKontoParametr
    {
        /// <summary>
        /// Static and shared by every method of the class; it remains null until SetBaza is called.
        /// </summary>
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "OkresO, KontoKlucz, Rejestr, KontoKsiegowe, FolderImportu, MaskaNazwyPliku, ListaSySlowKthDost, " +
            "ListaSySlowKthOdb, AlgKthDost, AlgKthOdb, AlgNrParyDost, AlgNrParyOdb, SymbolDokParyDost, SymbolDokParyOdb, " +
            "WskRozdzielUznObc, Oper, DataCzas";

        public int? okresO;
        public string kontoKlucz;
        public string rejestr;
        public string kontoKsiegowe;
        public string folderImportu;
        public string maskaNazwyPliku;
        public string listaSySlowKthDost;
        public string listaSySlowKthOdb;
        public string algKthDost;
        public string algKthOdb;
        public string algNrParyDost;
        public string algNrParyOdb;
        public string symbolDokParyDost;
        public string symbolDokParyOdb;
        public bool? wskRozdzielUznObc;
        public string oper;
        public DateTime? dataCzas;

        /// <summary>Obiekt z wiersza tabeli HBWBKontoParametr (kolumn, których wiersz nie ma, nie ustawia)</summary>
        public static HBWBKontoParametr DataRow2HBWBKontoParametr(DataRow dr)
        {
            return new HBWBKontoParametr
            {
                okresO = Kol.I(dr, "OkresO"), kontoKlucz = Kol.T(dr, "KontoKlucz"), rejestr = Kol.T(dr, "Rejestr"),
                kontoKsiegowe = Kol.T(dr, "KontoKsiegowe"), folderImportu = Kol.T(dr, "FolderImportu"), maskaNazwyPliku = Kol.T(dr, "MaskaNazwyPliku"),
                listaSySlowKthDost = Kol.T(dr, "ListaSySlowKthDost"), listaSySlowKthOdb = Kol.T(dr, "ListaSySlowKthOdb"), algKthDost = Kol.T(dr, "AlgKthDost"),
                algKthOdb = Kol.T(dr, "AlgKthOdb"), algNrParyDost = Kol.T(dr, "AlgNrParyDost"), algNrParyOdb = Kol.T(dr, "AlgNrParyOdb"),
                symbolDokParyDost = Kol.T(dr, "SymbolDokParyDost"), symbolDokParyOdb = Kol.T(dr, "SymbolDokParyOdb"), wskRozdzielUznObc = Kol.B(dr, "WskRozdzielUznObc"),
                oper = Kol.T(dr, "Oper"), dataCzas = Kol.Dt(dr, "DataCzas")
            };
        }

        /// <summary>
        /// DataCzas is always stamped with the current time, so a value held in the dataCzas field
        /// is never written.
        /// </summary>
        object[] Wartosci() => Par.L(Par.S(okresO), Par.T(kontoKlucz), Par.T(rejestr), Par.T(kontoKsiegowe), Par.T(folderImportu), Par.T(maskaNazwyPliku),
            Par.T(listaSySlowKthDost), Par.T(listaSySlowKthOdb), Par.T(algKthDost), Par.T(algKthOdb), Par.T(algNrParyDost),
            Par.T(algNrParyOdb), Par.T(symbolDokParyDost), Par.T(symbolDokParyOdb), Par.B(wskRozdzielUznObc), Par.T(oper),
            Par.Dt(DateTime.Now));

        const string Klucz = "OkresO = @0 and KontoKlucz = @1";

        /// <summary>Dopisuje wiersz</summary>
        public void Dopisz()
        {
            baza.PolBezW("insert into HBWBKontoParametr (" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16)", Wartosci());
        }

        /// <summary>Parametry konta w okresie albo null</summary>
        public static HBWBKontoParametr DajObiekt(int okresO, string kontoKlucz)
        {
            // The query has no ORDER BY, so when several rows match, which one comes first is left
            // to the database.
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from HBWBKontoParametr where " + Klucz, Par.L(Par.S(okresO), Par.T(kontoKlucz)));
            // An empty result gives null rather than an object with empty fields, so callers must
            // check for null before reading parameters.
            return dt.Rows.Count == 0 ? null : DataRow2HBWBKontoParametr(dt.Rows[0]);
        }

        /// <summary>Parametry wszystkich kont okresu do tabeli HBWBKontoParametr zbioru</summary>
        public static DataSet DajWszystkoOkresO(int okresO, DataSet ds)
        {
            // Sorting by KontoKlucz keeps the order of accounts in the DataSet table stable
            // between calls.
            return baza.PolDajDS_DA("select " + Kolumny + " from HBWBKontoParametr where OkresO = @0 order by KontoKlucz", "HBWBKontoParametr", ds,
                Par.L(Par.S(okresO)));
        }

        /// <summary>Usuwa parametry wszystkich kont okresu</summary>
        public static void UsunWszystkoOkresO(int okresO)
        {
            // Deletes the parameters of every account in the period, not a single account.
            baza.PolBezW("delete from HBWBKontoParametr where OkresO = @0", Par.L(Par.S(okresO)));
        }
    }
}
