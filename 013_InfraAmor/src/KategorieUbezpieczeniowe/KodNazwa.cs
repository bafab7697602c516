/*
 * Holds a code, its previous code, a name and a description, and reads the code as a number.
 */
namespace Infra.Amor.KategorieUbezpieczeniowe
{
    public class KodNazwa
    {
        public string Kod { get; set; }
        public string PoprzKod { get; set; }
        public string Nazwa { get; set; }
        public string Opis { get; set; }

        public int GetKodAsInt()
        {
            try
            {
                // Null, non-numeric or out-of-range text all give -1.
                return int.Parse(Kod);
            }
            catch
            {
                return -1;
            }
        }
    }

}
