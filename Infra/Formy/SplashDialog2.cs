namespace Infra.Formy
{
    /// <summary>Okno "proszę czekać" pod drugą nazwą, której używają dzienniki: to samo co SplashDialog</summary>
    public class SplashDialog2 : SplashDialog
    {
        public SplashDialog2(string tytul, string tekst) : base(tytul, tekst)
        {
        }
    }
}
