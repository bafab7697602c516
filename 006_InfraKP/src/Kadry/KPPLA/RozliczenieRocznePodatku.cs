/*
 * Groups six decimal values and one string in settable properties; the decimals default to zero,
 * while UlgaKategoria stays null until assigned.
 */
using System;

using Infra.KP.Kadry.KPPLA;

namespace Infra.KP.Kadry.KPPLA
{
	public class RozliczenieRocznePodatku
	{
		public Decimal Dochod { get; set; }
		public Decimal OdliczOdPrzych { get; set; }
		public Decimal Ulga { get; set; }
		public String UlgaKategoria { get; set; }
		public Decimal OdliczOdPodatku { get; set; }
		public Decimal Podatek { get; set; }
		public Decimal Stopa { get; set; }
	}
}
