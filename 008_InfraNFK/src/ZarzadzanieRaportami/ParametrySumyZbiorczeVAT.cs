namespace Infra.NFK.ZarzadzanieRaportami
{
    using System;
    using Infra;
    using Infra.NFK;

    /// <summary>
    /// Parametry sumaryczne VAT
    /// </summary>
    public class ParametrySumyZbiorczeVAT : ICloneable
    {
        /// <summary>
        /// Backing field for StatusyVAT. The getter returns this array itself, not a copy, so a
        /// caller changing its elements changes these parameters.
        /// </summary>
        private StatusVATEnum[] statusyVat;

        /// <summary>
        /// Wzorzec sumy VAT
        /// </summary>
        public FKVatSumyWzorzec WzorzecSumyVAT { get; set; }

        /// <summary>
        /// Rodzaj okresu
        /// </summary>
        public OkresVATRodzajEnum OkresRodzaj { get; set; }

        /// <summary>
        /// Okres
        /// </summary>
        public OkresVATOkresEnum OkresOkres { get; set; }

        /// <summary>
        /// Rok i kwartał
        /// </summary>
        public Infra.Typy.RokKwartal? OkresKwartal { get; set; }

        /// <summary>
        /// Rok i miesiąc-od
        /// </summary>
        public Infra.Typy.RokMiesiac? OkresMiesiacOd { get; set; }

        /// <summary>
        /// Rok i miesiąc-do
        /// </summary>
        public Infra.Typy.RokMiesiac? OkresMiesiacDo { get; set; }

        /// <summary>
        /// Status dokumentów
        /// </summary>
        public StatusDokumentowEnum[] StatusDokumentow { get; set; }

        /// <summary>
        /// Wariant wydruku
        /// </summary>
        public WariantWydrukuVATEnum WariantWydruku { get; set; }

        /// <summary>
        /// Statusy Vat
        /// </summary>
        public StatusVATEnum[] StatusyVAT
        {
            get { return this.statusyVat; }
            set { this.statusyVat = value; }
        }

        #region ICloneable Members

        /// <summary>
        /// Klonuje parametry
        /// </summary>
        /// <returns>Kopia parametrów</returns>
        public object Clone()
        {
            // This is a shallow copy. The StatusDokumentow and StatusyVAT arrays are shared with
            // the clone, so changing an element through one is seen by the other. Assigning a new
            // array to either affects only that object.
            return this.MemberwiseClone();
        }

        #endregion
    }
}
