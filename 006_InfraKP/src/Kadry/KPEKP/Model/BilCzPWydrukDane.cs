namespace Infra.KP.Kadry.KPEKP.Model
{
    /// <summary>Wiersz wydruku bilansu czasu pracy (jego pola wypełnia wyliczenie bilansu harmonogramów, którego tu nie ma)</summary>
    public class BilCzPWydrukDane
    {
    }

    /// <summary>Wiersz wydruku bilansu godzin nadliczbowych (jego pola wypełnia wyliczenie bilansu harmonogramów, którego tu nie ma)</summary>
    public class BilGodzNadlWydrukDane
    {
    }
}
