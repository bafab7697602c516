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

        /// <summary>
        /// Część wspólna z innym przedziałem (brak daty - przedział otwarty z tej strony); gdy przedziały się nie
        /// pokrywają, początek przypada po końcu.
        /// </summary>
        public PrzedzialCzasu CzescWspolna(PrzedzialCzasu inny)
        {
            DateTime? od = DataOd == null ? inny.DataOd : inny.DataOd == null || DataOd > inny.DataOd ? DataOd : inny.DataOd;
            DateTime? @do = DataDo == null ? inny.DataDo : inny.DataDo == null || DataDo < inny.DataDo ? DataDo : inny.DataDo;
            return new PrzedzialCzasu(od, @do);
        }

        /// <summary>Długość przedziału (od początku do końca; obie granice muszą być podane)</summary>
        public TimeSpan WyliczDlugosc()
        {
            return DataDo.Value - DataOd.Value;
        }

        /// <summary>Czy data mieści się w przedziale (brak granicy nie ogranicza; brak daty - nie)</summary>
        public bool Zawiera(DateTime? data)
        {
            return data.HasValue && (!DataOd.HasValue || data.Value >= DataOd.Value) && (!DataDo.HasValue || data.Value <= DataDo.Value);
        }
    }
}
