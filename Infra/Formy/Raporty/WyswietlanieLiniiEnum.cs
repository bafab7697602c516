namespace Infra.Formy
{
    /// <summary>
    /// Jak raport sum rysuje linię oddzielającą go od poprzedniej części wydruku
    /// </summary>
    public enum WyswietlanieLiniiEnum
    {
        NiePokazuj,
        NieWykonuj,
        PokazujNaCalejSzeroksci,
        PokazujNaPolowieSzerokosci,
        PokazujZaNazwaSumy,
        PokazujGdyPodraportJestWidoczny
    }
}
