namespace Infra.XInfra.XKP
{
    /// <summary>Osoba kartoteki XKOP wybrana w oknie wyboru osób</summary>
    public class WybranaOsobaXKOP
    {
        public WybranaOsobaXKOP(XKOP osoba)
        {
            Osoba = osoba;
        }

        public XKOP Osoba { get; }
    }
}
