/*
 * Plain mutable holder of two integers and a string, with no logic or validation.
 */
#region Using
using System;
#endregion Using

namespace Infra.NFK.EwidencjaVAT {
    public class KolumnaRobocza
    {
        public Int32 NrFunkcji { get; set; }
        public Int32 NrFunkcjiKluczaAgregacji { get; set; }
        /// <summary>
        /// Not initialised, so it stays null until assigned.
        /// </summary>
        public string WartoscKluczaAgregacji { get; set; }
    }
}
