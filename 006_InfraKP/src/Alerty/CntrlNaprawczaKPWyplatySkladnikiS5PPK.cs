/*
 * Performs a one-time SQL repair of the 2023 S5PPK pay components, guarded by a stored parameter
 * that is checked and then set to "T". Alert needs baza set through SetBaza, and it also needs upr
 * when the parameter is missing.
 */
using Infra.Automaty;
using Infra.Bazy;
using Infra.Formy;
using Infra.XInfra;
using Infra.KP.Dziedzinowa;
using Infra.Bezpieczenstwo;
using System;

namespace Infra.KP.Alerty
{
	[InitDb]
	[InitUpr]
	[InfraAlert]
	public class CntrlNaprawczaKPWyplatySkladnikiS5PPK
	{
		static Uprawnienia upr;
		static DostepBd baza;
		private const string LoginModulNPK = "MODUL_NKP";
		private const string KodParamCzyWykonano = "NAPR_S5PPK_1";
		public static void SetUprawnienia(Uprawnienia upr1)
		{
			upr = upr1;
		}
		public static void SetBaza(DostepBd baza1)
		{
			baza = baza1;
		}
		public static CntrlKPKUPICKontrola DajUchwyt(Uprawnienia upr, XOkresy okres)
		{
			return new CntrlKPKUPICKontrola(upr, okres);
		}

		public CntrlNaprawczaKPWyplatySkladnikiS5PPK(Uprawnienia upr)
		{
			CntrlNaprawczaKPWyplatySkladnikiS5PPK.upr = upr;
		}
		public static void Alert()
		{
			UtilParams param = UtilParams.DajObiekt(LoginModulNPK, KodParamCzyWykonano);
			if (param is null || string.IsNullOrEmpty(param.wartosc) || param.wartosc.ToUpper() == "F" || param.wartosc.ToUpper() == "FALSE" || param.wartosc.ToUpper() == "N")
			{
				try
				{
					// Copies WartoscBilansowa into both WartoscLp and WartoscWalutyLp, but only in
					// rows where either of them differs from it, so a repeated run leaves rows
					// that already match unchanged.
					baza.PolBezW("UPDATE KpWyplatySkladniki\r\nSET WartoscLp = WartoscBilansowa, \r\n\tWartoscWalutyLp = WartoscBilansowa\r\nWHERE KodSkPl = 'S5PPK' and RokNalezny = 2023 and (WartoscLP <> WartoscBilansowa OR WartoscBilansowa <> WartoscWalutyLP)");
					// This is reached only when the update did not throw. Otherwise the empty
					// catch leaves the flag unset, so the repair is retried later.
					if (param is null)
					{
						param = new UtilParams(LoginModulNPK, KodParamCzyWykonano, "T", upr.Login, DateTime.Now);
						param.Dopisz();
					}
					else
					{
						param.wartosc = "T";
						param.Modyfikuj();
					}
				}
				catch
				{
				}
			}
		}
	}
}
