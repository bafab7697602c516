/*
 * Loads into table "FKDekretyWaluta" of ds the currency parts of decrees whose documents pass the
 * journal filters. Each currency row is joined to its decree and then to that decree's document
 * header on the full position key; the filter text and its parameter values both come from
 * FKDowNag.WarunekDowodowDoDziennikow.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Infra.Typy;

namespace Infra.NFK
{
    public partial class FKDekretyWaluta
    {
        /// <summary>
        /// Walutowe części dekretów dowodów okresu do dzienników (tabela "FKDekretyWaluta"), z filtrami jak
        /// FKDekrety.DajDekretyKontaDoDziennikow.
        /// </summary>
        public static void DajDekretyWalutaKontaDoDziennikow(int okresO, RokMiesiac? rokMiesiacOd, RokMiesiac? rokMiesiacDo, bool wyborKont,
            string[] statusyDowodow, DateTime? dataWystawieniaOd, DateTime? dataWystawieniaDo, DateTime? dataKsiegowaniaOd, DateTime? dataKsiegowaniaDo,
            string[] operatorzy, DataSet ds)
        {
            // WarunekDowodowDoDziennikow fills this list with the values for the placeholders it
            // writes, and the list then becomes the query's parameters, so the two stay in step.
            List<object> p = new List<object>();
            // The condition text is appended directly after WHERE, so it has to begin with a
            // space.
            string sql = @"SELECT Wal.*
FROM FKDekretyWaluta Wal
INNER JOIN FKDekrety Dek ON Dek.OkresO = Wal.OkresO AND Dek.Rok = Wal.Rok AND Dek.Mies = Wal.Mies AND Dek.DowodNr = Wal.DowodNr
    AND Dek.NrPozycjiKs = Wal.NrPozycjiKs AND Dek.NrDekretu = Wal.NrDekretu
INNER JOIN FKDowNag Dowody ON Dowody.OkresO = Dek.OkresO AND Dowody.Rok = Dek.Rok AND Dowody.Mies = Dek.Mies AND Dowody.DowodNr = Dek.DowodNr
WHERE" + FKDowNag.WarunekDowodowDoDziennikow(p, okresO, rokMiesiacOd, rokMiesiacDo, statusyDowodow,
                dataWystawieniaOd, dataWystawieniaDo, dataKsiegowaniaOd, dataKsiegowaniaDo, operatorzy);
            // This filter reads the temporary table #WybraneKonta, which must already exist on the
            // connection that baza uses. A decree qualifies when either its Wn account or its Ma
            // account is listed there.
            if (wyborKont)
                sql += " AND (Dek.KontoWN IN (SELECT KontoTPK FROM #WybraneKonta) OR Dek.KontoMA IN (SELECT KontoTPK FROM #WybraneKonta))";
            baza.PolDajDS_DA(sql, "FKDekretyWaluta", ds, p.ToArray());
        }
    }
}
