namespace Infra.NFK.Grunty
{
    /// <summary>Zakres decyzji rejestru gruntów (okno rejestru, wydruki, CntrlGrunty.DajDaneDecyzje).</summary>
    public enum RejestrDecyzjiEnum
    {
        AktywneWBiezacymOkresieObr,
        WystawioneWBiezacymOkresieObr,
        Wszystkie,
        NieaktywneWBiezacymOkresieObr,
        WszystkieNieaktywne
    }

    /// <summary>Zakres opłat rejestru gruntów (FKGruntyOplaty.DajWybrane).</summary>
    public enum OplatyEnum
    {
        ZBiezacegoOkresuObrachunkowego,
        Wszystkie
    }
}
