namespace Infra.Formy
{
    /// <summary>Numery poleceń przycisku usuwania z listą poleceń (DropDownButton): "Usuń wiersz", "Usuń wszystko"</summary>
    public static class DropDownClickAkcja
    {
        public const int Usun = 0;
        public const int UsunWszystko = 1;
    }
}
