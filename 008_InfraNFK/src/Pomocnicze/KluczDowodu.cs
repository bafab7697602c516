/*
 * Identifies an accounting document by period, year, month and number, and compares by value so
 * that equal field sets act as the same key.
 */
namespace Infra.NFK.Pomocnicze
{
    /// <summary>Klucz dowodu księgowego: okres obrachunkowy, rok, miesiąc i numer dowodu</summary>
    public class KluczDowodu
    {
        public int OkresO { get; set; }
        public int Rok { get; set; }
        public int Mies { get; set; }
        public string DowodNr { get; set; }

        public KluczDowodu()
        {
        }

        public KluczDowodu(int okresO, int rok, int mies, string dowodNr)
        {
            OkresO = okresO;
            Rok = rok;
            Mies = mies;
            DowodNr = dowodNr;
        }

        public override bool Equals(object obj)
        {
            KluczDowodu k = obj as KluczDowodu;
            return k != null && k.OkresO == OkresO && k.Rok == Rok && k.Mies == Mies && k.DowodNr == DowodNr;
        }

        public override int GetHashCode()
        {
            // Example: OkresO 1, Rok 2 and Mies 3 give ((1*31+2)*31+3)*31 = 31806, and then the
            // number's hash is added. A null and an empty number hash alike, yet Equals keeps them
            // apart.
            return ((OkresO * 31 + Rok) * 31 + Mies) * 31 + (DowodNr ?? "").GetHashCode();
        }
    }
}
