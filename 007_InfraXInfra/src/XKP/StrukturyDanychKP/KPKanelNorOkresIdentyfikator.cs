using System;

namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>Klucz okresu normy kalendarza (KPKalenNorOkres): numer kalendarza i początek okresu</summary>
    public class KPKanelNorOkresIdentyfikator
    {
        public KPKanelNorOkresIdentyfikator(int nrKal, DateTime okresNOd)
        {
            NrKal = nrKal;
            OkresNOd = okresNOd;
        }

        public int NrKal { get; }
        public DateTime OkresNOd { get; }
    }
}
