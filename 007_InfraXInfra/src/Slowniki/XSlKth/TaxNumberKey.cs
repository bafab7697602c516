/*
 * Key type carrying a tax number, built on the shared KeyBase.
 */
using System.Data.SqlClient;

using Infra.XInfra.Infrastruktura;

namespace Infra.XInfra.Slowniki.XSlKth
{
    #region nowe obiekty słownikowe

    public class TaxNumberKey : KeyBase
    {
        /// <summary>
        /// Plain string; no format check is applied here.
        /// </summary>
        public string TaxNumber { get; set; }
    }
    
    #endregion
}
