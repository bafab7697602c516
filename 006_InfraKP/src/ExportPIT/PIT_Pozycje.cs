using System;
using System.Collections.Generic;
using Infra.Bezpieczenstwo;
using Infra.XInfra;
using Infra.XInfra.Wspolne;
using Infra.XInfra.XKP;

namespace Infra.KP.ExportPIT
{
    /// <summary>
    /// Dane osoby do formularza PIT: adres zamieszkania (kraj, województwo, powiat, gmina, ulica, dom, lokal, miejscowość, kod,
    /// poczta) i rezydencja podatkowa ("1" - podatnik z Polski, "2" - z zagranicy, z rodzajem i numerem identyfikatora zagranicznego)
    /// </summary>
    public class PIT_Pozycje
    {
        public string kopKraj = "", kopWojew = "", kopPowiat = "", kopGmina = "", kopUlica = "", kopNrDom = "", kopNrLokal = "", kopMiasto = "", kopKodPoczt = "", kopPoczta = "";
        public string pZagraniczny = "1", pRodzajIDZagraniczny = "", pIDZagraniczny = "";

        public PIT_Pozycje(XKOP osoba, int rok, string formularz, Uprawnienia upr, XOkresy okres)
        {
            kopKraj = string.IsNullOrEmpty(osoba.adStKraj) ? "PL" : osoba.adStKraj;
            kopUlica = osoba.adStUlica;
            kopNrDom = osoba.adStNrDomu;
            kopNrLokal = osoba.adStNrMiesz;
            kopKodPoczt = osoba.adStKod;
            SlownikMiastGminPowWoj miasta = new SlownikMiastGminPowWoj();
            MiastoGminaPowiatWoj m = osoba.adStNrMiasta == 0 ? null : miasta.DajDaneDlaMiasta((short)osoba.adStNrMiasta);
            if (m != null)
            {
                kopMiasto = m.NzMiasta;
                kopGmina = m.NzGmina;
                kopPowiat = m.NzPowiat;
                kopWojew = m.NzWojewodztwo;
            }
            MiastoGminaPowiatWoj poczta = osoba.adStNrPoczta == 0 ? m : miasta.DajDaneDlaMiasta((short)osoba.adStNrPoczta);
            kopPoczta = poczta == null ? kopMiasto : poczta.NzMiasta;
            if (kopKraj != "PL")
            {
                pZagraniczny = "2";
                pRodzajIDZagraniczny = string.IsNullOrEmpty(osoba.nIP) ? "" : "ZNIP";
                pIDZagraniczny = osoba.nIP;
            }
        }

        /// <summary>Data w formularzu: RRRR-MM-DD</summary>
        public static string Data2Str(DateTime data) => data.ToString("yyyy-MM-dd");
    }

    /// <summary>Kwoty osoby w polu przychodów formularza PIT (sumy z zapisów podatkowych o tym polu)</summary>
    public class PIT_Wartosci_Osoby
    {
        public short nrPolaPrzych;
        public string pierwszyKodPrzych = "";
        public decimal przychod, koszty, dochod, podatek, zus, nfz, inneOdliczenia;
        public decimal przychodPit0, kosztyPit0, podatekPit0, zusPit0, nfzPit0, zusPit0DoOdlicz, nfzPit0DoOdlicz;
        public decimal zasilkiZus, podatekZasZus, zasilkiMacierz, podatekZasMacierz, zasilkiMacierzPit0, podatekZasMacierzPit0, zwolnieniaZasMacierz;
        public string rodzajPIT0 = "";

        /// <summary>Dodaje kwoty zapisu (przychód, koszty, dochód, podatek, składki ZUS i NFZ) do sum pola</summary>
        public void AktualizujWartosci(short nrPola, decimal przychod, decimal koszty, decimal dochod, decimal podatek, decimal zus, decimal nfz, DSExportPit.RobPIT02Row zapis)
        {
            nrPolaPrzych = nrPola;
            this.przychod += przychod;
            this.koszty += koszty;
            this.dochod += dochod;
            this.podatek += podatek;
            this.zus += zus;
            this.nfz += nfz;
        }
    }

    /// <summary>Kwoty płatnika w polu formularza zbiorczego (PIT-4R, PIT-8AR) za miesiąc: liczba osób, podatek, wpłata na PFRON</summary>
    public class PIT_Wartosci_Platnik
    {
        public int nrPolaPrzych, mc, ileOsob;
        public decimal podatek, fron;
        /// <summary>Zapis z rozliczenia rocznego (podatek do zwrotu albo dopłaty)</summary>
        public bool czyRR;

        public void AktualizujWartosci(int nrPola, int miesiac, int ileOsob, decimal podatek, decimal fron)
        {
            AktualizujWartosci(nrPola, miesiac, ileOsob, podatek, fron, czyRR);
        }

        public void AktualizujWartosci(int nrPola, int miesiac, int ileOsob, decimal podatek, decimal fron, bool czyRR)
        {
            nrPolaPrzych = nrPola;
            mc = miesiac;
            this.ileOsob += ileOsob;
            this.podatek += podatek;
            this.fron += fron;
            this.czyRR = czyRR;
        }
    }

    /// <summary>
    /// Przychody z praw autorskich w roku: koszty 50% najwyżej do rocznego limitu kosztów (od 2022 - 120 000 zł, wcześniej
    /// 85 528 zł); przychód, do którego koszty 50% przysługują w całości, i koszty od przychodu w tym limicie
    /// </summary>
    public class PrzychodyZPrawAutorskich
    {
        public decimal LimitPrzychodu { get; }
        public decimal LimitKUPrzychodu { get; }

        public PrzychodyZPrawAutorskich(decimal przychod, string kodPrzych, int rok)
        {
            decimal limitKosztow = rok >= 2022 ? 120000m : 85528m;
            LimitPrzychodu = 2 * limitKosztow;
            LimitKUPrzychodu = Math.Round(Math.Min(przychod, LimitPrzychodu) * 0.5m, 2);
        }
    }
}
