namespace Infra.NFK
{
    /// <summary>
    /// Nagłówek dowodu księgowego: kluczem jest okres obrachunkowy, rok, miesiąc i numer dowodu
    /// (pozycje dowodu, ich obiekty ewidencyjne i znaczniki wskazują dowód tym kluczem)
    /// </summary>
    public partial class FKDowNag
    {
        public int? okresO;
        public int? rok;
        public int? mies;
        public string dowodNr;
    }
}
