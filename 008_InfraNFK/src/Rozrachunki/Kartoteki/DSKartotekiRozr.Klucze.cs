using System;
using System.Data;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// Kartoteka rozrachunków: DaneDoKartoteki - rozrachunki pobrane z bazy; RAP_FAKTUR, RAP_ZAPLAT, KSIEGOWO, RAPORT -
    /// wiersze rodzajów rozrachunków (zakładek), każda z tabelą rozliczeń (…_ROZL); Podsumowanie - sumy walut.
    /// Kolumny funkcji mają nazwy numerów funkcji; kolumny wzorca prezentacji są dynamiczne i opisane kluczami
    /// ExtendedProperties.
    /// </summary>
    public partial class DSKartotekiRozr
    {
        /// <summary>Kolumna dodana wg wzorca prezentacji (wartość: true)</summary>
        public const string KluczKolumnaDynamiczna = "KolumnaDynamiczna";
        /// <summary>Kolumna funkcji rozrachunków (wartość: true)</summary>
        public const string KluczKolumnaFunkcji = "KolumnaFunkcji";
        /// <summary>Numery funkcji kolumny wzorca (wartość: short[])</summary>
        public const string KluczFunkcje = "Funkcje";
        /// <summary>Tytuł kolumny wzorca (wartość: string)</summary>
        public const string KluczKolumnaNazwa = "KolumnaNazwa";
        /// <summary>Pełny tytuł kolumny wzorca (wartość: string)</summary>
        public const string KluczKolumnaNazwaPelna = "KolumnaNazwaPelna";
        /// <summary>Format kwot kolumny (wartość: string)</summary>
        public const string KluczDekretyKontaFormatDecimalWartosci = "FormatDecimalWartosci";

        /// <summary>Tabela rodzaju rozrachunków: RAP_FAKTUR, RAP_ZAPLAT, KSIEGOWO albo RAPORT</summary>
        public DataTable DajTabeleDlaRodzajuRozr(string rodzajRozr)
        {
            DataTable dt = rodzajRozr == null ? null : Tables[rodzajRozr];
            if (dt == null || rodzajRozr.EndsWith("_ROZL"))
                throw new ArgumentException("Nieznany rodzaj rozrachunków: " + rodzajRozr, "rodzajRozr");
            return dt;
        }

        /// <summary>Tabela rozliczeń rodzaju rozrachunków (…_ROZL)</summary>
        public DataTable DajTabeleRozlDlaRodzajuRozr(string rodzajRozr)
        {
            return DajTabeleRozlDlaTabeli(DajTabeleDlaRodzajuRozr(rodzajRozr));
        }

        /// <summary>Tabela rozliczeń tabeli rodzaju rozrachunków (…_ROZL)</summary>
        public DataTable DajTabeleRozlDlaTabeli(DataTable tabela)
        {
            return Tables[tabela.TableName + "_ROZL"];
        }
    }
}
