/*
 * Stores the ledger account assigned to a register in a period, one FKRejestryKonta row per period
 * and register, through the shared DostepBd set by SetBaza.
 */
using System;
using System.Data;

using Infra.Bazy;
using Infra.Formy;

namespace Infra.NFK
{
    /// <summary>Relacja rejestr - konto: konto księgowe rejestru w okresie (np. konto kasy, rachunku bankowego)</summary>
    [InitDb]
    public class FKRejestryKonta
    {
        public int okresO;
        public string syRejestru = "";
        public string konto = "";
        public string oper = "";
        public DateTime dataCzas = Convert.ToDateTime("1-1-1753");

        /// <summary>
        /// Shared by all instances; SetBaza must assign it before Zapisz or Usun.
        /// </summary>
        private static DostepBd baza;

        public static void SetBaza(DostepBd baza1)
        {
            baza = baza1;
        }

        /// <summary>Zapisuje konto rejestru (dopisuje relację albo zmienia konto)</summary>
        public void Zapisz()
        {
            // Tries the update first. When PolBezW reports zero, no row exists yet for this period
            // and register, so the same values are inserted instead. A second call therefore only
            // changes the account and stamp.
            if (baza.PolBezW("update FKRejestryKonta set Konto=@2, Oper=@3, DataCzas=@4 where OkresO=@0 and SyRejestru=@1",
                okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, konto, DbType.AnsiString, konto.Length,
                oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4) == 0)
                baza.PolBezW("insert into FKRejestryKonta(OkresO, SyRejestru, Konto, Oper, DataCzas) values (@0, @1, @2, @3, @4)",
                    okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length, konto, DbType.AnsiString, konto.Length,
                    oper, DbType.AnsiString, oper.Length, dataCzas, DbType.DateTime, 4);
        }

        /// <summary>Usuwa relację rejestru z kontem</summary>
        public void Usun()
        {
            // Deletes by period and register; konto is not part of the condition.
            baza.PolBezW("delete from FKRejestryKonta where OkresO=@0 and SyRejestru=@1", okresO, DbType.Int16, 2, syRejestru, DbType.AnsiString, syRejestru.Length);
        }
    }
}
