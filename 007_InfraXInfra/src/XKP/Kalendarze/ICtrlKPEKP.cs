namespace Infra.XInfra.XKP.Kalendarze
{
    /// <summary>Kontroler elektronicznej karty pracy (KPEKP), widziany z kalendarzy</summary>
    public interface ICtrlKPEKP
    {
    }
}
