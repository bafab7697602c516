namespace Infra.NFK.ZarzadzanieRaportami
{
    /// <summary>Wybór kont: wg zapisanej definicji (symbol) albo wg definicji wprowadzonej na miejscu</summary>
    public class WyborKontParametry
    {
        /// <summary>Metoda wyboru kont; null - bez wyboru</summary>
        public WyborKontMetodaEnum? WyborKontMetoda { get; set; }

        /// <summary>Symbol zapisanej definicji wyboru kont</summary>
        public string WyborKontSymbol { get; set; }

        /// <summary>Czy definicja wyboru kont jest prywatna (operatora)</summary>
        public bool WyborKontSymbolPrywatny { get; set; }

        /// <summary>Wprowadzana definicja wyboru kont</summary>
        public FKWyborKontDef[] WyborKontWprowadzanyDefinicja { get; set; }
    }

    /// <summary>Wybór obiektów ewidencyjnych: wg zapisanej definicji (symbol) albo wg definicji wprowadzonej na miejscu</summary>
    public class WyborObEwParametry
    {
        /// <summary>Metoda wyboru obiektów ewidencyjnych; null - bez wyboru</summary>
        public WyborObEwMetodaEnum? WyborObEwMetoda { get; set; }

        /// <summary>Symbol zapisanej definicji wyboru obiektów</summary>
        public string WyborObEwSymbol { get; set; }

        /// <summary>Czy definicja wyboru obiektów jest prywatna (operatora)</summary>
        public bool WyborObEwSymbolPrywatny { get; set; }

        /// <summary>Wprowadzana definicja wyboru obiektów ewidencyjnych</summary>
        public FKWyborObEwDef[] WyborObEwWprowadzanyDefinicja { get; set; }
    }
}
