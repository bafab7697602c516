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
    }
}
