/*
 * Event arguments that pair a DSWyborOkresu row with a boolean flag, both supplied through the
 * constructor.
 */
using System;

namespace Infra.NFK.FunkcjeSerwisowe
{
    public class WyborOkresuEventArgs : EventArgs
    {
        public WyborOkresuEventArgs(bool czyMoznaWybrac, DSWyborOkresu.FKOkresySprawozdawczeRow okres)
        {
            this.MoznaWybrac = czyMoznaWybrac;
            this.Okres = okres;
        }

        /// <summary>
        /// Has a public setter, so any code holding these arguments can change the flag after
        /// construction.
        /// </summary>
        public bool MoznaWybrac { get; set; }
        public DSWyborOkresu.FKOkresySprawozdawczeRow Okres { get; set; }
    }
}
