using System.Data;

namespace Faktura
{
    /// <summary>
    /// AsDataView tabeli: widok całej tabeli (System.Data.DataSetExtensions pod Mono rzuca tu
    /// PlatformNotSupportedException; ta wersja, bliższa kodowi modułu, jest wybierana przed nią)
    /// </summary>
    internal static class RozszerzeniaDanych
    {
        public static DataView AsDataView(this DataTable tabela)
        {
            return new DataView(tabela);
        }
    }
}
