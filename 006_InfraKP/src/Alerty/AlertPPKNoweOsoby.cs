using System;
using System.Linq;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.KP.Alerty
{
    /// <summary>
    /// Alert PPK dla nowych osób: pracownik, który w ciągu tygodnia przed albo po dzisiejszym dniu kończy 3 miesiące
    /// zatrudnienia (licząc od najwcześniejszej trwającej umowy o pracę), a ma wtedy mniej niż 55 lat, ma być zapisany
    /// do PPK (procedura 12; jeden zapis na dzień i umowę)
    /// </summary>
    public class AlertPPKNoweOsoby
    {
        public const int NrProcedury = 12;
        private const int DniOkna = 7;

        private Uprawnienia upr;
        private DSKPAlerty ds;
        private XOkresy okres;

        public AlertPPKNoweOsoby(Uprawnienia upr, DSKPAlerty ds, XOkresy okres)
        {
            this.upr = upr;
            this.ds = ds;
            this.okres = okres;
        }

        public void Uruchom()
        {
            foreach (DSKPAlerty.XKOPRow osoba in ds.XKOP)
            {
                DSKPAlerty.KPKUPiCRow umowa = ds.KPKUPiC
                    .Where(u => u.NrEwid == osoba.NrEwid && u.TypUmowy == "1" && u.IsDataZakonczNull() && !u.IsDataUmowyOdNull())
                    .OrderBy(u => u.DataUmowyOd).FirstOrDefault();
                if (umowa == null) continue;
                DateTime trzyMiesiace = umowa.DataUmowyOd.AddMonths(3);
                if (Math.Abs((trzyMiesiace - DateTime.Today).TotalDays) > DniOkna) continue;
                if (!osoba.IsDataUrodzNull() && osoba.DataUrodz.AddYears(55) <= trzyMiesiace) continue;
                char podstDodat = umowa.IsPodstDodatNull() || umowa.PodstDodat == "" ? 'P' : umowa.PodstDodat[0];
                if (Dziedzinowa.KPKUPiCKontrola.CzyIstnieje(DateTime.Today, osoba.NrEwid, '1', umowa.NrUmowy, NrProcedury)) continue;
                new Dziedzinowa.KPKUPiCKontrola(DateTime.Today, osoba.NrEwid, '1', umowa.NrUmowy, NrProcedury, podstDodat,
                    "Zapis do PPK: 3 miesiące zatrudnienia w dniu " + trzyMiesiace.ToShortDateString(),
                    (int)(trzyMiesiace - DateTime.Today).TotalDays, upr.Login, upr.Login, upr.Login, DateTime.Today).Dopisz();
            }
        }
    }
}
