/*
 * Holds the settings for presenting a statistic: a set of age ranges, five integer selection
 * indices and a true/false flag. The age ranges are copied row by row when assigned. The other
 * properties store and return their values unchanged, with no checks.
 */
using Infra.KP.Statystyki.DataSety;

namespace Infra.KP.Statystyki.KlasyUlotne
{
    internal class WarunkiPrezentacji
    {
        /// <summary>
        /// Stays null until PrzedzialyWieku is first set, because the constructor does nothing, so
        /// the getter can return null.
        /// </summary>
        private DSPrzedzialWieku przedzialyWieku;
        private int kryteriumDodatkoweIndex;
        private int modelSOIndex;
        private int kryteriumPodstawoweIndex;
        private int jednostkaSumowaniaIndex;
        private int statusZatrudnionychIndex;
        private bool tylkoKody;


        public WarunkiPrezentacji()
        {
        }

        public DSPrzedzialWieku PrzedzialyWieku 
        { 
            get { return przedzialyWieku;}
            // Copies only each row's Lp, Od and Do into the clone, so any other columns are not
            // carried over. A null value throws when Clone is called. The getter returns this
            // stored copy itself.
            set { przedzialyWieku = (DSPrzedzialWieku)value.Clone();
                    foreach (DSPrzedzialWieku.PrzedzialyWiekuRow rekord in value.PrzedzialyWieku)
                        przedzialyWieku.PrzedzialyWieku.AddPrzedzialyWiekuRow (rekord.Lp,rekord.Od,rekord.Do);
                }        
        }

        /// <summary>
        /// This index and the ones below accept any int, including negatives, without range checks.
        /// </summary>
        public int KryteriumDodatkoweIndex
        {
            get
            {
                return kryteriumDodatkoweIndex;
            }

            set
            {
                kryteriumDodatkoweIndex = value;
            }
        }

        public int ModelSOIndex
        {
            get
            {
                return modelSOIndex;
            }

            set
            {
                modelSOIndex = value;
            }
        }

        public int KryteriumPodstawoweIndex
        {
            get
            {
                return kryteriumPodstawoweIndex;
            }

            set
            {
                kryteriumPodstawoweIndex = value;
            }
        }

        public int JednostkaSumowaniaIndex
        {
            get
            {
                return jednostkaSumowaniaIndex;
            }

            set
            {
                jednostkaSumowaniaIndex = value;
            }
        }

        public int StatusZatrudnionychIndex
        {
            get
            {
                return statusZatrudnionychIndex;
            }

            set
            {
                statusZatrudnionychIndex = value;
            }
        }

        public bool TylkoKody
        {
            get
            {
                return tylkoKody;
            }

            set
            {
                tylkoKody = value;
            }
        }


    }
}
