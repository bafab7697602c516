/*
 * Turns eight column values of a row into one string, so the same row can be matched again by
 * value. The values are joined with a control-character separator so that boundaries stay
 * distinct: "a"+"bc" and "ab"+"c" give different keys, where plain concatenation would not.
 * Convert.ToString turns DBNull into an empty string, so a null value and an empty value give the
 * same key. Equality and hash both come from this single string, so keys work in hash sets and
 * dictionaries.
 */
using System;
using System.Data;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>
    /// Klucz wiersza tabeli rodzaju rozrachunków kartoteki (CustOkresO, CustRok, CustMies, CustDowodNr, CustNrPozycjiKs,
    /// CustNrDekretu, CustZStrony, CustNrPozycjiRozr); równość wartości.
    /// </summary>
    public class KluczWierszaDSKartotekiRozr : IEquatable<KluczWierszaDSKartotekiRozr>
    {
        private static readonly string[] kolumny = { "CustOkresO", "CustRok", "CustMies", "CustDowodNr", "CustNrPozycjiKs", "CustNrDekretu", "CustZStrony", "CustNrPozycjiRozr" };
        private readonly string klucz;

        public KluczWierszaDSKartotekiRozr(DataRow wiersz)
        {
            string[] wartosci = new string[kolumny.Length];
            for (int i = 0; i < kolumny.Length; i++)
                wartosci[i] = Convert.ToString(wiersz[kolumny[i]]);
            klucz = string.Join("\u0001", wartosci);
        }

        public bool Equals(KluczWierszaDSKartotekiRozr inny)
        {
            return inny != null && inny.klucz == klucz;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as KluczWierszaDSKartotekiRozr);
        }

        public override int GetHashCode()
        {
            return klucz.GetHashCode();
        }
    }
}
