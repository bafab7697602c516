/*
 * Holds twelve decimal amounts in settable properties with no validation or logic; each starts at
 * zero until a caller assigns it, so unset amounts read as zero.
 */
using System;

namespace Infra.KP.Kadry.KPPLA
{
	public class PodatkiSuma
	{
		public Decimal SKwotaPrzych { get; set; }
		public Decimal SKwotaKUP { get; set; }
		public Decimal SOdliczZUS { get; set; }
		public Decimal SOdliczInnePrzych { get; set; }
		public Decimal SDoPodatku { get; set; }
		public Decimal SKwotaUlgi { get; set; }
		public Decimal SOdliczNFZ { get; set; }
		public Decimal SOdliczInnePodat { get; set; }
		public Decimal SPodatek { get; set; }
		public Decimal SPodatekZaniechany { get; set; }
		public Decimal SKUP { get; set; }
		public Decimal SUlga { get; set; }
	}
}
