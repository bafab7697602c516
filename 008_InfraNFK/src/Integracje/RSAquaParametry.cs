/*
 * Carries a flat set of string settings that callers fill in, with no defaults or checks, and
 * turns the four Rej fields into a short list of the ones actually in use.
 */
using System.Collections.Generic;

namespace Infra.NFK.Integracje
{
    public class RSAquaParametry
    {
        public string Konto1 { get; set; }
        public string Konto2 { get; set; }
        public string Rej1 { get; set; }
        public string Rej2 { get; set; }
        public string Rej3 { get; set; }
        public string Rej4 { get; set; }
        public string Konto1A1 { get; set; }
        public string Konto2A1 { get; set; }
        public string Konto1A2 { get; set; }
        public string Konto2A2 { get; set; }
        public string NumerId { get; set; }
        public string NrRapId { get; set; }
        public string SySlowKth { get; set; }

        /// <summary>
        /// Returns Rej1 to Rej4 in that fixed order, skipping null, empty or whitespace values;
        /// e.g. Rej1 "A", Rej2 " ", Rej3 "C" gives ["A","C"], and all blank gives an empty array,
        /// never null.
        /// </summary>
        public string[] DajWszystkieUzyteRejestry()
        {
            List<string> l = new List<string>();
            
            if(!string.IsNullOrWhiteSpace(Rej1))
                l.Add(Rej1);
            if (!string.IsNullOrWhiteSpace(Rej2))
                l.Add(Rej2);
            if (!string.IsNullOrWhiteSpace(Rej3))
                l.Add(Rej3);
            if (!string.IsNullOrWhiteSpace(Rej4))
                l.Add(Rej4);

            return l.ToArray();
        }
    }
}
