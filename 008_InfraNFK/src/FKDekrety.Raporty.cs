using System;
using System.Collections.Generic;
using System.Data;
using Infra.Typy;

namespace Infra.NFK
{
    public partial class FKDekrety
    {
        /// <summary>
        /// Dekrety dowodów okresu do dzienników (tabela "FKDekrety") z nazwą i typem kont Wn i Ma z planu kont, z tymi
        /// samymi filtrami co nagłówki dowodów (FKDowNag.DajDowodyKontaDoDziennikow); wyborKont – tylko dekrety na kontach
        /// z tabeli tymczasowej #WybraneKonta.
        /// </summary>
        public static void DajDekretyKontaDoDziennikow(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool wyborKont,
            string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo, DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo,
            string[] operatorzy, DataSet ds)
        {
            List<object> p = new List<object>();
            string sql = @"SELECT Dek.*, KontaWN.NzKonta AS KontoWNNazwa, KontaWN.TpKonta AS KontoWNTpKonta, KontaMA.NzKonta AS KontoMANazwa, KontaMA.TpKonta AS KontoMATpKonta
FROM FKDekrety Dek
INNER JOIN FKDowNag Dowody ON Dowody.OkresO = Dek.OkresO AND Dowody.Rok = Dek.Rok AND Dowody.Mies = Dek.Mies AND Dowody.DowodNr = Dek.DowodNr
LEFT OUTER JOIN XTPKOpis KontaWN ON KontaWN.OkresO = Dek.OkresO AND KontaWN.Konto = Dek.KontoWN
LEFT OUTER JOIN XTPKOpis KontaMA ON KontaMA.OkresO = Dek.OkresO AND KontaMA.Konto = Dek.KontoMA
WHERE" + FKDowNag.WarunekDowodowDoDziennikow(p, okresO, rokMiesiacOd, rokMiesiacDo, statusyDowodow,
                dataWystawieniaOd, dataWystawieniaDo, dataKsiegowaniaOd, dataKsiegowaniaDo, operatorzy);
            if (wyborKont)
                sql += " AND (Dek.KontoWN IN (SELECT KontoTPK FROM #WybraneKonta) OR Dek.KontoMA IN (SELECT KontoTPK FROM #WybraneKonta))";
            baza.PolDajDS_DA(sql + " ORDER BY Dek.Rok, Dek.Mies, Dek.DowodNr, Dek.NrPozycjiKs, Dek.NrDekretu", "FKDekrety", ds, p.ToArray());
        }
    }
}
