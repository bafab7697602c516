/*
 * Builds one remote-work entry for each calendar day of a closed period for one employment
 * contract. It first loads the contract's remote-work requests and remote-work plan rows for the
 * period, plus its contract records. A day covered by a request is remote by default, with that
 * day's scheduled working hours. A plan row for that date instead sets the remote flag, hours and
 * start time. A day with no request is marked remote only when the contract terms for that day
 * flag remote work, with an unknown grant mode.
 */
using System;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.DostepDoDanych;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.KP.Kadry.KPZATR.Logika;
using Infra.Narzedzia;
using Infra.Obliczenia;
using Infra.Testy;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Logika {
	public partial class CntrlHarmonogramy : ICntrlHarmonogramy {
		public GodzZdalneDzien[] KPGodzZdalneOkres(UmowaIdentyfikator umowaId, PrzedzialCzasu okres) {
			if (okres.DataOd == null || okres.DataDo == null)
				throw new ArgumentException("Okres musi mieć konkretne daty rozpoczęcia i zakończenia", "okres");

			// The +1 counts both end dates, so the array has one slot per day.
			var dlugosc = okres.WyliczDlugosc().Days + 1;
			// Caps the period at about twenty years of days before the array is allocated.
			if (dlugosc > 20 * 366)
				throw new ArgumentException("Za długi okres do obliczeń");

			var r = new GodzZdalneDzien[dlugosc];

			var d = new DSHarmonogramy();
			DajDaneKPWnioskiPracaZdalna(umowaId, okres.DataOd.Value, okres.DataDo.Value, true, d.KPWnioskiPracaZdalna);
			IoC.DajObiekt<IDaneHarmonogramy>().DajDaneKPPlanPracaZdalna(
			  d.KPPlanPracaZdalna,
			  umowaId.NrEwid, umowaId.TypUmowy.DajKod(), umowaId.NrUmowy, okres.DataOd.Value, okres.DataDo.Value);

			var upropo = new UmowyOPraceSzukanie();
			upropo.InicjalizujZapisyUA(umowaId);

			var dataZmiennaPetli = okres.DataOd.Value;
			for (int i = 0; i < r.Length; i++) {
				var data = dataZmiennaPetli.AddDays(i);

				var ri = new GodzZdalneDzien { Data = data };
				r[i] = ri;

				// The first matching request wins. Its end is Math2.Min of the completion date and
				// the to-day date, each passed as null when unset.
				var wniosek = d.KPWnioskiPracaZdalna.FirstOrDefault(w => new PrzedzialCzasu(w.OdDnia, Math2.Min(w.IsDataZakonczeniaNull() ? default(DateTime?) : w.DataZakonczenia, w.IsDoDniaNull() ? default(DateTime?) : w.DoDnia)).Zawiera(data));
				if (wniosek != null) {
					ri.TrybUdzielenia = wniosek.TrybUdzielenia.DajTrybUdzieleniaPracyZdalnej();
					// A plan row is matched only on exact date equality.
					var planPracyZdalnej = d.KPPlanPracaZdalna.FirstOrDefault(r1 => r1.DataPracy == data);
					if (planPracyZdalnej == null) {
						ri.CzyZdalne = true;
						var cntrlAbsencje = new CntrlAbsencje(upr);
						DniGodzRobocze n;
						// Takes the working hours for this single day from the working-time
						// calendar.
						cntrlAbsencje.KPKalCzasRob(data, data, umowaId, out n);
						ri.GodzZdalne = n.GodzinyRobocze;
					}
					else {
						ri.CzyPlan = true;
						ri.CzyZdalne = planPracyZdalnej.CzyPracaZdalna;
						ri.GodzZdalne = WymiarCzasuHMS.FromInfraSqlHM(planPracyZdalnej.IloscGodzin);
						ri.OdGodziny = planPracyZdalnej.IsOdGodzNull() ? default(DateTime?) : planPracyZdalnej.OdGodz;
					}
				}
				else {
					// Contract terms are consulted only when no request covers the day.
					var warunkiZPeriodu = upropo.DajWarunkiNaDzien(data);
					if (warunkiZPeriodu != null && warunkiZPeriodu.pracaNaOdleglosc == 'T') {
						ri.CzyZdalne = true;
						ri.TrybUdzielenia = TrybUdzieleniaPracyZdalnejEnum.Nieznany;
					}
				}
			}

			return r;
		}
	}
}
