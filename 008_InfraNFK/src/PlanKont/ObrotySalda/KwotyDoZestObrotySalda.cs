using System.Collections.Generic;

namespace Infra.NFK.PlanKont.ObrotySalda
{
    /// <summary>
    /// Kwoty jednej kolumny zestawienia obrotów i sald (w PLN) z kwotami w walutach.
    /// </summary>
    public class KwotyDoZestObrotySalda
    {
        /// <summary>Numer kolumny wzorca (WzrObrSaldaNrKolWiersza).</summary>
        public short NrKolWiersza { get; set; }
        public decimal ObrotyWN { get; set; }
        public decimal ObrotyMA { get; set; }
        public decimal PersaldoWN { get; set; }
        public decimal PersaldoMA { get; set; }
        public decimal SaldoDwustronneWN { get; set; }
        public decimal SaldoDwustronneMA { get; set; }
        /// <summary>Wartość kolumny wyliczona funkcją kolumny.</summary>
        public decimal KwotaZest1 { get; set; }
        /// <summary>Druga wartość kolumny (funkcje obrotów i sald dwóch wartości).</summary>
        public decimal KwotaZest2 { get; set; }
        public List<KwotyDoZestObrotySaldaWaluta> KwotyWaluta { get; set; } = new List<KwotyDoZestObrotySaldaWaluta>();
    }

    /// <summary>
    /// Kwoty kolumny zestawienia w jednej walucie: w PLN i w walucie.
    /// </summary>
    public class KwotyDoZestObrotySaldaWaluta
    {
        public string SyWaluty { get; set; }
        public decimal ObrotyWN { get; set; }
        public decimal ObrotyMA { get; set; }
        public decimal ObrotyWNWal { get; set; }
        public decimal ObrotyMAWal { get; set; }
        public decimal PersaldoWNPln { get; set; }
        public decimal PersaldoMAPln { get; set; }
        public decimal PersaldoWNWal { get; set; }
        public decimal PersaldoMAWal { get; set; }
        public decimal SaldoDwustronneWNPln { get; set; }
        public decimal SaldoDwustronneMAPln { get; set; }
        public decimal SaldoDwustronneWNWal { get; set; }
        public decimal SaldoDwustronneMAWal { get; set; }
        public decimal KwotaZest1 { get; set; }
        public decimal KwotaZest2 { get; set; }
        public decimal KwotaZest1Wal { get; set; }
        public decimal KwotaZest2Wal { get; set; }
    }
}
