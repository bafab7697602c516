namespace Infra.Formy
{
    /// <summary>Okno "proszę czekać" bez tytułu i tekstu od wywołującego (pokazywane Show, zamykane Close)</summary>
    public class SplashWaitDialog : SplashDialog
    {
        public SplashWaitDialog() : base("Proszę czekać", "Trwa przetwarzanie, proszę czekać...")
        {
        }
    }
}
