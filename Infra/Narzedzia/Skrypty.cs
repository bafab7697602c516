using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Infra.Bazy;

namespace Infra.Narzedzia
{
    /// <summary>
    /// Skrypty SQL dołączone do biblioteki Infra (folder sql/ każdej części): schematy i dane instalacyjne
    /// </summary>
    static class Skrypty
    {
        /// <summary>Nazwy skryptów (np. "004_InfraXInfra/sql/schemat.sql") pasujących do wzorca, w kolejności nazw</summary>
        public static IEnumerable<string> Nazwy(string wzorzec)
        {
            Regex r = new Regex(wzorzec);
            return typeof(Skrypty).Assembly.GetManifestResourceNames().Where(n => r.IsMatch(n)).OrderBy(n => n, StringComparer.Ordinal);
        }

        /// <summary>
        /// Wykonuje polecenia skryptu z parametrami: polecenie kończy wiersz zakończony średnikiem poza treścią
        /// ujętą w $$ (ciała funkcji)
        /// </summary>
        public static void Wykonaj(string nazwa, DostepBd baza, params object[] parametry)
        {
            string tekst;
            using (Stream s = typeof(Skrypty).Assembly.GetManifestResourceStream(nazwa))
            using (StreamReader r = new StreamReader(s))
                tekst = r.ReadToEnd();
            StringBuilder polecenie = new StringBuilder();
            bool wCiele = false;
            foreach (string wiersz in tekst.Split('\n'))
            {
                string kod = wiersz.StartsWith("--") || wCiele ? wiersz : Regex.Replace(wiersz, @"\s--.*$", "");
                if (kod.TrimStart().StartsWith("--")) continue;
                polecenie.AppendLine(kod);
                if (Regex.Matches(kod, @"\$\$").Count % 2 == 1) wCiele = !wCiele;
                if (wCiele || !kod.TrimEnd().EndsWith(";")) continue;
                string p = polecenie.ToString().Trim().TrimEnd(';');
                polecenie.Clear();
                if (p.Length > 0) baza.PolBezW(p, parametry);
            }
        }
    }
}
