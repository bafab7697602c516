/*
 * Extends the entry key with a side and a settlement position to identify one settlement line. It
 * also links that line back to its document: an implicit conversion yields the document key, and
 * == compares a document key with a settlement key on the four document fields only.
 */
namespace Infra.NFK.Pomocnicze
{
    /// <summary>Klucz rozrachunku dekretu (FKRDekrety): klucz dekretu, strona (WN/MA) i numer pozycji rozrachunku</summary>
    public class KluczRDekretu : KluczDekretu
    {
        public string ZStrony { get; set; }
        public short NrPozycjiRozr { get; set; }

        public KluczRDekretu(short okresO, short rok, short mies, string dowodNr, short nrPozycjiKs, short nrDekretu, string zStrony, short nrPozycjiRozr)
            : base(okresO, rok, mies, dowodNr, nrPozycjiKs, nrDekretu)
        {
            ZStrony = zStrony;
            NrPozycjiRozr = nrPozycjiRozr;
        }

        public override bool Equals(object obj)
        {
            KluczRDekretu k = obj as KluczRDekretu;
            // The other object must also be a KluczRDekretu; the base check then compares the six
            // entry fields.
            return k != null && base.Equals(obj) && k.ZStrony == ZStrony && k.NrPozycjiRozr == NrPozycjiRozr;
        }

        public override int GetHashCode()
        {
            return (base.GetHashCode() * 31 + (ZStrony ?? "").GetHashCode()) * 31 + NrPozycjiRozr;
        }

        /// <summary>Klucz dowodu rozrachunku</summary>
        public static implicit operator KluczDowodu(KluczRDekretu rDekret)
        {
            // The short fields widen to int, and a null settlement key converts to null instead of
            // throwing.
            return ReferenceEquals(rDekret, null) ? null : new KluczDowodu(rDekret.OkresO, rDekret.Rok, rDekret.Mies, rDekret.DowodNr);
        }

        /// <summary>Czy rozrachunek jest rozrachunkiem dekretu dowodu dowod</summary>
        public static bool operator ==(KluczDowodu dowod, KluczRDekretu rDekret)
        {
            // ReferenceEquals keeps this operator from calling itself. Two nulls are equal and
            // exactly one null is not. Example: a document with OkresO 1, Rok 2, Mies 3 and number
            // D1 matches every settlement line of that document, whatever its entry, side or
            // position.
            if (ReferenceEquals(dowod, null) || ReferenceEquals(rDekret, null))
                return ReferenceEquals(dowod, null) && ReferenceEquals(rDekret, null);
            return dowod.OkresO == rDekret.OkresO && dowod.Rok == rDekret.Rok && dowod.Mies == rDekret.Mies && dowod.DowodNr == rDekret.DowodNr;
        }

        public static bool operator !=(KluczDowodu dowod, KluczRDekretu rDekret)
        {
            return !(dowod == rDekret);
        }
    }
}
