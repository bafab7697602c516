/*
 * Holds a row's display state: an optional expanded flag and a colour.
 */
using System.Drawing;

namespace Infra.XInfra.GrupyKontrahentow
{
    public class PrezentacjaWiersza
    {
        public bool?  Rozwiniete { get; set; }
        public Color Kolor { get; set; }
    }

}
