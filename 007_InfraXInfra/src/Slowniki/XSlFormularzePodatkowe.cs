using System;
using System.Data;
using Infra.Bazy;
using Infra.Formy;

namespace Infra.XInfra
{
    /// <summary>
    /// Słownik formularzy podatkowych (tabela XSlFormularzePodatkowe): wzór formularza - symbol deklaracji
    /// (np. "JPK_V7M", "VAT-7", "PIT-11"), rok i numer wzoru - z nazwą. Kluczem jest symbol, rok i numer wzoru.
    /// </summary>
    [InitDb]
    public class XSlFormularzePodatkowe
    {
        static DostepBd baza;

        public static void SetBaza(DostepBd baza1) { baza = baza1; }

        public string symbDeklaracji;
        public int? rok;
        public int? numerWzoru;
        public string nzFormularza;
        public string opisFormularza;

        const string Kolumny = "select SymbDeklaracji, Rok, NumerWzoru, NzFormularza, OpisFormularza from XSlFormularzePodatkowe";

        /// <summary>Wzór formularza albo null, gdy go nie ma</summary>
        public static XSlFormularzePodatkowe DajObiekt(string symbDeklaracji, int rok, int numerWzoru)
        {
            DataTable dt = baza.PolDajDT_DA(Kolumny + " where SymbDeklaracji = @0 and Rok = @1 and NumerWzoru = @2",
                Par.L(Par.T(symbDeklaracji), Par.I(rok), Par.I(numerWzoru)));
            return dt.Rows.Count == 0 ? null : DataRow2XSlFormularzePodatkowe(dt.Rows[0]);
        }

        /// <summary>Wszystkie wzory formularzy do tabeli XSlFormularzePodatkowe</summary>
        public static DataSet DajWszystko(DataSet ds)
        {
            baza.PolDajDS_DA(Kolumny + " order by SymbDeklaracji, Rok, NumerWzoru", "XSlFormularzePodatkowe", ds);
            return ds;
        }

        public static XSlFormularzePodatkowe DataRow2XSlFormularzePodatkowe(DataRow dr)
        {
            return new XSlFormularzePodatkowe
            {
                symbDeklaracji = Kol.T(dr, "SymbDeklaracji"),
                rok = Kol.I(dr, "Rok"),
                numerWzoru = Kol.I(dr, "NumerWzoru"),
                nzFormularza = Kol.T(dr, "NzFormularza"),
                opisFormularza = Kol.T(dr, "OpisFormularza")
            };
        }
    }
}
