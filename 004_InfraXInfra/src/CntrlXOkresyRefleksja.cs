namespace Infra.XInfra
{
    /// <summary>
    /// Wymiana z funkcją uruchamianą od razu po zalogowaniu (wywołanie z innego programu): jej pierwszy argument
    /// (np. operator, którego dowody dekretacja z tabel MAGIC ma zaksięgować) i wynik, który wywołujący odczytuje.
    /// </summary>
    public static class CntrlXOkresyRefleksja
    {
        public static string poZalogowaniuUruchomArg1;
        public static bool poZalogowaniuBoolResult;
    }
}
