using System.Windows.Forms;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// klasa przechowuje dane miasta wraz z gminą, powiatem i województwem
    /// </summary>
    public class MiastoGminaPowiatWoj
    {

        /// <summary>
        /// Towns, communes and districts are identified by numbers, while the province is
        /// identified by the text symbol in SyWoj.
        /// </summary>
        public short NrMiasta { get; set; }
        public short LpGmina { get; set; }
        public short LpPowiat { get; set; }
        public string SyWoj { get; set; }
        public string NzMiasta { get; set; }
        public string NzGmina { get; set; }
        public string NzPowiat { get; set; }
        public string NzWojewodztwo { get; set; }
    }
}
