/*
 * Holds three characters given to the constructor and exposes them as properties whose private
 * setters keep them fixed from outside the class.
 */
using System.Windows.Forms;
using IO = System.IO;

namespace Infra.XInfra
{
    public class ZnakiSpecjalneKonta
    {
        /// <summary>
        /// Any characters are accepted, including three identical ones, since nothing is checked.
        /// </summary>
        public ZnakiSpecjalneKonta(char znakRozdzielajacy, char znakOtwierajacy, char znakZamykajacy)
        {
            ZnakRozdzielajacy = znakRozdzielajacy;
            ZnakOtwierajacy = znakOtwierajacy;
            ZnakZamykajacy = znakZamykajacy;
        }

        public char ZnakRozdzielajacy { get; private set; }

        public char ZnakOtwierajacy { get; private set; }

        public char ZnakZamykajacy { get; private set; }
    }
}
