/*
 * Immutable progress snapshot holding the total steps, the steps completed, a passed-through
 * argument object and the latest message, all fixed by the constructor.
 */
using Infra.Standardy;
using Infra.Typy;
using Infra.XInfra;
using System.Windows.Forms;

namespace Infra.NFK.FormularzePodatkowe.EPodatnik
{
	public class RaportPostepuBGWDane
	{
		/// <summary>
		/// Values are stored as given, with no check that completed steps stay within the total.
		/// </summary>
		public RaportPostepuBGWDane(int liczbaKrokow, int wykonanaLiczbaKrokow, object arg, string ostatniaWiadomosc)
		{
			LiczbaKrokow = liczbaKrokow;
			WykonanaLiczbaKrokow = wykonanaLiczbaKrokow;
			OryginalnyArgument = arg;
			OstatniaWiadomosc = ostatniaWiadomosc;
		}
		public int LiczbaKrokow { get; private set; }
		public int WykonanaLiczbaKrokow { get; private set; }
		public object OryginalnyArgument { get; private set; }
		public string OstatniaWiadomosc { get; private set; }
	}
}
