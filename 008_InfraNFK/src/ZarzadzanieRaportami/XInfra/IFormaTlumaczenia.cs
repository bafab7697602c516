using System;

namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// Zakładka okna tłumaczenia wydruków (teksty raportu, plan kont, obiekty ewidencyjne): język, na który
    /// tłumaczy; okno tłumacza przenosi zmianę języka jednej zakładki na pozostałe
    /// </summary>
    public interface IFormaTlumaczenia
    {
        string Jezyk { get; set; }
        void OdswiezJezyki(string wybranyJezyk);
    }
}
