using System;
using System.Collections.Generic;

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

        /// <summary>Czy przedziały mają wspólną chwilę (granice należą do przedziałów)</summary>
        public bool PrzecinaSieZ(PrzedzialCzasu inny)
        {
            PrzedzialCzasu w = CzescWspolna(inny);
            return w.DataOd == null || w.DataDo == null || w.DataOd <= w.DataDo;
        }

        /// <summary>Części przedziału poza podanymi przedziałami, w kolejności (co do chwili: granice odjętych przedziałów zostają)</summary>
        public PrzedzialCzasu[] Roznica(PrzedzialCzasu[] inne)
        {
            return Odejmij(inne, TimeSpan.Zero);
        }

        /// <summary>
        /// Dni przedziału poza dniami podanych przedziałów, w kolejności: dni granic odjętych przedziałów nie zostają
        /// (1-10 bez 4-6 to 1-3 i 7-10)
        /// </summary>
        public PrzedzialCzasu[] RoznicaBezBrzeguDni(params PrzedzialCzasu[] inne)
        {
            return Odejmij(inne, TimeSpan.FromDays(1));
        }

        PrzedzialCzasu[] Odejmij(PrzedzialCzasu[] inne, TimeSpan krok)
        {
            var wynik = new List<PrzedzialCzasu> { this };
            foreach (PrzedzialCzasu o in inne)
            {
                var nowe = new List<PrzedzialCzasu>();
                foreach (PrzedzialCzasu p in wynik)
                {
                    PrzedzialCzasu w = p.CzescWspolna(o);
                    if (w.DataOd != null && w.DataDo != null && (krok == TimeSpan.Zero ? w.DataOd >= w.DataDo : w.DataOd > w.DataDo))
                    {
                        nowe.Add(p);
                        continue;
                    }
                    if (o.DataOd != null && (p.DataOd == null || p.DataOd < o.DataOd)) nowe.Add(new PrzedzialCzasu(p.DataOd, o.DataOd.Value - krok));
                    if (o.DataDo != null && (p.DataDo == null || p.DataDo > o.DataDo)) nowe.Add(new PrzedzialCzasu(o.DataDo.Value + krok, p.DataDo));
                }
                wynik = nowe;
            }
            return wynik.ToArray();
        }

        /// <summary>Czy data mieści się w przedziale (brak granicy nie ogranicza; brak daty - nie)</summary>
        public bool Zawiera(DateTime? data)
        {
            return data.HasValue && (!DataOd.HasValue || data.Value >= DataOd.Value) && (!DataDo.HasValue || data.Value <= DataDo.Value);
        }
    }
}
