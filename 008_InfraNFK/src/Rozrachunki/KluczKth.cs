/*
 * Pairs a dictionary symbol with a contractor symbol and compares keys by value, so equal pairs
 * can find each other in hash-based collections.
 */
namespace Infra.NFK.Rozrachunki
{
    /// <summary>Klucz kontrahenta: symbol słownika (SySlow) i symbol kontrahenta w słowniku (SyKth, analityka konta)</summary>
    public class KluczKth
    {
        public string SySlow { get; }
        public string SyKth { get; }

        public KluczKth(string sySlow, string syKth)
        {
            SySlow = sySlow;
            SyKth = syKth;
        }

        public override bool Equals(object obj)
        {
            KluczKth k = obj as KluczKth;
            return k != null && k.SySlow == SySlow && k.SyKth == SyKth;
        }

        public override int GetHashCode()
        {
            // A null symbol hashes like an empty one, so null and "" keys share a hash code, but
            // Equals still tells them apart.
            return (SySlow ?? "").GetHashCode() * 31 + (SyKth ?? "").GetHashCode();
        }
    }
}
