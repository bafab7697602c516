using System;
using System.Data;
using System.Linq;

namespace Infra.XInfra
{
    public partial class HBWBImpNag
    {
        /// <summary>
        /// Obroty wyciągu wg strony pozycji: (waluta wyciągu, strona C/D, suma kwot PLN, suma kwot w walucie); bez pozycji pusta tablica
        /// </summary>
        public static Tuple<string, string, decimal, decimal>[] DajObrotyWyciaguBankowego(int rok, string kontoKlucz, long impNrWb)
        {
            DataTable dt = baza.PolDajDT_DA("select n.ImpWaluta, d.ImpStrona, sum(coalesce(d.ImpKwotaPLN, 0)) as KwotaPLN, " +
                "sum(coalesce(d.ImpKwotaWAL, 0)) as KwotaWAL from HBWBImpDet d join HBWBImpNag n on n.Rok = d.Rok and n.KontoKlucz = d.KontoKlucz " +
                "and n.ImpNrWb = d.ImpNrWB where d.Rok = @0 and d.KontoKlucz = @1 and d.ImpNrWB = @2 group by n.ImpWaluta, d.ImpStrona order by d.ImpStrona",
                Klucz(rok, kontoKlucz, impNrWb));
            return dt.Rows.Cast<DataRow>().Select(r => Tuple.Create(Kol.T(r, "ImpWaluta"), Kol.T(r, "ImpStrona"), Kol.D(r, "KwotaPLN") ?? 0,
                Kol.D(r, "KwotaWAL") ?? 0)).ToArray();
        }
    }
}
