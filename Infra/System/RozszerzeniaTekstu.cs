namespace System
{
    /// <summary>
    /// Rozszerzenia tekstu używane w całym programie
    /// </summary>
    public static partial class RozszerzeniaTekstu
    {
        /// <summary>Tekst pusty, null albo same białe znaki (string.IsNullOrWhiteSpace)</summary>
        public static bool IsNullOrWhiteSpace(this string tekst)
        {
            return string.IsNullOrWhiteSpace(tekst);
        }

        /// <summary>Pierwsze znaki tekstu, najwyżej dlugosc (null zostaje null)</summary>
        public static string Left(this string tekst, int dlugosc)
        {
            return tekst == null || tekst.Length <= dlugosc ? tekst : tekst.Substring(0, dlugosc);
        }

        /// <summary>Tekst od znaku start do końca; start poza tekstem daje ""</summary>
        public static string Substr(this string tekst, int start)
        {
            return tekst == null || start >= tekst.Length ? "" : tekst.Substring(Math.Max(start, 0));
        }

        /// <summary>Najwyżej dlugosc znaków od znaku start, przycięte do końca tekstu</summary>
        public static string Substr(this string tekst, int start, int dlugosc)
        {
            string reszta = tekst.Substr(start);
            return reszta.Length <= dlugosc ? reszta : reszta.Substring(0, Math.Max(dlugosc, 0));
        }

        /// <summary>
        /// Tekst podzielony na części najwyżej dlugosc znaków, na granicach słów (słowo dłuższe niż dlugosc
        /// jest cięte), np. "ala ma kota" po 6 daje "ala ma", "kota"
        /// </summary>
        public static string[] SplitWordWise(this string tekst, int dlugosc)
        {
            var czesci = new Collections.Generic.List<string>();
            string biezaca = "";
            foreach (string slowo in (tekst ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string s = slowo;
                while (s.Length > 0)
                {
                    string z = biezaca.Length == 0 ? s : biezaca + " " + s;
                    if (z.Length <= dlugosc) { biezaca = z; s = ""; }
                    else if (biezaca.Length > 0) { czesci.Add(biezaca); biezaca = ""; }
                    else { czesci.Add(s.Substring(0, dlugosc)); s = s.Substring(dlugosc); }
                }
            }
            if (biezaca.Length > 0) czesci.Add(biezaca);
            return czesci.ToArray();
        }

        /// <summary>Tekst zakodowany do użycia w adresie URL</summary>
        public static string ToEscapedString(this string tekst)
        {
            return Uri.EscapeDataString(tekst ?? "");
        }
    }
}
