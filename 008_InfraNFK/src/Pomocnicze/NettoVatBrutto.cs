namespace Infra.NFK.Pomocnicze
{
    /// <summary>Kwoty netto, VAT i brutto (w walucie SyWaluty; pusty symbol - w złotych)</summary>
    public class NettoVatBrutto
    {
        public string SyWaluty { get; set; }
        public decimal Netto { get; set; }
        public decimal Vat { get; set; }
        public decimal Brutto { get; set; }
    }
}
