namespace Infra.NFK.Rozrachunki.WiekowanieRozrachunkow
{
    /// <summary>
    /// Wiekowanie rozrachunków: Okresy - przedziały wiekowania (od, do, czy drukować); WIEKOWANIE - wiersze raportu
    /// (CustPoziomSumy: 0 wiersz danych, większy - wiersz sumy) z kolumnami funkcji wzorca dodawanymi w czasie pracy
    /// i opisanymi kluczami ExtendedProperties.
    /// </summary>
    public partial class DSWiekowanieRozrachunkow
    {
        /// <summary>Kolumna dodana wg wzorca prezentacji (wartość: true)</summary>
        public const string KluczKolumnaDynamiczna = "KolumnaDynamiczna";
        /// <summary>Kolumna funkcji rozrachunków (wartość: numer funkcji)</summary>
        public const string KluczKolumnaFunkcji = "KolumnaFunkcji";
        /// <summary>Numery funkcji kolumny wzorca (wartość: short[])</summary>
        public const string KluczFunkcje = "Funkcje";
        /// <summary>Tytuł kolumny (wartość: string)</summary>
        public const string KluczKolumnaNazwa = "KolumnaNazwa";
        /// <summary>Pełny tytuł kolumny (wartość: string)</summary>
        public const string KluczKolumnaNazwaPelna = "KolumnaNazwaPelna";
        /// <summary>Numer przedziału wiekowania kolumny (wartość: int)</summary>
        public const string KluczKolumnaNrPrzedzialu = "KolumnaNrPrzedzialu";
        /// <summary>Kolumna wyrównana do prawej (wartość: true)</summary>
        public const string KluczKolumnaWyrowanieDoPrawej = "KolumnaWyrownanieDoPrawej";
        /// <summary>Format liczb kolumny (wartość: string)</summary>
        public const string KluczFormatLiczby = "FormatLiczby";
    }
}
