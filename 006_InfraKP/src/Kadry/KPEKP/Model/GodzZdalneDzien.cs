/*
 * Holds one day of remote-work data with no logic of its own: the date, remote and plan flags,
 * optional start time and hours, and grant mode.
 */
using System;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Model
{
    public class GodzZdalneDzien
    {
        public DateTime Data { get; set; }
        public bool CzyZdalne { get; set; }
        public bool CzyPlan { get; set; }
        /// <summary>
        /// Both this and the next property are nullable, so a day can carry no start time or hours.
        /// </summary>
        public DateTime? OdGodziny { get; set; }
        public WymiarCzasuHMS? GodzZdalne { get; set; }
        public TrybUdzieleniaPracyZdalnejEnum TrybUdzielenia { get; set; }
    }

}
