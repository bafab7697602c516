// Stand-in for ObInfDOK.Dokumenty: filled documents kept under an id in the current category and type
// (table DOKDokumenty).
using System.Data;
using System.IO;
using System.Text;

namespace ObInfDOK
{
    public static class Dokumenty
    {
        static string kategoria = "";
        static string typ = "";

        public static void SetKategoria(string kat) { kategoria = kat ?? ""; }
        public static void SetTyp(string t) { typ = t ?? ""; }

        /// <summary>Plik z zapamiętanym dokumentem; "" gdy dokumentu nie ma</summary>
        public static string DajDokument(string kat, string t, string id)
        {
            DataTable dt = Start.Baza().PolDajDT_DA("select Tresc from DOKDokumenty where Kategoria=@0 and Typ=@1 and Id=@2",
                kat, DbType.AnsiString, kat.Length, t, DbType.AnsiString, t.Length, id, DbType.AnsiString, id.Length);
            if (dt.Rows.Count == 0) return "";
            return Pliki.Zapisz("dokument_" + kat + "_" + t + "_" + id, dt.Rows[0].IsNull(0) ? "" : dt.Rows[0][0].ToString());
        }

        /// <summary>Zapamiętuje treść pliku jako dokument o id (bieżąca kategoria i typ)</summary>
        public static void ZapiszDokument(string id, string sciezka)
        {
            string tresc = File.ReadAllText(sciezka, Encoding.UTF8);
            UsunDokument(id);
            Start.Baza().PolBezW("insert into DOKDokumenty (Kategoria, Typ, Id, Tresc, DataCzas) values (@0, @1, @2, @3, GetDate())",
                kategoria, DbType.AnsiString, kategoria.Length, typ, DbType.AnsiString, typ.Length, id, DbType.AnsiString, id.Length,
                tresc, DbType.String, tresc.Length);
        }

        /// <summary>Usuwa dokument o id (bieżąca kategoria i typ)</summary>
        public static void UsunDokument(string id)
        {
            Start.Baza().PolBezW("delete from DOKDokumenty where Kategoria=@0 and Typ=@1 and Id=@2",
                kategoria, DbType.AnsiString, kategoria.Length, typ, DbType.AnsiString, typ.Length, id, DbType.AnsiString, id.Length);
        }
    }
}
