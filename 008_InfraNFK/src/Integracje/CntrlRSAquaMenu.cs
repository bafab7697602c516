using Infra.XInfra;

namespace Infra.NFK.Integracje
{
	using Infra.Bezpieczenstwo;
	using Infra.Formy;
	using Infra.NFK.Integracje.RSAqua;

	/// <summary>
	/// Kooperacja z RSAqua.
	/// </summary>
	[InfraExecutable("NFK", "Kooperacja modułu NFK z RSAqua")]
	[DbVersion(1, 64)]
	public class CntrlRSAquaMenu
	{
		/// <summary>
		/// Permissions and period are only stored here and handed unchanged to every dialog this
		/// class opens, so all menu actions work with the same rights and accounting period.
		/// </summary>
		private Uprawnienia upr;
		private XOkresy okres;

		public CntrlRSAquaMenu(Uprawnienia upr, XOkresy okres)
		{
			this.upr = upr;
			this.okres = okres;
		}

		/// <summary>
		/// Returns a new instance on every call; no instance is cached or shared between callers.
		/// </summary>
		public static CntrlRSAquaMenu DajUchwyt(Uprawnienia upr, XOkresy okres)
		{
			return new CntrlRSAquaMenu(upr, okres);
		}

		/// <summary>
		/// Przekazanie rozliczeń do RSAqua.
		/// </summary>
		[InfraExecutable("NFK", "Przekazanie rozliczeń do RSAqua")]
		public void PrzekazRozliczenia()
		{
			// ShowDialog blocks until the user closes the window, and the using block disposes the
			// form afterwards, since a form shown modally is not disposed when it closes.
			using (FrmPrzekazanieRozliczen form = new FrmPrzekazanieRozliczen(upr, okres))
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Przekazanie wszystkich nieprzekazanych zapłat do RSAqua.
		/// </summary>
		[InfraExecutable("NFK", "Przekazanie wszystkich nieprzekazanych zapłat do RSAqua")]
		public void PrzekazNieprzekazaneRozliczenia()
		{
			using (FrmPrzekazanieNowychRozliczen form = new FrmPrzekazanieNowychRozliczen(upr, okres))
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Sprawdzenie sald w RSAqua
		/// </summary>
		[InfraExecutable("NFK", "Sprawdzenie sald w RSAqua")]
		public void SprawdzSalda()
		{
			using (FrmSprawdzenieSald form = new FrmSprawdzenieSald(upr, okres))
			{
				form.ShowDialog();
			}
		}
		/// <summary>
		/// Sprawdzenie sald w RSAqua wielu kth
		/// </summary>
		[InfraExecutable("NFK", "Sprawdzenie sald w RSAqua wielu kth")]
		public void SprawdzSaldaWieluKth()
		{
			using (FrmSprawdzenieSaldWieluKth form = new FrmSprawdzenieSaldWieluKth(upr, okres))
			{
				form.ShowDialog();
			}
		}

		/// <summary>
		/// Nalicz ponownie dane w FKRSAquaZaplaty
		/// </summary>
		[InfraExecutable("NFK", "Nalicz ponownie dane w FKRSAquaZaplaty")]
		public void NaliczFKRSAquaZaplaty()
		{
			// Same modal pattern as the other menu actions: the form is disposed once the dialog
			// returns.
			using (FrmNaliczenieRozliczenDoFKRSAquaZaplaty form= new FrmNaliczenieRozliczenDoFKRSAquaZaplaty(upr, okres)) {
				form.ShowDialog();
			}
		}
	}
}
