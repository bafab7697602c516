namespace Infra.XInfra.Wspolne
{
    /// <summary>
    /// Okres rozliczenia: miesiąc albo kwartał (kody w <see cref="MiesiacKwartalEnumRozszerzenia"/>)
    /// </summary>
    public enum MiesiacKwartalEnum
    {
        Miesiac,
        Kwartal
    }
}
