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
        /// Szerokość raportu to szerokość strony bez marginesów (poziomo, gdy Orientation Landscape); pola wystające poza
        /// nią są ścieśniane proporcjonalnie (położenie i szerokość)
        /// </summary>
        public void DostosujSzerokoscDoStrony(C1Report raport)
        {
            double strona = (raport.Layout.Orientation == OrientationEnum.Landscape ? A4Poziomo : A4Pionowo) - raport.Layout.MarginLeft - raport.Layout.MarginRight;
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

        /// <summary>Milimetry w calach</summary>
        public static double MmToInch(double mm) => mm / 25.4;

        /// <summary>Cale w twipach (1440 na cal)</summary>
        public static double InchesToTwips(double cale) => cale * 1440;

        /// <summary>Raport pomocniczy (nagłówki, numery kolumn, legenda) szerokości i układu strony raportu głównego</summary>
        public void DostosujSzerokoscDoRaportu(C1Report raport, C1Report raportGlowny)
        {
            if (raport == null || raportGlowny == null || raport == raportGlowny)
                return;
            raport.Layout.Orientation = raportGlowny.Layout.Orientation;
            raport.Layout.MarginLeft = raportGlowny.Layout.MarginLeft;
            raport.Layout.MarginRight = raportGlowny.Layout.MarginRight;
            raport.Layout.Width = raportGlowny.Layout.Width;
        }

        /// <summary>Raport na stronie poziomej: szerokość strony poziomej bez marginesów</summary>
        public void ObrocRaport(C1Report raport)
        {
            raport.Layout.Orientation = OrientationEnum.Landscape;
            raport.Layout.Width = A4Poziomo - raport.Layout.MarginLeft - raport.Layout.MarginRight;
        }

        /// <summary>Marginesy strony raportu nie większe niż podane dla każdego boku (twipy)</summary>
        public void MinimalizujMarginesy(C1Report raport, double gora, double dol, double lewo, double prawo)
        {
            raport.Layout.MarginTop = System.Math.Min(raport.Layout.MarginTop, gora);
            raport.Layout.MarginBottom = System.Math.Min(raport.Layout.MarginBottom, dol);
            raport.Layout.MarginLeft = System.Math.Min(raport.Layout.MarginLeft, lewo);
            raport.Layout.MarginRight = System.Math.Min(raport.Layout.MarginRight, prawo);
        }

        /// <summary>Marginesy strony raportu nie większe niż podane (twipy)</summary>
        public void MinimalizujMarginesy(C1Report raport, int margines)
        {
            raport.Layout.MarginLeft = System.Math.Min(raport.Layout.MarginLeft, margines);
            raport.Layout.MarginRight = System.Math.Min(raport.Layout.MarginRight, margines);
            raport.Layout.MarginTop = System.Math.Min(raport.Layout.MarginTop, margines);
            raport.Layout.MarginBottom = System.Math.Min(raport.Layout.MarginBottom, margines);
        }

        /// <summary>Skaluje pola i sekcje raportu według parametrów</summary>
        public void SkalujRaport(C1Report raport, ParametrySkalowania parametry)
        {
            foreach (Field f in raport.Fields)
            {
                if (parametry.SkalujWPionie)
                {
                    f.Top *= parametry.WspolczynnikSkalowania;
                    f.Height *= parametry.WspolczynnikSkalowania;
                }
                if (parametry.SkalujWPoziomie)
                {
                    f.Left *= parametry.WspolczynnikSkalowaniaPoziom;
                    f.Width *= parametry.WspolczynnikSkalowaniaPoziom;
                }
                if (parametry.SkalujCzcionke && f.Font != null)
                    f.Font = new System.Drawing.Font(f.Font.FontFamily, (float)(f.Font.Size * parametry.WspolczynnikSkalowania), f.Font.Style);
            }
            if (parametry.SkalujWPionie)
                foreach (Section s in raport.Sections)
                    s.Height *= parametry.WspolczynnikSkalowania;
            if (parametry.SkalujWPoziomie)
                raport.Layout.Width *= parametry.WspolczynnikSkalowaniaPoziom;
        }
    }
}
