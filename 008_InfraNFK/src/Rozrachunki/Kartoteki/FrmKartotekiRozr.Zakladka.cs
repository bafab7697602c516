/*
 * Nests in the form a five-member enumeration whose values run from 0 to 4 in declaration order.
 */
using System.Windows.Forms;


namespace Infra.NFK.Rozrachunki.Kartoteki {
    public partial class FrmKartotekiRozr : Form {
        public enum Zakladka {
            /// <summary>
            /// Explicit values keep each member's number fixed even if members are reordered.
            /// </summary>
            DeketyRozliczane = 0,
            DekretyRozliczajace = 1,
            DekretyKsiegowo = 2,
            DekretyRaportowo = 3,
            ObrotySalda = 4,
        }
    }
}
