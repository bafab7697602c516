namespace Infra.KP.Kadry.KPEKP.Model
{
    /// <summary>Wiersz wydruku bilansu czasu pracy: miesiąc (brak - suma okresu) i jego godziny GG.MM</summary>
    public class BilCzPWydrukDane
    {
        public Infra.Typy.RokMiesiac? RokMiesiac { get; set; }
        public decimal GodzNom { get; set; }
        public decimal GodzPracy { get; set; }
        public decimal GodzNomOkresR { get; set; }
        public decimal GodzPracyOkresR { get; set; }
        public decimal GodzNadl { get; set; }
    }

    /// <summary>Wiersz wydruku bilansu godzin nadliczbowych: miesiąc albo pracownik (wydruk imienny) i godziny GG.MM</summary>
    public class BilGodzNadlWydrukDane
    {
        public Infra.Typy.RokMiesiac? RokMiesiac { get; set; }
        public int? NrEwid { get; set; }
        public string NazwiskoImie { get; set; }
        public decimal GodzNadl50 { get; set; }
        public decimal GodzNadl100 { get; set; }
        public decimal GodzDoOdbioru { get; set; }
        public decimal GodzOdebrane { get; set; }
    }
}
