namespace Infra.KP.Eksport.EInfra.DostepDoDanych
{
    /// <summary>Dane kadrowe do eksportu na serwer e-usługi: pracownicy, konta, umowy, absencje, słowniki absencji</summary>
    public interface IEInfraDane
    {
        void DajKPPersonalne(Model.DSEksport.KPPersonalneDataTable dt);
        void DajKPKontaB(Model.DSEksport.KPKontaBDataTable dt);
        void DajKPKUPiC(Model.DSEksport.KPKUPiCDataTable dt);
        void DajKPAbsenc(Model.DSEksport.KPKAbsencDataTable dt);
        void DajXSlSkPl(Model.DSEksport.XSlSkPlDataTable dt);
        void DajKodyAbsencjiEksport(Model.DSKodyAbsencji.XSlSkPlDataTable dt);
    }
}
