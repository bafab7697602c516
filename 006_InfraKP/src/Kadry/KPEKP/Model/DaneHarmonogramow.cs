using System;
using Infra.Typy;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.KP.Kadry.KPEKP.Model
{
    /// <summary>Dane dnia harmonogramu wzięte z kalendarza pracy umowy</summary>
    public class DaneHarmZKalen
    {
        public int NrKal { get; set; }
        public short OkresR { get; set; }
        public string RodzajDnia { get; set; }
        public decimal GodzNom { get; set; }
        public int? NrZmiany { get; set; }
        public DateTime? PlanRozpPracy { get; set; }
    }

    /// <summary>Okres rozliczeniowy kalendarza: jego numer w roku, daty, liczba miesięcy i świąt obniżających wymiar</summary>
    public class DaneOkresuR
    {
        public int NrKal { get; set; }
        public int Rok { get; set; }
        public int OkresR { get; set; }
        public PrzedzialCzasu Przedzial { get; set; }
        public int LiczbaMiesiecy { get; set; }
        public int LiczbaSwiatObnizajacychWymiar { get; set; }
    }

    /// <summary>Wskaźniki harmonogramu (albo karty czasu pracy) umowy: norma i zaplanowany (przepracowany) czas</summary>
    public class WskaznikiHarmonogramu
    {
        public int DniNorma { get; set; }
        public WymiarCzasuHMS GodzNorma { get; set; }
        public int DniPracy { get; set; }
        public WymiarCzasuHMS GodzPracy { get; set; }
        public WymiarCzasuHMS GodzNocne { get; set; }
        public WymiarCzasuHMS GodzNadliczbowe { get; set; }
    }

    /// <summary>Wskaźniki odbioru czasu wolnego za godziny nadliczbowe</summary>
    public class WskaznikiOdbioruWolnego
    {
        public WymiarCzasuHMS GodzNadliczbowe { get; set; }
        public WymiarCzasuHMS GodzOdebrane { get; set; }
        public WymiarCzasuHMS GodzDoOdbioru { get; set; }
    }

    /// <summary>Warunki akcji grupowej na harmonogramach i kartach pracy: miesiąc, kalendarz, komórki, grupa umów</summary>
    public class WarunkiAkcjiGrupowej
    {
        public RokMiesiac RokMiesiac { get; set; }
        public int? NrKal { get; set; }
        public string[] Komorki { get; set; }
        public TypUmowyOPraceEnum TypUmowy { get; set; }
    }

    /// <summary>Parametry wydruku bilansu czasu pracy i godzin nadliczbowych</summary>
    public class ParametryWydrukuBilansu
    {
        public PrzedzialCzasu Okres { get; set; }
        public TypUmowyOPraceEnum GrupaUmow { get; set; }
        public string[] Komorki { get; set; }
    }
}
