namespace Infra.XInfra.XKP.StrukturyDanychKP
{
    /// <summary>Dni i godziny robocze okresu według kalendarza umowy</summary>
    public class DniGodzRobocze
    {
        public int DniRobocze { get; set; }
        public WymiarCzasuHMS GodzinyRobocze;
    }
}
