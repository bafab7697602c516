using System.Linq;
using C1.Win.C1Report;

namespace Infra.Formy
{
    /// <summary>
    /// Dopasowanie raportów do strony wydruku (jednostki raportu: twipy)
    /// </summary>
    public class SkalowanieRaportow
    {
        /// <summary>Szerokość arkusza A4 w twipach: pionowo i poziomo</summary>
        const double A4Pionowo = 11906, A4Poziomo = 16838;

        /// <summary>
        /// Szerokość raportu to szerokość strony bez marginesów (poziomo, gdy Orientation 2); pola wystające poza
        /// nią są ścieśniane proporcjonalnie (położenie i szerokość)
        /// </summary>
        public void DostusujSzerokoscDoStrony(C1Report raport)
        {
            double strona = (raport.Layout.Orientation == 2 ? A4Poziomo : A4Pionowo) - raport.Layout.MarginLeft - raport.Layout.MarginRight;
            double prawa = raport.Fields.Select(f => f.Left + f.Width).DefaultIfEmpty(0).Max();
            if (prawa > strona && strona > 0)
            {
                double skala = strona / prawa;
                foreach (Field f in raport.Fields)
                {
                    f.Left *= skala;
                    f.Width *= skala;
                }
            }
            raport.Layout.Width = strona;
        }
    }
}
