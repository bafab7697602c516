/*
 * Wraps one DSUzgadnianieRozrachunkow.RozliczeniaRow as event data; the constructor sets the row,
 * and outside code can read it but not replace it.
 */
using System;

namespace Infra.NFK.Rozrachunki
{
    public class RozliczeniaRowEventArgs : EventArgs
    {
        public RozliczeniaRowEventArgs(DSUzgadnianieRozrachunkow.RozliczeniaRow row)
        {
            this.RozliczenieRow = row;
        }

        public DSUzgadnianieRozrachunkow.RozliczeniaRow RozliczenieRow { get; private set; }
    }
}
