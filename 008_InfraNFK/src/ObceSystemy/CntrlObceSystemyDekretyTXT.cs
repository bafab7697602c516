namespace Infra.NFK.ObceSystemy
{
    /// <summary>
    /// Kontroler dekretów z plików tekstowych, który okno FrmParametryDekTXT przechowuje
    /// (okna tego nic nie otwiera, a ono samo nie woła kontrolera).
    /// </summary>
    public class CntrlObceSystemyDekretyTXT
    {
    }
}
