namespace Infra.Typy
{
    /// <summary>Para kod - opis (pozycja listy wyboru); pary porządkuje kod</summary>
    public class KodOpis : System.IComparable
    {
        public KodOpis()
        {
        }

        public KodOpis(string kod, string opis)
        {
            Kod = kod;
            Opis = opis;
        }

        public string Kod { get; set; }
        public string Opis { get; set; }

        /// <summary>Kod i opis razem, do pokazania na liście</summary>
        public string KodIOpis
        {
            get { return Kod + " - " + Opis; }
        }

        public int CompareTo(object obj)
        {
            return string.Compare(Kod, (obj as KodOpis)?.Kod);
        }

        public override string ToString()
        {
            return KodIOpis;
        }
    }
}
