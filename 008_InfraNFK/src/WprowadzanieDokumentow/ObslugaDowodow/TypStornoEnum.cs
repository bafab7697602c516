namespace Infra.NFK.WprowadzanieDokumentow.ObslugaDowodow
{
    /// <summary>
    /// Sposób kopiowania dowodu: kopia bez storna, storno bez zmiany znaków kwot, storno ze zmianą znaku kwot,
    /// storno z zamianą stron Wn/Ma
    /// </summary>
    public enum TypStornoEnum
    {
        BrakStorno,
        BezZmianZnakow,
        ZmienZnak,
        ZmienStrone
    }
}
