using System;
using Infra.KP.Dziedzinowa;
using Infra.KP.Kadry.KPEKP.Logika;
using Infra.KP.Kadry.KPEKP.Model;
using Infra.Typy;
using Infra.XInfra;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.ListaPlac
{
    // Praca zdalna umowy w okresie listy (KPLPEtap10_Zdalne) i dopisanie składników wprowadzonych przez etapy
    public partial class CntrlListaPlac
    {
        /// <summary>
        /// Praca zdalna umowy w okresie od - do według dni pracy zdalnej harmonogramu (CntrlHarmonogramy.KPGodzZdalneOkres): dni i godziny pracy
        /// zdalnej wszystkich trybów, dni i godziny pracy zdalnej okazjonalnej; dni pracy zdalnej w zbiorze
        /// </summary>
        private void KPCzasZdalny(int nrEwid, char typUmowy, string nrUmowy, DateTime dataOd, DateTime dataDo, out decimal dniZdalne, out WymiarCzasuHMS godzZdalne,
            out decimal dniOkazjonalne, out WymiarCzasuHMS godzOkazjonalne, out DSPracaZdalna pracaZdalna)
        {
            dniZdalne = 0;
            dniOkazjonalne = 0;
            godzZdalne = WymiarCzasuHMS.Zero;
            godzOkazjonalne = WymiarCzasuHMS.Zero;
            pracaZdalna = new DSPracaZdalna();
            var dni = new CntrlHarmonogramy(upr, okres).KPGodzZdalneOkres(new UmowaIdentyfikator(nrEwid, typUmowy, nrUmowy), new PrzedzialCzasu(dataOd, dataDo));
            foreach (GodzZdalneDzien dzien in dni)
            {
                if (!dzien.CzyZdalne)
                    continue;
                WymiarCzasuHMS godziny = dzien.GodzZdalne ?? WymiarCzasuHMS.Zero;
                dniZdalne++;
                godzZdalne = godzZdalne + godziny;
                if (dzien.TrybUdzielenia == TrybUdzieleniaPracyZdalnejEnum.Okazjonalnie)
                {
                    dniOkazjonalne++;
                    godzOkazjonalne = godzOkazjonalne + godziny;
                }
                var wiersz = pracaZdalna.PracaZdalna.NewPracaZdalnaRow();
                wiersz.Data = dzien.Data;
                wiersz.TrybUdzielenia = dzien.TrybUdzielenia == TrybUdzieleniaPracyZdalnejEnum.Nieznany ? "" : dzien.TrybUdzielenia.DajKod();
                wiersz.CzyPlan = dzien.CzyPlan;
                if (dzien.OdGodziny != null)
                    wiersz.OdGodziny = dzien.OdGodziny.Value;
                wiersz.GodzZdalne = godziny.InfraSqlHM;
                pracaZdalna.PracaZdalna.AddPracaZdalnaRow(wiersz);
            }
        }

        /// <summary>Dopisuje składnik wyliczony przez etap z kolejną pozycją listy; bez waluty - w walucie składnika ze słownika</summary>
        private void DopiszNowySkladnikWprowadzonyAutoLP(KPWyplatySkladniki skladnik)
        {
            if (string.IsNullOrEmpty(skladnik.syWaluty))
                skladnik.syWaluty = XSlSkPl.DajObiekt(skladnik.kodSkPl)?.syWaluty;
            skladnik.DopiszAutoLP();
        }
    }
}
