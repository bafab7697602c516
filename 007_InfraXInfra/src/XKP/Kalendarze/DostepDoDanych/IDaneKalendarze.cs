/*
 * Declares what working-time calendar code needs from storage: a calendar's yearly norms, the
 * nominal hours of one calendar day, and the calendars valid in a period.
 */
using System;
using Infra.Typy;
using Infra.XInfra.XKPSlowniki;
using Infra.XInfra.XKP.StrukturyDanychKP;

namespace Infra.XInfra.XKP.Kalendarze.DostepDoDanych
{
    /// <summary>Dostęp do danych kalendarzy czasu pracy</summary>
    public interface IDaneKalendarze
    {
        KPKalenNorRok DajObiektKPKalenNorRok(int rok, int nrKal);
        WymiarCzasuHMS DajGodzNomZKPKalenDaty(DateTime dataDD, int nrKal);
        SymbolOpis[] DajKalendarze(PrzedzialCzasu okresCzasu);
    }
}
