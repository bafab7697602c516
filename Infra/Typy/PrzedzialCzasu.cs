using System;

namespace Infra.Typy
{
    /// <summary>Przedział czasu od dnia do dnia; brak granicy: null</summary>
    public class PrzedzialCzasu
    {
        public PrzedzialCzasu(DateTime? dataOd, DateTime? dataDo)
        {
            DataOd = dataOd;
            DataDo = dataDo;
        }

        public DateTime? DataOd { get; }
        public DateTime? DataDo { get; }

        /// <summary>Czy data mieści się w przedziale (brak granicy nie ogranicza; brak daty - nie)</summary>
        public bool Zawiera(DateTime? data)
        {
            return data.HasValue && (!DataOd.HasValue || data.Value >= DataOd.Value) && (!DataDo.HasValue || data.Value <= DataDo.Value);
        }
    }
}
