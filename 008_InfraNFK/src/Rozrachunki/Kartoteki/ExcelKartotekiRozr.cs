using C1.C1Excel;
using Infra.Bezpieczenstwo;
using Infra.NFK.ZarzadzanieRaportami;
using Infra.XInfra;

namespace Infra.NFK.Rozrachunki.Kartoteki
{
    /// <summary>Eksport kartotek rozrachunków do Excela: parametry raportu (nazwa i wartość parametru) do arkusza parametrów</summary>
    public class ExcelKartotekiRozr
    {
        private readonly Uprawnienia upr;
        private readonly CntrlKartotekiRozr cntrl;
        private readonly XOkresy okres;

        public ExcelKartotekiRozr(Uprawnienia upr, CntrlKartotekiRozr cntrl, XOkresy okres)
        {
            this.upr = upr;
            this.cntrl = cntrl;
            this.okres = okres;
        }

        public void EksportujParametryRaportuDlaEksportuZewnetrzengo(ParametryRozr parametry, FKWartDomyslnePar[] parametryTab, XLSheet arkusz, int kolumnaNazwy, int kolumnaWartosci)
        {
            if (parametryTab == null)
                return;
            for (int i = 0; i < parametryTab.Length; i++)
            {
                arkusz[i, kolumnaNazwy].Value = string.IsNullOrEmpty(parametryTab[i].wDomNzPar) ? parametryTab[i].wDomSymbPar : parametryTab[i].wDomNzPar;
                arkusz[i, kolumnaWartosci].Value = parametryTab[i].wDomWartPar;
            }
        }
    }
}
