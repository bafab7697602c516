/*
 * Edit form for KPParNiedziela. OnLoad creates defaults when DaneWprowadzone was not set, which
 * marks an addition, and Sprawdz validates the edited object before the caller saves it.
 */
using System;
using Infra.XInfra.XKPSlowniki;

namespace Infra.XInfra.XKP.Kalendarze.KPSlKalendarze
{
    /// <summary>
    /// Dopisanie i zmiana parametrów doby niedzielnej od dnia; wprowadzone dane zapisuje wywołujący
    /// (DaneWprowadzone.Dopisz / Modyfikuj)
    /// </summary>
    public class FrmKPParNiedzielaDM : FrmEdycjaBaza
    {
        public FrmKPParNiedzielaDM(XOkresy okres) : base("Doba niedzielna")
        {
            DodajPole("Od dnia", "odDnia", true);
            DodajPole("Dzień początku (6 sobota, 7 niedziela)", "dtPoczN");
            DodajPole("Godzina początku", "godzPoczN");
            DodajPole("Liczba godzin", "iloscGodzin");
        }

        /// <summary>Parametry pokazane w oknie (null przy dopisaniu) i wprowadzone w nim</summary>
        public KPParNiedziela DaneWprowadzone { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            bool nowe = DaneWprowadzone == null;
            // Defaults for a new entry are today's date, day 6, start hour 22 and 24 hours.
            if (nowe) DaneWprowadzone = new KPParNiedziela { odDnia = DateTime.Today, dtPoczN = 6, godzPoczN = 22, iloscGodzin = 24 };
            Przygotuj(DaneWprowadzone, nowe);
            Text += nowe ? " - dopisanie" : " - modyfikacja";
            base.OnLoad(e);
        }

        /// <summary>
        /// Returns the message of the first failing check, or null when the data is valid.
        /// godzPoczN must lie in [0, 24), so 23.59 passes and 24 is rejected.
        /// </summary>
        protected override string Sprawdz()
        {
            KPParNiedziela p = DaneWprowadzone;
            if (p.odDnia == null) return "Podaj datę początku obowiązywania";
            if (p.dtPoczN != 6 && p.dtPoczN != 7) return "Dzień początku: 6 (sobota) albo 7 (niedziela)";
            if (p.godzPoczN == null || p.godzPoczN < 0 || p.godzPoczN >= 24) return "Godzina początku od 0 do 23.59";
            // The existing-date check runs only when nowy is set, so a modified entry is not
            // rejected for the date it already has.
            if (nowy && KPParNiedziela.CzyIstnieje(p.odDnia)) return "Parametry od dnia " + p.odDnia.Value.ToShortDateString() + " już istnieją";
            return null;
        }
    }
}
