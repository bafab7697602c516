// Stand-in for ObInfDOK.Wzorce: document templates (table DOKWzorce: category, type, code, name, text).
// A template is text in which markers are written <<NAME>>; Druk fills them in.
using System;
using System.Data;
using System.IO;
using System.Text;

namespace ObInfDOK
{
    public static class Wzorce
    {
        static string kategoria = "";
        static string typ = "";

        /// <summary>Bez prawa do edycji wzorców: okno wyboru wzorca pozwala tylko wybrać</summary>
        public static bool BezPrawaDoEdycji;

        public static void SetKategoria(string kat) { kategoria = kat ?? ""; }
        public static void SetTyp(string t) { typ = t ?? ""; }
        internal static string Kategoria => kategoria;
        internal static string Typ => typ;

        /// <summary>Wzorce kategorii i typu do tabeli "Wzorce" zbioru: Symbol (kod wzorca) i Opis (nazwa)</summary>
        public static void DajWszystkoKategoriaTyp(DataSet ds, string kat, string t)
        {
            kat = kat ?? ""; t = t ?? "";
            Start.Baza().PolDajDS_DA("select Kod as Symbol, Nazwa as Opis from DOKWzorce where Kategoria=@0 and Typ=@1 order by Kod", "Wzorce", ds,
                kat, DbType.AnsiString, Math.Max(kat.Length, 1), t, DbType.AnsiString, Math.Max(t.Length, 1));
        }

        /// <summary>Plik z treścią wzorca; "" gdy wzorca nie ma</summary>
        public static string DajDokument(string kat, string t, string kod)
        {
            string tresc = DajTresc(kat, t, kod);
            return tresc == null ? "" : Pliki.Zapisz("wzorzec_" + kat + "_" + t + "_" + kod, tresc);
        }

        internal static string DajTresc(string kat, string t, string kod)
        {
            DataTable dt = Start.Baza().PolDajDT_DA("select Tresc from DOKWzorce where Kategoria=@0 and Typ=@1 and Kod=@2",
                kat, DbType.AnsiString, kat.Length, t, DbType.AnsiString, t.Length, kod, DbType.AnsiString, kod.Length);
            return dt.Rows.Count == 0 ? null : (dt.Rows[0].IsNull(0) ? "" : dt.Rows[0][0].ToString());
        }

        internal static void Zapisz(string kat, string t, string kod, string nazwa, string tresc)
        {
            var baza = Start.Baza();
            object[] klucz = { kat, DbType.AnsiString, kat.Length, t, DbType.AnsiString, t.Length, kod, DbType.AnsiString, kod.Length };
            if (baza.PolDajInt("select count(*) from DOKWzorce where Kategoria=@0 and Typ=@1 and Kod=@2", klucz) > 0)
                baza.PolBezW("update DOKWzorce set Nazwa=@3, Tresc=@4, DataCzas=GetDate() where Kategoria=@0 and Typ=@1 and Kod=@2",
                    kat, DbType.AnsiString, kat.Length, t, DbType.AnsiString, t.Length, kod, DbType.AnsiString, kod.Length,
                    nazwa, DbType.String, nazwa.Length, tresc, DbType.String, tresc.Length);
            else
                baza.PolBezW("insert into DOKWzorce (Kategoria, Typ, Kod, Nazwa, Tresc, DataCzas) values (@0, @1, @2, @3, @4, GetDate())",
                    kat, DbType.AnsiString, kat.Length, t, DbType.AnsiString, t.Length, kod, DbType.AnsiString, kod.Length,
                    nazwa, DbType.String, nazwa.Length, tresc, DbType.String, tresc.Length);
        }
    }

    static class Pliki
    {
        /// <summary>Zapisuje treść w pliku tymczasowym modułu i zwraca jego ścieżkę</summary>
        internal static string Zapisz(string nazwa, string tresc)
        {
            string folder = Path.Combine(Path.GetTempPath(), "ObInfDOK");
            Directory.CreateDirectory(folder);
            foreach (char c in Path.GetInvalidFileNameChars())
                nazwa = nazwa.Replace(c, '_');
            string sciezka = Path.Combine(folder, nazwa + ".txt");
            File.WriteAllText(sciezka, tresc, Encoding.UTF8);
            return sciezka;
        }
    }
}
