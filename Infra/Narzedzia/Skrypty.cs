using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>Wykonuje polecenia skryptu (rozdzielone średnikiem na końcu wiersza) z parametrami</summary>
        public static void Wykonaj(string nazwa, DostepBd baza, params object[] parametry)
        {
            string tekst;
            using (Stream s = typeof(Skrypty).Assembly.GetManifestResourceStream(nazwa))
            using (StreamReader r = new StreamReader(s))
                tekst = r.ReadToEnd();
            foreach (string polecenie in Regex.Split(tekst, @";[ \t]*\r?\n"))
            {
                string bezKomentarzy = Regex.Replace(polecenie, @"^\s*--.*$", "", RegexOptions.Multiline).Trim().TrimEnd(';');
                if (bezKomentarzy.Length > 0) baza.PolBezW(bezKomentarzy, parametry);
            }
        }
    }
}
