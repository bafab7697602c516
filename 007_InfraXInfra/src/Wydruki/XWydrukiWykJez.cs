/*
 * Reads and writes rows of XWydrukiWykJez, where language, module and report symbol form the key.
 * Parametry builds the 18 value, DbType and size triples that both Dopisz and Modyfikuj use.
 * Because of that, the update binds the key to @0..@2 and the remaining columns to @3..@17.
 * DajObiekt maps a row back by hand, and DajSymbole lists the symbols of PL rows matching a LIKE
 * mask. SetBaza must run first.
 */
using System;
using System.Data;
using System.Linq;
using Infra.Bazy;
using Infra.Formy;

namespace Wydruki.Podstawy
{
    /// <summary>
    /// Wydruk w wykazie wydruków modułu w jednym języku (tabela XWydrukiWykJez): tytuły wydruku (do czterech
    /// wierszy i skrócony), opis, wersja, uprawnienie. Wersja "PL" jest źródłowa; inne języki to jej tłumaczenia.
    /// </summary>
    [InitDb]
    public class XWydrukiWykJez
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        const string Kolumny = "SyJezyka, SymbolModulu, SymbolWydruku, Tytul1, Tytul2, Tytul3, Tytul4, TytulSkrot, WersjaOd, Opis512, PlikDLL, " +
            "SciezkaKlasy, NazwaMetody, CzyWydrukZListy, CzyTlumacz, KluczUprawnienie, DataCzasZaloz, DataCzas";

        public string syJezyka;
        public string symbolModulu;
        public string symbolWydruku;
        public string tytul1;
        public string tytul2;
        public string tytul3;
        public string tytul4;
        public string tytulSkrot;
        public string wersjaOd;
        public string opis512;
        public string plikDLL;
        public string sciezkaKlasy;
        public string nazwaMetody;
        public bool czyWydrukZListy;
        public bool czyTlumacz;
        public string kluczUprawnienie;
        public DateTime? dataCzasZaloz;
        public DateTime? dataCzas;

        private object[] Parametry()
        {
            // Key fields go unchanged and may be null, while the other strings are coalesced to
            // "". A null dataCzasZaloz or dataCzas becomes the current time.
            return new object[] {
                syJezyka, DbType.AnsiString, 3, symbolModulu, DbType.AnsiString, 10, symbolWydruku, DbType.AnsiString, 50,
                tytul1 ?? "", DbType.AnsiString, 200, tytul2 ?? "", DbType.AnsiString, 200, tytul3 ?? "", DbType.AnsiString, 200, tytul4 ?? "", DbType.AnsiString, 200,
                tytulSkrot ?? "", DbType.AnsiString, 200, wersjaOd ?? "", DbType.AnsiString, 20, opis512 ?? "", DbType.AnsiString, 512,
                plikDLL ?? "", DbType.AnsiString, 200, sciezkaKlasy ?? "", DbType.AnsiString, 200, nazwaMetody ?? "", DbType.AnsiString, 100,
                czyWydrukZListy, DbType.Boolean, 1, czyTlumacz, DbType.Boolean, 1, kluczUprawnienie ?? "", DbType.AnsiString, 100,
                (object)dataCzasZaloz ?? DateTime.Now, DbType.DateTime, 8, (object)dataCzas ?? DateTime.Now, DbType.DateTime, 8 };
        }

        public bool Dopisz()
        {
            baza.PolBezW("insert into XWydrukiWykJez(" + Kolumny + ") values (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17)", Parametry());
            return true;
        }

        public bool Modyfikuj()
        {
            // Every non-key column is overwritten, including DataCzasZaloz, so the object should
            // come from DajObiekt first. With a null dataCzasZaloz, the creation time would be
            // replaced by now.
            baza.PolBezW("update XWydrukiWykJez set Tytul1=@3, Tytul2=@4, Tytul3=@5, Tytul4=@6, TytulSkrot=@7, WersjaOd=@8, Opis512=@9, PlikDLL=@10, SciezkaKlasy=@11, " +
                "NazwaMetody=@12, CzyWydrukZListy=@13, CzyTlumacz=@14, KluczUprawnienie=@15, DataCzasZaloz=@16, DataCzas=@17 " +
                "where SyJezyka=@0 and SymbolModulu=@1 and SymbolWydruku=@2", Parametry());
            return true;
        }

        public static bool CzyIstnieje(string syJezyka, string symbolModulu, string symbolWydruku)
        {
            // Runs the full select of DajObiekt; it returns true when at least one row is found.
            return DajObiekt(syJezyka, symbolModulu, symbolWydruku) != null;
        }

        public static XWydrukiWykJez DajObiekt(string syJezyka, string symbolModulu, string symbolWydruku)
        {
            DataTable dt = baza.PolDajDT_DA("select " + Kolumny + " from XWydrukiWykJez where SyJezyka=@0 and SymbolModulu=@1 and SymbolWydruku=@2",
                syJezyka, DbType.AnsiString, 3, symbolModulu, DbType.AnsiString, 10, symbolWydruku, DbType.AnsiString, 50);
            if (dt.Rows.Count == 0)
                return null;
            DataRow r = dt.Rows[0];
            // Helper that returns null for DBNull and the column's string form otherwise.
            Func<string, string> s = k => r.IsNull(k) ? null : r[k].ToString();
            return new XWydrukiWykJez {
                syJezyka = s("SyJezyka"), symbolModulu = s("SymbolModulu"), symbolWydruku = s("SymbolWydruku"),
                tytul1 = s("Tytul1"), tytul2 = s("Tytul2"), tytul3 = s("Tytul3"), tytul4 = s("Tytul4"), tytulSkrot = s("TytulSkrot"),
                wersjaOd = s("WersjaOd"), opis512 = s("Opis512"), plikDLL = s("PlikDLL"), sciezkaKlasy = s("SciezkaKlasy"), nazwaMetody = s("NazwaMetody"),
                czyWydrukZListy = !r.IsNull("CzyWydrukZListy") && (bool)r["CzyWydrukZListy"], czyTlumacz = !r.IsNull("CzyTlumacz") && (bool)r["CzyTlumacz"],
                kluczUprawnienie = s("KluczUprawnienie"),
                dataCzasZaloz = r.IsNull("DataCzasZaloz") ? (DateTime?)null : (DateTime)r["DataCzasZaloz"],
                dataCzas = r.IsNull("DataCzas") ? (DateTime?)null : (DateTime)r["DataCzas"] };
        }

        /// <summary>Symbole wydruków modułu w wersji PL pasujące do maski (LIKE), posortowane.</summary>
        public static string[] DajSymbole(string symbolModulu, string maska)
        {
            // Only PL rows are listed, and the mask follows LIKE rules. For example,
            // "FK-EW-DZIENNIK-%" returns every symbol starting with that prefix, sorted by symbol.
            DataTable dt = baza.PolDajDT_DA("select SymbolWydruku from XWydrukiWykJez where SyJezyka='PL' and SymbolModulu=@0 and SymbolWydruku like @1 order by SymbolWydruku",
                symbolModulu, DbType.AnsiString, 10, maska, DbType.AnsiString, 50);
            // Column 0 is SymbolWydruku; no match gives an empty array.
            return dt.Rows.Cast<DataRow>().Select(r => r[0].ToString()).ToArray();
        }
    }
}
