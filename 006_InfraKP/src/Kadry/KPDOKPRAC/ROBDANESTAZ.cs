/*
 * Computes an employee's seniority (staz) at a given date and the matching entry from the
 * seniority table: its dimension, its stazMin and stazMax bounds, the dates those bounds fall on,
 * and the dimension at stazMax.
 */
using System;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPDOKPRAC
{
	public class ROBDANESTAZ
	{
		public int        rodzStazu;
		public decimal    robStaz;
		public int        robNrTStaz;
		public decimal    robWymiarS;
		public decimal    robStazNast;
		public decimal    robStazPop;
		public DateTime   robDataZm;
		public DateTime   robDataOstZm;
		public decimal    robWymiarNast;

		public ROBDANESTAZ(Infra.KP.Dziedzinowa.KPUPStaz staz, DateTime? dataUpr)
		{
			// dataUpr, nrTablicySt, rodzStazu and dataCiagl must all have values, or .Value throws
			// InvalidOperationException.
			robStaz = Infra.KP.Dziedzinowa.KPUPStaz.LICZSTAZ(staz, dataUpr.Value);
			robNrTStaz = staz.nrTablicySt.Value;
			rodzStazu = staz.rodzStazu.Value;
			Infra.XInfra.XKPSlowniki.KPStazTWymiary wymiar = Infra.KP.Dziedzinowa.KPUPStaz.LICZWYMIARST(staz, robStaz);
			robWymiarS = wymiar.wymiar;
			robStazNast = wymiar.stazMax;
			robStazPop = wymiar.stazMin;

			// The same WymiarCzasuLMD is reused; each WymiarLM assignment supplies the Lata and
			// Miesiace added to dataCiagl.
			WymiarCzasuLMD wymiarZalstaz = new WymiarCzasuLMD();
			wymiarZalstaz.WymiarLM = wymiar.stazMax;
			robDataZm = staz.dataCiagl.Value.AddYears(wymiarZalstaz.Lata).AddMonths(wymiarZalstaz.Miesiace);
			wymiarZalstaz.WymiarLM = wymiar.stazMin;
			robDataOstZm = staz.dataCiagl.Value.AddYears(wymiarZalstaz.Lata).AddMonths(wymiarZalstaz.Miesiace);
			try
			{
				// Any exception from looking up the dimension at stazMax leaves robWymiarNast
				// equal to the current dimension.
				Infra.XInfra.XKPSlowniki.KPStazTWymiary wj = Infra.KP.Dziedzinowa.KPUPStaz.LICZWYMIARST(staz, robStazNast);
				robWymiarNast = wj.wymiar;
			}
			catch
			{
				robWymiarNast = robWymiarS;
			}
		}
	}
}
