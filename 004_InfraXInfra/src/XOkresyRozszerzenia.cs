namespace Infra.XInfra
{
    /// <summary>Okres obrachunkowy z jego numeru (okresO.DajXOkres())</summary>
    public static class XOkresyRozszerzenia
    {
        public static XOkresy DajXOkres(this int okresO) => XOkresy.DajXOkres(okresO);
    }
}
