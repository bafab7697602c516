/*
 * Holds one account's data, a list of strings and its subordinate accounts as a tree of the same
 * type. Equality and hashing go only by the account's Konto, so an instance can be found in a
 * list.
 */
using System.Collections.Generic;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    public class KontoSlowniki
    {
        public XTPKOpisSkrot DaneKonta { get; set; }
        public List<string> ListaSySlow { get; set; }
        /// <summary>Konta podległe (kolejne poziomy), każde z własną listą słowników</summary>
        public List<KontoSlowniki> ListyPodleglychGrup { get; set; }

        public KontoSlowniki()
        {
            // Only capacity is reserved here, and the list starts empty.
            ListaSySlow = new List<string>(3); //3 typowa wielkość, żeby uniknąć przealokowywania
            ListyPodleglychGrup = new List<KontoSlowniki>();
        }

        /// <summary>
        /// Both sides with null DaneKonta count as equal. Otherwise both DaneKonta values need the
        /// same Konto. ListaSySlow and the subordinate lists are ignored.
        /// </summary>
        public override bool Equals(object obj) //żeby wyszukać na liście
        {			
			var other = obj as KontoSlowniki;
			if (other == null) return false;
            return (DaneKonta == null && other.DaneKonta == null) 
				|| (DaneKonta != null && other.DaneKonta != null && DaneKonta.Konto == other.DaneKonta.Konto);   			
        }


		/// <summary>
		/// Hashes Konto to match Equals. With null DaneKonta it falls back to the default object
		/// hash.
		/// </summary>
		public override int GetHashCode()
		{
			if (DaneKonta != null) return DaneKonta.Konto.GetHashCode();
			else
				return base.GetHashCode();
		}
    }
}
