using System.Data;

namespace Infra.NFK
{
    public partial class FKDekrety
    {
        /// <summary>
        /// Dane dekretów okresu, które generator PK przenosi na dekrety przeksięgowań (numer i data dokumentu,
        /// treść, opis, cechy podatkowe stron), do tabeli FKDekretyDane zbioru wykonania schematu (jej wiersze
        /// dopisywane do już wczytanych).
        /// </summary>
        public static void DajDaneDekretowDoPrzeksiegowan(int okresO, DataTable dt)
        {
            baza.PolDajDS_DA("select OkresO, Rok, Mies, DowodNr, NrPozycjiKs, NrDekretu, DekretDokNr, DekretDokDtWys, DekretTresc, DekretOpis," +
                " PodatekWN, DataZobPodWN, PodatekMA, DataZobPodMA from FKDekrety where OkresO=@0", dt.TableName, dt.DataSet, okresO, DbType.Int16, 2);
        }
    }
}
