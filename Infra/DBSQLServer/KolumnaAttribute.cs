using System;

namespace Infra.DBSQLServer
{
    /// <summary>
    /// Wiąże właściwość klasy wyników z kolumną wyniku: pozycja kolumny i jej numer (identyfikator wartości)
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class KolumnaAttribute : Attribute
    {
        public KolumnaAttribute(int pozycja, int numer)
        {
            Pozycja = pozycja;
            Numer = numer;
        }

        public int Pozycja { get; }
        public int Numer { get; }
    }
}
