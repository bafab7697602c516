using System.Linq;
using System.Windows.Forms;
using Infra.Bezpieczenstwo;
using Infra.XInfra;

namespace Infra.NFK.GeneratorPK
{
    /// <summary>
    /// Panel dodatkowych warunków definicji kwoty (parametry funkcji etykiet jednego typu): parametry wczytanej definicji
    /// przechodzą przez panel i wracają przypisane do funkcji, którą definicja zapisuje
    /// </summary>
    public class UcDefinicjaKwotyDodWar : UserControl
    {
        protected Uprawnienia upr;
        protected XOkresy okres;
        readonly Label lblParametry = new Label { Name = "lblParametry", Dock = DockStyle.Fill };

        /// <summary>Typ funkcji etykiet, której parametry panel przechowuje</summary>
        protected readonly char typFunkcji;

        protected UcDefinicjaKwotyDodWar(char typFunkcji)
        {
            this.typFunkcji = typFunkcji;
            Controls.Add(lblParametry);
        }

        public void Init(Uprawnienia upr, XOkresy okres)
        {
            this.upr = upr;
            this.okres = okres;
        }

        public FKEtykietyFunkcjeParam[] DaneWprowadzoneParam { get; set; }

        /// <summary>Pokazuje parametry (symbol = wartość)</summary>
        public void Inicjalizacja()
        {
            lblParametry.Text = DaneWprowadzoneParam == null ? ""
                : string.Join("\n", DaneWprowadzoneParam.Select(p => p.symbParam + " = " + p.wartParam));
        }

        /// <summary>Przypisuje parametry do funkcji wyk (okres, grupa, kod i typ funkcji)</summary>
        public void OdczytajDaneWprowadzone(FKEtykietyFunkcjeWyk wyk)
        {
            if (DaneWprowadzoneParam == null)
                DaneWprowadzoneParam = new FKEtykietyFunkcjeParam[0];
            foreach (FKEtykietyFunkcjeParam p in DaneWprowadzoneParam)
            {
                p.okresO = wyk.okresO;
                p.grupaEtykiet = wyk.grupaEtykiet;
                p.kodFunkcjiEtykiet = wyk.kodFunkcjiEtykiet;
                p.typFunkcji = typFunkcji;
            }
        }
    }

    /// <summary>Dodatkowe warunki funkcji obrotów i sald</summary>
    public class UcDefinicjaKwotyDodWarObr : UcDefinicjaKwotyDodWar
    {
        public UcDefinicjaKwotyDodWarObr() : base('O')
        {
        }

        /// <summary>Czy funkcja kolumny liczy od okresu początkowego</summary>
        public bool WczytacOkresOd { get; set; }

        /// <summary>Czy funkcja kolumny liczy do okresu końcowego</summary>
        public bool WczytacOkresDo { get; set; }
    }

    /// <summary>Dodatkowe warunki funkcji rozrachunków</summary>
    public class UcDefinicjaKwotyDodWarRozr : UcDefinicjaKwotyDodWar
    {
        public UcDefinicjaKwotyDodWarRozr() : base('R')
        {
        }
    }

    /// <summary>Dodatkowe warunki funkcji rejestrów VAT</summary>
    public class UcDefinicjaKwotyDodWarVat : UcDefinicjaKwotyDodWar
    {
        public UcDefinicjaKwotyDodWarVat() : base('V')
        {
        }
    }
}
