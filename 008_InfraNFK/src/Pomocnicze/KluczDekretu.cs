/*
 * Composite key of one posting entry: the document fields plus the posting position and entry
 * number. Equality is by value, so two instances with the same six fields match as dictionary or
 * set keys.
 */
namespace Infra.NFK.Pomocnicze
{
    /// <summary>Klucz dekretu: klucz dowodu, numer pozycji księgowania i numer dekretu w pozycji</summary>
    public class KluczDekretu
    {
        public short OkresO { get; set; }
        public short Rok { get; set; }
        public short Mies { get; set; }
        public string DowodNr { get; set; }
        public short NrPozycjiKs { get; set; }
        public short NrDekretu { get; set; }

        public KluczDekretu(short okresO, short rok, short mies, string dowodNr, short nrPozycjiKs, short nrDekretu)
        {
            OkresO = okresO;
            Rok = rok;
            Mies = mies;
            DowodNr = dowodNr;
            NrPozycjiKs = nrPozycjiKs;
            NrDekretu = nrDekretu;
        }

        public override bool Equals(object obj)
        {
            KluczDekretu k = obj as KluczDekretu;
            return k != null && k.OkresO == OkresO && k.Rok == Rok && k.Mies == Mies && k.DowodNr == DowodNr
                && k.NrPozycjiKs == NrPozycjiKs && k.NrDekretu == NrDekretu;
        }

        public override int GetHashCode()
        {
            // Each short widens to int and is folded in with factor 31. For example, OkresO 1, Rok
            // 2 and Mies 3 give ((1*31+2)*31+3)*31 = 31806 before NrPozycjiKs is added. A null
            // DowodNr hashes like an empty string.
            return ((((OkresO * 31 + Rok) * 31 + Mies) * 31 + NrPozycjiKs) * 31 + NrDekretu) * 31 + (DowodNr ?? "").GetHashCode();
        }
    }
}
