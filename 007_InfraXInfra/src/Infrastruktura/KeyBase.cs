namespace Infra.XInfra.Infrastruktura
{
    /// <summary>Podstawa kluczy obiektów słownikowych (np. klucz kontrahenta z numerem podatkowym)</summary>
    public abstract class KeyBase
    {
    }
}
